/*
 * Uses RoleShowFlag.ID values directly as bit masks over a uint.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public class RoleShowFlag
    {
        public enum ID
        {
            Default,
            FashionHead,
            FashionBody,
            Max
        }
        public RoleShowFlag.ID Id
        {
            get;
            set;
        }
        /// <summary>
        /// FashionHead is mask 1 and FashionBody mask 2, while Default is 0, so HasFlag with
        /// Default is always false.
        /// </summary>
        public static bool HasFlag(uint value, RoleShowFlag.ID flag)
        {
            return (value & (uint)flag) > 0u;
        }
        /// <summary>
        /// Clearing uses AND with the inverted mask, so SetFlag(5, FashionHead, false) gives 4.
        /// </summary>
        public static uint SetFlag(uint value, RoleShowFlag.ID flag, bool bit)
        {
            return ((!bit) ? (value & (uint)(~(uint)flag)) : (value | (uint)flag));
        }
    }
}
