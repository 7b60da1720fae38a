/*
 * Tests StoryGuest's timed cycle and its return from the dress scene. The constructor builds one
 * guest with all its parts while inactive. It sets short times, start and end slide positions, and
 * callbacks that count asks, shown dialogs and finished packing. Each ask supplies an outfit at
 * once. The tests step the host and check status changes, positions, dialog fades, EventSystem
 * state, GameDataManager flags and sounds.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StoryGuestTests : ShopWorld
    {
        /// <summary>
        /// The outfit entry is a key, then '#', then the sprite path to load.
        /// </summary>
        const string Outfit = "P002:Clothes:005#Sprites/P002:Clothes:005";
        readonly StoryGuest guest;
        readonly EventSystem events;
        int asked, shown, packed;

        public StoryGuestTests()
        {
            // The guest is expected to disable the EventSystem while it packs.
            events = new GameObject("EventSystem").AddComponent<EventSystem>();
            GameObject go = new GameObject("StoryGuest");
            go.SetActive(false);
            guest = go.AddComponent<StoryGuest>();
            Fill(guest);
            guest.PackBagSkeletonAnimation.skeletonDataAsset = Skeleton;
            // The dialog holds one text per language, named "BubbleTxt@" plus a language, and is
            // looked up by "BubbleTxt".
            guest.DialogTxt = Child(go, "Dialog").AddComponent<SwitchObjectByLanguage>();
            foreach (string n in new[] { "BubbleTxt@en", "BubbleTxt@cn" }) Child(guest.DialogTxt.gameObject, n).AddComponent<TextMeshProUGUI>();
            // The buttons get graphics so their fade can be read from targetGraphic's colour.
            foreach (Button b in new[] { guest.DialogYesBtn, guest.DialogNoBtn }) b.targetGraphic = b.gameObject.AddComponent<Text>();
            // The guest starts a slide at (-10, 0, 0) and stops at (-3, 0, 0).
            guest.SlideStartLocalPoses = new[] { new Vector3(-10f, 0f, 0f), Vector3.zero };
            guest.SlideEndLocalPoses = new[] { new Vector3(-3f, 0f, 0f), Vector3.zero };
            guest.DelayTime = 1f;
            guest.WaitOperateTime = 2f;
            guest.SlideInterval = 1f;
            // Every ask is counted and answered with the outfit.
            guest.CallLuaSetStoryGuest = () => { asked++; guest.SetSpritesPath(Outfit); };
            guest.OnDialogShowed = () => shown++;
            guest.OnPackBagEnd = () => packed++;
            go.SetActive(true);
        }

        [Fact]
        public void DelaySlideInWaitAndSlideOutThenAskAgain()
        {
            guest.SetSkinPath("Sprites/mannequin");
            Assert.Equal("Sprites/mannequin", guest.Model.sprite.name);
            // Entering Delay puts the guest back at its start position.
            guest.StoryGuestStatus = StoryGuest.EStoryGuestStatus.Delay;
            Assert.Equal(new Vector3(-10f, 0f, 0f), guest.transform.localPosition);
            // With a one-second delay, no ask comes by 0.9 s. The ask and the slide-in come by 1.2
            // s.
            Host.Run(0.9f);
            Assert.Equal(0, asked);
            Assert.True(Until(() => guest.StoryGuestStatus == StoryGuest.EStoryGuestStatus.SlideIn, 0.3f));
            Assert.Equal(1, asked);
            Assert.Equal("Sprites/P002:Clothes:005", guest.Clothes.sprite.name);
            Assert.True(Until(() => shown == 1, 2f));
            Assert.Equal(StoryGuest.EStoryGuestStatus.WaitOperate, guest.StoryGuestStatus);
            Assert.Equal(new Vector3(-3f, 0f, 0f), guest.transform.localPosition);
            Assert.Equal(1f, guest.DialogCanvasGroup.alpha);
            // The dialog is shown, but the No button is still faded out.
            Assert.Equal(0f, guest.DialogNoBtn.targetGraphic.color.a);
            // With no choice made in WaitOperateTime, the guest slides out. After SlideInterval it
            // asks again and returns.
            Assert.True(Until(() => guest.StoryGuestStatus == StoryGuest.EStoryGuestStatus.SlideOut, 2.1f));
            Assert.True(Until(() => asked == 2, 2.5f));
            Assert.True(Until(() => guest.StoryGuestStatus == StoryGuest.EStoryGuestStatus.WaitOperate, 2f));
            // Pressing No hides the dialog, plays the close sound, and sends the guest back to its
            // start to wait.
            guest.DialogNoBtn.onClick.Invoke();
            Assert.Equal(0f, guest.DialogCanvasGroup.alpha);
            Assert.True(Until(() => guest.StoryGuestStatus == StoryGuest.EStoryGuestStatus.WaitSlide, 1.1f));
            Assert.Equal(new Vector3(-10f, 0f, 0f), guest.transform.localPosition);
            Assert.Contains("Common:close", Sounds);
        }

        [Fact]
        public void BackFromTheDressSceneItPacksOrWaits()
        {
            // Both flags mean the guest was already dressed for, so it goes straight to its end
            // position and packs.
            GameDataManager.Instance.IsEnterDressScene = true;
            GameDataManager.Instance.IsOperatedStoryGuest = true;
            guest.SetSpritesPath(Outfit);
            Assert.Equal(new Vector3(-3f, 0f, 0f), guest.transform.localPosition);
            Assert.True(Until(() => guest.StoryGuestStatus == StoryGuest.EStoryGuestStatus.Operated, 0.5f));
            Assert.False(events.enabled);
            // Both flags are cleared, so a later load does not repeat the packing.
            Assert.False(GameDataManager.Instance.IsEnterDressScene || GameDataManager.Instance.IsOperatedStoryGuest);
            Assert.True(Until(() => guest.PackBagSkeletonAnimation.AnimationName == "ani_clothingPackaging", 1.1f));
            Assert.True(guest.PackBagSkeletonAnimation.gameObject.activeSelf);
            // The bag shows during packing and hides when OnPackBagEnd runs.
            Assert.True(Until(() => packed == 1, 0.6f));
            Assert.False(guest.PackBagSkeletonAnimation.gameObject.activeSelf);

            // With only the dress-scene flag set, the guest waits for a choice and shows its
            // dialog with empty text.
            GameDataManager.Instance.IsEnterDressScene = true;
            guest.SetSpritesPath(Outfit);
            Assert.True(Until(() => guest.StoryGuestStatus == StoryGuest.EStoryGuestStatus.WaitOperate, 0.5f));
            Assert.True(Until(() => shown == 1, 1.6f));
            Assert.Equal("", guest.DialogTxt.GetTargetLanguageObject("BubbleTxt").GetComponent<TMP_Text>().text);
            Assert.Contains("Common:popup", Sounds);

            // Paths beyond a type's renderers are not waited for, and with no path none is.
            guest.StoryGuestStatus = StoryGuest.EStoryGuestStatus.WaitSet;
            // Three outfit entries are given, but the extra ones are not loaded, and loading
            // completes.
            guest.SetSpritesPath(Outfit + "#Sprites/P002:Clothes:005#Sprites/P002:Clothes:005");
            Assert.True(Until(() => guest.StoryGuestStatus == StoryGuest.EStoryGuestStatus.SlideIn, 0.5f));
            guest.StoryGuestStatus = StoryGuest.EStoryGuestStatus.WaitSet;
            // The status changes within the call, without any step.
            guest.SetSpritesPath("P002:Hair:001");
            Assert.Equal(StoryGuest.EStoryGuestStatus.SlideIn, guest.StoryGuestStatus);
        }
    }
}
