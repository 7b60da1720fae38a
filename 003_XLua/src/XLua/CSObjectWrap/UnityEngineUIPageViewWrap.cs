/*
 * Exposes UnityEngine.UI.PageView to Lua scripts through xLua. __Register installs fourteen
 * instance methods, eight property getters, six property setters and a constructor, and each of
 * these is a static callback that Lua calls with its arguments on the Lua stack. Every instance
 * callback finds the ObjectTranslator for the state, takes the target PageView from stack slot 1
 * and reads any further arguments from slot 2 onward. It then calls the component, pushes any
 * result and returns how many values it left for Lua. C# exceptions become Lua errors that carry
 * the exception text. None of these callbacks can be reached from Lua until __Register has run for
 * that state.
 */
using System;
using UnityEngine;
using XLua;
using UnityEngine.UI;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and no fields, so nothing carries over between calls; each
    /// callback gets its translator and target object from the Lua state it receives.
    /// </summary>
    public class UnityEngineUIPageViewWrap 
    {
		/// <summary>
		/// Registers the instance members first and the class-level members second, and each Begin
		/// call is paired with its End call in that order.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// The translator for this Lua state converts between stack values and C# objects; it
			// is looked up from the pool by the state pointer, as in every callback below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UnityEngine.UI.PageView);
			// The 14, 8 and 6 passed here equal the numbers of method, getter and setter
			// registrations that follow, so adding or removing a registration changes the matching
			// count.
			Utils.BeginObjectRegister(type, L, translator, 0, 14, 8, 6);
			
			// Each string is the member name Lua code uses. For example, pv:ShowPage(2) in colon
			// syntax reaches _m_ShowPage with pv in slot 1 and 2 in slot 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowPage", _m_ShowPage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Rebuild", _m_Rebuild);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBeginDrag", _m_OnBeginDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDrag", _m_OnDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEndDrag", _m_OnEndDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerUp", _m_OnPointerUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnScroll", _m_OnScroll);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasNextPage", _m_HasNextPage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasPrevPage", _m_HasPrevPage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "NextPage", _m_NextPage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PrevPage", _m_PrevPage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GotoPage", _m_GotoPage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerExit", _m_OnPointerExit);
			
			
			// totalPage and currentPage get getters here but no setters below, so Lua can read
			// them but has no registered way to assign them.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "totalPage", _g_get_totalPage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "currentPage", _g_get_currentPage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pageIndicator", _g_get_pageIndicator);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pageDamp", _g_get_pageDamp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dragEnableOutSide", _g_get_dragEnableOutSide);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "autoInit", _g_get_autoInit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onScrollOver", _g_get_onScrollOver);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onPageChange", _g_get_onPageChange);
            
			// A setter receives the object in slot 1 and the assigned value in slot 2, as in
			// pv.pageDamp = 0.5.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "pageIndicator", _s_set_pageIndicator);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "pageDamp", _s_set_pageDamp);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dragEnableOutSide", _s_set_dragEnableOutSide);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "autoInit", _s_set_autoInit);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onScrollOver", _s_set_onScrollOver);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onPageChange", _s_set_onPageChange);
            
            // No extra functions are supplied for instances; all five trailing arguments are null.
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // Only __CreateInstance is given for the class, and nothing is registered between this
            // call and EndClassRegister, so Lua sees no static members of PageView.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            
            
            Utils.EndClassRegister(type, L, translator);
        }
		
        
		/// <summary>
		/// Constructor callback. It accepts only the case of exactly one value on the stack,
		/// meaning no constructor arguments follow that slot, and pushes a new PageView as its
		/// single result. A call with one extra argument gives a count of 2, skips the branch and
		/// ends at the invalid-arguments error below.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
					UnityEngine.UI.PageView gen_ret = new UnityEngine.UI.PageView();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // luaL_error raises a Lua error carrying the exception text, so the C# exception
                // does not travel into the Lua runtime; the returned value only satisfies the
                // signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match and no exception was thrown, so
            // it reports a plain usage error.
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.UI.PageView constructor!");
            
        }
        
		
        /// <summary>
        /// Forwards pv:ShowPage(n). Slot 2 is read with xlua_tointeger and passed on without a type
        /// check, and nothing is returned to Lua, hence 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ShowPage(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    int page = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.ShowPage( page );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards Rebuild with a CanvasUpdate read from slot 2 through translator.Get, which
        /// fills the enum through its out parameter; no result goes back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Rebuild(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    UnityEngine.UI.CanvasUpdate executing;translator.Get(L, 2, out executing);
                    
                    gen_to_be_invoked.Rebuild( executing );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Chooses between the two Init overloads from the argument count and the Lua type of slot
        /// 2, then pushes whatever Init returns as the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    
                    
                    // The count includes the target object in slot 1, so pv:Init(5) gives 2 and
                    // pv:Init() gives 1.
                    int gen_param_count = LuaAPI.lua_gettop(L);
                    
                    // Checked first, so pv:Init(5) has a number in slot 2 and calls Init(5). A
                    // string such as pv:Init("5") fails this test and also fails the count test
                    // below, so it ends at the invalid-arguments error instead of being converted.
                    if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                    {
                        int pageCount = LuaAPI.xlua_tointeger(L, 2);
                        
                        var gen_ret = gen_to_be_invoked.Init( pageCount );
                        translator.Push(L, gen_ret);
                        
                        return 1;
                    }
                    // Only the target object is on the stack, so the parameterless overload runs.
                    if(gen_param_count == 1)
                    {
                        
                        var gen_ret = gen_to_be_invoked.Init(  );
                        translator.Push(L, gen_ret);
                        
                        return 1;
                    }
                    
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no overload matched, for example three arguments or a second argument
            // that is not a number.
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.UI.PageView.Init!");
        }
        
        
        /// <summary>
        /// Forwards a drag-start event. Slot 2 is converted with GetObject for the PointerEventData
        /// type, cast and passed to the component, and no values are returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnBeginDrag(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnBeginDrag( eventData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards a drag update in the same way; the event data from slot 2 is cast to
        /// PointerEventData before the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDrag(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnDrag( eventData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards the end of a drag with the PointerEventData taken from slot 2, returning
        /// nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnEndDrag(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnEndDrag( eventData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards a pointer release. This callback only converts and passes the event data; any
        /// handling happens inside PageView.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnPointerUp(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnPointerUp( eventData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// OnScroll names its parameter data, but it is read and forwarded the same way as
        /// eventData in the other pointer handlers.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnScroll(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    UnityEngine.EventSystems.PointerEventData data = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnScroll( data );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Pushes the result of HasNextPage as a Lua boolean and reports one result; no argument
        /// after the target is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HasNextPage(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    
                    
                        var gen_ret = gen_to_be_invoked.HasNextPage(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Works like the HasNextPage callback but calls HasPrevPage; stack slots after slot 1 are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HasPrevPage(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    
                    
                        var gen_ret = gen_to_be_invoked.HasPrevPage(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Calls NextPage with no arguments; extra Lua arguments are ignored and no values are
        /// returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_NextPage(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    
                    gen_to_be_invoked.NextPage(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Calls PrevPage. Like NextPage, it reads no arguments after the target and returns no
        /// values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PrevPage(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    
                    gen_to_be_invoked.PrevPage(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Picks a GotoPage overload from the argument count and the Lua types of slots 2 and 3,
        /// and tries the three-argument form first.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GotoPage(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    
                    
                    int gen_param_count = LuaAPI.lua_gettop(L);
                    
                    // pv:GotoPage(3, true) lands here and calls GotoPage(3, true). pv:GotoPage(3,
                    // nil) also gives a count of 3, but slot 3 is nil rather than a boolean. It
                    // fails here, fails the count check below and ends in the invalid-arguments
                    // error.
                    if(gen_param_count == 3&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN))
                    {
                        int page = LuaAPI.xlua_tointeger(L, 2);
                        bool smooth = LuaAPI.lua_toboolean(L, 3);
                        
                        gen_to_be_invoked.GotoPage( page, smooth );
                        
                        
                        
                        return 0;
                    }
                    // pv:GotoPage(3) lands here and uses the one-argument overload, which leaves
                    // the smooth choice to that overload.
                    if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                    {
                        int page = LuaAPI.xlua_tointeger(L, 2);
                        
                        gen_to_be_invoked.GotoPage( page );
                        
                        
                        
                        return 0;
                    }
                    
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other shape reaches this error, for example a string page number or a number
            // followed by a non-boolean.
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.UI.PageView.GotoPage!");
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnPointerExit(RealStatePtr L)
        {
            try {
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
                
            
                
                {
                    UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnPointerExit( eventData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Getters take the object from slot 1 and push exactly one value. The return 1 after the
        /// try is reached only on success, because the catch returns on its own.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_totalPage(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    // totalPage is pushed through xlua_pushinteger, so Lua receives it as an
                    // integer.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.totalPage);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_currentPage(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.currentPage);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// pageIndicator is an object reference, so it goes through translator.Push rather than a
        /// primitive push.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_pageIndicator(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    translator.Push(L, gen_to_be_invoked.pageIndicator);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_pageDamp(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    // pageDamp is pushed as a Lua number. Its setter narrows back to float, so a
                    // value such as 0.1 written from Lua reads back as the float nearest 0.1
                    // rather than the exact double.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.pageDamp);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_dragEnableOutSide(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    // dragEnableOutSide and autoInit map directly to Lua booleans.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.dragEnableOutSide);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_autoInit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.autoInit);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_onScrollOver(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    // Pushes the onScrollOver UnityEvent through the translator; its setter below
                    // reverses this conversion with GetObject.
                    translator.Push(L, gen_to_be_invoked.onScrollOver);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_onPageChange(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			
                    // onPageChange is pushed the same way as onScrollOver.
                    translator.Push(L, gen_to_be_invoked.onPageChange);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters read the new value from slot 2 and return 0 because an assignment gives nothing
        /// back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pageIndicator(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			    // GetObject converts slot 2 toward the PageIndicator type, and the explicit cast
			    // gives the field its declared type.
			    gen_to_be_invoked.pageIndicator = (UnityEngine.UI.PageIndicator)translator.GetObject(L, 2, typeof(UnityEngine.UI.PageIndicator));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pageDamp(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			    // lua_tonumber yields a double, which is narrowed to float here. For example, 0.35
			    // is stored as the nearest float value.
			    gen_to_be_invoked.pageDamp = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_dragEnableOutSide(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			    // lua_toboolean follows Lua truthiness. nil and false give false, while any other
			    // value gives true, including the number 0, so pv.dragEnableOutSide = 0 stores
			    // true.
			    gen_to_be_invoked.dragEnableOutSide = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_autoInit(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			    // Same truthiness rule as dragEnableOutSide, so pv.autoInit = nil stores false.
			    gen_to_be_invoked.autoInit = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_onScrollOver(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			    // The assignment replaces the whole UnityEvent, so listeners attached to the
			    // previous event object are no longer reached through this field.
			    gen_to_be_invoked.onScrollOver = (UnityEngine.Events.UnityEvent)translator.GetObject(L, 2, typeof(UnityEngine.Events.UnityEvent));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_onPageChange(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UnityEngine.UI.PageView gen_to_be_invoked = (UnityEngine.UI.PageView)translator.FastGetCSObj(L, 1);
			    // Same replacement rule as onScrollOver: onPageChange takes the event object
			    // converted from slot 2, and the previous event object is dropped from the field.
			    gen_to_be_invoked.onPageChange = (UnityEngine.Events.UnityEvent)translator.GetObject(L, 2, typeof(UnityEngine.Events.UnityEvent));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
