/*
 * Checks three camera components after setting the screen size, the webcam devices, webcam
 * authorization and the platform directly, stepping frames through Host. CameraSnapshot renders
 * once into its own texture with its own mask and puts the camera back;
 * AdjustCameraSizeByReferenceResolution sets the orthographic size from the screen;
 * CamDeviceController picks a device camera, shows it in a RawImage scaled to cover a 1366x768
 * canvas, and keeps waiting while authorization or devices are missing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CameraTests : World
    {
        [Fact]
        public void SnapshotRendersOnceWithItsOwnMaskAndTexture()
        {
            Screen.width = 800;
            Screen.height = 600;
            GameObject go = new GameObject("cam", typeof(Camera));
            Camera camera = go.GetComponent<Camera>();
            RenderTexture screenTarget = new RenderTexture(10, 10, 0);
            camera.targetTexture = screenTarget;
            CameraSnapshot snapshot = go.AddComponent<CameraSnapshot>();
            // Right after AddComponent the texture follows the 800 px screen width.
            Assert.Equal(800, snapshot.renderTexture.width);

            RenderTexture followed = snapshot.renderTexture;
            snapshot.SetRenderTextureSize(256, 128);
            // Unity's overloaded == reports a destroyed object as null, so this checks that the
            // screen-sized texture was destroyed when a fixed size was set; Assert.Null would only
            // compare the reference.
            Assert.True(followed == null);
            Assert.False(snapshot.renderTextureSizeFollowScreen);
            Assert.Equal(128, snapshot.renderTexture.height);

            snapshot.cullingMask = 1 << 5;
            snapshot.Snap();
            // Snap renders exactly once with the snapshot's mask and texture, then restores the
            // camera's own mask (-1, every layer) and its screen target.
            Assert.Equal(1, camera.RenderCount);
            Assert.Equal(1 << 5, camera.LastRenderCullingMask);
            Assert.Same(snapshot.renderTexture, camera.LastRenderTarget);
            Assert.Equal(-1, camera.cullingMask);
            Assert.Same(screenTarget, camera.targetTexture);

            new GameObject("no camera").AddComponent<CameraSnapshot>();
            // On an object without a Camera, adding the component logs a warning.
            Assert.True(Logged(LogType.Warning, "doesn't have Camera component"));
        }

        [Fact]
        public void CameraSizeMatchesHeightOrWidth()
        {
            Screen.width = 1366;
            Screen.height = 768;
            GameObject go = new GameObject("cam", typeof(Camera));
            AdjustCameraSizeByReferenceResolution adjust = go.AddComponent<AdjustCameraSizeByReferenceResolution>();
            // AddComponent alone sets this size, with no frame stepped; after the screen changes
            // below, the test calls Adjust itself before reading the size again.
            Assert.Equal(3.84f, go.GetComponent<Camera>().orthographicSize, 3);

            Screen.width = 2048;
            Screen.height = 1536;
            adjust.matchWidth = true;
            adjust.Adjust();
            Assert.Equal(5.12f, go.GetComponent<Camera>().orthographicSize, 2);
        }

        static CamDeviceController MakeFeedView()
        {
            // The 1366x768 canvas is the area the feed is scaled to cover.
            new GameObject("canvas").AddComponent<Canvas>().GetComponent<RectTransform>().sizeDelta = new Vector2(1366, 768);
            GameObject view = new GameObject("feed");
            view.AddComponent<RawImage>();
            return view.AddComponent<CamDeviceController>();
        }

        [Fact]
        public void DeviceCameraShowsTheAskedFacingScaledToCoverTheCanvas()
        {
            // One rear and one front-facing device, with webcam access granted, so a show request
            // can start a feed at once.
            WebCamTexture.AddDevice("back", false);
            WebCamTexture.AddDevice("front", true);
            Application.SetUserAuthorization(UserAuthorization.WebCam, true);
            CamDeviceController ctrl = MakeFeedView();
            Host.Step();

            ctrl.ShowWebCamera(CamDeviceController.E_CamDeviceType.eFrontFacing);
            Host.Step();
            WebCamTexture feed = ctrl.webcamTexture;
            Assert.Equal("front", feed.deviceName);
            Assert.True(feed.isPlaying);
            Assert.Same(feed, ctrl.GetComponent<RawImage>().texture);
            // Before any frame arrives the scale is 1366/16, about 85.4, the canvas width over a
            // 16 px wide feed.
            Assert.Equal(1366f / 16, ctrl.transform.localScale.x, 3);

            // Frames arrive: a 640x480 feed covers the wider canvas by its width.
            feed.SetFrameSize(640, 480);
            Host.Step();
            // A 640x480 (4:3) feed is narrower than the 1366x768 (about 16:9) canvas, so it is
            // matched by width: 1366/640 is about 2.134, which makes its height about 1024 and
            // covers 768.
            float scale = 1366f / 640;
            Assert.Equal(scale, ctrl.transform.localScale.x, 3);
            // A 180 degree rotation shows as a negative y scale.
            feed.videoRotationAngle = 180;
            Host.Step();
            Assert.Equal(-scale, ctrl.transform.localScale.y, 3);

            // Android's front camera flips the other way.
            Application.platform = RuntimePlatform.Android;
            // Application.platform is shared state; the finally puts it back so later tests run as
            // LinuxPlayer.
            try
            {
                Host.Step();
                Assert.Equal(scale, ctrl.transform.localScale.y, 3);
            }
            finally { Application.platform = RuntimePlatform.LinuxPlayer; }

            // Switching stops the old feed and starts the device of the other facing.
            ctrl.SwitchWebCamera();
            Host.Step();
            Assert.False(feed.isPlaying);
            Assert.Equal("back", ctrl.webcamTexture.deviceName);
            WebCamTexture rear = ctrl.webcamTexture;
            ctrl.HideWebCamera();
            Assert.Null(ctrl.webcamTexture);
            Assert.False(rear.isPlaying);
        }

        [Fact]
        public void DeviceCameraWaitsForAuthorizationAndCameras()
        {
            CamDeviceController ctrl = MakeFeedView();
            ctrl.ShowWebCameraRearFacing();
            Host.Run(0.1f);
            // Without authorization no feed starts and no device count is logged during 0.1 s of
            // frames.
            Assert.Null(ctrl.webcamTexture);
            Assert.False(Logged(LogType.Log, "cameraDevicesCount"));

            // Authorized but no camera: it logs and asks again every frame.
            Application.SetUserAuthorization(UserAuthorization.WebCam, true);
            ctrl.ShowWebCameraRearFacing();
            Host.Step();
            Host.Step();
            Assert.True(Debug.Logs.FindAll(l => l.Value.Contains("没有找到可用的相机设备")).Count >= 2);
            Assert.Null(ctrl.webcamTexture);
            Assert.Null(ctrl.GetComponent<RawImage>().texture);

            // The only camera is used whatever its facing.
            WebCamTexture.AddDevice("selfie", true);
            // The device added now is picked up on the next frame, because the controller keeps
            // asking every frame.
            Host.Step();
            Assert.Equal("selfie", ctrl.webcamTexture.deviceName);
            Assert.True(ctrl.webcamTexture.isPlaying);
            Assert.Same(ctrl.webcamTexture, ctrl.GetComponent<RawImage>().texture);
        }
    }
}
