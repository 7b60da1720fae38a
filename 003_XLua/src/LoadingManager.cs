/*
 * Loads scenes from a lazily created, persistent manager and hands back a WaitForLoading handle. A
 * caller can yield on the handle, read its progress or use its callbacks. The coroutine makes a
 * temporary empty scene active and unloads the old scene. It then loads the new one with
 * activation held and waits on the caller's object before activating.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using AssetBundleBrowser.AssetBundlePacker;

public class WaitForLoading : CustomYieldInstruction
{
    /// <summary>
    /// A coroutine yielding this handle resumes once isLoading turns false.
    /// </summary>
    public override bool keepWaiting
    {
        get { return isLoading; }
    }

    public bool isLoading = false;
    public float progress = 0f;
    public Action<WaitForLoading> onProgress;
    public Action<WaitForLoading> onCompleted;
}

public class LoadingManager : MonoBehaviour
{
    static LoadingManager s_Instance;
    public static LoadingManager Instance
    {
        get
        {
            if (s_Instance == null)
                Load();

            return s_Instance;
        }
    }

    static void Load()
    {
        var go = new GameObject("[LoadingManager]");
        s_Instance = go.AddComponent<LoadingManager>();

        DontDestroyOnLoad(go);
    }

    IEnumerator ProcessCo(WaitForLoading waitForLoading, AsyncOperation asyncOperation)
    {
        // The predicate runs each frame, so progress and onProgress update until the load is done.
        yield return new WaitUntil(() =>
        {
            waitForLoading.progress = asyncOperation.progress;
            waitForLoading.onProgress?.Invoke(waitForLoading);
            return asyncOperation.isDone;
        });
    }

    IEnumerator LoadSceneCo(WaitForLoading waitForLoading, string sceneName, object yeildedWaitObject = null)
    {
        // StartCoroutine runs this part at once, so isLoading is already true when LoadScene
        // returns the handle.
        waitForLoading.isLoading = true;
        waitForLoading.progress = 0;
        var originalScene = SceneManager.GetActiveScene();
        // A temporary scene becomes active first so the original can be unloaded; its name
        // includes the frame count, for example "[LoadingTemporary1234]".
        SceneManager.SetActiveScene(SceneManager.CreateScene(string.Format("[{0}{1:D}]", "LoadingTemporary", Time.frameCount)));
        yield return SceneManager.UnloadSceneAsync(originalScene);
        var asyncOperation = SceneResourcesManager.LoadSceneAsync(sceneName);
        // With activation held, Unity's load progress stops at 0.9 until activation is allowed.
        asyncOperation.allowSceneActivation = false;
        StartCoroutine(ProcessCo(waitForLoading, asyncOperation));
        // The caller's object, such as a coroutine or yield instruction, delays activation; null
        // waits a single frame.
        yield return yeildedWaitObject;
        asyncOperation.allowSceneActivation = true;
        yield return new WaitUntil(() => { return asyncOperation.isDone; });
        waitForLoading.isLoading = false;
        waitForLoading.progress = 1;
        waitForLoading.onCompleted?.Invoke(waitForLoading);
    }

    public WaitForLoading LoadScene(string sceneName, object yeildedWaitObject = null)
    {
        WaitForLoading waitForLoading = new WaitForLoading();
        StartCoroutine(LoadSceneCo(waitForLoading, sceneName, yeildedWaitObject));
        return waitForLoading;
    }
}
