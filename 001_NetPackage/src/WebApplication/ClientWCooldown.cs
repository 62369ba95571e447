/*
 * Cooldown row: an ID, a duration in milliseconds and a Refer value.
 */
namespace Cafe.Model
{
    public partial class WCooldown
    {
        public ID Id { get; set; }
        public uint DurationMs { get; set; }
        public int Refer { get; set; }
    }
}
