/*
 * One damage event: Type, Amount, SkillId and SkillParam, a float delay in seconds, target and
 * source unit ids, and a Part number. Nothing is checked, and Amount is unsigned, so it cannot be
 * negative.
 */
using System;
namespace Cafe.Model
{
    public class Damage
    {
        public uint Type
        {
            get;
            set;
        }
        public uint Amount
        {
            get;
            set;
        }
        public uint SkillId
        {
            get;
            set;
        }
        public uint SkillParam
        {
            get;
            set;
        }
        public float DelaySeconds
        {
            get;
            set;
        }
        public uint TargetUnitId
        {
            get;
            set;
        }
        public uint SourceUnitId
        {
            get;
            set;
        }
        public uint Part
        {
            get;
            set;
        }
    }
}
