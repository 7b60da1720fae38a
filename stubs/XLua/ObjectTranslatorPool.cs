// Stand-in for xLua's XLua.ObjectTranslatorPool: finds the translator of a Lua state (or of its
// main thread, for a coroutine's state).
using System;
using System.Collections.Generic;

namespace XLua
{
    public partial class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> m_Translators = new Dictionary<IntPtr, ObjectTranslator>();

        public void Add(IntPtr L, ObjectTranslator translator) { m_Translators[L] = translator; }
        public void Remove(IntPtr L) { m_Translators.Remove(L); }

        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator translator;
            return m_Translators.TryGetValue(L, out translator) ? translator : m_Translators[KeraLua.Lua.FromIntPtr(L).MainThread.Handle];
        }
    }
}
