/*
 * A message that is a PropertySet and adds typed id, category, sender, receiver, send time and
 * content members. These are ordinary auto-properties, so they are stored apart from the base
 * property set's entries.
 */
using Cafe.Core;
using Cafe.DB;
using System;
namespace Cafe.Model
{
    public class Message : PropertySet
    {
        public MessageID Id
        {
            get;
            set;
        }
        public MessageCategoryID Category
        {
            get;
            set;
        }
        public RoleID Sender
        {
            get;
            set;
        }
        public string SenderName
        {
            get;
            set;
        }
        public RoleID Receiver
        {
            get;
            set;
        }
        public DateTime SendTime
        {
            get;
            set;
        }
        public string Content
        {
            get;
            set;
        }
    }
}
