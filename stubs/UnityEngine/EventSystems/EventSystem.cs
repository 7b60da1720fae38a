// Stand-in for UnityEngine.EventSystems.EventSystem: the enabled one is current, and it answers
// whether a pointer is over UI as the host said (Host.SetPointerOverUI); no UI is hit-tested.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public partial class EventSystem : MonoBehaviour
    {
        internal static readonly HashSet<int> s_OverUI = new HashSet<int>();
        static EventSystem() { Host.OnReset += () => s_OverUI.Clear(); }

        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) current = null; }

        public bool IsPointerOverGameObject() { return IsPointerOverGameObject(-1); }
        public bool IsPointerOverGameObject(int pointerId) { return s_OverUI.Contains(pointerId); }
    }
}
