// Stand-in for TextMesh Pro's TextMeshProUGUI (TMPro): UI text.
namespace TMPro
{
    public partial class TextMeshProUGUI : TMP_Text
    {
    }
}
