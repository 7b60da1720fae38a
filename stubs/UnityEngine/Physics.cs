// Stand-in for UnityEngine.Physics: raycasts against the world bounds of the enabled colliders of
// active objects. There is no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public static partial class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray) { RaycastHit hit; return Raycast(ray, out hit); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Nearest(RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal), out hitInfo);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Nearest(RaycastAll(new Ray(origin, direction), maxDistance, layerMask, QueryTriggerInteraction.UseGlobal), out hitInfo);
        }

        /// <summary>Every hit, in no particular order. A collider the ray starts inside is not hit.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject go in Host.AllGameObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.enabled || (c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)) continue;
                    Bounds b = c.bounds;
                    float d;
                    // The test uses the collider's axis-aligned world bounds, not its shape, so a
                    // ray can hit the empty corners of a box around a sphere or mesh; Unity tests
                    // the collider's actual geometry.
                    if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance) continue;
                    hits.Add(new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c });
                }
            }
            return hits.ToArray();
        }

        static bool Nearest(RaycastHit[] hits, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (RaycastHit h in hits)
                if (hitInfo.collider == null || h.distance < hitInfo.distance) hitInfo = h;
            return hitInfo.collider != null;
        }
    }
}
