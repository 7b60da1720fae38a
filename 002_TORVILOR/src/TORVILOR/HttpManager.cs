/*
 * Queues HTTP POST requests and runs them one at a time through Unity's WWW, on a hidden
 * GameObject that is kept across scene loads and created on first use. Sessions sit in a static
 * list. Each Update removes finished killed sessions and starts a coroutine for the head session
 * if it is still waiting. The coroutine builds the body with DataConvertor, posts to HTTP_HOST_IP
 * plus the package's MessageAPI, fills the linked receive package and calls back. An optional
 * IHttpResponser can veto the post or either callback. Killing only sets a flag, which the
 * coroutine checks before sending and after the response.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace TORVILOR
{
    public class HttpManager : MonoBehaviour
    {
        static public Dictionary<string, string> HTTPHeader = null;
        static public string HTTP_HOST_IP = "127.0.0.1";
        static public IHttpDataConvertor DataConvertor = null;
        static public IHttpResponser HttpResponser = null;

        private static HttpManager HttpManagerInstance = null;
        private static List<HttpSession> HttpSessions = new List<HttpSession>();
        /// <summary>
        /// Flags every queued session whose API string matches. A request already in flight still
        /// finishes, but its callbacks are skipped.
        /// </summary>
        public static void KillSession(string netMsg)
        {
            foreach (HttpSession ses in HttpSessions)
            {
                if(ses.SendPackage.MessageAPI == netMsg)
                {
                    ses.IsKilled = true;
                }
            }
        }
        public static void KillAllSession()
        {
            foreach (HttpSession ses in HttpSessions)
            {
                ses.IsKilled = true;
            }
        }
        public static void POST(
            HttpSendPackage sendPackage, HttpSession.EventResponseSuccessed onResponseSuccessed = null, HttpSession.EventResponseFailed onResponseFailed = null)
        {
            // The first POST creates the instance, and its Awake names, hides and preserves the
            // object.
            if (HttpManagerInstance == null)
            {
                GameObject go = new GameObject();
                HttpManagerInstance = go.AddComponent <HttpManager>();
            }
            HttpManagerInstance.Post(sendPackage, onResponseSuccessed, onResponseFailed);
        }
        void Awake()
        {
            this.gameObject.name = "_torvilor_http_request";
            this.gameObject.hideFlags = HideFlags.NotEditable;
            DontDestroyOnLoad(this.gameObject);
            SendMessage("OnNotifyInitialize");
        }
        public void Post(HttpSendPackage package, 
            HttpSession.EventResponseSuccessed onResponseSuccessed, HttpSession.EventResponseFailed onResponseFailed)
        {
            // With no responser every post is queued. A responser that returns BREAK drops the
            // post, and no callback runs.
            if (HttpResponser == null || HttpResponser.OnNotifyBeforePost(package) == IHttpResponser.HttpResponseResult.CONTINUE)
                HttpSessions.Add(
                new HttpSession(package, 
                    onResponseSuccessed, onResponseFailed));
        }
        IEnumerator WWWRequest(HttpSession session)
        {
            // The session is already Processing, so Update will not remove it during this wait.
            yield return new WaitForFixedUpdate();
            // Without a convertor the session is ended and no callback runs.
            if (DataConvertor == null)
            {
                Debug.LogError("请在HttpManager中配置一个数据转化器");
                session.IsKilled = true;
                session.State = HttpSession.SessionState.Completed;
                yield break;
            }
            if (session.IsKilled)
            {
                session.State = HttpSession.SessionState.Completed;
                yield break;
            }
            //设置网络参数
            string url = HTTP_HOST_IP + session.SendPackage.MessageAPI;
            byte[] payload = DataConvertor.ConvertSendNetDataToBytes(session.SendPackage, HTTPHeader);
            WWW www = new WWW(url, payload, HTTPHeader);
            yield return www;
            // Checked again because KillSession may have run while the request was pending.
            if (session.IsKilled)
            {
                www.Dispose();
                session.State = HttpSession.SessionState.Completed;
                yield break;
            }
            if (www.error != null)
            {
                // The failure callback runs unless a responser returns BREAK. Either way the
                // session ends.
                if (HttpResponser == null || HttpResponser.OnNotifyResponseFailed(www.error, session.SendPackage) == IHttpResponser.HttpResponseResult.CONTINUE)
                {
                    if (session != null && session.OnResponseFailed != null)
                    {
                        session.OnResponseFailed.Invoke(www.error);
                    }
                }
                www.Dispose();
                session.IsKilled = true;
                session.State = HttpSession.SessionState.Completed;
                yield break;
            }
            // Fills the object that RelevantRevPackage returns. The success callback reads the
            // property again, so it only sees the filled data if the property returns the same
            // instance.
            DataConvertor.FillRevNetData(session.SendPackage.RelevantRevPackage, www.text, www.responseHeaders);
            www.Dispose();

            if (HttpResponser == null || HttpResponser.OnNotifyResponseSucceed(session) == IHttpResponser.HttpResponseResult.CONTINUE)
            {
                if (session != null && session.OnResponseSuccessed != null)
                {
                    session.OnResponseSuccessed.Invoke(session.SendPackage.RelevantRevPackage);
                }
            }
            session.IsKilled = true;
            session.State = HttpSession.SessionState.Completed;
        }

        void Update() 
        {
            // Stepping i back after RemoveAt keeps the next element from being skipped. Killed
            // sessions still in Processing stay in the list until their coroutine completes them.
            for(int i = 0; i < HttpSessions.Count; i ++)
            {
                HttpSession session = HttpSessions[i];
                if(session.IsKilled && session.State != HttpSession.SessionState.Processing)
                {
                    HttpSessions.RemoveAt(i);
                    i--;
                }
            }
            // Only the head is started, and only from Wait, so at most one request runs. Every
            // path that completes a session also kills it, so the next waiting session starts one
            // Update after removal.
            if (HttpSessions.Count > 0 &&
                HttpSessions[0].State == HttpSession.SessionState.Wait)
            {
                HttpSessions[0].State = HttpSession.SessionState.Processing;
                StartCoroutine(WWWRequest(HttpSessions[0]));
            }
        }

    }

}
