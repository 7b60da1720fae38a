// Stand-in for UnityEngine.Collision: only the type the Lua delegate bridges name.
namespace UnityEngine
{
    public partial class Collision
    {
    }
}
