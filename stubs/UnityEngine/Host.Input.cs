// Stand-in engine, host side: the mouse, the touches and the pointer-over-UI answer a host sets
// between frames (Unity reads them from the devices and the EventSystem).
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>Moves the mouse; a change of the left button shows as down/up in the next frame.</summary>
        public static void SetMouse(Vector3 position, bool leftPressed)
        {
            Input.mousePosition = position;
            if (leftPressed && !Input.s_MouseHeld) Input.s_DownFrame = Time.frameCount + 1;
            if (!leftPressed && Input.s_MouseHeld) Input.s_UpFrame = Time.frameCount + 1;
            Input.s_MouseHeld = leftPressed;
        }

        /// <summary>The touches of the next frames, each with its phase.</summary>
        public static void SetTouches(params Touch[] touches) { Input.s_Touches = (Touch[])touches.Clone(); }

        /// <summary>Whether the pointer (-1 the mouse, else a finger id) is over a UI object.</summary>
        public static void SetPointerOverUI(int pointerId, bool over)
        {
            if (over) EventSystem.s_OverUI.Add(pointerId); else EventSystem.s_OverUI.Remove(pointerId);
        }
    }
}
