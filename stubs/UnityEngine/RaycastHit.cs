// Stand-in for UnityEngine.RaycastHit: where a Physics raycast hit which collider.
namespace UnityEngine
{
    public partial struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }
}
