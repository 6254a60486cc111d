using System;

namespace jaltaRen.Framework.Common.Timezone
{
    public class LocalDateTime
    {
        /// <summary>
        /// Current DateTime converted to the provided timezone
        /// </summary>
        public DateTime DateTime { get; set; }
        public TimeZoneInfo TimeZoneInfo { get; private set; }

        /// <summary>
        /// Instantiate LocalDateTime for for the current date and specified timezoneRegion
        /// </summary>
        /// <param name="timeZoneRegion"></param>
        public LocalDateTime(jaltaRen.Lookup.TimeZoneRegion timeZoneRegion) : this(DateTime.Now, timeZoneRegion)
        {
        }

        /// <summary>
        /// Instantiate LocalDateTime for the provided localDatetime and timeZoneRegion
        /// </summary>
        /// <param name="localDatetime"></param>
        /// <param name="timeZoneRegion"></param>
        public LocalDateTime(DateTime localDatetime, jaltaRen.Lookup.TimeZoneRegion timeZoneRegion)
        {
            // The region's string value must be a system time zone id, or FindSystemTimeZoneById
            // throws TimeZoneNotFoundException.
            TimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(StringEnum.GetStringValue(timeZoneRegion));
            // An input of Unspecified kind is treated as local machine time.
            DateTime = TimeZoneInfo.ConvertTime(localDatetime, TimeZoneInfo);
        }

        /// <summary>
        /// Converts localDatetime to timeZoneRegion
        /// </summary>
        /// <param name="localDatetime"></param>
        /// <param name="timeZoneRegion"></param>
        /// <returns></returns>
        public static DateTime ConvertTime(DateTime localDatetime, jaltaRen.Lookup.TimeZoneRegion timeZoneRegion)
        {
            return TimeZoneInfo.ConvertTime(localDatetime, TimeZoneInfo.FindSystemTimeZoneById(StringEnum.GetStringValue(timeZoneRegion)));
        }

        /// <summary>
        /// Converts DateTime which is in UTC to specified timeZoneRegion
        /// </summary>
        /// <param name="dateTimeUTC"></param>
        /// <param name="timeZoneRegion"></param>
        /// <returns></returns>
        public static DateTime ConvertToTimeFromUTC(DateTime dateTimeUTC, jaltaRen.Lookup.TimeZoneRegion timeZoneRegion)
        {
            // ConvertTimeFromUtc throws ArgumentException when dateTimeUTC has Local kind.
            return TimeZoneInfo.ConvertTimeFromUtc(dateTimeUTC, TimeZoneInfo.FindSystemTimeZoneById(StringEnum.GetStringValue(timeZoneRegion)));
        }

        /// <summary>
        /// Converts DateTime specific to the timeZoneRegion and converts it to UTC
        /// </summary>
        /// <param name="localdateTime"></param>
        /// <param name="timeZoneRegion"></param>
        /// <returns></returns>
        public static DateTime ConvertTimeToUtc(DateTime localdateTime, jaltaRen.Lookup.TimeZoneRegion timeZoneRegion)
        {
            // Forcing Unspecified makes the value read as a time in the target zone, not the
            // machine's. A time that does not exist in that zone, as in a DST gap, still throws.
            DateTime oSrce = DateTime.SpecifyKind(localdateTime, DateTimeKind.Unspecified);
            return TimeZoneInfo.ConvertTimeToUtc(oSrce, TimeZoneInfo.FindSystemTimeZoneById(StringEnum.GetStringValue(timeZoneRegion)));
        }

        /// <summary>
        /// Converts from UTC based on the timeZone defaulted to the default server timezone
        /// </summary>
        /// <param name="dateTimeUTC"></param>        
        /// <returns></returns>
        public static DateTime ConvertToTimeFromUTC(DateTime dateTimeUTC)
        {
            TimeZoneInfo objTimeZone = TimeZoneInfo.Local;
            // Looks the local zone up again by its id.
            return TimeZoneInfo.ConvertTimeFromUtc(dateTimeUTC, TimeZoneInfo.FindSystemTimeZoneById(objTimeZone.Id));
        }
    }
}
