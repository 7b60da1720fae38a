// Stand-in for UnityEngine's object model: Object (with the engine's null semantics), GameObject,
// Component, Behaviour, MonoBehaviour, ScriptableObject; written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model. An object counts as null once it is marked destroyed, both
    /// for == and for its bool conversion. Each GameObject keeps its Transform first in its
    /// component list. Registration, deferred destruction, messages, enable changes and coroutines
    /// are all handed to Host, whose behaviour decides what matches the engine.
    /// </summary>
    [Flags]
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public partial class Object
    {
        static int s_NextId;
        readonly int m_Id = ++s_NextId;
        internal bool m_Destroyed;
        internal bool m_DestroyPending;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }
        public HideFlags hideFlags { get; set; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_Destroyed); }
        public override int GetHashCode() { return m_Id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>Destroys at the end of the current frame (or at once outside a frame).</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Host.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, so any object is destroyed at once. Unity instead
        /// refuses to destroy an asset when the flag is false and logs an error.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            return Cloner.Clone(original, parent, worldPositionStays);
        }
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, true);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in Host.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) result.Add(go);
                foreach (Component c in go.m_Components)
                {
                    // Disabled components on active objects are found too, as in the engine.
                    if (type.IsInstanceOfType(c)) result.Add(c);
                }
            }
            return result.ToArray();
        }

        /// <summary>Makes a copy of a non-GameObject object (assets such as materials).</summary>
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            typeof(Object).GetField("m_Id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, ++s_NextId);
            copy.m_Name = m_Name + "(Clone)";
            return copy;
        }
    }

    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Host.CallMessage(so, "Awake");
            Host.CallMessage(so, "OnEnable");
            return so;
        }
    }

    public partial class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Host.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }
        /// <summary>
        /// This only compares strings, so a tag that is not defined simply gives false. Unity logs
        /// an error for an undefined tag.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now) Host.PropagateActive(this, now);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type.IsSubclassOf(typeof(Transform)))
            {
                if (type == typeof(Transform)) return m_Transform;
                // A RectTransform replaces the plain Transform, keeping its place in the hierarchy.
                Transform nt = (Transform)Activator.CreateInstance(type, true);
                nt.m_GameObject = this;
                m_Transform.CopyTo(nt);
                m_Components[0] = nt;
                m_Transform = nt;
                return nt;
            }
            foreach (object attr in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent rc = (RequireComponent)attr;
                foreach (Type t in new[] { rc.m_Type0, rc.m_Type1 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            c.name = name;
            m_Components.Add(c);
            Host.OnComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type)
        {
            return m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(this, includeInactive, list);
            return list.ToArray();
        }
        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components) if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            foreach (Transform ch in go.transform.m_Children.ToArray()) CollectInChildren(ch.gameObject, includeInactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && !(c is Object && !(Object)(object)c)) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                if (Host.CallMessage(mb, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name, or by a "a/b/c" path from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                string root = path.Split('/')[0];
                foreach (GameObject go in Host.AllGameObjects())
                {
                    if (go.transform.parent != null || go.name != root || !go.activeInHierarchy) continue;
                    Transform t = path.Length == root.Length ? go.transform : go.transform.Find(path.Substring(root.Length + 1));
                    if (t && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Host.AllGameObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool active = activeInHierarchy;
            foreach (Transform ch in transform.m_Children.ToArray()) ch.gameObject.DestroyNow();
            // Every script hears OnDestroy while the object's other components are still there.
            foreach (Component c in m_Components.ToArray()) Host.OnComponentDestroying(c, active);
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Transform) continue;
                c.m_Destroyed = true;
                m_Components.Remove(c);
            }
            m_Destroyed = true;
            Transform p = transform.parent;
            if (p != null) p.m_Children.Remove(transform);
            transform.m_Destroyed = true;
            Host.Unregister(this);
        }
    }

    public partial class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject != null ? m_GameObject.name : base.name; } set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string t) { return m_GameObject.CompareTag(t); }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            if (this is Transform) { m_GameObject.DestroyNow(); return; }
            DestroyComponent(m_GameObject.activeInHierarchy);
        }
        internal virtual void DestroyComponent(bool active)
        {
            Host.OnComponentDestroying(this, active);
            m_Destroyed = true;
            m_GameObject.m_Components.Remove(this);
        }
    }

    public partial class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Host.OnEnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && !m_Destroyed && gameObject.activeInHierarchy; } }
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal bool m_Awoken, m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Host.StartCoroutine(this, routine);
        }
        public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines.ToArray()) c.Stop(); }

        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
    }
}
