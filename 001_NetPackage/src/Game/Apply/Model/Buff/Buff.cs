/*
 * A Buff pairs a BuffID with the BuffProto resolved for it when the constructor runs, and every
 * other member reads straight through to that prototype. Id and Proto have protected setters, so
 * only Buff and its subclasses can change them after construction.
 */
using Cafe.Core;
using Cafe.DB;
namespace Cafe.Model
{
    public class Buff
    {
        public BuffProto Proto
        {
            get;
            protected set;
        }
        public BuffID Id
        {
            get;
            protected set;
        }
        public string Name
        {
            get
            {
                return this.Proto.Name;
            }
        }
        public string Desc
        {
            get
            {
                return this.Proto.Desc;
            }
        }
        public string Icon
        {
            get
            {
                return this.Proto.Icon;
            }
        }
        public BuffCategory Category
        {
            get
            {
                return this.Proto.Category;
            }
        }
        public bool Debuff
        {
            get
            {
                return this.Proto.Debuff;
            }
        }
        /// <summary>
        /// The array getters return the prototype's own array references, so changing an element
        /// changes the prototype's data.
        /// </summary>
        public Attr[] Attrs
        {
            get
            {
                return this.Proto.Attrs;
            }
        }
        public string[] Affects
        {
            get
            {
                return this.Proto.Affects;
            }
        }
        public string[] Effects
        {
            get
            {
                return this.Proto.Effects;
            }
        }
        public string Effect
        {
            get
            {
                return this.Proto.Effect;
            }
        }
        public uint Duration
        {
            get
            {
                return this.Proto.Duration;
            }
        }
        public ulong[] OpMask
        {
            get
            {
                return this.Proto.OpMask;
            }
        }
        /// <summary>
        /// If BuffProto.GetBuffProto returns null, for example when no BuffSystem is current, Proto
        /// is null and every forwarding getter throws NullReferenceException.
        /// </summary>
        public Buff(BuffID id)
        {
            this.Id = id;
            this.Proto = BuffProto.GetBuffProto(this.Id);
        }
    }
}
