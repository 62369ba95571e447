/*
 * Parses the S2C_TEAM_INVITE server packet from three uints read in order: team_id, inviter,
 * invitee. The read order must match the sender's layout, because each value is taken from the
 * next four bytes.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_INVITE : Packet
    {
        public uint team_id;

        public uint inviter;

        public uint invitee;

        public S2C_TEAM_INVITE(byte[] data) : base(ID.S2C_TEAM_INVITE, data)
        {
            NetStream reader = new NetStream(data);
            this.team_id = reader.ReadUInt32();
            this.inviter = reader.ReadUInt32();
            this.invitee = reader.ReadUInt32();
        }
    }
}
