/*
 * Reads the quest id from the payload, stores it in questId, then raises EventQuestRemove with
 * that id cast to int.
 */
namespace Cafe.NetPacket
{
    public class give_up_quest_rsp : Packet
    {
        public uint questId { get; set; }

        public give_up_quest_rsp(byte[] data)
            : base(ID.give_up_quest_rsp, data)
        {
            NetStream stream = new NetStream(data);
			this.questId = stream.ReadUInt32();

            GameEvent.Notify(new GameEvents.EventQuestRemove((int)questId));
        }
    }
}
