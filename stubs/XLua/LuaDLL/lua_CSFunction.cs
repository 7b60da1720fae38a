// Stand-in for xLua's XLua.LuaDLL.lua_CSFunction: a C# function Lua can call.
using System;

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);
}
