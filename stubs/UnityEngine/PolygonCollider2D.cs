// Stand-in for UnityEngine.PolygonCollider2D: keeps its paths of points.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class PolygonCollider2D : Collider2D
    {
        List<Vector2[]> m_Paths = new List<Vector2[]> { new Vector2[0] };

        public int pathCount
        {
            get { return m_Paths.Count; }
            set
            {
                while (m_Paths.Count > value) m_Paths.RemoveAt(m_Paths.Count - 1);
                while (m_Paths.Count < value) m_Paths.Add(new Vector2[0]);
            }
        }
        public void SetPath(int index, Vector2[] points) { m_Paths[index] = (Vector2[])points.Clone(); }
        public Vector2[] GetPath(int index) { return (Vector2[])m_Paths[index].Clone(); }

        internal override Bounds WorldBounds()
        {
            Bounds b = new Bounds(transform.position, Vector3.zero);
            bool first = true;
            foreach (Vector2[] path in m_Paths)
                foreach (Vector2 p in path)
                {
                    Vector3 w = transform.TransformPoint(p);
                    if (first) b = new Bounds(w, Vector3.zero); else b.Encapsulate(w);
                    first = false;
                }
            return b;
        }
    }
}
