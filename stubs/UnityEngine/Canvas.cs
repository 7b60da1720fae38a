// Stand-in for UnityEngine.Canvas: keeps the camera it is given; draws nothing.
namespace UnityEngine
{
    public partial class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}
