/*
 * Local-clock helpers: a day stamp, whole seconds and milliseconds counted in DateTime ticks, the
 * seconds left in today, and a zero-padded clock string.
 */
using System;

namespace GameHotfix.Game
{
    public class DateUtils
    {
        public static int GetDays()
        {
            // Year times 1000 plus day-of-year, so a later day always gives a larger value; day 45
            // of year Y gives Y*1000+45.
            return DateTime.Now.Year * 1000 + DateTime.Now.DayOfYear;
        }
        
        public static DayOfWeek GetWeekDay()
        {
            return DateTime.Now.DayOfWeek;
        }
        
        /// <summary>
        /// 精确到秒
        /// </summary>
        public static long GetSeconds()
        {
            return DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        }

        public static int GetDayRemSeconds()
        {
            // The tick count starts at a midnight, so seconds modulo 86400 is the local time of
            // day; at 23:59:00 this returns 60.
            return 86400 - (int)(GetSeconds() % 86400);
        }

        /// <summary>
        /// 精确到毫秒
        /// </summary>
        public static long GetMilliseconds()
        {
            return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }
        
        /// <summary>
        /// With len 3 the result is HH:MM:SS; 3725 gives "01:02:05". Any other len drops hours and
        /// gives MM:SS, so 3725 becomes "02:05".
        /// </summary>
        public static string GetTimeFormat(int secs, int len = 3)
        {
            int hour = secs / 3600;
            int min = secs / 60 - hour * 60;
            int sec = secs % 60;

            string ret = string.Empty;
            if (len == 3)
            {
                if (hour < 10)
                {
                    ret += 0;
                }
                ret += hour + ":";
            }
            else if (len == 2)
            {
                // With len 2, hours are folded into minutes, so 3725 gives "62:05" rather than
                // "02:05".
                min = secs / 60;
            }
            if (min < 10)
            {
                ret += 0;
            }
            ret += min + ":";
            if (sec < 10)
            {
                ret += 0;
            }
            ret += sec;
            return ret;
        }
    }
}
