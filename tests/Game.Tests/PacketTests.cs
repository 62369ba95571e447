using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.NetPacket;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class PacketTests
    {
        [Fact]
        public void FramesWhoseHeaderIsSplitAcrossReadsReachTheirListenersWholeAndInOrder()
        {
            // The ids are kept in arrival order, so one assert checks both that each frame arrived
            // whole and that they arrived in order.
            var got = new List<uint>();
            using (var server = Online.InWorld())
            {
                Net.Listen(this, ID.notify_cur_magic_rsp, e => got.Add(((notify_cur_magic_rsp)e).magic_id));
                try
                {
                    // NetSystem reads 1024 bytes at a time: the first frame takes 1022, so the next one's length straddles the read
                    server.Send("notify_cur_magic_rsp", Wire.Pad(1010, 4201u));
                    server.Send("notify_cur_magic_rsp", Online.Body(4301u));
                    Assert.True(Online.Until(() => got.Count == 2, 5));
                }
                finally { Net.Unlisten(this); }
                Assert.Equal(new[] { 4201u, 4301u }, got);
                // The role model also holds the last id, so listening here does not take the frame
                // away from its usual handler.
                Assert.Equal(4301u, RoleSystem.Myself().MagicId);

                // More frames at once than one frame dispatches (60): the rest wait for the next frames, none is lost.
                got.Clear();
                // Unlisten in the finally above removed the first listener, so it is added again
                // for the second batch.
                Net.Listen(this, ID.notify_cur_magic_rsp, e => got.Add(((notify_cur_magic_rsp)e).magic_id));
                try
                {
                    for (uint i = 1; i <= 200; i++) server.Send("notify_cur_magic_rsp", Online.Body(i));
                    // The result is not asserted here: if any frame is short, the Equal below
                    // fails and shows which ids did arrive.
                    Online.Until(() => got.Count == 200, 5);
                }
                finally { Net.Unlisten(this); }
                Assert.Equal(Enumerable.Range(1, 200).Select(i => (uint)i), got);
            }
        }
    }
}
