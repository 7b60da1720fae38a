// Stand-in for xLua's XLua.DelegateBridgeBase: a Lua function held for C# delegates; the generated
// subclass maps delegate types onto its typed call methods.
using System;

namespace XLua
{
    public abstract partial class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        /// <summary>Null when no typed bridge is generated for the type.</summary>
        public virtual Delegate GetDelegateByType(Type type) { return null; }
    }
}
