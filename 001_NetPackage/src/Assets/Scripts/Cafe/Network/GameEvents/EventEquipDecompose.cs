/*
 * Event under EventID.EquipDecompose whose public entity list starts empty, since the constructor
 * takes no items.
 */
using System.Collections.Generic;
using Cafe.Core;
using Cafe.Model;

namespace Cafe.GameEvents
{
    public class EventEquipDecompose : GameEvent
    {
        public List<Model.Entity> Items = new List<Model.Entity>();
        public EventEquipDecompose() :
            base(EventID.EquipDecompose)
		{
		}
    }
}
