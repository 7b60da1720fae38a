// Stand-in for the asset loader's SceneResourcesManager (AssetBundleBrowser.AssetBundlePacker):
// scenes are not read from asset bundles; the load goes to the stand-in SceneManager.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundleBrowser.AssetBundlePacker
{
    public static partial class SceneResourcesManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return SceneManager.LoadSceneAsync(sceneName, mode);
        }
    }
}
