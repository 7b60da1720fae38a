// Stand-in for TextMesh Pro's TMP_Text (TMPro): keeps its text; nothing is drawn.
namespace TMPro
{
    public partial class TMP_Text : UnityEngine.UI.Graphic
    {
        public virtual string text { get; set; } = "";
    }
}
