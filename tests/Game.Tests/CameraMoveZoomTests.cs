/*
 * Drives LBCameraMoveZoom through faked touches and direct calls on a scene built by Rig: an
 * 800x600 screen, a camera tilted over a 20-by-20 ground square centred on the origin, and a UI
 * camera facing a collider that can be switched on to catch touches. Each input frame goes through
 * Touches, which sets the touches, steps one frame and snaps the camera to its destination, so
 * asserts read where a gesture sends the camera rather than an eased midpoint. Positions are
 * checked through Centre, the ground point under the middle of the view.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CameraMoveZoomTests : World
    {
        /// <summary>
        /// The plane y = 0; Hit and Centre measure where rays meet it.
        /// </summary>
        static readonly Plane Ground = new Plane(Vector3.up, Vector3.zero);
        GameObject mUiWall;

        LBCameraMoveZoom Rig(Vector3 position)
        {
            // The pixel positions of the touches below are read against this size, so (400, 300)
            // is the screen centre and y 0 its bottom edge.
            Screen.width = 800;
            Screen.height = 600;
            // The UI camera sits far from the ground region, reachable through the canvas's
            // worldCamera; the button collider 10 units ahead of it is 50 units square so the
            // touches used here land on it, and it stays disabled until a test turns it on.
            GameObject ui = new GameObject("ui", typeof(Camera));
            ui.transform.position = new Vector3(1000, 1000, 1000);
            new GameObject("canvas", typeof(Canvas)).GetComponent<Canvas>().worldCamera = ui.GetComponent<Camera>();
            mUiWall = new GameObject("button", typeof(BoxCollider));
            mUiWall.transform.position = new Vector3(1000, 1000, 1010);
            mUiWall.GetComponent<BoxCollider>().size = new Vector3(50, 50, 1);
            mUiWall.SetActive(false);

            GameObject cam = new GameObject("cam", typeof(Camera));
            cam.transform.position = position;
            // Pitched 45 degrees down toward +z, so the view centre meets the ground as far ahead
            // as the camera is high: from (0, 20, -20) that is the origin.
            cam.transform.rotation = Quaternion.Euler(45, 0, 0);
            LBCameraMoveZoom zoom = cam.AddComponent<LBCameraMoveZoom>();
            // The ground region runs from -10 to 10 on x and z; the asserts show the view centre
            // held on its edges, at (0, 0, 10) and (10, 0, 0), when asked to go past them.
            zoom.GroundRegionPolys = new[] { new Vector2(-10, -10), new Vector2(10, -10), new Vector2(10, 10), new Vector2(-10, 10) };
            // One frame lets the component start, and the snap makes each test begin from a
            // settled position.
            Host.Step();
            zoom.FixPositionToDest();
            return zoom;
        }

        static Vector3 Hit(Ray ray) { float d; Ground.Raycast(ray, out d); return ray.GetPoint(d); }
        static Vector3 Centre(LBCameraMoveZoom z) { return Hit(z.GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f))); }
        static Touch T(int id, float x, float y, TouchPhase phase) { return new Touch { fingerId = id, position = new Vector2(x, y), phase = phase }; }
        static void Touches(LBCameraMoveZoom z, params Touch[] touches) { Host.SetTouches(touches); Host.Step(); z.FixPositionToDest(); }
        static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual); }

        [Fact]
        public void DragPansWithinTheRegionAndPinchZoomsWithinTheDistances()
        {
            LBCameraMoveZoom z = Rig(new Vector3(0, 60, -60));
            Transform cam = z.transform;
            // The camera starts 60 high and about 84.9 units from the origin, yet the distance
            // reads 50, the upper limit also seen when 100 is asked for, with the centre kept on
            // the origin.
            Assert.Equal(50f, z.CalcDistanceOfPointToGround(cam.position), 3);
            Near(Vector3.zero, Centre(z));

            Touches(z, T(0, 400, 300, TouchPhase.Began));
            Vector3 before = cam.position;
            Camera c = z.GetComponent<Camera>();
            // The ground points under 300 px and 280 px; moving the camera by minus their
            // difference keeps the ground under the finger, and since lowering the finger brings
            // that point nearer, the camera moves toward +z.
            Vector3 delta = Hit(c.ScreenPointToRay(new Vector3(400, 280))) - Hit(c.ScreenPointToRay(new Vector3(400, 300)));
            Touches(z, T(0, 400, 280, TouchPhase.Moved));
            Near(before - delta, cam.position);
            // A drag to the bottom edge asks for more than the region allows, so the centre stops
            // on its +z edge at (0, 0, 10).
            Touches(z, T(0, 400, 0, TouchPhase.Moved));
            Near(new Vector3(0, 0, 10), Centre(z));
            Touches(z, T(0, 400, 0, TouchPhase.Ended));

            float zoomed = 0;
            z.OnZoom += (sender, dis) => zoomed = dis;
            z.ZoomInRatio = 40;
            // The fingers' gap grows from 200 px to 600 px, half the 800 px screen width, and with
            // ZoomInRatio 40 the distance falls from 50 to 30, the value OnZoom also receives.
            Touches(z, T(0, 300, 300, TouchPhase.Began), T(1, 500, 300, TouchPhase.Began));
            Touches(z, T(0, 100, 300, TouchPhase.Moved), T(1, 700, 300, TouchPhase.Moved));
            Assert.Equal(30f, zoomed, 3);
            Assert.Equal(30f, z.CalcDistanceOfPointToGround(cam.position), 3);
            z.ZoomInRatio = 400;
            // Ratio 400 with the gap going from 600 px to 800 px overshoots, so the distance stops
            // at the lower limit of 10 while the centre stays on the region's edge.
            Touches(z, T(0, 0, 300, TouchPhase.Moved), T(1, 800, 300, TouchPhase.Moved));
            Assert.Equal(10f, zoomed, 3);
            Near(new Vector3(0, 0, 10), Centre(z));
        }

        [Fact]
        public void TouchesStartedOnUiOrObstaclesMoveNothingUntilAllEnd()
        {
            LBCameraMoveZoom z = Rig(new Vector3(0, 20, -20));
            // The rock sits at the origin on layer 8, where the ray through the screen centre
            // meets the ground, so the touch at (400, 300) starts on an obstacle.
            GameObject rock = new GameObject("rock", typeof(BoxCollider));
            rock.layer = 8;
            z.ObstacleLayer = 1 << 8;
            Vector3 start = z.transform.position;

            Touches(z, T(0, 400, 300, TouchPhase.Began));
            Touches(z, T(0, 400, 100, TouchPhase.Moved));
            // Finger 1 first appears as Moved in the frame finger 0 ends; it still moves nothing,
            // since not every touch has ended since the blocked start.
            Touches(z, T(0, 400, 100, TouchPhase.Ended), T(1, 500, 300, TouchPhase.Moved));
            Touches(z, T(1, 500, 100, TouchPhase.Moved));
            Near(start, z.transform.position);
            Touches(z, T(1, 500, 100, TouchPhase.Ended));

            // With the wall on, a touch at (400, 100), away from the rock, starts on UI and its
            // drag moves nothing.
            mUiWall.SetActive(true);
            Touches(z, T(0, 400, 100, TouchPhase.Began));
            Touches(z, T(0, 400, 300, TouchPhase.Moved));
            Near(start, z.transform.position);
            Touches(z, T(0, 400, 300, TouchPhase.Canceled));
            mUiWall.SetActive(false);

            // Play treats touches held through a pause as blocked.
            z.Pause();
            z.Play();
            Touches(z, T(0, 400, 100, TouchPhase.Moved));
            Near(start, z.transform.position);
            Touches(z, T(0, 400, 100, TouchPhase.Ended));
            // After every touch has ended, a fresh touch drags again: raising the finger 20 px
            // moves the camera toward -z.
            Touches(z, T(0, 400, 100, TouchPhase.Began));
            Touches(z, T(0, 400, 120, TouchPhase.Moved));
            Assert.True(z.transform.position.z < start.z);
        }

        [Fact]
        public void CameraMovesToTargetsAndEasesToTheDestination()
        {
            LBCameraMoveZoom z = Rig(new Vector3(0, 20, -20));
            Camera c = z.GetComponent<Camera>();
            z.MoveToTarget(new Vector3(5, 0, 3));
            z.FixPositionToDest();
            Near(new Vector3(5, 0, 3), Centre(z));

            Vector3 far = new Vector3(5, 0, 40);
            Assert.True(c.WorldToViewportPoint(far).y > 0.9f);
            // Moves the camera so that a point beyond the top of the view sits at viewport y 0.9.
            z.LimitTargetInViewPortRegion(far);
            z.FixPositionToDest();
            Assert.Equal(0.9f, c.WorldToViewportPoint(far).y, 3);
            // A target the region cannot bring into view: the view centre stays on the region's edge.
            z.MoveToTarget(new Vector3(30, 0, 0));
            z.FixPositionToDest();
            Near(new Vector3(10, 0, 0), Centre(z));

            // Asking for 100 gives the upper limit of 50; a point below the ground counts as
            // distance 0.
            z.SetCameraDisToGround(100);
            z.FixPositionToDest();
            Assert.Equal(50f, z.CalcDistanceOfPointToGround(z.transform.position), 3);
            Assert.Equal(0f, z.CalcDistanceOfPointToGround(new Vector3(0, -5, 0)));

            Vector3 from = z.transform.position;
            z.MoveToTarget(Vector3.zero);
            // A paused frame leaves the camera where it was.
            z.Pause();
            Host.Step();
            Near(from, z.transform.position);
            // Play(false) keeps the destination, and the first frame covers 1/60 of the way to it,
            // checked against the whole move after snapping.
            z.Play(false);
            Host.Step();
            Vector3 step = z.transform.position - from;
            z.FixPositionToDest();
            Near((z.transform.position - from) / 60f, step);

            // Play keeps where the camera is as the destination.
            z.MoveToTarget(new Vector3(0, 0, 5));
            Vector3 here = z.transform.position;
            z.Play();
            Host.Step();
            Near(here, z.transform.position);
        }
    }
}
