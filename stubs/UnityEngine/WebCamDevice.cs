// Stand-in for UnityEngine.WebCamDevice: a device camera's name and facing.
namespace UnityEngine
{
    public partial struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }
}
