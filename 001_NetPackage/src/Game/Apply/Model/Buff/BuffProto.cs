/*
 * Data for one buff prototype: identity, presentation, timing, audio and movement values, plus
 * arrays for effects, operation masks, attributes and affects. GetBuffProto looks prototypes up
 * through the current BuffSystem.
 */
namespace Cafe.Model
{
    public class BuffProto
    {
        /// <summary>
        /// Effects starts with three null slots and OpMask with six zeros, while Attrs and Affects
        /// stay null until something assigns them.
        /// </summary>
        public string[] Effects = new string[3];
        public ulong[] OpMask = new ulong[6];
        public Attr[] Attrs;
        public string[] Affects;
        public BuffID Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public BuffCategory Category
        {
            get;
            set;
        }
        public bool Debuff
        {
            get;
            set;
        }
        public string Icon
        {
            get;
            set;
        }
        /// <summary>
        /// Effect is slot 0 of Effects, so writing either one changes both; if Effects is replaced
        /// by an empty array, this property throws.
        /// </summary>
        public string Effect
        {
            get
            {
                return this.Effects[0];
            }
            set
            {
                this.Effects[0] = value;
            }
        }
        public uint Duration
        {
            get;
            set;
        }
        public string Desc
        {
            get;
            set;
        }
        public string AudioStart
        {
            get;
            set;
        }
        public string AudioEnd
        {
            get;
            set;
        }
        public string AudioLoop
        {
            get;
            set;
        }
        public uint AudioInterval
        {
            get;
            set;
        }
        public string AudioHit
        {
            get;
            set;
        }
        public uint HoverHeight
        {
            get;
            set;
        }
        public uint Speed
        {
            get;
            set;
        }
        public static BuffProto GetBuffProto(BuffID buffId)
        {
            // Returns null instead of throwing when BuffSystem has no current instance.
            return (GameSystem.Singleton<BuffSystem>.Current == null) ? null : GameSystem.Singleton<BuffSystem>.Current.GetBuffProto(buffId);
        }
    }
}
