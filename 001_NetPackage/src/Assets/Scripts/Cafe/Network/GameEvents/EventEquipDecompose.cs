using System.Collections.Generic;
using Cafe.Core;
using Cafe.Model;

namespace Cafe.GameEvents
{
    public class EventEquipDecompose : GameEvent
    {
        public List<Entity> Items = new List<Entity>();
        public EventEquipDecompose() :
            base(EventID.EquipDecompose)
		{
		}
    }
}
