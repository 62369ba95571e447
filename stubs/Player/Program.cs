// The host's part (stand-in for the Unity player): builds what the first scene holds, a GameObject with the
// start component, sets the inspector values a scene would (addresses point at this machine), then runs frames;
// it is also the user's screen (Screen.Show) and hands (--input: Commands).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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
            { "KidsGame", "WelvaBex.KidsGameLaunch" },
            { "LevelEditor", "Editor.LevelEditor" },
        };

        /// <summary>Objects a scene holds that the game finds by name or type, as blank placeholders (with that component).</summary>
        static readonly Dictionary<string, (string Name, Type Type)[]> SceneObjects = new Dictionary<string, (string, Type)[]>
        {
            { "80010", new[] { ("arror", typeof(GameObject)) } },
            { "GameLaunch", new[] { ("ServerViewer", typeof(WelvaBex.Login.LoginServerViewer)) } },
        };

        static Type StartType(string scene)
        {
            var name = Scenes.Keys.FirstOrDefault(k => string.Equals(k, scene, StringComparison.OrdinalIgnoreCase));
            var typeName = name != null ? Scenes[name] : scene;
            return typeof(Cafe.Game).Assembly.GetTypes().Concat(typeof(Program).Assembly.GetTypes()).FirstOrDefault(t => t.FullName == typeName);
        }

        /// <summary>What a scene holds: a GameObject with its start component; the scene's references to its own
        /// objects (art that isn't shipped) are blank placeholders in the scene, named as the fields.</summary>
        static void Build(string scene)
        {
            var key = SceneObjects.Keys.FirstOrDefault(k => string.Equals(k, scene, StringComparison.OrdinalIgnoreCase));
            foreach (var (name, type) in key == null ? new (string, Type)[0] : SceneObjects[key])
                UnityEngine.Object.Instantiate(Resources.Load(name, type)).name = name;
            var start = StartType(scene);
            if (start == null) return;
            var first = new GameObject(scene).AddComponent(start);
            // Unlike a Unity scene, which also restores private fields marked SerializeField, the
            // parameterless GetFields() here reaches only public fields, so only a public
            // UnityEngine.Object field that is still null after AddComponent gets a placeholder.
            foreach (var field in start.GetFields().Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.GetValue(first) == null))
            {
                var o = UnityEngine.Object.Instantiate(Resources.Load(field.Name, field.FieldType));
                field.SetValue(first, o);
                o.name = field.Name;
            }
        }

        static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i].TrimStart('-')] = args[i + 1];
            string Get(string key, string fallback) { return opt.TryGetValue(key, out var v) ? v : fallback; }

            var scene = Get("scene", "GameLaunch");
            if (StartType(scene) == null)
            {
                Console.Error.WriteLine("unknown scene: " + scene);
                return 2;
            }

            Host.Inspector["Cafe.Unity.ClientGame.ServerIP"] = Get("server", "127.0.0.1");
            Host.Inspector["WelvaBex.PreLoginCtrl.Port"] = Get("port", GameDefine.ServierPort.ToString());
            Host.Inspector["WelvaBex.PreLoginCtrl.Account"] = Get("account", "player");
            Host.Inspector["WelvaBex.UpdateLaunch.PatchUrl"] = Get("patch", "http://127.0.0.1:8080/patch/game/");
            KidsGame.Client.TestServer = KidsGame.Client.Server = Get("backend", "http://127.0.0.1:8080");
            SystemInfo.deviceUniqueIdentifier = Get("device", SystemInfo.deviceUniqueIdentifier);
            var frames = int.Parse(Get("frames", "0"));
            var fps = int.Parse(Get("fps", "30"));
            var showEvery = int.Parse(Get("show-every", "0"));
            var input = Get("input", null);
            var commands = input == null ? null : new Commands(input == "-" ? Console.In : File.OpenText(input));

            var quit = false;
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit = true; };
            Host.BuildScene = Build;
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);

            var clock = Stopwatch.StartNew();
            var last = 0.0;
            for (int n = 0; (frames <= 0 || n < frames) && !quit; n++)
            {
                if (commands != null) quit = !commands.Next();
                Thread.Sleep(Math.Max(0, (int)(1000.0 / fps - (clock.Elapsed.TotalMilliseconds - last * 1000))));
                var now = clock.Elapsed.TotalSeconds;
                Host.Frame((float)(now - last));
                last = now;
                if (showEvery > 0 && Time.frameCount % showEvery == 0) Screen.Show();
            }
            Screen.Show();
            Host.Reset();
            return 0;
        }
    }
}
