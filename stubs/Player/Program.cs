// The host's part (stand-in for the Unity player): builds what the first scene holds, a GameObject with the
// start component, sets the inspector values a scene would (addresses point at this machine), then runs frames.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace Player
{
    static class Program
    {
        static readonly Dictionary<string, string> Scenes = new Dictionary<string, string>
        {
            { "GameLaunch", "WelvaBex.GameLaunch" },
            { "SinglePlay", "Cafe.Unity.SinglePlay" },
            { "DebugLaunch", "WelvaBex.DebugLaunch" },
            { "UpdateLaunch", "WelvaBex.UpdateLaunch" },
            { "MoviePlay", "MoviePlay" },
        };

        static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i].TrimStart('-')] = args[i + 1];
            string Get(string key, string fallback) { return opt.TryGetValue(key, out var v) ? v : fallback; }

            var scene = Get("scene", "GameLaunch");
            var typeName = Scenes.TryGetValue(scene, out var known) ? known : scene;
            var start = typeof(Cafe.Game).Assembly.GetTypes().FirstOrDefault(t => t.FullName == typeName);
            if (start == null)
            {
                Console.Error.WriteLine("unknown scene: " + scene);
                return 2;
            }

            Host.Inspector["Cafe.Unity.ClientGame.ServerIP"] = Get("server", "127.0.0.1");
            Host.Inspector["WelvaBex.PreLoginCtrl.Port"] = Get("port", "7000");
            Host.Inspector["WelvaBex.PreLoginCtrl.Account"] = Get("account", "player");
            Host.Inspector["WelvaBex.UpdateLaunch.PatchUrl"] = Get("patch", "http://127.0.0.1:8080/patch/game/");
            var frames = int.Parse(Get("frames", "0"));
            var fps = int.Parse(Get("fps", "30"));

            var quit = false;
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit = true; };
            new GameObject(scene).AddComponent(start);

            var clock = Stopwatch.StartNew();
            var last = 0.0;
            for (int n = 0; (frames <= 0 || n < frames) && !quit && !Host.QuitRequested; n++)
            {
                Thread.Sleep(Math.Max(0, (int)(1000.0 / fps - (clock.Elapsed.TotalMilliseconds - last * 1000))));
                var now = clock.Elapsed.TotalSeconds;
                Host.Frame((float)(now - last));
                last = now;
            }
            Host.Reset();
            return 0;
        }
    }
}
