// Stand-in for UnityEngine.UI.Text: a UI text component; the game only holds references to it.
namespace UnityEngine.UI
{
    public partial class Text : Graphic
    {
    }
}
