using System;
using UnityEngine;

namespace TORVILOR.MODULE.DailyBonus
{
    /// <summary>
    /// DailyBonusMainScript: the daily bonus dialog's images, reward and callbacks.
    /// </summary>
    public class DailyBonusMainScript : MonoBehaviour
    {
        public Texture2D[] images;
        public Texture2D[] animImages;
        public int[] animImageNumOnEachLine;
        public string reward;
        public bool mustDisplayAnimation;
        public Camera cameraRender;

        /// <summary>
        /// Called after the reward is collected, to close the dialog.
        /// </summary>
        public Action cbOnClose;

        private Action<RectTransform> clickedCellCbFunc;
        private Action<int, int> collectRewardCbFunc;
        private Action cbOnCollectRewardFinished;

        /// <summary>
        /// Init.
        /// </summary>
        public void Init(Texture2D[] images,
                         Texture2D[] animImages,
                         int[] animImageNumOnEachLine,
                         string reward,
                         Action<RectTransform> clickedCellCbFunc,
                         Action<int, int> collectRewardCbFunc,
                         bool mustDisplayAnimation,
                         Action cbOnCollectRewardFinished,
                         Camera cameraRender)
        {
            this.images = images;
            this.animImages = animImages;
            this.animImageNumOnEachLine = animImageNumOnEachLine;
            this.reward = reward;
            this.clickedCellCbFunc = clickedCellCbFunc;
            this.collectRewardCbFunc = collectRewardCbFunc;
            this.mustDisplayAnimation = mustDisplayAnimation;
            this.cbOnCollectRewardFinished = cbOnCollectRewardFinished;
            this.cameraRender = cameraRender;
        }

        /// <summary>
        /// Collect button: reports the collected cell and count, then closes the dialog.
        /// </summary>
        /// <param name="cellIndex">Collected cell.</param>
        /// <param name="count">Collected count.</param>
        public void CollectReward(int cellIndex, int count)
        {
            collectRewardCbFunc?.Invoke(cellIndex, count);
            cbOnCollectRewardFinished?.Invoke();
            cbOnClose?.Invoke();
        }
    }
}
