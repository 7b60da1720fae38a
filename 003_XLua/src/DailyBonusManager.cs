using System;
using System.Collections;
using System.Collections.Generic;
using TORVILOR.ANIMATION;
using TORVILOR.AUDIO;
using TORVILOR.COROUTINE;
using TORVILOR.DATA;
using TORVILOR.MODULE.DailyBonus;
using TORVILOR.UTILS;
using ScriptableObjectData;
using UnityEngine;

/// <summary>
/// DailyBonusManager.
/// </summary>
public partial class DailyBonusManager : MonoBehaviour
{
    /// <summary>
    /// Show Dialog.
    /// </summary>
    /// <param name="images">Images.</param>
    /// <param name="animImages">Animation Images.</param>
    /// <param name="animImageNumOnEachLine">Animation Image number on each line.</param>
    /// <param name="reward">Reward.</param>
    /// <param name="clickedCellCbFunc">Clicked cell callback function.</param>
    /// <param name="collectRewardCbFunc">Collect Button Click CallBack.</param>
    /// <param name="mustDisplayAnimation">If set to <c>true</c> must display animation c bool.</param>
    /// <param name="cbOnCollectRewardFinished">Callback on collect reward finished.</param>
    /// <param name="cameraRender">MainCamera.</param>
    public static DailyBonusMainScript Show(Texture2D[] images,
                                      Texture2D[] animImages,
                                      int[] animImageNumOnEachLine,
                                      string reward,
                                      Action<RectTransform> clickedCellCbFunc,
                                      Action<int, int> collectRewardCbFunc,
                                      bool mustDisplayAnimation = true,
                                      Action cbOnCollectRewardFinished = null,
                                      Camera cameraRender = null)
    {
        // Each call builds its own host object, so every dialog owns a separate manager that
        // destroys itself when closed.
        var go = new GameObject("DailyBonusManager");

        var dailyBonusManager = go.AddComponent<DailyBonusManager>();

        return dailyBonusManager.PrivateShowDialog(images,
                                                   animImages,
                                                   animImageNumOnEachLine,
                                                   reward,
                                                   clickedCellCbFunc,
                                                   collectRewardCbFunc,
                                                   mustDisplayAnimation,
                                                   cbOnCollectRewardFinished,
                                                   cameraRender);
    }

    void Awake()
    {
        // Added in Awake so the helper already exists before any close sequence runs; AddComponent
        // in Show calls Awake synchronously.
        dailyBonusCommonCoroutine = gameObject.AddComponent<DailyBonusCommonCoroutine>();
    }

    /// <summary>
    /// Private Show Dialog
    /// </summary>
    /// <param name="images">Images.</param>
    /// <param name="animImages">Animation Images.</param>
    /// <param name="animImageNumOnEachLine">Animation Image number on each line.</param>
    /// <param name="reward">Reward.</param>
    /// <param name="clickedCellCbFunc">Clicked cell callback function.</param>
    /// <param name="collectRewardCbFunc">Collect Button Click CallBack.</param>
    /// <param name="mustDisplayAnimation">If set to <c>true</c> must display animation c bool.</param>
    /// <param name="cbOnCollectRewardFinished">Callback on collect reward finished.</param>
    /// <param name="cameraRender">MainCamera.</param>
    private DailyBonusMainScript PrivateShowDialog(Texture2D[] images,
                                            Texture2D[] animImages,
                                            int[] animImageNumOnEachLine,
                                            string reward,
                                            Action<RectTransform> clickedCellCbFunc,
                                            Action<int, int> collectRewardCbFunc,
                                            bool mustDisplayAnimation,
                                            Action cbOnCollectRewardFinished = null,
                                            Camera cameraRender = null)
    {
        // Init is deferred into a coroutine, so the returned script is not initialised yet when
        // Show returns to the caller.
        StartCoroutine(
            LoadImagesTask(
                images,
                animImages,
                animImageNumOnEachLine,
                reward,
                clickedCellCbFunc,
                collectRewardCbFunc,
                mustDisplayAnimation,
                cbOnCollectRewardFinished,
                cameraRender));

        // This is returned before LoadImagesTask gets past its first yield, so callers must not
        // rely on Init having run.
        return _DailyBonusMainScript;
    }

    /// <summary>
    /// Load Images Task.
    /// </summary>
    /// <param name="images">Images.</param>
    /// <param name="animImages">Animation Images.</param>
    /// <param name="animImageNumOnEachLine">Animation Image number on each line.</param>
    /// <param name="reward">Reward.</param>
    /// <param name="clickedCellCbFunc">Clicked cell callback function.</param>
    /// <param name="collectRewardCbFunc">Collect Button Click CallBack.</param>
    /// <param name="mustDisplayAnimation">If set to <c>true</c> must display animation c bool.</param>
    /// <param name="cbOnCollectRewardFinished">Callback on collect reward finished.</param>
    /// <param name="cameraRender">MainCamera.</param>
    IEnumerator LoadImagesTask(Texture2D[] images,
                               Texture2D[] animImages,
                               int[] animImageNumOnEachLine,
                               string reward,
                               Action<RectTransform> clickedCellCbFunc,
                               Action<int, int> collectRewardCbFunc,
                               bool mustDisplayAnimation,
                               Action cbOnCollectRewardFinished,
                               Camera cameraRender = null)
    {
        // The flag is raised before the one-frame wait, so other code sees a dialog as open during
        // that frame too.
        GameplaySpecificData.HasOneDailyBonusDialogOpened = true;

        // Waits one frame before Init runs.
        yield return null;

        _DailyBonusMainScript.Init(images,
                                   animImages,
                                   animImageNumOnEachLine,
                                   reward,
                                   clickedCellCbFunc,
                                   collectRewardCbFunc,
                                   mustDisplayAnimation,
                                   cbOnCollectRewardFinished,
                                   cameraRender);

    }

    private void CloseDialog()
    {
        SoundManager.instance.PlaySoundWithName(ConstLib.Sound.SFX_CLICK);
        // The out animation and its sounds start immediately; destruction is deferred by a frame
        // in the coroutine below.
        PlayOutAnimation();
        StartCoroutine(CloseDialogCoroutine());
    }

    private void PlayOutAnimation()
    {
        // Keeps the last frame so the dialog does not snap back to its earlier pose before it is
        // destroyed.
        AnimationController.PlayAnim(transform, "Out", new AnimSetting { isKeepLastFrame = true }, 1);

        SoundManager.instance.PlaySoundWithName(ConstLib.Sound.SFX_DAILY_BONUS_DIALOG_OUT);
        SoundManager.instance.PlaySoundWithName(ConstLib.Sound.SFX_SUPER_BLAST);

        // Set on every close, regardless of how the reward was collected.
        ConditionData.Instance.DailyBonus.TimeToShowLastIntersAfterCONFIRM = true;
    }

    IEnumerator CloseDialogCoroutine()
    {
        // Waits until the end of the frame before tearing down, so the work started in the same
        // frame by PlayOutAnimation is issued first.
        yield return dailyBonusCommonCoroutine.WaitEndOfFrame();

        // Destroy only takes effect after this frame, so the following line still runs and clears
        // the flag.
        Destroy(gameObject);

        GameplaySpecificData.HasOneDailyBonusDialogOpened = false;

   }
}
