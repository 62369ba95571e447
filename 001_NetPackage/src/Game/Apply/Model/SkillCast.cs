/*
 * A skill cast stored as a PropertySet. Each typed property reads or writes a named entry in the
 * base set, so the values live in that set rather than in fields. SkillProto is looked up again on
 * every read through the current SkillSystem.
 */
using Cafe.Core;
using Cafe.DB;
namespace Cafe.Model
{
    public class SkillCast : PropertySet
    {
        public UnitID Target
        {
            get
            {
                // Stored as a 64-bit value but read back through a uint cast, so only the low 32
                // bits come back.
                return (UnitID)(uint)base.GetProperty("Target").ToUInt64();
            }
            set
            {
                base.SetProperty("Target", (ulong)(uint)value);
            }
        }
        public WSkillPrototype.ID SkillId
        {
            get
            {
                return (WSkillPrototype.ID)base.GetProperty("Skill").ToUInt();
            }
            set
            {
                base.SetProperty("Skill", (uint)value);
            }
        }
        public uint SkillParam
        {
            get
            {
                return base.GetProperty("SkillParam").ToUInt();
            }
            set
            {
                base.SetProperty("SkillParam", value);
            }
        }
        public WSkillPrototype SkillProto
        {
            get
            {
                return GameSystem.Singleton<SkillSystem>.Current.GetWSkillPrototype(this.SkillId);
            }
        }
        public uint Angle
        {
            get
            {
                // Angle is kept under the "Direction" key.
                return base.GetProperty("Direction").ToUInt();
            }
            set
            {
                base.SetProperty("Direction", value);
            }
        }
        public float x
        {
            get
            {
                // The keys differ in case: x uses "X" and y uses "y", so an entry named "Y" is not
                // what y reads.
                return base.GetProperty("X").ToFloat();
            }
            set
            {
                base.SetProperty("X", value);
            }
        }
        public float y
        {
            get
            {
                return base.GetProperty("y").ToFloat();
            }
            set
            {
                base.SetProperty("y", value);
            }
        }
    }
}
