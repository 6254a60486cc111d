/*
 * Turns durations, byte counts and numbers into short readable strings. FormatTime starts at the
 * largest nonzero unit. FormatSize divides by 1024 up to terabytes. FormatNumber groups thousands
 * with the invariant culture. Negative sizes and numbers give an empty string.
 */
using System;
using System.Globalization;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    public static class FormatExtension
    {
        public static String FormatTime(this System.TimeSpan span)
        {
            // The largest positive unit picks the pattern, and smaller units are still shown when
            // zero, as in "1h 0m 5s". Spans under one second show only milliseconds, as in
            // "250ms". Negative spans also fall through to the milliseconds branch.
            if (span.Days > 0)
            {
                return String.Format("{0:0}d {1:0}h {2:0}m {3:0}s", span.Days, span.Hours, span.Minutes, span.Seconds);
            }
            else if (span.Hours > 0)
            {
                return String.Format("{0:0}h {1:0}m {2:0}s", span.Hours, span.Minutes, span.Seconds);
            }
            else if (span.Minutes > 0)
            {
                return String.Format("{0:0}m {1:0}s", span.Minutes, span.Seconds);
            }
            else if (span.Seconds > 0)
            {
                return String.Format("{0:0}s", span.Seconds);
            }
            else
            {
                return String.Format("{0:0}ms", span.Milliseconds);
            }
        }

        public static string FormatSize(this double fileSize)
        {
            if (fileSize < 0)
            {
                return "";
            }
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = fileSize;
            int unitIndex = 0;
            // Division stops at TB, so 1536 gives "1.5 KB", and 1024^5 bytes stay as "1024 TB".
            while (size >= 1024 && unitIndex < units.Length - 1)
            {
                size /= 1024;
                unitIndex++;
            }
            // "0.##" shows up to two decimals without trailing zeros, so 1,500,000 bytes give
            // 1464.84 KB and then "1.43 MB". The decimal separator follows the current culture.
            return String.Format("{0:0.##} {1}", size, units[unitIndex]);
        }

        public static string FormatSize(this ulong fileSize)
        {
            if (fileSize < 0)
            {
                return "";
            }
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = fileSize;
            int unitIndex = 0;
            while (size >= 1024 && unitIndex < units.Length - 1)
            {
                size /= 1024;
                unitIndex++;
            }
            return String.Format("{0:0.##} {1}", size, units[unitIndex]);
        }

        public static string FormatSize(this long fileSize)
        {
            if (fileSize < 0)
            {
                return "";
            }
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = fileSize;
            int unitIndex = 0;
            while (size >= 1024 && unitIndex < units.Length - 1)
            {
                size /= 1024;
                unitIndex++;
            }
            return String.Format("{0:0.##} {1}", size, units[unitIndex]);
        }

        public static string FormatNumber(this double number)
        {
            // Written as a negated comparison so that NaN also returns empty, because any
            // comparison with NaN is false.
            if (!(number >= 0))
            {
                return "";
            }
            // N0 rounds to a whole number with comma grouping, so 1234567.6 gives "1,234,568".
            return number.ToString("N0", CultureInfo.InvariantCulture);
        }

        public static string FormatNumber(this long number)
        {
            if (number < 0)
            {
                return "";
            }
            return number.ToString("N0", CultureInfo.InvariantCulture);
        }

        public static string FormatNumber(this float number)
        {
            // The same NaN handling applies to float.
            if (!(number >= 0))
            {
                return "";
            }
            return number.ToString("N0", CultureInfo.InvariantCulture);
        }

    public static string FormatNumber(this int number)
        {
            if (number < 0)
            {
                return "";
            }
            return number.ToString("N0", CultureInfo.InvariantCulture);
        }
    }
}
