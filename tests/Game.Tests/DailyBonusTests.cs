/*
 * Checks the daily bonus dialog. DailyBonusManager.Show creates the dialog at once and marks one
 * as open, but the dialog takes its images and reward only on the next frame. CollectReward
 * forwards the cell and count, runs the finish callback, plays the Out animation held on its last
 * frame, plays three sounds and sets a condition flag. The dialog is destroyed some frames later,
 * which clears the open mark.
 */
using ScriptableObjectData;
using TORVILOR.ANIMATION;
using TORVILOR.AUDIO;
using TORVILOR.DATA;
using TORVILOR.MODULE.DailyBonus;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DailyBonusTests : World
    {
        [Fact]
        public void ShowInitialisesNextFrameAndCollectingClosesTheDialog()
        {
            // Clearing the flag first lets the check after CollectReward show that collecting set
            // it.
            ConditionData.Instance.DailyBonus.TimeToShowLastIntersAfterCONFIRM = false;
            Texture2D[] days = { new Texture2D(8, 8), new Texture2D(8, 8) };
            string collected = null;
            bool finished = false;
            DailyBonusMainScript main = DailyBonusManager.Show(days, new Texture2D[0], new int[0], "50",
                null, (cell, count) => collected = cell + "x" + count, true, () => finished = true);
            GameObject dialog = main.gameObject;
            Assert.True(GameplaySpecificData.HasOneDailyBonusDialogOpened);
            Assert.Null(main.images);
            Host.Step();
            Assert.Same(days, main.images);
            Assert.Equal("50", main.reward);

            main.CollectReward(1, 50);
            Assert.Equal("1x50", collected);
            Assert.True(finished);
            AnimationController anim = dialog.GetComponent<AnimationController>();
            Assert.Equal("Out", anim.animName);
            Assert.True(anim.setting.isKeepLastFrame);
            Assert.Equal(new[] { "SFX_CLICK", "SFX_DAILY_BONUS_DIALOG_OUT", "SFX_SUPER_BLAST" }, SoundManager.instance.playedSounds);
            Assert.True(ConditionData.Instance.DailyBonus.TimeToShowLastIntersAfterCONFIRM);
            Assert.True(dialog != null);

            // Frames are stepped until the dialog is destroyed, because the exact frame count
            // depends on the Out animation.
            Assert.True(StepUntil(() => dialog == null));
            Assert.False(GameplaySpecificData.HasOneDailyBonusDialogOpened);
        }
    }
}
