// Stand-in for UnityEngine.UI.Text: keeps its text.
namespace UnityEngine.UI
{
    public partial class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }
}
