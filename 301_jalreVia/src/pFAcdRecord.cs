using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using Ignite.Extensibility;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using SystemMediaType = Ignite.Extensibility.UI.UniversalResources.SystemMediaType;

namespace jalreVia
{
    /// <summary>
    /// This class represents a single call.  We will use it to encapsulate
    /// the actual data returned from the server and whatever other information
    /// we may want to provide via the IMediaMetadata interface.
    /// This implementation should not rely on the PropertyPublisher, as that
    /// would suggest the data is dynamic.
    /// </summary>
    public class pFAcdRecord : ImplNotifyPropertyChanged, IMediaMetadata
    {
        /// <summary>
        /// The wrapped conversation is fixed at construction; its PropertyChanged subscription is
        /// never removed here, so the source keeps this record reachable for as long as the source
        /// itself lives.
        /// </summary>
        private readonly AcdConversation mSource;

        public bool IsInboxItem { get { return true; } }

        public IRealtimeServer RealtimeServer { get; private set; }
        public object Source { get { return mSource; } }
        public IEnterpriseAssistant EnterpriseAssistant { get; private set; }

        /// <summary>
        /// Additional details from the underlying media that would go into MediaState and
        /// ConversationState.
        /// </summary>
        private MediaMetaState mState, mConversationState;

        /// <summary>
        /// Each of these flags makes its matching time getter write its conversion log entry once
        /// per record, not on every read by the UI.
        /// </summary>
        private bool mIsTimeOfferedToQueueLogged;
        private bool mIsTimeOfferedToAgentLogged;
        private bool mIsTimeOfferedToSystemLogged;

        /// <summary>
        /// The type of this record.  This can be used by Ignite in order to handle
        /// how a particular item should yield when a logged in agent routes it.
        /// </summary>
        public SystemMediaType MediaType { get { return mSource.MediaServerType.ToSystemMediaType(); } }
        /// <summary>
        /// Comparable wrapper around MediaType.
        /// </summary>
        public SystemMediaTypeComparable MediaTypeComparable { get; set; }
        /// <summary>
        /// The state of this media item.  We can use this to say when it has been answered
        /// by the agent, when it has been disconnected, etc.
        /// </summary>
        public MediaMetaState MediaState
        {
            get
            {
                return mState;
            }
            set
            {
                SetPropertyValue(value, ref mState, "MediaState");
            }
        }
        /// <summary>
        /// Similar to MediaState, but has more detail.
        /// </summary>
        public MediaMetaState ConversationState
        {
            get
            {
                return mConversationState;
            }
            set
            {
                SetPropertyValue(value, ref mConversationState, "ConversationState");
            }
        }
        /// <summary>
        /// Name of the agent who is handling this record.
        /// </summary>
        public string AgentName
        {
            get
            {
                return mSource.AgentFirstName + " " + mSource.AgentLastName;
            }
        }
        /// <summary>
        /// The URI representing a new message.  Not provided for this record.
        /// </summary>
        public Uri NewDraftURI
        {
            get { return null; }
        }
        /// <summary>
        /// The URI representing an inbox draft.  Not provided for this record.
        /// </summary>
        public Uri InboxDraftURI
        {
            get { return null; }
        }
        /// <summary>
        /// The URI representing a forward of this message.
        /// </summary>
        public Uri ForwardDraftURI
        {
            get { return null; }
        }
        /// <summary>
        /// The URI indicating the preview URI.
        /// </summary>
        public Uri PreviewURI
        {
            get { return RealtimeServer.GetPreviewUriFor(mSource); }
        }
        /// <summary>
        /// The URI to use for a reply.
        /// </summary>
        public Uri ReplyURI
        {
            get { return RealtimeServer.GetAcceptUriFor(mSource); }
        }
        /// <summary>
        /// The URI to use for a forward.
        /// </summary>
        public Uri ForwardURI
        {
            get { return null; }
        }
        /// <summary>
        /// The URI indicating the work timer preview URI.
        /// </summary>
        public Uri WorkTimerPreviewURI
        {
            get { return RealtimeServer.GetWorkTimerPreviewUriFor(mSource); }
        }
        /// <summary>
        /// The URI to use for the retry.
        /// </summary>
        public Uri RetryURI
        {
            get { return null; }
        }
        /// <summary>
        /// The ID of this conversation.
        /// </summary>
        public string ConversationId
        {
            get { return mSource.ConversationId; }
        }
        /// <summary>
        /// ID of the agent who is talking with the customer.
        /// </summary>
        public Guid AgentId
        {
            get { return mSource.AgentId; }
        }
        /// <summary>
        /// The detail of the caller, as provided by the call.
        /// </summary>
        public string FromName
        {
            get { return mSource.FromName; }
        }
        /// <summary>
        /// The detail of the caller, as provided by the call.
        /// </summary>
        public string FromAddress
        {
            get { return mSource.FromAddress; }
        }
        /// <summary>
        /// Returns the server type of the call.
        /// </summary>
        public NodeTypes MediaServerType
        {
            get { return mSource.MediaServerType; }
        }
        /// <summary>
        /// The detail of the destination (normally the queue name or imap address).
        /// </summary>
        public string ToName
        {
            get
            {
                // Only calls fall back to the queue name, and only when the source gives a null or
                // empty destination; other media types return ToName as is, even when it is empty.
                return MediaType == SystemMediaType.Voice
                                   && (mSource.ToName == null || mSource.ToName.Equals(string.Empty))
                                           ? mSource.QueueName
                                           : mSource.ToName;
            }
        }
        /// <summary>
        /// The detail to which this call was directed (normally not specified).
        /// </summary>
        public string ToAddress
        {
            get { return mSource.ToAddress; }
        }
        /// <summary>
        /// Dialable number of the queue that routed this call.
        /// </summary>
        public string QueueDialable
        {
            get { return mSource.QueueDialable; }
        }
        /// <summary>
        /// The reporting ID of the queue that routed this call.
        /// </summary>
        public string QueueReporting
        {
            get { return mSource.QueueReporting; }
        }
        /// <summary>
        /// The name of the queue that routed this call.
        /// </summary>
        public string QueueName
        {
            get { return mSource.QueueName; }
        }
        /// <summary>
        /// The number of times this conversation has been transferred.
        /// </summary>
        public int TransferCount
        {
            get { return mSource.TransferCount; }
        }
        /// <summary>
        /// Time the conversation was offered to the queue, in client time.
        /// </summary>
        public DateTime TimeOfferedToQueue
        {
            get
            {
                // The raw server time is converted on every read, so the result follows whatever
                // the realtime server's client-time conversion currently returns.
                DateTime convertedTime = RealtimeServer.ConvertToClientTime(mSource.TimeOfferedToQueue);

                // Only the first read is logged, showing both DateTime.Kind values so a wrong Kind
                // in the conversion can be traced without flooding the log.
                if (!mIsTimeOfferedToQueueLogged)
                {
                    Logger.Log(this,
                               Level.Debug,
                               "TimeOfferedToQueue [{0}]:[{1}] converted to [{2}]:[{3}]",
                               mSource.TimeOfferedToQueue.ToString("dd MMMM yyyy HH:mm:ss"), mSource.TimeOfferedToQueue.Kind,
                               convertedTime.ToString("dd MMMM yyyy HH:mm:ss"), convertedTime.Kind);
                    mIsTimeOfferedToQueueLogged = true;
                }

                return convertedTime;
            }
        }
        /// <summary>
        /// Returns the current UTC time.
        /// </summary>
        public DateTime DateCreatedUtc
        {
            // This is the time of the read, not of creation; two reads give different values.
            get { return DateTime.UtcNow; }
        }
        /// <summary>
        /// Time the conversation was offered to the system, in client time.
        /// </summary>
        public DateTime TimeOfferedToSystem
        {
            get
            {
                // Same pattern as TimeOfferedToQueue: convert on every read, log only on the
                // first.
                DateTime convertedTime = RealtimeServer.ConvertToClientTime(mSource.TimeOfferedToSystem);

                if (!mIsTimeOfferedToSystemLogged)
                {
                    Logger.Log(this,
                               Level.Debug,
                               "TimeOfferedToSystem [{0}]:[{1}] converted to [{2}]:[{3}]",
                               mSource.TimeOfferedToSystem.ToString("dd MMMM yyyy HH:mm:ss"), mSource.TimeOfferedToSystem.Kind,
                               convertedTime.ToString("dd MMMM yyyy HH:mm:ss"), convertedTime.Kind);

                    mIsTimeOfferedToSystemLogged = true;
                }

                return convertedTime;
            }
        }

        /// <summary>
        /// Time the conversation was offered to the agent, in client time.
        /// </summary>
        public DateTime TimeOfferedToAgent
        {
            get
            {
                // Same pattern as TimeOfferedToQueue: convert on every read, log only on the
                // first.
                DateTime convertedTime = RealtimeServer.ConvertToClientTime(mSource.TimeOfferedToAgent);

                if (!mIsTimeOfferedToAgentLogged)
                {
                    Logger.Log(this,
                               Level.Debug,
                               "TimeOfferedToAgent [{0}]:[{1}] converted to [{2}]:[{3}]",
                               mSource.TimeOfferedToAgent.ToString("dd MMMM yyyy HH:mm:ss"), mSource.TimeOfferedToAgent.Kind,
                               convertedTime.ToString("dd MMMM yyyy HH:mm:ss"), convertedTime.Kind);

                    mIsTimeOfferedToAgentLogged = true;
                }

                return convertedTime;
            }
        }
        /// <summary>
        /// Time of the last agent response.
        /// </summary>
        public DateTime TimeOfLastAgentResponse
        {
            get { return mSource.TimeOfLastAgentResponse; }
        }
        /// <summary>
        /// Time of the last customer response.
        /// </summary>
        public DateTime TimeOfLastCustomerResponse
        {
            get { return mSource.TimeOfLastCustomerResponse; }
        }
        /// <summary>
        /// Duration in queue of the call.
        /// </summary>
        public TimeSpan DurationInQueue
        {
            get { return mSource.DurationInQueue; }
        }
        /// <summary>
        /// Duration in system of the call.
        /// </summary>
        public TimeSpan DurationInSystem
        {
            get { return mSource.GetDurationInSystem(); }
        }
        /// <summary>
        /// Duration of current agent handling.
        /// </summary>
        public TimeSpan DurationWithAgent
        {
            get { return mSource.GetDurationWithAgent(); }
        }
        /// <summary>
        /// Duration since the last agent's response
        /// </summary>
        public TimeSpan DurationSinceLastAgentResponse
        {
            get { return mSource.GetDurationSinceLastAgentResponse(); }
        }
        /// <summary>
        /// Duration since the last customer's response
        /// </summary>
        public TimeSpan DurationSinceLastCustomerResponse
        {
            get { return mSource.GetDurationSinceLastCustomerResponse(); }
        }
        /// <summary>
        /// Count down this call's time
        /// </summary>
        public TimeSpan ServiceLevelCountDown
        {
            get
            {
                // The queue is looked up by ID on every read. An unknown queue ID leaves the
                // result at zero.
                var queue = EnterpriseAssistant.Queues.Query(item => item.FirstOrDefault(q => q.ID == mSource.QueueId));
                var ret = TimeSpan.Zero;

                if (queue != null)
                {
                    // Email queues count down whatever state the conversation is in. The boolean
                    // passed to the source is the same as for other media.
                    if (queue.MediaServerType == NodeTypes.EmailPop || queue.MediaServerType == NodeTypes.EmailImap)
                    {
                        // When the queue generates stats during business hours only, the countdown
                        // is computed against that queue's business schedule.
                        ret = queue.GenerateStatsDuringBusinessHoursOnly
                                  ? mSource.GetServiceLevelCountDownInBusinessHours(EnterpriseAssistant.GetBusinessScheduleForQueue(queue), true)
                                  : mSource.GetServiceLevelCountDown(true);
                    }
                    else
                    {
                        // Non-email media count down only while the conversation is in queue. Once
                        // it has been offered or answered, the result is zero.
                        ret = mSource.ConversationState == jaltaRen.Application.Data.RealTime.Statistics.ConversationState.InQueue
                            ? queue.GenerateStatsDuringBusinessHoursOnly
                                ? mSource
                                  .GetServiceLevelCountDownInBusinessHours(
                                  EnterpriseAssistant.GetBusinessScheduleForQueue(queue), true)
                                : mSource.GetServiceLevelCountDown(true)
                        : TimeSpan.Zero;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns the collected info.
        /// </summary>
        public string CollectedInfo { get { return mSource.CollectedInfo; } }
        /// <summary>
        /// Returns the failed route reason.
        /// </summary>
        public string FailedRouteReason { get { return "0"; } }
        /// <summary>
        /// Returns the  call subject.
        /// </summary>
        public string Subject
        {
            get
            {
                string value = mSource.Subject;
                // For calls, the collected info stands in for an empty subject. The constructor
                // has already copied it into the subject.
                if (MediaType == SystemMediaType.Voice && string.IsNullOrEmpty(value))
                {
                    value = mSource.CollectedInfo;
                }
                // Line breaks written as CRLF are removed, the text is trimmed, and then HTML
                // entities are decoded. A null or empty value becomes an empty string, never null.
                return string.IsNullOrEmpty(value) ? "" : HttpUtility.HtmlDecode(value.Replace("\r\n", "").Trim());
            }
        }
        /// <summary>
        /// Returns the position in queue.
        /// </summary>
        public int PositionInQueue { get { return 0; } }

        /// <summary>
        /// Returns the priority.
        /// </summary>
        public int Priority { get { return 0; } }

        /// <summary>
        /// Returns the CaseId.
        /// </summary>
        public string CaseId { get { return ""; } }
        /// <summary>
        /// Returns the TicketId.
        /// </summary>
        public string TicketId { get { return ""; } }
        /// <summary>
        /// Returns the Category.
        /// </summary>
        public string Category { get { return ""; } set { } }
        /// <summary>
        /// Returns the CategoryString.
        /// </summary>
        public string CategoryString { get { return ""; } }

        /// <summary>
        /// LastAgentActionType.
        /// </summary>
        public string LastAgentActionType { get { return ""; } }

        /// <summary>
        /// AgentReportingID.
        /// </summary>
        public string AgentReportingID { get { return mSource.AgentReporting; } }

        /// <summary>
        /// OriginalMessageIdReplyingTo.
        /// </summary>
        public string OriginalMessageIdReplyingTo { get { return ""; } }

        /// <summary>
        /// OriginalMessageIdForwardingFrom.
        /// </summary>
        public string OriginalMessageIdForwardingFrom { get { return ""; } }

        /// <summary>
        /// Native flag.
        /// </summary>
        public bool Native
        {
            get { return mSource.Native; }
        }

        public IDictionary<string, MatchedPair<string>> SupplementalDetails
        {
            get { return mSource.SupplementalDetails; }
        }

        /// <summary>
        /// Source property changes named here are forwarded under the same name. Any other name is
        /// dropped unless OnServerDataPropertyChanged handles it explicitly, so a new dynamic
        /// property must be added to this list.
        /// </summary>
        private List<string> mSupportedDynamicProperties = new List<string>{
                                                                               "TimeOfLastAgentResponse",
                                                                               "TimeOfLastCustomerResponse",
                                                                               "DurationInQueue",
                                                                               "DurationInSystem",
                                                                               "DurationWithAgent",
                                                                               "DurationSinceLastAgentResponse",
                                                                               "DurationSinceLastCustomerResponse",
                                                                               "ServiceLevelCountDown",
                                                                               "FromName",
                                                                               "FromAddress",
                                                                               "Native",
                                                                               "SupplementalDetails"
                                                                           };

        internal pFAcdRecord(object serverData, IRealtimeServer realtimeServer, IEnterpriseAssistant enterpriseAssistant)
        {
            // A missing server or assistant is replaced by an encapsulated instance from the
            // generator, so the URI and countdown getters never see a null reference here.
            RealtimeServer = realtimeServer ?? pFServerGenerator.Instance.Encapsulate <IRealtimeServer>(null);
            EnterpriseAssistant = enterpriseAssistant ?? alroLix.Instance.Encapsulate <IEnterpriseAssistant>(null);

            if (serverData == null)
                throw new ArgumentNullException("serverData");

            if (!(serverData is AcdConversation))
                throw new InvalidServerDataException(serverData);

            // The subscription is made before the initial states are set. Change events are raised
            // on this record only, and the source is not modified until the final step.
            mSource = serverData as AcdConversation;
            mSource.PropertyChanged += OnServerDataPropertyChanged;

            // Initial values for MediaState and ConversationState
            MediaState = mSource.ConversationState.ToMediaMetaState();
            ConversationState = mSource.ConversationState.ToConversationState();
            // MediaTypeComparable is a snapshot. It is not rebuilt when MediaServerType later
            // changes; only MediaType is re-announced.
            MediaTypeComparable = new SystemMediaTypeComparable(MediaType);
            // For calls, the subject is overwritten on the shared source object with the collected
            // info, so any other consumer of that conversation sees the change too.
            if (MediaType == SystemMediaType.Voice && mSource.Subject != mSource.CollectedInfo)
            {
                mSource.Subject = mSource.CollectedInfo;
            }
        }
        /// <summary>
        /// Method for responding to updates in the underlying server data for this record.
        /// </summary>
        /// <param name="sender">Forwarded call data for this record.</param>
        /// <param name="args"></param>
        private void OnServerDataPropertyChanged (object sender, PropertyChangedEventArgs args)
        {
            // Both derived states are rebuilt together from the one source state, each through its
            // own mapping.
            if (args.PropertyName == "ConversationState")
            {
                MediaState = mSource.ConversationState.ToMediaMetaState();
                ConversationState = mSource.ConversationState.ToConversationState();
                // MediaState is raised a second time for Complete or Acknowledged, even when the
                // setter saw no change, so observers always learn of these final states.
                if(ConversationState == MediaMetaState.Complete || ConversationState == MediaMetaState.Acknowledged)
                {
                    OnPropertyChanged("MediaState");
                }
            }
            else if (mSupportedDynamicProperties.Contains(args.PropertyName))
            {
                // We can get away with this because we're pretty certain the only time this
                // is fired is if the server pushes a message down the monitoring connection.
                OnPropertyChanged(args.PropertyName);
            }
            else if (args.PropertyName == "MediaServerType")
            {
                // MediaType is derived from MediaServerType, so a change is announced under the
                // derived name.
                OnPropertyChanged("MediaType");
            }
        }
    }
}
