// Stand-in for xLua's XLua.ObjectTranslator: moves values between C# and Lua. C# objects go to Lua
// as userdata (one per object) whose metatable comes from the type's wrap, loaded on first use;
// tables and functions come back as LuaTable, LuaFunction, delegates, arrays, structs or interface
// bridges.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        public readonly LuaEnv luaEnv;
        readonly List<object> m_Objects = new List<object>();
        readonly Dictionary<object, int> m_Ids = new Dictionary<object, int>(new SameObject());
        readonly Dictionary<Type, Action<IntPtr>> m_Loaders = new Dictionary<Type, Action<IntPtr>>();
        readonly HashSet<Type> m_Loaded = new HashSet<Type>();
        readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> m_Bridges = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();

        /// <summary>
        /// The state argument is ignored in this stub; xLua's constructor uses it to create its
        /// object cache table in the registry.
        /// </summary>
        public ObjectTranslator(LuaEnv luaenv, IntPtr L) { luaEnv = luaenv; }

        public void DelayWrapLoader(Type type, Action<IntPtr> loader) { m_Loaders[type] = loader; }

        public void AddInterfaceBridgeCreator(Type type, Func<int, LuaEnv, LuaBase> creator) { m_Bridges[type] = creator; }

        /// <summary>Runs the type's wrap once; pushes its class table, or nil when it has no wrap.</summary>
        internal void PushClass(IntPtr L, string name)
        {
            var s = LuaDLL.Lua.S(L);
            foreach (var pair in m_Loaders)
                if (Utils.TypeName(pair.Key) == name) Load(L, pair.Key);
            s.GetField(LuaRegistry.Index, "xlua_cls");
            s.GetField(-1, name);
            s.Remove(-2);
        }

        void Load(IntPtr L, Type type)
        {
            Action<IntPtr> loader;
            if (m_Loaders.TryGetValue(type, out loader) && m_Loaded.Add(type)) loader(L);
        }

        void PushMeta(IntPtr L, Type type)
        {
            var s = LuaDLL.Lua.S(L);
            for (Type t = type; ; t = t.BaseType ?? typeof(object))
            {
                Load(L, t);
                if (s.GetField(LuaRegistry.Index, "xlua_mt:" + t.FullName) == LuaType.Table) return;
                s.Pop(1);
                if (t == typeof(object))
                {
                    Utils.BeginObjectRegister(t, L, this, 0, 0, 0, 0);
                    Utils.EndObjectRegister(t, L, this, null, null, null, null, null);
                }
            }
        }

        public void Push(IntPtr L, object o) { PushAny(L, o); }

        public void PushAny(IntPtr L, object o)
        {
            var s = LuaDLL.Lua.S(L);
            switch (o)
            {
                case null: s.PushNil(); return;
                case string str: s.PushString(str); return;
                case bool b: s.PushBoolean(b); return;
                case byte[] bytes: s.PushBuffer(bytes); return;
                case LuaBase lb: s.RawGetInteger(LuaRegistry.Index, lb.luaReference); return;
                case float or double or decimal: s.PushNumber(Convert.ToDouble(o)); return;
            }
            if (o.GetType().IsPrimitive) { s.PushInteger(Convert.ToInt64(o)); return; }
            int id;
            // Equal struct values share one slot and one userdata here, and no slot is ever
            // released; xLua caches only reference types and enums, and frees a slot when Lua
            // collects the object's userdata.
            if (!m_Ids.TryGetValue(o, out id))
            {
                id = m_Objects.Count;
                m_Objects.Add(o);
                m_Ids[o] = id;
            }
            s.GetField(LuaRegistry.Index, "xlua_cache");
            if (s.RawGetInteger(-1, id) == LuaType.UserData) { s.Remove(-2); return; }
            s.Pop(1);
            Marshal.WriteInt32(s.NewUserData(4), id);
            PushMeta(L, o.GetType());
            s.SetMetaTable(-2);
            s.PushCopy(-1);
            s.RawSetInteger(-3, id);
            s.Remove(-2);
        }

        public object FastGetCSObj(IntPtr L, int index)
        {
            var s = LuaDLL.Lua.S(L);
            // Any userdata is read as a slot number here; xLua returns null for userdata it did
            // not create.
            return s.Type(index) == LuaType.UserData ? m_Objects[Marshal.ReadInt32(s.ToUserData(index))] : null;
        }

        int Ref(KeraLua.Lua s, int index)
        {
            s.PushCopy(index);
            return s.Ref(LuaRegistry.Index);
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            var s = LuaDLL.Lua.S(L);
            index = s.AbsIndex(index);
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            switch (s.Type(index))
            {
                case LuaType.Number:
                    if (u == typeof(object)) return s.IsInteger(index) ? (object)s.ToInteger(index) : s.ToNumber(index);
                    if (u.IsEnum) return Enum.ToObject(u, (long)s.ToNumber(index));
                    return Convert.ChangeType(s.ToNumber(index), u);
                case LuaType.String:
                    return u == typeof(byte[]) ? s.ToBuffer(index, false) : (object)s.ToString(index, false);
                case LuaType.Boolean:
                    return s.ToBoolean(index);
                case LuaType.Table:
                    Func<int, LuaEnv, LuaBase> creator;
                    if (m_Bridges.TryGetValue(u, out creator)) return creator(Ref(s, index), luaEnv);
                    if (u.IsValueType && !u.IsPrimitive && !u.IsEnum) return GetStruct(L, index, u);
                    // A table asked for as a class, List or Dictionary comes back as a LuaTable
                    // here, so Get<T> throws InvalidCastException for it; xLua maps tables onto
                    // such types.
                    if (!u.IsArray) return new LuaTable(Ref(s, index), luaEnv);
                    Array array = Array.CreateInstance(u.GetElementType(), (int)s.RawLen(index));
                    for (int i = 0; i < array.Length; i++)
                    {
                        s.RawGetInteger(index, i + 1);
                        array.SetValue(GetObject(L, -1, u.GetElementType()), i);
                        s.Pop(1);
                    }
                    return array;
                case LuaType.Function:
                    if (typeof(Delegate).IsAssignableFrom(u)) return GetDelegate(L, index, u);
                    return new LuaFunction(Ref(s, index), luaEnv);
                case LuaType.UserData:
                    return FastGetCSObj(L, index);
                default:
                    return null;
            }
        }

        /// <summary>A struct whose fields are read from the table's fields of the same names.</summary>
        object GetStruct(IntPtr L, int index, Type type)
        {
            var s = LuaDLL.Lua.S(L);
            object o = Activator.CreateInstance(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (s.GetField(index, f.Name) != LuaType.Nil) f.SetValue(o, GetObject(L, -1, f.FieldType));
                s.Pop(1);
            }
            return o;
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public bool Assignable<T>(IntPtr L, int index) { return Assignable(L, index, typeof(T)); }

        public bool Assignable(IntPtr L, int index, Type type)
        {
            var s = LuaDLL.Lua.S(L);
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            switch (s.Type(index))
            {
                case LuaType.None:
                case LuaType.Nil: return !type.IsValueType || u != type;
                case LuaType.Number: return u == typeof(object) || u.IsEnum || (u.IsPrimitive && u != typeof(bool));
                case LuaType.String: return u.IsAssignableFrom(typeof(string)) || u == typeof(byte[]);
                case LuaType.Boolean: return u == typeof(bool) || u == typeof(object);
                case LuaType.Table: return u.IsArray || m_Bridges.ContainsKey(u) || u.IsAssignableFrom(typeof(LuaTable));
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(u) || u.IsAssignableFrom(typeof(LuaFunction));
                case LuaType.UserData: return u.IsInstanceOfType(FastGetCSObj(L, index));
                default: return false;
            }
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class { return GetDelegate(L, index, typeof(T)) as T; }

        Delegate GetDelegate(IntPtr L, int index, Type type)
        {
            var s = LuaDLL.Lua.S(L);
            if (s.Type(index) == LuaType.UserData) return FastGetCSObj(L, index) as Delegate;
            if (s.Type(index) != LuaType.Function) return null;
            int reference = Ref(s, index);
            DelegateBridge bridge = LuaEnv.CreateDelegateBridgeDelegate != null ? LuaEnv.CreateDelegateBridgeDelegate(reference, luaEnv) : new DelegateBridge(reference, luaEnv);
            Delegate d = bridge.GetDelegateByType(type);
            if (d == null) throw new InvalidCastException("This type must add to CSharpCallLua: " + type);
            return d;
        }

        /// <summary>Objects by identity, values (enums, structs) by value.</summary>
        class SameObject : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a.GetType().IsValueType ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }
    }
}
