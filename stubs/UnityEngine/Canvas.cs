// Stand-in for UnityEngine.Canvas: draws nothing; it has a RectTransform, whose size the host sets.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public partial class Canvas : Behaviour
    {
    }
}
