/*
 * Event under EventID.GoodsCompose that stores a single result under the key "GoodsCompose".
 */
using Cafe.Core;
using Cafe.Model;

namespace Cafe.GameEvents
{
    public class EventGoodsCompose :GameEvent
    {
        public EventGoodsCompose(uint result):base(EventID.GoodsCompose)
		{
            SetProperty("GoodsCompose",result);
		}
    }
}
