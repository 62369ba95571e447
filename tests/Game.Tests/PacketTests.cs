using System;
using System.Linq;
using System.Text;
using Cafe;
using Cafe.NetPacket;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class PacketTests
    {
        [Fact]
        public void RequestBytesHoldTheHeaderAndTheBodyItsClassWrites()
        {
            var bytes = new C2S_ACCOUNT_LOGIN("player1", "secret").GetBytes();

            Assert.Equal(12 + 64 + 16, bytes.Length);
            Assert.Equal((uint)bytes.Length, BitConverter.ToUInt32(bytes, 0));
            Assert.Equal((uint)ID.C2S_ACCOUNT_LOGIN, BitConverter.ToUInt32(bytes, 4));
            Assert.Equal(0u, BitConverter.ToUInt32(bytes, 8));
            Assert.Equal("player1", Encoding.UTF8.GetString(bytes, 12, 64).TrimEnd('\0'));
            Assert.Equal("secret", Encoding.UTF8.GetString(bytes, 76, 16).TrimEnd('\0'));
        }

        [Fact]
        public void ResponseFrameBecomesItsClassAndReachesItsListener()
        {
            var buffer = new NetBuffer();
            var frame = BitConverter.GetBytes(16u).Concat(BitConverter.GetBytes((uint)ID.S2C_GAME_ENTER))
                .Concat(BitConverter.GetBytes(0u)).Concat(BitConverter.GetBytes(42u)).ToArray();
            buffer.Push(frame, 0, 10);
            Assert.Null(buffer.Pick());
            buffer.Push(frame, 10, 6);

            S2C_GAME_ENTER got = null;
            var owner = new object();
            Net.Listen(owner, ID.S2C_GAME_ENTER, e => got = e as S2C_GAME_ENTER);
            try
            {
                GameEvent.Notify(buffer.Pick().ConvertToEvent());
            }
            finally { Net.Unlisten(owner); }

            Assert.Equal(42u, got.role_id);
            Assert.Equal(ID.S2C_GAME_ENTER, got.PacketID);
            Assert.Null(buffer.Pick());
        }
    }
}
