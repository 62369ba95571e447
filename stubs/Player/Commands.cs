// The user's hands (part of the Unity player's stand-in): commands read as lines, one applied before each
// frame: wait N, click PATH, type PATH TEXT, drag PATH TO-PATH (over Host.DragFrames frames; an end PATH@X,Y is a
// point X,Y from the object's), key KEYCODE, axis NAME X Y, show,
// native OBJECT METHOD [ARG] (a device's SendMessage), quit. PATH is as GameObject.Find takes it (NAME#N: the N-th
// child of that name); a PATH or TEXT with spaces is written in double quotes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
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
                try { return Apply(Split(line)); }
                catch (Exception e) { Console.WriteLine("  " + e.Message); return true; }
            }
            return true;
        }

        bool Apply(string[] a)
        {
            string Arg(int i) { return i < a.Length ? a[i] : ""; }
            string Rest(int i) { return string.Join(" ", a, Math.Min(i, a.Length), Math.Max(0, a.Length - i)); }
            switch (a[0])
            {
                case "wait": waiting = int.Parse(Arg(1)) - 1; break;
                case "click": Host.Click(Find(Arg(1))); break;
                case "type": Find(Arg(1)).GetComponent<InputField>().text = Rest(2); break;
                case "drag":
                    Host.Drag(Find(PathOf(Arg(1))), Find(PathOf(Arg(2))), At(Arg(1)), At(Arg(2)));
                    waiting = Host.DragFrames - 1;
                    break;
                case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), Arg(1), true)); break;
                case "axis":
                    ETCInput.Hold(Arg(1), float.Parse(Arg(2), CultureInfo.InvariantCulture), float.Parse(Arg(3), CultureInfo.InvariantCulture));
                    break;
                case "native": Find(Arg(1)).SendMessage(Arg(2), a.Length > 3 ? Rest(3) : null); break;
                case "show": Screen.Show(); break;
                case "quit": return false;
                default: throw new ArgumentException("unknown command: " + a[0]);
            }
            return true;
        }

        /// <summary>Words of a line; one in double quotes may hold spaces.</summary>
        static string[] Split(string line)
        {
            var words = new List<string>();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|\\S+"))
                words.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Value);
            return words.ToArray();
        }

        // A drag's end PATH@X,Y is the point X,Y screen units from the object's own.
        static string PathOf(string end) { var at = end.LastIndexOf('@'); return at < 0 ? end : end.Substring(0, at); }

        static Vector2 At(string end)
        {
            var xy = end.Substring(PathOf(end).Length).TrimStart('@').Split(',');
            return xy.Length < 2 ? Vector2.zero : new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
        }

        // A segment NAME#N is the N-th active child of that name (the items of a list are clones of one name).
        static GameObject Find(string path)
        {
            var at = path.IndexOf('#');
            var cut = at < 0 ? path.Length : path.LastIndexOf('/', at);
            var go = GameObject.Find(path.Substring(0, cut));
            foreach (var part in path.Substring(cut).Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                var n = part.Split('#');
                go = go?.transform.Cast<Transform>().Where(c => c.gameObject.activeInHierarchy && c.name == n[0])
                    .Skip(n.Length > 1 ? int.Parse(n[1]) - 1 : 0).Select(c => c.gameObject).FirstOrDefault();
            }
            if (go == null) throw new ArgumentException("no active object " + path);
            return go;
        }
    }
}
