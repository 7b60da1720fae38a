using System.Collections.Generic;
using Analytics;

namespace TORVILOR
{
    /// <summary>
    /// Analytics tracker; every event goes to the stat server as "name|value|value".
    /// </summary>
    public class MagicTavernHelper
    {
        public static void Track(string eventName, params object[] values)
        {
            var parts = new List<object> { eventName };
            parts.AddRange(values);
            StatServer.Post(string.Join("|", parts));
        }
    }
}
