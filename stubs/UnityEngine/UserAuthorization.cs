// Stand-in for UnityEngine.UserAuthorization: what Application asks the user for.
namespace UnityEngine
{
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }
}
