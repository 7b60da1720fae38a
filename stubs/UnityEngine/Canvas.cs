// Stand-in for UnityEngine.Canvas: draws nothing; it has a RectTransform, whose size the host
// sets, and keeps the camera it is given.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public partial class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}
