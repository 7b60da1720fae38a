using System;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    /// <summary>
    /// The translator XLuaEnvStarter installs; the generated initers only accept this type.
    /// </summary>
    public class ObjectTranslatorExtensions : ObjectTranslator
    {
        public ObjectTranslatorExtensions(LuaEnv luaenv, RealStatePtr L) : base(luaenv, L)
        {
        }
    }

    /// <summary>
    /// The typed pushes that the generated wraps and delegate bridges call for value types. Each
    /// hands the value to the general push, so a script receives the same C# value Push gives.
    /// </summary>
    public static class ObjectTranslatorTypedPushes
    {
        public static void PushUnityEngineColor(this ObjectTranslator translator, RealStatePtr L, UnityEngine.Color val)
        {
            translator.PushAny(L, val);
        }

        public static void PushUnityEngineVector2(this ObjectTranslator translator, RealStatePtr L, UnityEngine.Vector2 val)
        {
            translator.PushAny(L, val);
        }

        public static void PushUnityEngineVector3(this ObjectTranslator translator, RealStatePtr L, UnityEngine.Vector3 val)
        {
            translator.PushAny(L, val);
        }

        public static void PushUnityEngineSceneManagementLoadSceneMode(this ObjectTranslator translator, RealStatePtr L, UnityEngine.SceneManagement.LoadSceneMode val)
        {
            translator.PushAny(L, val);
        }

        public static void PushCamDeviceControllerE_CamDeviceType(this ObjectTranslator translator, RealStatePtr L, CamDeviceController.E_CamDeviceType val)
        {
            translator.PushAny(L, val);
        }
    }
}
