// Stand-in for UnityEngine.Input: the mouse and the touches, as a host sets them (Host.SetMouse,
// Host.SetTouches); no device is read.
namespace UnityEngine
{
    public static partial class Input
    {
        internal static bool s_MouseHeld;
        internal static int s_DownFrame = -1, s_UpFrame = -1;
        internal static Touch[] s_Touches = new Touch[0];
        static Input() { Host.OnReset += () => { s_MouseHeld = false; s_DownFrame = s_UpFrame = -1; s_Touches = new Touch[0]; mousePosition = Vector3.zero; touchSupported = false; }; }

        public static Vector3 mousePosition { get; internal set; }
        /// <summary>False, as on a desktop, until a host says otherwise.</summary>
        public static bool touchSupported { get; set; }
        public static bool GetMouseButton(int button) { return button == 0 && s_MouseHeld; }
        /// <summary>True in the one frame after a host pressed (or released) the left button.</summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_DownFrame == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_UpFrame == Time.frameCount; }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
    }
}
