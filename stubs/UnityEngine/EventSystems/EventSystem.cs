// Stand-in for UnityEngine.EventSystems.EventSystem: the input module a scene holds; it can be
// found and disabled.
namespace UnityEngine.EventSystems
{
    public partial class EventSystem : MonoBehaviour
    {
    }
}
