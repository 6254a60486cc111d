/*
 * Post filter that drops internal events and, for a short time after one, any other event that
 * shares its global call ID. Dropped IDs are kept lowercased in a queue in arrival order, together
 * with their event times. Each filtered event first removes entries more than ten seconds older
 * than itself, then either records its own ID or checks it against the queue.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    public class RouterInternalFilter : PostFilter
    {
        private const double REJECTED_ID_TIMEOUT = 10.0d; //seconds
        /// <summary>
        /// Shared across calls, which is why the method is synchronized on the instance.
        /// </summary>
        private readonly Queue<Tuple<DateTime, string>> rejectedIdListQueue = new Queue<Tuple<DateTime, string>>();

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override bool DoInstanceFilter(ConvEvent cEvent)
        {
            try
            {
                bool timedOutEventFound = false;
                // Events without a set time skip the pruning and all checks, and pass.
                if (cEvent.EventTime > DateTime.MinValue)
                {
                    Tuple<DateTime, String> tpl;
                    // Pruning stops at the first entry still inside the window, so older entries
                    // must be at the front. With entries at 0 s and 8 s and an event at 15 s, the
                    // first entry is 15 s old and removed, while the second is 7 s old and kept.
                    while (rejectedIdListQueue.Count > 0 && !timedOutEventFound)
                    {
                        tpl = rejectedIdListQueue.Peek();
                        if ((cEvent.EventTime - tpl.Item1).TotalSeconds > REJECTED_ID_TIMEOUT)
                        {
                            rejectedIdListQueue.Dequeue();
                        }
                        else
                        {
                            timedOutEventFound = true;
                        }
                    }

                    if (!String.IsNullOrEmpty(cEvent.GlobalCallId))
                    {
                        // Rejection Logic
                        if(cEvent.MyConversationEvent != null && cEvent.MyConversationEvent.IsInternalEvent)
                        {
                            // An internal event records its ID even if that ID is already queued,
                            // which extends the window for that call.
                            tpl = new Tuple<DateTime, String>(cEvent.EventTime, cEvent.GlobalCallId.ToLowerInvariant());
                            rejectedIdListQueue.Enqueue(tpl);
                            return true;
                        }
                        else if(rejectedIdListQueue.Count > 0)
                        {
                            // Lowercasing both sides makes the match case-insensitive; the window
                            // is measured in event time, not in arrival time.
                            string idToCheck = cEvent.GlobalCallId.ToLowerInvariant();
                            foreach(Tuple<DateTime, string> rejectedId in rejectedIdListQueue)
                            {
                                if(rejectedId.Item2.Equals(idToCheck))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "Filter issue occured. Allowing event to pass.");
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, e);
                }
            }

            return false;
        }
    }
}
