// Stand-in for UnityEngine.Event: only the type the Lua delegate bridges name.
namespace UnityEngine
{
    public partial class Event
    {
    }
}
