/*
 * Tests TORVILOR core types on a world reset by the World base: AnimationCurveAsset conversions,
 * JSON and string parsing in packages, SpringCollider gizmos, and Water setup. The Water test
 * configures an inactive object and then activates it. It checks the shader wave vectors, the
 * generated grid and the refraction camera made on render. It also checks that destroying the
 * object removes what Water created while the mesh assigned beforehand survives.
 */
using System.Collections.Generic;
using LitJson;
using TORVILOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TorvilorCoreTests : World
    {
        [Fact]
        public void AnimationCurveAssetConvertsBothWays()
        {
            AnimationCurveAsset asset = ScriptableObject.CreateInstance<AnimationCurveAsset>();
            asset.name = "fade";
            // A new asset's curve maps 0.25 to 0.25.
            Assert.Equal(0.25f, asset.curve.Evaluate(0.25f), 4);
            Assert.Equal("fade", asset.ToString());

            AnimationCurve curve = AnimationCurve.Linear(0, 2, 1, 4);
            // Wrapping a curve and casting it back gives the same AnimationCurve instance.
            AnimationCurveAsset wrapped = curve;
            Assert.Same(curve, (AnimationCurve)wrapped);

            Object.DestroyImmediate(asset);
            // A destroyed asset still converts, to a curve that maps 0.5 to 0.5.
            AnimationCurve fallback = asset;
            Assert.Equal(0.5f, fallback.Evaluate(0.5f), 4);
        }

        class Data : INetPackage
        {
            public JsonData Seen;
            public override void SerializeFromJson(JsonData jsonData) { Seen = jsonData; }
        }

        class Parser : StringConvertPackege
        {
            public int Int(string s) { return To_int(s); }
            public bool Bool(string s) { return To_bool(s); }
        }

        [Fact]
        public void NetPackageParsesJsonIntoTheOverride()
        {
            Data d = new Data();
            // The string overload parses the JSON and passes the resulting JsonData to the
            // override.
            d.SerializeFromJson("{\"coins\": 12, \"name\": \"shop\"}");
            Assert.Equal(12, (int)d.Seen["coins"]);
            Assert.Equal("shop", (string)d.Seen["name"]);

            Parser p = new Parser();
            Assert.Equal(42, p.Int("42"));
            Assert.True(p.Bool("True"));
            // Text that is not a number surfaces as FormatException.
            Assert.Throws<System.FormatException>(() => p.Int("4x2"));
        }

        [Fact]
        public void SpringColliderDrawsOnlyWithATransform()
        {
            SpringCollider c = new SpringCollider();
            // Without a transform nothing is drawn; with one, two gizmos are drawn and the first
            // is a sphere.
            c.DrawDebug();
            Assert.Empty(Gizmos.Drawn);
            c.transform = new GameObject("bone").transform;
            c.DrawDebug();
            Assert.Equal(2, Gizmos.Drawn.Count);
            Assert.StartsWith("Sphere", Gizmos.Drawn[0]);
        }

        [Fact]
        public void WaterBuildsItsGridAndRefractionCamera()
        {
            Screen.width = 800; Screen.height = 600;
            GameObject cam = new GameObject("Main Camera", typeof(Camera));
            cam.tag = "MainCamera";
            GameObject go = new GameObject("pond");
            // The object stays inactive so Water first runs with its mesh, material and wave
            // settings already in place.
            go.SetActive(false);
            Mesh asset = new Mesh { vertices = new Vector3[3] };
            go.AddComponent<MeshFilter>().sharedMesh = asset;
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Water"));
            Water water = go.AddComponent<Water>();
            water.WaveAmplitude = 0.3f; water.WaveFrequency = 2; water.WaveSteepness = 4; water.WaveSpeed = 1.5f; water.WaveDirection = 90;
            go.SetActive(true);
            Material m = go.GetComponent<MeshRenderer>().sharedMaterial;
            Assert.Equal(0.1f, m.GetVector("_GDirectionAB").x, 4);
            Assert.Equal(new Vector4(0.3f, 0, 0, 0), m.GetVector("_GAmplitude"));
            Assert.Equal(2f, m.GetVector("_GFrequency").x);
            Assert.Equal(4f, m.GetVector("_GSteepness").x);
            Assert.Equal(1.5f, m.GetVector("_GSpeed").x);

            Mesh mesh = go.GetComponent<MeshFilter>().sharedMesh;
            // 121 vertices form an 11 by 11 grid, and 600 indices are 10 by 10 cells times two
            // triangles times three indices.
            Assert.Equal(121, mesh.vertexCount);
            Assert.Equal(600, mesh.triangles.Length);
            Assert.Equal(new Vector3(-5, 0, -5), mesh.vertices[0]);
            Assert.Equal(4, go.layer);
            Assert.Equal(DepthTextureMode.Depth, Camera.main.depthTextureMode);

            water.RenderTexturePrecision = 0.5f;
            Host.CallMessage(water, "OnWillRenderObject");
            Camera refraction = GameObject.Find("pond______torvilor_refraction_camera").GetComponent<Camera>();
            // Precision 0.5 on the 800 by 600 screen gives a 400 by 300 texture, and the culling
            // mask leaves out layer 4, the water's layer.
            Assert.Equal(400, refraction.targetTexture.width);
            Assert.Equal(300, refraction.targetTexture.height);
            Assert.Equal(0, refraction.cullingMask & (1 << 4));
            Assert.Same(refraction.targetTexture, m.GetTexture("_RefractionTex"));
            RenderTexture texture = refraction.targetTexture;

            // A copy builds its own grid, so destroying it leaves the original's.
            Object.DestroyImmediate(Object.Instantiate(go));
            Assert.True(mesh != null && refraction != null);
            Object.DestroyImmediate(go);
            // The generated mesh, texture and camera are gone, while the mesh assigned before
            // activation still has its 3 vertices.
            Assert.True(mesh == null && texture == null && refraction == null);
            Assert.Equal(3, asset.vertexCount);
        }
    }
}
