/*
 * A statistic whose RawData is read one of two ways by Category. With Category 0 it is a plain
 * quantity. With Category 1 its low 16 bits are per-grade done flags and its high 16 bits
 * per-grade rewarded flags, for grades 0 to 15. Each setter returns without change when the
 * Category does not match, and the readers return 0, false or State.None for the other layout.
 * GetState combines the two flags of one grade into InProgress, Completed or Rewarded.
 */
using Cafe.DB;
using System;
namespace Cafe.Model
{
    public partial class Statistic
    {
        public enum State
        {
            None,
            InProgress,
            Completed,
            Rewarded,
            Max
        }
        public Statistic.ID Id
        {
            get;
            set;
        }
        public string Desc
        {
            get;
            set;
        }
        public uint Type
        {
            get;
            set;
        }
        public bool IsBitUse
        {
            get;
            set;
        }
        public int Category
        {
            get;
            set;
        }
        public uint RawData
        {
            get;
            set;
        }
        public void SetQuantity(uint value)
        {
            if (this.Category != 0)
            {
                return;
            }
            this.RawData = value;
        }
        /// <summary>
        /// Replaces only the low 16 bits and keeps the rewarded half, so RawData 0x00030001 with
        /// value 0x12345 becomes 0x00032345.
        /// </summary>
        public void SetDone(uint value)
        {
            if (this.Category != 1)
            {
                return;
            }
            this.RawData = ((this.RawData & 4294901760u) | (65535u & value));
        }
        /// <summary>
        /// Writes the low 16 bits of value into the high half and keeps the done half.
        /// </summary>
        public void SetRewarded(uint value)
        {
            if (this.Category != 1)
            {
                return;
            }
            this.RawData = ((this.RawData & 65535u) | (65535u & value) << 16);
        }
        /// <summary>
        /// Grades outside 0 to 15 are ignored, so a done bit can never spill into the rewarded
        /// half.
        /// </summary>
        public void SetDone(int grade, bool flag)
        {
            if (this.Category != 1 || grade < 0 || grade >= 16)
            {
                return;
            }
            if (flag)
            {
                this.RawData |= 1u << grade;
            }
            else
            {
                this.RawData &= ~(1u << grade);
            }
        }
        public void SetRewarded(int grade, bool flag)
        {
            if (this.Category != 1 || grade < 0 || grade >= 16)
            {
                return;
            }
            if (flag)
            {
                this.RawData |= 1u << grade + 16;
            }
            else
            {
                this.RawData &= ~(1u << grade + 16);
            }
        }
        public uint Quantity
        {
            get
            {
                // Casting through int and back keeps the same bits, so for Category 0 Quantity
                // equals RawData.
                return (uint)((this.Category == 0) ? ((int)this.RawData) : 0);
            }
        }
        public bool IsDone(int grade)
        {
            // Here grade is not range-checked. C# uses only the low five bits of an int shift
            // count, so grade 16 tests bit 16, which is the rewarded flag of grade 0.
            return this.Category == 1 && ((int)this.RawData & 1 << grade) != 0;
        }
        public bool IsRewarded(int grade)
        {
            return this.Category == 1 && ((int)this.RawData & 1 << grade + 16) != 0;
        }
        /// <summary>
        /// Example: RawData with bits 0, 1 and 17 set gives Completed for grade 0, Rewarded for
        /// grade 1 and InProgress for grade 2.
        /// </summary>
        public Statistic.State GetState(int grade)
        {
            if (this.Category != 1)
            {
                return Statistic.State.None;
            }
            if (!this.IsDone(grade))
            {
                return Statistic.State.InProgress;
            }
            if (!this.IsRewarded(grade))
            {
                return Statistic.State.Completed;
            }
            return Statistic.State.Rewarded;
        }
        public DateTime ExpireTime
        {
            get;
            set;
        }
    }
}
