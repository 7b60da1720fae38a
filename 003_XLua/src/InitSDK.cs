/*
 * On Start, picks AppsFlyer Init arguments from the channel name and keeps its object across scene
 * loads. Channel names other than the three listed skip Init.
 */
using UnityEngine;

public class InitSDK : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        if (WJUtils.GetChannelName() == "GOOGLE_PLAY") {
            AppsFlyerEventHelper.Init("", "YOUR_ANDROID_PACKAGE_NAME");
        } else if (WJUtils.GetChannelName() == "APP_STORE") {
            AppsFlyerEventHelper.Init("YOUR_IOS_APP_ID", "");
        } else if (WJUtils.GetChannelName() == "TOUTIAO") {
            AppsFlyerEventHelper.Init("", "YOUR_TOUTIAO_PACKAGE_NAME");
        }

        // Without this, Unity destroys the object on the next scene load.
        DontDestroyOnLoad(this.gameObject);
    }
}
