// Stand-in for UnityEngine.SceneManagement.SceneManager: scenes are names; nothing is read from
// disk. The world starts with one scene, "Main". A load's progress climbs over frames to 0.9 and
// stays there while allowSceneActivation is false; activation of a Single load unloads the other
// scenes and destroys every root object not kept by DontDestroyOnLoad. An unload ends next frame.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager
    {
        class Load
        {
            public AsyncOperation Op;
            public Scene Scene;
            public LoadSceneMode Mode;
        }

        static readonly List<Scene> s_Loaded = new List<Scene>();
        static readonly List<Load> s_Loads = new List<Load>();
        static readonly List<AsyncOperation> s_Unloads = new List<AsyncOperation>();
        static Scene s_Active;
        static int s_NextHandle;

        static SceneManager()
        {
            Host.OnReset += Reset;
            Host.OnTweenFrame += Advance;
            Reset();
        }

        static void Reset()
        {
            s_Loaded.Clear();
            s_Loads.Clear();
            s_Unloads.Clear();
            s_Active = CreateScene("Main");
        }

        internal static bool IsLoaded(Scene scene) { return s_Loaded.Exists(s => s.m_Handle == scene.m_Handle); }

        public static Scene GetActiveScene() { return s_Active; }

        public static bool SetActiveScene(Scene scene)
        {
            if (!IsLoaded(scene)) return false;
            s_Active = scene;
            return true;
        }

        public static Scene CreateScene(string sceneName)
        {
            Scene scene = new Scene { m_Handle = ++s_NextHandle, name = sceneName };
            s_Loaded.Add(scene);
            return scene;
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // Any scene, even the only or the active one, leaves the list at once and an operation
            // is always returned; Unity returns null for a scene it cannot unload, such as the
            // last loaded one, and makes another loaded scene active.
            s_Loaded.RemoveAll(s => s.m_Handle == scene.m_Handle);
            AsyncOperation op = new AsyncOperation();
            s_Unloads.Add(op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            Load load = new Load { Op = new AsyncOperation(), Scene = new Scene { m_Handle = ++s_NextHandle, name = sceneName }, Mode = mode };
            s_Loads.Add(load);
            return load.Op;
        }

        static void Advance(float deltaTime)
        {
            foreach (AsyncOperation op in s_Unloads.ToArray()) op.Complete();
            s_Unloads.Clear();
            foreach (Load load in s_Loads.ToArray())
            {
                if (load.Op.progress < 0.9f)
                {
                    load.Op.progress = Mathf.Min(0.9f, load.Op.progress + 0.3f);
                    continue;
                }
                if (!load.Op.allowSceneActivation) continue;
                s_Loads.Remove(load);
                if (load.Mode == LoadSceneMode.Single)
                {
                    s_Loaded.Clear();
                    foreach (GameObject go in Host.AllGameObjects())
                        if (go.transform.parent == null && !go.m_DontDestroyOnLoad) Object.Destroy(go);
                }
                s_Loaded.Add(load.Scene);
                if (load.Mode == LoadSceneMode.Single) s_Active = load.Scene;
                load.Op.Complete();
            }
        }
    }
}
