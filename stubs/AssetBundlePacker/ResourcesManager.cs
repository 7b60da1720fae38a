// Stand-in for the asset-bundle loader's ResourcesManager: returns what the host registered
// under a path (Host.RegisterAsset).
using System;
using RSG;
using UnityEngine;
using Object = UnityEngine.Object;

namespace AssetBundleBrowser.AssetBundlePacker
{
    public static partial class ResourcesManager
    {
        public static Object LoadByRelativePath(string path) { return Host.GetAsset(path); }

        /// <summary>Resolves with the asset registered under the path, or rejects when there is none of that type.</summary>
        public static IPromise<Object> LoadByRelativePathPromise(Type type, string path, Action<float> onProgress = null)
        {
            Promise<Object> promise = new Promise<Object>();
            Object asset = Host.GetAsset(path);
            if (asset != null && type.IsInstanceOfType(asset)) promise.Resolve(asset);
            else promise.Reject(new Exception("No " + type.Name + " at " + path));
            return promise;
        }
    }
}
