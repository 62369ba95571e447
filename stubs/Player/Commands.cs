// The user's hands (part of the Unity player's stand-in): commands read as lines, one applied before each
// frame: wait N, click PATH, type PATH TEXT, drag PATH TO-PATH, key KEYCODE, axis NAME X Y, show,
// native OBJECT METHOD [ARG] (a device's SendMessage), quit. PATH is as GameObject.Find takes it.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    class Commands
    {
        readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        int waiting;

        public Commands(TextReader reader)
        {
            new Thread(() =>
            {
                for (string line; (line = reader.ReadLine()) != null;) lines.Add(line);
            }) { IsBackground = true }.Start();
        }

        /// <summary>Applies the next command, if one is there and no wait runs; false on quit.</summary>
        public bool Next()
        {
            if (waiting > 0) { waiting--; return true; }
            string line;
            while (lines.TryTake(out line))
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                try { return Apply(line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries)); }
                catch (Exception e) { Console.WriteLine("  " + e.Message); return true; }
            }
            return true;
        }

        bool Apply(string[] a)
        {
            string Arg(int i) { return i < a.Length ? a[i] : ""; }
            switch (a[0])
            {
                case "wait": waiting = int.Parse(Arg(1)) - 1; break;
                case "click": Host.Click(Find(Arg(1))); break;
                case "type": Find(Arg(1)).GetComponent<InputField>().text = Arg(2); break;
                case "drag": Host.Drag(Find(Arg(1)), Find(Arg(2))); break;
                case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), Arg(1), true)); break;
                case "axis":
                    var xy = Arg(2).Split(' ');
                    ETCInput.Hold(Arg(1), float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                    break;
                case "native":
                    var rest = Arg(2).Split(new[] { ' ' }, 2);
                    Find(Arg(1)).SendMessage(rest[0], rest.Length > 1 ? rest[1] : null);
                    break;
                case "show": Screen.Show(); break;
                case "quit": return false;
                default: throw new ArgumentException("unknown command: " + a[0]);
            }
            return true;
        }

        static GameObject Find(string path)
        {
            var go = GameObject.Find(path);
            if (go == null) throw new ArgumentException("no active object " + path);
            return go;
        }
    }
}
