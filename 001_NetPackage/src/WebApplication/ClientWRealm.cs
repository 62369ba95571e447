/*
 * Realm row pairing a RealmPoint value with a skill ID.
 */
namespace Cafe.Model
{
    public partial class WRealm
    {
        public ID Id { get; set; }
        public string Tag { get; set; }
        public int RealmPoint { get; set; }
        public int SkillId { get; set; }
    }
}
