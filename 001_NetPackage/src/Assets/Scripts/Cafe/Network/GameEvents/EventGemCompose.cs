/*
 * Event under EventID.GemCompose that stores an integer result under "ComposeResult".
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventGemCompose : GameEvent
    {
        public EventGemCompose(int result):base(EventID.GemCompose)
		{
            SetProperty("ComposeResult", result);
		}
    }
}
