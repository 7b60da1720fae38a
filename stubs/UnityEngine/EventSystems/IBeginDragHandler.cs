// Stand-in for UnityEngine.EventSystems.IBeginDragHandler: a host's pointer events reach it.
namespace UnityEngine.EventSystems
{
    public partial interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
