/*
 * Carries an error id in the ErrorID property instead of a payload. It turns that id into an Error
 * event on demand, attaching the matching message tip text when one exists.
 */
using Led.NetMessage;
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
	public class error_rsp : Packet
    {
        public error_rsp(int errorId) : base(ID.error_rsp, null)
		{
			SetProperty("ErrorID", errorId);
        }

		public override GameEvent ConvertToEvent()
		{
			GameEvent gameEvent = new GameEvent(EventID.Error);
			
			int errorId = GetProperty("ErrorID").ToInt();
			
			Cafe.Model.MessageTip messageTip = GameSystem.Singleton<MessageTipSystem>.Current.GetMessageTip((Cafe.Model.MessageTip.ID)errorId);
			if(messageTip != null)
			{
				string messageTipDesc = messageTip.Desc;
				gameEvent.SetProperty("Desc", messageTipDesc);

				Log.Debug("error: {0} {1}", errorId, messageTipDesc);
			}
			
			// Raised whether or not a tip was found, so an EventMessageTip goes out for every
			// converted error id.
			GameEvent.Notify(new EventMessageTip(errorId));

			return gameEvent;
		}
    }
}
