/*
 * Reads one 32-bit server time and broadcasts it as an EventServerTime, cast to int.
 */
namespace Cafe.NetPacket
{
    public class get_svr_time_rsp : Packet
    {
		public get_svr_time_rsp(byte[] data)
            : base(ID.get_svr_time_rsp, data)
        {
			int offset = 0;
			uint time = Packet.ReadUInt32(data, ref offset);
			GameEvent.Notify(new GameEvents.EventServerTime((int)time));
        }
    }
}
