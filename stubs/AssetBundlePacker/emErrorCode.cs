// Stand-in for the asset loader's AssetBundleBrowser.AssetBundlePacker.emErrorCode: a download's
// result.
namespace AssetBundleBrowser.AssetBundlePacker
{
    public enum emErrorCode { None }
}
