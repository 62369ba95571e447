// Stand-in for the game's server and the KidsGame HTTP backend: the command line.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Server
{
    static class Program
    {
        // --port N (1115, GameDefine.ServierPort) --script FILE [--script FILE ...] [--http N --json FOLDER]
        static void Main(string[] args)
        {
            string Arg(string name, string value)
            {
                var i = Array.IndexOf(args, name);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : value;
            }
            var scripts = args.Where((a, i) => i > 0 && args[i - 1] == "--script").Select(File.ReadAllText);
            using var server = new StandInServer(int.Parse(Arg("--port", "1115")),
                string.Join("\n", scripts), Arg("--json", null), int.Parse(Arg("--http", "0")));
            Console.WriteLine("game server on 127.0.0.1:" + server.Port
                + (server.HttpPort > 0 ? ", http on http://127.0.0.1:" + server.HttpPort + "/" : ""));
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                done.Set();
            };
            done.Wait();
        }
    }
}
