/*
 * Partial class for one skill affect: id, Name, Desc, and uint tuning values for type, factor, hit
 * timing and cap, front offset, two ranges, speed, repetition and along and follow settings.
 * Because they are unsigned, none of the numbers can be negative, and nothing here checks their
 * ranges.
 */
using Cafe.DB;
using System;
namespace Cafe.Model
{
    public partial class SkillAffect
    {
        public SkillAffect.ID Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public uint Type
        {
            get;
            set;
        }
        public uint Factor
        {
            get;
            set;
        }
        public uint HitType
        {
            get;
            set;
        }
        public uint HitDelay
        {
            get;
            set;
        }
        public uint HitMax
        {
            get;
            set;
        }
        public uint FrontOffset
        {
            get;
            set;
        }
        public uint Range1
        {
            get;
            set;
        }
        public uint Range2
        {
            get;
            set;
        }
        public uint Speed
        {
            get;
            set;
        }
        /// <summary>
        /// RepeatCount and RepeatDelta are independent values, and nothing here relates them to
        /// each other or to the hit fields.
        /// </summary>
        public uint RepeatCount
        {
            get;
            set;
        }
        public uint RepeatDelta
        {
            get;
            set;
        }
        public uint AffectAlong
        {
            get;
            set;
        }
        public uint AffectFollow
        {
            get;
            set;
        }
        public string Desc
        {
            get;
            set;
        }
    }
}
