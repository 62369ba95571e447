/*
 * Event under EventID.GameKeyInput that stores one integer key under "key".
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventGameKeyInput : GameEvent
    {
        public EventGameKeyInput(int key)
            :base(EventID.GameKeyInput)
        {
            SetProperty("key",key);
        }
    }
}
