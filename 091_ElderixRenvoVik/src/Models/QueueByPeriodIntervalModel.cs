using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// This model represents TABLE 5 as noted in document.
    /// Based on the interval it will return a date range.
    /// </summary>
    public class QueueByPeriodIntervalModel
    {
        /// <summary>
        /// Interval number is the key; IntervalTime gives its start.
        /// </summary>
        [Key] public int Interval { get; set; }
        public DateTimeOffset IntervalTime { get; set; }
        public int AnsweredConversations { get; set; }
        public int AbandonnedConversations { get; set; }
        public int InterflowedConversations { get; set; }
        public int RequeuedConversations { get; set; }
        public int OfferredConversations { get; set; }
        public int ShortAbandonnedConversations { get; set; }
        public TimeSpan ConversationTotalDuration { get; set; }
        /// <summary>
        /// Whole-number percentage, so fractions are dropped.
        /// </summary>
        public int ServiceLevelPercentage { get; set; }
    }
}
