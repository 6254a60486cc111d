/*
 * Parses date strings against a fixed list of patterns with en-US names, and can shift the result
 * by an hour for daylight saving. Dates are formatted with the same culture, and the colon is
 * removed from numeric offsets.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace SqlFunctions
{
    internal sealed class DateValue
    {
        /// <summary>
        /// A string matching any entry is accepted. The last entry is the one
        /// Certificate.CheckValidity formats with, and "MM/dd/yyyy HH:mm:ss" matches ToString.
        /// </summary>
        public static string[] KnownFormats = new string[] { "ddd, d MMM yy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm:ss zzz", "d MMM yy HH:mm:ss zzz", "d MMM yyyy HH:mm:ss zzz", "MM/dd/yyyy HH:mm:ss", "ddd, d MMM yy HH:mm:ss zz", "ddd, d MMM yyyy HH:mm:ss zz", "ddd, d MMM yy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yy HH:mm:ss z", "ddd, d MMM yyyy HH:mm:ss z", "ddd, dd MMM yyyy HH:mm:ss 'GMT'", "dddd, MMMM dd, yyyy h:mm:ss tt", "dddd, MMMM dd yyyy h:mm tt", "R", "s", "U", "u", "G", "g", "F", "f", "yyMMddHHmmssZ", "yyyyMMddHHmmssZ", "yyMMddHHmmsszzzz", "yyyyMMddHHmmsszzzz", "yyyyMMddHHmmssffff", "dd-MMM-yyyy HH:mm:ss" };
        /// <summary>
        /// Fixing en-US keeps month and day names in English whatever the machine culture is.
        /// </summary>
        private static DateTimeFormatInfo usFormat = new CultureInfo("en-US").DateTimeFormat;
        private static DateTime zeroDate = new DateTime(0L);
        private DateTime dateTime;

        public static string FormatNow(string format) { var text = new DateValue().Format(format); return text; }

        internal static DateTime ParseDate(string text) { var date = ParseDateWith(text, true); return date; }

        internal static DateTime ParseDateWith(string text, bool adjustDaylight)
        {
            DateTime date; RegistryKey key; bool autoDaylightDisabled; TimeZone zone; DateTime result;
            try { date = DateTime.ParseExact(text, KnownFormats, usFormat, DateTimeStyles.AllowWhiteSpaces);
                // Registry or time-zone failures are swallowed, so the parsed date is returned
                // without the shift.
                if (adjustDaylight) try { key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\TimeZoneInformation");
                    // A missing key, or a DisableAutoDaylightTimeSet value of 1, leaves the date
                    // unshifted.
                    if (key != null) { autoDaylightDisabled = (int)key.GetValue("DisableAutoDaylightTimeSet", 0) == 1; if (!autoDaylightDisabled) { zone = TimeZone.CurrentTimeZone;
                                // A date in daylight time parsed while the clock is in standard
                                // time moves back one hour, and the reverse case moves forward one
                                // hour; for example, a July date parsed in January comes out one
                                // hour earlier.
                                if (zone.IsDaylightSavingTime(date) && !zone.IsDaylightSavingTime(DateTime.Now)) { date = date.AddHours(-1.0); } else if (!zone.IsDaylightSavingTime(date) && zone.IsDaylightSavingTime(DateTime.Now)) { date = date.AddHours(1.0); }
                            } key.Close(); } } catch { } result = date; } catch (Exception) { throw new Asn1Exception(202, "Date string is in an unknown format."); }
            return result;
        }

        /// <summary>
        /// Offsets such as "+05:30" become "+0530". Any failure, including a bad format string,
        /// becomes Asn1Exception 202.
        /// </summary>
        internal static string FormatDate(DateTime date, string format) { try { var text = date.ToString(format, usFormat); return PatternMatcher.ReplaceMatch(text, "([+-]\\d\\d):(\\d\\d)", "$1$2"); } catch (Exception) { } throw new Asn1Exception(202, "Could not understand date format string."); }

        /// <summary>
        /// Captures the local clock at construction, not at formatting time.
        /// </summary>
        public DateValue() : this(DateTime.Now) { }

        public DateValue(DateTime date) { dateTime = date; }

        public override string ToString() { var text = Format("MM/dd/yyyy HH:mm:ss"); return text; }

        public string Format(string format) { var text = FormatDate(GetDateTime(), format); return text; }

        public DateTime GetDateTime() { var date = dateTime; return date; }
    }
}
