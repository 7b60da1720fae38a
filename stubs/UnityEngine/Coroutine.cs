// Stand-in for UnityEngine's coroutines and yield instructions, resumed by Host.Step.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { FixedUpdate, Update, EndOfFrame }

        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Wait;
        float m_WaitEnd;
        int m_YieldFrame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            Host.RemoveCoroutine(this);
        }

        internal bool Ready(Phase phase)
        {
            object w = m_Wait;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (phase == Phase.EndOfFrame || Time.frameCount <= m_YieldFrame) return false;
            if (w is WaitForFixedUpdate) return phase == Phase.FixedUpdate;
            if (phase != Phase.Update) return false;
            if (w is WaitForSeconds) return Time.time >= m_WaitEnd - 1E-05f;
            if (w is WaitForSecondsRealtime) return Time.unscaledTime >= m_WaitEnd - 1E-05f;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).m_Done;
            return true;
        }

        internal void Advance()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (m_Done) return;
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator && !(cur is CustomYieldInstruction))
                {
                    m_Stack.Push((IEnumerator)cur);
                    continue;
                }
                m_Wait = cur;
                m_YieldFrame = Time.frameCount;
                if (cur is WaitForSeconds) m_WaitEnd = Time.time + ((WaitForSeconds)cur).m_Seconds;
                if (cur is WaitForSecondsRealtime) m_WaitEnd = Time.unscaledTime + ((WaitForSecondsRealtime)cur).waitTime;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }
        /// <summary>
        /// keepWaiting is always false in this stub, unlike Unity, where it stays true until the
        /// real-time wait has passed; here the wait is timed by Coroutine.Ready, which tests this
        /// type before CustomYieldInstruction. There is also no constructor taking the seconds,
        /// unlike Unity's WaitForSecondsRealtime(float), so waitTime must be set.
        /// </summary>
        public override bool keepWaiting { get { return false; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public partial class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
        public virtual float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        protected internal void Complete()
        {
            isDone = true;
            progress = 1f;
            completed?.Invoke(this);
        }
    }
}
