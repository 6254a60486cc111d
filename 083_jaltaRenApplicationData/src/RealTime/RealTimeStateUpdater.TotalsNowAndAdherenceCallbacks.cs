/*
 * Applies incoming real-time statistics for queues, queue groups, extensions, agent groups and
 * employee adherence to the matching rows of the in-memory application data set. The event
 * handlers whose names start with Invoke capture their event arguments in a closure and pass it to
 * Invoke. Invoke posts that work to mContext when the field is set, or runs it on the raising
 * thread otherwise, and WrapAction logs anything the work throws. The queue, queue group, agent
 * group and adherence handlers hand the device key, the stats and their update closure to
 * CheckStats. Each update looks its row up by primary key and brackets the writes in BeginEdit and
 * EndEdit, or CancelEdit for queue rows where UpdateField reported no change; several time columns
 * also get a minutes twin addressed by name as the base name plus mMinutesSuffix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.RTClient;
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.Application.Data.RealTime
{
    /// <summary>
    /// The Class that applies real time state updates to the data stored in real time.
    /// </summary>
    internal partial class RealTimeStateUpdater : IRealTimeStateUpdater
    {
        /// <summary>
        /// The on queue totals changed.
        /// </summary>
        private void OnQueueTotalsChanged(QueueTotalsEventArgs args)
        {
            QueueTotalsData stats = args.Stats;
            // The row lookup and every write live inside the closure, so they happen only if and
            // when CheckStats invokes it.
            CheckStats(args.DevicePKey, stats, () =>
            {
                // A key with no QueueNow row makes this event a no-op; no edit is opened and
                // nothing is written.
                ApplicationData.QueueNowRow queue = mConfig.QueueNow.FindByPkey(args.DevicePKey);
                if (queue != null)
                {
                    // Opening the edit first lets every UpdateField call below stage its value on
                    // the row, so the single EndEdit or CancelEdit at the end decides the outcome
                    // for the whole batch.
                    queue.BeginEdit();
                    // Starts false and is set to true by any UpdateField call that actually
                    // writes; nothing resets it, so one change anywhere in the list is enough to
                    // commit.
                    bool updateOccurred = false;
                    ApplicationData.QueueNowDataTable table = mConfig.QueueNow;
                    // Integer counts implement IConvertible, so this takes the compare-then-write
                    // path of the column overload: a stored 10 and an incoming 10 leave the row
                    // untouched and the flag unchanged.
                    UpdateField(queue, table.HandledColumn, stats.AnsweredCalls, ref updateOccurred);
                    UpdateField(queue, table.AbandonedColumn, stats.AbandonedCalls, ref updateOccurred);
                    UpdateField(queue, table.InterflowColumn, stats.InterFlowedCalls, ref updateOccurred);
                    // Offered is not delivered by the event but derived from the three counts, so
                    // answered 10, abandoned 2 and interflowed 1 store 13, and any negative input
                    // stores -1.
                    UpdateField(queue, table.OfferedColumn, 
                        CalculateOffered(stats.AnsweredCalls, stats.AbandonedCalls,stats.InterFlowedCalls), 
                        ref updateOccurred);
                    UpdateField(queue, table.RequeueColumn, stats.RequeudedCalls, ref updateOccurred);
                    // The averages are TimeSpan values, which do not implement IConvertible, so
                    // UpdateField forwards them to its overload that takes a column name.
                    UpdateField(queue, table.AverageTTHandleColumn, stats.AverageTimeToAnswer, ref updateOccurred);
                    UpdateField(queue, table.AverageTTAbandonColumn, stats.AverageTimeToAbandon, ref updateOccurred);
                    UpdateField(queue, table.AverageTalkColumn, stats.AverageTalkTime, ref updateOccurred);
                    UpdateField(queue, table.ServiceLevelPercentageColumn, stats.ServicePercentage, ref updateOccurred);
                    UpdateField(queue, table.HandledPercentageColumn, stats.AnsweredPercentage, ref updateOccurred);
                    UpdateField(queue, table.HandleBy1Column, stats.AnsweredByGroup1, ref updateOccurred);
                    UpdateField(queue, table.HandleBy2Column, stats.AnsweredByGroup2, ref updateOccurred);
                    UpdateField(queue, table.HandleBy3Column, stats.AnsweredByGroup3, ref updateOccurred);
                    UpdateField(queue, table.HandleBy4Column, stats.AnsweredByGroup4, ref updateOccurred);
                    UpdateField(queue, table.HandleBy1CountColumn, stats.AnsweredByGroup1Count, ref updateOccurred);
                    UpdateField(queue, table.HandleBy2CountColumn, stats.AnsweredByGroup2Count, ref updateOccurred);
                    UpdateField(queue, table.HandleBy3CountColumn, stats.AnsweredByGroup3Count, ref updateOccurred);
                    UpdateField(queue, table.HandleBy4CountColumn, stats.AnsweredByGroup4Count, ref updateOccurred);
                    UpdateField(queue, table.TotalTalkColumn, stats.TotalTalk, ref updateOccurred);
                    UpdateField(queue, table.TotalQUnavailableColumn, stats.TotalUnavailable, ref updateOccurred);
                    UpdateField(queue, table.CurrentQUnavailableColumn, stats.CurrentUnavailable, ref updateOccurred);
                    UpdateField(queue, table.LastHourOfferedColumn, stats.LastHourOffered, ref updateOccurred);
                    UpdateField(queue, table.LastHourTTHandleColumn, stats.LastHourTimeToAnswer, ref updateOccurred);
                    UpdateField(queue, table.LastHourHandlePercColumn, stats.LastHourAnsweredPercentage, ref updateOccurred);
                    UpdateField(queue, table.LastHourTSFColumn, stats.LastHourTSF, ref updateOccurred);
                    UpdateField(queue, table.LastHourHandleColumn, stats.LastHourAnsweredCalls, ref updateOccurred);
                    UpdateField(queue, table.LastHourAbdnColumn, stats.LastHourAbandoned, ref updateOccurred);
                    UpdateField(queue, table.LastHourInterflowColumn, stats.LastHourInterFlowed, ref updateOccurred);
                    UpdateField(queue, table.LastHourUnavailableColumn, stats.LastHourUnavailable, ref updateOccurred);
                    UpdateField(queue, table.LastHourAvgHandleColumn, stats.LastHourAvgTimeToAnswer, ref updateOccurred);
                    UpdateField(queue, table.Last15OfferedColumn, stats.Last15MinutesOffered, ref updateOccurred);
                    UpdateField(queue, table.Last15TTColumn, stats.Last15MinutesTimeToAnswer, ref updateOccurred);
                    UpdateField(queue, table.Last15HandlePercColumn, stats.Last15MinutesAnseredPerentage, ref updateOccurred);
                    UpdateField(queue, table.Last15TSFColumn, stats.Last15MinutesTSF, ref updateOccurred);
                    UpdateField(queue, table.Last15HandleColumn, stats.Last15MinutesAnswered, ref updateOccurred);
                    UpdateField(queue, table.Last15AbdnColumn, stats.Last15MinutesAbandoned, ref updateOccurred);
                    UpdateField(queue, table.Last15InterflowColumn, stats.Last15MinutesInterFlowed, ref updateOccurred);
                    UpdateField(queue, table.Last15UnavailableColumn, stats.Last15MinutesUnavailable, ref updateOccurred);
                    UpdateField(queue, table.Last15HandleAvgColumn, stats.Last15MinutesAvgTimeToAnswer, ref updateOccurred);
                    UpdateField(queue, table.AbdnPercColumn, stats.TotalAbandonedPercentage, ref updateOccurred);
                    UpdateField(queue, table.LastHourAbdnPercColumn, stats.LastHourAbandonedPercentage, ref updateOccurred);
                    UpdateField(queue, table.Last15AbdnPercColumn, stats.Last15MinutesAbandonedPercentage, ref updateOccurred);
                    UpdateField(queue, table.TotalWorktimerColumn, stats.TotalWorktimer, ref updateOccurred);
                    UpdateField(queue, table.TotalMakeBusyColumn, stats.TotalMakeBusy, ref updateOccurred);
                    UpdateField(queue, table.TotalOccupancyColumn, stats.TotalOccupancy, ref updateOccurred);
                    // Stamped with the local clock on every totals event; because the current time
                    // will normally differ from the stored one, this write by itself usually sets
                    // the flag and leads to EndEdit.
                    UpdateField(queue, table.TimeOfLastReceivedUpdateColumn, DateTime.Now, ref updateOccurred);
                    UpdateField(queue, table.DialOutOfQueueColumn, stats.DialOutOfQueueCalls, ref updateOccurred);
                    // Minutes twins take TimeSpan.TotalMinutes as a double, so 90 seconds becomes
                    // 1.5; the column is found by the base name plus mMinutesSuffix through the
                    // name-based overload.
                    UpdateField(queue, ("AverageTTHandle" + mMinutesSuffix), stats.AverageTimeToAnswer.TotalMinutes, 
                        ref updateOccurred);
                    UpdateField(queue, ("AverageTTAbandon" + mMinutesSuffix), stats.AverageTimeToAbandon.TotalMinutes, 
                        ref updateOccurred);
                    UpdateField(queue, ("AverageTalk" + mMinutesSuffix), stats.AverageTalkTime.TotalMinutes, 
                        ref updateOccurred);
                    UpdateField(queue, ("TotalTalk" + mMinutesSuffix), stats.TotalTalk.TotalMinutes, 
                        ref updateOccurred);
                    UpdateField(queue, ("LastHourTTHandle" + mMinutesSuffix), stats.LastHourTimeToAnswer.TotalMinutes, 
                        ref updateOccurred);
                    // Here and in the next two twins the value is read back from the row rather
                    // than from stats; inside the open edit the row property returns the value
                    // staged above, so it matches what was just written.
                    UpdateField(queue, ("LastHourAvgHandle" + mMinutesSuffix), queue.LastHourAvgHandle.TotalMinutes, 
                        ref updateOccurred);
                    UpdateField(queue, ("Last15TT" + mMinutesSuffix), stats.Last15MinutesTimeToAnswer.TotalMinutes, 
                        ref updateOccurred);
                    UpdateField(queue, ("Last15HandleAvg" + mMinutesSuffix), queue.Last15HandleAvg.TotalMinutes, 
                        ref updateOccurred);
                    UpdateField(queue, ("TotalOccupancy" + mMinutesSuffix), queue.TotalOccupancy.TotalMinutes, 
                        ref updateOccurred);
                    // The wait-time estimate is not part of the totals event; it is the value
                    // OnQueueNowChanged last stored on the row, and a non-positive estimate is
                    // written as 0 minutes, so -0.5 becomes 0.
                    UpdateField(queue, ("EstimatedWaitTimeForNewConversations" + mMinutesSuffix), 
                        (queue.EstimatedWaitTimeForNewConversations.TotalMinutes > 0 
                        ? queue.EstimatedWaitTimeForNewConversations.TotalMinutes : 0), 
                        ref updateOccurred);
                    // Only a batch with at least one real change is committed; a totals event that
                    // carries exactly the stored values ends in CancelEdit.
                    if (updateOccurred)
                    {
                        queue.EndEdit();
                    }
                    else
                    {
                        queue.CancelEdit();
                    }
                }
            });          
        }

        /// <summary>
        /// The sum is returned when all three counts are non-negative, and -1 when any of the
        /// three is negative. For example, answered 10, abandoned 2 and interflowed 1 give 13,
        /// while -1, -1 and -1 give -1.
        /// </summary>
        private static int CalculateOffered(int answeredCalls, int abandonedCalls, int interflowedCalls)
        {
            // With mixed signs the result is -1, so 5, -1 and -1 give -1.
            return ((answeredCalls >= 0 && abandonedCalls >= 0 && interflowedCalls >= 0)
                ? (answeredCalls + abandonedCalls + interflowedCalls) : -1);
        }

        /// <summary>
        /// The method used by the main listener to listen for extension events. 
        /// </summary>
        private void InvokeExtensionNowChanged(object sender, ExtensionNowEventArgs extensionArgs)
        {
            // Captures the event arguments in a closure so the extension update runs wherever
            // Invoke dispatches it.
            Invoke(() => OnExtensionNowStateChanged(extensionArgs));
        }

        /// <summary>
        /// Invokes the extension state changed for the main thread associating with the 
        /// sync context passed into the constructor.
        /// </summary>
        private void OnExtensionNowStateChanged(ExtensionNowEventArgs extensionArgs)
        {
            ExtensionNowData stats = extensionArgs.Stats;
            // The lookup key comes from the stats object itself, not from a DevicePKey on the
            // event arguments as in the queue handlers.
            ApplicationData.ExtensionNowRow extension = mConfig.ExtensionNow.FindByPkey(stats.PKey);
            // FindByPkey returns null when no row has the key, so an unknown extension is
            // skipped. WrapAction catches and logs any other exception when the
            // work goes through Invoke.
            if (extension == null)
            {
                return;
            }
            // Unlike the queue handlers there is no change comparison here: every field is
            // assigned and the edit is always committed, even when the incoming values match the
            // stored ones.
            extension.BeginEdit();
            extension.ACDCount = stats.ACDCount;
            extension.NonACDCount = stats.NonACDCount;
            extension.NonACDDuration = stats.NonACDDuration;
            extension.ACDDuration = stats.ACDDuration;
            extension.AvgHandle = stats.AvgHandleTime;
            extension.CallsPerHour = stats.ContactsPerHour;
            extension.DNDCount = stats.DNDCount;
            extension.OutCount = stats.OutboundCount;
            extension.DNDDuration = stats.DNDDuration;
            extension.HoldACDCount = stats.ACDHoldCount;
            extension.HoldACDDuration = stats.ACDHoldDuration;
            extension.HoldNonACDCount = stats.NonACDHoldCount;
            extension.HoldNonACDDuration = stats.NonACDHoldDuration;
            extension.HoldOutCount = stats.OutHoldCount;
            extension.HoldOutDuration = stats.OutHoldDuration;
            extension.LastEventReceived = stats.LastEventReceived;
            extension.LoggedInNotPresentDuration = stats.NotPresentTime;
            extension.ShortACDCount = stats.ShortACDCount;
            extension.Occupancy = stats.Occupancy;
            extension.OutDuration = stats.OutboundDuration;
            extension.UnavailablePercent = stats.UnavailablePercent;
            extension.OnFailover = stats.OnFailover;
            extension.BaseExtension = stats.BaseExtension;
            extension.AvgHandle = stats.AvgHandleTime;
            // External inbound is the sum of external ACD and non-ACD counts, so 3 and 2 give 5;
            // the external outbound count is copied as is.
            extension.ExternalInboundCount = stats.ExternalACDCount + stats.ExternalNonACDCount;
            extension.ExternalOutboundCount = stats.ExternalOutboundCount;
            // External handle time adds the three external durations, so 60, 30 and 10 seconds
            // give 100 seconds.
            extension.ExternalHandleDuration = stats.ExternalACDDuration + stats.ExternalNonACDDuration +
                                               stats.ExternalOutboundDuration;
            extension.EndEdit();
        }

        /// <summary>
        /// The method used by the main listener to listen for queue events.
        /// </summary>
        private void InvokeQueueNowChanged(object sender,  QueueNowEventArgs args)
        {
            // Same dispatch pattern as the extension handler: the arguments ride in the closure
            // and the queue-state update runs through Invoke.
            Invoke(() => OnQueueNowChanged(args));
        }

        /// <summary>
        /// Invokes the queue changed for the main thread associating with the 
        /// sync context passed into the constructor.
        /// </summary>
        private void OnQueueNowChanged(QueueNowEventArgs args)
        {
            QueueNowData stats = args.Stats;
            CheckStats(args.DevicePKey, stats, () =>
            {
                ApplicationData.QueueNowRow queue = mConfig.QueueNow.FindByPkey(args.DevicePKey);
                if (queue != null)
                {
                    queue.BeginEdit();
                    bool updateOccurred = false;
                    ApplicationData.QueueNowDataTable table = mConfig.QueueNow;
                    UpdateField(queue, table.ACDColumn, stats.ACD, ref updateOccurred);
                    // This handler writes the estimated wait time, while its minutes twin is
                    // produced only by the totals handler from the stored value; both handlers
                    // stamp TimeOfLastReceivedUpdate on the shared QueueNow row.
                    UpdateField(queue, table.EstimatedWaitTimeForNewConversationsColumn, stats.EstimatedWaitTime, 
                        ref updateOccurred);
                    UpdateField(queue, table.AgentsAvailableColumn, stats.AvailableAgents, ref updateOccurred);
                    UpdateField(queue, table.MitaiQueueStatusColumn,
                        ApplicationDataUtil.GetQueueState(mConfig, args.DevicePKey, stats.State), 
                        ref updateOccurred);
                    UpdateField(queue, table.CallsWaitingColumn, stats.CW, ref updateOccurred);
                    // LW arrives as whole seconds and is converted once for both waiting columns
                    // and the minutes twin, so 150 becomes 00:02:30 and 2.5 minutes, while 0 or a
                    // negative value becomes zero.
                    TimeSpan timeSpan = ConvertIntToTimeSpan(stats.LW);
                    UpdateField(queue, table.LastLongestWaitingColumn, timeSpan, ref updateOccurred);
                    UpdateField(queue, table.LongestWaitingColumn, timeSpan, ref updateOccurred);
                    // Records the local time of this event next to the longest wait, written on
                    // every queue-state event whether or not the wait itself changed.
                    UpdateField(queue, table.LastLongestWaitingUpdateColumn, DateTime.Now, ref updateOccurred);
                    UpdateField(queue, table.IdleColumn, stats.Idle, ref updateOccurred);
                    UpdateField(queue, table.NonACDColumn, stats.NonACD, ref updateOccurred);
                    UpdateField(queue, table.OutColumn, stats.Out, ref updateOccurred);
                    UpdateField(queue, table.UnavailableColumn, stats.Unavailable, ref updateOccurred);
                    UpdateField(queue, table.LoggedOutColumn, stats.LoggedOut, ref updateOccurred);
                    UpdateField(queue, table.LoggedInNotPresentColumn, stats.PresentNotOnThisQueue, ref updateOccurred);
                    // Uses the converted timeSpan directly instead of reading the row back, so it
                    // agrees with the two waiting columns even when they were not rewritten.
                    UpdateField(queue, ("LongestWaiting" + mMinutesSuffix), timeSpan.TotalMinutes, ref updateOccurred);
                    UpdateField(queue, table.TimeOfLastReceivedUpdateColumn, DateTime.Now, ref updateOccurred);
                    UpdateField(queue, table.LWStartedTimeColumn, stats.LWStartedTime, ref updateOccurred);
                    UpdateField(queue, table.FKNodeColumn, queue.FKNode, ref updateOccurred);
                    // Same commit rule as the totals handler; the DateTime.Now stamps above
                    // usually make the flag true.
                    if (updateOccurred)
                    {
                        queue.EndEdit();
                    }
                    else
                    {
                        queue.CancelEdit();
                    }
                }
            });
        }

        /// <summary>
        /// Writes newValue into the column only when it differs from the stored value after
        /// conversion, and reports a write by setting updateOccurred to true; it never sets the
        /// flag back to false, so callers can chain many calls on one flag.
        /// </summary>
        private static void UpdateField(DataRow row, DataColumn column, object newValue, ref bool updateOccurred)
        {
            // Values without IConvertible, such as TimeSpan, Guid or null, cannot go through
            // Convert.ChangeType and are handed to the name-based overload below.
            IConvertible convertibleValue = newValue as IConvertible;
            if (convertibleValue != null)
            {
                // An empty cell holds DBNull rather than null, so Equals can be called on it;
                // DBNull equals nothing except DBNull, so an empty cell always receives the new
                // value.
                object oldValue = row[column];
                // Conversion makes values of different types comparable: an int 5 for a double
                // column becomes 5.0 and matches a stored 5.0. A value that cannot be converted,
                // or overflows the column type, makes ChangeType throw before anything is written.
                object normalizedValue = Convert.ChangeType(newValue, column.DataType);
                if (!oldValue.Equals(normalizedValue))
                {
                    // The unconverted value is stored, leaving the DataColumn to coerce it to its
                    // own type.
                    row[column] = newValue;
                    updateOccurred = true;
                }
            }
            else
            {
                // Delegates by column name, letting the string overload decide how a
                // non-convertible value is compared and written.
                UpdateField(row, column.ColumnName, newValue, ref updateOccurred);
            }
        }

        /// <summary>
        /// Runs the queue group totals update through Invoke, with the arguments captured in the
        /// closure.
        /// </summary>
        private void InvokeQueueGroupTotalsChanged(object sender, QueueTotalsEventArgs args)
        {
            Invoke(() => OnQueueGroupTotalsChanged(args));
        }

        /// <summary>
        /// Invokes the queue group changed for the main thread associating with the 
        /// sync context passed into the constructor.
        /// </summary>
        private void OnQueueGroupTotalsChanged(QueueTotalsEventArgs args)
        {
            QueueTotalsData stats = args.Stats;
            CheckStats(args.DevicePKey, stats, () =>
            {
                ApplicationData.QueueGroupNowRow queue = mConfig.QueueGroupNow.FindByPkey(args.DevicePKey);
                if (queue != null)
                {
                    queue.BeginEdit();
                    // Queue group rows are written through their typed properties, so every field
                    // below is assigned on each event without comparing to the stored value;
                    // Offered uses the same derivation as the queue rows, giving -1 if any count
                    // is negative.
                    queue.Offered = CalculateOffered(stats.AnsweredCalls, stats.AbandonedCalls,
                        stats.InterFlowedCalls);
                    queue.Handled = stats.AnsweredCalls;
                    queue.Abandoned = stats.AbandonedCalls;
                    queue.Interflow = stats.InterFlowedCalls;
                    queue.Requeue = stats.RequeudedCalls;
                    queue.AverageTTHandle = stats.AverageTimeToAnswer;
                    queue.AverageTTAbandon = stats.AverageTimeToAbandon;
                    queue.AverageTalk = stats.AverageTalkTime;
                    queue.ServiceLevelPercentage = stats.ServicePercentage;
                    queue.HandledPercentage = stats.AnsweredPercentage;
                    queue.HandleBy1 = stats.AnsweredByGroup1;
                    queue.HandleBy2 = stats.AnsweredByGroup2;
                    queue.HandleBy3 = stats.AnsweredByGroup3;
                    queue.HandleBy4 = stats.AnsweredByGroup4;
                    queue.TotalTalk = stats.TotalTalk;
                    queue.TotalQUnavailable = stats.TotalUnavailable;
                    queue.CurrentQUnavailable = stats.CurrentUnavailable;
                    queue.LastHourOffered = stats.LastHourOffered;
                    queue.LastHourTTHandle = stats.LastHourTimeToAnswer;
                    queue.LastHourHandlePerc = stats.LastHourAnsweredPercentage;
                    queue.LastHourTSF = stats.LastHourTSF;
                    queue.LastHourHandle = stats.LastHourAnsweredCalls;
                    queue.LastHourAbdn = stats.LastHourAbandoned;
                    queue.LastHourInterflow = stats.LastHourInterFlowed;
                    queue.LastHourUnavailable = stats.LastHourUnavailable;
                    queue.LastHourAvgHandle = stats.LastHourAvgTimeToAnswer;
                    queue.Last15Offered = stats.Last15MinutesOffered;
                    queue.Last15TT = stats.Last15MinutesTimeToAnswer;
                    queue.Last15HandlePerc = stats.Last15MinutesAnseredPerentage;
                    queue.Last15TSF = stats.Last15MinutesTSF;
                    queue.Last15Handle = stats.Last15MinutesAnswered;
                    queue.Last15Abdn = stats.Last15MinutesAbandoned;
                    queue.Last15Interflow = stats.Last15MinutesInterFlowed;
                    queue.Last15Unavailable = stats.Last15MinutesUnavailable;
                    queue.Last15HandleAvg = stats.Last15MinutesAvgTimeToAnswer;
                    queue.AbdnPerc = stats.TotalAbandonedPercentage;
                    queue.LastHourAbdnPerc = stats.LastHourAbandonedPercentage;
                    queue.Last15AbdnPerc = stats.Last15MinutesAbandonedPercentage;
                    // Stamped with the local clock on every queue group totals event.
                    queue.TimeOfLastReceivedUpdate = DateTime.Now;
                    queue.TotalOccupancy = stats.TotalOccupancy;
                    // This flag serves only the minutes twins below; the edit is committed by
                    // EndEdit whatever the flag ends up as.
                    bool updateOccurred = false;
                    // Each twin is clamped so a non-positive TimeSpan stores 0: 150 seconds stores
                    // 2.5 and minus 30 seconds stores 0.
                    UpdateField(queue, ("AverageTTHandle" + mMinutesSuffix), 
                        (stats.AverageTimeToAnswer.TotalMinutes > 0 ? stats.AverageTimeToAnswer.TotalMinutes : 0), 
                        ref updateOccurred);
                    UpdateField(queue, ("AverageTTAbandon" + mMinutesSuffix), 
                        (stats.AverageTimeToAbandon.TotalMinutes > 0 ? stats.AverageTimeToAbandon.TotalMinutes : 0), 
                        ref updateOccurred);
                    UpdateField(queue, ("AverageTalk" + mMinutesSuffix), 
                        (stats.AverageTalkTime.TotalMinutes > 0 ? stats.AverageTalkTime.TotalMinutes : 0), 
                        ref updateOccurred);
                    UpdateField(queue, ("TotalTalk" + mMinutesSuffix), 
                        (stats.TotalTalk.TotalMinutes > 0 ? stats.TotalTalk.TotalMinutes : 0), 
                        ref updateOccurred);
                    UpdateField(queue, ("LastHourTTHandle" + mMinutesSuffix), 
                        (stats.LastHourTimeToAnswer.TotalMinutes > 0 ? stats.LastHourTimeToAnswer.TotalMinutes : 0), 
                        ref updateOccurred);
                    UpdateField(queue, ("LastHourAvgHandle" + mMinutesSuffix), 
                        (stats.LastHourAvgTimeToAnswer.TotalMinutes > 0 ? 
                        stats.LastHourAvgTimeToAnswer.TotalMinutes : 0), 
                        ref updateOccurred);
                    UpdateField(queue, ("Last15TT" + mMinutesSuffix), 
                        (stats.Last15MinutesTimeToAnswer.TotalMinutes > 0 ? 
                        stats.Last15MinutesTimeToAnswer.TotalMinutes : 0), 
                        ref updateOccurred);
                    UpdateField(queue, ("Last15HandleAvg" + mMinutesSuffix), 
                        (stats.Last15MinutesAvgTimeToAnswer.TotalMinutes > 0 ? 
                        stats.Last15MinutesAvgTimeToAnswer.TotalMinutes : 0), 
                        ref updateOccurred);
                    // Reads TotalOccupancy back from the row, where the open edit already holds
                    // the value assigned from stats a few lines above.
                    UpdateField(queue, ("TotalOccupancy" + mMinutesSuffix), 
                        (queue.TotalOccupancy.TotalMinutes > 0 ? 
                        queue.TotalOccupancy.TotalMinutes : 0), 
                        ref updateOccurred);
                    // These fields are assigned after the twins but inside the same edit, so they
                    // are committed together with everything else.
                    queue.TotalWorktimer = stats.TotalWorktimer;
                    queue.TotalMakeBusy = stats.TotalMakeBusy;
                    queue.HandleBy1Count = stats.AnsweredByGroup1Count;
                    queue.HandleBy2Count = stats.AnsweredByGroup2Count;
                    queue.HandleBy3Count = stats.AnsweredByGroup3Count;
                    queue.HandleBy4Count = stats.AnsweredByGroup4Count;
                    queue.EndEdit();
                }
            });
        }

        private void InvokeAgentGroupChanged(object sender, AgentGroupEventArgs args)
        {
            // The agent group update runs through Invoke like the other handlers.
            Invoke(() => OnAgentGroupChanged(args));
        }

        /// <summary>
        /// Invokes the agent group changed main thread associating with the 
        /// sync context passed into the constructor.
        /// </summary>
        private void OnAgentGroupChanged(AgentGroupEventArgs args)
        {
            AgentGroupData stats = args.Stats;
            // agetnGroupId serves both as the first part of each QueueAgentGroupShift key and as
            // the AgentGroupNow key.
            Guid agetnGroupId = args.DevicePKey;
            CheckStats(agetnGroupId, stats, () =>
            {
                // For each configured queue in tblConfig_Queue the shift row is looked up by
                // agetnGroupId and that queue's Pkey, and pairs without a row are dropped; with
                // three configured queues of which two have a row for this group, two rows are
                // updated. The query is lazy and runs as the foreach walks it.
                IEnumerable<ApplicationData.QueueAgentGroupShiftRow> rows =
                    mConfig.tblConfig_Queue.AsEnumerable().Select(row =>
                        mConfig.QueueAgentGroupShift.FindByPkeyPKQueue(agetnGroupId, row.Pkey)).Where(
                        row => row != null);
                // Every matching shift row receives the same group-wide figures; nothing written
                // here depends on the queue.
                foreach (var row in rows)
                {
                    row.BeginEdit();
                    row.ACDCount = stats.ACDCount;
                    row.ACDDuration = stats.ACDDuration;
                    row.DNDCount = stats.DNDCount;
                    row.DNDDuration = stats.DNDDuration;
                    row.HoldACDCount = stats.HoldACDCount;
                    row.HoldACDDuration = stats.HoldACDDuration;
                    row.HoldNonACDCount = stats.HoldNonACDCount;
                    row.HoldNonACDDuration = stats.HoldNonACDDuration;
                    row.HoldOutCount = stats.HoldOutCount;
                    row.HoldOutDuration = stats.HoldOutDuration;
                    row.MKBCount = stats.MkBCount;
                    row.MakeBusyDuration = stats.MkBDuration;
                    row.NonACDCount = stats.NonACDCount;
                    row.NonACDDuration = stats.NonACDDuration;
                    row.OutCount = stats.OutCount;
                    row.OutDuration = stats.OutDuration;
                    row.ShiftDuration = stats.ShiftDuration;
                    row.ShortACDCount = stats.ShortACDCount;
                    row.WorkTimerDuration = stats.WkTDuration;
                    // Recomputed for each row from the same stats, so all shift rows and the group
                    // row get the same average.
                    row.AvgHandled = CalculateAverageHandled(stats);
                    row.Occupancy = stats.Occupancy;
                    row.EndEdit();
                }
                // The group row is updated independently of the shift rows; if it is missing, the
                // shift rows are still updated.
                ApplicationData.AgentGroupNowRow agentGroup = mConfig.AgentGroupNow.FindByPkey(agetnGroupId);
                if (agentGroup != null)
                {
                    agentGroup.BeginEdit();
                    agentGroup.ACDCount = stats.ACDCount;
                    agentGroup.ACDDuration = stats.ACDDuration;
                    agentGroup.DNDCount = stats.DNDCount;
                    agentGroup.DNDDuration = stats.DNDDuration;
                    agentGroup.HoldACDCount = stats.HoldACDCount;
                    agentGroup.HoldACDDuration = stats.HoldACDDuration;
                    agentGroup.HoldNonACDCount = stats.HoldNonACDCount;
                    agentGroup.HoldNonACDDuration = stats.HoldNonACDDuration;
                    agentGroup.HoldOutCount = stats.HoldOutCount;
                    agentGroup.HoldOutDuration = stats.HoldOutDuration;
                    agentGroup.MKBCount = stats.MkBCount;
                    agentGroup.MakeBusyDuration = stats.MkBDuration;
                    agentGroup.NonACDCount = stats.NonACDCount;
                    agentGroup.NonACDDuration = stats.NonACDDuration;
                    agentGroup.OutCount = stats.OutCount;
                    agentGroup.OutDuration = stats.OutDuration;
                    agentGroup.ShiftDuration = stats.ShiftDuration;
                    agentGroup.ShortACDCount = stats.ShortACDCount;
                    agentGroup.WorkTimerDuration = stats.WkTDuration;
                    agentGroup.AvgHandled = CalculateAverageHandled(stats);
                    agentGroup.Occupancy = stats.Occupancy;
                    agentGroup.EndEdit();
                }
            });
        }

        /// <summary>
        /// Average handle time per ACD call after short calls are removed, truncated to whole
        /// seconds with no day part; it returns zero when there are no such calls or no shift time.
        /// </summary>
        private static TimeSpan CalculateAverageHandled(AgentGroupData stats)
        {
            // Short ACD calls are subtracted from the call count only; the durations below are not
            // adjusted.
            int ecdCount = stats.ACDCount - stats.ShortACDCount;
            // ShiftDuration only gates the result and takes no part in the arithmetic; a zero or
            // negative call count also returns zero, which keeps the division below from dividing
            // by zero.
            if ((ecdCount > 0) && (stats.ShiftDuration > TimeSpan.Zero))
            {
                // ACD talk and ACD hold time are added in seconds, so 3000 and 250 give 3250 and,
                // with ACD 12 and short 2, the average is 325 seconds.
                double durationInSecs = stats.ACDDuration.TotalSeconds + stats.HoldACDDuration.TotalSeconds;
                // The quotient passes through float before TimeSpan.FromSeconds, so it carries
                // only float precision.
                TimeSpan timeSpan = TimeSpan.FromSeconds((double) (float) (durationInSecs / ecdCount));
                // Rebuilding from Hours, Minutes and Seconds drops fractions of a second and any
                // whole days: 325.7 seconds gives 00:05:25, and 90000 seconds, one day and one
                // hour, gives 01:00:00.
                return new TimeSpan(timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
            return TimeSpan.Zero;
        }
        
        /// <summary>
        /// Runs the adherence update through Invoke with the arguments captured in the closure.
        /// </summary>
        private void InvokeEmployeeAdherenceChanged(object sender, EmployeeAdherenceChangedEventArgs args)
        {
            Invoke(() => OnEmployeeAdherenceChanged(args));
        }

        /// <summary>
        /// Invokes the employee adherence changed for the main thread associating with the 
        /// sync context passed into the constructor.
        /// </summary>
        private void OnEmployeeAdherenceChanged(EmployeeAdherenceChangedEventArgs args)
        {
            EmployeeAdherenceData stats = args.Stats;
            CheckStats(args.DevicePKey, stats, 
                () =>
                    {
                        ApplicationData.EmployeeAdherenceRow agent =
                        mConfig.EmployeeAdherence.FindByPkey(args.DevicePKey);
                        if (agent != null)
                        {
                            // A non-empty TimeEventID means a time event is scheduled; Guid.Empty
                            // takes the unscheduled branch below.
                            if (stats.TimeEventID != Guid.Empty)
                            {
                                agent.BeginEdit();
                                agent.IsInAdherence = stats.IsInAdherence;
                                agent.ActualState = ApplicationDataUtil.GetStringForAcdState(mConfig, stats.ACDState,
                                                                                             stats.ReasonCode);
                                agent.CurrentlyScheduledTimeEventID = stats.TimeEventID;
                                // TimeEventType picks the table: any nonzero type looks
                                // TimeEventID up in EmbeddedAdherence by embedded ID, and zero
                                // looks it up in ShiftAdherence by shift ID. Both results are held
                                // as a plain DataRow, so the fields below are read by column name.
                                DataRow row = (stats.TimeEventType != default(int))
                                                  ? mConfig.EmbeddedAdherence.FindByEmbeddedID(stats.TimeEventID)
                                                  : mConfig.ShiftAdherence.FindByShiftID(stats.TimeEventID);
                                // Without a schedule row the new time event ID is stored, but
                                // expected states, scheduled times and ActualStart keep their
                                // previous values.
                                if (row != null)
                                {
                                    // These casts need the cells to hold values; a DBNull in any
                                    // of the three columns throws InvalidCastException, which ends
                                    // the update at that point.
                                    agent.ExpectedStates = (string)row["ExpectedStates"];
                                    agent.ScheduledStart = (DateTime)row["ScheduledStart"];
                                    agent.ActualStart = stats.ActualStart;
                                    agent.ScheduledEnd = (DateTime)row["ScheduledEnd"];
                                }
                                agent.EndEdit();
                            }
                            else
                            {
                                agent.BeginEdit();
                                // With nothing scheduled the employee counts as in adherence, and
                                // the ACD state string is still refreshed, so ActualState stays
                                // current in both branches.
                                agent.IsInAdherence = true;
                                agent.CurrentlyScheduledTimeEventID = Guid.Empty;
                                agent.ExpectedStates = string.Empty;
                                agent.ActualState = ApplicationDataUtil.GetStringForAcdState(mConfig, stats.ACDState,
                                                                                             stats.ReasonCode);
                                // Every schedule and out-of-adherence field is set to DBNull
                                // rather than to a zero value or a default date.
                                agent.SetScheduledStartNull();
                                agent.SetActualStartNull();
                                agent.SetScheduledEndNull();
                                agent.SetCurrentOutOfAdherenceTimeNull();
                                agent.SetTotalOutOfAdherenceNull();
                                agent.SetCurrentShiftDurationNull();
                                agent.SetPercentOutOfAdherenceNull();
                                agent.EndEdit(); //totally normal for there to be nothing scheduled
                            }
                        }
                    });
        }
        /// <summary>
        /// Invokes a given action usings the sync context for
        /// the main thread in the constructor.</summary>
        private void Invoke(Action action)
        {
            // Two layers of exception handling: this catch covers failures from Post itself, while
            // failures inside the action are caught by WrapAction on whichever thread runs it.
            try
            {
                // When mContext is set, the action is handed to its Post and runs wherever that
                // context runs it; when it is null, the action runs at once on the thread that
                // raised the event.
                if (mContext != null)
                {
                    //Post the action to the given sync context.
                    mContext.Post(state => WrapAction(action), null);
                }
                else
                {
                    WrapAction(action);
                }
            }
            catch (Exception ex)
            {
                // Logged at WARNING and swallowed, so a failed post drops that single update and
                // the event source never sees the exception.
                Logger.Log(this, Level.WARNING, "Error occurred posting message during an real time update:  {0}", ex);
            }
        }

        /// <summary>
        /// Runs the action and logs any exception instead of letting it escape, so the exception
        /// does not reach whoever runs the action, whether the context or Invoke's caller.
        /// </summary>
        private void WrapAction(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Non-positive second counts become TimeSpan.Zero, so -5 and 0 give 00:00:00 while 45
        /// gives 00:00:45.
        /// </summary>
        private static TimeSpan ConvertIntToTimeSpan(int seconds)
        {
            return seconds <= 0 ? TimeSpan.Zero : TimeSpan.FromSeconds(seconds);
        }

        private void InvokeVisualQueueDelta(object sender, VisualQueueDeltaEventArgs args)
        {
            // Every visual queue delta is logged as received, including empty ones, on the raising
            // thread before any dispatch.
            LogVisualQueueDataReceived("VisualQueueDelta", args.DevicePKey, args.RecordsDelta);
            // Dispatch happens only when CollectionUtil.IsNullOrEmpty returns false for the delta
            // records; otherwise the delta is logged but not applied.
            if (!CollectionUtil.IsNullOrEmpty(args.RecordsDelta))
            {
                Invoke(() => OnVisualQueueDelta(args));
            }
        }
    }
}
