/*
 * Exposes the camera device type enum to Lua. __Register publishes each named value as a field on
 * the Lua class table and registers no instance members. It also adds __CastFrom, which turns a
 * Lua number or string into the enum value. Both methods fetch the ObjectTranslator for the given
 * Lua state.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap
{
    public class CamDeviceControllerE_CamDeviceTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The zero counts mean enum values carry no methods, getters or setters on the Lua
			// side.
			Utils.BeginObjectRegister(typeof(CamDeviceController.E_CamDeviceType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(CamDeviceController.E_CamDeviceType), L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(typeof(CamDeviceController.E_CamDeviceType), L, null, 4, 0, 0);
			// Each value is stored under its name, so Lua reads it as a static field of the class
			// table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eRear", CamDeviceController.E_CamDeviceType.eRear);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eFrontFacing", CamDeviceController.E_CamDeviceType.eFrontFacing);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTypeCount", CamDeviceController.E_CamDeviceType.eTypeCount);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(CamDeviceController.E_CamDeviceType), L, translator);
        }

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Only the first argument is examined; any further arguments are ignored.
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushCamDeviceControllerE_CamDeviceType(L, (CamDeviceController.E_CamDeviceType)LuaAPI.xlua_tointeger(L, 1));
			}
			//in param is string
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				
					// Names are compared exactly, so "erear" matches nothing and raises the error
					// below.
					if (LuaAPI.xlua_is_eq_str(L, 1, "eRear"))
					{
						translator.PushCamDeviceControllerE_CamDeviceType (L, CamDeviceController.E_CamDeviceType.eRear);
					}
					else if(LuaAPI.xlua_is_eq_str(L, 1, "eFrontFacing"))
					{
						translator.PushCamDeviceControllerE_CamDeviceType (L, CamDeviceController.E_CamDeviceType.eFrontFacing);
					}
					else if(LuaAPI.xlua_is_eq_str(L, 1, "eTypeCount"))
					{
						translator.PushCamDeviceControllerE_CamDeviceType (L, CamDeviceController.E_CamDeviceType.eTypeCount);
					}
					else 
					{
						return LuaAPI.luaL_error(L, "invalid string for CamDeviceController.E_CamDeviceType!");
					}
				
				
			}
			else
			{
				// Raises a Lua error with the argument's type appended to the message.
				return LuaAPI.luaL_error(L, "invalid lua type for CamDeviceController.E_CamDeviceType! Expect number or string, got + " + lua_type);
			}
			
			// One result, the enum value, is left on the Lua stack.
			return 1;
        }
	}

}
