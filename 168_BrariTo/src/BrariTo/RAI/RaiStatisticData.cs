using System;

namespace BrariTo.RAI
{
    /// <summary>
    /// Encapsulates RAI statistic data
    /// </summary>
    public sealed class RaiStatisticData
    {
        /// <summary>
        /// Gets the date and time the statistic counter was updated
        /// </summary>
        public DateTime DateAndTime { get; private set; }

        /// <summary>
        /// Gets the number of occurances assosiated with the statistic since the last statistic update
        /// </summary>
        public uint Value { get; private set; }

        /// <summary>
        /// Value counts occurrences since the previous statistic update, not a running total.
        /// </summary>
        internal RaiStatisticData(DateTime dateAndtime, uint value)
        {
            DateAndTime = dateAndtime;
            Value = value;
        }
    }
}
