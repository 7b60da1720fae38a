// Stand-in for UnityEngine.Input's mouse: the host sets the pointer with SetMouse; a press or a
// release counts as "down"/"up" during the next frame only.
namespace UnityEngine
{
    public static partial class Input
    {
        static bool s_Held;
        static int s_ChangeFrame = -1;

        static Input() { Host.OnReset += () => { s_Held = false; s_ChangeFrame = -1; mousePosition = Vector3.zero; }; }

        public static Vector3 mousePosition { get; private set; }

        /// <summary>Host side: where the mouse is and whether the left button is held.</summary>
        public static void SetMouse(Vector3 position, bool held)
        {
            mousePosition = position;
            if (held != s_Held) s_ChangeFrame = Time.frameCount + 1;
            s_Held = held;
        }

        public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Held && s_ChangeFrame == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !s_Held && s_ChangeFrame == Time.frameCount; }
    }
}
