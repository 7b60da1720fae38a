/*
 * Feeds a list of GeneralCellDto items to the view and keeps a ScrollPositionController in step
 * with it. Awake hooks the controller's position and selection events into this view. UpdateData
 * installs a context and a new list, then gives the controller the item count. UpdateSelection
 * scrolls to an index either at once or after a timed coroutine. The selected index lives in the
 * shared GeneralScrollViewContext, so every selection path writes it first and then calls
 * UpdateContents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FancyScrollView
{
    /// <summary>
    /// 外部顶级容器，用于加载并且控制数据
    /// </summary>
    public class GeneralScrollView : FancyScrollView<GeneralCellDto, GeneralScrollViewContext>
    {
        [SerializeField] ScrollPositionController scrollPositionController = default;
        [SerializeField] float scrollToDuration = 0.4f;

        public List<GeneralCellDto> CellData => cellData;

        public GeneralScrollViewContext Context => context;

        protected override void Awake()
        {
            // Position changes from the controller drive this view's UpdatePosition, and item
            // selections from the controller go to HandleItemSelected.
            scrollPositionController.OnUpdatePosition(UpdatePosition);
            scrollPositionController.OnItemSelected(HandleItemSelected);

            base.Awake();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="data">数据</param>
        public void UpdateData(List<GeneralCellDto> data, GeneralScrollViewContext context)
        {
            SetContext(context);
            cellData = data;
            // The count is passed to the controller before the refresh. A null data argument
            // throws here, after the context and cellData have already been replaced.
            scrollPositionController.SetDataCount(cellData.Count);
            UpdateContents();
        }

        public void UpdateData(List<GeneralCellDto> data)
        {
            // The new context starts with SelectedIndex -1, the same as its field default.
            // Handlers attached to the previous context stop seeing changes.
            UpdateData(data, new GeneralScrollViewContext()
            {
                SelectedIndex = -1
            });
        }

        private IEnumerator DelaySrollTo(int selectedCellIndex, float duration, Action callback)
        {
            // Waits one frame before starting the scroll, then waits the full duration so the
            // callback runs only after the animation time has passed.
            yield return null;

            scrollPositionController.ScrollTo(selectedCellIndex, duration);
            yield return new WaitForSeconds(duration);
            callback?.Invoke();
        }

        /// <summary>
        /// 选中数据
        /// </summary>
        /// <param name="selectedCellIndex">选中哪一个单元格</param>
        /// <param name="duration"></param>
        public void UpdateSelection(int selectedCellIndex, float duration = 0, Action callback = null)
        {
            // A duration of zero or less jumps and selects within this call. Otherwise the
            // selection and the callback are deferred, so SelectedIndex keeps the old value while
            // the scroll animates.
            if (duration <= 0)
            {
                scrollPositionController.ScrollTo(selectedCellIndex, duration);
                context.SelectedIndex = selectedCellIndex;
                UpdateContents();
                callback?.Invoke();
            }
            else
            {
                // Each call starts its own coroutine, so with overlapping calls the one that
                // finishes last sets the final selection.
                StartCoroutine(DelaySrollTo(selectedCellIndex, duration, () =>
                {
                    context.SelectedIndex = selectedCellIndex;
                    UpdateContents();
                    callback?.Invoke();
                }));
            }
        }

        /// <summary>
        /// The context raises OnSelectedIndexChanged only if the reported index differs from the
        /// current one.
        /// </summary>
        void HandleItemSelected(int selectedItemIndex)
        {
            context.SelectedIndex = selectedItemIndex;
            UpdateContents();
        }
    }
}
