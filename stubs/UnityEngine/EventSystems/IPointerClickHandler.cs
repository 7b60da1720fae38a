// Stand-in for UnityEngine.EventSystems.IPointerClickHandler: a host's pointer events reach it.
namespace UnityEngine.EventSystems
{
    public partial interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
