// Stand-in for UnityEngine.WebCamTexture: no camera is opened. devices lists the cameras a host
// adds (none at first); the texture reports 16x16 until the host gives it a frame size, and the
// feed's rotation is what the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class WebCamTexture : Texture
    {
        static readonly List<WebCamDevice> s_Devices = new List<WebCamDevice>();
        static WebCamTexture() { Host.OnReset += () => s_Devices.Clear(); }

        public static WebCamDevice[] devices { get { return s_Devices.ToArray(); } }

        /// <summary>Host side: a camera the device has.</summary>
        public static void AddDevice(string name, bool isFrontFacing)
        {
            s_Devices.Add(new WebCamDevice { name = name, isFrontFacing = isFrontFacing });
        }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
            this.requestedFPS = requestedFPS;
        }

        public string deviceName { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public float requestedFPS { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>Set by the host: how far the feed is turned (0, 90, 180, 270).</summary>
        public int videoRotationAngle { get; set; }

        int m_FrameWidth, m_FrameHeight;
        public override int width { get { return m_FrameWidth > 0 ? m_FrameWidth : 16; } set { } }
        public override int height { get { return m_FrameHeight > 0 ? m_FrameHeight : 16; } set { } }

        /// <summary>Host side: frames of this size have arrived.</summary>
        public void SetFrameSize(int width, int height)
        {
            m_FrameWidth = width;
            m_FrameHeight = height;
        }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
