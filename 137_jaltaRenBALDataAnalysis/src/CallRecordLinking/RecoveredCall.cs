/*
 * Decides when a recovered call should be released from tracking. It does this by measuring how
 * long the call has been idle since its last telephony event. With no tracker the call is finished
 * at once. Otherwise the tracker's clock is compared with LastEventTime, and only some last-event
 * types are allowed to finish the call. When the call finishes, the inbox item for its first
 * global call ID is force-removed from the voice inbox of the agent at position 0.
 * UpdateIVRExitTime runs at the end of every path except the already-finished and
 * duplicate-delivery returns.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public class RecoveredCall : LinkedCall
    {
        #region Constructors

        /// <summary>
        /// Adds no state of its own; the media server and tracker are handed straight to
        /// LinkedCall.
        /// </summary>
        public RecoveredCall(MediaServer media, ConversationTracker tracker)
            : base(media, tracker)
        {
        }

        #endregion

        #region Methods

        public override void CalculateCallFinished()
        {
            // Without a tracker there is no clock to measure idleness against, so the call is
            // closed immediately instead of staying open forever.
            if (Tracker == null)
            {
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(Level.Warning, "m_tracker is NULL... marking call as finished {0}", ClientInfo);
                }
                IsFinished = true;
                UpdateIVRExitTime();
                return;
            }

            // A call that is already finished returns here without calling UpdateIVRExitTime
            // again.
            if (IsFinished)
            {
                return;
            }

            DateTime currentTime = Tracker.CurrentTime;
            // Only a MiTAICallEventData last event is examined; an empty event list or any other
            // data type leaves the call open and goes straight to UpdateIVRExitTime.
            if (Events.Count > 0 && Events[Events.Count - 1] is MiTAICallEventData)
            { // pf-2159 - Fixed logic to catch Terminal Consult and Normal Call Completion events.
                var lastEvent = Events[Events.Count - 1].BaseEvent;
                TimeSpan endCallThreshold = m_cEndCallThreshold; 
                // An established call that spans more than one global call ID waits at least 10
                // minutes 10 seconds: with a 2-minute base threshold the max picks 10:10, while a
                // 15-minute base threshold stays at 15 minutes.
                if (lastEvent.EventType == CallControl.Events.EventType.CallEstablishedEvent && GlobalCallIDs.Count > 1)
                {
                    TimeSpan minimumThreshold = new TimeSpan(0, 10, 10);
                    endCallThreshold = endCallThreshold > minimumThreshold ? endCallThreshold : minimumThreshold;
                }
                switch (lastEvent.EventType)
                {
                    // These last-event types never finish the call here, however long it has been
                    // idle.
                    case CallControl.Events.EventType.CallDivertedEvent:
                    case CallControl.Events.EventType.CallRetrievedEvent:
                    case CallControl.Events.EventType.RemStationStateInfo:
                    case CallControl.Events.EventType.RemGroupStateInfo:
                    case CallControl.Events.EventType.RecorderPortChannelEvent:
                    case CallControl.Events.EventType.Bridged:
                    case CallControl.Events.EventType.CallDeliveredEvent:
                        break;
                    // For these last-event types the call finishes once the idle time reaches the
                    // threshold.
                    case CallControl.Events.EventType.CallClearedEvent:
                    case CallControl.Events.EventType.CallEstablishedEvent:
                    case CallControl.Events.EventType.RdbRequeue:
                    case CallControl.Events.EventType.CallOriginatedEvent:
                    case CallControl.Events.EventType.Queued:
                    case CallControl.Events.EventType.CallHeldEvent:
                    case CallControl.Events.EventType.Offered:
                    case CallControl.Events.EventType.CallConferencedEvent:
                    case CallControl.Events.EventType.PathCallRedirected:
                    case CallControl.Events.EventType.Abandoned: 
                    case CallControl.Events.EventType.InServiceChanged:
                        if (lastEvent.EventType == CallControl.Events.EventType.PathCallRedirected)
                        { // Ensure there is not a duplicate CallDeliveredEvent occuring with 7 microseconds. 
                            // Duplicate CallDeliveredEvent's with with differnt callIds and positioning can occur on root calls and cause Unknown Conversation Types after call completion.
                            var redirectEvent = lastEvent as CallControl.Events.PathCallRedirected;
                            // Looks for a CallDeliveredEvent to the redirect's ACD path exit DN
                            // with exactly the same event time; finding one returns early, which
                            // leaves the call unfinished and skips UpdateIVRExitTime.
                            foreach (var da in Events)
                            {
                                if (da.BaseEvent.EventType == CallControl.Events.EventType.CallDeliveredEvent && ((CallControl.Events.CallDeliveredEvent)da.BaseEvent).CalledDevice.Dn == redirectEvent.AcdPathExitDevice.Dn)
                                {
                                    if (da.BaseEvent.EventTime.Equals(lastEvent.EventTime))
                                    {
                                        return;  // This is an exact duplicate CallDeliveredEvent.  By releasing the call here we will get the proper Conversation Type.
                                    }
                                }
                            }
                        }
                        // Example: threshold 10:10, last event at 12:00:00, tracker time 12:10:10
                        // gives a difference equal to the threshold, so the call finishes because
                        // the test is >=.
                        if (currentTime - LastEventTime >= endCallThreshold)  // The LastEventTime has been updated with each call event.
                        {
                            IsFinished = true; // This is how the call is permanently released from the call Tracking system because the call is completely blocking a record commitment step.
                            Agent agent;
                            Extn extn;
                            // Only the agent at position 0 is used; the returned extn is not read
                            // afterwards.
                            GetAgentAndExtnFromCallByPosition(out agent, out extn, 0);
                            if (agent != null && agent.Inbox is VoiceAgentInbox)
                            {
                                // Any failure here, including First() on an empty GlobalCallIDs
                                // list, is logged and does not undo IsFinished.
                                try
                                {
                                    (agent.Inbox as VoiceAgentInbox).ForceRemoveInboxItemDueToAudit(GlobalCallIDs.First());
                                }
                                catch (Exception e)
                                {
                                    Logger.Log(Level.Error, new Token(typeof(ConvMetadata)), "{0}-{1}", e.Message, e.StackTrace);
                                }
                            }
                        }
                        break;
                }
            }
            UpdateIVRExitTime();
        }

        #endregion
    }
}
