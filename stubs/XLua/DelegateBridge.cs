// Stand-in for xLua's XLua.DelegateBridge: the base of the generated bridge; PCall runs the prepared
// call and turns a Lua error into a LuaException.
using System;
using KeraLua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        public static bool Gen_Flag = false;

        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        protected void PCall(IntPtr L, int nArgs, int nResults, int errFunc)
        {
            var s = LuaDLL.Lua.S(L);
            if (s.PCall(nArgs, nResults, errFunc) != LuaStatus.OK)
            {
                string message = s.ToString(-1, false);
                s.SetTop(errFunc - 1);
                throw new LuaException(message);
            }
        }
    }
}
