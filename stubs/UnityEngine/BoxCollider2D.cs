// Stand-in for UnityEngine.BoxCollider2D: a box of a size.
namespace UnityEngine
{
    public partial class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Bounds WorldBounds() { return BoxBounds(size); }
    }
}
