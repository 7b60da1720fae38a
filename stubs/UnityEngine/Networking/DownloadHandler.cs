// Stand-in for UnityEngine.Networking.DownloadHandler: the body of a UnityWebRequest's answer.
namespace UnityEngine.Networking
{
    public partial class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }
}
