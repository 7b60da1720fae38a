// Stand-in for the engine's Instantiate: copies a whole hierarchy, component by component, and
// points references inside the copied hierarchy at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return original.CloneAsset();

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            GameObject copy = CopyTree(srcGo, map, made);
            copy.name = srcGo.name + "(Clone)";
            copy.m_ActiveSelf = srcGo.m_ActiveSelf;
            foreach (var pair in map)
            {
                Component c = pair.Value as Component;
                if (c != null) Remap(c, map);
            }
            Transform t = copy.transform;
            if (parent != null)
            {
                Vector3 p = srcGo.transform.localPosition, s = srcGo.transform.localScale;
                Quaternion r = srcGo.transform.localRotation;
                t.m_Parent = parent;
                parent.m_Children.Add(t);
                if (worldPositionStays)
                {
                    t.position = srcGo.transform.position;
                    t.rotation = srcGo.transform.rotation;
                }
                else
                {
                    t.localPosition = p; t.localRotation = r; t.localScale = s;
                }
            }
            else
            {
                t.localPosition = srcGo.transform.position;
                t.localRotation = srcGo.transform.rotation;
                t.localScale = srcGo.transform.lossyScale;
            }
            if (copy.activeInHierarchy) Host.PropagateActive(copy, true);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            go.hideFlags = src.hideFlags;
            map[src] = go;
            made.Add(go);
            Transform st = src.transform;
            Transform t = go.transform;
            if (st.GetType() != typeof(Transform)) t = (Transform)go.AddComponent(st.GetType());
            CopyFields(st, t, typeof(Component));
            t.m_Parent = null;
            t.m_Children.Clear();
            t.m_GameObject = go;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                CopyFields(c, nc, typeof(Component));
                nc.m_GameObject = go;
                MonoBehaviour mb = nc as MonoBehaviour;
                if (mb != null)
                {
                    mb.m_Awoken = mb.m_Started = false;
                    mb.m_Coroutines.Clear();
                }
                go.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform ch in st.m_Children)
            {
                GameObject cg = CopyTree(ch.gameObject, map, made);
                cg.transform.m_Parent = t;
                t.m_Children.Add(cg.transform);
            }
            return go;
        }

        static readonly HashSet<string> s_Skip = new HashSet<string> { "m_GameObject", "m_Parent", "m_Children", "m_Coroutines" };

        static void CopyFields(object src, object dst, Type stop)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.FieldType.IsGenericType && f.Name == "m_Coroutines") continue;
                    if (s_Skip.Contains(f.Name) || !Serialized(f)) continue;
                    object v = f.GetValue(src);
                    // Dictionaries, delegates and run-time listeners are not serialized: the copy keeps its own.
                    if (v is IDictionary || v is Delegate || v is Events.UnityEvent) continue;
                    f.SetValue(dst, CopyValue(v));
                }
            }
        }

        /// <summary>The engine's own state is copied whole; a game script's only as the engine serializes
        /// it (public or [SerializeField], not delegates); the rest keeps its initial value.</summary>
        static bool Serialized(FieldInfo f)
        {
            if (f.DeclaringType.Assembly == typeof(Object).Assembly) return true;
            // Public readonly fields pass this test and are copied, though Unity never serializes
            // readonly fields and leaves them at the copy's initial value.
            return (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType);
        }

        /// <summary>Lists and arrays of plain data are copied, as serialization would.</summary>
        static object CopyValue(object v)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsArray) return ((Array)v).Clone();
            if (v is IList && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Activator.CreateInstance(t, v);
            // Any other reference, such as an instance of a [Serializable] class, is shared with
            // the original here, whereas Unity's serialization gives the copy its own instance.
            return v;
        }

        static void Remap(object target, Dictionary<object, object> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (s_Skip.Contains(f.Name)) continue;
                    object v = f.GetValue(target);
                    if (v == null) continue;
                    object mapped;
                    if (map.TryGetValue(v, out mapped)) { f.SetValue(target, mapped); continue; }
                    if (v is Object[])
                    {
                        Object[] arr = (Object[])v;
                        for (int i = 0; i < arr.Length; i++)
                            if (arr[i] != null && map.TryGetValue(arr[i], out mapped)) arr[i] = (Object)mapped;
                    }
                    else if (v is IList && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        IList list = (IList)v;
                        for (int i = 0; i < list.Count; i++)
                            if (list[i] != null && map.TryGetValue(list[i], out mapped)) list[i] = mapped;
                    }
                }
            }
        }
    }
}
