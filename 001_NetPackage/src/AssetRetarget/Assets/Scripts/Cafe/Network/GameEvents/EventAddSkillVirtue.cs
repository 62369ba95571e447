/*
 * Event raised under EventID.AddVirtue. Its three arguments are stored only in the property bag,
 * under MagicID, AtkPart and AtkValue, and it has no typed getters.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    /// <summary>
    /// 技能洗血属性操作
    /// </summary>
    public class EventAddSkillVirtue : GameEvent
    {
        public EventAddSkillVirtue(uint magicid,uint part,uint addvalue)
            :base(EventID.AddVirtue)
        {
            SetProperty("MagicID",magicid);
            SetProperty("AtkPart",part);
            SetProperty("AtkValue",addvalue);
        }
    }
}
