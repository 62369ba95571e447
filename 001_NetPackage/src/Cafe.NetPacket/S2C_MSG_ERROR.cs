/*
 * Parses an error reply into two stored properties. ConvertToEvent then builds an Error event,
 * carrying the tip text when a tip is found, and raises a separate message-tip event.
 */
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class S2C_MSG_ERROR : Packet
    {
        public S2C_MSG_ERROR(byte[] data)
            : base(ID.S2C_MSG_ERROR, data)
        {
            int offset = 0;
            uint ErrorMsgID = Packet.ReadUInt32(data, ref offset);
            uint ErrorID = Packet.ReadUInt32(data, ref offset);
            // The values go into the property bag, and ConvertToEvent reads ErrorID back from
            // there.
            SetProperty("ErrorMsgID", ErrorMsgID);
            SetProperty("ErrorID", ErrorID);
        }

        public override GameEvent ConvertToEvent()
        {
            var evt = new GameEvent(EventID.Error);

            int id = GetProperty("ErrorID").ToInt();
            // ErrorID is cast through int to MessageTip.ID to look up the text.
            MessageTip msg = GameSystem.Singleton<MessageTipSystem>.Current.GetMessageTip((MessageTip.ID)id);
            // Without a tip, the event gets no Desc property, but the message-tip event below is
            // still raised.
            if (msg != null)
            {
                string desc = msg.Desc;
                evt.SetProperty("Desc", desc);
                Log.Debug ("error: {0} {1}", id, desc);
            }
            else
            {
                Log.Debug ("error: {0}", id);				
            }

            // This notification sits inside ConvertToEvent, so every call raises it again.
            GameEvent.Notify(new GameEvents.EventMessageTip(id));
            return evt;
        }
    }
}
