// Stand-in for UnityEngine.Events.UnityEvent: listeners added at run time, called in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public partial class UnityEvent
    {
        readonly List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_Listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in m_Listeners.ToArray()) a(); }
    }
}
