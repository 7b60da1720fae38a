// Stand-in for UnityEngine.Collider2D: the base of the 2D colliders, with its world bounds and
// whether it is a trigger (set by whoever builds the object).
namespace UnityEngine
{
    public partial class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>Whether the two colliders' world bounds overlap.</summary>
        internal bool Overlaps(Collider2D other)
        {
            Bounds a = WorldBounds(), b = other.WorldBounds();
            return !(a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y);
        }

        /// <summary>A box of the given local size around the object, in world space.</summary>
        internal virtual Bounds WorldBounds()
        {
            return new Bounds(transform.position, Vector3.zero);
        }

        internal Bounds BoxBounds(Vector2 size)
        {
            Vector3 s = transform.lossyScale;
            return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0f));
        }
    }
}
