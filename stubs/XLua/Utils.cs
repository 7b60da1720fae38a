// Stand-in for xLua's XLua.Utils: the registration calls of the generated wraps. An object register
// fills a type's metatable from its methods, getters and setters; a class register makes the table
// Lua sees as CS.<namespace>.<name> (called to construct, indexed for static members).
using System;
using System.Collections.Generic;
using KeraLua;
using XLua.LuaDLL;

namespace XLua
{
    public static partial class Utils
    {
        // Stack slots while registering: object meta, methods, getters, setters; class.
        public const int OBJ_META_IDX = -4, METHOD_IDX = -3, GETTER_IDX = -2, SETTER_IDX = -1;
        public const int CLS_IDX = -3;

        static readonly List<KeraLua.LuaFunction> s_Kept = new List<KeraLua.LuaFunction>();
        static lua_CSFunction s_Creator;

        internal static string TypeName(Type type) { return type.FullName.Replace('+', '.'); }

        /// <summary>Pushes a C# function as a Lua function that raises the errors it reports.</summary>
        internal static void PushFunction(IntPtr L, lua_CSFunction func, bool raw = false)
        {
            KeraLua.LuaFunction f = l =>
            {
                try { return func(l); }
                catch (Exception e) { return LuaDLL.Lua.luaL_error(l, "c# exception:" + e); }
            };
            lock (s_Kept) s_Kept.Add(f);
            var s = LuaDLL.Lua.S(L);
            if (!raw) s.GetField(LuaRegistry.Index, "xlua_wrap");
            s.PushCFunction(f);
            if (!raw) s.Call(1, 1);
        }

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            var s = LuaDLL.Lua.S(L);
            for (int i = 0; i < 4; i++) s.NewTable();
        }

        /// <summary>
        /// csIndexer, csNewIndexer, base_type and the array indexers are ignored in this stub; xLua
        /// uses them when it builds the type's __index and __newindex.
        /// </summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            var s = LuaDLL.Lua.S(L);
            s.PushCopy(OBJ_META_IDX);
            s.SetField((int)LuaRegistry.Index, "xlua_mt:" + type.FullName);
            s.GetField(LuaRegistry.Index, "xlua_objmeta");
            s.Insert(-5);
            s.Call(4, 0);
        }

        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            var s = LuaDLL.Lua.S(L);
            for (int i = 0; i < 3; i++) s.NewTable();
            s_Creator = creator;
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            var s = LuaDLL.Lua.S(L);
            s.GetField(LuaRegistry.Index, "xlua_cls");
            s.PushCopy(CLS_IDX - 1);
            s.SetField(-2, TypeName(type));
            s.Pop(1);
            if (s_Creator != null) PushFunction(L, s_Creator); else s.PushNil();
            s_Creator = null;
            s.GetField(LuaRegistry.Index, "xlua_clsmeta");
            s.Insert(-5);
            s.Call(4, 0);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            var s = LuaDLL.Lua.S(L);
            s.PushString(name);
            PushFunction(L, func);
            s.RawSet(idx - 2);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            var s = LuaDLL.Lua.S(L);
            s.PushString(name);
            translator.PushAny(L, obj);
            s.RawSet(idx - 2);
        }
    }
}
