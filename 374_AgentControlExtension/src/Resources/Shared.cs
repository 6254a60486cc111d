/*
 * Holds shared tables that pair statistic key strings with display labels, in a long form and a
 * short form, plus a short list of default keys. Both tables list the same 23 keys in the same
 * order and differ only in label text. DefaultStats names three of those keys. Every label is read
 * from Properties.Resources once, when the static fields are initialised. The text therefore
 * follows the resource culture in effect at that moment and is not refreshed if Resources.Culture
 * changes later. The fields are public, static and not readonly, so a change made through one
 * reference is seen by every other user of the class.
 */
using System;
using System.Windows.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using jaltaRen.Application.Data.RealTime;

namespace AgentControlExtension.Resources
{
    /// <summary>
    /// Pure static holder with no per-instance state; the three lists are built together when the
    /// class's static fields are first initialised.
    /// </summary>
    public static class AgentShiftStats
    {
        /// <summary>
        /// Long labels keyed by statistic name. It is a list of pairs rather than a dictionary, so
        /// order is kept and finding a key means a linear scan; each key appears once. The last
        /// four entries use the same resource strings as the matching entries in StatsShort.
        /// </summary>
        public static List<KeyValuePair<string, string>> Stats = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("LoggedInDurationToday", Properties.Resources.ShiftDuration),
            new KeyValuePair<string, string>("AcdDurationToday", Properties.Resources.ACDTime),
            new KeyValuePair<string, string>("HoldAcdDurationToday", Properties.Resources.HoldACDTime),
            new KeyValuePair<string, string>("NonAcdDurationToday", Properties.Resources.NonACDTime),
            new KeyValuePair<string, string>("HoldNonAcdDurationToday", Properties.Resources.NonACDHoldTime),
            new KeyValuePair<string, string>("OutboundDurationToday", Properties.Resources.OutDuration),
            new KeyValuePair<string, string>("HoldOutboundDurationToday", Properties.Resources.HoldOutDuration),
            new KeyValuePair<string, string>("DoNotDisturbDurationToday", Properties.Resources.DNDDuration),
            new KeyValuePair<string, string>("MakeBusyDurationToday", Properties.Resources.MakeBusyDuration),
            new KeyValuePair<string, string>("WorkTimerDurationToday", Properties.Resources.WorkTimerDuration),
            new KeyValuePair<string, string>("DoNotDisturbCountToday", Properties.Resources.DNDCount),
            new KeyValuePair<string, string>("MakeBusyToday", Properties.Resources.MKBCount),
            new KeyValuePair<string, string>("AcdConversationsToday", Properties.Resources.ACDCount),
            new KeyValuePair<string, string>("ShortAcdConversationsToday", Properties.Resources.ShortACDCount),
            new KeyValuePair<string, string>("NonAcdConversationsToday", Properties.Resources.NonACDCount),
            new KeyValuePair<string, string>("HoldAcdConversationsToday", Properties.Resources.HoldACDCount),
            new KeyValuePair<string, string>("HoldNonAcdConversationsToday", Properties.Resources.HoldNonACDCount),
            new KeyValuePair<string, string>("OutboundConversationsToday", Properties.Resources.OutCount),
            new KeyValuePair<string, string>("HoldOutboundConversationsToday", Properties.Resources.HoldOutCount),
            new KeyValuePair<string, string>("IsFailedOver", Properties.Resources.IsSecondary),
            new KeyValuePair<string, string>("LoggedInNotPresentDurationToday", Properties.Resources.LoggedInNotPresentDuration),
            new KeyValuePair<string, string>("AverageAnsweredDurationToday", Properties.Resources.AvgHandle),
            new KeyValuePair<string, string>("OccupiedDurationToday", Properties.Resources.TotalOccupancy)
        };

        /// <summary>
        /// Short labels for the same keys, in the same order as Stats, so index i in one list names
        /// the same statistic as index i in the other. Short labels are not unique: DND, MKB, ACD,
        /// NonACD, HoldACD, NonACDHold, Out and OutHold each label both a duration key and a count
        /// key. For example, DND serves both DoNotDisturbDurationToday and DoNotDisturbCountToday,
        /// so a label cannot be mapped back to a single key.
        /// </summary>
        public static List<KeyValuePair<string, string>> StatsShort = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("LoggedInDurationToday", Properties.Resources.Shift),
            new KeyValuePair<string, string>("AcdDurationToday", Properties.Resources.ACD),
            new KeyValuePair<string, string>("HoldAcdDurationToday", Properties.Resources.HoldACD),
            new KeyValuePair<string, string>("NonAcdDurationToday", Properties.Resources.NonACD),
            new KeyValuePair<string, string>("HoldNonAcdDurationToday", Properties.Resources.NonACDHold),
            new KeyValuePair<string, string>("OutboundDurationToday", Properties.Resources.Out),
            new KeyValuePair<string, string>("HoldOutboundDurationToday", Properties.Resources.OutHold),
            new KeyValuePair<string, string>("DoNotDisturbDurationToday", Properties.Resources.DND),
            new KeyValuePair<string, string>("MakeBusyDurationToday", Properties.Resources.MKB),
            new KeyValuePair<string, string>("WorkTimerDurationToday", Properties.Resources.WrapUp),
            new KeyValuePair<string, string>("DoNotDisturbCountToday", Properties.Resources.DND),
            new KeyValuePair<string, string>("MakeBusyToday", Properties.Resources.MKB),
            new KeyValuePair<string, string>("AcdConversationsToday", Properties.Resources.ACD),
            new KeyValuePair<string, string>("ShortAcdConversationsToday", Properties.Resources.ShortACD),
            new KeyValuePair<string, string>("NonAcdConversationsToday", Properties.Resources.NonACD),
            new KeyValuePair<string, string>("HoldAcdConversationsToday", Properties.Resources.HoldACD),
            new KeyValuePair<string, string>("HoldNonAcdConversationsToday", Properties.Resources.NonACDHold),
            new KeyValuePair<string, string>("OutboundConversationsToday", Properties.Resources.Out),
            new KeyValuePair<string, string>("HoldOutboundConversationsToday", Properties.Resources.OutHold),
            new KeyValuePair<string, string>("IsFailedOver", Properties.Resources.IsSecondary),
            new KeyValuePair<string, string>("LoggedInNotPresentDurationToday", Properties.Resources.LoggedInNotPresentDuration),
            new KeyValuePair<string, string>("AverageAnsweredDurationToday", Properties.Resources.AvgHandle),
            new KeyValuePair<string, string>("OccupiedDurationToday", Properties.Resources.TotalOccupancy)
        };

        /// <summary>
        /// Three default keys, each present in both Stats and StatsShort, so a lookup of any
        /// default in either list finds a label.
        /// </summary>
        public static List<string> DefaultStats = new List<string>()
        {
            "LoggedInDurationToday",
            "DoNotDisturbDurationToday",
            "MakeBusyDurationToday"
        };
    }
}
