// Stand-in for UnityEngine.Collider2D: the base of the 2D colliders, with its world bounds.
namespace UnityEngine
{
    public partial class Collider2D : Behaviour
    {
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
