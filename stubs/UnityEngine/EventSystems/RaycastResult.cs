// Stand-in for UnityEngine.EventSystems.RaycastResult: the world point a pointer hit.
namespace UnityEngine.EventSystems
{
    public partial struct RaycastResult
    {
        public Vector3 worldPosition;
    }
}
