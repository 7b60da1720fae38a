/*
 * Lets a Lua function stand in for C# delegates. GetDelegateByType maps a requested delegate type
 * to a new delegate bound to one of this bridge's instance methods, and that method calls the Lua
 * function each time the delegate is invoked. Every call method follows the same order on the
 * shared Lua state luaEnv.rawL: pcall_prepare places the error handler and the target function on
 * the stack, the arguments are pushed in parameter order, PCall runs the function with a fixed
 * argument and result count, any results are read starting just above the handler slot, and
 * lua_settop drops the stack back to its level before the call. Numbers, integers, booleans and
 * strings are pushed with direct LuaAPI calls, object parameters use PushAny, and other types go
 * through the translator's Push methods. Several delegate types share one call method when their
 * parameter and return types agree.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Collections;
using RSG;
using UnityEngine.Events;
using DG.Tweening.Core;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	/// <summary>
	/// Bridges one Lua function to C# delegates. The base class supplies luaEnv, luaReference and
	/// errorFuncRef, and every method below reads them to find the Lua state, the function to call
	/// and the error handler whose stack slot is passed to PCall. This class declares no fields of
	/// its own.
	/// </summary>
	public class DelegateBridgeExtensions : DelegateBridge
	{
	    
	    /// <summary>
	    /// Runs once, before the first use of this class, and sets the base class's static Gen_Flag
	    /// to true; nothing in this class reads the flag.
	    /// </summary>
	    static DelegateBridgeExtensions()
	    {
	        DelegateBridge.Gen_Flag = true;
	    }
	
		
		
		/// <summary>
		/// Compares the requested type with a fixed list of delegate types by exact equality, top
		/// to bottom, and returns a new delegate of that type bound to this instance, so the
		/// delegate keeps this bridge alive. A subtype or a different generic argument does not
		/// match; for example, Action&lt;double&gt; falls through to null. A new delegate object is
		/// created on every call, so two requests for the same type return two distinct delegates.
		/// </summary>
		public override Delegate GetDelegateByType(System.Type type)
		{
			
			// Two-argument scene callbacks go to __Gen_Delegate_Imp0, which pushes the Scene and
			// then the LoadSceneMode.
			if (type == typeof(UnityAction<Scene, LoadSceneMode>))
            {
                return new UnityAction<Scene, LoadSceneMode>(__Gen_Delegate_Imp0);
            }
            if (type == typeof(UnityAction<Scene>))
            {
                return new UnityAction<Scene>(__Gen_Delegate_Imp1);
            }
            if (type == typeof(UnityAction<Scene, Scene>))
            {
                return new UnityAction<Scene, Scene>(__Gen_Delegate_Imp2);
            }
            if (type == typeof(TouchEventTrigger.TouchEventDelegate))
            {
                return new TouchEventTrigger.TouchEventDelegate(__Gen_Delegate_Imp3);
            }
            // OnStartGameCallback, MultiFingerGestureDelegate, Action and UnityAction all bind to
            // __Gen_Delegate_Imp4, which takes no arguments and requests no result. The sharing
            // works because a method group converts to any delegate type with a matching
            // signature.
            if (type == typeof(GameManager.OnStartGameCallback))
            {
                return new GameManager.OnStartGameCallback(__Gen_Delegate_Imp4);
            }
            if (type == typeof(MultiFingerGesture.MultiFingerGestureDelegate))
            {
                return new MultiFingerGesture.MultiFingerGestureDelegate(__Gen_Delegate_Imp4);
            }
            if (type == typeof(Action))
            {
                return new Action(__Gen_Delegate_Imp4);
            }
            if (type == typeof(UnityEngine.Events.UnityAction))
            {
                return new UnityEngine.Events.UnityAction(__Gen_Delegate_Imp4);
            }
            if (type == typeof(MagneticScrollView.MagneticScrollRect.DragDelegate))
            {
                return new MagneticScrollView.MagneticScrollRect.DragDelegate(__Gen_Delegate_Imp5);
            }
            // UnityAction<float>, Action<float> and DOSetter<float> share __Gen_Delegate_Imp6,
            // which passes the value as a Lua number.
            if (type == typeof(UnityEngine.Events.UnityAction<float>))
            {
                return new UnityEngine.Events.UnityAction<float>(__Gen_Delegate_Imp6);
            }
            if (type == typeof(Action<float>))
            {
                return new Action<float>(__Gen_Delegate_Imp6);
            }
            if (type == typeof(DOSetter<float>))
            {
                return new DOSetter<float>(__Gen_Delegate_Imp6);
            }
            if (type == typeof(Action<AssetBundleBrowser.AssetBundlePacker.GameDownloader, AssetBundleBrowser.AssetBundlePacker.emErrorCode, string>))
            {
                return new Action<AssetBundleBrowser.AssetBundlePacker.GameDownloader, AssetBundleBrowser.AssetBundlePacker.emErrorCode, string>(__Gen_Delegate_Imp7);
            }
            // Action<int>, ED_Void_I and DOSetter<int> share __Gen_Delegate_Imp8, which pushes the
            // value with xlua_pushinteger.
            if (type == typeof(Action<int>))
            {
                return new Action<int>(__Gen_Delegate_Imp8);
            }
            if (type == typeof(ED_Void_I))
            {
                return new ED_Void_I(__Gen_Delegate_Imp8);
            }
            if (type == typeof(DOSetter<int>))
            {
                return new DOSetter<int>(__Gen_Delegate_Imp8);
            }
            // Action<bool> and WJSound2D.OnMuteDelegate both map to __Gen_Delegate_Imp9.
            if (type == typeof(Action<bool>))
            {
                return new Action<bool>(__Gen_Delegate_Imp9);
            }
            if (type == typeof(WJSound2D.OnMuteDelegate))
            {
                return new WJSound2D.OnMuteDelegate(__Gen_Delegate_Imp9);
            }
            if (type == typeof(Action<FancyScrollView.GeneralCellDto>))
            {
                return new Action<FancyScrollView.GeneralCellDto>(__Gen_Delegate_Imp10);
            }
            if (type == typeof(Action<float, float>))
            {
                return new Action<float, float>(__Gen_Delegate_Imp11);
            }
            // Each of the next four callback types gets its own method because the parameters
            // differ. All four request one Lua result and convert it to UnityEngine.Event.
            if (type == typeof(MainApp.GameStateInfo.OnGameStateChange))
            {
                return new MainApp.GameStateInfo.OnGameStateChange(__Gen_Delegate_Imp12);
            }
            if (type == typeof(MainApp.GameStateInfo.DownloadAdPicCallback))
            {
                return new MainApp.GameStateInfo.DownloadAdPicCallback(__Gen_Delegate_Imp13);
            }
            if (type == typeof(MainApp.GameStateInfo.DownloadIconCallback))
            {
                return new MainApp.GameStateInfo.DownloadIconCallback(__Gen_Delegate_Imp14);
            }
            if (type == typeof(MainApp.LocalGameStateInfo.DownloadBannerCallback))
            {
                return new MainApp.LocalGameStateInfo.DownloadBannerCallback(__Gen_Delegate_Imp15);
            }
            if (type == typeof(Func<bool>))
            {
                return new Func<bool>(__Gen_Delegate_Imp16);
            }
            if (type == typeof(Action<int, int>))
            {
                return new Action<int, int>(__Gen_Delegate_Imp17);
            }
            // ED_1Param<Vector3> and DOSetter<Vector3> share __Gen_Delegate_Imp18. The Vector2
            // setter pair further down shares __Gen_Delegate_Imp27 in the same way.
            if (type == typeof(ED_1Param<UnityEngine.Vector3>))
            {
                return new ED_1Param<UnityEngine.Vector3>(__Gen_Delegate_Imp18);
            }
            if (type == typeof(DOSetter<UnityEngine.Vector3>))
            {
                return new DOSetter<UnityEngine.Vector3>(__Gen_Delegate_Imp18);
            }
            if (type == typeof(Action<LuaTable, bool>))
            {
                return new Action<LuaTable, bool>(__Gen_Delegate_Imp19);
            }
            // Each Func<T, IPromise> here maps to its own method. That method pushes the single
            // argument and converts the one Lua result to RSG.IPromise through
            // translator.GetObject.
            if (type == typeof(Func<float, IPromise>))
            {
                return new Func<float, IPromise>(__Gen_Delegate_Imp20);
            }
            if (type == typeof(Func<UnityEngine.Color, IPromise>))
            {
                return new Func<UnityEngine.Color, IPromise>(__Gen_Delegate_Imp21);
            }
            if (type == typeof(Func<UnityEngine.Texture2D, IPromise>))
            {
                return new Func<UnityEngine.Texture2D, IPromise>(__Gen_Delegate_Imp22);
            }
            if (type == typeof(Func<UnityEngine.AssetBundle, IPromise>))
            {
                return new Func<UnityEngine.AssetBundle, IPromise>(__Gen_Delegate_Imp23);
            }
            if (type == typeof(Func<UnityEngine.AudioClip, IPromise>))
            {
                return new Func<UnityEngine.AudioClip, IPromise>(__Gen_Delegate_Imp24);
            }
            if (type == typeof(Func<UnityEngine.GameObject, IPromise>))
            {
                return new Func<UnityEngine.GameObject, IPromise>(__Gen_Delegate_Imp25);
            }
            if (type == typeof(Action<UnityEngine.WWW>))
            {
                return new Action<UnityEngine.WWW>(__Gen_Delegate_Imp26);
            }
            if (type == typeof(UnityAction<UnityEngine.Vector2>))
            {
                return new UnityAction<UnityEngine.Vector2>(__Gen_Delegate_Imp27);
            }
            if (type == typeof(DOSetter<UnityEngine.Vector2>))
            {
                return new DOSetter<UnityEngine.Vector2>(__Gen_Delegate_Imp27);
            }
            // The DOGetter types take no arguments. Their methods call the Lua function for one
            // result and convert it to float, int, Color, Vector2 or Vector3.
            if (type == typeof(DOGetter<float>))
            {
                return new DOGetter<float>(__Gen_Delegate_Imp28);
            }
            if (type == typeof(DOGetter<int>))
            {
                return new DOGetter<int>(__Gen_Delegate_Imp29);
            }
            if (type == typeof(DOGetter<UnityEngine.Color>))
            {
                return new DOGetter<UnityEngine.Color>(__Gen_Delegate_Imp30);
            }
            if (type == typeof(DOGetter<UnityEngine.Vector2>))
            {
                return new DOGetter<UnityEngine.Vector2>(__Gen_Delegate_Imp31);
            }
            if (type == typeof(DOGetter<UnityEngine.Vector3>))
            {
                return new DOGetter<UnityEngine.Vector3>(__Gen_Delegate_Imp32);
            }
            if (type == typeof(DOSetter<UnityEngine.Color>))
            {
                return new DOSetter<UnityEngine.Color>(__Gen_Delegate_Imp33);
            }
            if (type == typeof(WJUtils.EventAppendWatermarkOver))
            {
                return new WJUtils.EventAppendWatermarkOver(__Gen_Delegate_Imp34);
            }
            if (type == typeof(WJUtils.RewardVideoCallbackDelegate))
            {
                return new WJUtils.RewardVideoCallbackDelegate(__Gen_Delegate_Imp35);
            }
            if (type == typeof(WJUtils.OnActionCallbackDelegate))
            {
                return new WJUtils.OnActionCallbackDelegate(__Gen_Delegate_Imp36);
            }
            // Action<LuaTable> and the four actions that pair a LuaTable with a physics object
            // each map to a method that pushes the table first and the collider or collision
            // second.
            if (type == typeof(Action<LuaTable>))
            {
                return new Action<LuaTable>(__Gen_Delegate_Imp37);
            }
            if (type == typeof(Action<LuaTable, UnityEngine.Collider2D>))
            {
                return new Action<LuaTable, UnityEngine.Collider2D>(__Gen_Delegate_Imp38);
            }
            if (type == typeof(Action<LuaTable, UnityEngine.Collider>))
            {
                return new Action<LuaTable, UnityEngine.Collider>(__Gen_Delegate_Imp39);
            }
            if (type == typeof(Action<LuaTable, UnityEngine.Collision2D>))
            {
                return new Action<LuaTable, UnityEngine.Collision2D>(__Gen_Delegate_Imp40);
            }
            if (type == typeof(Action<LuaTable, UnityEngine.Collision>))
            {
                return new Action<LuaTable, UnityEngine.Collision>(__Gen_Delegate_Imp41);
            }
            if (type == typeof(Action<AssetBundleBrowser.AssetBundlePacker.GameDownloader>))
            {
                return new Action<AssetBundleBrowser.AssetBundlePacker.GameDownloader>(__Gen_Delegate_Imp42);
            }
            if (type == typeof(WJApplication.OnMoreGameEventCallback))
            {
                return new WJApplication.OnMoreGameEventCallback(__Gen_Delegate_Imp43);
            }
            // The background and foreground callbacks share __Gen_Delegate_Imp44, which calls the
            // Lua function with no arguments and returns its result as UnityEngine.Event.
            if (type == typeof(WJApplication.OnApplicationDidEnterBackground))
            {
                return new WJApplication.OnApplicationDidEnterBackground(__Gen_Delegate_Imp44);
            }
            if (type == typeof(WJApplication.OnApplicationWillEnterForeground))
            {
                return new WJApplication.OnApplicationWillEnterForeground(__Gen_Delegate_Imp44);
            }
            
			// Any type not listed above ends here. The caller gets null rather than an exception,
			// so it must check the result before invoking it.
			return null;
		}
		
		/// <summary>
		/// Passes the Lua function reference and the environment straight to the base class; this
		/// class adds nothing to construction.
		/// </summary>
		public DelegateBridgeExtensions(int reference, LuaEnv luaenv) : base(reference, luaenv)
		{
		}
		
		
		/// <summary>
		/// Target of UnityAction&lt;Scene, LoadSceneMode&gt;. It pushes both arguments and calls
		/// the Lua function with 2 arguments and no results.
		/// </summary>
		public void __Gen_Delegate_Imp0(UnityEngine.SceneManagement.Scene p0, UnityEngine.SceneManagement.LoadSceneMode p1)
		{
			
            // Every call method works on the environment's raw state, so the Lua stack is shared
            // with anything else running on this LuaEnv. That is why all pushes and reads below
            // are placed relative to the slot pcall_prepare returns, not at fixed indexes.
            IntPtr L = luaEnv.rawL;
            // pcall_prepare leaves the error handler at slot errFunc with the Lua function
            // directly above it. For example, with 3 values already on the stack, errFunc is 4,
            // the function sits at 5, and the two arguments land at 6 and 7.
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            // When the translator is an ObjectTranslatorExtensions, the cast selects that class's
            // overload for the argument's static type. Otherwise the base Push is used.
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).PushUnityEngineSceneManagementLoadSceneMode(L, p1);
            }
                
            
            // Calls with 2 arguments and 0 results, passing errFunc so the handler in that slot
            // runs on a Lua error.
            PCall(L, 2, 0, errFunc);
            // Sets the top to errFunc - 1, which removes the handler and anything the call left
            // behind. In the example above the stack goes back to 3 values, so repeated
            // invocations do not grow the stack.
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Single-Scene callback. The sequence matches __Gen_Delegate_Imp0 but with one argument.
		/// </summary>
		public void __Gen_Delegate_Imp1(UnityEngine.SceneManagement.Scene p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Two-Scene callback. p0 and p1 are pushed separately, in that order, so the Lua function
		/// receives them in parameter order.
		/// </summary>
		public void __Gen_Delegate_Imp2(UnityEngine.SceneManagement.Scene p0, UnityEngine.SceneManagement.Scene p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Touch callback. The GameObject is pushed before the TouchEventData.
		/// </summary>
		public void __Gen_Delegate_Imp3(UnityEngine.GameObject p0, TouchEventData p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Shared by every parameterless void delegate in the map. With nothing pushed, the Lua
		/// function is the only value above the handler, and PCall is told 0 arguments and 0
		/// results.
		/// </summary>
		public void __Gen_Delegate_Imp4()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            
            PCall(L, 0, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Drag callback. The PointerEventData is pushed as the single argument.
		/// </summary>
		public void __Gen_Delegate_Imp5(UnityEngine.EventSystems.PointerEventData p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Target of the float callbacks and of DOSetter&lt;float&gt;.
		/// </summary>
		public void __Gen_Delegate_Imp6(float p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            // The float widens to double for Lua, so the Lua side sees the float's exact value.
            // For example, 0.1f arrives as 0.100000001490116119384765625.
            LuaAPI.lua_pushnumber(L, p0);
            
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Download callback with three arguments. The downloader and the error code go through the
		/// translator, the string is pushed as a plain Lua string, and PCall is told 3 arguments.
		/// </summary>
		public void __Gen_Delegate_Imp7(AssetBundleBrowser.AssetBundlePacker.GameDownloader p0, AssetBundleBrowser.AssetBundlePacker.emErrorCode p1, string p2)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                
            LuaAPI.lua_pushstring(L, p2);
            
            
            PCall(L, 3, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Target of Action&lt;int&gt;, ED_Void_I and DOSetter&lt;int&gt;.
		/// </summary>
		public void __Gen_Delegate_Imp8(int p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            // Pushes the int with xlua_pushinteger, unlike the float methods, which use
            // lua_pushnumber.
            LuaAPI.xlua_pushinteger(L, p0);
            
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Boolean callback. lua_pushboolean turns the C# bool into a Lua boolean.
		/// </summary>
		public void __Gen_Delegate_Imp9(bool p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            LuaAPI.lua_pushboolean(L, p0);
            
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		public void __Gen_Delegate_Imp10(FancyScrollView.GeneralCellDto p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Pushes two floats in order, then calls with 2 arguments and no result.
		/// </summary>
		public void __Gen_Delegate_Imp11(float p0, float p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            LuaAPI.lua_pushnumber(L, p0);
            
            LuaAPI.lua_pushnumber(L, p1);
            
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Takes a string and expects one result. The translator is fetched before the call only to
		/// convert that result.
		/// </summary>
		public UnityEngine.Event __Gen_Delegate_Imp12(string p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_pushstring(L, p0);
            
            
            // Asks for exactly 1 result, which lands in the slot the function occupied, errFunc +
            // 1.
            PCall(L, 1, 1, errFunc);
            // The result must be read before the lua_settop below, because resetting the top
            // discards it. GetObject converts the value in that slot with
            // typeof(UnityEngine.Event) as the target type.
            UnityEngine.Event __gen_ret = (UnityEngine.Event)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Event));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Ad picture callback. It pushes the info object and then the int, calls for one result,
		/// and converts that result the same way as __Gen_Delegate_Imp12.
		/// </summary>
		public UnityEngine.Event __Gen_Delegate_Imp13(MainApp.AdPicInfo p0, int p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            LuaAPI.xlua_pushinteger(L, p1);
            
            
            PCall(L, 2, 1, errFunc);
            UnityEngine.Event __gen_ret = (UnityEngine.Event)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Event));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Icon callback: one pushed argument and one UnityEngine.Event result.
		/// </summary>
		public UnityEngine.Event __Gen_Delegate_Imp14(MainApp.IconInfo p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            UnityEngine.Event __gen_ret = (UnityEngine.Event)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Event));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Banner callback, with the same shape as the icon callback above.
		/// </summary>
		public UnityEngine.Event __Gen_Delegate_Imp15(MainApp.BannerInfo p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            UnityEngine.Event __gen_ret = (UnityEngine.Event)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Event));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Target of Func&lt;bool&gt;. lua_toboolean follows Lua truthiness: nil and false give
		/// false, and every other value, including 0, gives true.
		/// </summary>
		public bool __Gen_Delegate_Imp16()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            
            PCall(L, 0, 1, errFunc);
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Pushes two ints in parameter order with xlua_pushinteger.
		/// </summary>
		public void __Gen_Delegate_Imp17(int p0, int p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            LuaAPI.xlua_pushinteger(L, p0);
            
            LuaAPI.xlua_pushinteger(L, p1);
            
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Vector3 setter target. The vector is pushed through PushUnityEngineVector3 on
		/// ObjectTranslatorExtensions.
		/// </summary>
		public void __Gen_Delegate_Imp18(UnityEngine.Vector3 p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).PushUnityEngineVector3(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Pushes the LuaTable, then the bool, and calls with 2 arguments.
		/// </summary>
		public void __Gen_Delegate_Imp19(XLua.LuaTable p0, bool p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            LuaAPI.lua_pushboolean(L, p1);
            
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Target of Func&lt;float, IPromise&gt;. The float is pushed as a number, and the single
		/// result is converted to RSG.IPromise.
		/// </summary>
		public RSG.IPromise __Gen_Delegate_Imp20(float p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_pushnumber(L, p0);
            
            
            PCall(L, 1, 1, errFunc);
            RSG.IPromise __gen_ret = (RSG.IPromise)translator.GetObject(L, errFunc + 1, typeof(RSG.IPromise));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Color variant. The Color is pushed through PushUnityEngineColor.
		/// </summary>
		public RSG.IPromise __Gen_Delegate_Imp21(UnityEngine.Color p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).PushUnityEngineColor(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            RSG.IPromise __gen_ret = (RSG.IPromise)translator.GetObject(L, errFunc + 1, typeof(RSG.IPromise));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// This Texture2D method and the AssetBundle, AudioClip and GameObject methods after it all
		/// take one argument, push it with the translator, and convert one result.
		/// </summary>
		public RSG.IPromise __Gen_Delegate_Imp22(UnityEngine.Texture2D p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            RSG.IPromise __gen_ret = (RSG.IPromise)translator.GetObject(L, errFunc + 1, typeof(RSG.IPromise));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		public RSG.IPromise __Gen_Delegate_Imp23(UnityEngine.AssetBundle p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            RSG.IPromise __gen_ret = (RSG.IPromise)translator.GetObject(L, errFunc + 1, typeof(RSG.IPromise));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		public RSG.IPromise __Gen_Delegate_Imp24(UnityEngine.AudioClip p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            RSG.IPromise __gen_ret = (RSG.IPromise)translator.GetObject(L, errFunc + 1, typeof(RSG.IPromise));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		public RSG.IPromise __Gen_Delegate_Imp25(UnityEngine.GameObject p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            RSG.IPromise __gen_ret = (RSG.IPromise)translator.GetObject(L, errFunc + 1, typeof(RSG.IPromise));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// WWW callback: one argument, no result.
		/// </summary>
		public void __Gen_Delegate_Imp26(UnityEngine.WWW p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Vector2 setter target. The vector is pushed with PushUnityEngineVector2.
		/// </summary>
		public void __Gen_Delegate_Imp27(UnityEngine.Vector2 p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).PushUnityEngineVector2(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Target of DOGetter&lt;float&gt;. lua_tonumber yields a double that is narrowed to float,
		/// so a Lua value of 0.1 comes back as 0.1f, the nearest float.
		/// </summary>
		public float __Gen_Delegate_Imp28()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            
            PCall(L, 0, 1, errFunc);
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Target of DOGetter&lt;int&gt;. xlua_tointeger reads the result slot as an int.
		/// </summary>
		public int __Gen_Delegate_Imp29()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            
            PCall(L, 0, 1, errFunc);
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Target of DOGetter&lt;Color&gt;. translator.Get fills the out value from the result
		/// slot, and this read happens before the stack is reset.
		/// </summary>
		public UnityEngine.Color __Gen_Delegate_Imp30()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            
            PCall(L, 0, 1, errFunc);
            UnityEngine.Color __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Target of DOGetter&lt;Vector2&gt;. The result is read the same way as in the Color
		/// getter.
		/// </summary>
		public UnityEngine.Vector2 __Gen_Delegate_Imp31()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            
            PCall(L, 0, 1, errFunc);
            UnityEngine.Vector2 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Target of DOGetter&lt;Vector3&gt;. The result is read the same way as in the Color
		/// getter.
		/// </summary>
		public UnityEngine.Vector3 __Gen_Delegate_Imp32()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            
            PCall(L, 0, 1, errFunc);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Target of DOSetter&lt;Color&gt;. The push matches __Gen_Delegate_Imp21, but no result is
		/// requested.
		/// </summary>
		public void __Gen_Delegate_Imp33(UnityEngine.Color p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).PushUnityEngineColor(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Watermark callback: one Texture2D argument, no result.
		/// </summary>
		public void __Gen_Delegate_Imp34(UnityEngine.Texture2D p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Reward video callback. The string is pushed first, then the int.
		/// </summary>
		public void __Gen_Delegate_Imp35(string p0, int p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            LuaAPI.lua_pushstring(L, p0);
            
            LuaAPI.xlua_pushinteger(L, p1);
            
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Uses the opposite order from the previous method, int first and then string, so the Lua
		/// function must expect that order.
		/// </summary>
		public void __Gen_Delegate_Imp36(int p0, string p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            LuaAPI.xlua_pushinteger(L, p0);
            
            LuaAPI.lua_pushstring(L, p1);
            
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Target of Action&lt;LuaTable&gt;.
		/// </summary>
		public void __Gen_Delegate_Imp37(XLua.LuaTable p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Each of the four collision-style methods pushes the LuaTable first and the Unity object
		/// second, then calls with 2 arguments.
		/// </summary>
		public void __Gen_Delegate_Imp38(XLua.LuaTable p0, UnityEngine.Collider2D p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		public void __Gen_Delegate_Imp39(XLua.LuaTable p0, UnityEngine.Collider p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		public void __Gen_Delegate_Imp40(XLua.LuaTable p0, UnityEngine.Collision2D p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		public void __Gen_Delegate_Imp41(XLua.LuaTable p0, UnityEngine.Collision p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Downloader-only callback: one argument, no result.
		/// </summary>
		public void __Gen_Delegate_Imp42(AssetBundleBrowser.AssetBundlePacker.GameDownloader p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Pushes the event value and returns the Lua result as UnityEngine.Event.
		/// </summary>
		public UnityEngine.Event __Gen_Delegate_Imp43(WJApplication.MoreGameEvent p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            if (translator is XLua.ObjectTranslatorExtensions)
            {
                (translator as XLua.ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
                
            
            PCall(L, 1, 1, errFunc);
            UnityEngine.Event __gen_ret = (UnityEngine.Event)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Event));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Shared by both application lifecycle callbacks. It takes no arguments and converts one
		/// result to UnityEngine.Event.
		/// </summary>
		public UnityEngine.Event __Gen_Delegate_Imp44()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            
            PCall(L, 0, 1, errFunc);
            UnityEngine.Event __gen_ret = (UnityEngine.Event)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Event));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Both parameters are typed object, so there is no static type to choose a translator
		/// overload by, and each one goes through PushAny.
		/// </summary>
		public void __Gen_Delegate_Imp45(object p0, object p1)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
                
            translator.PushAny(L, p1);
                
            
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// One-object variant. It calls PushAny on luaEnv.translator directly instead of through a
		/// local.
		/// </summary>
		public void __Gen_Delegate_Imp46(object p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            luaEnv.translator.PushAny(L, p0);
                
            
            PCall(L, 1, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
		}
		
		/// <summary>
		/// Returns the Lua result as a string, read with lua_tostring before the stack is reset.
		/// </summary>
		public string __Gen_Delegate_Imp47()
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            
            PCall(L, 0, 1, errFunc);
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Pushes one object and converts the single result to System.Collections.IEnumerator
		/// through GetObject.
		/// </summary>
		public System.Collections.IEnumerator __Gen_Delegate_Imp48(object p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
                
            
            PCall(L, 1, 1, errFunc);
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// Returns a LuaEnv.CustomLoader that translator.GetDelegate builds from the Lua value in
		/// the result slot.
		/// </summary>
		public LuaEnv.CustomLoader __Gen_Delegate_Imp49(object p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
                
            
            PCall(L, 1, 1, errFunc);
            LuaEnv.CustomLoader __gen_ret = translator.GetDelegate<LuaEnv.CustomLoader>(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
		
		/// <summary>
		/// The only method with a ref parameter. The string goes in as the argument, and the Lua
		/// function's second result replaces it.
		/// </summary>
		public byte[] __Gen_Delegate_Imp50(ref string p0)
		{
			
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
            LuaAPI.lua_pushstring(L, p0);
            
            
            // Requests 2 results. The first lands at errFunc + 1 and the second at errFunc + 2.
            PCall(L, 1, 2, errFunc);
            // For example, if the Lua function returns a byte string and a name, p0 becomes the
            // name and the bytes are taken from errFunc + 1. Both reads must come before
            // lua_settop.
            p0 = LuaAPI.lua_tostring(L, errFunc + 2);
            // lua_tobytes reads the first result as the byte array returned to the caller.
            byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
	}
}
