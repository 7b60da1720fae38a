using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// Language chosen by the store channel: the Chinese channel shows Chinese, the others English.
    /// </summary>
    public class WJChannelUtils
    {
        public static SystemLanguage GetLanguageByChannel()
        {
            if (WJUtils.GetChannelName() == "TOUTIAO")
            {
                return SystemLanguage.Chinese;
            }
            return SystemLanguage.English;
        }
    }
}
