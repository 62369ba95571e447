using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // Server scripting of the client: RPCs, plots, guides; camps, realms and the server clock (TimeMgr).
    [Collection("host")]
    public class GuideTests
    {
        [Fact]
        public void ServerRpcsPlotsAndGuidesReachTheClient()
        {
            using (var server = Online.InWorld())
            {
                var rpc = RpcSystem.Current;
                uint[] got = null;
                rpc.AddRpc("open_ui", (p1, p2, p3, p4, p5, p6, p7, p8) => got = new[] { p1, p2, p8 });
                // S2C_RPC: name[32], 8 params; the call runs and a guide step starts.
                Assert.NotNull(server.Push("S2C_RPC", Online.Body(("open_ui", 32), 7u, 8u, 0u, 0u, 0u, 0u, 0u, 9u), EventID.GuideStart));
                Assert.Equal(new uint[] { 7, 8, 9 }, got);
                rpc.CallServerRpc("done", new uint[] { 1, 2 });
                // The two given params are padded to eight with zeros after the 32-byte name.
                Assert.Equal(Online.Body(("done", 32), 1u, 2u, 0u, 0u, 0u, 0u, 0u, 0u), server.Sent("C2S_RPC"));

                Assert.Equal(1u, ((EventPlotPlay)server.Push("plot_play_ntf", Online.Body(1u), EventID.PlotPlay)).plot_id);
                Assert.Equal("plot_intro", PlotSystem.Current.GetPlot((WPlot.ID)1).Res);
                // A guide runs from its step to the first step without a next one.
                Assert.Equal(new[] { 2, 3 }, GuideSystem.Current.GetCurGuides((WGuide.ID)2).Select(g => (int)g.Id));
            }
        }

        [Fact]
        public void CampsRealmsAndServerTimeFollowTheServer()
        {
            using (var server = Online.InWorld())
            {
                // S2C_CAMP_TYPE_CHANGE: role, camp type, camp id.
                var camp = (EventCampChange)server.Push("S2C_CAMP_TYPE_CHANGE", Online.Body(1u, 2u, 4000u), EventID.CampChange);
                Assert.Equal((2u, 4000u, 1u), (camp.CampType, camp.CampId, camp.RoleId));
                Assert.Equal("neutral", CampSystem.Current.GetCampColor(camp.CampId).Tag);
                Assert.Equal("小成", RealmSystem.Current.GetRealmName(150));

                // Entering the world sets up the managers (GameEnter); the time manager asks for the server clock and keeps it.
                Assert.NotNull(server.Sent("get_svr_time_req"));
                Assert.NotNull(server.Push("get_svr_time_rsp", Online.Body(1700000000u), EventID.ServerTime));
                // The range allows one second to pass between the push and the read.
                Assert.InRange(WelvaBex.Managers.Time.TimeMgr.Current.SysTime, 1700000000u, 1700000001u);

                // Entering the game again (the lobby's Help does, for the tutorial) sets the clock up again: it still keeps
                // one second a second.
                new UnityEngine.GameObject("GameEnter").AddComponent<WelvaBex.GameEnter>();
                var before = WelvaBex.Managers.Time.TimeMgr.Current.SysTime;
                // 150 frames of 1/30 s is 5 s. The clock must advance 4 to 6 s, so setting up the
                // game again must not make it count faster.
                UnityEngine.Host.Run(150, 1 / 30f);
                Assert.InRange(WelvaBex.Managers.Time.TimeMgr.Current.SysTime - before, 4u, 6u);
            }
        }
    }
}
