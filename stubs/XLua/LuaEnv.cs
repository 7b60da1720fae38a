// Stand-in for xLua's XLua.LuaEnv: one real Lua 5.4 state (KeraLua) with its translator, the CS
// table through which registered types are reached, require through custom loaders, and the
// initers that generated code adds (run for every new LuaEnv).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using KeraLua;

namespace XLua
{
    public partial class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        public static Func<LuaEnv, IntPtr, ObjectTranslator> CreateObjectTranslatorDelegate;
        public static Func<int, LuaEnv, DelegateBridge> CreateDelegateBridgeDelegate;
        static readonly List<Action<LuaEnv, ObjectTranslator>> s_Initers = new List<Action<LuaEnv, ObjectTranslator>>();

        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer) { s_Initers.Add(initer); }

        const string InitChunk = @"
local import, searcher, tostr = ...
local reg = debug.getregistry()
local ERR = {}
reg.xlua_err, reg.xlua_cache, reg.xlua_cls = ERR, {}, {}
reg.xlua_get = function(t, k) return t[k] end
local function check(r, ...)
    if rawequal(r, ERR) then error((...), 0) end
    return r, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
reg.xlua_wrap = wrap
import, searcher, tostr = wrap(import), wrap(searcher), wrap(tostr)
reg.xlua_objmeta = function(meta, methods, getters, setters)
    meta.__index = function(o, k)
        local m = methods[k]
        if m ~= nil then return m end
        local g = getters[k]
        if g then return g(o) end
    end
    meta.__newindex = function(o, k, v)
        local s = setters[k]
        if not s then error('no field ' .. tostring(k) .. ' to set', 2) end
        s(o, v)
    end
    meta.__tostring = tostr
end
reg.xlua_clsmeta = function(cls, getters, setters, ctor)
    setmetatable(cls, {
        __call = ctor,
        __index = function(t, k) local g = getters[k] if g then return g() end end,
        __newindex = function(t, k, v) local s = setters[k] if s then s(v) else rawset(t, k, v) end end })
end
local function namespace(path)
    return setmetatable({}, { __index = function(t, k)
        local p = path and path .. '.' .. k or k
        local v = import(p) or namespace(p)
        rawset(t, k, v)
        return v
    end })
end
CS = namespace(nil)
table.insert(package.searchers, 2, searcher)
return function(e) return tostring(e) end
";

        readonly KeraLua.Lua m_Lua;
        readonly List<CustomLoader> m_Loaders = new List<CustomLoader>();
        public IntPtr rawL;
        public ObjectTranslator translator;
        internal int errorFuncRef;
        public LuaTable Global { get; private set; }

        public LuaEnv()
        {
            m_Lua = new KeraLua.Lua();
            m_Lua.Encoding = Encoding.UTF8;
            rawL = m_Lua.Handle;
            translator = CreateObjectTranslatorDelegate != null ? CreateObjectTranslatorDelegate(this, rawL) : new ObjectTranslator(this, rawL);
            ObjectTranslatorPool.Instance.Add(rawL, translator);
            m_Lua.LoadString(InitChunk, "xlua_init");
            Utils.PushFunction(rawL, Import, true);
            Utils.PushFunction(rawL, Search, true);
            Utils.PushFunction(rawL, ToStr, true);
            m_Lua.Call(3, 1);
            errorFuncRef = m_Lua.Ref(LuaRegistry.Index);
            m_Lua.PushGlobalTable();
            Global = new LuaTable(m_Lua.Ref(LuaRegistry.Index), this);
            // Generated code queues its initers from the static constructor of its register class.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type register = assembly.GetType("XLua.CSObjectWrap.XLua_Gen_Initer_Register__");
                if (register != null) RuntimeHelpers.RunClassConstructor(register.TypeHandle);
            }
            foreach (var initer in s_Initers.ToArray()) initer(this, translator);
        }

        static int Import(IntPtr L)
        {
            ObjectTranslatorPool.Instance.Find(L).PushClass(L, LuaDLL.Lua.lua_tostring(L, 1));
            return 1;
        }

        static int ToStr(IntPtr L)
        {
            object o = ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
            LuaDLL.Lua.lua_pushstring(L, o + ": " + o.GetHashCode());
            return 1;
        }

        /// <summary>The package searcher for require: asks each custom loader for the module's bytes.</summary>
        static int Search(IntPtr L)
        {
            LuaEnv env = ObjectTranslatorPool.Instance.Find(L).luaEnv;
            string name = LuaDLL.Lua.lua_tostring(L, 1);
            foreach (CustomLoader loader in env.m_Loaders)
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes == null) continue;
                if (env.m_Lua.LoadBuffer(bytes, "@" + path) != LuaStatus.OK) return LuaDLL.Lua.luaL_error(L, env.m_Lua.ToString(-1, false));
                return 1;
            }
            LuaDLL.Lua.lua_pushstring(L, "\n\tno custom loader found '" + name + "'");
            return 1;
        }

        public void AddLoader(CustomLoader loader) { m_Loaders.Add(loader); }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            m_Lua.RawGetInteger(LuaRegistry.Index, errorFuncRef);
            int errFunc = m_Lua.GetTop();
            if (m_Lua.LoadString(chunk, chunkName) != LuaStatus.OK)
            {
                string message = m_Lua.ToString(-1, false);
                m_Lua.SetTop(errFunc - 1);
                throw new LuaException(message);
            }
            if (env != null)
            {
                translator.PushAny(rawL, env);
                m_Lua.SetUpValue(-2, 1);
            }
            return PCallResults(errFunc, 0);
        }

        /// <summary>Calls the function above errFunc with nArgs arguments and returns all its results.</summary>
        internal object[] PCallResults(int errFunc, int nArgs)
        {
            if (m_Lua.PCall(nArgs, -1, errFunc) != LuaStatus.OK)
            {
                string message = m_Lua.ToString(-1, false);
                m_Lua.SetTop(errFunc - 1);
                throw new LuaException(message);
            }
            var results = new object[m_Lua.GetTop() - errFunc];
            for (int i = 0; i < results.Length; i++) results[i] = translator.GetObject(rawL, errFunc + 1 + i, typeof(object));
            m_Lua.SetTop(errFunc - 1);
            return results;
        }

        public void Dispose()
        {
            // Disposes without checking for Lua functions still bound to C# delegates, where
            // xLua's Dispose throws while such callbacks remain.
            if (rawL == IntPtr.Zero) return;
            ObjectTranslatorPool.Instance.Remove(rawL);
            rawL = IntPtr.Zero;
            m_Lua.Dispose();
        }
    }
}
