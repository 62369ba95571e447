/*
 * Static helpers that turn second counts, ticks and dates into TimeSpan, DateTime or display
 * strings, and parse "h:m[:s]" text back into seconds. No state is shared beyond the tick
 * constant. DateDiffToString feeds its absolute difference into DiffToString; the other methods
 * stand alone.
 */
using System;

namespace WelvaBex.Managers.Time
{
    public class TimeHelper
    {
        public const uint TICK_DIVISOR = 10000000; //1s = 10000000 Tick

        /// <summary>
        /// 获取当前时间的时间戳
        /// </summary>
        /// <returns></returns>
        public static string TimeKey()
        {
            // Parsed without a kind, the 1970 date and DateTime.Now are both local, so this counts
            // milliseconds from local 1970 midnight and the text may carry a fraction.
            return (DateTime.Now - DateTime.Parse("1970-1-1")).TotalMilliseconds.ToString();
        }
        /// <summary>
        /// 时间差(单位:秒)
        /// </summary>
        /// <param name="time1">uint类型</param>
        /// <param name="time2">uint类型</param>
        /// <returns></returns>
        public static double DateDiff(uint time1, uint time2)
        {
            // Each uint is cast to int, so inputs above int.MaxValue turn negative. Duration makes
            // the order irrelevant: DateDiff(10, 70) = 60.
            TimeSpan ts1 = new TimeSpan(0, 0, (int)time1);
            TimeSpan ts2 = new TimeSpan(0, 0, (int)time2);
            TimeSpan sp = ts1.Subtract(ts2).Duration(); //时间差的绝对值
            return sp.TotalSeconds;
        }
        /// <summary>
        /// 计算时间差（time1 - time2）（返回格式为 08d16hh:32mm）
        /// </summary>
        /// <param name="time1">大时间（uint类型）</param>
        /// <param name="time2">小时间（uint类型）</param>
        /// <returns></returns>
        public static string DateDiffToString(uint time1, uint time2, bool showDay = true,
            string dayStr = ":", string hourStr = ":", string minutesStr = ":", string secondStr = "")
        {
            TimeSpan ts1 = new TimeSpan(0, 0, (int)time1);
            TimeSpan ts2 = new TimeSpan(0, 0, (int)time2);
            TimeSpan sp = ts1.Subtract(ts2).Duration(); //时间差的绝对值
            return DiffToString(sp, showDay, dayStr, hourStr, minutesStr, secondStr);
        }
        /// <summary>
        /// 转化为时间差格式（）
        /// </summary>
        /// <returns></returns>
        public static string DiffToString(TimeSpan ts, bool showDay = true,
            string dayStr = ":", string hourStr = ":", string minutesStr = ":", string secondStr = "")
        {
            string s = null;
            if (showDay)
            {
                // Days and hours are each left out when zero, while minutes and seconds always
                // print two digits. Example: 3725 s gives "01:02:05" and 65 s gives "01:05".
                s = (ts.Days > 0 ? ts.Days.ToString("D2") + dayStr : string.Empty) +
                    (ts.Hours > 0 ? ts.Hours.ToString("D2") + hourStr : string.Empty) +
                    ts.Minutes.ToString("D2") + minutesStr +
                ts.Seconds.ToString("D2") + secondStr;
            }
            else
            {
                // Days are folded into hours, so 1 day 2 hours prints "26".
                int hours = ts.Hours + ts.Days * 24;
                s = (hours > 0 ? hours.ToString("D2") + hourStr : string.Empty) +
                    ts.Minutes.ToString("D2") + minutesStr +
                ts.Seconds.ToString("D2") + secondStr;
            }
            return s;
        }

        /// <summary>
        /// 秒数转化时分秒格式（某个格式为0时舍掉）
        /// </summary>
        /// <param name="time">uint类型</param>
        /// <param name="digit">格式位数(秒起算)(有效值1,2,3)(默认2)</param>
        /// <returns></returns>
        public static string SecondsToString(uint time, uint digit = 2,
            string dayStr = ":", string hourStr = ":", string minutesStr = ":", string secondStr = "")
        {
            // Parts are written largest first and zero parts are skipped. digit caps how many
            // non-zero parts appear. Example: 3605 with digit 2 gives hours 1, skips minutes 0,
            // then seconds 5, so "1:5". An input of 0 returns "".
            uint hours = time / 3600;
            uint days = hours / 24;
            // Minutes and seconds come from the remainder after whole hours, so the day split does
            // not affect them.
            uint minutes = (time - hours * 3600) / 60;
            uint seconds = (time - hours * 3600) % 60;
            string s = string.Empty;
            uint len = 0;
            if (days > 0)
            {
                s += days + dayStr;
                len++;
            }
            if (len >= digit)
            {
                return s;
            }
            if (hours % 24 > 0)
            {
                s += (hours % 24) + hourStr;
                len++;
            }
            if (len >= digit)
            {
                return s;
            }
            if (minutes > 0)
            {
                s += minutes + minutesStr;
                len++;
            }
            if (len >= digit)
            {
                return s;
            }
            if (seconds > 0)
            {
                s += seconds + secondStr;
                len++;
            }
            return s;
        }

        /// <summary>
        /// 秒数转化为时分秒格式（小时=0时舍掉,kk时mm分）
        /// </summary>
        /// <param name="time">uint类型</param>
        /// <returns></returns>
        public static string SecondsToHourAndMinutesString(uint time,
            string hourStr = ":", string minutesStr = ":")
        {
            // Seconds are dropped, so an input below 60 returns "". Example: 3720 gives "1:2:",
            // including the trailing separator.
            uint hours = time / 3600;
            uint minutes = (time - hours * 3600) / 60;
            string s = string.Empty;
            if (hours > 0)
            {
                s += hours + hourStr;
            }
            if (minutes > 0)
            {
                s += minutes + minutesStr;
            }
            return s;
        }

        public static string CalcTimeStr(uint val, bool showHour = true)
        {
            string timeStr;
            if (showHour)
                timeStr = "00:00:00";
            else
                timeStr = "00:00";
            if (val != 0)
            {
                // Hours cap at 99 to fit two digits. With showHour false the hours are ignored
                // entirely, so 3725 gives "02:05".
                uint hour = val / 3600;
                if (hour > 99)
                {
                    hour = 99;
                }
                uint min = (val % 3600) / 60;
                uint sec = val % 60;

                if (showHour)
                    timeStr = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
                else
                    timeStr = string.Format("{0:00}:{1:00}", min, sec);
            }

            return timeStr;
        }

        /// <summary>
        /// 通过秒数获得时分秒
        /// </summary>
        /// <param name="seconds">秒数</param>
        /// <returns></returns>
        public static DateTime GetDateTimeBySeconds(double seconds)
        {
            // None of these characters are DateTime specifiers apart from the separators, so the
            // result is the 1970 epoch with no kind. ToLocalTime treats that as UTC, and the
            // return value is local time.
            DateTime dtStart = DateTime.Parse(DateTime.UtcNow.ToString("1970-01-01 00:00:00"));
            DateTime lastTime = dtStart.AddSeconds(seconds);
            return lastTime.ToLocalTime();
        }

        public static long TicksToSeconds(long ticks)
        {
            // Integer division truncates: 15,000,000 ticks gives 1 second.
            return ticks / TimeHelper.TICK_DIVISOR;
        }

        public static uint DateToSeconds(int year, int month = 1, int day = 1, int hour = 0, int minute = 0, int second = 0)
        {
            // An hour of 24 or more is clamped to 23:59:59 of the same day.
            if (hour >= 24)
            {
                hour = 23;
                minute = 59;
                second = 59;
            }
            // ToLocalTime shifts the kindless epoch from UTC to local time, while dDate counts as
            // local, so the result is Unix seconds for a local wall-clock date, cast to uint.
            DateTime theDate1970 = new DateTime(1970, 1, 1).ToLocalTime();
            DateTime dDate = new DateTime(year, month, day, hour, minute, second);

            TimeSpan ts = dDate - theDate1970;
            return (uint)ts.TotalSeconds;
        }

        public static int TimeToSeconds(string value)
        {
            // Accepts "h:m" or "h:m:s", e.g. "01:30" gives 5400 and "01:30:15" gives 5415. Text
            // without a colon leaves one part and throws on index 1.
            string[] arrayTime = value.Split(':');
            int second = int.Parse(arrayTime[0]) * 3600;
            second += int.Parse(arrayTime[1]) * 60;
            if (arrayTime.Length > 2)
            {
                second += int.Parse(arrayTime[2]);
            }
            return second;
        }
    }
}
