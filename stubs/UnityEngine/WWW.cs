// Stand-in for UnityEngine.WWW: a real HTTP request through System.Net.Http (POST when there is a
// body), waited on as a yield instruction.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        readonly Task m_Task;
        byte[] m_Bytes = new byte[0];

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            responseHeaders = new Dictionary<string, string>();
            m_Task = Run(url, postData, headers);
        }

        async Task Run(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                {
                    foreach (var h in headers)
                    {
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                using (HttpResponseMessage res = await s_Client.SendAsync(req).ConfigureAwait(false))
                {
                    m_Bytes = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    var hs = new Dictionary<string, string>();
                    hs["STATUS"] = "HTTP/" + res.Version + " " + (int)res.StatusCode + " " + res.ReasonPhrase;
                    foreach (var h in res.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    foreach (var h in res.Content.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    responseHeaders = hs;
                    if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public Dictionary<string, string> responseHeaders { get; private set; }
        public void Dispose() { }
    }

    public static partial class Resources
    {
        public static Object Load(string path, Type type)
        {
            Object o = Host.GetAsset(path);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static AsyncOperation UnloadUnusedAssets()
        {
            // Completes at once and frees nothing, while Unity's operation runs over later frames
            // and unloads assets no longer referenced.
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
