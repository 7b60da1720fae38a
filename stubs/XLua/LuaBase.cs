// Stand-in for xLua's XLua.LuaBase: a C# handle on a Lua value kept in the registry.
using System;
using KeraLua;

namespace XLua
{
    public abstract partial class LuaBase : IDisposable
    {
        protected internal int luaReference;
        protected internal LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        public virtual void Dispose()
        {
            if (luaEnv != null && luaEnv.rawL != IntPtr.Zero) LuaDLL.Lua.S(luaEnv.rawL).Unref(LuaRegistry.Index, luaReference);
            luaEnv = null;
        }
    }
}
