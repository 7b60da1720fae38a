/*
 * Turns a cell's lifecycle into public delegates that outside code can subscribe to. UpdateContent
 * stores the bound item and raises onUpdateContent on every call, but raises onDataChanged only
 * when the item reference changes. SetVisible raises onVisibleChanged only on a real change.
 * UpdatePosition seeks the animator's "scroll" state to the given position.
 */
using System;
using UnityEngine;

namespace FancyScrollView
{
    /// <summary>
    /// 滑动框单元格，绑定每个条目数据（事件容器）
    /// </summary>
    public class GeneralScrollViewCell : FancyScrollViewCell<GeneralCellDto, GeneralScrollViewContext>
    {
        public Action<GeneralCellDto> onUpdateContent;
        public Action<bool> onVisibleChanged;
        public Action<GeneralCellDto> onDataChanged;

        static readonly int scrollTriggerHash = Animator.StringToHash("scroll");

        [SerializeField] Animator animator = default;

        private GeneralCellDto data;
        public GeneralCellDto Data => data;

        private GeneralScrollViewContext context;
        public GeneralScrollViewContext Context => context;

        private bool visible;
        public bool Visible => visible;

        private void Start()
        {
            UpdatePosition(0);
        }

        public override void SetContext(GeneralScrollViewContext context)
        {
            this.context = context;
        }

        public override void UpdateContent(GeneralCellDto itemData)
        {
            // This is a reference comparison, so sending the same object again skips onDataChanged
            // even if its Message was modified.
            if (data != itemData)
            {
                data = itemData;
                if (onDataChanged != null)
                    onDataChanged.Invoke(itemData);
            }

            if (onUpdateContent != null)
                onUpdateContent.Invoke(itemData);
        }

        public override void UpdatePosition(float position)
        {
            // Position is a normalized time: 0.5 shows the middle of the clip. Setting speed to 0
            // then freezes the clip there, so only position updates move it.
            animator.Play(scrollTriggerHash, -1, position);
            animator.speed = 0;
        }

        public override void SetVisible(bool value)
        {
            if (visible != value)
            {
                visible = value;

                if (onVisibleChanged != null)
                    onVisibleChanged.Invoke(visible);
            }
        }
    }
}
