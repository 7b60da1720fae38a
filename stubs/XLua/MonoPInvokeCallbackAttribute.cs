// Stand-in for xLua's MonoPInvokeCallbackAttribute: marks functions native Lua calls back (needed for
// AOT players only; nothing reads it here).
using System;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
