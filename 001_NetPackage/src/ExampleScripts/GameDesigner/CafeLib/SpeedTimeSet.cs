/*
 * Maps speed values to times from the w_speed_time table. LoadTable clears and rebuilds the map,
 * using each row's id as the speed, and GetTime returns 0 for any speed not loaded. WSpeedTime
 * only carries one pair while loading.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public class WSpeedTime
    {
        public uint Speed { get; set; }
        public uint Time { get; set; }
    }

    public class SpeedTimeSet
    {
        private static Dictionary<uint, uint> _speedTimes = new Dictionary<uint, uint>();

        public static uint GetTime(uint speed)
        {
            return _speedTimes.ContainsKey(speed) ? _speedTimes[speed] : 0;
        }

        public static void LoadTable()
        {
            _speedTimes.Clear();
            List<DB.w_speed_time> list = DB.QueryHelper<DB.w_speed_time>.QueryAll();
            foreach (var v in list)
            {
                WSpeedTime speedTime = new WSpeedTime() { Speed = v.id, Time = v.time };
                _speedTimes[speedTime.Speed] = speedTime.Time;
            }
        }
    }
}
