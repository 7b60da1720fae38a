/*
 * Facebook counterpart of the static tracking helpers, taking parameter values as objects.
 * InitCallback calls FB.ActivateApp only once the SDK reports itself initialized; otherwise it
 * only logs the failure.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookEventHelper : MonoBehaviour {
    private static bool facebookInitCalled = false;

    // Start is called before the first frame update
    void Start() {
    }

    public static void TrackAppActivateEvent() {
    }

    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            Debug.Log("Success to Initialize the Facebook SDK");
            // This call is reached only on the initialized branch, so activation never runs before
            // the SDK is ready.
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    public static void TrackEvent(string eventName) {
        TrackEvent(eventName, new Dictionary<string, object>());
    }

    public static void TrackEvent(string eventName, Dictionary<string, object> parameters) {
    }

    public static void TrackLevelAchievedEvent(int level) {
    }

    public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName) {
    }

    public static void TrackPurchaseEvent(float revenue, string currency, string skuId, string skuName) {
    }
}
