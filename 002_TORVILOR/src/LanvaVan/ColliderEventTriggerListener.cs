using UnityEngine;

namespace LanvaVan
{
    /// <summary>
    /// Put on an object that ColliderEventChecker should click: each call is passed on to the
    /// object's own OnMouseDown / OnMouseUpAsButton / OnMouseUp handlers.
    /// </summary>
    public class ColliderEventTriggerListener : MonoBehaviour
    {
        public void FixedOnMouseDown()
        {
            gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        }

        public void FixedOnMouseUpAsButton()
        {
            gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
        }

        public void FixedOnMouseUp()
        {
            gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        }
    }
}
