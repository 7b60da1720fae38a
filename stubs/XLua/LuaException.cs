// Stand-in for xLua's XLua.LuaException: a Lua error seen from C#.
using System;

namespace XLua
{
    public partial class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }
}
