// Stand-in for xLua's XLua.LuaFunction: calls a Lua function from C# and returns its results.
namespace XLua
{
    public partial class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public object[] Call(params object[] args)
        {
            int errFunc = LuaDLL.Lua.pcall_prepare(luaEnv.rawL, luaEnv.errorFuncRef, luaReference);
            foreach (object arg in args) luaEnv.translator.PushAny(luaEnv.rawL, arg);
            return luaEnv.PCallResults(errFunc, args.Length);
        }
    }
}
