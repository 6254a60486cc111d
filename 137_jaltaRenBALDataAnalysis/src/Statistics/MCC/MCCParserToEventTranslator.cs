/*
 * Turns a parsed MCC record into a queue event. QACDDELIVERED becomes an InQueueEvent, QACDCLEARED
 * an OutQueueEvent and PARKREFRESH a ParkRefreshEvent. Each event wraps an MCCEvent that carries
 * the event time, the event type and a CallID built from the message ID. The handled status maps
 * to an in or out cause through two static tables, which are filled once when the type is first
 * used. Any other function code yields null.
 */
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc
{
    static class MCCParserToEventTranslator
    {
        #region Statics
        
        /// <summary>
        /// Runs once before first use; a status added twice would make Dictionary.Add throw and the
        /// type would fail to initialize.
        /// </summary>
        static MCCParserToEventTranslator()
        {
            InitInEventCauseStatus();
            InitOutEventCauseStatus();
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so both tables exist
        /// by the time the Init methods fill them.
        /// </summary>
        private static readonly Dictionary<MCCHandledStatus, InQueueEventCause> InEventCauseStatus = new Dictionary<MCCHandledStatus, InQueueEventCause>();
        private static readonly Dictionary<MCCHandledStatus, OutQueueEventCause> OutEventCauseStatus = new Dictionary<MCCHandledStatus, OutQueueEventCause>();

        private static void InitInEventCauseStatus()
        {
            InEventCauseStatus.Add(MCCHandledStatus.Ringing_NewCase, InQueueEventCause.NewCall);
            // A continuing case that rings again enters the queue with cause Busy, not NewCall.
            InEventCauseStatus.Add(MCCHandledStatus.Ringing_ContinuingCase, InQueueEventCause.Busy);
            InEventCauseStatus.Add(MCCHandledStatus.Queued, InQueueEventCause.NewCall);
            // Requeues from an agent and system force-forwards both count as NoAnswer; only an
            // agent force-forward counts as Override.
            InEventCauseStatus.Add(MCCHandledStatus.Ringing_Agent_ReQueued, InQueueEventCause.NoAnswer);
            InEventCauseStatus.Add(MCCHandledStatus.Ringing_Agent_ForceForward, InQueueEventCause.Override);
            InEventCauseStatus.Add(MCCHandledStatus.Ringing_System_ForceForward, InQueueEventCause.NoAnswer);
            InEventCauseStatus.Add(MCCHandledStatus.TransferTo, InQueueEventCause.Transfered);
            InEventCauseStatus.Add(MCCHandledStatus.TransferFrom_BySystem, InQueueEventCause.Redirected);
            InEventCauseStatus.Add(MCCHandledStatus.InterflowedTo, InQueueEventCause.Interflow);
            // Redirected is in both tables: it enters a queue as Transfered and leaves a queue as
            // Redirected.
            InEventCauseStatus.Add(MCCHandledStatus.Redirected, InQueueEventCause.Transfered);
            InEventCauseStatus.Add(MCCHandledStatus.Synchronization, InQueueEventCause.Synchronization);

            InEventCauseStatus.Add(MCCHandledStatus.Unknown, InQueueEventCause.Unknown);
        }

        private static void InitOutEventCauseStatus()
        {
            // Exit causes for QACDCLEARED, keyed by the same handled status that the entry table
            // uses.
            OutEventCauseStatus.Add(MCCHandledStatus.ACD_Delivered, OutQueueEventCause.ACDDelivery);
            OutEventCauseStatus.Add(MCCHandledStatus.DeliveredToPreferredAgent, OutQueueEventCause.PreferredAgentDelivery);
            OutEventCauseStatus.Add(MCCHandledStatus.NonAcdDelivered, OutQueueEventCause.NonACDDelivery);
            OutEventCauseStatus.Add(MCCHandledStatus.Picked, OutQueueEventCause.Picked);
            OutEventCauseStatus.Add(MCCHandledStatus.InterflowedFrom, OutQueueEventCause.Interflown);
            OutEventCauseStatus.Add(MCCHandledStatus.Redirected, OutQueueEventCause.Redirected);
            OutEventCauseStatus.Add(MCCHandledStatus.Abandoned, OutQueueEventCause.Abandoned);

            OutEventCauseStatus.Add(MCCHandledStatus.Unknown, OutQueueEventCause.Unknown);
            OutEventCauseStatus.Add(MCCHandledStatus.UnAvailableRoutedFrom, OutQueueEventCause.AgentException);
            OutEventCauseStatus.Add(MCCHandledStatus.DeletedFromQueue, OutQueueEventCause.DeleteFromQueeu);
            OutEventCauseStatus.Add(MCCHandledStatus.Answered_No_Reply, OutQueueEventCause.Answered_No_Reply);
            OutEventCauseStatus.Add(MCCHandledStatus.Answered_No_Reply_Spam, OutQueueEventCause.Answered_No_Reply_Spam);
            OutEventCauseStatus.Add(MCCHandledStatus.RoutingFailure, OutQueueEventCause.RoutingFailure);
            OutEventCauseStatus.Add(MCCHandledStatus.Synchronization, OutQueueEventCause.Synchronization);
        }

        #endregion

        /// <summary>
        /// Callers must check for null, which comes back for every function code not handled below.
        /// </summary>
        public static BaseQueueEvent BuildQueueEventFromParser(ALVOTOParser parser)
        {
            MCCEvent baseEvent = new MCCEvent();

            switch (parser.FunctionCode)
            {
                case "QACDDELIVERED":
                    // A handled status missing from the table falls back to NewCall.
                    InQueueEventArgs queueEventArgs = new InQueueEventArgs()
                                                          {
                                                              QueueID = parser.Queue,
                                                              ConversationID = parser.MessageID,
                                                              Cause = (InEventCauseStatus.ContainsKey(parser.CaseHandledStatus) ? InEventCauseStatus[parser.CaseHandledStatus] : InQueueEventCause.NewCall),
                                                              CustomerName = parser.FromName,
                                                              CustomerAddress = parser.FromAddress,
                                                              QueueAddress = parser.ToAddress,
                                                              QueueName = parser.ToName,
                                                              Subject = parser.Subject
                                                          };


                    // Entry events are timed at the queued time and carry the original offered
                    // time; the other event kinds use the record time.
                    baseEvent.EventTime = parser.QueuedAtTime;
                    baseEvent.OriginalOfferedTime = parser.OriginalOfferedTime;
                    baseEvent.EventType = EventType.InQueue;
                    baseEvent.CallID = new CallID(parser.MessageID);

                    BaseQueueEvent inQueueEvent = new InQueueEvent(queueEventArgs);
                    inQueueEvent.Item = baseEvent;

                    return inQueueEvent;

                case "QACDCLEARED":

                    // A handled status missing from the exit table falls back to ACDDelivery.
                    OutQueueEventArgs outQueueEventArgs = new OutQueueEventArgs()
                                                              {
                                                                  QueueID = parser.Queue,
                                                                  ConversationID = parser.MessageID,
                                                                  Cause = (OutEventCauseStatus.ContainsKey(parser.CaseHandledStatus) ? OutEventCauseStatus[parser.CaseHandledStatus] : OutQueueEventCause.ACDDelivery)
                                                              };

                    baseEvent.EventTime = parser.RecordTime;
                    baseEvent.EventType = EventType.OutQueue;
                    baseEvent.CallID = new CallID(parser.MessageID);

                    OutQueueEvent outQueueEvent = new OutQueueEvent(outQueueEventArgs);
                    outQueueEvent.Item = baseEvent;
                    // The destination device is kept on exit events only.
                    outQueueEvent.DestinationPoint = parser.ToDevice;

                    return outQueueEvent;

                case "PARKREFRESH":
                    // Carries the logout duration and last logout time from the parser for the
                    // park refresh.
                    ParkRefreshEventArgs parkRefreshEventArgs = new ParkRefreshEventArgs()
                                                                    {
                                                                        QueueID = parser.Queue,
                                                                        ConversationID = parser.MessageID,
                                                                        LogoutDuration = parser.LogoutDuration,
                                                                        LastLogoutTime = parser.LastLogoutTime
                                                                    };

                    baseEvent.EventTime = parser.RecordTime;
                    baseEvent.EventType = EventType.ParkRefresh;
                    baseEvent.CallID = new CallID(parser.MessageID);

                    BaseQueueEvent parkRefreshEvent = new ParkRefreshEvent(parkRefreshEventArgs);
                    parkRefreshEvent.Item = baseEvent;

                    return parkRefreshEvent;

                default:
                    // QCOMPLETE and non-queue codes are skipped silently; any other queue code is
                    // logged at Info level.
                    if (parser.IsQueueEvent && parser.FunctionCode != "QCOMPLETE")
                    {
                        string msg = string.Format("MCCParserToEventTranslator::BuildQueueEventFromParser - Function code not implemented [{0}].", parser.FunctionCode);
                        Logger.Log(Level.Info, msg);
                    }
                    break;
            }

            return null;
        }
    }
}
