/*
 * Holds one interval's queue statistics: conversation counts by outcome, total duration and a
 * service level percentage, keyed by the interval number.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class QueueByPeriodIntervalModel
    {
        [Key]
        public int Interval { get; set; }
        public DateTimeOffset IntervalTime { get; set; }
        public int AnsweredConversations { get; set; }
        public int AbandonnedConversations { get; set; }
        public int InterflowedConversations { get; set; }
        public int RequeuedConversations { get; set; }
        /// <summary>
        /// Each count is a separate int; this class does not check that they add up to the offered
        /// count.
        /// </summary>
        public int OfferredConversations { get; set; }
        public int ShortAbandonnedConversations { get; set; }
        public TimeSpan ConversationTotalDuration { get; set; }
        /// <summary>
        /// The percentage is a whole number, so fractions are not kept.
        /// </summary>
        public int ServiceLevelPercentage { get; set; }
    }
}
