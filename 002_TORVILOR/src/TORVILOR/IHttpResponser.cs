/*
 * Hooks that HttpManager calls before queuing a post and after success or failure. BREAK drops the
 * post or suppresses the caller's callback. CONTINUE lets it proceed.
 */
using UnityEngine;
namespace TORVILOR
{
    public abstract class IHttpResponser
    {
        public enum HttpResponseResult
        {
            BREAK,
            CONTINUE,
        }
        public abstract HttpResponseResult OnNotifyBeforePost(HttpSendPackage sendPackage);
        public abstract HttpResponseResult OnNotifyResponseSucceed(HttpSession session);
        public abstract HttpResponseResult OnNotifyResponseFailed(string e, HttpSendPackage sendPackage);
    }
}
