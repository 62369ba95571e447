using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // Runs the host frame loop from a fresh scene and collects the errors and exceptions it logs.
    static class Play
    {
        /// <summary>A fresh host: an earlier run's client is disconnected and its windows closed, so they stop listening.</summary>
        public static void Reset()
        {
            Cafe.Net.Disconnect();
            var ui = Object.FindObjectOfType<WelvaBex.Managers.UI.UIManager>();
            if (ui != null) ui.ClearAllWindow();
            // as in a new process, the language table is read afresh (LanguageMgr.Init adds to what it holds)
            typeof(Singleton<WelvaBex.Cfg.Language.LanguageMgr>).GetField("_singleton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Host.Reset();
        }

        /// <summary>
        /// Returns the messages logged as errors while the scene is set up and the host runs the
        /// given number of frames, 0.05 s each. An empty list means none were logged.
        /// </summary>
        public static List<string> Run(int frames, Action scene)
        {
            Reset();
            Host.EchoLog = false;
            var errors = new List<string>();
            // "rror" matches both "Error" and "error" in messages logged at any level.
            Application.LogCallback onLog = (m, s, t) => { if (t == LogType.Exception || t == LogType.Error || m.Contains("rror") || m.Contains("failed")) errors.Add(m); };
            Application.logMessageReceived += onLog;
            try
            {
                scene();
                Host.Run(frames, 0.05f);
            }
            finally { Application.logMessageReceived -= onLog; }
            return errors;
        }
    }
}
