using UnityEngine;
using XLua;

/// <summary>
/// Component that runs a Lua script; GetTable returns the table the script returned, run once on
/// first use in XLuaManager's Lua state.
/// </summary>
public class LuaBehaviour : MonoBehaviour
{
    public TextAsset luaScript;
    private LuaTable m_Table;

    public LuaTable GetTable()
    {
        if (m_Table == null && luaScript != null)
        {
            object[] results = MonoSingleton<XLuaManager>.Instance.luaEnv.DoString(luaScript.text, luaScript.name);
            m_Table = results.Length > 0 ? results[0] as LuaTable : null;
        }
        return m_Table;
    }
}
