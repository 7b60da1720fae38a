// Stand-in for UnityEngine.UI.Graphic: the base of UI visuals; keeps its colour.
namespace UnityEngine.UI
{
    public partial class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }
}
