/*
 * Base class for the tests: each instance resets Host and points Application.persistentDataPath at
 * a new temp folder, then resets again and deletes that folder on Dispose. It also offers log
 * lookup and frame stepping with a timeout.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from a reset world and a PlayerPrefs folder of its own.</summary>
    public abstract class World : IDisposable
    {
        protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        protected World()
        {
            Host.Reset();
            Application.persistentDataPath = DataDir;
        }

        public virtual void Dispose()
        {
            Host.Reset();
            if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
        }

        protected static bool Logged(LogType type, string part)
        {
            // An empty part matches every entry of the given type.
            lock (Debug.Logs) return Debug.Logs.Exists(l => l.Key == type && l.Value.Contains(part));
        }

        /// <summary>Steps frames until the condition holds or the wall-clock timeout passes.</summary>
        protected static bool StepUntil(Func<bool> done, int timeoutMs = 5000)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            // The condition is checked before each step, so one that already holds returns at once
            // without stepping.
            while (!done())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) return false;
                Host.Step();
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }
    }
}
