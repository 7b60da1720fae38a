// Stand-in for UnityEngine.Collider: what Physics raycasts test, by its world bounds.
namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        /// <summary>A ray against this collider alone, as Physics tests it.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            Bounds b = bounds;
            float d;
            hitInfo = new RaycastHit();
            if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance) return false;
            hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this };
            return true;
        }
    }
}
