/*
 * Packs a DateTime into integer keys: time of day as hhmmss, so 14:05:09 gives 140509, and the
 * date as yyyymmdd.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    public static class DateTimeKeyExtensions
    {
        public static int GetTimeKey(this DateTime time)
        {
            return time.Hour * 10000 + time.Minute * 100 + time.Second;
        }

        public static int GetDateKey(this DateTime date)
        {
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }
    }
}
