using UnityEngine;

/// <summary>
/// Component singleton. The first read of Instance creates its GameObject, keeps it across scene
/// loads and calls Init once.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
                var singleton = instance as MonoSingleton<T>;
                if (singleton != null)
                {
                    singleton.Init();
                }
            }
            return instance;
        }
    }

    protected virtual void Init()
    {
    }
}
