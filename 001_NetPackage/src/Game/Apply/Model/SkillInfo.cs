using Cafe.DB;
namespace Cafe.Model
{
    /// <summary>
    /// Per-skill exp with one unsigned attack bonus per body part.
    /// </summary>
    public class SkillInfo
    {
        public WSkillPrototype.ID Id
        {
            get;
            set;
        }
        public uint Exp
        {
            get;
            set;
        }
        public uint BodyAtkBonus
        {
            get;
            set;
        }
        public uint HeadAtkBonus
        {
            get;
            set;
        }
        public uint ArmAtkBonus
        {
            get;
            set;
        }
        public uint LegAtkBonus
        {
            get;
            set;
        }
    }
}
