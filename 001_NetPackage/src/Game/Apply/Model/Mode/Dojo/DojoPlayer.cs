/*
 * Per-player dojo tallies held in public uint fields, with no logic or checks.
 */
namespace Cafe.Model
{
    public class DojoPlayer
    {
        public uint Id;
        public uint Rank;
        public uint Kill;
        public uint KillStreak;
        public uint Dead;
        public uint Damage;
        public uint DamageTaken;
    }
}
