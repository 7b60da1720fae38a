namespace XLua.CSObjectWrap
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Object = UnityEngine.Object;

    /// <summary>
    /// This class exists only for its static constructor and private static methods. Nothing
    /// outside can call them directly. Its only effect is registering Init with LuaEnv. Every
    /// registration line follows one pattern: the type, then its wrap class's __Register. Adding a
    /// type means adding one such line, in any batch, together with its wrap class.
    /// </summary>
    public class XLua_Gen_Initer_Register__
    {
        /// <summary>
        /// Batch 0 registers deferred loaders, each pairing a C# type with the static __Register
        /// function of its wrap class. Nothing is reflected over or built here. The function for a
        /// type runs only when a script first needs that type. The batch includes nested and enum
        /// types, such as CamDeviceController.E_CamDeviceType. Each needs its own entry, because a
        /// bridge for the outer type does not cover them. Each line casts the translator again
        /// because the parameter has the base type. Passing a translator of another type throws on
        /// the first line of the batch.
        /// </summary>
        static void wrapInit0(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.PageView), UnityEngineUIPageViewWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::CamDeviceController.E_CamDeviceType), CamDeviceControllerE_CamDeviceTypeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DecorationData), DecorationDataWrap.__Register);
        }
        
        /// <summary>
        /// Batch 1 registers the dressing scene, P003Scene, and DailyBonusManager. Registration
        /// order within a batch does not matter, because each entry is looked up by its own type.
        /// </summary>
        static void wrapInit1(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::P003Scene), P003SceneWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DailyBonusManager), DailyBonusManagerWrap.__Register);
        }
        
        /// <summary>
        /// Batch 2 registers nothing: no wrap class of its types is compiled in.
        /// </summary>
        static void wrapInit2(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
        }
        
        /// <summary>
        /// Batch 3 registers nothing: no wrap class of its types is compiled in.
        /// </summary>
        static void wrapInit3(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
        }
        
        /// <summary>
        /// Batch 4 registers nothing: no wrap class of its types is compiled in.
        /// </summary>
        static void wrapInit4(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
        }
        
        /// <summary>
        /// Init is the single entry point LuaEnv calls for this class. It registers all deferred
        /// type loaders, then the one interface bridge. Its signature must match the initer
        /// callback type accepted by AddIniter, or the constructor below will not compile. The
        /// luaenv parameter goes to each batch, but the batches only use the translator.
        /// </summary>
        static void Init(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
            // All five batches and the bridge call need the extended translator API. Casting once
            // here means that if the environment hands over a plain ObjectTranslator, Init fails
            // with an InvalidCastException before any loader is registered, rather than partway
            // through. Each batch casts again for itself, because it also accepts the base type.
            ObjectTranslatorExtensions translator = (ObjectTranslatorExtensions)translatorBase;
            // The batches run in a fixed order: 0 through 4. Each call only records a type and its
            // register function for later, so it builds no bridge. Running several batches for one
            // type therefore decides only which loader is on record for that type when it is first
            // needed, not when the bridge is built. Every type listed in any batch must also have
            // its matching Wrap class compiled in, or this file fails to build.
            wrapInit0(luaenv, translator);
            // Batch 1 holds the dressing scene and the daily bonus manager. It is independent of
            // batch 0, because every entry is keyed by its own type.
            wrapInit1(luaenv, translator);
            // Batches 2 to 4 are empty. A new entry can go into any batch.
            wrapInit2(luaenv, translator);
            wrapInit3(luaenv, translator);
            wrapInit4(luaenv, translator);
            
            // The enumerator bridge is registered after all the type loaders. Unlike those
            // loaders, it is an interface bridge creator: it lets a Lua table stand in where the
            // C# side expects System.Collections.IEnumerator, as scripted coroutines do. It covers
            // only the non-generic interface. A generic IEnumerator<T> would need its own bridge.
            translator.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
        }
        
        /// <summary>
        /// The static constructor runs once per application domain, before the first use of this
        /// type. It queues Init with LuaEnv, so every Lua environment created after that point gets
        /// the same registrations. If this class is never touched, nothing here runs and scripts
        /// see none of these bridges. Keep the constructor limited to queuing the callback. Any
        /// work placed directly in it happens once overall, not once per environment.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            // AddIniter stores the callback rather than calling it now. The registrations
            // therefore happen when an environment runs its initers, using that environment's own
            // translator. Adding the same method twice would queue two calls. Each call repeats
            // the same type-to-loader pairs.
            LuaEnv.AddIniter(Init);
        }
    }
}
