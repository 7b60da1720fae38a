/*
 * Test harness that starts statistics tracking on Start with sample ids. It sends a session event,
 * a purchase, custom events (some with empty or fewer values) and an ad click. After four seconds
 * it calls DoInit on the HCGStatHelper sub-instance.
 */
using System.Collections;
using UnityEngine;
using PRIDEVO;

public class LBStatTest : MonoBehaviour
{
    void Start()
    {
        string appId = "com.example.samplegame";
        string gameId = "com.example.samplegame";
        // The instance must be created before LBStatHelper.Instance is used below.
        LBStatHelper.CreateInstance<HCGStatHelper>();
        LBStatHelper.Instance.InitMT(appId, gameId);

        LBStatHelper.Instance.TrackPreEvent(ActionType.sessionIn.ToString(), new object []{ "" , "" });
        LBStatHelper.Instance.TrackPaurchase("10$", 100, "lb2019002010");
        
        LBStatHelper.Instance.Track("event_name", new object[] { "v1", "v2", "v3", "v4", "v5" });
        LBStatHelper.Instance.Track("event_name1", new object[] { "v1", "", "v3", "v4", "v5" });
        LBStatHelper.Instance.Track("event_name2", new object[] { "v1", "v2", "", "v4", "v5" });
        LBStatHelper.Instance.Track("event_name3", new object[] { "v1", "v2"});
        LBStatHelper.Instance.TrackADS(ADSActionType.click, ADSShowType.video, "", "1", "1", "");

        StartCoroutine(delay());
    }

    private IEnumerator delay()
    {
        yield return new WaitForSeconds(4);
        LBStatHelper.GetSubInstance<HCGStatHelper>().DoInit();
    }
}
