// Stand-in for UnityEngine.EventSystems.IPointerDownHandler: a host's pointer events reach it.
namespace UnityEngine.EventSystems
{
    public partial interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
