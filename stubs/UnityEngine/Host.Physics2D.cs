// Stand-in for the trigger part of the engine's 2D physics step: at the fixed-update point of each
// frame, pairs of enabled 2D colliders on active objects, one of them at least a trigger, whose
// world bounds overlap get OnTriggerEnter2D, then OnTriggerStay2D, then OnTriggerExit2D once they
// no longer do (or one is disabled, deactivated or destroyed). No contacts and no simulation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static partial class Host
    {
        static readonly HashSet<(Collider2D, Collider2D)> s_Triggers2D = new HashSet<(Collider2D, Collider2D)>();

        static void StepTriggers2D()
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add(a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a));
                }
            foreach ((Collider2D, Collider2D) pair in s_Triggers2D.Except(now).ToArray())
            {
                s_Triggers2D.Remove(pair);
                SendTrigger2D("OnTriggerExit2D", pair);
            }
            foreach ((Collider2D, Collider2D) pair in now)
                SendTrigger2D(s_Triggers2D.Add(pair) ? "OnTriggerEnter2D" : "OnTriggerStay2D", pair);
        }

        static void SendTrigger2D(string message, (Collider2D, Collider2D) pair)
        {
            pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
            pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
        }
    }
}
