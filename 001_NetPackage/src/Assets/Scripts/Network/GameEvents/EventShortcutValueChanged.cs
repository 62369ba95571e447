/*
 * Event under EventID.ShortcutValueChanged that stores an integer key with its old and new values
 * under "key", "old" and "new".
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventShortcutValueChanged : GameEvent
    {
        public EventShortcutValueChanged(int key, uint oldVal, uint newVal)
            :base(EventID.ShortcutValueChanged)
        {
            SetProperty("key", key);
            SetProperty("old", oldVal);
            SetProperty("new", newVal);
        }
    }
}
