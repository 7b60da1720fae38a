// Stand-in for UnityEngine.Application: the values a host sets (data path, version, platform,
// language).
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static partial class Application
    {
        static string s_PersistentDataPath;
        /// <summary>Where PlayerPrefs and saved files live; a host or a test may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get { return s_PersistentDataPath ?? (s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent")); }
            set { s_PersistentDataPath = value; }
        }
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string version { get; set; } = "1.0";
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get; set; }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
    }
}
