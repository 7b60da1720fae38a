// Stand-in for UnityEngine.MeshCollider: hit by the world bounds of its mesh; none without one.
namespace UnityEngine
{
    public partial class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public override Bounds bounds
        {
            get { return sharedMesh != null ? transform.TransformBounds(sharedMesh.bounds) : base.bounds; }
        }
    }
}
