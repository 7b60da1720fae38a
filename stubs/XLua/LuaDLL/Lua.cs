// Stand-in for xLua's XLua.LuaDLL.Lua: the Lua C API calls that the generated wraps and bridges make,
// mapped onto real Lua 5.4 through KeraLua. luaL_error does not unwind the native stack (that cannot
// cross .NET frames): it leaves a marker and the message, and the Lua side of every registered C#
// function raises the error.
using System;
using KeraLua;

namespace XLua.LuaDLL
{
    public static partial class Lua
    {
        internal static KeraLua.Lua S(IntPtr L) { return KeraLua.Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static void lua_settop(IntPtr L, int top) { S(L).SetTop(top); }
        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)S(L).Type(index); }
        public static bool lua_isnil(IntPtr L, int index) { return S(L).IsNil(index); }
        public static void lua_pushboolean(IntPtr L, bool value) { S(L).PushBoolean(value); }
        public static void lua_pushnumber(IntPtr L, double value) { S(L).PushNumber(value); }
        public static void xlua_pushinteger(IntPtr L, int value) { S(L).PushInteger(value); }
        public static void lua_pushstring(IntPtr L, string value) { if (value == null) S(L).PushNil(); else S(L).PushString(value); }
        public static bool lua_toboolean(IntPtr L, int index) { return S(L).ToBoolean(index); }
        public static double lua_tonumber(IntPtr L, int index) { return S(L).ToNumber(index); }
        public static int xlua_tointeger(IntPtr L, int index) { return (int)(long)S(L).ToNumber(index); }
        public static string lua_tostring(IntPtr L, int index) { var s = S(L); return s.IsStringOrNumber(index) ? s.ToString(index, false) : null; }
        public static byte[] lua_tobytes(IntPtr L, int index) { var s = S(L); return s.IsStringOrNumber(index) ? s.ToBuffer(index, false) : null; }
        public static bool xlua_is_eq_str(IntPtr L, int index, string str) { return S(L).Type(index) == LuaType.String && lua_tostring(L, index) == str; }

        /// <summary>Pushes the error handler and then the function; returns the handler's index.</summary>
        public static int pcall_prepare(IntPtr L, int errorFuncRef, int funcRef)
        {
            var s = S(L);
            s.RawGetInteger(LuaRegistry.Index, errorFuncRef);
            int errFunc = s.GetTop();
            s.RawGetInteger(LuaRegistry.Index, funcRef);
            return errFunc;
        }

        /// <summary>Leaves the error marker and the message as the function's two results.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            var s = S(L);
            s.GetField(LuaRegistry.Index, "xlua_err");
            s.PushString(message);
            return 2;
        }
    }
}
