// Stand-in for UnityEngine.EventSystems.IPointerUpHandler: a host's pointer events reach it.
namespace UnityEngine.EventSystems
{
    public partial interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
