/*
 * Static shortcut that passes scene loads to LoadingManager, which is created on first use.
 */
using UnityEngine.SceneManagement;

public static class Loading
{
    public static WaitForLoading LoadScene(string sceneName, object yeildedWaitObject = null)
    {
        return LoadingManager.Instance.LoadScene(sceneName, yeildedWaitObject);
    }
}
