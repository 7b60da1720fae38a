// Stand-in for UnityEngine.UI.ScrollRect: a drag moves the content by the pointer's movement.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        bool m_Dragging;

        public virtual void OnBeginDrag(PointerEventData eventData) { m_Dragging = isActiveAndEnabled; }
        public virtual void OnDrag(PointerEventData eventData)
        {
            // Raw pointer delta, no bounds, elasticity or inertia, unlike Unity.
            if (m_Dragging && isActiveAndEnabled) content.anchoredPosition += eventData.delta;
        }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }
    }
}
