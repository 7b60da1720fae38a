// Stand-in for UnityEngine.Events.UnityAction<T0> and <T0, T1>: listeners with arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
