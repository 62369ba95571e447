/*
 * Event raised under EventID.DailyAward that holds a byte box value and the caller's Award list in
 * public fields.
 */
using Cafe.Core;
using Cafe.Model;
using System.Collections.Generic;

namespace Cafe.GameEvents
{
    public class EventDailytarget :GameEvent
    {
        public byte Bbox;
        public List<Award> Items;
		public EventDailytarget(byte bbox,List<Award> items):base(EventID.DailyAward)
		{
            Bbox = bbox;
            Items = items;
		}
    }
}
