/*
 * Loads the game settings lazily: the first read of ScriptableObject parses the GameSetting.json
 * resource embedded in this assembly and caches the result. Later reads return that instance
 * without touching the resource again.
 */
using System;
using System.IO;
using LitJson;
using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// The game's settings, read once from the GameSetting.json shipped with the game.
    /// </summary>
    public class SettingReader : UnityEngine.ScriptableObject
    {
        public string GameName;
        public SystemLanguage Language = SystemLanguage.English;
        public bool isSingleGameApp;

        private static SettingReader setting;

        public static SettingReader ScriptableObject
        {
            get
            {
                if (setting == null)
                {
                    // A missing resource gives a null stream, which StreamReader rejects with an
                    // exception.
                    using (var reader = new StreamReader(typeof(SettingReader).Assembly.GetManifestResourceStream("GameSetting.json")))
                    {
                        var json = JsonMapper.ToObject(reader.ReadToEnd());
                        setting = CreateInstance<SettingReader>();
                        setting.GameName = (string)json["GameName"];
                        // Language must be the exact name of a SystemLanguage member, such as
                        // "English"; Enum.Parse throws on any other text.
                        setting.Language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), (string)json["Language"]);
                        setting.isSingleGameApp = (bool)json["isSingleGameApp"];
                    }
                }
                return setting;
            }
        }
    }
}
