// Stand-in for the game's server and the KidsGame HTTP backend: the command line.
using System;
using System.IO;
using System.Threading;

namespace Server
{
    static class Program
    {
        // --port N (1115, GameDefine.ServierPort) --script FILE [--http N --json FOLDER]
        static void Main(string[] args)
        {
            string Arg(string name, string value)
            {
                var i = Array.IndexOf(args, name);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : value;
            }
            var script = Arg("--script", null);
            using var server = new StandInServer(int.Parse(Arg("--port", "1115")),
                script == null ? "" : File.ReadAllText(script), Arg("--json", null), int.Parse(Arg("--http", "0")));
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
