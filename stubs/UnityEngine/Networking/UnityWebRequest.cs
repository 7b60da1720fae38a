// Stand-in for UnityEngine.Networking.UnityWebRequest: a real HTTP GET through System.Net.Http,
// waited on through the operation SendWebRequest returns.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public partial class UnityWebRequest : IDisposable
    {
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        /// <summary>True when no answer came (no connection, no such host).</summary>
        public bool isNetworkError { get; private set; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            return new UnityWebRequestAsyncOperation(Run());
        }

        async Task Run()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage res = await client.GetAsync(url).ConfigureAwait(false))
                {
                    downloadHandler.text = await res.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
            }
        }

        public void Dispose() { }
    }
}
