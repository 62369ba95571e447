/*
 * Instance record holding its own id, the AchievementID of the definition it tracks, an unsigned
 * Count and a Gained flag, with no logic.
 */
namespace Cafe.Model
{
    public class AchievementInst
    {
        public AchievementInstID Id
        {
            get;
            set;
        }
        public AchievementID ProtoId
        {
            get;
            set;
        }
        public uint Count
        {
            get;
            set;
        }
        public bool Gained
        {
            get;
            set;
        }
    }
}
