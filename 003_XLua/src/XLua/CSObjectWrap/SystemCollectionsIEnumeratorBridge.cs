using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lets a script table stand in where C# expects System.Collections.IEnumerator, as scripted
    /// coroutines do. MoveNext and Reset are called on the table with the table as self; Current is
    /// read from the table's field of that name.
    /// </summary>
    public class SystemCollectionsIEnumeratorBridge : LuaBase, System.Collections.IEnumerator
    {
        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new SystemCollectionsIEnumeratorBridge(reference, luaenv);
        }

        // The table shares this bridge's registry reference, so only the bridge releases it.
        private LuaTable self;

        public SystemCollectionsIEnumeratorBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            self = new LuaTable(reference, luaenv);
        }

        bool System.Collections.IEnumerator.MoveNext()
        {
            // Any result other than true, including nil, ends the enumeration.
            return true.Equals(self.Get<LuaFunction>("MoveNext").Call(self)[0]);
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return self.Get<object>("Current");
            }
        }

        void System.Collections.IEnumerator.Reset()
        {
            self.Get<LuaFunction>("Reset").Call(self);
        }
    }
}
