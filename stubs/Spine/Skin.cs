// Stand-in for Spine.Skin: a named skin.
namespace Spine
{
    public partial class Skin
    {
        public Skin(string name) { this.name = name; }
        public string name;
    }
}
