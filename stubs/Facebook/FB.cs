// Stand-in for the Facebook SDK's Facebook.Unity.FB: never initialised here; ActivateApp does nothing.
namespace Facebook.Unity
{
    public static partial class FB
    {
        public static bool IsInitialized { get; private set; }
        public static void ActivateApp() { }
    }
}
