// Stand-in for UnityEngine.Collider2D.bounds: the collider's box in world space.
namespace UnityEngine
{
    public partial class Collider2D
    {
        public Bounds bounds { get { return WorldBounds(); } }
    }
}
