/*
 * Formats analytics events and posts them to the stat server. CreateInstance sets the shared
 * Instance to a new helper of the chosen subtype, and GetSubInstance casts it back, giving null
 * when Instance is another kind. InitMT should run first, since it stores the ids that subtype
 * sends such as doInit reuse.
 */
using System.Collections.Generic;
using Analytics;

namespace PRIDEVO
{
    /// <summary>
    /// Stat helper. CreateInstance makes the sub-instance of the given kind that Instance then
    /// is; every event goes to the stat server as "name|value|value".
    /// </summary>
    public class LBStatHelper
    {
        public static LBStatHelper Instance { get; private set; }

        protected string appId;
        protected string gameId;

        public static T CreateInstance<T>() where T : LBStatHelper, new()
        {
            var helper = new T();
            Instance = helper;
            return helper;
        }

        public static T GetSubInstance<T>() where T : LBStatHelper
        {
            return Instance as T;
        }

        public void InitMT(string appId, string gameId)
        {
            this.appId = appId;
            this.gameId = gameId;
            Send("initMT", appId, gameId);
        }

        public void TrackPreEvent(string action, object[] values)
        {
            Send(action, values);
        }

        public void TrackPaurchase(string price, int amount, string productId)
        {
            Send(ActionType.purchase.ToString(), price, amount, productId);
        }

        public void Track(string eventName, object[] values)
        {
            Send(eventName, values);
        }

        public void TrackADS(ADSActionType action, ADSShowType showType, string adsId, string place, string index, string extra)
        {
            Send("ads", action, showType, adsId, place, index, extra);
        }

        protected void Send(string eventName, params object[] values)
        {
            // An array passed on from Track or TrackPreEvent fills params directly, so its
            // elements become separate fields: Send("x", 1, "a") posts "x|1|a".
            var parts = new List<object> { eventName };
            parts.AddRange(values);
            // string.Join uses each value's ToString, so enums post their names and a null value
            // leaves an empty field.
            StatServer.Post(string.Join("|", parts));
        }
    }
}
