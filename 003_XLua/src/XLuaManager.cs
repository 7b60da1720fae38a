using System.IO;
using UnityEngine;
using XLua;

/// <summary>
/// Owns the game's Lua state. A required module such as
/// 'Assets/MainApp/GameCommonLuaScripts/GlobalCommonRequire' is read from that path plus ".lua",
/// under the folder that holds Application.dataPath (the game's folder).
/// </summary>
public class XLuaManager : MonoSingleton<XLuaManager>
{
    private LuaEnv m_LuaEnv;

    /// <summary>
    /// Made on first use, so factories installed by XLuaEnvStarter's Awake apply to it.
    /// </summary>
    public LuaEnv luaEnv
    {
        get
        {
            if (m_LuaEnv == null)
            {
                m_LuaEnv = new LuaEnv();
                m_LuaEnv.AddLoader(CustomLoader);
            }
            return m_LuaEnv;
        }
    }

    private byte[] CustomLoader(ref string filepath)
    {
        string path = Path.Combine(Path.GetDirectoryName(Application.dataPath), filepath + ".lua");
        if (!File.Exists(path))
        {
            return null;
        }
        filepath = path;
        return File.ReadAllBytes(path);
    }

    /// <summary>
    /// Runs a chunk; a Lua error is logged (as an error, or as a warning when isShowError is
    /// false) instead of thrown.
    /// </summary>
    public void SafeDoString(string scriptContent, bool isShowError = true)
    {
        try
        {
            luaEnv.DoString(scriptContent);
        }
        catch (LuaException e)
        {
            if (isShowError)
                Debug.LogError("xLua exception: " + e.Message);
            else
                Debug.LogWarning("xLua exception: " + e.Message);
        }
    }

    /// <summary>
    /// Disposes the game's Lua state; the next use makes a fresh one.
    /// </summary>
    public void QuitGame()
    {
        if (m_LuaEnv != null)
        {
            m_LuaEnv.Dispose();
            m_LuaEnv = null;
        }
    }
}
