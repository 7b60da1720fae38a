/*
 * Exposes the static DailyBonusManager.Show to xLua scripts and lets scripts construct the type
 * through its class table. __Register installs Show as a class-level function and __CreateInstance
 * as the constructor. On a Show call, MatchesShowArguments first checks the stack, then each slot
 * is converted to its C# parameter, Show runs, and the DailyBonusMainScript it returns is pushed
 * back. A C# exception or a failed check becomes a Lua error.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class DailyBonusManagerWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(DailyBonusManager);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Show", _m_Show_xlua_st_);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call that leaves exactly one value on the stack constructs an instance;
                // any other count falls through to the invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    DailyBonusManager instance = new DailyBonusManager();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DailyBonusManager constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Show_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int argCount = LuaAPI.lua_gettop(L);

                // Slots 1 to 6 are required and slots 7 to 9 mirror Show's optional parameters, so
                // a call with 5 or 10 arguments is rejected before any type check runs.
                if (argCount >= 6 && argCount <= 9 && MatchesShowArguments(translator, L, argCount))
                {
                    Texture2D[] images = (Texture2D[])translator.GetObject(L, 1, typeof(Texture2D[]));
                    Texture2D[] animImages = (Texture2D[])translator.GetObject(L, 2, typeof(Texture2D[]));
                    int[] animImageNumOnEachLine = (int[])translator.GetObject(L, 3, typeof(int[]));
                    string reward = LuaAPI.lua_tostring(L, 4);
                    Action<RectTransform> clickedCellCbFunc = translator.GetDelegate<Action<RectTransform>>(L, 5);
                    Action<int, int> collectRewardCbFunc = translator.GetDelegate<Action<int, int>>(L, 6);
                    // A missing optional slot gets the default that Show declares: true, null,
                    // null. With 7 arguments, for example, the flag is read from slot 7, while the
                    // finish callback and the camera stay null.
                    bool mustDisplayAnimation = argCount >= 7 ? LuaAPI.lua_toboolean(L, 7) : true;
                    Action cbOnCollectRewardFinished = argCount >= 8 ? translator.GetDelegate<Action>(L, 8) : null;
                    Camera cameraRender = argCount >= 9 ? (Camera)translator.GetObject(L, 9, typeof(Camera)) : null;

                    var result = DailyBonusManager.Show(images,
                                                        animImages,
                                                        animImageNumOnEachLine,
                                                        reward,
                                                        clickedCellCbFunc,
                                                        collectRewardCbFunc,
                                                        mustDisplayAnimation,
                                                        cbOnCollectRewardFinished,
                                                        cameraRender);
                    // Show starts a coroutine that yields one frame before it calls Init, so the
                    // script object is pushed before Init has run on it.
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DailyBonusManager.Show!");
        }

        /// <summary>
        /// Checks types without converting them, in slot order, and returns false at the first
        /// mismatch so the caller reports invalid arguments instead of failing in a cast.
        /// </summary>
        static bool MatchesShowArguments(ObjectTranslator translator, RealStatePtr L, int argCount)
        {
            if (!translator.Assignable<Texture2D[]>(L, 1)
                || !translator.Assignable<Texture2D[]>(L, 2)
                || !translator.Assignable<int[]>(L, 3))
                return false;

            // The reward slot accepts only nil or a string; a number is rejected here even though
            // lua_tostring could convert it.
            if (!LuaAPI.lua_isnil(L, 4) && LuaAPI.lua_type(L, 4) != LuaTypes.LUA_TSTRING)
                return false;

            if (!translator.Assignable<Action<RectTransform>>(L, 5)
                || !translator.Assignable<Action<int, int>>(L, 6))
                return false;

            // The flag must be a boolean, so an explicit nil in slot 7 fails the match rather than
            // taking the default.
            if (argCount >= 7 && LuaAPI.lua_type(L, 7) != LuaTypes.LUA_TBOOLEAN)
                return false;

            if (argCount >= 8 && !translator.Assignable<Action>(L, 8))
                return false;

            if (argCount >= 9 && !translator.Assignable<Camera>(L, 9))
                return false;

            return true;
        }
    }
}
