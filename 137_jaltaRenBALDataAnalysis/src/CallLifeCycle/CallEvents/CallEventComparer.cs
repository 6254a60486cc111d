using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    /// <summary>
    /// Comparer to sort the events in order they happened.
    /// </summary>
    public class CallEventComparer : IComparer<CallEvent>
    {
        /// <summary>
        /// Compares to objects and returns an ordinal value indicating whether the first is less than, equal to, or
        /// greater than the second one
        /// </summary>
        /// <param name="x">Object to compare to</param>
        /// <param name="y">Object to compare with</param>
        /// <returns></returns>
        public int Compare(CallEvent x, CallEvent y)
        {
            // Step 1: Sort based on media ID
            int returnValue = 0;

            // If an event has a null record, it indicates that the event was created by lifecycle engine for credence tabulation.
            // In that case we do not want to compare the events based the type of record received.
            if (x.Record != y.Record || x.Record == null || y.Record == null)
            {
                // Step 2: If called, sort based on time.
                bool callSortByTime = true;

                // If they are from the same media ID or one of them is a summary event, skip the absolute time sorting
                // unless one of them is a recording event.
                DateTime eventGeneratedTime = x.EventGeneratedTime;
                DateTime yEventGeneratedTime = y.EventGeneratedTime;
                DateTime eventGeneratedAbsoluteTime = x.EventGeneratedAbsoluteTime;
                DateTime yEventGeneratedAbsoluteTime = y.EventGeneratedAbsoluteTime;

                // The && operators bind before ||, so a Summary event on either side skips the
                // absolute-time sort even when the media IDs differ. Media ID "0" never counts as
                // the same media.
                if ((x.Record != null) && (y.Record != null) && (x.MediaID != "0") && (x.MediaID == y.MediaID) || (x.EventSource == CallEventSource.Summary) || (y.EventSource == CallEventSource.Summary))
                {
                    // Recording events always sort by absolute time, because their time comes from
                    // the recording record rather than the ACD clock.
                    if (x.EventType != CallEventType.Recording && y.EventType != CallEventType.Recording)
                    {
                        callSortByTime = false;
                    }
                }

                if (callSortByTime)
                {
                    if (Properties.Settings.Default.LogCallInfoMgrRecordProcessingVerbosely)
                    {
                        // guarding against int32 cast overflow
                        if (System.Math.Abs((eventGeneratedAbsoluteTime - yEventGeneratedAbsoluteTime).TotalSeconds) > Int32.MaxValue)
                        {
                            if (Logger.ShouldLog(Level.Debug))
                            {
                                Logger.Log(Level.Debug, "Event time difference is greater than Int32.MaxValue. Event 1:\n{0}Event 2:\n{1}", x, y);
                            }
                        }
                    }

                    if (eventGeneratedAbsoluteTime.CompareTo(yEventGeneratedAbsoluteTime) > 0)
                    {
                        returnValue = 1;
                    }
                    else if (eventGeneratedAbsoluteTime.CompareTo(yEventGeneratedAbsoluteTime) < 0)
                    {
                        returnValue = -1;
                    }
                    else
                    {
                        // Equal absolute times fall through to the local generated-time
                        // comparison.
                        callSortByTime = false;
                    }
                }

                // Either not same the media ID, or one of them is not recording events and their natural timing has same time. 
                // Compare the processed times anyway for the natural comparison.
                if (callSortByTime == false)
                {
                    if (Properties.Settings.Default.LogCallInfoMgrRecordProcessingVerbosely)
                    {
                        // guarding against int32 cast overflow
                        if (System.Math.Abs((eventGeneratedTime - yEventGeneratedTime).TotalSeconds) > Int32.MaxValue)
                        {
                            if (Logger.ShouldLog(Level.Debug))
                            {
                                Logger.Log(Level.Debug, "Event time difference is greater than Int32.MaxValue. Event 1:\n{0}Event 2:\n{1}", x, y);
                            }
                        }
                    }

                    if (eventGeneratedTime.CompareTo(yEventGeneratedTime) > 0)
                    {
                        returnValue = 1;
                    }
                    else if (eventGeneratedTime.CompareTo(yEventGeneratedTime) < 0)
                    {
                        returnValue = -1;
                    }
                }


                // Step 3: If the times are also same, sort based on event type
                // Either there was no time comparison or time comparsion was inconclusive. Compare using the event types.
                if (returnValue == 0 && x.EventType != y.EventType)
                {
                    // Each pair here puts x after y, for example Ringing after InQueue, or Logout
                    // after Requeue after QueueUnavailable. CallEnd sorts last except against
                    // SegmentCompleted, and SegmentCompleted sorts after everything.
                    if (// If x is queue related event compare to another event and return accordingly
                        (x.EventType == CallEventType.IVRExit && y.EventType == CallEventType.InQueue) ||
                        (x.EventType == CallEventType.Ringing && (y.EventType == CallEventType.InQueue ||
                                                                y.EventType == CallEventType.Transfered ||
                                                                y.EventType == CallEventType.IVRExit ||
                                                                y.EventType == CallEventType.Logout || y.EventType == CallEventType.Requeue || y.EventType == CallEventType.QueueUnavailable)) ||
                        (x.EventType == CallEventType.QueueUnavailable && (y.EventType == CallEventType.Logout || y.EventType == CallEventType.Requeue)) ||
                        (x.EventType == CallEventType.Requeue && y.EventType == CallEventType.Logout) ||
                        ((x.EventType == CallEventType.AnswerNonACD || x.EventType == CallEventType.AnswerACD)
                            && (y.EventType == CallEventType.Outbound || y.EventType == CallEventType.Transfered))
                            || (x.EventType == CallEventType.CallEnd && y.EventType != CallEventType.SegmentCompleted)
                            || (x.EventType == CallEventType.SegmentCompleted))
                    {
                        returnValue = 1;
                    }
                    else if (// Otherwise sort in reverse order. y is greater.
                        (x.EventType == CallEventType.InQueue && y.EventType == CallEventType.IVRExit) ||
                        ((x.EventType == CallEventType.InQueue ||
                            x.EventType == CallEventType.Transfered ||
                            x.EventType == CallEventType.IVRExit ||
                            x.EventType == CallEventType.Logout || x.EventType == CallEventType.Requeue || x.EventType == CallEventType.QueueUnavailable) && y.EventType == CallEventType.Ringing) ||
                        ((x.EventType == CallEventType.Logout || x.EventType == CallEventType.Requeue) && y.EventType == CallEventType.QueueUnavailable) ||
                        (x.EventType == CallEventType.Logout && y.EventType == CallEventType.Requeue) ||
                        ((x.EventType == CallEventType.Outbound || x.EventType == CallEventType.Transfered)
                            && (y.EventType == CallEventType.AnswerNonACD || y.EventType == CallEventType.AnswerACD))
                            || (x.EventType != CallEventType.SegmentCompleted && y.EventType == CallEventType.CallEnd) || (y.EventType == CallEventType.SegmentCompleted))
                    {
                        returnValue = -1;
                    }
                }
            }

            return returnValue;
        }
    }
}
