/*
 * Settings for one message category: the list of channels it uses and one int field per name, from
 * Notify through Personal. The constructor starts Channels as an empty list, and nothing here
 * reads or checks the int values.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public class MessageCategory
    {
        public MessageCategoryID Id { get; set; }
        public List<MessageChannelID> Channels { get; set; }
        public int Notify { get; set; }
        public int Events { get; set; }
        public int Billboard { get; set; }
        public int Tip { get; set; }
        public int Popup { get; set; }
        public int Bubble { get; set; }
        public int Portrait { get; set; }
        public int Speaker { get; set; }
        public int World { get; set; }
        public int Scene { get; set; }
        public int Near { get; set; }
        public int Team { get; set; }
        public int Guild { get; set; }
        public int System { get; set; }
        public int Personal { get; set; }
        public MessageCategory()
        {
            Channels = new List<MessageChannelID>();
        }
    }
}
