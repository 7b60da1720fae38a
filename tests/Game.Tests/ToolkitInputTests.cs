/*
 * Tests input helpers from the toolkit. ColliderEventChecker on the main camera passes mouse
 * presses to the nearest collider with a listener. Presses are skipped while InputTool reports the
 * pointer on UI. CheckMouseOnUI answers from its own flag, then the EventSystem for the first
 * touch or for the mouse. GameViewLayerScalar copies a canvas scale each frame. Host stands in for
 * the mouse, touches and UI hits.
 */
using LanvaVan;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ToolkitInputTests : World
    {
        /// <summary>
        /// Records the order in which Unity's mouse messages reach a collider.
        /// </summary>
        class Clicks : MonoBehaviour
        {
            public string Seen = "";
            void OnMouseDown() { Seen += "down "; }
            void OnMouseUpAsButton() { Seen += "button "; }
            void OnMouseUp() { Seen += "up "; }
        }

        /// <summary>
        /// Each box sits on the camera's axis at depth z, so a ray from the screen centre crosses
        /// every box.
        /// </summary>
        static Clicks Box(float z, bool listener)
        {
            GameObject go = new GameObject("box" + z, typeof(BoxCollider));
            go.transform.position = new Vector3(0, 0, z);
            if (listener) go.AddComponent<ColliderEventTriggerListener>();
            return go.AddComponent<Clicks>();
        }

        /// <summary>
        /// The press and the release each take a frame.
        /// </summary>
        static void Click(Vector3 down, Vector3 up)
        {
            Host.SetMouse(down, true);
            Host.Step();
            Host.SetMouse(up, false);
            Host.Step();
        }

        [Fact]
        public void ColliderEventCheckerClicksTheNearestListener()
        {
            // isOnUI is static and is cleared so earlier tests cannot block input.
            InputTool.isOnUI = false;
            // The MainCamera tag lets the checker find this camera as the main one.
            GameObject cam = new GameObject("cam", typeof(Camera), typeof(ColliderEventChecker));
            cam.tag = "MainCamera";
            // The bare box is nearest but has no listener, so the press goes to the box at depth
            // 6.
            Clicks far = Box(9, true), near = Box(6, true), bare = Box(3, false);
            Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f);

            Host.SetMouse(centre, true);
            Host.Step();
            Assert.Equal("down ", near.Seen);
            // The release reaches the pressed listener even off the collider, but is no click there.
            Host.SetMouse(Vector3.zero, false);
            Host.Step();
            Assert.Equal("down up ", near.Seen);
            // Pressing and releasing over the same collider adds the button message between down
            // and up.
            Click(centre, centre);
            Assert.Equal("down up down button up ", near.Seen);
            Assert.Equal("", far.Seen + bare.Seen);

            // Neither the UI flag nor a pointer over UI with an EventSystem lets a click through,
            // so nothing is added.
            InputTool.isOnUI = true;
            Click(centre, centre);
            InputTool.isOnUI = false;
            new GameObject("events", typeof(EventSystem));
            Host.SetPointerOverUI(-1, true);
            Click(centre, centre);
            Assert.Equal("down up down button up ", near.Seen);
        }

        [Fact]
        public void CheckMouseOnUIAsksTheEventSystemForTheFirstTouchOrTheMouse()
        {
            InputTool.isOnUI = false;
            // A pointer over UI counts only when an EventSystem exists.
            Host.SetPointerOverUI(-1, true);
            Assert.False(InputTool.CheckMouseOnUI());
            new GameObject("events", typeof(EventSystem));
            Assert.True(InputTool.CheckMouseOnUI());

            Input.touchSupported = true;
            // With touch supported and a touch present, the first touch's finger 3 is asked
            // instead of the mouse's -1.
            Host.SetTouches(new Touch { fingerId = 3, phase = TouchPhase.Began });
            Assert.False(InputTool.CheckMouseOnUI());
            Host.SetPointerOverUI(3, true);
            Host.SetPointerOverUI(-1, false);
            Assert.True(InputTool.CheckMouseOnUI());
            // Without touch support the mouse's id is asked again, and it was set off UI.
            Input.touchSupported = false;
            Assert.False(InputTool.CheckMouseOnUI());

            // The flag alone makes the answer true.
            InputTool.isOnUI = true;
            Assert.True(InputTool.CheckMouseOnUI());
            InputTool.isOnUI = false;
        }

        [Fact]
        public void GameViewLayerScalarTakesTheCanvasScaleTimes100()
        {
            GameObject canvas = new GameObject("canvas", typeof(Canvas), typeof(CanvasScaler));
            // A canvas scale of 0.01 times 100 gives the view a scale of 1. At 0.02 the view
            // scales to 2 on the next frame.
            canvas.transform.localScale = Vector3.one * 0.01f;
            GameObject view = new GameObject("view");
            view.SetActive(false);
            view.AddComponent<GameViewLayerScalar>().referenceCanvas = canvas.GetComponent<CanvasScaler>();
            view.SetActive(true);
            Assert.Equal(Vector3.one, view.transform.localScale);
            canvas.transform.localScale = Vector3.one * 0.02f;
            Host.Step();
            Assert.Equal(Vector3.one * 2, view.transform.localScale);
        }
    }
}
