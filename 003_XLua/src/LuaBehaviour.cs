using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

/// <summary>
/// Component that runs a Lua script; GetTable returns the table the script returned, run once on
/// first use in XLuaManager's Lua state. Each engine message below calls the table's function of
/// the same name, with the table as self, when the script defines one.
/// </summary>
public class LuaBehaviour : MonoBehaviour
{
    public TextAsset luaScript;
    private LuaTable m_Table;
    private readonly Dictionary<string, Delegate> m_Functions = new Dictionary<string, Delegate>();

    public LuaTable GetTable()
    {
        if (m_Table == null && luaScript != null)
        {
            object[] results = MonoSingleton<XLuaManager>.Instance.luaEnv.DoString(luaScript.text, luaScript.name);
            m_Table = results.Length > 0 ? results[0] as LuaTable : null;
        }
        return m_Table;
    }

    /// <summary>The script's function of this name as the delegate type, fetched once; null when it has none.</summary>
    private T GetFunction<T>(string name) where T : Delegate
    {
        Delegate function;
        if (!m_Functions.TryGetValue(name, out function) && GetTable() != null)
        {
            function = m_Table.Get<T>(name);
            m_Functions[name] = function;
        }
        return function as T;
    }

    private void Call(string name)
    {
        GetFunction<Action<LuaTable>>(name)?.Invoke(m_Table);
    }

    private void Call<TArg>(string name, TArg arg)
    {
        GetFunction<Action<LuaTable, TArg>>(name)?.Invoke(m_Table, arg);
    }

    private void Awake() { Call("Awake"); }
    private void Start() { Call("Start"); }
    private void Update() { Call("Update"); }
    private void OnDestroy() { Call("OnDestroy"); }
    private void OnTriggerEnter2D(Collider2D other) { Call("OnTriggerEnter2D", other); }
    private void OnTriggerExit2D(Collider2D other) { Call("OnTriggerExit2D", other); }
    private void OnCollisionEnter2D(Collision2D collision) { Call("OnCollisionEnter2D", collision); }
    private void OnCollisionExit2D(Collision2D collision) { Call("OnCollisionExit2D", collision); }
    private void OnTriggerEnter(Collider other) { Call("OnTriggerEnter", other); }
    private void OnTriggerExit(Collider other) { Call("OnTriggerExit", other); }
    private void OnCollisionEnter(Collision collision) { Call("OnCollisionEnter", collision); }
    private void OnCollisionExit(Collision collision) { Call("OnCollisionExit", collision); }
    private void OnApplicationPause(bool pause) { Call("OnApplicationPause", pause); }
}
