/*
 * Turns three kinds of input into EventTrackingRecord values and pushes them onto one Rx subject
 * that observers reach through RecordStream. The workflow runtime calls Track with tracking
 * records, the service bus delivers messages to the Consume overloads, and the email consumer
 * raises NewMailAvailable, which the constructor wires to ConsumeNewMailAvailable. Each bus
 * handler skips voice conversations, then builds a record through the CreateTrackingRecord
 * overloads, often resolving agent and queue ids into names through the config provider. The
 * subject is the only shared state; it forwards each record synchronously on the posting thread
 * and keeps no history, so observers must subscribe before events arrive.
 */
using System;
using System.Activities.Tracking;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using MassTransit;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Email;
using Elderix.Routing.Common.Providers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Workflow;
using jaltaRen.Storage.Common.Models;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    /// <summary>
    /// Implements a <see cref="TrackingParticipant" /> that is available as an IObservable&lt;EventTrackingRecord&gt;stream
    /// </summary>
    public class ReactiveTrackingParticipant : TrackingParticipant, ITrackingParticipant, IMediaProvider,
        Consumes<WorkflowFailedToExecute>.All,
        Consumes<OriginatedMessage>.All,
        Consumes<WorkItemEnqueued>.All,
        Consumes<WorkItemDequeued>.All,
        Consumes<WorkItemOfferedToAgent>.All,
        Consumes<OfferToAgentAck>.All,
        Consumes<OfferToAgentNack>.All,
        Consumes<AgentAcceptedWorkItem>.All,
        Consumes<TimeoutMessage>.All,
        Consumes<AgentDeclinedWorkItem>.All,
        Consumes<AgentPickRequest>.All,
        Consumes<AgentHoldWorkItem>.All,
        Consumes<AgentRemoveHoldOnWorkItem>.All,
        Consumes<WorkItemTransferred>.All,
        Consumes<WorkItemTransferredExternally>.All,
        Consumes<WorkItemCompleted>.All,
        Consumes<QueueDNDStateChange>.All,
        Consumes<BranchEnded>.All,
        Consumes<UpdateCaseNumber>.All,
        Consumes<DuplicateEmailMessageResponse>.All
    {
        #region Fields

        /// <summary>
        /// Every producer in this class posts here with OnNext; a Subject hands each item only to
        /// observers subscribed at that moment and replays nothing to later subscribers.
        /// </summary>
        private readonly Subject<EventTrackingRecord> mRawStream = new Subject<EventTrackingRecord>();
        private readonly Subject<EventTrackingRecord> mLinkedStream = new Subject<EventTrackingRecord>();
        /// <summary>
        /// Held so the constructor can attach to its NewMailAvailable event.
        /// </summary>
        private readonly IEmailConsumer mEmailConsumer;
        /// <summary>
        /// Resolves agent and queue ids into display names and reporting values when the Consume
        /// handlers format their Data text.
        /// </summary>
        private readonly IConfigProvider mConfigProvider;
        private readonly IRouterDbTracker mZenvafenRoutingDbTracker;

        #endregion

        #region Constructors and Destructor

        public ReactiveTrackingParticipant(IEmailConsumer emailConsumer, IConfigProvider configProvider, IRouterDbTracker zenvafenRoutingDbTracker)
        {
            // Replaces the separately initialised subject with the raw one, so RecordStream hands
            // out exactly the subject that every producer posts to.
            mLinkedStream = mRawStream;
            mEmailConsumer = emailConsumer;
            mConfigProvider = configProvider;
            mZenvafenRoutingDbTracker = zenvafenRoutingDbTracker;

            // subscribe to the email consumer so we can track the incoming email
            mEmailConsumer.NewMailAvailable += ConsumeNewMailAvailable;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Always true, whatever records have been posted.
        /// </summary>
        public bool CanShutdown
        {
            get { return true; }
        }

        /// <summary>
        /// Observers attached here run on whichever thread posts a record, be it a workflow
        /// tracking call, a bus consumer or the mail event, unless they add their own scheduling.
        /// </summary>
        public IObservable<EventTrackingRecord> RecordStream
        {
            get { return mLinkedStream; }
        }

        /// <summary>
        /// Posts an arbitrary EventTrackingRecord to the stream
        /// </summary>
        /// <param name="record"></param>
        public void PostTrackingRecord(EventTrackingRecord record)
        {
            // Passes the record straight to the subject with no checks, so the caller must fill in
            // every field it wants kept.
            mRawStream.OnNext(record);
        }

        /// <summary>
        /// Gives derived classes the tracker passed to the constructor; the methods of this class
        /// do not call it.
        /// </summary>
        protected IRouterDbTracker ZenvafenRoutingDbTracker
        {
            get { return mZenvafenRoutingDbTracker; }
        }

        #endregion

        #region TrackingParticipant implementation

        public const string WorkflowStartingEventType = "WorkflowStarting";
        public const string WorkflowFinishedEventType = "WorkflowFinished";
        /// <summary>
        /// Event type given to records built by Consume(WorkItemEnqueued).
        /// </summary>
        public const string WorkItemEnqueuedEventType = "WorkItemEnqueued";
        /// <summary>
        /// Matched case-insensitively against the keys of a custom tracking record's Data in Track.
        /// </summary>
        public const string ConversationIdKey = "ConversationId";
        public const string Error = "Error";
        public const string Activity = "Activity";

        /// <summary>
        /// Override that publishes the TrackingRecord to the RecordStream.
        /// </summary>
        /// <param name="record">The record for the event.</param>
        /// <param name="timeout">Estimated amount of time to complete the event.</param>
        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            // Custom records carry a free-form Data dictionary and are formatted below; any other
            // record goes through ToEventTrackingRecord, and a null result is not published. A
            // custom record whose Data is empty matches neither branch and is dropped.
            var cr = record as CustomTrackingRecord;
            if (null == cr)
            {
                // standard tracking
                var rec = record.ToEventTrackingRecord();
                if (null != rec)
                {
                    mRawStream.OnNext(rec);
                }
            }
            else if (cr.Data.Count > 0)
            {
                // custom tracking
                var rec = new EventTrackingRecord();
                // A failure while building a custom record, such as a null Activity, is logged and
                // swallowed here, so it does not propagate out of Track.
                try
                {
                    rec.WorkflowInstanceId = cr.InstanceId;
                    rec.EventType = cr.Name;
                    rec.Source = cr.Activity.Name;
                    // Converted to local time, like the times produced by GetEventTime and the
                    // mail handler, so all records on the stream share one clock.
                    rec.EventTime = cr.EventTime.ToLocalTime();

                    // When no key matches, FirstOrDefault returns a default pair whose Key is
                    // null, which is why the key is tested next and not the pair.
                    var convId = cr.Data.FirstOrDefault(d => d.Key.Equals(ConversationIdKey, StringComparison.InvariantCultureIgnoreCase));
                    if (!string.IsNullOrEmpty(convId.Key))
                    {
                        // A present key with a null value gives "?", while an absent key leaves
                        // ConversationId null.
                        rec.ConversationId = convId.Value != null ? convId.Value.ToString() : "?";
                    }

                    // Flattens every entry, the conversation id included; e.g. {ConversationId:
                    // c7, Step: null} becomes "ConversationId:c7, Step:?".
                    rec.Data = string.Join(", ", cr.Data.Select(d => d.Key + ":" + (d.Value != null ? d.Value.ToString() : "?")));

                    mRawStream.OnNext(rec);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "Unable to post custom tracking record to tracking stream", ex);
                }
            }
        }

        #endregion

        #region IMediaProvider Members

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public bool IsLicensed()
        {
            return true;
        }

        /// <summary>
        /// No startup work: returns an already completed task. The true passed to the constructor
        /// is only the task's AsyncState; SetResult supplies the result. Virtual, so derived
        /// classes can add work.
        /// </summary>
        public virtual Task Start()
        {
            var taskCompletionSource = new TaskCompletionSource<bool>(true);
            taskCompletionSource.SetResult(true);
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Does nothing; the mail event subscription made in the constructor stays attached.
        /// </summary>
        public void Stop()
        {
        }

        #endregion

        #region Email tracking

        /// <summary>
        /// Runs for each NewMailAvailable event and publishes a "Mail Ringing" record keyed by the
        /// mail's conversation id; WorkflowInstanceId stays Guid.Empty and the time is
        /// DateTime.Now, not a time carried by the message.
        /// </summary>
        public void ConsumeNewMailAvailable(object sender, NewMailAvailable message)
        {
            // Senders and recipients are each joined with ", "; e.g. senders x and y become "x, y"
            // inside the From [...] part of Data.
            var from = string.Join(", ", message.MailItem.FromList.Select(r => r));
            var to = string.Join(", ", message.MailItem.ToList.Select(r => r));
            // Source is the runtime type name, so a derived participant reports its own type.
            var rec = new EventTrackingRecord
            {
                ConversationId = message.MailItem.ConversationId,
                EventTime = DateTime.Now,
                Source = this.GetType().ToString(),
                EventType = "Mail Ringing",
                Data = string.Format("From [{0}] To [{1}] Subject [{2}]", from, to, message.MailItem.Subject)
            };

            mRawStream.OnNext(rec);
        }

        #endregion

        #region Consumes

        /// <summary>
        /// Every Consume handler keeps this order: skip voice conversations, build the record, post
        /// it. Handlers that pass no data string store the whole message serialised to JSON.
        /// </summary>
        public void Consume(WorkflowFailedToExecute message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "WorkflowFailedToExecute");
            mRawStream.OnNext(record);
        }

        public void Consume(OriginatedMessage message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "OriginatedMessage");
            mRawStream.OnNext(record);
        }

        public void Consume(OfferToAgentAck message)
        {
            if (message.IsVoiceConversation()) return;

            // Data holds only the correlation id, in the same "CorrelationId [...]" form used by
            // the offer, nack, timeout and pick records, so they can be matched by text.
            var record = CreateTrackingRecord(message, "OfferToAgentAck", string.Format("CorrelationId [{0}]", message.CorrelationId));
            mRawStream.OnNext(record);
        }

        public void Consume(OfferToAgentNack message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "OfferToAgentNack", string.Format("CorrelationId [{0}] Reason [{1}]", message.CorrelationId, message.Reason));
            mRawStream.OnNext(record);
        }

        public void Consume(TimeoutMessage message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "TimeoutMessage", string.Format("CorrelationId [{0}]", message.CorrelationId));
            mRawStream.OnNext(record);
        }

        public void Consume(AgentDeclinedWorkItem message)
        {
            if (message.IsVoiceConversation()) return;

            // Each id appears twice: resolved through the config provider at the time of the
            // event, and raw, so the record still carries the id whatever the lookup returns.
            var record = CreateTrackingRecord(message, "AgentDeclinedWorkItem",
                string.Format("Reason [{0}] Agent [{1}] AgentReporting [{2}] AgentId [{3}] Queue [{4}] QueueReporting [{5}] QueueId [{6}]",
                    message.Reason, mConfigProvider.GetAgentNameFromId(message.AgentID),
                    mConfigProvider.GetAgentReportingFromId(message.AgentID), message.AgentID,
                    mConfigProvider.GetQueueNameFromId(message.QueueId), mConfigProvider.GetQueueReportingFromId(message.QueueId), message.QueueId));
            mRawStream.OnNext(record);
        }

        public void Consume(AgentAcceptedWorkItem message)
        {
            if (message.IsVoiceConversation()) return;

            // Resolves the agent twice, for its name and its reporting value, with a config lookup
            // per call on every message.
            var record = CreateTrackingRecord(message, "AgentAcceptedWorkItem",
                string.Format("Agent [{0}] AgentReporting [{1}] AgentId [{2}]",
                    mConfigProvider.GetAgentNameFromId(message.AgentID), mConfigProvider.GetAgentReportingFromId(message.AgentID), message.AgentID));
            mRawStream.OnNext(record);
        }

        public void Consume(WorkItemTransferred message)
        {
            if (message.IsVoiceConversation()) return;
            
            var record = CreateTrackingRecord(message, "WorkItemTransferred");
            mRawStream.OnNext(record);
        }

        public void Consume(WorkItemTransferredExternally message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "WorkItemTransferredExternally");
            mRawStream.OnNext(record);
        }

        public void Consume(AgentHoldWorkItem message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "AgentHoldWorkItem",
                string.Format("Agent [{0}] AgentReporting [{1}] AgentId [{2}]",
                    mConfigProvider.GetAgentNameFromId(message.AgentID), mConfigProvider.GetAgentReportingFromId(message.AgentID), message.AgentID));
            mRawStream.OnNext(record);
        }

        public void Consume(AgentRemoveHoldOnWorkItem message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "AgentRemoveHoldOnWorkItem",
                string.Format("Agent [{0}] AgentReporting [{1}] AgentId [{2}]",
                    mConfigProvider.GetAgentNameFromId(message.AgentID), mConfigProvider.GetAgentReportingFromId(message.AgentID), message.AgentID));
            mRawStream.OnNext(record);
        }

        public void Consume(WorkItemCompleted message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "WorkItemCompleted",
                string.Format("Reason:[{0}] Agent [{1}] AgentReporting [{2}] AgentId [{3}] ",
                message.Reason,
                mConfigProvider.GetAgentNameFromId(message.AgentID),
                mConfigProvider.GetAgentReportingFromId(message.AgentID),
                message.AgentID));
            mRawStream.OnNext(record);
        }

        public void Consume(QueueDNDStateChange message)
        {
            if (message.IsVoiceConversation()) return;

            // IsDND is written through string.Format, so Data shows the boolean as True or False.
            var record = CreateTrackingRecord(message, "QueueDNDStateChange",
                string.Format("IsDND [{0}] Queue [{1}] QueueReporting [{2}] QueueId [{3}] ",
                message.IsDND,
                mConfigProvider.GetQueueNameFromId(message.QueueID),
                mConfigProvider.GetQueueReportingFromId(message.QueueID),
                message.QueueID));
            mRawStream.OnNext(record);
        }
        /// <summary>
        /// Stores the whole request as JSON, like the other handlers that pass no data string.
        /// </summary>
        public void Consume(DuplicateEmailMessageRequest message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "DuplicateEmailMessageRequest");
            mRawStream.OnNext(record);
        }

        public void Consume(DuplicateEmailMessageResponse message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "DuplicateEmailMessageResponse");
            mRawStream.OnNext(record);
        }        

        public void Consume(AgentPickRequest message)
        {
            if (message.IsVoiceConversation()) return;

            // Built once, written to the log at INFO and reused as the record's Data, so both show
            // identical text.
            string data = string.Format("Agent [{0}] AgentReporting [{1}] AgentId [{2}] CorrelationId [{3}]",
                                            mConfigProvider.GetAgentNameFromId(message.AgentId),
                                            mConfigProvider.GetAgentReportingFromId(message.AgentId),
                                            message.AgentId,
                                            message.CorrelationId);

            Logger.Log(Level.INFO, data);

            var record = CreateTrackingRecord(message, "AgentPickRequest", data);            
            mRawStream.OnNext(record);
        }

        public void Consume(WorkItemEnqueued message)
        {
            if (message.IsVoiceConversation()) return;

            // Uses the shared WorkItemEnqueuedEventType constant rather than a literal as the
            // event type.
            var record = CreateTrackingRecord(
                message,
                WorkItemEnqueuedEventType,
                string.Format("Cause [{0}] Queue [{1}] QueueReporting [{2}] QueueId [{3}]",
                message.Cause,
                mConfigProvider.GetQueueNameFromId(message.QueueID),
                mConfigProvider.GetQueueReportingFromId(message.QueueID),
                message.QueueID));
            mRawStream.OnNext(record);
        }

        public void Consume(WorkItemDequeued message)
        {
            if (message.IsVoiceConversation()) return;

            // Same Cause and queue layout as the enqueued record, so both ends of a queue stay
            // share one format.
            var record = CreateTrackingRecord(message, "WorkItemDequeued", string.Format("Cause [{0}] Queue [{1}] QueueReporting [{2}] QueueId [{3}]",
                message.Cause, mConfigProvider.GetQueueNameFromId(message.QueueID), mConfigProvider.GetQueueReportingFromId(message.QueueID), message.QueueID));
            mRawStream.OnNext(record);
        }

        public void Consume(WorkItemOfferedToAgent message)
        {
            if (message.IsVoiceConversation()) return;

            // RequeueTime is formatted with the default ToString of its type.
            var record = CreateTrackingRecord(message, "WorkItemOfferedToAgent",
                string.Format("Agent [{0}] AgentReporting [{1}] AgentId [{2}] RequeueTime [{3}] CorrelationId [{4}]",
                    mConfigProvider.GetAgentNameFromId(message.AgentID), mConfigProvider.GetAgentReportingFromId(message.AgentID), message.AgentID,
                    message.RequeueTime, message.CorrelationId));
            mRawStream.OnNext(record);
        }

        public void Consume(BranchEnded message)
        {
            if (message.IsVoiceConversation()) return;

            // BranchEnded records carry only the branch system name and description, not the
            // message JSON.
            string data = string.Format("SystemName [{0}] Description [{1}]",
                            message.BranchSystemName,
                            message.Description);

            var record = CreateTrackingRecord(message, "BranchEnded", data);
            mRawStream.OnNext(record);
        }

        public void Consume(UpdateCaseNumber message)
        {
            if (message.IsVoiceConversation()) return;

            var record = CreateTrackingRecord(message, "UpdateCaseNumber");
            mRawStream.OnNext(record);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Creates a new EventTrackingRecord from a ServiceBusMessage
        /// </summary>
        /// <param name="message"></param>
        /// <param name="eventType"></param>
        /// <returns></returns>
        private static EventTrackingRecord CreateTrackingRecord(ServiceBusMessage message, string eventType)
        {
            // Without explicit data the whole message is serialised with ToJson and stored as
            // Data.
            return CreateTrackingRecord(message, eventType, message.ToJson());
        }

        /// <summary>
        /// Creates a new EventTrackingRecord from a ServiceBusMessage
        /// </summary>
        /// <param name="message"></param>
        /// <param name="eventType"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static EventTrackingRecord CreateTrackingRecord(ServiceBusMessage message, string eventType, string data)
        {
            // ConversationId comes from MessageID. Overload resolution sends messages whose static
            // type is WorkflowMessage to the overloads below, which add WorkflowInstanceId; for
            // every other message it stays Guid.Empty.
            return new EventTrackingRecord
            {
                ConversationId = message.MessageID,
                EventTime = GetEventTime(message.EventTime, message.GetType(), eventType, message.Publisher),
                Source = message.Publisher,
                EventType = eventType,
                Data = data
            };
        }

        /// <summary>
        /// Creates a new EventTrackingRecord from a WorkflowMessage
        /// </summary>
        /// <param name="message"></param>
        /// <param name="eventType"></param>
        /// <returns></returns>
        private static EventTrackingRecord CreateTrackingRecord(WorkflowMessage message, string eventType)
        {
            // The cast selects the ServiceBusMessage overload, so this call does not recurse into
            // itself; the instance id is added afterwards.
            var record = CreateTrackingRecord(((ServiceBusMessage)message), eventType);
            record.WorkflowInstanceId = message.WorkflowInstanceId;
            return record;
        }

        /// <summary>
        /// Creates a new EventTrackingRecord from a WorkflowMessage
        /// </summary>
        /// <param name="message"></param>
        /// <param name="eventType"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static EventTrackingRecord CreateTrackingRecord(WorkflowMessage message, string eventType, string data)
        {
            // Same as the overload above, but keeps the caller's data string instead of the
            // message JSON.
            var record = CreateTrackingRecord(((ServiceBusMessage)message), eventType, data);
            record.WorkflowInstanceId = message.WorkflowInstanceId;
            return record;
        }

        /// <summary>
        /// Converts the message's offset time into local wall-clock time; e.g. a time at offset
        /// +00:00 read on a machine at UTC+2 comes out two hours later. DateTimeOffset.MinValue is
        /// treated as "not set".
        /// </summary>
        private static DateTime GetEventTime(DateTimeOffset time, Type type, string eventType, string source)
        {
            DateTime eventTime;
            if (time != DateTimeOffset.MinValue)
            {
                eventTime = time.LocalDateTime;
            }
            else
            {
                Logger.Log(Level.ERROR, "Missing message time - MessageType [{0}] EventType [{1}] Source [{2}]", type, eventType, source);
                // Logged, then replaced by a fixed early date instead of DateTime.MinValue, which
                // lies outside SQL Server's datetime range.
                eventTime = new DateTime(1900, 1, 1); //Min Sql Server Datetime value
            }

            return eventTime;
        }
        #endregion
    }
}
