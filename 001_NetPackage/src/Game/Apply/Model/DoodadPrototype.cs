/*
 * Plain data for a doodad prototype: signed X and Y position, and unsigned Witdh, Height,
 * Direction, Group and Type. No value has logic or checks.
 */
using System;
namespace Cafe.Model
{
    public class DoodadPrototype
    {
        public DoodadProtoID Id
        {
            get;
            set;
        }
        public int X
        {
            get;
            set;
        }
        public int Y
        {
            get;
            set;
        }
        public uint Witdh
        {
            get;
            set;
        }
        public uint Height
        {
            get;
            set;
        }
        public uint Direction
        {
            get;
            set;
        }
        public uint Group
        {
            get;
            set;
        }
        public uint Type
        {
            get;
            set;
        }
    }
}
