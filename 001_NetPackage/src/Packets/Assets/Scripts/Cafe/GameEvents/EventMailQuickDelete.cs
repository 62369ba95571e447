/*
 * Event under EventID.MailQuickDelete that holds the caller's mail id array by reference in
 * MailIds.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventMailQuickDelete : GameEvent
    {
        public uint[] MailIds ;
        public EventMailQuickDelete (uint[] list)
            : base(EventID.MailQuickDelete)
        {
			MailIds = list;
        }
    }

}
