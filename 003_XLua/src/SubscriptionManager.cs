/*
 * Decides whether a subscription is active by comparing a stored expiry time in Unix seconds with
 * an estimate of the current time. Init subscribes to WJUtils.OnSubscription, starts fetching a
 * server time from one of two URIs chosen at random, and immediately judges validity from the
 * expiry kept in PlayerPrefs. Because the fetch is still pending then, that first check uses the
 * device clock unless an earlier fetch already filled the static time fields. MyOnSubscription
 * stores each new expiry and judges validity again.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

public class SubscriptionManager : MonoSingleton<SubscriptionManager>  {
    
    private bool m_IsVaild = false;

    private const int _ACTION_VOID_CHECK_SUBSCRIPTION = 128;

    protected override void Init()
    {
        WJUtils.OnSubscription += new System.Action<string>(MyOnSubscription);
        StartCoroutine(GetRequest(UnityEngine.Random.Range(0,10)%2 == 0 ? timeServer1 : timeServer2));
        int expireTime = PlayerPrefs.GetInt("Subscription_Expire_Time",0);
        if(this.GetServerTimeNow() < expireTime)
        {
            Debug.Log("Subscription Valid.");
            m_IsVaild = true;
        }       
        else
        {
            Debug.Log("Subscription Expired.");
            m_IsVaild = false;
        }
    }
    private static readonly string timeServer1 = "http://time1.timeserver.example/tm"; 
    private static readonly string timeServer2 = "http://time2.timeserver.example/tm"; 
    private static bool firstTimeServerTry = true;
    private static int startupTime = 0;
    private static int serverTime = 0;
    /// <summary>
    /// On a network error it retries once with the other URI; the flag is static, so only one retry
    /// happens per run. A body that is not an integer makes int.Parse throw, ending the coroutine
    /// without storing a server time.
    /// </summary>
    private IEnumerator GetRequest(string uri)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            if(webRequest.isNetworkError)
            {
                if(firstTimeServerTry)
                {
                    firstTimeServerTry = false;
                    StartCoroutine(GetRequest((uri.Equals(timeServer1) ? timeServer2 : timeServer1)));
                }
                else
                {
                    Debug.Log("Failed To Get Server Time.");
                }
            }
            else
            {
                serverTime = int.Parse(webRequest.downloadHandler.text);
                // startupTime is kept at least 1 because 0 means no server time was received.
                if(Time.time < 1.0)
                {
                    startupTime = 1;
                }
                else
                {
                    startupTime = (int)Time.time;
                }
            }
        }
    }

    /// <summary>
    /// With serverTime 1000, startupTime 5 and realtimeSinceStartup 65.5, the result is 1000 + 60 =
    /// 1060; without a server time it returns the device's UTC Unix seconds.
    /// </summary>
    private int GetServerTimeNow()
    {
        if(startupTime == 0 || serverTime == 0)
        {
            DateTime baseTime = new DateTime(1970, 1, 1,0,0,0,DateTimeKind.Utc);
            return (int)(System.DateTime.UtcNow - baseTime).TotalSeconds;
        }
        else
        {
            return serverTime+(int)(Time.realtimeSinceStartup - startupTime);
        }
    }

    private void MyOnSubscription(string time)
    {
        // Null, empty and "0" are ignored; text that fails to parse becomes 0, is not stored, and
        // marks the subscription expired.
        if(!string.IsNullOrEmpty(time) && !time.Equals("0"))
        {
            int expireTime = 0;
            try
            {
                expireTime = int.Parse(time);
            }
            catch 
            {
                expireTime = 0;
            }
            if(expireTime > 0)
            {
                PlayerPrefs.SetInt("Subscription_Expire_Time", expireTime);
            }
            Debug.Log("Subscription_Expire_Time:"+expireTime);
            if(this.GetServerTimeNow() < expireTime)
            {
                Debug.Log("Subscription Valid.");
                m_IsVaild = true;
            }
            else
            {
                Debug.Log("Subscription Expired.");
                m_IsVaild = false;
            }
            Debug.Log("ServerTimeNow:"+expireTime);
        }
        Debug.Log("MyOnSubscription:"+time);
    }
    /// <summary>
    /// 调用android and IOS的check方法的时候刷新本地缓存.
    /// </summary>
    public void CheckSubscriptionActive()
    {
        // Sends action 128 with an empty argument through WJUtils.
        WJUtils.CallAction_Void(_ACTION_VOID_CHECK_SUBSCRIPTION, "");
        Debug.Log("CheckSubscriptionActive");
    }


    public bool IsValid()
    {
        return m_IsVaild;
    }

    public System.DateTime GetExpireDataTime()
    {
        // Seconds left until expiry, negative once expired, are added to the local clock.
        int expireTime_Second =  PlayerPrefs.GetInt("Subscription_Expire_Time",0);
        int currentTime_Second = this.GetServerTimeNow();
        int addTime_Second = expireTime_Second - currentTime_Second;
        return DateTime.Now.AddSeconds(addTime_Second);     
    }
    public System.DateTime GetServerDateTimeNow()
    {
         DateTime baseTime = new DateTime(1970, 1, 1,0,0,0,DateTimeKind.Utc);
         // Adds the estimated seconds to the Unix epoch, so the result is in UTC.
         return baseTime.AddSeconds(GetServerTimeNow());
    }
}
