/*
 * Adds a static lookup and per-prototype settings to the NPC prototype, which inherits an
 * attribute set. GetPrototype asks the current NpcSystem singleton and returns null while there is
 * none. Id has no backing field: it reads and writes the PrototypeId attribute, converting through
 * int. The other properties hold respawn, alert, combat, sound, drop and model settings.
 */
namespace Cafe.Model
{
    public partial class NpcPrototype : NpcAttrSet
    {
        public static NpcPrototype GetPrototype(ID id)
        {
            return GameSystem.Singleton<NpcSystem>.Current != null ? GameSystem.Singleton<NpcSystem>.Current.GetNpcProto(id) : null;
        }

        public ID Id
        {
            // Because Id lives in the attribute set, changing the PrototypeId attribute directly
            // changes what Id returns.
            get { return (ID)GetAttribute(AttrID.PrototypeId).ToInt(); }
            set { SetAttribute(AttrID.PrototypeId, (int)value); }
        }

        public uint RespawnTime { get; set; }
        public uint LifeTime { get; set; }
        public uint Interactive { get; set; }
        public uint FunctionId { get; set; }
        public uint Wander { get; set; }
        public uint Radius { get; set; }
        public uint AlertType { get; set; }
        public uint AlertRange { get; set; }
        public uint AlertAngle { get; set; }
        public uint FollowRange { get; set; }
        public uint Retracement { get; set; }
        public uint MoveSpeedRate { get; set; }
        public uint ShowBodyHp { get; set; }
        public uint DamageMin { get; set; }
        public uint ImmuneDamage { get; set; }
        public uint ImmuneRangedDamage { get; set; }
        public uint AllowFight { get; set; }
        public string Skills { get; set; }
        public string Ais { get; set; }
        public uint Hatred { get; set; }
        public string BirthSound { get; set; }
        public string AttackSound { get; set; }
        public string DeathSound { get; set; }
        public string IdleSound { get; set; }
        public string HitSound { get; set; }
        public uint DropId { get; set; }
        public string Model { get; set; }
        public int CollideRadius { get; set; }
        public string Icon { get; set; }
    }
}
