// Stand-in for the game's server and the KidsGame HTTP backend: answers only what its script and JSON folder say.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cafe.NetPacket;

namespace Server
{
    public class StandInServer : IDisposable
    {
        // Trigger: On (an id name or "connect") or After (seconds); action: send Id+Body, or close when Body is null.
        class Rule
        {
            public string On;
            public byte[] Prefix = new byte[0];
            public double After = -1;
            public uint Id;
            public byte[] Body;
        }

        readonly List<Rule> rules = new List<Rule>();
        readonly List<string> lines = new List<string>();
        readonly List<(string Id, byte[] Body)> frames = new List<(string Id, byte[] Body)>();
        readonly Dictionary<string, int> taken = new Dictionary<string, int>();
        readonly List<TcpClient> clients = new List<TcpClient>();
        readonly CancellationTokenSource stop = new CancellationTokenSource();
        readonly TcpListener listener;
        readonly HttpListener http;
        readonly string json;

        public int Port { get; }
        public int HttpPort { get; }

        // port 0 picks a free port; the HTTP backend runs when jsonFolder is given.
        public StandInServer(int port, string script, string jsonFolder = null, int httpPort = 0)
        {
            var n = 0;
            foreach (var line in script.Split('\n'))
            {
                var t = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                n++;
                if (t.Length > 0)
                {
                    rules.Add(Parse(t, n));
                }
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            _ = Accept();
            if (jsonFolder != null)
            {
                if (httpPort == 0)
                {
                    var free = new TcpListener(IPAddress.Loopback, 0);
                    free.Start();
                    httpPort = ((IPEndPoint)free.LocalEndpoint).Port;
                    free.Stop();
                }
                json = jsonFolder;
                HttpPort = httpPort;
                http = new HttpListener();
                http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
                http.Start();
                _ = ServeHttp();
            }
        }

        public string[] Lines
        {
            get { lock (lines) return lines.ToArray(); }
        }

        public (string Id, byte[] Body)[] Frames
        {
            get { lock (frames) return frames.ToArray(); }
        }

        // The body of the next frame with this id not yet returned, or null after the timeout.
        public byte[] WaitFor(string idName, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            lock (frames)
            {
                while (true)
                {
                    taken.TryGetValue(idName, out var seen);
                    var hit = frames.Where(f => f.Id == idName).Skip(seen).Select(f => f.Body).FirstOrDefault();
                    if (hit != null)
                    {
                        taken[idName] = seen + 1;
                        return hit;
                    }
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        return null;
                    }
                    Monitor.Wait(frames, left);
                }
            }
        }

        // Pushes a frame to every connected client (a test's input, as a script line would).
        public void Send(string idName, byte[] body)
        {
            var r = new Rule { Id = (uint)Enum.Parse<ID>(idName), Body = body ?? new byte[0] };
            lock (clients)
            {
                clients.ToList().ForEach(c => Do(c, r));
            }
        }

        public void Stop()
        {
            stop.Cancel();
            listener.Stop();
            http?.Close();
            lock (clients)
            {
                clients.ForEach(c => c.Close());
            }
        }

        public void Dispose()
        {
            Stop();
        }

        static Rule Parse(string[] t, int n)
        {
            try
            {
                var r = new Rule();
                if (t[0] == "on")
                {
                    r.On = t[1] == "connect" ? t[1] : Enum.Parse<ID>(t[1]).ToString();
                    var cut = Array.FindIndex(t, 2, w => w == "send" || w == "close");
                    r.Prefix = Convert.FromHexString(string.Concat(t.Skip(2).Take(cut - 2)));
                    t = t.Take(2).Concat(t.Skip(cut)).ToArray();
                }
                else if (t[0] == "after")
                {
                    r.After = double.Parse(t[1], CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new FormatException();
                }
                if (t[2] == "send")
                {
                    r.Id = (uint)Enum.Parse<ID>(t[3]);
                    r.Body = Convert.FromHexString(string.Concat(t.Skip(4)));
                }
                else if (t[2] != "close" || t.Length > 3)
                {
                    throw new FormatException();
                }
                return r;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                throw new FormatException("script line " + n + ": " + string.Join(" ", t), e);
            }
        }

        void Log(string line)
        {
            lock (lines)
            {
                lines.Add(line);
            }
            Console.WriteLine(line);
        }

        async Task Accept()
        {
            while (true)
            {
                TcpClient c;
                try
                {
                    c = await listener.AcceptTcpClientAsync(stop.Token);
                }
                catch (Exception)
                {
                    return;
                }
                c.NoDelay = true;
                lock (clients)
                {
                    clients.Add(c);
                }
                _ = Task.Run(() => Serve(c));
            }
        }

        async Task Serve(TcpClient c)
        {
            var who = c.Client.RemoteEndPoint.ToString();
            var gone = CancellationTokenSource.CreateLinkedTokenSource(stop.Token);
            Log("connect " + who);
            try
            {
                var open = Run(c, "connect", new byte[0]);
                foreach (var r in rules.Where(r => r.After >= 0))
                {
                    _ = Task.Delay(TimeSpan.FromSeconds(r.After), gone.Token)
                        .ContinueWith(_ => Do(c, r), TaskContinuationOptions.OnlyOnRanToCompletion);
                }
                var s = c.GetStream();
                var head = new byte[12];
                while (open)
                {
                    await s.ReadExactlyAsync(head, stop.Token);
                    var len = BinaryPrimitives.ReadUInt32LittleEndian(head);
                    var id = BinaryPrimitives.ReadUInt32LittleEndian(head.AsSpan(4));
                    if (len < 12)
                    {
                        throw new InvalidDataException();
                    }
                    var body = new byte[len - 12];
                    await s.ReadExactlyAsync(body, stop.Token);
                    var name = ((ID)id).ToString();
                    Log("recv " + name + " (" + id + ") " + body.Length + ": " + Convert.ToHexString(body));
                    lock (frames)
                    {
                        frames.Add((name, body));
                        Monitor.PulseAll(frames);
                    }
                    open = Run(c, name, body);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is OperationCanceledException
                || e is InvalidOperationException || e is InvalidDataException)
            {
            }
            gone.Cancel();
            c.Close();
            lock (clients)
            {
                clients.Remove(c);
            }
            Log("closed " + who);
        }

        // Runs the rules for a trigger (and a body that starts with their prefix) in script order; false once the
        // connection is closed.
        bool Run(TcpClient c, string on, byte[] body)
        {
            return rules.Where(r => r.On == on && body.AsSpan().StartsWith(r.Prefix)).All(r => Do(c, r));
        }

        bool Do(TcpClient c, Rule r)
        {
            try
            {
                if (r.Body == null)
                {
                    Log("close " + c.Client.RemoteEndPoint);
                    c.Close();
                    return false;
                }
                var f = new byte[12 + r.Body.Length];
                BinaryPrimitives.WriteUInt32LittleEndian(f, (uint)f.Length);
                BinaryPrimitives.WriteUInt32LittleEndian(f.AsSpan(4), r.Id);
                r.Body.CopyTo(f, 12);
                lock (c)
                {
                    c.GetStream().Write(f);
                }
                Log("send " + (ID)r.Id + " (" + r.Id + ") " + r.Body.Length + ": " + Convert.ToHexString(r.Body));
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return false;
            }
        }

        // By file extension; anything else is application/octet-stream.
        static readonly Dictionary<string, string> Types = new Dictionary<string, string>
        {
            { ".json", "application/json" }, { ".txt", "text/plain; charset=utf-8" }, { ".zip", "application/zip" },
            { ".png", "image/png" }, { ".jpg", "image/jpeg" }, { ".mp3", "audio/mpeg" }, { ".ogg", "audio/ogg" },
            { ".wav", "audio/wav" }, { ".mp4", "video/mp4" },
        };

        // path /a/b (query ignored) -> the file <json>/a/b/<name>=<value>.json for the first form field that has one,
        // else <json>/a/b when it exists, else <json>/a/b.json, else 404 {}; "{http}" in a .json is this backend's address.
        async Task ServeHttp()
        {
            while (true)
            {
                HttpListenerContext x;
                try
                {
                    x = await http.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    var q = x.Request;
                    var body = new StreamReader(q.InputStream, Encoding.UTF8).ReadToEnd();
                    Log("http " + q.HttpMethod + " " + q.Url.AbsolutePath + " " + q.Url.Query + " " + body);
                    var file = Path.Combine(json, Uri.UnescapeDataString(q.Url.AbsolutePath).Trim('/'));
                    file = body.Split('&').Select(f => Path.Combine(file, Uri.UnescapeDataString(f.Replace('+', ' ')) + ".json"))
                        .FirstOrDefault(File.Exists) ?? (File.Exists(file) ? file : file + ".json");
                    var found = File.Exists(file);
                    var bytes = !found ? Encoding.UTF8.GetBytes("{}") : !file.EndsWith(".json") ? File.ReadAllBytes(file)
                        : Encoding.UTF8.GetBytes(File.ReadAllText(file).Replace("{http}", "http://127.0.0.1:" + HttpPort));
                    x.Response.StatusCode = found ? 200 : 404;
                    x.Response.ContentType = Types.GetValueOrDefault(found ? Path.GetExtension(file).ToLowerInvariant() : ".json",
                        "application/octet-stream");
                    x.Response.ContentLength64 = bytes.Length;
                    x.Response.OutputStream.Write(bytes);
                    x.Response.Close();
                }
                catch (Exception e) when (e is IOException || e is HttpListenerException)
                {
                }
            }
        }
    }
}
