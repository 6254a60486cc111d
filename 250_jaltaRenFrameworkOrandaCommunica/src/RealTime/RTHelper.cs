using System;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    /// <summary>
    /// The figures that the real-time event args derive in their constructors. A count of zero
    /// (no shift time, nothing offered) gives 0 rather than a division by zero.
    /// </summary>
    public static class RTHelper
    {
        /// <summary>
        /// Every offered call ends handled, abandoned or interflowed.
        /// </summary>
        public static int CalculateOffered(int handled, int abandoned, int interflowed)
        {
            return handled + abandoned + interflowed;
        }

        /// <summary>
        /// Handled calls as a whole percentage of those offered, truncated.
        /// </summary>
        public static int CalculateServiceLevel(int offered, int handled)
        {
            return offered > 0 ? (int)(handled * 100L / offered) : 0;
        }

        /// <summary>
        /// The share of offered calls that were handled, as a whole percentage.
        /// </summary>
        public static int CalculateAverageHandled(int offered, int handled)
        {
            return CalculateServiceLevel(offered, handled);
        }

        /// <summary>
        /// Seconds to a TimeSpan; zero or negative seconds become TimeSpan.Zero.
        /// </summary>
        public static TimeSpan ConvertIntToTimeSpan(int seconds)
        {
            return seconds > 0 ? TimeSpan.FromSeconds(seconds) : TimeSpan.Zero;
        }

        /// <summary>
        /// ACD calls less the short ones, per hour of shift.
        /// </summary>
        public static double CalculateCallsPerHour(TimeSpan shiftDuration, int acdCount, int shortAcdCount)
        {
            return shiftDuration > TimeSpan.Zero ? (acdCount - shortAcdCount) / shiftDuration.TotalHours : 0;
        }

        /// <summary>
        /// Do-not-disturb and make-busy time as a percentage of the shift.
        /// </summary>
        public static double CalculateUnavailablePercent(TimeSpan dndDuration, TimeSpan makeBusyDuration, TimeSpan shiftDuration)
        {
            return shiftDuration > TimeSpan.Zero ? (dndDuration.TotalSeconds + makeBusyDuration.TotalSeconds) * 100.0 / shiftDuration.TotalSeconds : 0;
        }
    }
}
