/*
 * Plain revive data: Type, Count, a TimeSpan Duration and a uint ReviveTime. The nested State enum
 * is declared here, but no member of Revive holds one.
 */
using Cafe.DB;
using System;
namespace Cafe.Model
{
    public class Revive
    {
        public enum State
        {
            None,
            InProgress,
            Completed,
            Rewarded,
            Max
        }
        public uint Type
        {
            get;
            set;
        }
        public uint Count
        {
            get;
            set;
        }
        public TimeSpan Duration
        {
            get;
            set;
        }
        public uint ReviveTime
        {
            get;
            set;
        }
    }
}
