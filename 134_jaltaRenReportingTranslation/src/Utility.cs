/*
 * Formats a call duration given in fractional seconds as hours, minutes and seconds, joined by a
 * culture's time separator. The two public methods differ only in where the separator comes from:
 * the current thread's culture, or a culture built from a caller-supplied name. Both pass it to a
 * shared private formatter. The file also holds string constants for language keys and an
 * enumeration of reporting dispositions.
 */
using System;
using System.Globalization;
using System.Threading;

namespace jaltaRen.Reporting.Translation
{
    public static class Utility
    {

        /// <summary>
        /// Returns the call duration as a string
        /// </summary>
        /// <param name="duration">Average call duration in fractional seconds</param>
        /// <returns>Call duration as a string with the format of hhh:mm:ss for localized language</returns>
        public static String GetDurationAsString(double duration)
        {
            String separator = Thread.CurrentThread.CurrentCulture.DateTimeFormat.TimeSeparator;
            return GetDuration(separator, duration);
        }

        public static String GetDurationAsStringWithCulture(String lang, double duration)
        {
            // Passing false for useUserOverride means user-customised settings on the machine are
            // ignored, so the separator is the culture's default. A name the runtime doesn't
            // recognise throws here.
            String separator = new CultureInfo(lang, false).DateTimeFormat.TimeSeparator;
            return GetDuration(separator, duration);
        }

        private static String GetDuration(String separator, double duration)
        {
            // Zero, negative and NaN durations all fail the check below and return this all-zero
            // string.
            String output = "00" + separator + "00" + separator + "00";

            if (duration > 0)
            {
                // Rounding is to whole seconds, with halves going up, so 2.5 becomes 3 seconds.
                TimeSpan timeSpan = TimeSpan.FromSeconds(System.Math.Round(duration, MidpointRounding.AwayFromZero));
                int hours = 0;

                // Days are folded into hours so the hour field can exceed 24 or 99; for example
                // 90061 seconds gives 1 day, 1 hour, 1 minute, 1 second, shown as "25:01:01".
                if (timeSpan.Duration().Days > 0)
                    hours = timeSpan.Duration().Days * 24;

                hours = hours + timeSpan.Duration().Hours;
                int minutes = timeSpan.Duration().Minutes;
                int seconds = timeSpan.Duration().Seconds;
                // Values below 10 get one leading zero, and larger values are left unpadded.
                String strHour = (hours < 10) ? "0" + hours : Convert.ToString(hours);
                String strMinute = (minutes < 10) ? "0" + minutes : Convert.ToString(minutes);
                String strSecond = (seconds < 10) ? "0" + seconds : Convert.ToString(seconds);
                output = strHour + separator + strMinute + separator + strSecond;
            }
            return output;
        }
    }

    public static class LanguageCodes
    {
        public const string SpanishSpain = "Spanish_Spain";
        public const string EnglishUnitedStates = "English_UnitedStates";
        public const string EnglishUnitedKingdom = "English_UnitedKingdom";
        public const string FrenchFrance = "French_France"; 
        public const string DutchBelgium = "Dutch_Belgium";
        public const string DutchTheNetherlands = "Dutch_TheNetherlands";
        public const string FrenchCanada = "French_Canada"; 
        public const string GermanGermany = "German_Germany";
        public const string SpanishChile = "Spanish_Chile"; 
        public const string ChineseSimplified = "Chinese_Simplified"; 
        public const string PortugueseBrazil = "Portuguese_Brazil";
        public const string ItalianItaly = "Italian_Italy";
        public const string RussianRussia = "Russian_Russia";
    }
    /// <summary>
    /// Reporting dispositions
    /// </summary>
    public enum ReportingDisposition
    {
        Unknown = 0,
        Queued = 1,
        /// <summary>
        /// Members after Queued are numbered implicitly from 2 up to Hold at 16, so inserting or
        /// reordering members shifts their stored values.
        /// </summary>
        AgentDecline,
        Interflow,
        Requeue,
        Unavailable,
        AgentAnswer,
        EmailPark,
        AccountCode,
        Transfer,
        Complete,
        Abandon,
        Worktimer,
        Failed,
        Conference,
        Outbound,
        Hold
    };
}
