using System;
using System.Globalization;

namespace SqlFunctions {
    /// <summary>
    /// Represents Date and Time value.
    /// </summary>
    internal class SmartDate {
        /// <summary>
        /// Constructs Date instance with current date and time.
        /// </summary>
        public SmartDate() {
            this.value = System.DateTime.Now;
        }

        /// <summary>
        /// Constructs Date instance with Ticks.
        /// </summary>
        /// <param name="ticks">A date and time expressed in the number of 100-nanosecond intervals 
        /// that have elapsed since January 1, 0001 at 00:00:00.000 in the Gregorian calendar.</param>
        public SmartDate(long ticks) : this(ticks, false) {
        }

        /// <summary>
        /// Constructs Date instance with Ticks and utc parameters.
        /// </summary>
        /// <param name="ticks">A date and time expressed in ticks, or a Windows file time in UTC.</param>
        /// <param name="utc">True if ticks hold a Windows file time in UTC.</param>
        public SmartDate(long ticks, bool utc) {
            if (utc) {
                // With utc set, ticks are read as a Windows file time (100-nanosecond intervals
                // since 1601 in UTC) and shown in local time.
                this.value = System.DateTime.FromFileTimeUtc(ticks).ToLocalTime();
            } else {
                this.value = new System.DateTime(ticks);
            }
        }

        /// <summary>
        /// Constructs Date instance with System.DateTime value.
        /// </summary>
        /// <param name="value">System.DateTime value.</param>
        public SmartDate(System.DateTime value) {
            this.value = value;
        }

        /// <summary>
        /// Constructs Date instance with Date value.
        /// </summary>
        /// <param name="year">Year</param>
        /// <param name="month">Month</param>
        /// <param name="day">Day</param>
        public SmartDate(int year, int month, int day) {
            this.value = new DateTime(year, month, day);
        }

        /// <summary>
        /// Constructs Date instance.
        /// </summary>
        /// <param name="year">Year</param>
        /// <param name="month">Month</param>
        /// <param name="day">Day</param>
        /// <param name="hour">Hour</param>
        /// <param name="minute">Minute</param>
        /// <param name="second">Second</param>
        public SmartDate(int year, int month, int day, int hour, int minute, int second) {
            this.value = new DateTime(year, month, day, hour, minute, second);
        }

        /// <summary>
        /// Constructs Date instance.
        /// </summary>
        /// <param name="year">Year</param>
        /// <param name="month">Month</param>
        /// <param name="day">Day</param>
        /// <param name="hour">Hour</param>
        /// <param name="minute">Minute</param>
        /// <param name="second">Second</param>
        /// <param name="millisecond">Millisecond</param>
        public SmartDate(int year, int month, int day, int hour, int minute, int second, int millisecond) {
            this.value = new DateTime(year, month, day, hour, minute, second, millisecond);
        }

        /// <summary>
        /// Converts the specified string representation of a date and time to its Date equivalent.
        /// </summary>
        /// <param name="stringDate">A string containing a date and time to convert.</param>
        /// <returns>An object equivalent to the date and time contained in s.</returns>
        public static SmartDate Parse(string stringDate) {
            return ParseInvariant(stringDate, false);
        }

        /// <summary>
        /// Converts the specified string representation of a date and time to its Date equivalent.
        /// </summary>
        /// <param name="stringDate">A string containing a date and time to convert.</param>
        /// <param name="useGMT">true to use Greenwith mean time. false not to use GMT.</param>
        /// <param name="useDaylightSaving">true to use daylight saving time if daylight saving time is obserbed. false not to use DS.</param>
        /// <returns>An object equivalent to the date and time contained in a string.</returns>
        public static SmartDate ParseWithCurrentCulture(string stringDate, bool useGMT, bool useDaylightSaving) {
            // use current culture in this version.
            CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // The useDaylightSaving argument is not passed on and has no effect here.
            return ParseWithFallback(stringDate, useGMT, culture);
        }

        /// <summary>
        /// Converts the specified string representation of a date and time to its Date equivalent.
        /// </summary>
        /// <param name="stringDate">A string containing a date and time to convert.</param>
        /// <param name="useGMT">true to use Greenwith mean time. false not to use GMT.</param>
        /// <returns>An object equivalent to the date and time contained in s.</returns>
        public static SmartDate ParseInvariant(string stringDate, bool useGMT) {
            return ParseWithFallback(stringDate, useGMT, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the specified string representation of a date and time to its Date equivalent.
        /// </summary>
        /// <param name="stringDate">A string containing a date and time to convert.</param>
        /// <param name="useGMT">true to use Greenwith mean time. false not to use GMT.</param>
        /// <param name="culture">An object that supplies culture-specific parsing information about stringDate.</param>
        /// <returns>An object equivalent to the date and time contained in s.</returns>
        public static SmartDate ParseWithFallback(string stringDate, bool useGMT, CultureInfo culture) {
            // A null or empty string yields the current time instead of an error.
            if (CoreHelpers.IsNullOrEmpty(stringDate)) {
                return Now();
            }

            try {
                if (useGMT) {
                    // With useGMT the invariant culture is used and a string without an offset is
                    // taken as UTC; the culture argument is ignored.
                    return new SmartDate(DateTime.Parse(stringDate, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal));
                }

                return new SmartDate(DateTime.Parse(stringDate, culture));
            } catch (System.Exception) {
                // After a normal parse fails, the format that last succeeded for a string of the
                // same length is tried first, which skips the long format list for repeated
                // inputs.
                string cachedFormat = (string) CachedFormats.JY(stringDate.Length);
                if (!CoreHelpers.IsNullOrEmpty(cachedFormat)) {
                    try {
                        return ParseExactCore(stringDate, cachedFormat, useGMT);
                    } catch (ScriptException) {
                    }
                }

                try {
                    // An all-digit string is taken as a Windows file time in UTC; zero, negative
                    // or unparseable numbers fall through to the format list.
                    if (CoreHelpers.IsNumeric(stringDate)) {
                        long fileTime = CoreHelpers.ParseLongOrDefault(stringDate, -1);
                        if (fileTime > 0) {
                            return new SmartDate(fileTime, true);
                        }
                    }
                } catch (Exception) {
                }

                // Formats are tried in array order and the first one that matches wins, so order
                // in ParseFormats decides ambiguous strings.
                for (int i = 0; i < ParseFormats.Length; i++) {
                    try {
                        return ParseExactCore(stringDate, ParseFormats[i], useGMT);
                    } catch (ScriptException) {
                    }
                }

                // Reached only when every attempt failed.
                throw new ToolkitException("Error parsing Date value [" + stringDate + "].");
            }
        }

        /// <summary>
        /// Converts the specified string representation of a date and time to its Date equivalent.
        /// </summary>
        /// <param name="s">A string containing a date and time to convert.</param>
        /// <param name="format">The required format of s.</param>
        /// <returns>An object equivalent to the date and time contained in s.</returns>
        public static SmartDate ParseExact(string s, string format) {
            return ParseExactCore(s, format, false);
        }

        /// <summary>
        /// Converts the specified string representation of a date and time to its Date equivalent.
        /// </summary>
        /// <param name="dateString">A string containing a date and time to convert.</param>
        /// <param name="format">The required format of dateString.</param>
        /// <param name="gmt">True to parse using Greenwith Mean Time.</param>
        /// <returns>An object equivalent to the date and time contained in s.</returns>
        public static SmartDate ParseExactCore(string dateString, string format, bool gmt) {
            // No format means a free-form invariant parse, which may itself fall back to the
            // format list.
            if (CoreHelpers.IsNullOrEmpty(format)) {
                return ParseInvariant(dateString, gmt);
            }

            SmartDate result;
            try {
                // Abbreviations such as EST are turned into numeric offsets first, since
                // ParseExact cannot read them.
                dateString = NormalizeTimeZone(dateString);
                if (gmt) {
                    result = new SmartDate(DateTime.ParseExact(dateString, format, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal));
                } else {
                    result = new SmartDate(DateTime.ParseExact(dateString, format, System.Globalization.CultureInfo.InvariantCulture));
                }

                // The normalized string's length is the cache key, so later lookups by the raw
                // length can miss when normalization changed the length.
                if (!(CachedFormats.ContainsKey(dateString.Length) && CachedFormats.ContainsValue(format))) {
                    CachedFormats.Ji(dateString.Length, format);
                }
            } catch (System.Exception) {
                // Every parse failure, including a null string, is reported as a ToolkitException.
                throw new ToolkitException("Error parsing Date value [" + dateString + "].");
            }

            return result;
        }

        /// <summary>
        /// Returns a Date instance initialized to the current date and time.
        /// </summary>
        /// <returns>An instance of Date class.</returns>
        public static SmartDate Now() {
            return new SmartDate();
        }

        /// <summary>
        /// Indicates whether the specified year is a leap year.
        /// </summary>
        /// <param name="year">Year</param>
        /// <returns>True if year is a leap year.</returns>
        public static bool IsLeapYear(int year) {
            // Checked here so the caller gets a ToolkitException rather than the framework's range
            // exception.
            if (!(year >= 1 && year <= 9999)) {
                throw new ToolkitException("The year is out of range. (0 < year < 9999)");
            }

            return System.DateTime.IsLeapYear(year);
        }

        /// <summary>
        /// Adds the specified number of days to corresponding Date value.
        /// </summary>
        /// <param name="value">Number of days.</param>
        public void AddDays(int value) {
            this.value = this.value.AddDays(value);
        }

        /// <summary>
        /// Adds the specified number of hours to corresponding Date value.
        /// </summary>
        /// <param name="value">Number of hours.</param>
        public void AddHours(int value) {
            this.value = this.value.AddHours(value);
        }

        /// <summary>
        /// Adds the specified number of milliseconds to corresponding Date value.
        /// </summary>
        /// <param name="value">Number of milliseconds.</param>
        public void AddMilliseconds(int value) {
            this.value = this.value.AddMilliseconds(value);
        }

        /// <summary>
        /// Adds the specified number of minutes to corresponding Date value.
        /// </summary>
        /// <param name="value">Number of minutes.</param>
        public void AddMinutes(int value) {
            this.value = this.value.AddMinutes(value);
        }

        /// <summary>
        /// Adds the specified number of months to corresponding Date value.
        /// </summary>
        /// <param name="value">Number of months.</param>
        public void AddMonths(int value) {
            this.value = this.value.AddMonths(value);
        }

        /// <summary>
        /// Adds the specified number of seconds to corresponding Date value.
        /// </summary>
        /// <param name="value">Number of seconds.</param>
        public void AddSeconds(int value) {
            this.value = this.value.AddSeconds(value);
        }

        /// <summary>
        /// Adds the specified number of years to corresponding Date value.
        /// </summary>
        /// <param name="value">Number of years.</param>
        public void AddYears(int value) {
            this.value = this.value.AddYears(value);
        }

        /// <summary>
        /// Compares this instance to another Date value and returns an integer
        /// that states whether the value of this instance is earlier, the same 
        /// or later than the value of the other instance.
        /// </summary>
        /// <param name="other">Another Date instance compared by the method.</param>
        /// <returns>0 if both instances are identical, negative number if this 
        /// instance is earlier than the specified instance or positive number otherwise.</returns>
        public int CompareTo(SmartDate other) {
            return this.value.CompareTo(other.value);
        }

        /// <summary>
        /// Calculates the difference between this instance and another Date value.
        /// </summary>
        /// <param name="other">Another Date instance compared by the method.</param>
        /// <param name="interval">Time interval for the result.</param>
        /// <returns>Returns the difference between two Date values in units of specified time interval.</returns>
        public long DifferenceIn(SmartDate other, int interval) {
            // The result is this value minus other, so it is negative when this instance is
            // earlier.
            System.TimeSpan difference = this.value.Subtract(other.value);
            switch (interval) {
            case 0:
                // Casting truncates toward zero, so 1.9 days gives 1 and -1.9 gives -1.
                return (long) difference.TotalDays;
            case 1:
                return (long) difference.TotalHours;
            case 2:
                return (long) difference.TotalMinutes;
            case 3:
                return (long) difference.TotalSeconds;
            case 4:
                return (long) difference.TotalMilliseconds;
            default:
                throw new ToolkitException("Unsupport interval type specified.");
            }
        }

        /// <summary>
        /// Converts the Date value to its equivalent string representation.
        /// </summary>
        /// <param name="format">Format pattern.</param>
        /// <returns>The date and time, formatted in the format pattern.</returns>
        public string Format(string format) {
            return this.FormatWith(format, false);
        }

        /// <summary>
        /// Converts the Date value to its equivalent string representation.
        /// </summary>
        /// <param name="format">Format pattern.</param>
        /// <param name="gmt">True to format using Greenwith Mean Time.</param>
        /// <param name="culture">An object that supplies culture-specific information about result string.</param>
        /// <returns>The date and time, formatted in the format pattern.</returns>
        public string FormatCore(string format, bool gmt, CultureInfo culture) {
            if (CoreHelpers.IsNullOrEmpty(format)) {
                format = DefaultFormat;
            }

            // "file" is matched in any case and gives the Windows file time in UTC as a number.
            if (format.ToLower().Equals("file")) {
                return CoreHelpers.LongToString(this.value.ToUniversalTime().ToFileTimeUtc());
            }

            // "r" in any case, exact "u", or gmt convert to UTC first, since these patterns print
            // the time as universal.
            if (format.ToLower().Equals("r") || format.Equals("u") || gmt) {
                return this.value.ToUniversalTime().ToString(format);
            }

            if (culture != null) {
                return this.value.ToString(format, culture);
            }

            return this.value.ToString(format);
        }

        /// <summary>
        /// Converts the Date value to its equivalent string representation.
        /// </summary>
        /// <param name="format">Format pattern.</param>
        /// <param name="gmt">True to format using Greenwith Mean Time.</param>
        /// <returns>The date and time, formatted in the format pattern.</returns>
        public string FormatWith(string format, bool gmt) {
            return this.FormatCore(format, gmt, null);
        }

        /// <inheritdoc/>
        public override string ToString() {
            return this.Format(DefaultFormat);
        }

        /// <summary>
        /// Converts the Date value to its equivalent short string representation.
        /// </summary>
        /// <returns>The date, represented in the short date pattern.</returns>
        public string FormatShortDate() {
            return this.Format("d");
        }

        /// <summary>
        /// Returns the Ticks representation of this value.
        /// </summary>
        public long GetTicks() {
            return this.value.Ticks;
        }

        /// <summary>
        /// Gets the year portion of this Date value.
        /// </summary>
        public int GetYear() {
            return this.value.Year;
        }

        /// <summary>
        /// Gets the month portion of this Date value.
        /// </summary>
        public int GetMonth() {
            return this.value.Month;
        }

        /// <summary>
        /// Gets the day portion of this Date value.
        /// </summary>
        public int GetDay() {
            return this.value.Day;
        }

        /// <summary>
        /// Gets the day of week of this Date value.
        /// </summary>
        public int GetDayOfWeek() {
            return (int) this.value.DayOfWeek;
        }

        /// <summary>
        /// Gets the day of year of this Date value.
        /// </summary>
        public int GetDayOfYear() {
            return this.value.DayOfYear;
        }

        /// <summary>
        /// Gets the hour portion of this Date value.
        /// </summary>
        public int GetHour() {
            return this.value.Hour;
        }

        /// <summary>
        /// Gets the minute portion of this Date value.
        /// </summary>
        public int GetMinute() {
            return this.value.Minute;
        }

        /// <summary>
        /// Gets the second portion of this Date value.
        /// </summary>
        public int GetSecond() {
            return this.value.Second;
        }

        /// <summary>
        /// Gets the millisecond portion of this Date value.
        /// </summary>
        public int GetMillisecond() {
            return this.value.Millisecond;
        }

        /// <summary>
        /// Returns the System.DateTime value of this instance.
        /// </summary>
        public System.DateTime ToDateTime() {
            return this.value;
        }

        // The formatted string of the date and time.
        private static string DefaultFormat = "yyyy-MM-dd'T'HH:mm:ss zzz";

        // Time zone abbreviations and the offsets that replace them, in the order they are tried.
        private static readonly string[][] TimeZoneSuffixes = new string[][] {
            new string[] {" UT", "+00:00"},
            new string[] {" GMT", "+00:00"},
            new string[] {" EST", "-05:00"},
            new string[] {" EDT", "-04:00"},
            new string[] {" CST", "-06:00"},
            new string[] {" CDT", "-05:00"},
            new string[] {" MST", "-07:00"},
            new string[] {" MDT", "-06:00"},
            new string[] {" PST", "-08:00"},
            new string[] {" PDT", "-07:00"},
            new string[] {" Z", "+00:00"},
            new string[] {" A", "-01:00"},
            new string[] {" M", "-12:00"},
            new string[] {" N", "+01:00"},
            new string[] {" Y", "+12:00"}
        };

        /// <summary>
        /// The first matching suffix wins, and the match ignores case. The leading space is kept
        /// and the offset is appended, so "Mon 10:00 EST" becomes "Mon 10:00 -05:00".
        /// </summary>
        private static string NormalizeTimeZone(string dateString) {
            if (CoreHelpers.IsNullOrEmpty(dateString)) {
                return dateString;
            }

            // Trimming comes first so trailing blanks do not hide the suffix.
            dateString = dateString.Trim();
            foreach (string[] suffix in TimeZoneSuffixes) {
                if (dateString.EndsWith(suffix[0], StringComparison.OrdinalIgnoreCase)) {
                    return dateString.Substring(0, dateString.Length - suffix[0].Length + 1) + suffix[1];
                }
            }

            return dateString;
        }

        // The Date value.
        private System.DateTime value;
        /// <summary>
        /// Tried in this order after the cached format, so more precise patterns come before
        /// shorter ones of the same shape.
        /// </summary>
        protected internal static string[] ParseFormats = new string[] {"ddd, dd MMM yyyy HH:mm:ss.fffffff zzzz", "ddd, dd MMM yyyy HH:mm:ss.ffffff zzzz", "ddd, dd MMM yyyy HH:mm:ss.fffff zzzz", "ddd, dd MMM yyyy HH:mm:ss.ffff zzzz", "ddd, dd MMM yyyy HH:mm:ss.fff zzzz", "ddd, dd MMM yyyy HH:mm:ss.ff zzzz", "ddd, dd MMM yyyy HH:mm:ss.f zzzz", "ddd, dd MMM yyyy HH:mm:ss.f zzz", "ddd, dd MMM yyyy HH:mm:ss.f zz", "ddd, dd MMM yyyy HH:mm:ss zzzz", "ddd, dd MMM yyyy HH:mm:ss zzz", "ddd, dd MMM yyyy HH:mm:ss zz", "ddd, dd MMM yy HH:mm:ss.fffffff zzzz", "ddd, dd MMM yy HH:mm:ss.ffffff zzzz", "ddd, dd MMM yy HH:mm:ss.fffff zzzz", "ddd, dd MMM yy HH:mm:ss.ffff zzzz", "ddd, dd MMM yy HH:mm:ss.fff zzzz", "ddd, dd MMM yy HH:mm:ss.fff zzz", "ddd, dd MMM yy HH:mm:ss.fff zz", "ddd, dd MMM yy HH:mm:ss.ff zzzz", "ddd, dd MMM yy HH:mm:ss.f zzzz", "ddd, dd MMM yy HH:mm:ss zzzz", "ddd, dd MMM yy HH:mm:ss zzz", "ddd, dd MMM yy HH:mm:ss zz", "ddd, d MMM yyyy HH:mm:ss.fffffff zzzz", "ddd, d MMM yyyy HH:mm:ss.ffffff zzzz", "ddd, d MMM yyyy HH:mm:ss.fffff zzzz", "ddd, d MMM yyyy HH:mm:ss.ffff zzzz", "ddd, d MMM yyyy HH:mm:ss.fff zzzz", "ddd, d MMM yyyy HH:mm:ss.fff zzz", "ddd, d MMM yyyy HH:mm:ss.fff zz", "ddd, d MMM yyyy HH:mm:ss.ff zzzz", "ddd, d MMM yyyy HH:mm:ss.f zzzz", "ddd, d MMM yyyy HH:mm:ss zzzz", "ddd, d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm:ss zz", "ddd, d MMM yy HH:mm:ss.fffffff zzzz", "ddd, d MMM yy HH:mm:ss.ffffff zzzz", "ddd, d MMM yy HH:mm:ss.fffff zzzz", "ddd, d MMM yy HH:mm:ss.ffff zzzz", "ddd, d MMM yy HH:mm:ss.fff zzzz", "ddd, d MMM yy HH:mm:ss.fff zzz", "ddd, d MMM yy HH:mm:ss.fff zz", "ddd, d MMM yy HH:mm:ss.ff zzzz", "ddd, d MMM yy HH:mm:ss.f zzzz", "ddd, d MMM yy HH:mm:ss zzzz", "ddd, d MMM yy HH:mm:ss zzz", "ddd, d MMM yy HH:mm:ss zz", "ddd dd MMM yyyy HH:mm:ss zzzz", "ddd dd MMM yyyy HH:mm:ss zzz", "ddd dd MMM yyyy HH:mm:ss zz", "ddd dd MMM yyyy HH:mm:ss z", "ddd dd MMM yyyy HH:mm:ss", "ddd, dd MMM yy HH:mm zzzz", "ddd, dd MMM yy HH:mm zzz", "ddd, dd MMM yy HH:mm zz", "ddd, dd MMM yy HH:mm z", "ddd, dd MMM yy HH:mm:ss zzzz", "ddd, dd MMM yy HH:mm:ss zzz", "ddd, dd MMM yy HH:mm:ss zz", "ddd, dd MMM yy HH:mm:ss z", "ddd, dd MMM yyyy HH:mm:ss zzzz", "ddd, dd MMM yyyy HH:mm:ss zzz", "ddd, dd MMM yyyy HH:mm:ss zz", "ddd, dd MMM yyyy HH:mm:ss z", "ddd, dd MMM yy HH:mm:ss zzz", "ddd, dd MMM yy HH:mm:ss zz", "ddd, dd MMM yy HH:mm:ss z", "ddd, dd MMM yy HH:mm:ss", "ddd, MMM dd yy HH:mm:ss zzz", "ddd, MMM dd yy HH:mm:ss zz", "ddd, MMM dd yy HH:mm:ss z", "ddd, MMM dd yy HH:mm:ss", "dd MMM yyyy HH:mm:ss zzzz", "dd MMM yyyy HH:mm:ss zzz", "dd MMM yyyy HH:mm:ss zz", "dd MMM yyyy HH:mm:ss z", "dd MMM yyyy HH:mm zzzz", "dd MMM yyyy HH:mm zzz", "dd MMM yyyy HH:mm zz", "dd MMM yyyy HH:mm z", "dd MMM yy HH:mm:ss zzz", "dd MMM yy HH:mm:ss zz", "dd MMM yy HH:mm:ss z", "dd MMM yy HH:mm zzzz", "dd MMM yy HH:mm zzz", "dd MMM yy HH:mm zz", "dd MMM yy HH:mm z", "yyyy-MM-dd'T'HH:mm:ss zzzz", "yyyy-MM-dd'T'HH:mm:ss zzz", "yyyy-MM-dd'T'HH:mm:ss zz", "yyyy-MM-dd'T'HH:mm:ss z", "yyyy-MM-dd'T'HH:mm:ss'Z'", "yyyy-MM-dd'T'HH:mm:sszzzz", "yyyy-MM-dd'T'HH:mm:sszzz", "yyyy-MM-dd'T'HH:mm:sszz", "yyyy-MM-dd'T'HH:mm:ssz", "yyyy-MM-dd'T'HH:mm:ss.fffzzzz", "yyyy-MM-dd'T'HH:mm:ss.fffzzz", "yyyy-MM-dd'T'HH:mm:ss.fffzz", "yyyy-MM-dd'T'HH:mm:ss.fffz", "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", "yyyy-MM-dd'T'HH:mm:ss.fff", "yyyy-MM-dd'T'HH:mm:ss", "yyyy-MM-dd'T'HHmmss.fffzzzz", "yyyy-MM-dd'T'HHmmss.fffzzz", "yyyy-MM-dd'T'HHmmss.fffzz", "yyyy-MM-dd'T'HHmmss.fffz", "yyyy-MM-dd'T'HHmmss.fff", "yyyy-MM-dd'T'HH:mmzzzz", "yyyy-MM-dd'T'HH:mmzzz", "yyyy-MM-dd'T'HH:mmzz", "yyyy-MM-dd'T'HH:mmz", "yyyy-MM-dd'T'HH:mm'Z'", "yyyy-MM-dd'T'HH:mm", "yyyy-MM-dd hh:mm:ss a", "MM/dd/yy HH:mm:ss t", "MM/dd/yy HH:mm:ss", "MM/dd/yy", "MM/dd/yyyy hh:mm:ss a", "MM/dd/yyyy HH:mm:ss t", "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy", "MMM dd, yyyy", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss'Z'", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy/MM/dd HH:mm:ss zzz", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd", "MM-dd-yy HH:mm:ss t", "MM-dd-yy HH:mm:ss", "MM-dd-yy", "MM-dd-yyyy hh:mm:ss a", "MM-dd-yyyy HH:mm:ss t", "MM-dd-yyyy HH:mm:ss", "MM-dd-yyyy", "EEE MMM d HH:mm:ss zzz yyyy"};
        /// <summary>
        /// Maps string length to a format that parsed a string of that length; shared by all
        /// threads and instances.
        /// </summary>
        protected internal static NameTable CachedFormats = new NameTable();
    }
}
