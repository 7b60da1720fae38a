using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用平面切割网格: mesh1 is the part behind the plane, mesh2 the part on the side its normal points
/// to. Triangles that cross the plane are cut at it, and each part's cut is closed with a section
/// face whose UVs lie in the sectionUvOffset/sectionUvSize rectangle.
/// </summary>
public class LBMeshCutter
{
    // 切割后一侧的网格数据
    protected class Part
    {
        public List<Vector3> Vertices = new List<Vector3>();
        public List<Vector3> Normals = new List<Vector3>();
        public List<Vector2> Uvs = new List<Vector2>();
        public List<int> Triangles = new List<int>();
        // 原顶点 -> 本侧顶点
        public Dictionary<int, int> Map = new Dictionary<int, int>();
        // 切口线段, two points each
        public List<Vector3> Section = new List<Vector3>();

        public int Add(Vector3 v, Vector3 n, Vector2 uv)
        {
            Vertices.Add(v);
            Normals.Add(n);
            Uvs.Add(uv);
            return Vertices.Count - 1;
        }
    }

    protected Vector3[] mVertices;
    protected Vector3[] mNormals;
    protected Vector2[] mUvs;

    public void CutMesh(Mesh mesh, Plane plane, out Mesh mesh1, out Mesh mesh2, Vector2 sectionUvOffset, Vector2 sectionUvSize, bool isQuad, bool isCenter)
    {
        mVertices = mesh.vertices;
        mNormals = mesh.normals;
        mUvs = mesh.uv;
        bool hasNormals = mNormals.Length == mVertices.Length;
        if (!hasNormals)
            mNormals = new Vector3[mVertices.Length];
        if (mUvs.Length != mVertices.Length)
            mUvs = new Vector2[mVertices.Length];

        Part[] parts = { new Part(), new Part() };
        int[] triangles = mesh.triangles;
        int[] t = new int[3];
        bool[] front = new bool[3];
        for (int i = 0; i + 2 < triangles.Length; i += 3)
        {
            for (int k = 0; k < 3; ++k)
            {
                t[k] = triangles[i + k];
                front[k] = plane.GetDistanceToPoint(mVertices[t[k]]) > 0;
            }

            if (front[0] == front[1] && front[1] == front[2])
            {
                Part whole = parts[front[0] ? 1 : 0];
                for (int k = 0; k < 3; ++k)
                    whole.Triangles.Add(Keep(whole, t[k]));
                continue;
            }

            // The vertex alone on its side comes first, so the winding stays as it was.
            int lone = front[1] == front[2] ? 0 : (front[0] == front[2] ? 1 : 2);
            int a = t[lone], b = t[(lone + 1) % 3], c = t[(lone + 2) % 3];
            Part pa = parts[front[lone] ? 1 : 0];
            Part pb = parts[front[lone] ? 0 : 1];
            float tab = Cross(plane, a, b);
            float tac = Cross(plane, a, c);

            int ab = Between(pa, a, b, tab), ac = Between(pa, a, c, tac);
            pa.Triangles.AddRange(new[] { Keep(pa, a), ab, ac });
            pa.Section.Add(pa.Vertices[ab]);
            pa.Section.Add(pa.Vertices[ac]);

            ab = Between(pb, a, b, tab);
            ac = Between(pb, a, c, tac);
            int kb = Keep(pb, b), kc = Keep(pb, c);
            pb.Triangles.AddRange(new[] { ab, kb, kc, ab, kc, ac });
            pb.Section.Add(pb.Vertices[ab]);
            pb.Section.Add(pb.Vertices[ac]);
        }

        // The part behind the plane is closed facing along the normal, the other facing against it.
        AddSection(parts[0], plane.normal, sectionUvOffset, sectionUvSize, isQuad, isCenter);
        AddSection(parts[1], -plane.normal, sectionUvOffset, sectionUvSize, isQuad, isCenter);

        mesh1 = ToMesh(parts[0], hasNormals);
        mesh2 = ToMesh(parts[1], hasNormals);
    }

    // 原顶点在本侧的序号
    protected int Keep(Part part, int index)
    {
        int ret;
        if (!part.Map.TryGetValue(index, out ret))
        {
            ret = part.Add(mVertices[index], mNormals[index], mUvs[index]);
            part.Map[index] = ret;
        }
        return ret;
    }

    // 边ab与平面的交点比例
    protected float Cross(Plane plane, int a, int b)
    {
        float da = plane.GetDistanceToPoint(mVertices[a]);
        float db = plane.GetDistanceToPoint(mVertices[b]);
        return da / (da - db);
    }

    protected int Between(Part part, int a, int b, float t)
    {
        return part.Add(Vector3.Lerp(mVertices[a], mVertices[b], t),
                        Vector3.Lerp(mNormals[a], mNormals[b], t).normalized,
                        Vector2.Lerp(mUvs[a], mUvs[b], t));
    }

    /// <summary>
    /// Closes the cut with triangles from an apex to every cut segment: the centre of the cut when
    /// isCenter, else its first point. The cut is laid flat on the plane and fitted into the UV
    /// rectangle, keeping its proportions (centred in a square) when isQuad.
    /// </summary>
    protected void AddSection(Part part, Vector3 faceNormal, Vector2 uvOffset, Vector2 uvSize, bool isQuad, bool isCenter)
    {
        if (part.Section.Count == 0)
            return;

        Vector3 centre = Vector3.zero;
        foreach (Vector3 p in part.Section)
            centre += p;
        centre /= part.Section.Count;

        Vector3 u = Vector3.Cross(faceNormal, Mathf.Abs(faceNormal.y) < 0.9f ? Vector3.up : Vector3.right).normalized;
        Vector3 v = Vector3.Cross(faceNormal, u);
        Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = -min;
        foreach (Vector3 p in part.Section)
        {
            Vector2 q = new Vector2(Vector3.Dot(p - centre, u), Vector3.Dot(p - centre, v));
            min = Vector2.Min(min, q);
            max = Vector2.Max(max, q);
        }
        Vector2 size = max - min;
        if (isQuad)
        {
            size.x = size.y = Mathf.Max(size.x, size.y);
            min = (min + max - size) / 2;
        }
        size = Vector2.Max(size, new Vector2(1e-6f, 1e-6f));

        Vector3 apex = isCenter ? centre : part.Section[0];
        for (int i = 0; i + 1 < part.Section.Count; i += 2)
        {
            Vector3 p0 = part.Section[i], p1 = part.Section[i + 1];
            float turn = Vector3.Dot(Vector3.Cross(p0 - apex, p1 - apex), faceNormal);
            if (Mathf.Abs(turn) < 1e-9f)
                continue;
            if (turn < 0)
            {
                p0 = part.Section[i + 1];
                p1 = part.Section[i];
            }
            foreach (Vector3 p in new[] { apex, p0, p1 })
            {
                Vector2 q = new Vector2(Vector3.Dot(p - centre, u), Vector3.Dot(p - centre, v)) - min;
                part.Triangles.Add(part.Add(p, faceNormal, uvOffset + Vector2.Scale(q / size, uvSize)));
            }
        }
    }

    protected Mesh ToMesh(Part part, bool hasNormals)
    {
        Mesh mesh = new Mesh();
        mesh.vertices = part.Vertices.ToArray();
        mesh.normals = part.Normals.ToArray();
        mesh.uv = part.Uvs.ToArray();
        mesh.triangles = part.Triangles.ToArray();
        if (!hasNormals)
            mesh.RecalculateNormals();
        return mesh;
    }
}
