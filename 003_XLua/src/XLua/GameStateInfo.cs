using UnityEngine;

namespace MainApp
{
    /// <summary>
    /// The main app's game state and its download callbacks; scripts may stand in for them.
    /// </summary>
    public class GameStateInfo
    {
        public delegate Event OnGameStateChange(string state);
        public delegate Event DownloadAdPicCallback(AdPicInfo info, int index);
        public delegate Event DownloadIconCallback(IconInfo info);
    }

    public class LocalGameStateInfo
    {
        public delegate Event DownloadBannerCallback(BannerInfo info);
    }

    public class AdPicInfo
    {
    }

    public class IconInfo
    {
    }

    public class BannerInfo
    {
    }
}
