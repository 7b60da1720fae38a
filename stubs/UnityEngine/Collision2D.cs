// Stand-in for UnityEngine.Collision2D: only the type the Lua delegate bridges name.
namespace UnityEngine
{
    public partial class Collision2D
    {
    }
}
