/*
 * Parses an arena win summary: two count bytes, then two award lists of five entries each.
 */
namespace Cafe.NetPacket
{
    public class arena_win_closing_ntf : Packet
    {
        public byte win_cnt;
        public byte win_streak;
        public uint[] win_cnt_award_id = new uint[5];
        public ushort[] win_cnt_award_cnt = new ushort[5];
        public uint[] win_streak_award_id = new uint[5];
        public ushort[] win_streak_award_cnt = new ushort[5];

        public arena_win_closing_ntf(byte[] data) : base(ID.arena_win_closing_ntf, data)
        {
            NetStream stream = new NetStream(data);
            win_cnt = stream.ReadByte();
            win_streak = stream.ReadByte();

            // Each list arrives as all five ids followed by all five 16-bit counts, not as
            // id/count pairs. win_cnt_award_id[i] pairs with win_cnt_award_cnt[i].
            win_cnt_award_id = stream.ReadUInt32Array( win_cnt_award_id.Length);
            win_cnt_award_cnt = stream.ReadUInt16Array( win_cnt_award_cnt.Length);

            // The streak list uses the same layout and follows directly after.
            win_streak_award_id = stream.ReadUInt32Array( win_streak_award_id.Length);
            win_streak_award_cnt = stream.ReadUInt16Array( win_streak_award_cnt.Length);

            Log.Debug("arena_win_closing_ntf win_cnt={0} win_steak_cnt={1}",win_cnt,win_streak);
        }

    }
}
