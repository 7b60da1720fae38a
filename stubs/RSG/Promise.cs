// Stand-in for the RSG promise library's Promise<T>: handlers run when it settles (at once when
// it already has); an exception a handler throws is logged.
using System;
using System.Collections.Generic;

namespace RSG
{
    public partial class Promise<PromisedT> : IPromise<PromisedT>
    {
        readonly List<Action> m_Pending = new List<Action>();
        bool m_Settled;
        PromisedT m_Value;
        Exception m_Error;

        public void Resolve(PromisedT value) { Settle(value, null); }
        public void Reject(Exception ex) { Settle(default(PromisedT), ex); }

        void Settle(PromisedT value, Exception ex)
        {
            if (m_Settled) throw new InvalidOperationException("The promise is already settled.");
            m_Settled = true;
            m_Value = value;
            m_Error = ex;
            foreach (Action a in m_Pending) a();
            m_Pending.Clear();
        }

        public IPromise<PromisedT> Then(Action<PromisedT> onResolved, Action<Exception> onRejected)
        {
            Action run = () =>
            {
                try
                {
                    if (m_Error == null) onResolved?.Invoke(m_Value);
                    else onRejected?.Invoke(m_Error);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            };
            if (m_Settled) run(); else m_Pending.Add(run);
            // Then returns this same promise here, unlike RSG, whose Then gives a new promise that
            // a throwing handler rejects; here that exception is only logged.
            return this;
        }
    }
}
