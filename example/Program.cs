using System;
using TORVILOR;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The host's part only: sets up what a scene would hold, from the game's own classes, and
    /// steps the stand-in engine's frames.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            Host.Reset();
            Screen.width = 1280;
            Screen.height = 720;

            GameObject cam = new GameObject("Main Camera", typeof(Camera));
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 5, -10);

            GameObject pond = new GameObject("Pond");
            pond.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("TORVILOR/Water"));
            Water water = pond.AddComponent<Water>();
            water.RenderTexturePrecision = 0.5f;

            for (int i = 0; i < 3; i++)
            {
                Host.Step();
                Host.CallMessage(water, "OnWillRenderObject");
            }

            Mesh mesh = pond.GetComponent<MeshFilter>().sharedMesh;
            Camera refraction = GameObject.Find("Pond______torvilor_refraction_camera").GetComponent<Camera>();
            Console.WriteLine("Water mesh: " + mesh.vertexCount + " vertices, " + mesh.triangles.Length / 3 + " triangles");
            Console.WriteLine("Refraction texture: " + refraction.targetTexture.width + "x" + refraction.targetTexture.height);
        }
    }
}
