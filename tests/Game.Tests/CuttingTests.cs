/*
 * Checks mesh cutting. LBCuttingTool.Cut splits a GameObject's mesh by a world plane into two new
 * objects, and LBMeshCutter.CutMesh splits a bare Mesh. Two helpers build a unit cube with
 * outward-facing triangles and measure a closed mesh's volume, so each piece's volume can be
 * compared with the plane's offset. The tests follow mass split by volume, the push along the cut
 * normal, UVs on the section face, the parent's scale, and a thin piece removed after
 * DiscardDelay.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CuttingTests : World
    {
        // A unit cube of 8 corners, each face turned outward.
        static Mesh Cube()
        {
            Vector3[] v = new Vector3[8];
            // Bit 0 of i picks x, bit 1 picks y and bit 2 picks z, each as ±0.5; for example i = 5
            // (binary 101) gives (0.5, −0.5, 0.5).
            for (int i = 0; i < 8; i++) v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
            // Six faces, each given as four corner indices in order around the face.
            int[] q = { 0, 1, 3, 2, 4, 5, 7, 6, 0, 1, 5, 4, 2, 3, 7, 6, 0, 2, 6, 4, 1, 3, 7, 5 };
            List<int> t = new List<int>();
            // Each quad becomes two triangles sharing corner q[f]: (q[f], q[f+1], q[f+2]) and
            // (q[f], q[f+2], q[f+3]).
            for (int f = 0; f < 24; f += 4)
                foreach (int[] tri in new[] { new[] { q[f], q[f + 1], q[f + 2] }, new[] { q[f], q[f + 2], q[f + 3] } })
                {
                    Vector3 a = v[tri[0]], b = v[tri[1]], c = v[tri[2]];
                    // The cube is centered on the origin, so a+b+c points out of the face; when
                    // the cross-product normal points the other way, swapping two corners in the
                    // array flips the winding before AddRange copies it.
                    if (Vector3.Dot(Vector3.Cross(b - a, c - a), a + b + c) < 0) { int s = tri[1]; tri[1] = tri[2]; tri[2] = s; }
                    t.AddRange(tri);
                }
            return new Mesh { vertices = v, triangles = t.ToArray() };
        }

        // Signed volume: right only for a closed mesh whose faces all turn outward.
        static float Volume(Mesh m)
        {
            Vector3[] v = m.vertices;
            int[] t = m.triangles;
            float sum = 0;
            // Each triangle and the origin form a tetrahedron of signed volume a·(b×c)/6; for the
            // cube these sum to 1.
            for (int i = 0; i < t.Length; i += 3) sum += Vector3.Dot(v[t[i]], Vector3.Cross(v[t[i + 1]], v[t[i + 2]])) / 6f;
            return sum;
        }

        static Mesh MeshOf(GameObject go) { return go.GetComponent<MeshFilter>().sharedMesh; }

        [Fact]
        public void CutSplitsACubeIntoTwoClosedPiecesAndDiscardsSlivers()
        {
            GameObject go = new GameObject("cube", typeof(MeshFilter), typeof(MeshCollider), typeof(Rigidbody));
            go.transform.position = new Vector3(0, 5, 0);
            Mesh cube = Cube();
            go.GetComponent<MeshFilter>().sharedMesh = cube;
            go.GetComponent<MeshCollider>().sharedMesh = cube;
            go.GetComponent<Rigidbody>().mass = 2;
            // FreezeAll on the whole cube lets the checks below show which pieces keep or lose the
            // constraints.
            go.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            LBCuttingTool tool = go.AddComponent<LBCuttingTool>();
            tool.SectionUvOffset = new Vector2(0.5f, 0.5f);
            tool.SectionUvSize = new Vector2(0.25f, 0.25f);
            tool.DiscardDelay = 1;
            Host.Step();
            Assert.Equal(1f, tool.QueryVolume(), 4);

            GameObject a, b;
            // The plane x = 0.2 with normal +x leaves x ≤ 0.2 in a, volume 0.5 + 0.2 = 0.7, and x
            // ≥ 0.2 in b, volume 0.3; the source object is destroyed at once.
            tool.Cut(new Plane(Vector3.right, new Vector3(0.2f, 0, 0)), out a, out b);
            Assert.True(go == null);
            Host.Step();
            Mesh ma = MeshOf(a), mb = MeshOf(b);
            // The 0.0001 margin allows for float error at the cut.
            Assert.All(ma.vertices, p => Assert.True(p.x <= 0.2001f));
            Assert.All(mb.vertices, p => Assert.True(p.x >= 0.1999f));
            Assert.Equal(0.7f, Volume(ma), 4);
            Assert.Equal(0.3f, Volume(mb), 4);
            Vector3[] n = ma.normals;
            Vector2[] uv = ma.uv;
            int section = 0;
            for (int i = 0; i < n.Length; i++)
            {
                // On piece a the section faces +x, so vertices with exactly that normal are
                // section vertices, and their UVs must fall in offset..offset+size = 0.5..0.75.
                if (n[i] != Vector3.right) continue;
                section++;
                Assert.InRange(uv[i].x, 0.5f, 0.75f);
                Assert.InRange(uv[i].y, 0.5f, 0.75f);
            }
            // At least three section vertices are needed to form a face.
            Assert.True(section >= 3);

            Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
            // Mass splits by volume: 2 × 0.7 = 1.4 and 2 × 0.3 = 0.6.
            Assert.Equal(1.4f, ra.mass, 3);
            Assert.Equal(0.6f, rb.mass, 3);
            Assert.True(ra.velocity.x < 0 && rb.velocity.x > 0);
            Assert.Same(mb, b.GetComponent<MeshCollider>().sharedMesh);

            GameObject c, d;
            // Cutting b at x = 0.46 leaves a piece of volume 0.04, so its mass is 0.6 × 0.04 / 0.3
            // = 0.08; it is treated as discarded.
            b.GetComponent<LBCuttingTool>().Cut(new Plane(Vector3.right, new Vector3(0.46f, 0, 0)), out c, out d);
            Host.Step();
            // Cutting b destroys the mesh that b owned.
            Assert.True(mb == null);
            Rigidbody rd = d.GetComponent<Rigidbody>();
            Assert.Equal(0.08f, rd.mass, 3);
            // Pushed along the cut normal (+x) plus DiscardForceDir (1, 1, 1), wherever the piece is.
            Assert.Equal(rd.velocity.z, rd.velocity.y, 4);
            Assert.Equal(RigidbodyConstraints.None, rd.constraints);
            // The discarded piece loses its constraints and its collider becomes a trigger, while
            // c keeps FreezeAll.
            Assert.True(d.GetComponent<Collider>().isTrigger);
            Assert.False(c.GetComponent<Collider>().isTrigger);
            Assert.Equal(RigidbodyConstraints.FreezeAll, c.GetComponent<Rigidbody>().constraints);
            GameObject e, f;
            d.GetComponent<LBCuttingTool>().Cut(new Plane(Vector3.right, new Vector3(0.48f, 0, 0)), out e, out f);
            // Cutting a discarded piece yields nothing and keeps it alive until its delay ends.
            Assert.Null(e);
            Assert.True(d != null);
            Mesh md = MeshOf(d);
            // After DiscardDelay (1 s) the piece and its mesh are destroyed, while c, the original
            // cube mesh and ma survive.
            Host.Run(1.1f);
            Assert.True(d == null);
            Assert.True(md == null);
            Assert.True(c != null);
            Assert.True(cube != null && ma != null);
        }

        [Fact]
        public void CutFollowsTheParentsScale()
        {
            GameObject parent = new GameObject("parent");
            GameObject go = new GameObject("cube", typeof(MeshFilter), typeof(MeshCollider));
            go.transform.parent = parent.transform;
            // The scale is set after parenting, so the cube's local transform is kept and its
            // world x doubles.
            parent.transform.localScale = new Vector3(2, 1, 1);
            go.GetComponent<MeshFilter>().sharedMesh = Cube();
            LBCuttingTool tool = go.AddComponent<LBCuttingTool>();
            Host.Step();
            GameObject a, b;
            tool.Cut(new Plane(new Vector3(1, 1, 0).normalized, Vector3.zero), out a, out b);
            // The world plane x + y = 0 is 2x + y = 0 in the cube's space.
            Assert.All(MeshOf(a).vertices, p => Assert.True(2 * p.x + p.y <= 0.0001f));
            Assert.All(MeshOf(b).vertices, p => Assert.True(2 * p.x + p.y >= -0.0001f));
        }

        [Fact]
        public void CutterFansTheSectionFromItsFirstPointAndCuttingToolNeedsItsParts()
        {
            Mesh m1, m2;
            // Called directly with UV offset zero and size one, the plane y = 0 halves the cube
            // into two closed 0.5 volumes.
            new LBMeshCutter().CutMesh(Cube(), new Plane(Vector3.up, Vector3.zero), out m1, out m2, Vector2.zero, Vector2.one, false, false);
            Assert.Equal(0.5f, Volume(m1), 4);
            Assert.Equal(0.5f, Volume(m2), 4);

            new GameObject("bare").AddComponent<LBCuttingTool>();
            // The error is expected on the first frame after adding the tool without a MeshFilter
            // and MeshCollider.
            Host.Step();
            Assert.True(Logged(LogType.Error, "Need MeshFilter and MeshCollider!"));
        }
    }
}
