// Stand-in for UnityEngine.AssetBundle: only the type the Lua delegate bridges name.
namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
    }
}
