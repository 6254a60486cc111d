/*
 * Formats DateTime values as strings for Elasticsearch and normalises them to millisecond
 * precision. UTC values get a literal Z suffix and all other kinds get a numeric offset. The
 * nullable overloads map null to an empty string or to null.
 */
using System;
using System.Globalization;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    public static class DateTimeExtension
    {
        private const string LocalTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fffzzz";
        private const string UtcTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fffZ";

        public static string ToElasticsearchDateFormat(this DateTime dateTime)
        {
            // Only Utc gets "Z". Local and Unspecified both use zzz, which writes the local
            // machine offset, for example ".678+01:00" instead of ".678Z".
            string format = dateTime.Kind == DateTimeKind.Utc ? UtcTimeFormat : LocalTimeFormat;
            // The invariant culture is used, so the calendar and separators do not depend on the
            // server's culture.
            return dateTime.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string ToElasticsearchDateFormat(this DateTime? dateTime)
        {
            if (dateTime.HasValue)
            {
                return dateTime.Value.ToElasticsearchDateFormat();
            }
            return string.Empty;
        }

        /// <summary>
        /// The value is converted to UTC before truncation. ToUniversalTime treats an Unspecified
        /// value as local time.
        /// </summary>
        public static DateTime? ToUtcMillisecondsTruncatedToThreeDigits(this DateTime? dateTime)
        {
            if (dateTime.HasValue)
            {
                return dateTime.Value.ToUniversalTime().TruncateMillisecondsToThreeDigits();
            }
            return null;
        }

        public static DateTime TruncateMillisecondsToThreeDigits(this DateTime dateTime)
        {
            // Drops ticks below one millisecond, so at most three fractional digits remain, which
            // matches the .fff formats.
            return dateTime.Truncate(TimeSpan.FromMilliseconds(1));
        }

        public static string ToElasticsearchDateTimeSearchFormat(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static DateTime Truncate(this DateTime dateTime, TimeSpan timeSpan)
        {
            if (timeSpan == TimeSpan.Zero)
            {
                return dateTime;
            }
            // One millisecond is 10,000 ticks, so 123,456,789 ticks lose 6,789 and become
            // 123,450,000.
            return dateTime.AddTicks(-(dateTime.Ticks % timeSpan.Ticks));
        }
    }
}
