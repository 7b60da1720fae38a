// Stand-in for UnityEngine.CapsuleCollider2D: a capsule taken as its bounding box; OverlapCollider
// puts the other enabled 2D colliders whose world bounds overlap it and pass the filter into the
// results, as many as it holds.
using System;

namespace UnityEngine
{
    public partial class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Bounds WorldBounds() { return BoxBounds(size); }

        /// <summary>Fills results as far as it holds and returns how many it placed there.</summary>
        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            int n = 0;
            foreach (Collider2D c in FindObjectsOfType<Collider2D>())
            {
                if (n == results.Length) break;
                if (c == this || !c.enabled) continue;
                if (contactFilter.useLayerMask && ((1 << c.gameObject.layer) & contactFilter.layerMask) == 0) continue;
                if (!Overlaps(c)) continue;
                results[n++] = c;
            }
            return n;
        }
    }
}
