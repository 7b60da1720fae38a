// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation: done when the request ends.
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public partial class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly Task m_Task;
        internal UnityWebRequestAsyncOperation(Task task) { m_Task = task; }
        public override bool isDone { get { return m_Task.IsCompleted; } }
    }
}
