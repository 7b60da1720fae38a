// Stand-in for UnityEngine.EventSystems.IEndDragHandler: a host's pointer events reach it.
namespace UnityEngine.EventSystems
{
    public partial interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
