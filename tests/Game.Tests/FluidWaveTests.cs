/*
 * Drives one LBFluidWave through a single run on the simulated host. The first step builds the
 * ring mesh and the box collider. Wave requests are capped by MaxWaveCount, and each wave rises
 * and then expires. BaseHeight changes are followed, a touch arrives through OnPress, and Color
 * and SmoothValue reach the material. The mesh and collider are read once after the first step, so
 * each later assertion depends on the state that the earlier steps left.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FluidWaveTests : World
    {
        /// <summary>
        /// Reads the newest log entry's text while holding the list's lock; it throws if nothing
        /// has been logged yet.
        /// </summary>
        static string LastLog() { lock (Debug.Logs) return Debug.Logs[Debug.Logs.Count - 1].Value; }

        [Fact]
        public void FluidWaveBuildsRingsRaisesWavesAndAnswersTouches()
        {
            Screen.width = 800;
            Screen.height = 600;
            GameObject cam = new GameObject("cam", typeof(Camera));
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 10, 0);
            cam.transform.rotation = Quaternion.Euler(90, 0, 0);
            // The wall is centred at x 4 and is 1 wide, so its near face is at x 3.5, where the
            // edge ray toward +x stops.
            GameObject wall = new GameObject("wall", typeof(BoxCollider));
            wall.transform.position = new Vector3(4, 0.5f, 0);
            wall.GetComponent<BoxCollider>().size = new Vector3(1, 10, 1);

            GameObject pool = new GameObject("pool");
            LBFluidWave wave = pool.AddComponent<LBFluidWave>();
            wave.IsDebug = true;
            wave.MaxWaveCount = 2;
            wave.Duration = 0.1f;
            wave.DestoryDelay = 0.1f;
            Host.Step();
            Mesh mesh = pool.GetComponent<MeshFilter>().sharedMesh;
            BoxCollider box = pool.GetComponent<BoxCollider>();
            // 12 * 15 + 12 + 2 = 194 vertices. Index 181 is the cut edge point at height 0, and
            // index 169 is the same point at height 1.
            Assert.Equal(12 * 15 + 12 + 2, mesh.vertexCount);
            // The edge ray toward +x stops at the wall; the others run MaxRadius.
            Assert.Equal(new Vector3(3.5f, 0, 0), mesh.vertices[12 * 15 + 1]);
            Assert.Equal(new Vector3(3.5f, 1, 0), mesh.vertices[14 * 12 + 1]);
            // The box spans the edge points: x from -10 to 10 cos 30 (the wall is nearer than that).
            Assert.Equal(1f, box.center.y);
            Assert.Equal(18.66f, box.size.x, 2);
            // A zero y size makes the box a flat sheet at the surface height.
            Assert.Equal(0f, box.size.y);

            // Three requests are made with a cap of 2. The log reports only two waves, so the
            // third request is not kept. The world position is taken as a third request alongside
            // the two local ones.
            wave.AddWaveInLocalPosition(Vector2.zero);
            wave.AddWaveInWorldPosition(new Vector3(2, 5, 2));
            wave.AddWaveInLocalPosition(Vector2.one);
            Host.Step();
            Assert.Equal("Wave Count: 2", LastLog());
            Host.Step();
            // One step later the centre vertex is above its rest height of 1, and a neighbour's
            // normal has tilted.
            Assert.True(mesh.vertices[0].y > 1.04f);
            Assert.NotEqual(Vector3.up, mesh.normals[1]);

            while (LastLog() == "Wave Count: 2") Host.Step();
            Assert.Equal("Wave Count: 1", LastLog());
            Host.Step();
            Assert.Equal("Wave Count: 0", LastLog());
            // On the step after the last wave ends, the surface is flat again at height 1 with
            // upward normals.
            Host.Step();
            Assert.Equal(1f, mesh.vertices[0].y);
            Assert.Equal(Vector3.up, mesh.normals[1]);
            Assert.Equal(Vector3.up, mesh.normals[2]);

            // A new BaseHeight moves the collider centre and the vertices together on the next
            // step.
            wave.BaseHeight = 3;
            Host.Step();
            Assert.Equal(3f, box.center.y);
            Assert.Equal(new Vector3(0, 3, 0), mesh.vertices[0]);

            bool touched = false;
            wave.OnTouch += sender => touched = sender == wave;
            // (400, 300) is the centre of the 800×600 screen, and the camera looks straight down.
            // The touch plus OnPress(true) makes one wave and raises OnTouch with the component as
            // sender.
            Host.SetTouches(new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began });
            pool.SendMessage("OnPress", true);
            Host.Step();
            Assert.True(touched);
            Assert.Equal("Wave Count: 1", LastLog());

            // Color and SmoothValue go to the instance material's colour and its _Smooth float.
            wave.Color = Color.red;
            wave.SmoothValue = 2;
            Material m = pool.GetComponent<Renderer>().material;
            Assert.Equal(Color.red, m.color);
            Assert.Equal(2f, m.GetFloat("_Smooth"));
        }
    }
}
