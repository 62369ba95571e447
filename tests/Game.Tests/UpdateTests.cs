using System;
using System.IO;
using System.Linq;
using Server;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class UpdateTests
    {
        [Fact]
        public void FirstRunUnpacksTheLocalBundleAndAppliesBothPatchesASecondRunOnlyFetchesTheLists()
        {
            // The old data root is kept so that the finally block can restore it. A new temporary
            // directory starts the launcher with no earlier downloads.
            var root = Environment.GetEnvironmentVariable("GAME_DATA_ROOT");
            Environment.SetEnvironmentVariable("GAME_DATA_ROOT", Directory.CreateTempSubdirectory().FullName);
            try
            {
                using (var server = new StandInServer(0, "", Path.Combine(Online.Root, "stubs/Server/patch")))
                {
                    // Only this test's log lines remain, so the unzip count below is not inflated
                    // by earlier tests.
                    lock (Online.Log) Online.Log.Clear();
                    Host.EchoLog = false;
                    Host.Inspector["WelvaBex.UpdateLaunch.PatchUrl"] = "http://127.0.0.1:" + server.HttpPort + "/patch/game/";
                    // 4 and 6 are the running totals of requests after the first and second pass.
                    foreach (var fetched in new[] { 4, 6 })
                    {
                        Play.Reset();
                        new GameObject("UpdateLaunch").AddComponent<WelvaBex.UpdateLaunch>();
                        // Each pass waits until the request total reaches its figure and dlc1.txt
                        // exists in the persistent data path.
                        Assert.True(Online.Until(() => server.Lines.Length == fetched && File.Exists(Application.persistentDataPath + "/AssetBundle/dlc1.txt")));
                        // The condition is never true, so this runs the host for the full half
                        // second and lets the launcher finish after its last request.
                        Online.Until(() => false, 0.5);
                    }
                    // The third space-separated field of each server line is the request path; the
                    // patch prefix is cut off. PahtList is spelled as the server serves it.
                    Assert.Equal(new[] { "PahtList.txt", "Dlc.txt", "PathList/1.0.1.zip", "Dlc/dlc1.zip", "PahtList.txt", "Dlc.txt" },
                        server.Lines.Select(l => l.Split(' ')[2].Substring("/patch/game/".Length)));
                    Assert.Equal(new[] { "1.0.0", "1.0.1", "dlc1" }, File.ReadAllLines(Application.persistentDataPath + "/PahtList.txt"));
                    Assert.Equal(3, Online.Log.Count(l => l.StartsWith("[Log] unzip")));
                }
            }
            finally
            {
                // Restored even when an assertion fails.
                Environment.SetEnvironmentVariable("GAME_DATA_ROOT", root);
            }
        }
    }
}
