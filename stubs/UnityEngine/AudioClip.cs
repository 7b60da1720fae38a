// Stand-in for UnityEngine.AudioClip: only the type the Lua delegate bridges name.
namespace UnityEngine
{
    public partial class AudioClip : Object
    {
    }
}
