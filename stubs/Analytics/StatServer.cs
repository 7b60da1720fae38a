// Stand-in for the analytics server the stat helpers report to: keeps every event it receives.
using System.Collections.Generic;
using UnityEngine;

namespace Analytics
{
    public static partial class StatServer
    {
        /// <summary>Events received since the last Host.Reset, as "name|value|value".</summary>
        public static readonly List<string> Events = new List<string>();

        static StatServer() { Host.OnReset += () => Events.Clear(); }

        public static void Post(string evt) { Events.Add(evt); }
    }
}
