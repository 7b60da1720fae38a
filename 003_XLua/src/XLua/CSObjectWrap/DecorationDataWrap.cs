/*
 * Binds DecorationData to xLua so that scripts can create instances, call GetDataFromPref and
 * SaveDataTemporarily, and read or write Pref, OldPref, StarLevel and ConfigKey as fields.
 * __Register files each callback under its method, getter or setter name. Every callback takes the
 * target object from stack slot 1 through GetSelf, converts any value from slot 2, and forwards to
 * the C# member. Exceptions from a conversion or from the member itself become Lua errors that
 * carry the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class DecorationDataWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(DecorationData);
            // The trailing counts match the registrations that follow: no metamethods, two
            // methods, four getters and four setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 4, 4);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDataFromPref", _m_GetDataFromPref);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveDataTemporarily", _m_SaveDataTemporarily);

            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Pref", _g_get_Pref);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OldPref", _g_get_OldPref);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StarLevel", _g_get_StarLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ConfigKey", _g_get_ConfigKey);

            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Pref", _s_set_Pref);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OldPref", _s_set_OldPref);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "StarLevel", _s_set_StarLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ConfigKey", _s_set_ConfigKey);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Only the constructor is registered on the class table, because the type exposes no
            // static members to scripts.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A call that leaves exactly one value on the stack builds a default instance; any
                // other count reaches the invalid-arguments error, so constructor arguments are
                // never accepted.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    DecorationData instance = new DecorationData();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DecorationData constructor!");
        }

        /// <summary>
        /// Slot 1 holds the object the script called the member on. The direct cast throws if it
        /// holds another type, and every caller runs this inside its try block, so that case
        /// becomes a Lua error too.
        /// </summary>
        static DecorationData GetSelf(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            return (DecorationData)translator.FastGetCSObj(L, 1);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetDataFromPref(RealStatePtr L)
        {
            try
            {
                DecorationData self = GetSelf(L);
                // Slot 2 holds the script's argument, and lua_tostring also turns a number there
                // into its string form. Nothing is pushed back, so the call reports 0 results.
                string pref = LuaAPI.lua_tostring(L, 2);
                self.GetDataFromPref(pref);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SaveDataTemporarily(RealStatePtr L)
        {
            try
            {
                // Any exception thrown inside SaveDataTemporarily is raised as a script error.
                GetSelf(L).SaveDataTemporarily();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_Pref(RealStatePtr L)
        {
            try
            {
                // Getters push exactly one value and report 1 result only when nothing threw; an
                // exception instead leaves through luaL_error.
                LuaAPI.lua_pushstring(L, GetSelf(L).Pref);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_OldPref(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(L).OldPref);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_StarLevel(RealStatePtr L)
        {
            try
            {
                // StarLevel is pushed as a Lua integer, not a float.
                LuaAPI.xlua_pushinteger(L, GetSelf(L).StarLevel);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_ConfigKey(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(L).ConfigKey);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_Pref(RealStatePtr L)
        {
            try
            {
                // Setters read the new value from slot 2, just after the object in slot 1. They
                // push nothing, so they report 0 results.
                GetSelf(L).Pref = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_OldPref(RealStatePtr L)
        {
            try
            {
                GetSelf(L).OldPref = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_StarLevel(RealStatePtr L)
        {
            try
            {
                // The slot is converted to int with no type check first, unlike the argument
                // checks in the Show wrapper.
                GetSelf(L).StarLevel = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_ConfigKey(RealStatePtr L)
        {
            try
            {
                GetSelf(L).ConfigKey = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
