/*
 * A serializable sphere given by a transform and radius. DrawDebug draws it green, solid and wire,
 * through Gizmos, and draws nothing when no transform is set.
 */
using UnityEngine;

namespace TORVILOR
{
    [System.Serializable]
    public class SpringCollider
    {
        public Transform transform;
        public float    Radius = 0.5f;
        public void DrawDebug()
        {
            if(transform)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawSphere(transform.position, Radius);
                Gizmos.DrawWireSphere(transform.position, Radius);
            }
        }
    }
}
