/*
 * Holds one level type row keyed by LevelTypeID, with tag, display name, key name and description
 * text plus the three integer settings documented on their properties.
 */
namespace Cafe.Model
{
    public class LevelType
    {
        public LevelTypeID Id { get; set; }
        public string Tag { get; set; }
        public string Name { get; set; }
        public string Keyname { get; set; }

        /// <summary>
        /// 持续时间
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// 徽章数量
        /// </summary>
        public int Badgenum { get; set; }

        /// <summary>
        /// 需要金钱
        /// </summary>
        public int NeedGold { get; set; }
        public string Desc { get; set; }
    }
}
