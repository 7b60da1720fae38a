// Stand-in for UnityEngine.EventSystems.IDragHandler: a host's pointer events reach it.
namespace UnityEngine.EventSystems
{
    public partial interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
