/*
 * Forwards begin, drag and end-drag events from this UI element to a ScrollRect, so dragging here
 * scrolls it. If none is assigned, Awake looks for one on this object or its parents.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace ContainerCore.CommonUI
{
    public class DragScrollRect : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
    {
        void Awake()
        {
            if (scrollRect == null)
            {
                scrollRect = GetComponentInParent<ScrollRect>();
            }
        }
        /// <summary>
        /// Set back to true at each begin-drag. Once a drag finds the ScrollRect missing or
        /// inactive, or this component inactive, OnDrag ignores the rest of that drag.
        /// </summary>
        private bool m_DragEnabled = true;
        public ScrollRect scrollRect;

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_DragEnabled)
                return;
            if (!scrollRect || !scrollRect.isActiveAndEnabled || !isActiveAndEnabled)
            {
                m_DragEnabled = false;
                return;
            }
            if (scrollRect)
            {
                scrollRect.OnDrag(eventData);
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            m_DragEnabled = true;
            if (scrollRect)
            {
                scrollRect.OnBeginDrag(eventData);
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            // Forwards even when OnDrag has stopped forwarding.
            if (scrollRect)
            {
                scrollRect.OnEndDrag(eventData);
            }
        }
    }
}
