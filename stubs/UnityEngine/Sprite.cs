// Stand-in for UnityEngine.Sprite: a named image; nothing is drawn.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
    }
}
