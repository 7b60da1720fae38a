/*
 * Singleton whose Init methods load shared Lua modules by running require strings through
 * XLuaManager. QuitGame returns to the main app. Callers decide the order of the Init calls.
 */
using AssetBundleBrowser.AssetBundlePacker;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameCommonManager : MonoSingleton<GameCommonManager>
{
    public void InitGlobalCommon()
    {
        MonoSingleton<XLuaManager>.Instance.SafeDoString("require 'Assets/MainApp/GameCommonLuaScripts/GlobalCommonRequire'");
    }

    public void InitConfigCodeCommon()
    {
        MonoSingleton<XLuaManager>.Instance.SafeDoString("require 'Assets/MainApp/GameCommonLuaScripts/ConfigCodeCommonRequire'");
    }

    public void InitHelperCommon()
    {
        MonoSingleton<XLuaManager>.Instance.SafeDoString("require 'Assets/MainApp/GameCommonLuaScripts/HelperCommonRequire'");
    }

    public void InitPageCommon()
    {
        MonoSingleton<XLuaManager>.Instance.SafeDoString("require 'Assets/MainApp/GameCommonLuaScripts/PageCommonRequire'");
    }

    public void QuitGame()
    {
        // Loads the main scene in single mode, tells the Lua manager to quit, then destroys the
        // named sub-game object if one exists.
        SceneResourcesManager.LoadSceneAsync("MainApp_MainScene", LoadSceneMode.Single);
        MonoSingleton<XLuaManager>.Instance.QuitGame();
        if (GameObject.Find("_LBLibrarySubGameUnity_"))
        {
            Destroy(GameObject.Find("_LBLibrarySubGameUnity_"));
        }
    }
}
