// Stand-in for xLua's XLua.LuaTable: reads a Lua table's fields and length from C#.
using System;
using KeraLua;

namespace XLua
{
    public partial class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public TValue Get<TValue>(string key)
        {
            TValue value;
            Get(key, out value);
            return value;
        }

        /// <summary>Reads table[key], metamethods included.</summary>
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            IntPtr L = luaEnv.rawL;
            var s = LuaDLL.Lua.S(L);
            int top = s.GetTop();
            s.GetField(LuaRegistry.Index, "xlua_get");
            s.RawGetInteger(LuaRegistry.Index, luaReference);
            luaEnv.translator.PushAny(L, key);
            if (s.PCall(2, 1, 0) != LuaStatus.OK)
            {
                string message = s.ToString(-1, false);
                s.SetTop(top);
                throw new LuaException(message);
            }
            try
            {
                // A nil read as a value type yields default(TValue) in this stub, whereas xLua's
                // LuaTable.Get throws InvalidCastException.
                luaEnv.translator.Get(L, -1, out value);
            }
            finally
            {
                s.SetTop(top);
            }
        }

        public int Length
        {
            get
            {
                var s = LuaDLL.Lua.S(luaEnv.rawL);
                s.RawGetInteger(LuaRegistry.Index, luaReference);
                int length = (int)s.RawLen(-1);
                s.Pop(1);
                return length;
            }
        }
    }
}
