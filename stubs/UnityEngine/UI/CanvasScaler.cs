// Stand-in for UnityEngine.UI.CanvasScaler: a component on a canvas; the scale is its transform's.
namespace UnityEngine.UI
{
    public partial class CanvasScaler : MonoBehaviour { }
}
