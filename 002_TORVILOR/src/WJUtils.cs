using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's bridge to the phone platform. Without a native plugin it answers as a device with
/// no store: no products, no permission; its events are raised by the platform only.
/// </summary>
public class WJUtils {
	public delegate void EventAppendWatermarkOver( Texture2D tex );
	public delegate void RewardVideoCallbackDelegate( string placement, int count );
	public delegate void OnActionCallbackDelegate( int action, string result );

	public static event Action<string> OnSubscription;
	public static event Action OnInterstitialStart;
	public static event Action OnInterstitialStop;
	public static event RewardVideoCallbackDelegate OnGetFreeRewardVideoStart;
	public static event RewardVideoCallbackDelegate OnGetFreeRewardVideoClose;

	// 点是否在多边形内(奇偶规则): a ray from the point along +x crosses the edges an odd number of times.
	public static bool IsPointInPoly( Vector2 point, Vector2[] poly ) {
		bool inside = false;
		for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++) {
			if ((poly[i].y > point.y) != (poly[j].y > point.y) &&
				point.x < (poly[j].x - poly[i].x) * (point.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x) {
				inside = !inside;
			}
		}
		return inside;
	}

	// 线段ab上离point最近的点, and its distance to point.
	public static void ClosestPointOnLine( Vector2 a, Vector2 b, Vector2 point, out Vector2 closest, out float distance ) {
		Vector2 ab = b - a;
		float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01( Vector2.Dot( point - a, ab ) / ab.sqrMagnitude ) : 0;
		closest = a + ab * t;
		distance = (point - closest).magnitude;
	}

	private const string DEVICE_UID_KEY = "WJUtils_DeviceUID";

	public static string GetChannelName() {
		return "";
	}

	// The unique id is made once per device as hex digits and kept.
	public static string GetDeviceUID() {
		string uid = PlayerPrefs.GetString( DEVICE_UID_KEY, "" );
		if (uid == "") {
			uid = Guid.NewGuid().ToString( "N" ).ToUpper();
			PlayerPrefs.SetString( DEVICE_UID_KEY, uid );
		}
		return uid;
	}

	public static void ShowMessageBox( string message ) {
		Debug.Log( "MessageBox: " + message );
	}

	// Each entry is a dictionary with "productID", "productPrice" and so on; no store, no products.
	public static List<object> GetProductInfoList() {
		return new List<object>();
	}

	public static void CallAction_Void( int action, string param ) {
		Debug.Log( "CallAction_Void: " + action + " " + param );
	}

	public static void RequestCameraPermission() {
	}

	public static bool CheckPermission( string permission ) {
		return false;
	}

	// Called by the platform with the subscription's expiry time in seconds.
	public static void OnSubscriptionCallback( string time ) {
		if (OnSubscription != null) {
			OnSubscription( time );
		}
	}
}
