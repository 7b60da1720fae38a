// Stand-in for the engine's player loop: one static world that a host (the example or a test)
// steps frame by frame. Not part of Unity's API; Unity itself drives these calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static bool s_InFrame;

        /// <summary>Raised by Reset, so that other stand-ins clear their own state.</summary>
        public static event Action OnReset;
        /// <summary>Raised each frame after Update, with the frame's delta time (tween libraries).</summary>
        internal static event Action<float> OnTweenFrame;

        /// <summary>Destroys every object and starts a new world at time 0.</summary>
        public static void Reset()
        {
            // Twice, for objects made while others were destroyed (a singleton read in OnDestroy).
            for (int pass = 0; pass < 2; pass++)
                foreach (GameObject go in s_Objects.ToArray())
                {
                    if (go.transform.parent == null) go.DestroyNow();
                }
            s_Objects.Clear();
            s_StartQueue.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_Assets.Clear();
            s_Triggers2D.Clear();
            Time.Reset();
            OnReset?.Invoke();
        }

        /// <summary>Registers an asset that Resources.Load and the asset loaders return under this path.</summary>
        public static void RegisterAsset(string path, Object asset) { s_Assets[path] = asset; }
        public static Object GetAsset(string path)
        {
            Object o;
            return s_Assets.TryGetValue(path, out o) ? o : null;
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            s_InFrame = true;
            Time.Advance(deltaTime);
            RunStarts();
            // FixedUpdate runs exactly once per Step here, whatever Time.fixedDeltaTime is, and
            // Time.deltaTime inside it is the frame's step. Unity runs FixedUpdate zero or more
            // times a frame, once per fixedDeltaTime of elapsed game time, and reports
            // fixedDeltaTime as deltaTime inside it.
            foreach (MonoBehaviour mb in Live()) CallMessage(mb, "FixedUpdate");
            StepTriggers2D();
            ResumeCoroutines(Coroutine.Phase.FixedUpdate);
            RunStarts();
            foreach (MonoBehaviour mb in Live()) CallMessage(mb, "Update");
            ResumeCoroutines(Coroutine.Phase.Update);
            OnTweenFrame?.Invoke(Time.deltaTime);
            RunInvokes();
            foreach (MonoBehaviour mb in Live()) CallMessage(mb, "LateUpdate");
            ResumeCoroutines(Coroutine.Phase.EndOfFrame);
            s_InFrame = false;
            // Objects destroyed during the frame stay alive until here, after LateUpdate and the
            // end-of-frame coroutines. Unity destroys them before rendering, so its
            // WaitForEndOfFrame resumes already find them gone, while here those coroutines still
            // see them.
            RunDestroys();
        }

        /// <summary>Runs frames until the given number of seconds has passed.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            float end = Time.time + seconds - deltaTime * 0.5f;
            while (Time.time < end) Step(deltaTime);
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Live()) CallMessage(mb, "OnApplicationPause", paused);
        }
        public static void Quit()
        {
            foreach (MonoBehaviour mb in AllBehaviours()) CallMessage(mb, "OnApplicationQuit");
        }

        internal static IEnumerable<GameObject> AllGameObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); }
        static IEnumerable<MonoBehaviour> AllBehaviours()
        {
            return AllGameObjects().SelectMany(g => g.m_Components).OfType<MonoBehaviour>().Where(m => !m.m_Destroyed).ToArray();
        }
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour mb in AllBehaviours())
                if (mb.m_Started && mb.isActiveAndEnabled) yield return mb;
        }

        internal static void Register(GameObject go) { s_Objects.Add(go); }
        internal static void Unregister(GameObject go) { s_Objects.Remove(go); }

        // ---- life cycle messages ----

        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
            }
            s_Methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method by name if the object has one; true when it was called.</summary>
        public static bool CallMessage(object target, string name, object arg = null)
        {
            MethodInfo m = FindMessage(target.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            object result;
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return true;
            }
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour mb = target as MonoBehaviour;
            if (routine != null && mb != null) StartCoroutine(mb, routine);
            return true;
        }

        internal static void OnComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && c.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallMessage(mb, "Awake");
                if (mb.m_Destroyed) return;
            }
            if (mb.enabled)
            {
                CallMessage(mb, "OnEnable");
                if (!mb.m_Started && !s_StartQueue.Contains(mb)) s_StartQueue.Add(mb);
            }
        }

        internal static void PropagateActive(GameObject go, bool active)
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            Collect(go, behaviours);
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.m_Destroyed) continue;
                if (active) Awaken(mb);
                else if (mb.m_Awoken && mb.enabled) Disable(mb);
            }
        }
        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.m_ActiveSelf) return;
            list.AddRange(go.m_Components.OfType<MonoBehaviour>());
            foreach (Transform c in go.transform.m_Children.ToArray()) Collect(c.gameObject, list);
        }

        static void Disable(MonoBehaviour mb)
        {
            CallMessage(mb, "OnDisable");
            foreach (Coroutine c in mb.m_Coroutines.ToArray()) c.Stop();
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Awaken(mb);
            else if (mb.m_Awoken) CallMessage(mb, "OnDisable");
        }

        internal static void OnComponentDestroying(Component c, bool active)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            if (active && mb.m_Awoken && mb.enabled) CallMessage(mb, "OnDisable");
            foreach (Coroutine co in mb.m_Coroutines.ToArray()) co.Stop();
            CancelInvoke(mb, null);
            if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
            s_StartQueue.Remove(mb);
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                MonoBehaviour mb = s_StartQueue[0];
                s_StartQueue.RemoveAt(0);
                if (mb.m_Destroyed || mb.m_Started) continue;
                if (!mb.isActiveAndEnabled) continue;
                mb.m_Started = true;
                CallMessage(mb, "Start");
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!s_InFrame && delay <= 0f) { obj.DestroyNow(); return; }
            if (obj.m_DestroyPending && delay <= 0f)
            {
                s_DestroyQueue.RemoveAll(p => p.Key == (object)obj);
            }
            obj.m_DestroyPending = true;
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }
        static void RunDestroys()
        {
            foreach (var p in s_DestroyQueue.ToArray())
            {
                if (p.Value > Time.time + 1E-05f) continue;
                s_DestroyQueue.Remove(p);
                p.Key.DestroyNow();
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            owner.m_Coroutines.Add(co);
            s_Coroutines.Add(co);
            co.Advance();
            return co;
        }
        internal static void RemoveCoroutine(Coroutine co)
        {
            s_Coroutines.Remove(co);
            co.m_Owner.m_Coroutines.Remove(co);
        }
        static void ResumeCoroutines(Coroutine.Phase phase)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.Ready(phase)) co.Advance();
            }
        }

        // ---- Invoke ----

        class InvokeEntry
        {
            public MonoBehaviour Target;
            public string Method;
            public float Time;
            public float Repeat;
        }
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Target = mb, Method = method, Time = Time.time + time, Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            s_Invokes.RemoveAll(e => e.Target == (object)mb && (method == null || e.Method == method));
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.OrderBy(x => x.Time).ToArray())
            {
                if (!s_Invokes.Contains(e) || e.Time > Time.time + 1E-05f) continue;
                if (e.Target.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (!e.Target.gameObject.activeInHierarchy) continue;
                if (e.Repeat > 0) e.Time += e.Repeat; else s_Invokes.Remove(e);
                CallMessage(e.Target, e.Method);
            }
        }
    }

    public static partial class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Here this is the sum of the host's step lengths since Reset, so it moves only when Step
        /// runs. In Unity it is wall-clock time since the player started and keeps moving between
        /// frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }
}
