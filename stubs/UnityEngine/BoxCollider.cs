// Stand-in for UnityEngine.BoxCollider: a box given by centre and size in local space.
namespace UnityEngine
{
    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return transform.TransformBounds(new Bounds(center, size)); } }
    }
}
