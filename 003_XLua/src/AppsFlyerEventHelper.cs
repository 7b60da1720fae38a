/*
 * Static analytics entry points keyed by event name. The name-only TrackEvent forwards to the
 * dictionary overload with an empty dictionary, so callers without parameters need not build one.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyerEventHelper {
    public const string AF_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

    public static void Init(string iosAppId, string androidPackageName) {
    }

    //不带参数的事件
    public static void TrackEvent(string eventName) {
        // A new dictionary is made on each call, so no instance is shared between events.
        TrackEvent(eventName, new Dictionary<string, string>());
    }

    //带参数的事件
    public static void TrackEvent(string eventName, Dictionary<string, string> parameters) {
    }

    //玩家升级
    public static void TrackLevelAchievedEvent(int level) {
    }

    //玩家完成教学
    public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName) {
    }

    public static void StopTracking() {
    }
}
