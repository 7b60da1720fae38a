/*
 * Exposes P003Scene objects to Lua through xLua. __Register binds the method name Awake and 32
 * member names to static callbacks, and adds a constructor callback on the class. Lua calls each
 * callback with its state L. The callback finds the ObjectTranslator for that state, reads the
 * target object from stack slot 1 and, for setters, the new value from slot 2. Getters push one
 * value and return 1, while setters and Awake push nothing and return 0. Any C# exception becomes
 * a Lua error that carries the exception text, so it never escapes into native code.
 */
using RealStatePtr = System.IntPtr;
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using XLua.LuaDLL;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Has only static members and keeps no fields, so each callback finds its translator and
    /// target again from the Lua state it is given. The same callbacks therefore serve any number
    /// of P003Scene objects and Lua states.
    /// </summary>
    public class P003SceneWrap
    {
        /// <summary>
        /// Registers P003Scene in two phases. The instance phase, between BeginObjectRegister and
        /// EndObjectRegister, attaches one method, 32 getters and 32 setters by name. The class
        /// phase, between BeginClassRegister and EndClassRegister, attaches the constructor. Each
        /// RegisterFunc call picks its target with METHOD_IDX, GETTER_IDX or SETTER_IDX, so every
        /// entry has to stay between the Begin and End of its own phase.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // The translator belongs to this Lua state and maps Lua values to C# objects and back.
            // The same instance is passed to both phases.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The same type object goes to all four Begin and End calls, so both phases describe
            // one type.
            System.Type type = typeof(global::P003Scene);
            // The counts 1, 32 and 32 match the one method, 32 getters and 32 setters registered
            // below. Adding or removing a RegisterFunc line in a group means changing the matching
            // count here.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 32, 32);
            
			// Registered under METHOD_IDX, so Lua calls it as obj:Awake(). The colon form passes
			// obj as the first argument, and slot 1 is where _m_Awake looks for its target.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Awake", _m_Awake);
			
			// GETTER_IDX entries run when Lua reads a key, so local b = obj.BackBtn calls
			// _g_get_BackBtn. The key strings are the exact names Lua must use, including
			// ComfirmBtn as spelled. Each key points at a callback that reads the member of the
			// same name.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DecoratableMannequin", _g_get_DecoratableMannequin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UISideBar_MannequinDecorate", _g_get_UISideBar_MannequinDecorate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MannequinPreviewScrollView", _g_get_MannequinPreviewScrollView);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BackBtn", _g_get_BackBtn);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftBtn", _g_get_LeftBtn);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RightBtn", _g_get_RightBtn);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ComfirmBtn", _g_get_ComfirmBtn);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Sprite", _g_get_Sprite);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Dress", _g_get_Dress);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Dress_s", _g_get_Dress_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Dress_DA", _g_get_Dress_DA);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Dress_DA_s", _g_get_Dress_DA_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Clothes", _g_get_Clothes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Clothes_s", _g_get_Clothes_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Pants", _g_get_Pants);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Pants_s", _g_get_Pants_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Coat", _g_get_Coat);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Coat_s", _g_get_Coat_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Shoes", _g_get_Shoes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Hair", _g_get_Hair);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Hair_s", _g_get_Hair_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Headwear", _g_get_Headwear);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Headwear_s", _g_get_Headwear_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Handwear", _g_get_Handwear);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Handwear_s", _g_get_Handwear_s);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Necklace", _g_get_Necklace);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Earring", _g_get_Earring);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Makeup", _g_get_Makeup);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurSelectedMannequinData", _g_get_CurSelectedMannequinData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DressOriginLocalPoses", _g_get_DressOriginLocalPoses);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SpriteRendererDic", _g_get_SpriteRendererDic);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DressDynamicAssets", _g_get_DressDynamicAssets);
            
			// SETTER_IDX entries run when Lua assigns a key, so obj.Dress = r calls _s_set_Dress
			// with obj in slot 1 and r in slot 2. Every name here also has a getter above, so all
			// 32 members are both readable and writable from Lua.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "DecoratableMannequin", _s_set_DecoratableMannequin);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "UISideBar_MannequinDecorate", _s_set_UISideBar_MannequinDecorate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MannequinPreviewScrollView", _s_set_MannequinPreviewScrollView);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BackBtn", _s_set_BackBtn);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LeftBtn", _s_set_LeftBtn);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RightBtn", _s_set_RightBtn);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ComfirmBtn", _s_set_ComfirmBtn);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Sprite", _s_set_Sprite);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Dress", _s_set_Dress);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Dress_s", _s_set_Dress_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Dress_DA", _s_set_Dress_DA);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Dress_DA_s", _s_set_Dress_DA_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Clothes", _s_set_Clothes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Clothes_s", _s_set_Clothes_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Pants", _s_set_Pants);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Pants_s", _s_set_Pants_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Coat", _s_set_Coat);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Coat_s", _s_set_Coat_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Shoes", _s_set_Shoes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Hair", _s_set_Hair);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Hair_s", _s_set_Hair_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Headwear", _s_set_Headwear);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Headwear_s", _s_set_Headwear_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Handwear", _s_set_Handwear);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Handwear_s", _s_set_Handwear_s);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Necklace", _s_set_Necklace);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Earring", _s_set_Earring);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Makeup", _s_set_Makeup);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurSelectedMannequinData", _s_set_CurSelectedMannequinData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DressOriginLocalPoses", _s_set_DressOriginLocalPoses);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SpriteRendererDic", _s_set_SpriteRendererDic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DressDynamicAssets", _s_set_DressDynamicAssets);
            
			// Closes the instance phase, with all of its optional handler and base-type arguments
			// left null.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Opens the class phase and sets __CreateInstance as the callback that runs when Lua
		    // calls the class itself, as in CS.P003Scene(). The static getter and setter counts
		    // are 0 because none are registered before the phase closes.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			// Ends the class phase with the same type and translator that the rest of the
			// registration used.
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Constructor callback. It builds a new P003Scene only when Lua passes no constructor
        /// arguments, then pushes it and returns 1, the number of results it left on the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			// Everything that can throw sits inside the try, so a C# exception never unwinds into
			// the native Lua caller; the catch reports it as a Lua error instead.
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Lua's call mechanism puts the called class value in slot 1. A bare
                // CS.P003Scene() therefore gives a top of 1 and takes this branch, while
                // CS.P003Scene(5) gives 2, skips the branch and reaches the invalid-arguments
                // error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    // Plain new is the only construction path here, and no value from Lua reaches
                    // the new object.
                    global::P003Scene gen_ret = new global::P003Scene();
                    // Push leaves a Lua value for the new object on top of the stack, and
                    // returning 1 tells Lua to take exactly that value as the call's result.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The message is "c# exception:" followed by the exception's ToString(), so the
                // Lua error text carries the exception type, its message and the C# stack trace.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument-count check fails. The message names P003Scene so a
            // Lua caller can tell which constructor rejected its arguments.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to P003Scene constructor!");
            
        }
        
        /// <summary>
        /// Method callback for Awake. It reads the P003Scene from slot 1, calls its Awake with no
        /// arguments, and returns 0 because nothing is pushed back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Awake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // FastGetCSObj gives the C# object behind the Lua value in slot 1. The cast throws
                // InvalidCastException if that object is of another type, and a null result makes
                // the call below throw NullReferenceException; the catch reports both.
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
            
            
                
                    // An exception thrown inside Awake itself is caught by the same handler, so
                    // Lua sees it as an ordinary error raised by obj:Awake().
                    gen_to_be_invoked.Awake(  );
                    
                    
                
                
                
                // Zero results, so a Lua statement such as x = obj:Awake() leaves x as nil.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Getter for DecoratableMannequin, which holds a Transform according to its setter. It
        /// reads slot 1 as the P003Scene, pushes the member's current value, and returns 1 after
        /// the try. Every getter below has this same shape and differs only in the member it reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DecoratableMannequin(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Slot 1 holds obj from the Lua read obj.DecoratableMannequin. A value of the
                // wrong type fails the cast, and a null result throws on the member read; either
                // way the catch turns it into a Lua error.
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                // The value is read from the object at the moment of each call, and nothing is
                // cached in this class between reads.
                translator.Push(L, gen_to_be_invoked.DecoratableMannequin);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return 1 sits after the try, so it runs only when no exception was thrown. On
            // failure the catch returns instead and Lua gets the error rather than a result.
            return 1;
        }
        
        /// <summary>
        /// Getter for UISideBar_MannequinDecorate, another Transform member. Lua must write the key
        /// with its underscore exactly as registered.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UISideBar_MannequinDecorate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UISideBar_MannequinDecorate);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for MannequinPreviewScrollView, a Transform as its setter shows. Only slot 1 is
        /// read, and any further values on the stack are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MannequinPreviewScrollView(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MannequinPreviewScrollView);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for BackBtn, which holds a UnityEngine.UI.Button according to its setter. Like
        /// the other button getters, it pushes whatever the member holds at the time of the read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BackBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BackBtn);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for LeftBtn, another Button member. It needs nothing from Lua beyond the
        /// P003Scene in slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LeftBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftBtn);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for RightBtn, a Button member read the same way as LeftBtn and BackBtn.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RightBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RightBtn);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for ComfirmBtn, keyed by that exact spelling, so a Lua read of any other spelling
        /// never reaches this callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ComfirmBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ComfirmBtn);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Sprite, which holds a SpriteRenderer according to its setter; it is the first
        /// of the SpriteRenderer members registered in this class.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Sprite(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Sprite);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Dress, a SpriteRenderer. Dress_s, Dress_DA and Dress_DA_s each have their own
        /// getter, and this one reads only Dress.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Dress(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Dress);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Dress_s, a SpriteRenderer kept apart from Dress; reading one never touches
        /// the other.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Dress_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Dress_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Dress_DA, which holds a global DynamicAsset rather than a renderer, as the
        /// cast in its setter shows.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Dress_DA(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Dress_DA);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Dress_DA_s, also a DynamicAsset, read independently of Dress_DA.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Dress_DA_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Dress_DA_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Clothes, a SpriteRenderer member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Clothes(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Clothes);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Clothes_s, the SpriteRenderer member registered beside Clothes under its own
        /// key.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Clothes_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Clothes_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Pants, a SpriteRenderer member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Pants(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Pants);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Pants_s, a separate SpriteRenderer member with its own getter and setter
        /// pair.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Pants_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Pants_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Coat, a SpriteRenderer member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Coat(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Coat);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Coat_s, a SpriteRenderer member read independently of Coat.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Coat_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Coat_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Shoes, a SpriteRenderer member. No Shoes_s key is registered, so a Lua read
        /// of that name does not reach any callback in this class.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Shoes(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Shoes);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Hair, a SpriteRenderer member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Hair(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Hair);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Hair_s, a SpriteRenderer member registered beside Hair.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Hair_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Hair_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Headwear, a SpriteRenderer member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Headwear(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Headwear);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Headwear_s, a SpriteRenderer member with its own key.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Headwear_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Headwear_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Handwear, a SpriteRenderer member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Handwear(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Handwear);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Handwear_s, a SpriteRenderer member read independently of Handwear.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Handwear_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Handwear_s);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Necklace, a SpriteRenderer member. Like Shoes, Earring and Makeup, it has no
        /// _s counterpart registered here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Necklace(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Necklace);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Earring, a SpriteRenderer member with no _s counterpart registered.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Earring(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Earring);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for Makeup, the last of the SpriteRenderer members, again with no _s counterpart.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Makeup(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Makeup);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for CurSelectedMannequinData, which holds a global MannequinData according to its
        /// setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurSelectedMannequinData(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurSelectedMannequinData);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for DressOriginLocalPoses, a Vector3 array. The whole array is pushed as a single
        /// value, so the callback returns 1 whatever the array's length, including zero.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DressOriginLocalPoses(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DressOriginLocalPoses);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for SpriteRendererDic, a Dictionary keyed by GameDataManager.EItemType whose
        /// values are SpriteRenderer arrays. The whole dictionary is pushed as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SpriteRendererDic(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SpriteRendererDic);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for DressDynamicAssets, a DynamicAsset array pushed as a single value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DressDynamicAssets(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DressDynamicAssets);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter for DecoratableMannequin. It takes the P003Scene from slot 1 and the new value
        /// from slot 2, converts the value to Transform, stores it, and returns 0 because an
        /// assignment gives nothing back to Lua. Every setter below repeats this shape with its own
        /// member and target type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DecoratableMannequin(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                // C# evaluates the right side before it stores. If GetObject or the cast throws,
                // the assignment never happens and the member keeps its old value, while Lua
                // receives the error.
                gen_to_be_invoked.DecoratableMannequin = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only after the store has completed; a failed store returns from the catch
            // instead.
            return 0;
        }
        
        /// <summary>
        /// Setter for UISideBar_MannequinDecorate. It casts slot 2 to Transform, so a value of any
        /// other type ends in a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_UISideBar_MannequinDecorate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.UISideBar_MannequinDecorate = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for MannequinPreviewScrollView, also converted to Transform. Slot 1 must be the
        /// P003Scene that receives the value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MannequinPreviewScrollView(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MannequinPreviewScrollView = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for BackBtn. The target type is UnityEngine.UI.Button, so passing another
        /// component type, such as a Transform, fails the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BackBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BackBtn = (UnityEngine.UI.Button)translator.GetObject(L, 2, typeof(UnityEngine.UI.Button));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for LeftBtn, converted to UnityEngine.UI.Button in the same way as BackBtn.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LeftBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LeftBtn = (UnityEngine.UI.Button)translator.GetObject(L, 2, typeof(UnityEngine.UI.Button));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for RightBtn, a Button assignment with the same failure rule as the other button
        /// setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RightBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.RightBtn = (UnityEngine.UI.Button)translator.GetObject(L, 2, typeof(UnityEngine.UI.Button));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for ComfirmBtn; Lua must assign through this exact spelling of the key.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ComfirmBtn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ComfirmBtn = (UnityEngine.UI.Button)translator.GetObject(L, 2, typeof(UnityEngine.UI.Button));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Sprite, converted to SpriteRenderer. This callback only performs the
        /// assignment and touches no other member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Sprite(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Sprite = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Dress, converted to SpriteRenderer; it changes Dress alone, not Dress_s or
        /// the Dress_DA members.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Dress(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Dress = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Dress_s, converted to SpriteRenderer and stored independently of Dress.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Dress_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Dress_s = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Dress_DA, converted to global DynamicAsset rather than a renderer type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Dress_DA(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Dress_DA = (global::DynamicAsset)translator.GetObject(L, 2, typeof(global::DynamicAsset));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Dress_DA_s, also converted to DynamicAsset and stored apart from Dress_DA.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Dress_DA_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Dress_DA_s = (global::DynamicAsset)translator.GetObject(L, 2, typeof(global::DynamicAsset));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Clothes, converted to SpriteRenderer. It writes only this member and does not
        /// touch SpriteRendererDic or its arrays.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Clothes(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Clothes = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Clothes_s, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Clothes_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Clothes_s = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Pants, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Pants(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Pants = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Pants_s, converted to SpriteRenderer and stored independently of Pants.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Pants_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Pants_s = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Coat, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Coat(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Coat = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Coat_s, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Coat_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Coat_s = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Shoes, converted to SpriteRenderer; it is the only Shoes key accepted for
        /// assignment.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Shoes(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Shoes = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Hair, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Hair(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Hair = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Hair_s, converted to SpriteRenderer and stored apart from Hair.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Hair_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Hair_s = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Headwear, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Headwear(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Headwear = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Headwear_s, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Headwear_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Headwear_s = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Handwear, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Handwear(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Handwear = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Handwear_s, converted to SpriteRenderer and stored apart from Handwear.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Handwear_s(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Handwear_s = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Necklace, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Necklace(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Necklace = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Earring, converted to SpriteRenderer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Earring(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Earring = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for Makeup, converted to SpriteRenderer; it is the last of the SpriteRenderer
        /// setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Makeup(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Makeup = (UnityEngine.SpriteRenderer)translator.GetObject(L, 2, typeof(UnityEngine.SpriteRenderer));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for CurSelectedMannequinData. It converts slot 2 to global MannequinData, and a
        /// value of another type fails the cast with the member unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CurSelectedMannequinData(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurSelectedMannequinData = (global::MannequinData)translator.GetObject(L, 2, typeof(global::MannequinData));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for DressOriginLocalPoses. It replaces the whole Vector3 array reference with the
        /// converted slot 2 value rather than writing single elements.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DressOriginLocalPoses(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DressOriginLocalPoses = (UnityEngine.Vector3[])translator.GetObject(L, 2, typeof(UnityEngine.Vector3[]));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for SpriteRendererDic. GetObject and the cast use the full generic type, so the
        /// value must convert to exactly a Dictionary keyed by GameDataManager.EItemType with
        /// SpriteRenderer array values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SpriteRendererDic(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.SpriteRendererDic = (System.Collections.Generic.Dictionary<global::GameDataManager.EItemType, UnityEngine.SpriteRenderer[]>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<global::GameDataManager.EItemType, UnityEngine.SpriteRenderer[]>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Setter for DressDynamicAssets. It replaces the whole DynamicAsset array with the
        /// converted slot 2 value, and a failed conversion leaves the previous array in place.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DressDynamicAssets(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                global::P003Scene gen_to_be_invoked = (global::P003Scene)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DressDynamicAssets = (global::DynamicAsset[])translator.GetObject(L, 2, typeof(global::DynamicAsset[]));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
    }
}
