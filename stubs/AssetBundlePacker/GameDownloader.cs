// Stand-in for the asset loader's AssetBundleBrowser.AssetBundlePacker.GameDownloader: only the type
// its download callbacks name.
namespace AssetBundleBrowser.AssetBundlePacker
{
    public partial class GameDownloader
    {
    }
}
