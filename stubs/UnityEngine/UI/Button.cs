// Stand-in for UnityEngine.UI.Button: a click from the host's pointer calls onClick while the
// button is interactable, active and enabled.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Button : MonoBehaviour, IPointerClickHandler
    {
        public partial class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }
}
