// Stand-in for UnityEngine.EventSystems.PointerEventData: what a host's pointer event carries.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }

        public Vector2 delta { get; set; }
        /// <summary>The hit where the press began and the hit under the pointer now.</summary>
        public RaycastResult pointerPressRaycast { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
    }
}
