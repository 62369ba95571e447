using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Cafe;
using Server;
using UnityEngine;

namespace Game.Tests
{
    // The client as the first scene starts it, against the server stand-in over loopback.
    static class Online
    {
        /// <summary>The game's own log (Cafe.Log) since the last Start.</summary>
        public static readonly System.Collections.Generic.List<string> Log = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The hooks are added once per process. Both callbacks lock Log, since Unity may report
        /// messages from other threads.
        /// </summary>
        static Online()
        {
            Cafe.Log.AppendDelegateAll(line => { lock (Log) Log.Add(line); });
            Application.logMessageReceived += (m, stack, type) => { lock (Log) Log.Add("[" + type + "] " + m); };
        }

        /// <summary>The repository's folder, found up from the tests' build.</summary>
        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs/Server/scripts"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        /// <summary>A server stand-in's script of stubs/Server/scripts.</summary>
        public static string Script(string name) { return File.ReadAllText(Path.Combine(Root, "stubs/Server/scripts", name)); }

        public static string LoginScript { get { return Script("login.txt"); } }

        /// <summary>An object of a window by its path under the window's root ("2_2_7/Top/head": ResId 2,2,7).</summary>
        public static GameObject At(string path) { return GameObject.Find("Singleton_UIManager/UIRoot/Normal/0_0_ResId: " + path); }

        public static StandInServer Start(string script, string account = "tester", Type launch = null)
        {
            Play.Reset();
            Host.EchoLog = false;
            lock (Log) Log.Clear();
            var server = new StandInServer(0, script);
            // These Inspector values must be set before the launch component is added, since
            // AddComponent starts it at once.
            Host.Inspector["Cafe.Unity.ClientGame.ServerIP"] = "127.0.0.1";
            Host.Inspector["WelvaBex.PreLoginCtrl.Port"] = server.Port;
            Host.Inspector["WelvaBex.PreLoginCtrl.Account"] = account;
            new GameObject("Launch").AddComponent(launch ?? typeof(WelvaBex.GameLaunch));
            return server;
        }

        /// <summary>Logs in with the stand-in's login script (plus extra rules) and runs until the world is entered.</summary>
        public static StandInServer InWorld(string extra = "")
        {
            var server = Start(LoginScript + "\n" + extra);
            if (!Until(() => Client.Current != null && Client.Current.InState("World"))) throw new TimeoutException("world not entered:\n" + string.Join("\n", server.Lines) + "\n" + string.Join("\n", Log));
            return server;
        }

        /// <summary>A little-endian packet body: uint/int/ushort/short/byte/ulong/long/float values,
        /// a string as ("text", width) NUL-padded UTF-8.</summary>
        public static byte[] Body(params object[] values)
        {
            var bytes = new System.Collections.Generic.List<byte>();
            foreach (var v in values)
            {
                switch (v)
                {
                    case byte b: bytes.Add(b); break;
                    // Longer text than width bytes makes CopyTo throw. Width counts UTF-8 bytes,
                    // so a Chinese character takes 3.
                    case (string text, int width): var t = new byte[width]; System.Text.Encoding.UTF8.GetBytes(text).CopyTo(t, 0); bytes.AddRange(t); break;
                    // This picks the BitConverter.GetBytes overload for the exact runtime type.
                    // Byte is special-cased above because GetBytes has no byte overload. Body(2u,
                    // 7u, 1u) gives 12 bytes: 02 00 00 00 07 00 00 00 01 00 00 00.
                    default: bytes.AddRange((byte[])typeof(BitConverter).GetMethod("GetBytes", new[] { v.GetType() }).Invoke(null, new[] { v })); break;
                }
            }
            return bytes.ToArray();
        }

        /// <summary>Runs frames in real time until the condition holds; false after the timeout.</summary>
        public static bool Until(Func<bool> condition, double seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            var last = 0.0;
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                Thread.Sleep(10);
                var now = clock.Elapsed.TotalSeconds;
                // Each frame gets the real time elapsed since the last one. The condition is only
                // checked after a frame, so at least one frame always runs; with seconds ≤ 0, none
                // runs and the result is false.
                Host.Frame((float)(now - last));
                last = now;
                if (condition()) return true;
            }
            return false;
        }
    }
}
