using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Tests
{
    // Runs the host frame loop from a fresh scene and collects the errors and exceptions it logs.
    static class Play
    {
        public static List<string> Run(int frames, Action scene)
        {
            Cafe.Net.Disconnect(); // an online test before may have left its client connected
            Host.Reset();
            Host.EchoLog = false;
            var errors = new List<string>();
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
