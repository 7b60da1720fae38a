/*
 * Holds one queued POST: the package, the success and failure callbacks, and two flags read by
 * HttpManager. State goes from Wait to Processing to Completed. IsKilled marks the session for
 * removal and makes a pending request skip its callbacks.
 */
using UnityEngine;

namespace TORVILOR
{
    public class HttpSession
    {
        public enum SessionState
        {
            Wait,
            Processing,
            Completed,
        }
        public delegate void EventResponseSuccessed(HttpRevPackage revPackge);
        public delegate void EventResponseFailed(string error);
        public EventResponseSuccessed OnResponseSuccessed = null;
        public EventResponseFailed OnResponseFailed = null;
        public HttpSendPackage SendPackage;
        public bool    IsKilled = false;
        public SessionState State = SessionState.Wait;
        public HttpSession(HttpSendPackage sendPackage, EventResponseSuccessed successed, EventResponseFailed failed)
        {
            OnResponseSuccessed = successed;
            OnResponseFailed = failed;
            SendPackage = sendPackage;
        }
    }
}
