// Stand-in for UnityEngine.Application's user authorization: nobody is asked; the answers are
// what the host set with SetUserAuthorization (none granted at first).
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Application
    {
        static readonly HashSet<UserAuthorization> s_Granted = new HashSet<UserAuthorization>();
        static bool s_HookedReset;

        /// <summary>Host side: whether the user grants this.</summary>
        public static void SetUserAuthorization(UserAuthorization mode, bool granted)
        {
            if (!s_HookedReset) { s_HookedReset = true; Host.OnReset += () => s_Granted.Clear(); }
            if (granted) s_Granted.Add(mode); else s_Granted.Remove(mode);
        }

        public static bool HasUserAuthorization(UserAuthorization mode) { return s_Granted.Contains(mode); }

        /// <summary>Done at once, with the host's answer.</summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
