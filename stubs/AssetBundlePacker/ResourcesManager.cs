// Stand-in for the asset-bundle loader's ResourcesManager: returns what the host registered
// under a path (Host.RegisterAsset).
using UnityEngine;

namespace AssetBundleBrowser.AssetBundlePacker
{
    public static partial class ResourcesManager
    {
        public static Object LoadByRelativePath(string path) { return Host.GetAsset(path); }
    }
}
