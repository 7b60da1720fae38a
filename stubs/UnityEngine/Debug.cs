// Stand-in for UnityEngine.Debug: writes to the console and keeps what was logged, so that a host
// or a test can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static partial class Debug
    {
        /// <summary>Every message logged since the last Host.Reset, with its type.</summary>
        public static readonly List<KeyValuePair<LogType, string>> Logs = new List<KeyValuePair<LogType, string>>();
        /// <summary>When false, messages are kept but not written to the console.</summary>
        public static bool WriteToConsole = true;
        public static bool isDebugBuild { get; set; }

        static Debug() { Host.OnReset += () => { lock (Logs) Logs.Clear(); }; }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (Logs) Logs.Add(new KeyValuePair<LogType, string>(type, text));
            if (WriteToConsole) Console.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception e) { Write(LogType.Exception, e); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
