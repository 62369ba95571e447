/*
 * Event under EventID.Message that carries category id, text content and message id as
 * auto-properties. These are not passed to SetProperty, so listeners read them by casting to
 * EventMessage.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventMessage : GameEvent
    {
        public uint CategoryId
        {
            get;
            set;
        }
        public string Content
        {
            get;
            set;
        }
        public uint MessageID
        {
            get;
            set;
        }
        public EventMessage(uint categoryId, string content,uint messageid)
            : base(EventID.Message)
        {
            CategoryId = categoryId;
            Content = content;
            MessageID = messageid;
        }
    } 
}
