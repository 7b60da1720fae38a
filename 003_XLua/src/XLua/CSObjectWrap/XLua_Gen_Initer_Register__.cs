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
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(System.DateTime), SystemDateTimeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.SceneManagement.SceneManager), UnityEngineSceneManagementSceneManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.SceneManagement.Scene), UnityEngineSceneManagementSceneWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(System.Reflection.BindingFlags), SystemReflectionBindingFlagsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Button.ButtonClickedEvent), UnityEngineUIButtonButtonClickedEventWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Events.UnityEvent), UnityEngineEventsUnityEventWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Events.UnityEventBase), UnityEngineEventsUnityEventBaseWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.CircleCollider2D), UnityEngineCircleCollider2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.SpriteRenderer), UnityEngineSpriteRendererWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Renderer), UnityEngineRendererWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Sprite), UnityEngineSpriteWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.SpriteMask), UnityEngineSpriteMaskWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Texture2D), UnityEngineTexture2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Rendering.SortingGroup), UnityEngineRenderingSortingGroupWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.CanvasGroup), UnityEngineCanvasGroupWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Canvas), UnityEngineCanvasWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.MaterialPropertyBlock), UnityEngineMaterialPropertyBlockWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.SpriteState), UnityEngineUISpriteStateWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TORVILOR.MagicTavernHelper), TORVILORMagicTavernHelperWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::TouchEventTrigger), TouchEventTriggerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::MultiFingerGesture), MultiFingerGestureWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.PageView), UnityEngineUIPageViewWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.PageIndicator), UnityEngineUIPageIndicatorWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::Paint), PaintWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::SwitchObjectByLanguage), SwitchObjectByLanguageWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::CloneObject), CloneObjectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::CamDeviceController), CamDeviceControllerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::CamDeviceController.E_CamDeviceType), CamDeviceControllerE_CamDeviceTypeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(MagneticScrollView.MagneticScrollRect), MagneticScrollViewMagneticScrollRectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(MagneticScrollView.IndexTableManager), MagneticScrollViewIndexTableManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(LeTai.Asset.TranslucentImage.TranslucentImage), LeTaiAssetTranslucentImageTranslucentImageWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(LeTai.Asset.TranslucentImage.TranslucentImageSource), LeTaiAssetTranslucentImageTranslucentImageSourceWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Coffee.UIExtensions.SoftMask), CoffeeUIExtensionsSoftMaskWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Coffee.UIExtensions.SoftMaskable), CoffeeUIExtensionsSoftMaskableWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UiParticles.UiParticles), UiParticlesUiParticlesWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::SubscriptionManager), SubscriptionManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::MTUtils), MTUtilsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DeerCSUtils), DeerCSUtilsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::GameCommonManager), GameCommonManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::SpineClothRender), SpineClothRenderWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.EmptyForRaycast), UnityEngineUIEmptyForRaycastWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(FancyScrollView.GeneralCellDto), FancyScrollViewGeneralCellDtoWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(FancyScrollView.GeneralScrollView), FancyScrollViewGeneralScrollViewWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(FancyScrollView.GeneralScrollViewCell), FancyScrollViewGeneralScrollViewCellWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(FancyScrollView.GeneralScrollViewContext), FancyScrollViewGeneralScrollViewContextWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::ForwardEvent), ForwardEventWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::Loading), LoadingWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::GameDataManager), GameDataManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DecorationData), DecorationDataWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::MovableDecorationData), MovableDecorationDataWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::MannequinData), MannequinDataWrap.__Register);
        }
        
        /// <summary>
        /// Batch 1 also registers the closed generic Dictionary&lt;string, MainApp.AppResInfo&gt;
        /// and TweenerCore&lt;string, string, StringOptions&gt;. A bridge for a closed generic type
        /// matches only those exact type arguments. A dictionary or tweener with other arguments
        /// gets no generated wrapper from these entries. UnityEngine.Object is listed here, with
        /// its extension class registered just before it. Registration order within a batch does
        /// not matter, because each entry is looked up by its own type.
        /// </summary>
        static void wrapInit1(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::Decoration), DecorationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::MovableDecoration), MovableDecorationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::Mannequin), MannequinWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DecorationTool), DecorationToolWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::NormalGuest), NormalGuestWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::StoryGuest), StoryGuestWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::CoinTab), CoinTabWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::Coin), CoinWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::CustomScrollRect), CustomScrollRectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::P001Scene), P001SceneWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::P003Scene), P003SceneWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUI), DGTweeningDOTweenModuleUIWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TMPro.TextMeshPro), TMProTextMeshProWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TMPro.TMP_Text), TMProTMP_TextWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TMPro.TextMeshProUGUI), TMProTextMeshProUGUIWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensionsTMPText), DGTweeningShortcutExtensionsTMPTextWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<string, string, DG.Tweening.Plugins.Options.StringOptions>), DGTweeningCoreTweenerCore_3_SystemStringSystemStringDGTweeningPluginsOptionsStringOptions_Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(PRIDEVO.LBStatHelper), PRIDEVOLBStatHelperWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::LuaBehaviour), LuaBehaviourWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::LuaBehaviourBase), LuaBehaviourBaseWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::LuaBehaviourMain), LuaBehaviourMainWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::Coroutine_Runner), Coroutine_RunnerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.WaitForSeconds), UnityEngineWaitForSecondsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::UnityEngineObjectExtention), UnityEngineObjectExtentionWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Object), UnityEngineObjectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::XLuaManager), XLuaManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::XLuaManagerMain), XLuaManagerMainWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(RSG.PromiseUnity), RSGPromiseUnityWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(RSG.PromiseExtensions), RSGPromiseExtensionsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(LBLibraryUnityContainerCore.ContainerCoreXLua.LuaBehaviour.LuaExtensions), LBLibraryUnityContainerCoreContainerCoreXLuaLuaBehaviourLuaExtensionsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::ConsoleLogWindow), ConsoleLogWindowWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::GameManager), GameManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(MainApp.GameStateInfo), MainAppGameStateInfoWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(MainApp.LocalGameStateInfo), MainAppLocalGameStateInfoWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(MainApp.SummaryModel), MainAppSummaryModelWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(MainApp.MainAppStateInfo), MainAppMainAppStateInfoWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::LaunchSceneScript), LaunchSceneScriptWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(MoreGame.PromoteManager), MoreGamePromoteManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::MoreGameButtonScript), MoreGameButtonScriptWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DailyBonusManager), DailyBonusManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TORVILOR.MODULE.DailyBonus.DailyBonusMainScript), LIBIIMODULEDailyBonusDailyBonusMainScriptWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.TrailRenderer), UnityEngineTrailRendererWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(ContainerCoreMain.Extensions), ContainerCoreMainExtensionsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::RedeemCodeManager), RedeemCodeManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::RedeemCodeScript), RedeemCodeScriptWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::FiveStarRateScript), FiveStarRateScriptWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::GameSettingManager), GameSettingManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::GameSettingPanelScript), GameSettingPanelScriptWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::ClaimCoinScript), ClaimCoinScriptWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::ClaimCoinManager), ClaimCoinManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, MainApp.AppResInfo>), SystemCollectionsGenericDictionary_2_SystemStringMainAppAppResInfo_Wrap.__Register);
        }
        
        /// <summary>
        /// Batch 2 registers RSG.Promise and the closed Promise&lt;AssetBundle&gt; separately. A
        /// bridge for the non-generic promise does not cover the generic one, and the reverse is
        /// also true. It also covers List&lt;int&gt; and Dictionary&lt;string, GameObject&gt;. Of
        /// their families, only those exact element types are bridged here. Value types such as
        /// Vector2, Vector3, Color, Quaternion, Rect and Bounds are listed as well, so scripts can
        /// build and read them through the generated members.
        /// </summary>
        static void wrapInit2(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(RSG.Promise), RSGPromiseWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(RSG.Promise<UnityEngine.AssetBundle>), RSGPromise_1_UnityEngineAssetBundle_Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(RSG.PromiseHelpers), RSGPromiseHelpersWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(System.Object), SystemObjectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Ray2D), UnityEngineRay2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.GameObject), UnityEngineGameObjectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Component), UnityEngineComponentWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Behaviour), UnityEngineBehaviourWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Transform), UnityEngineTransformWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Resources), UnityEngineResourcesWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.TextAsset), UnityEngineTextAssetWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Keyframe), UnityEngineKeyframeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.AnimationCurve), UnityEngineAnimationCurveWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.AnimationClip), UnityEngineAnimationClipWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), UnityEngineMonoBehaviourWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.ParticleSystem), UnityEngineParticleSystemWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.ParticleSystemRenderer), UnityEngineParticleSystemRendererWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.SkinnedMeshRenderer), UnityEngineSkinnedMeshRendererWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(System.Collections.Generic.List<int>), SystemCollectionsGenericList_1_SystemInt32_Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Debug), UnityEngineDebugWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, UnityEngine.GameObject>), SystemCollectionsGenericDictionary_2_SystemStringUnityEngineGameObject_Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.AsyncOperation), UnityEngineAsyncOperationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Random), UnityEngineRandomWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Input), UnityEngineInputWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Playables.PlayableDirector), UnityEnginePlayablesPlayableDirectorWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Playables.PlayableAsset), UnityEnginePlayablesPlayableAssetWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Playables.PlayableGraph), UnityEnginePlayablesPlayableGraphWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Playables.PlayableBinding), UnityEnginePlayablesPlayableBindingWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Playables.PlayableBehaviour), UnityEnginePlayablesPlayableBehaviourWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Video.VideoPlayer), UnityEngineVideoVideoPlayerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Bounds), UnityEngineBoundsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Color), UnityEngineColorWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.LayerMask), UnityEngineLayerMaskWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Mathf), UnityEngineMathfWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Plane), UnityEnginePlaneWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Quaternion), UnityEngineQuaternionWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Ray), UnityEngineRayWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.RaycastHit), UnityEngineRaycastHitWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Time), UnityEngineTimeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Touch), UnityEngineTouchWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.TouchPhase), UnityEngineTouchPhaseWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Vector2), UnityEngineVector2Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Vector3), UnityEngineVector3Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Vector4), UnityEngineVector4Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Camera), UnityEngineCameraWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Collider2D), UnityEngineCollider2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Collision2D), UnityEngineCollision2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.BoxCollider2D), UnityEngineBoxCollider2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Rigidbody2D), UnityEngineRigidbody2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Mesh), UnityEngineMeshWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.ContactPoint2D), UnityEngineContactPoint2DWrap.__Register);
        }
        
        /// <summary>
        /// Batch 3 holds three closed TweenerCore types: Vector3/Vector3/VectorOptions,
        /// float/float/FloatOptions and Vector3/Path/PathOptions. A tween a script gets back is
        /// bridged by its generated wrapper only when its runtime type matches one of these
        /// exactly. The enums nested in CanvasScaler get their own entries, for the reason given
        /// for batch 0.
        /// </summary>
        static void wrapInit3(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.RenderMode), UnityEngineRenderModeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.SystemLanguage), UnityEngineSystemLanguageWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.RuntimePlatform), UnityEngineRuntimePlatformWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.ScreenOrientation), UnityEngineScreenOrientationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Screen), UnityEngineScreenWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Application), UnityEngineApplicationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Animator), UnityEngineAnimatorWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Animation), UnityEngineAnimationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.AnimationState), UnityEngineAnimationStateWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.AnimationEvent), UnityEngineAnimationEventWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.RuntimeAnimatorController), UnityEngineRuntimeAnimatorControllerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Rect), UnityEngineRectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.RectTransform), UnityEngineRectTransformWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.RectOffset), UnityEngineRectOffsetWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Graphic), UnityEngineUIGraphicWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler), UnityEngineUICanvasScalerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScaleMode), UnityEngineUICanvasScalerScaleModeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScreenMatchMode), UnityEngineUICanvasScalerScreenMatchModeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.GraphicRaycaster), UnityEngineUIGraphicRaycasterWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Text), UnityEngineUITextWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.InputField), UnityEngineUIInputFieldWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Button), UnityEngineUIButtonWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Image), UnityEngineUIImageWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.RawImage), UnityEngineUIRawImageWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect), UnityEngineUIScrollRectWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Scrollbar), UnityEngineUIScrollbarWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Toggle), UnityEngineUIToggleWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.ToggleGroup), UnityEngineUIToggleGroupWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent), UnityEngineUIScrollRectScrollRectEventWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.GridLayoutGroup), UnityEngineUIGridLayoutGroupWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.ContentSizeFitter), UnityEngineUIContentSizeFitterWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.UI.Slider), UnityEngineUISliderWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.Graphics), UnityEngineGraphicsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleSprite), DGTweeningDOTweenModuleSpriteWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleAudio), DGTweeningDOTweenModuleAudioWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), DGTweeningShortcutExtensionsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Tween), DGTweeningTweenWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Tweener), DGTweeningTweenerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.DOTween), DGTweeningDOTweenWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.EaseFactory), DGTweeningEaseFactoryWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Ease), DGTweeningEaseWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.TweenExtensions), DGTweeningTweenExtensionsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Sequence), DGTweeningSequenceWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), DGTweeningTweenSettingsExtensionsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.TweenParams), DGTweeningTweenParamsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.Options.VectorOptions>), DGTweeningCoreTweenerCore_3_UnityEngineVector3UnityEngineVector3DGTweeningPluginsOptionsVectorOptions_Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>), DGTweeningCoreTweenerCore_3_SystemSingleSystemSingleDGTweeningPluginsOptionsFloatOptions_Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, DG.Tweening.Plugins.Core.PathCore.Path, DG.Tweening.Plugins.Options.PathOptions>), DGTweeningCoreTweenerCore_3_UnityEngineVector3DGTweeningPluginsCorePathCorePathDGTweeningPluginsOptionsPathOptions_Wrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.Unity.SpineAnimation), SpineUnitySpineAnimationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.Unity.SkeletonAnimation), SpineUnitySkeletonAnimationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.Unity.SkeletonMecanim), SpineUnitySkeletonMecanimWrap.__Register);
        }
        
        /// <summary>
        /// Batch 4 covers the rest of the Spine types, asset-bundle and resource managers, sound,
        /// ads and channel helpers, dynamic assets, PlayerPrefs, GC and the coroutine manager. Two
        /// entries pair an TORVILOR type with a wrap class whose name has a different prefix. Because
        /// the pairing is made explicitly here, each type is tied to the wrap class named on its
        /// line, whatever that class is called.
        /// </summary>
        static void wrapInit4(LuaEnv luaenv, ObjectTranslator translatorBase)
        {
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.Unity.SpineSlot), SpineUnitySpineSlotWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.Unity.SpineBone), SpineUnitySpineBoneWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.Slot), SpineSlotWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.SkeletonExtensions), SpineSkeletonExtensionsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(Spine.AnimationState), SpineAnimationStateWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.ResourceRequest), UnityEngineResourceRequestWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.SceneManagement.LoadSceneMode), UnityEngineSceneManagementLoadSceneModeWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.ResourcesManager), AssetBundleBrowserAssetBundlePackerResourcesManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.SceneResourcesManager), AssetBundleBrowserAssetBundlePackerSceneResourcesManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader), AssetBundleBrowserAssetBundlePackerGameDownloaderWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleManager), AssetBundleBrowserAssetBundlePackerAssetBundleManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager), AssetBundleBrowserAssetBundlePackerAssetBundleSubGameManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::WJUtils), WJUtilsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::WJSound2D), WJSound2DWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::WJApplication), WJApplicationWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TORVILOR.SettingReader), TORVILORSettingReaderWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TORVILOR.WJAdUtils), LIBIIWJAdUtilsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TORVILOR.WJChannelUtils), LIBIIWJChannelUtilsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DynamicAssetManager), DynamicAssetManagerWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DynamicAsset), DynamicAssetWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(global::DynamicAssetData), DynamicAssetDataWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(UnityEngine.PlayerPrefs), UnityEnginePlayerPrefsWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(System.GC), SystemGCWrap.__Register);
            ((ObjectTranslatorExtensions)translatorBase).DelayWrapLoader(typeof(TORVILOR.CoroutineManager), TORVILORCoroutineManagerWrap.__Register);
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
            // Batch 1 holds the game's scene, decoration, guest and coin types, plus the text,
            // promise and script-behaviour bridges. It is independent of batch 0, because every
            // entry is keyed by its own type.
            wrapInit1(luaenv, translator);
            // Batch 2 includes System.Object and the core engine object hierarchy: GameObject,
            // Component, Behaviour, Transform and MonoBehaviour. Scripts reach most other bridged
            // classes through these types.
            wrapInit2(luaenv, translator);
            // Batch 3 covers UI controls, animation, the tween library and the first Spine
            // component types. Tween entries include closed generic tweener types, so only those
            // exact type arguments are bridged.
            wrapInit3(luaenv, translator);
            // Batch 4 is the last and the shortest. A new entry can go into any batch. Putting it
            // here keeps the earlier batches unchanged.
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
