// Stand-in for UnityEngine.TextAsset: a text file's content.
namespace UnityEngine
{
    public partial class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
}
