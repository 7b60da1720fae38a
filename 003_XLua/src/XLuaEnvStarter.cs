/*
 * Awake sets static LuaEnv factory hooks, so Lua environments built later use the extension
 * translator and delegate-bridge classes. Start then destroys the object, and the static hooks
 * stay set.
 */
using UnityEngine;
using XLua;


public class XLuaEnvStarter : MonoBehaviour {
    private void Awake() {
        LuaEnv.CreateObjectTranslatorDelegate = (LuaEnv env, System.IntPtr ptr) => {
            return new ObjectTranslatorExtensions(env, ptr);
        };

        LuaEnv.CreateDelegateBridgeDelegate = (int reference, LuaEnv luaenv) => {
            return new DelegateBridgeExtensions(reference, luaenv);
        };
    }
    // Start is called before the first frame update
    void Start() {
        GameObject.Destroy(this.gameObject);
    }
}
