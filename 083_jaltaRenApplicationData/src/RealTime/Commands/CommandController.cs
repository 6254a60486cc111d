/*
 * Turns agent and conversation actions into either REST calls against the media server or
 * real-time client messages that complete when an acknowledgement arrives. Conversation commands
 * look up a URL template by media node type and command, fill its numbered placeholders from the
 * conversation, employee, agent, queue and language, and prefix the scheme, server address and
 * port. They then send a PUT or POST through the shared HTTP poster and either return the raw
 * response or map its status to a CommandResult. Agent-state commands build a message through the
 * device control handler and record it by sequence number in a pending map. A worker thread then
 * blocks until the acknowledgement handler or the audit timer stores a result and releases it. All
 * dataset reads go through SafeDataSetRead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reactive.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.Properties;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.RTClient;
using jaltaRen.RTStream;

namespace jaltaRen.Application.Data.RealTime.Commands
{
    /// <summary>
    /// Holds per-instance state: the pending-command and response maps keyed by message sequence
    /// number, the acknowledgement subscription and the audit-timer subscription. Dispose releases
    /// both subscriptions and frees every thread still waiting on a command.
    /// </summary>
    public class CommandController : ICommandController, IDisposable
    {
        #region Static Members

        /// <summary>
        /// Matches one or more characters drawn only from digits, '*', '+' and '#', with nothing
        /// else before or after. It is the same pattern as the Phone entry of the validation map
        /// below. For example, "*0123#" matches, but "0 123" does not until the space has been
        /// stripped.
        /// </summary>
        public const string ExternalDestinationPattern = "^[\\*\\+#0-9]+$";

        /// <summary>
        /// Templates for employee-level routes, filled with String.Format. Login and Logout share
        /// one state route and differ only in the PresenceStateUpdateModel body. The greeting route
        /// takes the employee id in {0}. The prompt route carries two placeholders that
        /// GetDownloadPromptUri leaves unfilled.
        /// </summary>
        private static readonly IDictionary<CommandType, string> mEmployeeCommandUrls
            = new Dictionary<CommandType, string>
            {
                {CommandType.Login, "renvovik/api/v1/employees/{0}/state"},
                {CommandType.Logout, "renvovik/api/v1/employees/{0}/state"},
                {CommandType.RequestAgentGreeting, "renvovik/api/v1/employees/{0}/greeting"},
                {CommandType.DownloadPrompt, "DralelioConfig/api/v1/filesync/prompt/{0}/{1}"}
            };

        /// <summary>
        /// Shared by the Voice and ExternalApplication entries of mUrlFormatMap. The placeholders
        /// follow FormatCommand: {0} is the conversation id, {1} the employee id and {3} the queue
        /// id. Queue-scoped commands such as Pick and TransferQueued need a queue id, so their
        /// callers pass one explicitly. The Originate route has no placeholders and is used
        /// unformatted.
        /// </summary>
        private static readonly Dictionary<CommandType, string> mVoiceCommandUrls
            = new Dictionary<CommandType, string>
            {
                {CommandType.PreviewTemplate, "mccwa/voice/preview/{0}"},
                {CommandType.ReplyTemplate, "mccwa/voice/preview/{0}"},
                {CommandType.Pick, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                {CommandType.Originate, "renvovik/api/v1/employees/me/conversations"},
                {CommandType.Accept, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.Decline, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.Hold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.RemoveHold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.TransferAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.TransferQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                {CommandType.End, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.EnterAccountCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {
                    CommandType.EnterClassificationCode,
                    "renvovik/api/v1/employees/{1}/conversations/{0}"
                },
                {CommandType.ConferenceAction, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.Invite, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.Cancel, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {CommandType.Dtmf, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                {
                    CommandType.ConsultationCall,
                    "renvovik/api/v1/employees/{1}/conversations/{0}"
                },
                {CommandType.SwapHold, "renvovik/api/v1/employees/{1}/conversations/{0}"}
            };

        /// <summary>
        /// A fixed relative path with no placeholders, appended directly to the server root by
        /// GetServerTimeZone.
        /// </summary>
        private static readonly string mServerTimeZoneUri = "mccwa/media/servertimezoneid";


        /// <summary>
        /// Looks up command URL templates by media type. FormatCommand fills {0} with the
        /// conversation id (or a supervisor connection id), {1} employee id, {2} agent id, {3}
        /// queue id, {4} an empty string and {5} the employee language. TagCategory and
        /// ChangeProperty are filled by their own helpers, which put category or property values in
        /// {2} to {4}. A media type or command missing here makes the URI builders throw
        /// NotSupportedException. For example, a voice Pick becomes
        /// queues/&lt;queueId&gt;/conversations/&lt;conversationId&gt; under the api/v1 prefix.
        /// </summary>
        private static readonly IDictionary<NodeTypes, IDictionary<CommandType, string>> mUrlFormatMap
            = new Dictionary<NodeTypes, IDictionary<CommandType, string>>
            {
                {
                    NodeTypes.SMTP,

                    new Dictionary<CommandType, string>
                    {
                        {CommandType.PreviewTemplate, "mccwa/email/preview/{0}/{1}"},
                        {CommandType.ReplyTemplate, "mccwa/email/reply/{0}/{1}"},
                        {CommandType.WorkTimerPreviewTemplate, "mccwa/email/worktimerpreview/{0}/{1}" },
                        {CommandType.CreateDraft, "mccwa/email/createdraft/{0}"},
                        {CommandType.NewDraft, "mccwa/email/newdraft/{0}/{1}"},
                        {CommandType.InboxDraft, "mccwa/email/inboxdraft/{0}/{1}"},
                        {CommandType.ForwardDraft, "mccwa/email/forwarddraft/{0}/{1}"},
                        {CommandType.DiscardDraft, "mccwa/email/discarddraft/{0}/{1}"},
                        {CommandType.DiscardForwardDraft, "mccwa/email/discardforwarddraft/{0}/{1}"},
                        {CommandType.Forward, "mccwa/email/forward/{0}/{1}"},
                        {CommandType.Accept, "mccwa/email/emailaccept/{0}"},
                        {CommandType.Decline, "mccwa/email/decline"},
                        {CommandType.JunkAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.JunkQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.NoReplyAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.NoReplyQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.Hold, "mccwa/email/hold"},
                        {CommandType.RemoveHold, "mccwa/email/removehold"},
                        {CommandType.Pick, "mccwa/email/pick/{0}"},
                        {CommandType.TransferAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.TransferQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.TagCategory, "mccwa/email/tagcategory/{0}/{1}/{2}"},
                        {CommandType.ChangeProperty, "mccwa/email/changeproperty/{0}/{1}/{2}/{3}/{4}"},
                        {CommandType.EnterAccountCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Retry, "mccwa/email/retry/{0}/{1}"},
                        {CommandType.JunkInbound, "renvovik/api/v1/inbound/{0}"},
                        {CommandType.NoReplyInbound, "renvovik/api/v1/inbound/{0}"},
                        {CommandType.TransferInbound, "renvovik/api/v1/inbound/{0}"},
                        {CommandType.NoReplyOrJunkMutlipleQueued, "renvovik/api/v1/queues/{3}/conversation"}           
                    }
                },
                {
                    NodeTypes.InteractiveChat,

                    new Dictionary<CommandType, string>
                    {
                         {CommandType.PreviewTemplate, "ccmwa/{5}/agent#/chat/rooms/{0}/{2}/preview"},
                        {CommandType.ReplyTemplate, "ccmwa/{5}/agent#/chat/rooms/{0}/{2}"},
                        {CommandType.WorkTimerPreviewTemplate, "mccwa/email/preview/{0}/{1}"},
                        {CommandType.SupervisorPreviewTemplate, "ccmwa/{5}/supervisor#/chat/rooms/{0}/{1}/preview"},
                        {CommandType.Pick, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.Decline, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Hold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.RemoveHold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.TransferAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.TransferQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.EnterAccountCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.EnterClassificationCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Accept, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.DiscardForwardDraft, "mccwa/email/discardforwarddraft/{0}/{1}"},
                        {CommandType.TagCategory, "mccwa/email/tagcategory/{0}/{1}/{2}"}
                    }
                },
                {
                    NodeTypes.OpenMedia,

                    new Dictionary<CommandType, string>
                    {
                        {CommandType.PreviewTemplate, "mccwa/openmedia/previewopenmedia/{0}/{1}"},
                        {CommandType.ReplyTemplate, "mccwa/openmedia/replyopenmedia/{0}/{1}"},
                        {CommandType.Pick, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.End, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Decline, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Hold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.RemoveHold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.TransferAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.TransferQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.EnterAccountCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.EnterClassificationCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Accept, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.JunkAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.JunkQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.JunkInbound, "renvovik/api/v1/conversations/{0}"},
                        {CommandType.NoReplyInbound, "renvovik/api/v1/conversations/{0}"},
                        {CommandType.NoReplyQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.TransferInbound, "renvovik/api/v1/inbound/{0}"},
                        {CommandType.NoReplyOrJunkMutlipleQueued, "renvovik/api/v1/queues/{3}/conversation"}
                    }
                },
                {
                    NodeTypes.InteractiveSMS,

                    new Dictionary<CommandType, string>
                    {
                        {CommandType.PreviewTemplate, "ccmwa/{5}/agent#/sms/rooms/{0}/{2}/preview"},
                        {CommandType.ReplyTemplate, "ccmwa/{5}/agent#/sms/rooms/{0}/{2}"},
                       {CommandType.WorkTimerPreviewTemplate, "mccwa/email/preview/{0}/{1}"},
                        {CommandType.SupervisorPreviewTemplate, "ccmwa/{5}/supervisor#/sms/rooms/{0}/{1}/preview"},
                        {CommandType.Pick, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.Decline, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Hold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.RemoveHold, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.TransferAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.TransferQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.EnterAccountCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.EnterClassificationCode, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.NoReplyAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.NoReplyQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.JunkAcd, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.JunkQueued, "renvovik/api/v1/queues/{3}/conversations/{0}"},
                        {CommandType.Accept, "renvovik/api/v1/employees/{1}/conversations/{0}"},
                        {CommandType.Originate, "renvovik/api/v1/employees/me/conversations"},
                        {CommandType.DiscardForwardDraft, "mccwa/email/discardforwarddraft/{0}/{1}"},
                        {CommandType.CreateOutbound, "mccwa/sms/CreateOutbound"},
                        {CommandType.TagCategory, "mccwa/email/tagcategory/{0}/{1}/{2}"},
                        {CommandType.NoReplyOrJunkMutlipleQueued, "renvovik/api/v1/queues/{3}/conversation"}
                    }
                },
                {NodeTypes.Voice, mVoiceCommandUrls},
                {NodeTypes.ExternalApplication, mVoiceCommandUrls}
            };

        /// <summary>
        /// Holds one regex per node family for IsExternalDestinationValid. The Phone entry repeats
        /// ExternalDestinationPattern. The Email entry is applied to each address of a
        /// semicolon-separated list after display names and angle brackets have been removed.
        /// Families without an entry are not pattern-checked.
        /// </summary>
        private static readonly IDictionary<NodeFamilies, string> mExternalDestinationValidationMap
            = new Dictionary<NodeFamilies, string>
            {
                {NodeFamilies.Phone, "^[\\*\\+#0-9]+$"},
                {
                    NodeFamilies.Email,
                    "^((((?>[a-zA-Z\\d!#,$%&'*+\\-/=?^_`{|}~]+\\x20*|\"((?=[\\x01-\\x7f])[^\"\\\\]|\\\\[\\x01-\\x7f])*\"\\x20*)*(?<angle><))?((?!\\.)(?>\\.?[a-zA-Z\\d!#$%&'*+\\-/=?^_`{|}~]+)+|\"((?=[\\x01-\\x7f])[^\"\\\\]|\\\\[\\x01-\\x7f])*\")@(((?!-)[a-zA-Z\\d\\-]+(?<!-)\\.)+(?:[a-zA-Z]{2,}|(?i:xn--)[a-zA-Z0-9]+)|\\[(((?(?<!\\[)\\.)(25[0-5]|2[0-4]\\d|[01]?\\d?\\d)){4}|[a-zA-Z\\d\\-]*[a-zA-Z\\d]:((?=[\\x01-\\x7f])[^\\\\\\[\\]]|\\\\[\\x01-\\x7f])+)\\])(?(angle)>)*))+$"
                }
            };

        /// <summary>
        /// Each string is a regex pattern that StripInvalidCharactersFromDestination removes from
        /// external phone destinations, in list order. With a space and an escaped hyphen, "555
        /// 123-4567" becomes "5551234567". Only the Phone family has an entry.
        /// </summary>
        private static readonly IDictionary<NodeFamilies, List<string>> mCharactersToStripFromDestinationMap
            = new Dictionary<NodeFamilies, List<string>>
            {
                {NodeFamilies.Phone, new List<string>
                {
                    " ",
                    "\\-"
                }}
            };

        #endregion


        #region Construction

        /// <summary>
        /// Connects the controller to its collaborators. The timer drives the pending-command
        /// audit, the client's Acknowledgement event completes pending commands, and the context,
        /// which may be null, governs dataset reads. Both command maps start empty. The
        /// conditional-operation map routes phone-family Accept and End through
        /// IsNotExternalAgentOperation, so those commands are reported unsupported for an agent who
        /// is logged in externally. Call Dispose to detach both subscriptions.
        /// </summary>
        internal CommandController(IDeviceControlHandler controlHandler,
                                   IRealTimeClient client,
                                   ApplicationData applicationData,
                                   IHttpPoster httpPoster,
                                   IObservable<DateTime> timer,
                                   Func<IIdentity> currentIdentity,
                                   bool useSsl,
                                   SynchronizationContext context)
        {
            mControlHandler = controlHandler;
            mApplicationData = applicationData;
            // Each timer tick passes its time to the audit, which compares it with the
            // registration time of every pending command.
            mTimerDisposable = timer.Subscribe(OnAuditTimerElapsed);
            mPendingCommandMap
                = new Dictionary<short, Tuple<DateTime, ManualResetEvent, ClientMsg>>();
            mCommandResponseMap = new Dictionary<short, CommandResult>();
            mClient = client;
            // The handler stays attached until Dispose removes it. While it is attached, the
            // client's event holds a reference to this instance.
            mClient.Acknowledgement += OnAcknowledgementReceived;
            mHttpPoster = httpPoster;
            mCurrentIdentity = currentIdentity;
            mContext = context;
            UseSsl = useSsl;
            mConditionallySupportedOperationsMap
                = new Dictionary<NodeFamilies, IDictionary<CommandType, Predicate<Conversation>>>
                    {
                        {
                            NodeFamilies.Phone,
                            new Dictionary<CommandType, Predicate<Conversation>>
                            {
                                {
                                    CommandType.Accept, IsNotExternalAgentOperation
                                },
                                {CommandType.End, IsNotExternalAgentOperation}
                            }
                        }
                    };
        }

        #endregion


        #region ICommandController Implementation

        /// <summary>
        /// Sets both the scheme and the port of every REST URI: true gives https on 443, false
        /// gives http on 80. It is read on each call, so a change affects only URIs built
        /// afterwards.
        /// </summary>
        public bool UseSsl { get; set; }

        /// <summary>
        /// Builds a URI from only a media type and a conversation id by wrapping them in a bare
        /// Conversation. That object is neither ACD nor queued, so the agent and queue placeholders
        /// come out as the empty Guid. Only templates that need just the conversation and employee
        /// ids produce meaningful paths from this method.
        /// </summary>
        public Uri CreateUri(NodeTypes mediaServerType,
                             CommandType command,
                             string conversationId,
                             Guid employeeId, 
                             string monthDateReceived = "")
        {
            return GetCommandUri(new Conversation
            {
                ConversationId = conversationId,
                MediaServerType = mediaServerType
            }, command, employeeId, monthDateReceived);
        }

        /// <summary>
        /// Picks the preview template for a viewer. The agent row is the employee's agent on a node
        /// of the conversation's media type, or null if there is none. For chat and SMS, a
        /// supervisor with no such agent gets the supervisor preview; everyone else gets the
        /// ordinary preview. For example, a supervisor without a chat agent who opens a chat gets
        /// the supervisor route, whose {1} is the employee id.
        /// </summary>
        public Uri GetPreviewUriFor(Conversation conversation, 
                                    Guid employeeId,
                                    string monthDateReceived= "")
        {
            // Find the agent from the employee
            ApplicationData.tblConfig_AgentRow agent = GetAgentFor(employeeId, conversation.MediaServerType);
            ApplicationData.tblConfig_EmployeeRow employee = GetEmployeeFor(employeeId);

            // Any license type other than None counts as a supervisor.
            bool isSupervisor = employee.SupervisorLicenseType != (int)EmployeeSupervisorLicenseType.None;

            // If the employee has no agent for this media type, but is a supervisor, we will try to create a supervisor preview URI
            CommandType command = (conversation.MediaServerType == NodeTypes.InteractiveChat || conversation.MediaServerType == NodeTypes.InteractiveSMS) && isSupervisor && agent == null
                                      ? CommandType.SupervisorPreviewTemplate
                                      : CommandType.PreviewTemplate;

            // A missing agent is passed as the empty Guid, which GetAgentId replaces with the ACD
            // conversation's own agent when there is one. The queue id is always empty on this
            // path.
            return GetCommandUri(conversation, command, employeeId, agent == null ? Guid.Empty : agent.Pkey, Guid.Empty, monthDateReceived);
        }

        /// <summary>
        /// Overload for a caller that already knows the agent. An empty Guid defers to the
        /// employee-based overload above, which looks the agent up itself.
        /// </summary>
        public Uri GetPreviewUriFor(Conversation conversation, Guid employeeId, Guid agentId)
        {
            if (agentId == Guid.Empty)
            {
                return GetPreviewUriFor(conversation, employeeId);
            }
            // Save this for possible override below
            Guid supervisorAgentId = agentId;
            Guid queueId = Guid.Empty;
            // For a queued voice conversation, the agent id is cleared and the queue id filled in,
            // so the preview URL carries queue-level values instead of the agent's.
            if (conversation.MediaServerType == NodeTypes.Voice && conversation as QueuedConversation != null)
            {
                // Zero-out the agent if this is a queued voice conversation
                // Zero-up agent id to favor queue id settings instead
                supervisorAgentId = Guid.Empty;
                queueId = GetQueueId(conversation);
            }
            return GetCommandUri(conversation, CommandType.PreviewTemplate, employeeId, supervisorAgentId, queueId);
        }

        /// <summary>
        /// Accepting uses the reply template, not the Accept command. For OpenMedia, this takes the
        /// reply branch of GetCommandUri, which appends the encoded target URIs.
        /// </summary>
        public Uri GetAcceptUriFor(AcdConversation conversation, Guid employeeId)
        {
            return GetCommandUri(conversation, CommandType.ReplyTemplate, employeeId);
        }

        /// <summary>
        /// The work-timer preview template always takes the month-date branch of GetCommandUri,
        /// whatever the media type. The URL therefore ends with monthDateReceived (or its default)
        /// and, for queued conversations, /queued.
        /// </summary>
        public Uri GetWorkTimerPreviewUriFor(Conversation conversation,
                                          Guid employeeId,
                                          string monthDateReceived = "")
        {
            ApplicationData.tblConfig_AgentRow agent = GetAgentFor(employeeId, conversation.MediaServerType);
            
            return GetCommandUri(conversation, CommandType.WorkTimerPreviewTemplate, employeeId, agent == null ? Guid.Empty : agent.Pkey, Guid.Empty, monthDateReceived);
        }

        /// <summary>
        /// The template is passed as a format argument, not as the format string, so its {0} and
        /// {1} placeholders are copied into the URI text unchanged.
        /// </summary>
        public Uri GetDownloadPromptUri()
        {
            return new Uri(String.Format("{0}/{1}", GetServerUri(), mEmployeeCommandUrls[CommandType.DownloadPrompt]));
        }

        /// <summary>
        /// Posts the greeting choice as a JSON model to the employee's greeting route. The task's
        /// result is derived from the HTTP status through CommandUtils.
        /// </summary>
        public Task<CommandResult> RequestAgentGreeting(Guid employeeId, string recordingName, bool isDefaultRecording)
        {
            var apiCommandUrl = string.Format(mEmployeeCommandUrls[CommandType.RequestAgentGreeting], employeeId);
            return
                IssuePostCommand(new Uri(String.Format("{0}/{1}", GetServerUri(), apiCommandUrl)),
                                 new EmployeeGreetingRequestModel
                                 {
                                     RecordingName = recordingName, 
                                     IsDefault = isDefaultRecording
                                 });
        }

        /// <summary>
        /// Unlike LogoutCommand, this returns the raw HttpResponse, so the caller can inspect both
        /// the status and the body of the login state change.
        /// </summary>
        public Task<HttpResponse> LoginCommand(Guid employeeId)
        {
            var apiCommandUrl = string.Format(mEmployeeCommandUrls[CommandType.Login], employeeId);
            return
                IssuePutCommandWithStatus(new Uri(String.Format("{0}/{1}", GetServerUri(), apiCommandUrl)), 
                                 new PresenceStateUpdateModel
                                 {
                                     State = PresenceAvailability.Available,
                                     AvailableReason = AvailableReason.Login
                                 });
        }

        /// <summary>
        /// Puts the Offline state to the same route that login uses; only the model differs.
        /// </summary>
        public Task<CommandResult> LogoutCommand(Guid employeeId)
        {
            var apiCommandUrl = string.Format(mEmployeeCommandUrls[CommandType.Logout], employeeId);
            return
                IssuePutCommand(new Uri(String.Format("{0}/{1}", GetServerUri(), apiCommandUrl)),
                                new PresenceStateUpdateModel
                                    {
                                        State = PresenceAvailability.Offline
                                    });
        }

        /// <summary>
        /// For voice, chat, SMS and OpenMedia, Pick targets the queue route and fills {3} with the
        /// conversation's queue id. SMTP has its own pick route and goes through the form-post path
        /// of IssueHttpCommand.
        /// </summary>
        public Task<CommandResult> PickConversation(QueuedConversation conversation, Guid employeeId, Guid agentId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.Pick, employeeId, agentId,
                                           conversation.QueueId);

            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.Pick
                                    });
        }

        /// <summary>
        /// Same as the overload above but with no agent. GetAgentId cannot supply one, because the
        /// conversation is queued rather than ACD.
        /// </summary>
        public Task<CommandResult> PickConversation(QueuedConversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.Pick, employeeId, Guid.Empty,
                                           conversation.QueueId);

            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
{
    ConversationAction = ConversationActionType.Pick
});

        }

        /// <summary>
        /// Chooses the route by conversation kind, testing queued first. A queued conversation uses
        /// the queue route with its queue id, an ACD conversation uses the employee route, and
        /// anything else uses the inbound route. The media type is also sent in the body. For SMTP,
        /// Junk is one of the actions that IssueHttpCommand sends as a JSON PUT rather than a form
        /// post.
        /// </summary>
        public Task<CommandResult> JunkConversation(Conversation conversation, Guid employeeId)
        {
            var queuedConversation = conversation as QueuedConversation;
            var acdConversation = conversation as AcdConversation;
            Uri commandUri;
            if (queuedConversation != null)
            {
                commandUri = GetCommandUri(conversation, CommandType.JunkQueued, employeeId, Guid.Empty, queuedConversation.QueueId);
            }
            else if (acdConversation != null)
            {
                commandUri = GetCommandUri(conversation, CommandType.JunkAcd, employeeId);
            }
            else
            {
                commandUri = GetCommandUri(conversation, CommandType.JunkInbound, employeeId);
            }
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                        {
                                            ConversationAction = ConversationActionType.Junk,
                                            MediaServerType = conversation.MediaServerType 
                                        });
        }

        /// <summary>
        /// Uses the same routing order as JunkConversation, but with the NoReply command types and
        /// action.
        /// </summary>
        public Task<CommandResult> NoReplyNeededFor(Conversation conversation, Guid employeeId)
        {
            var queuedConversation = conversation as QueuedConversation;
            var acdConversation = conversation as AcdConversation;
            Uri commandUri;
            if (queuedConversation != null)
            {
                commandUri = GetCommandUri(conversation, CommandType.NoReplyQueued, employeeId, Guid.Empty, queuedConversation.QueueId);
            }
            else if (acdConversation != null)
            {
                commandUri = GetCommandUri(conversation, CommandType.NoReplyAcd, employeeId);
            }
            else
            {
                commandUri = GetCommandUri(conversation, CommandType.NoReplyInbound, employeeId);
            }
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                        {
                                            ConversationAction = ConversationActionType.NoReply,
                                            MediaServerType = conversation.MediaServerType
                                        });
        }

        /// <summary>
        /// Delegates to the shared helper with the NoReply flag set.
        /// </summary>
        public Task<CommandResult> NoReplyForMultipleQueuedConversations(List<QueuedConversation> conversations, Guid employeeId)
        {
            return NoReplyOrJunkForMultipleQueuedConversations(conversations, employeeId, true, false);
        }

        /// <summary>
        /// Delegates with the NoReply flag cleared, so the action becomes Junk.
        /// </summary>
        public Task<CommandResult> JunkForMultipleQueuedConversations(List<QueuedConversation> conversations, Guid employeeId)
        {
            return NoReplyOrJunkForMultipleQueuedConversations(conversations, employeeId, false, true);
        }

        /// <summary>
        /// Sends one PUT to the first conversation's queue route, with one model per conversation
        /// in the body. The action is NoReply when isNoReply is true and Junk otherwise. A null or
        /// empty list, or a null first element, returns Fail without sending a request. Only the
        /// SMTP, OpenMedia and InteractiveSMS tables hold this command, so the first conversation
        /// must have one of those media types. For example, three conversations give one PUT
        /// carrying three models.
        /// </summary>
        private Task<CommandResult> NoReplyOrJunkForMultipleQueuedConversations(List<QueuedConversation> conversations, Guid employeeId, bool isNoReply, bool isJunk)
        {
            ConversationActionType conversationAction = ConversationActionType.Junk;
            if(isNoReply)
            {
                conversationAction = ConversationActionType.NoReply;
            }

            if (conversations == null || conversations.Any() == false)
            {
                return Task.FromResult(CommandResult.Fail);
            }
            // Select is lazy, so the models are built when the sequence is first enumerated for
            // the request, not at this line.
            IEnumerable<ConversationUpdateModel> conversationUpdateModels = 
                conversations.Select(
                item => {
                    return new ConversationUpdateModel { Id = item.ConversationId, ConversationAction = conversationAction, MediaServerType = item.MediaServerType };
                });

            if(conversations[0] == null)
            {
                return Task.FromResult(CommandResult.Fail);
            }

            // The first conversation's queue id is used for the whole batch; conversations from
            // other queues still go into the same body.
            Uri commandUri = GetCommandUri(conversations[0], CommandType.NoReplyOrJunkMutlipleQueued, employeeId, Guid.Empty, conversations[0].QueueId);
            return IssuePutCommand(commandUri, conversationUpdateModels);
        }

        /// <summary>
        /// The SMS outbound route has no placeholders, so the form fields carry everything:
        /// employee id, to, from and body.
        /// </summary>
        public Task<HttpResponse> CreateOutboundSMS(Guid employeeId, string to, string from, string message)
        {
            Uri commandUri = GetCommandUri(CommandType.CreateOutbound, NodeTypes.InteractiveSMS);

            var postValues = new Dictionary<string, string>
                {
                    {"employeeId", employeeId.ToString()},
                    {"toNumber", to},
                    {"fromNumber", from},
                    {"body", message},
                };

            return IssuePostCommandWithStatus(commandUri, postValues);
        }

        /// <summary>
        /// Carries emailAcceptType as the only tag. For SMTP, IssueHttpCommand reads that tag and
        /// posts it as a form field to the email accept route. Other media send the whole model as
        /// a JSON PUT.
        /// </summary>
        public Task<CommandResult> Accept(AcdConversation conversation, Guid employeeId, string emailAcceptType = "")
        {
            var commandUri = GetCommandUri(conversation, CommandType.Accept, employeeId);

            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.Accept,
                                        Tags = new List<KeyValuePair<string, string>>
                                                {
                                                    new KeyValuePair<string, string>("emailAcceptType", emailAcceptType)
                                                }
                                    });
        }

        /// <summary>
        /// Posts the same form fields as the SMTP accept path, plus the accept type, but builds the
        /// URI itself from the SMTP Accept template, with {0} filled by the employee id. It uses
        /// the SMTP template whatever the conversation's media type, and returns the raw response.
        /// </summary>
        public Task<HttpResponse> AcceptRetry(AcdConversation conversation, Guid employeeId, string emailAcceptType)
        {
        	string commandFormat;
            if (!mUrlFormatMap[NodeTypes.SMTP].TryGetValue(CommandType.Accept, out commandFormat))
            {
                throw new NotSupportedException(String.Format("Could not AcceptRetry for employee {0}", employeeId));
            }
            var postValues = GetBasicArgs(conversation, employeeId);
            postValues.Add("emailAcceptType", emailAcceptType);

            var apiCommandUrl = string.Format(commandFormat, employeeId);
            var uri = new Uri(String.Format("{0}/{1}", GetServerUri(), apiCommandUrl));
            return IssuePostCommandWithStatus(uri, postValues);
        }



        /// <summary>
        /// A consultation call needs an employee destination. An empty Guid is rejected with a
        /// logged error, and Fail is returned before any request is sent.
        /// </summary>
        public Task<CommandResult> ConsultationCall(AcdConversation conversation, Guid employeeId, Guid destination)
        {
            if (destination == Guid.Empty)
            {
                Logger.Log(this, Level.Error, "Cannot establish consultation call with no destination specified.");
               return Task.FromResult(CommandResult.Fail);
            }

            var commandUri = GetCommandUri(conversation, CommandType.ConsultationCall, employeeId);

            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.ConsultationCall,
                                        TransferDestination = destination.ToString(),
                                        TransferDestinationType = TransferDestinationType.Employee,
                                        Id = conversation.ConversationId
                                    });
        }

        /// <summary>
        /// Decline appears in every media table. For SMTP, it becomes a form post of the basic
        /// arguments to the email decline route.
        /// </summary>
        public Task<CommandResult> Decline(AcdConversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.Decline, employeeId);

            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.Decline
                                    }); 
        }

        /// <summary>
        /// For SMTP, Hold is neither a PUT action nor Accept in IssueHttpCommand, so it is posted
        /// as form fields to the email hold route.
        /// </summary>
        public Task<CommandResult> Hold(AcdConversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.Hold, employeeId);
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.Hold
                                    });
        }

        /// <summary>
        /// Follows the same transport choice as Hold; SMTP posts form fields to the email
        /// removehold route.
        /// </summary>
        public Task<CommandResult> RemoveHold(AcdConversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.RemoveHold, employeeId);
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.RemoveHold
                                    });
        }

        /// <summary>
        /// Maps the request type to a media table. Any type not listed stays ExternalApplication,
        /// which shares the voice table, so those requests use the employee's own conversations
        /// route. The model is posted as JSON and the raw response is returned.
        /// </summary>
        public Task<HttpResponse> Originate(ConversationRequestType type, string to, string from, string subject, string relatedConversationId)
        {
            // Technically, this uses the employee URI, but we only need to invoke for the media-specific URIs since email and voice are the only non-interactive ones.
            var nodeType = NodeTypes.ExternalApplication;
            switch (type)
            {
                case ConversationRequestType.Email:
                    nodeType = NodeTypes.SMTP;
                    break;
                case ConversationRequestType.Chat:
                    nodeType = NodeTypes.InteractiveChat;
                    break;
                case ConversationRequestType.Sms:
                    nodeType = NodeTypes.InteractiveSMS;
                    break;
            }
            var commandUri = GetCommandUri(CommandType.Originate, nodeType);

            return IssuePostCommandWithStatus(commandUri,
                                              new ConversationRequestModel
                                                  {
                                                      To = to,
                                                      From = from,
                                                      Subject = subject,
                                                      RelatedConversationId = relatedConversationId,
                                                      Type = type
                                                  });
        }

        /// <summary>
        /// The order of checks matters. Characters are stripped before the null test and the
        /// validity check, so a phone number containing spaces or hyphens still passes the
        /// digit-only pattern. Null gives Fail, an invalid external address gives
        /// InvalidTransferDestination, and an IEntity destination is replaced by its ID text. The
        /// route is then chosen by testing queued first, then the workflow employee (inbound), then
        /// ACD.
        /// </summary>
        public Task<CommandResult> TransferConversation(Conversation conversation,
                                                        Guid employeeId,
                                                        TransferDestinationType destinationType,
                                                        object destination, 
                                                        string impersonateId = null, 
                                                        LoginRequest loginRequest = null)
        {
            destination = StripInvalidCharactersFromDestination(conversation.MediaServerType, destinationType,
                                                                destination);
            // Null here means no destination was given; stripping returns null only when it
            // receives null.
            if (destination == null)
            {
                Logger.Log(this, Level.Error, "Cannot transfer with no destination specified.");
                return Task.FromResult(CommandResult.Fail);
            }

            if (IsExternalDestinationValid(conversation.MediaServerType, destinationType, destination) == false)
            {
                return Task.FromResult(CommandResult.InvalidTransferDestination);
            }

            // Entities are sent by ID, so the body's TransferDestination always holds text.
            if (destination is IEntity)
            {
                destination = (destination as IEntity).ID.ToString();
            }

            var queuedConversation = conversation as QueuedConversation;

            Uri commandUri;
            if (queuedConversation != null)
            {
                commandUri = GetCommandUri(conversation, CommandType.TransferQueued, employeeId, Guid.Empty, queuedConversation.QueueId);
            }
            else if(employeeId == SystemVariableConstants.WorkflowEmployeeId)
            {
                // Transfers issued as the workflow employee use the inbound route, which is filled
                // with the conversation id only.
                commandUri = GetCommandUri(conversation, CommandType.TransferInbound, employeeId);
            }
            else
            {
                commandUri = GetCommandUri(conversation, CommandType.TransferAcd, employeeId);
            }
            // impersonateId and loginRequest are passed unchanged down to the authenticated PUT or
            // POST.
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                        {
                                            ConversationAction = ConversationActionType.Transfer,
                                            TransferDestination = destination.ToString(),
                                            TransferDestinationType = destinationType,
                                            MediaServerType = conversation.MediaServerType 
                                        }, impersonateId, loginRequest);
        }

        /// <summary>
        /// Sends the account code id in AccountCodeId. For SMTP, EnterAccountCode is one of the
        /// actions IssueHttpCommand sends as a JSON PUT instead of a form post.
        /// </summary>
        public Task<CommandResult> EnterAccountCode(AcdConversation conversation, Guid accountCodeId, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.EnterAccountCode, employeeId);
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.EnterAccountCode, 
                                        AccountCodeId = accountCodeId.ToString()
                                    });
        }

        /// <summary>
        /// The classification code id travels in the model's AccountCodeId field; only the action
        /// type distinguishes it from an account code.
        /// </summary>
        public Task<CommandResult> EnterClassificationCode(AcdConversation conversation, Guid employeeId, Guid classificationCodeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.EnterClassificationCode, employeeId);
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.EnterClassificationCode, 
                                        AccountCodeId = classificationCodeId.ToString()
                                    });
        }

        /// <summary>
        /// Passes the member and the action through unchanged. The route is the employee
        /// conversation route, which exists only in the voice table.
        /// </summary>
        public Task<CommandResult> ConferenceAction(AcdConversation conversation, Guid employeeId, string conferenceMember, ConferenceActionType action)
        {
            var commandUri = GetCommandUri(conversation, CommandType.ConferenceAction, employeeId);

            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                        {
                                            ConversationAction = ConversationActionType.ConferenceAction,
                                            ConferenceAction = action,
                                            ConferenceMember = conferenceMember
                                        });
        }

        /// <summary>
        /// Invite and Cancel bypass IssueHttpCommand, so they always send JSON PUTs and return the
        /// raw response. Both commands exist only in the voice table.
        /// </summary>
        public Task<HttpResponse> Invite(AcdConversation conversation, Guid employeeId, List<string> invitees)
        {
            var commandUri = GetCommandUri(conversation, CommandType.Invite, employeeId);

            return IssuePutCommandWithStatus(commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.Invite, 
                                        Invitees = invitees
                                    });
        }

        public Task<HttpResponse> Cancel(AcdConversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.Cancel, employeeId);

            return IssuePutCommandWithStatus(commandUri,
                                    new ConversationUpdateModel
                                    {
                                        ConversationAction = ConversationActionType.Cancel 
                                    });
        }
        
        /// <summary>
        /// Sends the digit together with the time the previous digit was pressed, exactly as the
        /// caller gives them.
        /// </summary>
        public Task<CommandResult> Dtmf(AcdConversation conversation, Guid employeeId, string dtmfDigit, DateTime lastTimeDigitPressed)
        {
            var commandUri = GetCommandUri(conversation, CommandType.Dtmf, employeeId);
            return IssueHttpCommand(conversation, employeeId, commandUri,
                                    new ConversationUpdateModel
                                        {
                                            ConversationAction = ConversationActionType.Dtmf, 
                                            DtmfDigit = dtmfDigit, 
                                            LastTimeDigitPressed = lastTimeDigitPressed
                                        });
        }

        /// <summary>
        /// Calls IssuePutCommand directly, bypassing the SMTP branch of IssueHttpCommand. For
        /// ExternalApplication conversations, FormatCommand may replace the conversation id with a
        /// supervisor connection id.
        /// </summary>
        public Task<CommandResult> EndConversation(AcdConversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.End, employeeId);
            return IssuePutCommand(commandUri, new ConversationUpdateModel { 
                ConversationAction = ConversationActionType.End
            });
        }

        /// <summary>
        /// Posts with no body; the SMTP discard route carries the conversation and employee ids in
        /// its path. DiscardDraft exists only in the SMTP table.
        /// </summary>
        public Task<CommandResult> DiscardDraftConversation(Conversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.DiscardDraft, employeeId);
            return IssuePostCommand(commandUri);
        }

        /// <summary>
        /// DiscardForwardDraft exists in the SMTP, chat and SMS tables, and all three point at the
        /// email route.
        /// </summary>
        public Task<CommandResult> DiscardForwardDraftConversation(Conversation conversation, Guid employeeId)
        {
            var commandUri = GetCommandUri(conversation, CommandType.DiscardForwardDraft, employeeId);
            return IssuePostCommand(commandUri);
        }

        /// <summary>
        /// The category fills {2} of the template.
        /// </summary>
        public Task<CommandResult> TagCategory(Conversation conversation, Guid employeeId, string category)
        {
            return IssuePostCommand(GetTagCategoryCommandUri(conversation, CommandType.TagCategory, employeeId, category));
        }

        /// <summary>
        /// The property name, value and action type fill {2}, {3} and {4}. Only the SMTP table has
        /// this command.
        /// </summary>
        public Task<CommandResult> ChangeMediaProperty(Conversation conversation, Guid employeeId, string propertyName, string propertyValue, string actionType)
        {
            return IssuePostCommand(GetChangePropertyCommandUri(conversation, CommandType.ChangeProperty, employeeId, propertyName, propertyValue, actionType));
        }

        /// <summary>
        /// Fills the SMTP CreateDraft template with the employee id in {0}, posts with no body and
        /// returns the raw response.
        /// </summary>
        public Task<HttpResponse> CreateDraft(Guid employeeId)
        {
            string commandFormat;
            if (!mUrlFormatMap[NodeTypes.SMTP].TryGetValue(CommandType.CreateDraft, out commandFormat))
            {
                throw new NotSupportedException(String.Format("Could not CreateDraft for employee {0}", employeeId));
            }
            var apiCommandUrl = string.Format(commandFormat, employeeId);
            var uri = new Uri(String.Format("{0}/{1}", GetServerUri(), apiCommandUrl));
            return IssuePostCommandWithStatus(uri);
        }

        /// <summary>
        /// Posts with no body to the fixed time-zone path and returns the raw response.
        /// </summary>
        public Task<HttpResponse> GetServerTimeZone()
        {
            var uri = new Uri(String.Format("{0}/{1}", GetServerUri(), mServerTimeZoneUri));
            return IssuePostCommandWithStatus(uri);
        }

        /// <summary>
        /// Handled locally by the control handler, with an empty string as its fourth argument, and
        /// reported as Success at once; no acknowledgement is awaited.
        /// </summary>
        public Task<CommandResult> AddConversationDetails(DateTime startedTime,  Guid mediaId, string extensionDialable, string conversationId, string variableName, string variableValue)
        {
            mControlHandler.AddConversationDetails(startedTime, mediaId, extensionDialable, string.Empty,
                                                   conversationId, variableName, variableValue);
            return Task.FromResult(CommandResult.Success);
        }
        #endregion


        #region Agent-Supporting Commands

        /// <summary>
        /// Checks only External destinations; every other destination type is treated as valid. For
        /// SMTP, each semicolon-separated address of the unstripped destination is tested against
        /// the email pattern. Phone-family node types test the stripped value against the phone
        /// pattern, ignoring case. Node types in neither group pass without any check.
        /// </summary>
        public bool IsExternalDestinationValid(NodeTypes nodeType, TransferDestinationType destinationType,
                                               object destination)
        {
            if (destinationType == TransferDestinationType.External)
            {
                // Must be handled specially since a collection of addresses may be possible that need the addresses stripped-out.
                var dest = (string) StripInvalidCharactersFromDestination(nodeType, destinationType, destination as string);
                string validationPattern = null;

                // Handle Email specific lists
                switch (nodeType)
                {
                    // A blank SMTP address list is rejected before it is split.
                    case NodeTypes.SMTP:
                        // Must analyze email address collection separately...
                        if (string.IsNullOrWhiteSpace((string) destination))
                        {
                            return false;
                        }
                        if (mExternalDestinationValidationMap.TryGetValue(NodeFamilies.Email, out validationPattern))
                        {
                            var emails = ((string)destination).Split(';');
                            // Empty entries between separators are skipped, so "x;;y;" checks only
                            // two entries.
                            foreach (var email in emails.Select(email => email.Trim()).Where(email => !String.IsNullOrWhiteSpace(email)))
                            {
                                // Push the left-one away...
                                var index = email.IndexOf("<");
                                // IndexOf returns -1 when there is no '<', so Substring(0) keeps
                                // the whole entry. With a display name, everything up to and
                                // including '<' is dropped and a trailing '>' is removed, so "Name
                                // <local@domain>" becomes "local@domain".
                                var sanitized = email.Substring(index + 1).Trim().TrimEnd('>').Trim();
                                if (!Regex.IsMatch(sanitized, validationPattern))
                                {
                                    return false;
                                }
                            }
                        }
                        // Reached when every address has matched.
                        return true;
                    case NodeTypes.SX2000:
                    case NodeTypes.SX200ICP:
                    case NodeTypes.ICP3300:
                    case NodeTypes.SX200:
                    case NodeTypes.SX200EL:
                    case NodeTypes.MiVoice5000:
                    case NodeTypes.Voice:
                    case NodeTypes.MiVoiceOffice250:
                    case NodeTypes.ExternalApplication:
                        mExternalDestinationValidationMap.TryGetValue(NodeFamilies.Phone, out validationPattern);
                        break;
                }
                // validationPattern is still null for node types that are neither SMTP nor
                // phone-family, so they fall through to true.
                if (validationPattern != null && !Regex.IsMatch(dest, validationPattern, RegexOptions.IgnoreCase))
                {
                    Logger.Log(Level.Error, "Invalid external destination supplied: {0}", destination);
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Returns true unless a predicate is registered for the conversation's node family and
        /// command and that predicate returns false. The media type is converted to its family
        /// through the BAL node type enum. With the map built in the constructor, only phone-family
        /// Accept and End can be refused.
        /// </summary>
        public bool IsSupportedOperation(CommandType commandType, Conversation conversation)
        {
            IDictionary<CommandType, Predicate<Conversation>> typeMap;
            Predicate<Conversation> value;
            return !mConditionallySupportedOperationsMap.TryGetValue((NodeFamilies)((jaltaRen.BAL.NodeTypes)conversation.MediaServerType).ToFamily(),
                                                                     out typeMap)
                   || !typeMap.TryGetValue(commandType, out value)
                   || value.Invoke(conversation);
        }

        #endregion


        #region Employee-Supporting Commands

        /// <summary>
        /// Agent-group changes run on a worker thread, which blocks until the acknowledgement or
        /// the timeout arrives.
        /// </summary>
        public Task<CommandResult> JoinAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups)
        {
            return
                IssueAgentGroupCommand(mControlHandler.JoinAgentGroups, agentId, agentGroups);
        }

        public Task<CommandResult> LeaveAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups)
        {
            return IssueAgentGroupCommand(mControlHandler.LeaveAgentGroups, agentId, agentGroups);
        }

        /// <summary>
        /// The reason code id is sent as text, together with the agent's current extension and the
        /// caller.
        /// </summary>
        public Task<CommandResult> SetAgentMakeBusy(Guid agentId, Guid makeBusyId, string caller = null)
        {
            return IssueAgentSetReasonCodeCommand(mControlHandler.SetAgentMakeBusy, agentId, makeBusyId, caller);
        }

        /// <summary>
        /// Removing make-busy needs no reason code; only the agent's extension and the caller are
        /// passed.
        /// </summary>
        public Task<CommandResult> RemoveAgentMakeBusy(Guid agentId, string caller = null)
        {
            return IssueAgentExtensionCommand(mControlHandler.RemoveAgentMakeBusy, agentId, caller);
        }

        /// <summary>
        /// Works like SetAgentMakeBusy, with the notes passed through as well.
        /// </summary>
        public Task<CommandResult> SetAgentDoNotDisturb(Guid agentId, Guid dndId, string dndNotes, string caller = null)
        {
            return IssueAgentSetReasonCodeCommand(mControlHandler.SetAgentDoNotDisturb, agentId, dndId, dndNotes, caller);
        }

        public Task<CommandResult> RemoveAgentDoNotDisturb(Guid agentId, string caller = null)
        {
            return IssueAgentExtensionCommand(mControlHandler.RemoveAgentDoNotDisturb, agentId, caller);
        }

        /// <summary>
        /// Wraps the blocking IssueAndWait in a worker task so that the caller's thread does not
        /// block.
        /// </summary>
        public Task<CommandResult> CancelWorkTimer(Guid employeeId)
        {
            return Task.Factory.StartNew(() => IssueAndWait(mControlHandler.CancelWorkTimer(employeeId)));
        }

        /// <summary>
        /// extension and pin may be null and are passed to the handler as given.
        /// </summary>
        public Task<CommandResult> Login(Guid agentId, string extension = null, string pin = null)
        {
            return Task.Factory.StartNew(() => IssueAndWait(mControlHandler.LoginAgent(agentId, extension, pin)));
        }

        public Task<CommandResult> LoginExternalAgent(Guid agentId)
        {
            return Task.Factory.StartNew(() => IssueAndWait(mControlHandler.LoginExternalAgent(agentId)));
        }

        /// <summary>
        /// Uses the two-argument extension overload, so no caller is passed.
        /// </summary>
        public Task<CommandResult> Logout(Guid agentId)
        {
            return IssueAgentExtensionCommand(mControlHandler.LogoutAgent, agentId);
        }
        #endregion


        #region IDisposable Implementation

        /// <summary>
        /// Stops the audit timer, detaches the acknowledgement handler, then runs the audit once
        /// with DateTime.MaxValue. Every pending entry is older than that time by more than the
        /// timeout, so all are marked Timeout and their waiting threads released. Without this
        /// final sweep, blocked IssueAndWait calls would have nothing left to set their handles.
        /// </summary>
        public void Dispose()
        {
            mTimerDisposable.Dispose();
            mClient.Acknowledgement -= OnAcknowledgementReceived;
            OnAuditTimerElapsed(DateTime.MaxValue);
        }

        #endregion


        #region Internal/Test-Friendly Members

        /// <summary>
        /// Lets tests check whether a sequence number is still awaiting an acknowledgement. It
        /// reads under the same lock as the writers.
        /// </summary>
        internal bool HasPendingCommandFor(short sequenceNumber)
        {
            lock (mPendingCommandMap)
            {
                return mPendingCommandMap.ContainsKey(sequenceNumber);
            }
        }

        /// <summary>
        /// Uses the authenticated server address when logged in, and localhost otherwise.
        /// </summary>
        private static string GetServerAddress()
        {
            return Authentication.Instance.IsLoggedIn ? Authentication.Instance.ServerIPAddress : "localhost";
        }

        #endregion


        #region Command Helpers

        private string GetServerUri()
        {
            return UseSsl ? GetServerUri("443") : GetServerUri("80");
        }

        private string GetServerUri(string port)
        {
            var protocol = UseSsl ? "https://" : "http://";
            return String.Format("{0}{1}:{2}", protocol, GetServerAddress(), port);
        }

        /// <summary>
        /// Builds the form fields for SMTP posts. Queue id, reporting and name come from the queued
        /// or ACD conversation, with empty values for other kinds. The media type is sent as the
        /// enum's name.
        /// </summary>
        private static Dictionary<string, string> GetBasicArgs(Conversation conversation, Guid employeeId)
        {
            return new Dictionary<string, string>
                {
                    {"conversationId", conversation.ConversationId},
                    {"employeeId", employeeId.ToString()},
                    {"queueId", GetQueueId(conversation).ToString()},
                    {"queueReporting", GetQueueReporting(conversation)},
                    {"queueName", GetQueueName(conversation)},
                    {"mediaSpecificInfo", conversation.MediaSpecificInfo},
                    {"mediaType", conversation.MediaServerType.ToString()}
                };
        }

        /// <summary>
        /// Formats without a language, so {5} becomes an empty string.
        /// </summary>
        private static string FormatCommand(Conversation conversation, CommandType commandType, Guid employeeId, Guid agentId, Guid queueId)
        {
            return FormatCommand(conversation, commandType, employeeId, agentId, queueId, String.Empty); 
        }

        /// <summary>
        /// Looks up the template for the media type and command, throwing NotSupportedException
        /// when either is missing, then fills all six placeholders. {2} is the given agent id or,
        /// when that is empty, the ACD conversation's own agent.
        /// </summary>
        private static string FormatCommand(Conversation conversation, CommandType commandType, Guid employeeId, Guid agentId, Guid queueId, string employeeLanguage)
        {
			IDictionary<CommandType, string> typeMap;
            if (!mUrlFormatMap.TryGetValue(conversation.MediaServerType, out typeMap))
            {
                throw new NotSupportedException(String.Format("URL commands not supported for media server type {0}", conversation.MediaServerType));
            }

            string format;
            if (!typeMap.TryGetValue(commandType, out format))
            {
                throw new NotSupportedException(String.Format("URI commandType {0} is not supported for mediaType {1}", commandType, conversation.MediaServerType));
            }

            // ExternalApplications have the appended tags that we need to split into so we can identify the conversation as the supervised ones.
            if (conversation.MediaServerType == NodeTypes.ExternalApplication)
            {

                // For an ExternalApplication End, a SupervisorCallID detail holds ';'-separated
                // entries. The entry containing the agent id's text is split on '=', and its
                // second token replaces the conversation id in {0}. For example, an entry reading
                // "<agent id>=42" makes {0} "42". An entry without '=' gives null, which
                // String.Format writes as empty.
                if (commandType == CommandType.End && conversation.SupplementalDetails.Any(detail => detail.Value.First == "SupervisorCallID"))
                {
                    var pair = conversation.SupplementalDetails.FirstOrDefault(detail => detail.Value.First == "SupervisorCallID");
                    var split = pair.Value.Second.Split(';');
                    if (split.Any(conversationId => conversationId.Contains(GetAgentId(conversation, agentId).ToString())))
                    {
                        string connectionId = null;
                        var conversationId = split.FirstOrDefault(x => x.Contains(GetAgentId(conversation, agentId).ToString()));
                        if (conversationId != null)
                        {
                            var tokens = conversationId.Split('=');
                            connectionId = tokens.ElementAtOrDefault(1);
                        }
                        return String.Format(format, connectionId, employeeId,
                                             GetAgentId(conversation, agentId), queueId,
                                             String.Empty,
                                             employeeLanguage);
                    }
                }
            }

            return String.Format(format, conversation.ConversationId, employeeId,
                                         GetAgentId(conversation, agentId), queueId,
                                         String.Empty,
                                         employeeLanguage);
        }

        /// <summary>
        /// Serves commands with no per-conversation values. The template is appended unformatted to
        /// the server root, so it must contain no placeholders.
        /// </summary>
        private Uri GetCommandUri(CommandType command, NodeTypes nodeType)
        {
            IDictionary<CommandType, string> urlFormat;
            if (!mUrlFormatMap.TryGetValue(nodeType, out urlFormat))
            {
                throw new NotSupportedException(String.Format("URL commands not supported for media server type [{0}]", nodeType));
            }

            string format;
            if (!urlFormat.TryGetValue(command, out format))
            {
                throw new NotSupportedException(String.Format("URI commandType [{0}] is not supported for mediaType [{1}]", command, nodeType));
            }

            return new Uri(String.Format("{0}/{1}", GetServerUri(), format));
        }

        /// <summary>
        /// Derives the agent id from an ACD conversation and the queue id from a queued or ACD
        /// conversation, then delegates.
        /// </summary>
        private Uri GetCommandUri(Conversation conversation, CommandType command, Guid employeeId, string monthDateReceived = "")
        {
            return GetCommandUri(conversation, command, employeeId, GetAgentId(conversation, Guid.Empty),
                                 GetQueueId(conversation), monthDateReceived);
        }

        /// <summary>
        /// Chooses the URI shape by command and media type, in this order. SMTP previews and every
        /// work-timer preview append a month segment and an optional /queued. OpenMedia preview and
        /// reply append Base64-encoded supplemental values. Chat and SMS resolve the employee
        /// language for {5}. Everything else is the formatted template under the server root.
        /// </summary>
        private Uri GetCommandUri(Conversation conversation, CommandType command, Guid employeeId,
                                  Guid agentId, Guid queueId, string monthDateReceived = "", string employeeLanguage = "")
        {
            if ((command == CommandType.PreviewTemplate && conversation.MediaServerType == NodeTypes.SMTP) || command == CommandType.WorkTimerPreviewTemplate)
            {
                // An empty month is replaced by the fixed default "010001", so the path always has
                // that segment. For example, an SMTP preview of a queued conversation with no
                // month yields .../email/preview/<conv>/<emp>/010001/queued.
                if (monthDateReceived == "")
                {
                    monthDateReceived = "010001";
                }
                // This type of forwarding email doesn't require embedded args, so call this generic-enough format string
                return new Uri(String.Format("{0}/{1}/{2}{3}", GetServerUri(),
                                             FormatCommand(conversation, command, employeeId, agentId, queueId),
                                             monthDateReceived,
                        (conversation as QueuedConversation != null) ? "/queued" : string.Empty));
            }
            if (conversation.MediaServerType == NodeTypes.OpenMedia)
            {
                switch (command)
                {
                    case CommandType.PreviewTemplate:
                        if (monthDateReceived == "")
                        {
                            monthDateReceived = "010001";
                        }

                        // The preview path ends with the Base64 of the 'previewurl' detail's
                        // second value. When there are no details or no such key, the last segment
                        // is empty.
                        var encodedPreviewUrl = conversation.SupplementalDetails == null
                                                    ? string.Empty
                                                    : conversation.SupplementalDetails.ContainsKey("previewurl")
                                                          ? conversation.SupplementalDetails["previewurl"].Second.
                                                                Base64Encode()
                                                          : string.Empty;

                        return new Uri(String.Format("{0}/{1}/{2}/{3}", GetServerUri(),
                                                     FormatCommand(conversation, command, employeeId, agentId,
                                                                   queueId),
                                                     monthDateReceived,
                                                     encodedPreviewUrl));
                    case CommandType.ReplyTemplate:
                        // A reply appends the encoded 'TargetUri' and 'TargetUriEmbedded' values,
                        // each empty when missing. OpenMedia commands other than preview and reply
                        // fall through to the generic format.
                        var encodedTargetUri = conversation.SupplementalDetails == null
                                                    ? string.Empty
                                                    : conversation.SupplementalDetails.ContainsKey("TargetUri")
                                                          ? conversation.SupplementalDetails["TargetUri"].Second.
                                                                Base64Encode()
                                                          : string.Empty;

                        var encodedEmbeddedUrl = conversation.SupplementalDetails == null
                                                    ? string.Empty
                                                    : conversation.SupplementalDetails.ContainsKey("TargetUriEmbedded")
                                                          ? conversation.SupplementalDetails["TargetUriEmbedded"].Second.
                                                                Base64Encode()
                                                          : string.Empty;

                        return new Uri(String.Format("{0}/{1}/{2}/{3}", GetServerUri(),
                                                     FormatCommand(conversation, command, employeeId, agentId,
                                                                   queueId),
                                                      encodedTargetUri,
                                                      encodedEmbeddedUrl));
                }
            }
            if (conversation.MediaServerType == NodeTypes.InteractiveChat || conversation.MediaServerType == NodeTypes.InteractiveSMS)
            {
                // A language given by the caller is used as is. Otherwise it is read from the
                // employee's preference row, converted through the Languages enum's string value
                // and lowercased, or left empty when there is no row.
                if (string.IsNullOrWhiteSpace(employeeLanguage))
                {
                    var language = GetEmployeeLanguageFor(employeeId);
                    if (language != null)
                    {
                        employeeLanguage = ((Languages)language.FKLanguage).GetStringValue();
                    }

                    employeeLanguage = string.IsNullOrWhiteSpace(employeeLanguage) ? "" : employeeLanguage.ToLowerInvariant();
                }
                // In the chat and SMS templates, Uri parses the text after '#' as the fragment,
                // not as part of the path.
                return new Uri(String.Format("{0}/{1}", GetServerUri(),
                                             FormatCommand(conversation, command, employeeId, agentId, queueId, employeeLanguage)));
            }

            return new Uri(String.Format("{0}/{1}", GetServerUri(),
                                         FormatCommand(conversation, command, employeeId, agentId, queueId)));
        }
        /// <summary>
        /// Fills {0} with the conversation id, {1} with the employee id and {2} with the category.
        /// Any command other than TagCategory returns null.
        /// </summary>
        private Uri GetTagCategoryCommandUri(Conversation conversation, CommandType command, Guid employeeId, string category)
        {
            if (command == CommandType.TagCategory)
            {
                IDictionary<CommandType, string> typeMap;
                if (!mUrlFormatMap.TryGetValue(conversation.MediaServerType, out typeMap))
                {
                    throw new NotSupportedException(String.Format("URL commands not supported for media server type {0}", conversation.MediaServerType));
                }

                string format;
                if (!typeMap.TryGetValue(command, out format))
                {
                    throw new NotSupportedException(String.Format("URI commandType {0} is not supported for mediaType {1}", command, conversation.MediaServerType));
                }

                return new Uri(String.Format("{0}/{1}", GetServerUri(), String.Format(format, conversation.ConversationId, employeeId, category)));
            }
            return null;
        }
        /// <summary>
        /// Fills {0} and {1} with the conversation and employee ids, and {2} to {4} with the
        /// property name, value and action type. Any command other than ChangeProperty returns
        /// null.
        /// </summary>
        private Uri GetChangePropertyCommandUri(Conversation conversation, CommandType command, Guid employeeId, string propertyName, string propertyValue, string actionType)
        {
            if (command != CommandType.ChangeProperty)
            {
                return null;
            }

            IDictionary<CommandType, string> typeMap;
            if (!mUrlFormatMap.TryGetValue(conversation.MediaServerType, out typeMap))
            {
                throw new NotSupportedException(String.Format("URL commands not supported for media server type {0}", conversation.MediaServerType));
            }

            string format;
            if (!typeMap.TryGetValue(command, out format))
            {
                throw new NotSupportedException(String.Format("URI commandType {0} is not supported for mediaType {1}", command, conversation.MediaServerType));
            }

            return new Uri(String.Format("{0}/{1}", GetServerUri(), String.Format(format, conversation.ConversationId, employeeId, propertyName, propertyValue, actionType)));
        }
        #endregion


        #region Bridge Media Server Agent Commands

        /// <summary>
        /// Builds the real-time messages for agent commands. Each returned ClientMsg carries the
        /// sequence number used to match its acknowledgement.
        /// </summary>
        private readonly IDeviceControlHandler mControlHandler;
        private readonly IRealTimeClient mClient;

        /// <summary>
        /// Chooses the transport by media type. Non-SMTP media always send the model as a JSON PUT.
        /// For SMTP, Transfer, NoReply, Junk and EnterAccountCode are also sent as a JSON PUT.
        /// Every other action, and any body that is not a ConversationUpdateModel, is sent as form
        /// fields from GetBasicArgs; Accept also adds its first tag's value as emailAcceptType.
        /// </summary>
        private Task<CommandResult> IssueHttpCommand(Conversation conversation, Guid employeeId, Uri address, object requestBody,
                                                string impersonateId = null, LoginRequest loginRequest = null)
        {
            if (conversation.MediaServerType == NodeTypes.SMTP)
            {
                var postValues = GetBasicArgs(conversation, employeeId);
                var conversationUpdateModel = requestBody as ConversationUpdateModel;
                if (conversationUpdateModel != null)
                {
                    if (conversationUpdateModel.ConversationAction == ConversationActionType.Transfer || 
                        conversationUpdateModel.ConversationAction == ConversationActionType.NoReply ||
                        conversationUpdateModel.ConversationAction == ConversationActionType.Junk)
                    {
                        return IssuePutCommand(address, requestBody, impersonateId, loginRequest);
                    }
                    if (conversationUpdateModel.ConversationAction == ConversationActionType.Accept)
                    {
                        // Relies on the Tags list built by Accept; First throws if the list is
                        // empty.
                        postValues.Add("emailAcceptType", conversationUpdateModel.Tags.First().Value);
                    }
                    else if (conversationUpdateModel.ConversationAction == ConversationActionType.EnterAccountCode)
                    {
                        return IssuePutCommand(address, requestBody, impersonateId, loginRequest);
                    }
                }
                return IssuePostCommand(address, postValues, impersonateId, loginRequest);
            }
            return IssuePutCommand(address, requestBody, impersonateId, loginRequest);
        }

        private Task<CommandResult> IssuePostCommand(Uri address, object requestBody,
                                                string impersonateId = null, LoginRequest loginRequest = null)
        {
            // Converts the HTTP status to a CommandResult. If the request task faults, reading
            // Result rethrows inside the continuation, so the returned task faults too.
            return IssuePostCommandWithStatus(address, requestBody, impersonateId, loginRequest).ContinueWith(task => CommandUtils.ToCommandResult(task.Result.HttpStatusCode));
        }

        private Task<CommandResult> IssuePutCommand(Uri address, object requestBody, string impersonateId = null,
                                               LoginRequest loginRequest = null)
        {
            // Does the same status mapping as the POST variant, for a JSON PUT.
            return IssuePutCommandWithStatus(address, requestBody, impersonateId, loginRequest).ContinueWith(task => CommandUtils.ToCommandResult(task.Result.HttpStatusCode));
        }

        private Task<CommandResult> IssuePostCommand(Uri address, IDictionary<string, string> postValues = null,
                                                string impersonateId = null, LoginRequest loginRequest = null)
        {
            // The form-field variant; with no values it posts an empty request.
            return IssuePostCommandWithStatus(address, postValues, impersonateId, loginRequest).ContinueWith(task => CommandUtils.ToCommandResult(task.Result.HttpStatusCode));
        }

        private Task<HttpResponse> IssuePutCommandWithStatus(Uri address, object requestBody, string impersonateId = null,
                                               LoginRequest loginRequest = null)
        {
            // Both send paths go through AuthenticationUtil with the shared poster, passing the
            // impersonation and login details through.
            return AuthenticationUtil.AuthPutAsync(mHttpPoster, address, requestBody, null, impersonateId,
                                              loginRequest);
        }
        
        private Task<HttpResponse> IssuePostCommandWithStatus(Uri address, IDictionary<string, string> postValues = null,
                                                string impersonateId = null, LoginRequest loginRequest = null)
        {
            return AuthenticationUtil.AuthPostAsync(mHttpPoster, address, postValues, null, impersonateId, loginRequest);
        }

        private Task<HttpResponse> IssuePostCommandWithStatus(Uri address, object requestBody,
                                                string impersonateId = null, LoginRequest loginRequest = null)
        {
            return AuthenticationUtil.AuthPostAsync(mHttpPoster, address, requestBody, null, impersonateId, loginRequest);
        }

        /// <summary>
        /// Sets the Authorization header on the shared poster from the current identity's access
        /// token, or sets it to null when the identity is not an Identity, then runs the request
        /// against that poster. The header stays on the poster for later requests.
        /// </summary>
        private Task<HttpResponse> IssueHttpCommand(Func<IHttpPoster, Task<HttpResponse>> httpCommand)
        {
            var identity = mCurrentIdentity() as Identity;
            mHttpPoster.CustomHeaders["Authorization"] = identity == null ? null : "Bearer " + identity.AccessToken;
            return httpCommand(mHttpPoster);
        }

        /// <summary>
        /// Registers the message under its sequence number with the current time, then blocks until
        /// OnAcknowledgementReceived or OnAuditTimerElapsed stores a result and sets the handle. It
        /// then takes that result out of the response map. A sequence number that is already
        /// pending makes Add throw. Both setters store the result before setting the handle, so the
        /// read after WaitOne finds it.
        /// </summary>
        private CommandResult IssueAndWait(ClientMsg clientMessage)
        {
            var waitHandle = new ManualResetEvent(false);
            var sequenceNumber = clientMessage.SeqNumber;
            lock (mPendingCommandMap)
            {
                mPendingCommandMap.Add(sequenceNumber,
                                  new Tuple<DateTime, ManualResetEvent, ClientMsg>(DateTime.Now, waitHandle,
                                                                                   clientMessage));
            }

            // There is no timeout on this wait. It relies on the audit timer, or Dispose, to set the
            // handle.
            waitHandle.WaitOne();
            // Only the waiter disposes the handle. The setter has already removed the pending
            // entry, so nothing else touches the handle afterwards.
            waitHandle.Dispose();
            lock (mCommandResponseMap)
            {
                // Removing the entry stops the response map from growing with every command.
                var commandResult = mCommandResponseMap[sequenceNumber];
                mCommandResponseMap.Remove(sequenceNumber);
                return commandResult;
            }
        }

        /// <summary>
        /// Builds the group message on the worker thread from the agent's extension, the group ids
        /// as text and the invoker DN read from the dataset, then waits for its acknowledgement.
        /// </summary>
        private Task<CommandResult> IssueAgentGroupCommand(	
            Func<Guid, string, string[], string, ClientMsg> command,	
            Guid agentId,	
            IEnumerable<Guid> agentGroupIds)	
        {	
            return Task.Factory.StartNew(() => IssueAndWait(command(	
                                                                    agentId, 	
                                                                    GetExtensionFor(agentId), 	
                                                                    agentGroupIds.Select(ids => ids.ToString()).ToArray(), 	
                                                                    SafeDataSetRead(data => data.GetInvokerDn(agentId)))));	
        }

        /// <summary>
        /// Resolves the agent's extension on the worker thread and sends the reason code as text.
        /// </summary>
        private Task<CommandResult> IssueAgentSetReasonCodeCommand(
            Func<Guid, string, string, string, ClientMsg> command,
            Guid agentId,
            Guid reasonCodeId, string caller = null)
        {
            return Task.Factory.StartNew(() => IssueAndWait(command(
                                                                    agentId, 
                                                                    GetExtensionFor(agentId), 
                                                                    reasonCodeId.ToString(),
                                                                    caller
                                                                    )));
        }

        /// <summary>
        /// Works like the overload above, with the reason notes as an extra argument.
        /// </summary>
        private Task<CommandResult> IssueAgentSetReasonCodeCommand(
            Func<Guid, string, string, string, string, ClientMsg> command,
            Guid agentId,
            Guid reasonCodeId, string reasonNotes, string caller = null)
        {
            return Task.Factory.StartNew(() => IssueAndWait(command(
                                                                    agentId, 
                                                                    GetExtensionFor(agentId), 
                                                                    reasonCodeId.ToString(),
                                                                    reasonNotes,
                                                                    caller
                                                                    )));
        }

        /// <summary>
        /// Resolves the extension on the worker thread and passes the caller, which may be null.
        /// </summary>
        private Task<CommandResult> IssueAgentExtensionCommand(Func<Guid, string, string, ClientMsg> command, Guid agentId, string caller = null)
        {
            return Task.Factory.StartNew(() => IssueAndWait(command(agentId, GetExtensionFor(agentId), caller)));
        }

        /// <summary>
        /// Passes only the agent id and its extension.
        /// </summary>
        private Task<CommandResult> IssueAgentExtensionCommand(Func<Guid, string, ClientMsg> command, Guid agentId)
        {
            return Task.Factory.StartNew(() => IssueAndWait(command(agentId, GetExtensionFor(agentId))));
        }

        /// <summary>
        /// Changes only non-empty External strings, and only for phone-family node types: each
        /// pattern from the Phone strip list is removed in turn. Every other input is returned as
        /// given, including null and empty strings.
        /// </summary>
        private static object StripInvalidCharactersFromDestination(NodeTypes mediaServerType, TransferDestinationType destinationType, object destination)
        {
            // Some formats require a value-adjustment (e.g. strip chars from "Phone number" format entries...)
            if (destinationType == TransferDestinationType.External)
            {
                var text = destination as string;
                if (!String.IsNullOrEmpty(text))
                {
                    if (mediaServerType == NodeTypes.SX2000 ||
                        mediaServerType == NodeTypes.SX200ICP ||
                        mediaServerType == NodeTypes.ICP3300 ||
                        mediaServerType == NodeTypes.SX200 ||
                        mediaServerType == NodeTypes.SX200EL ||
                        mediaServerType == NodeTypes.MiVoice5000 ||
                        mediaServerType == NodeTypes.Voice ||
                        mediaServerType == NodeTypes.MiVoiceOffice250 ||
                        mediaServerType == NodeTypes.ExternalApplication)
                    {
                        List<string> patternList;
                        if (mCharactersToStripFromDestinationMap.TryGetValue(NodeFamilies.Phone, out patternList))
                        {
                            // Aggregate feeds each pattern's output into the next.
                            text = patternList.Aggregate(text, (current, pattern) => Regex.Replace(current, pattern, String.Empty));
                        }
                    }
                    return text;
                }
                return destination;
            }
            return destination;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Ignores messages without an originating client message, and sequence numbers that are
        /// not pending (already timed out or never issued here). Otherwise it stores the result
        /// derived from the acknowledgement and releases the waiter. Because the entry is claimed
        /// under the pending lock, a command is completed either here or by the audit, never by
        /// both.
        /// </summary>
        private void OnAcknowledgementReceived(SrvrAckEventArgs args)
        {
            var clientMsg = args.Msg.OriginatingMessage;
            if (clientMsg != null)
            {
                var seqNum = clientMsg.SeqNumber;
                Tuple<DateTime, ManualResetEvent, ClientMsg> pending;
                bool exists;
                lock (mPendingCommandMap)
                {
                    exists = mPendingCommandMap.TryGetValue(seqNum, out pending);
                    if (exists)
                    {
                        mPendingCommandMap.Remove(seqNum);
                    }
                }
                // The entry is checked and removed under one lock, so the audit timer cannot
                // time out the same command once it has been claimed here.
                if (exists)
                {
                    lock (mCommandResponseMap)
                    {
                        mCommandResponseMap.Add(seqNum, CommandUtils.ToCommandResult(args));
                    }
                    pending.Item2.Set();
                }
            }
        }

        #endregion


        #region Data Initialization

        /// <summary>
        /// Returns the dialable of each agent-group row whose key is among the given ids, in table
        /// order; ids with no row are skipped.
        /// </summary>
        private string[] GetAgentGroupDialablesFor(IEnumerable<Guid> agentGroupIds)
        {
            return
                SafeDataSetRead(
                    data =>
                    data.tblConfig_AgentGroup.Where(row => agentGroupIds.Contains(row.Pkey)).Select(row => row.Dialable).
                        ToArray());
        }

        /// <summary>
        /// Returns an empty string when the agent has no state row, so the command is still sent,
        /// with an empty extension.
        /// </summary>
        private string GetExtensionFor(Guid agentId)
        {
            return SafeDataSetRead(
                data =>
                {
                    var agentState = data.AgentState.FirstOrDefault(row => row.Pkey == agentId);
                    if (agentState != null)
                    {
                        return agentState.Extension;
                    }
                    return String.Empty;
                });
        }

        /// <summary>
        /// A non-empty agent id wins. Otherwise an ACD conversation supplies its own agent id, and
        /// any other conversation keeps the empty Guid.
        /// </summary>
        private static Guid GetAgentId(Conversation conversation, Guid agentId)
        {
            var acdConversation = conversation as AcdConversation;
            if (agentId == Guid.Empty && acdConversation != null)
            {
                agentId = acdConversation.AgentId;
            }
            return agentId;
        }

        /// <summary>
        /// Returns the empty Guid for conversations that are neither queued nor ACD.
        /// </summary>
        private static Guid GetQueueId(Conversation conversation)
        {
            var queuedConversation = conversation as QueuedConversation;
            var acdConversation = conversation as AcdConversation;

            if (queuedConversation != null)
            {
                return queuedConversation.QueueId;
            }
            if (acdConversation != null)
            {
                return acdConversation.QueueId;
            }
            return new Guid();
        }

        /// <summary>
        /// Returns an empty string when the conversation is neither queued nor ACD.
        /// </summary>
        private static string GetQueueReporting(Conversation conversation)
        {
            var queuedConversation = conversation as QueuedConversation;
            var acdConversation = conversation as AcdConversation;

            if (queuedConversation != null)
            {
                return queuedConversation.QueueReporting;
            }
            if (acdConversation != null)
            {
                return acdConversation.QueueReporting;
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns an empty string when the conversation is neither queued nor ACD.
        /// </summary>
        private static string GetQueueName(Conversation conversation)
        {
            var queuedConversation = conversation as QueuedConversation;
            var acdConversation = conversation as AcdConversation;

            if (queuedConversation != null)
            {
                return queuedConversation.QueueName;
            }
            if (acdConversation != null)
            {
                return acdConversation.QueueName;
            }
            return String.Empty;
        }

        /// <summary>
        /// Among the agent rows linked to the employee, returns the first whose node type equals
        /// the media type, or null.
        /// </summary>
        private ApplicationData.tblConfig_AgentRow GetAgentFor(Guid employeeId, NodeTypes mediaServerType)
        {
            return SafeDataSetRead(data => data.tblConfig_Agent.Where(
                row => !row.IsFKEmployeeNull() && row.FKEmployee == employeeId).FirstOrDefault(row => row.tblEnterpriseConfig_NodeRow.NodeType == mediaServerType));
        }

        /// <summary>
        /// Returns null when no employee row has that key.
        /// </summary>
        private ApplicationData.tblConfig_EmployeeRow GetEmployeeFor(Guid employeeId)
        {
            return SafeDataSetRead(data => data.tblConfig_Employee.FirstOrDefault(row => row.Pkey == employeeId));
        }

        /// <summary>
        /// Looks up in two steps: the employee attribute row by employee id, then the preferences
        /// row for that attribute row's key. Returns null if either is missing.
        /// </summary>
        private ApplicationData.tblConfig_Attributes_User_PreferencesRow GetEmployeeLanguageFor(Guid employeeId)
        {
            return SafeDataSetRead(data =>
            {
                var employee = data.tblConfig_Attributes_User_Employee.FirstOrDefault(row => row.FKEmployee == employeeId);
                if (employee != null)
                {
                    return data.tblConfig_Attributes_User_Preferences.FirstOrDefault(row => row.FKUser == employee.Pkey);
                }
                return null;
            });
        } 
        #endregion


        #region Timer Handler

        /// <summary>
        /// Disposed in Dispose to stop the audit ticks.
        /// </summary>
        private readonly IDisposable mTimerDisposable;
        /// <summary>
        /// Each pending entry holds the registration time, the wait handle and the message, keyed
        /// by sequence number. An entry leaves this map once, through either the acknowledgement
        /// handler or the audit.
        /// </summary>
        private readonly IDictionary<short, Tuple<DateTime, ManualResetEvent, ClientMsg>> mPendingCommandMap;
        /// <summary>
        /// Results wait here until IssueAndWait takes them out.
        /// </summary>
        private readonly IDictionary<short, CommandResult> mCommandResponseMap;

        /// <summary>
        /// Under the pending lock, selects and removes entries older than the configured timeout.
        /// Then, under the response lock, it logs each one, stores Timeout and releases its waiter.
        /// The two locks are taken one after the other, never nested, as in the acknowledgement
        /// handler. For example, with a 30-second interval, a command registered at 10:00:00 is
        /// timed out by the first tick after 10:00:30.
        /// </summary>
        private void OnAuditTimerElapsed(DateTime currentTime)
        {
            List<KeyValuePair<short, Tuple<DateTime, ManualResetEvent, ClientMsg>>> commandsForRemoval;
            lock (mPendingCommandMap)
            {
                commandsForRemoval = mPendingCommandMap.Where(
                    pair => currentTime.Subtract(pair.Value.Item1) > Settings.Default.CommandTimeOutInterval).
                    ToList();
                commandsForRemoval.ForEach(pair => mPendingCommandMap.Remove(pair.Key));
            }
            lock (mCommandResponseMap)
            {
                commandsForRemoval.ForEach(pair =>
                                          {
                                              Logger.Log(this,
                                                         Level.Warning,
                                                         "Command {0} with sequence number {1} timed out",
                                                         pair.Value.Item3.GetType(),
                                                         pair.Key);
                                              // Uses indexer assignment rather than Add, so an
                                              // existing entry is overwritten instead of throwing.
                                              mCommandResponseMap[pair.Key] = CommandResult.Timeout;
                                              pair.Value.Item2.Set();
                                          });
            }
        }

        #endregion


        #region Configuration Sensitivities

        /// <summary>
        /// Keyed by node family, then by command. A predicate that returns false marks the command
        /// unsupported for that conversation.
        /// </summary>
        private readonly IDictionary<NodeFamilies, IDictionary<CommandType, Predicate<Conversation>>> mConditionallySupportedOperationsMap;

        /// <summary>
        /// Non-ACD conversations always pass. For an ACD conversation, reads the agent's state row
        /// and passes only when the agent is not logged in externally.
        /// </summary>
        private bool IsNotExternalAgentOperation(Conversation conversation)
        {
            var acdConversation = conversation as AcdConversation;
            return acdConversation == null
                        || SafeDataSetRead(data => data.AgentState.FindByPkey(acdConversation.AgentId).IsLoggedInExternally == false);
        }


        #endregion


        #region Thread Marshalling Infrastrucutre

        /// <summary>
        /// Optional; when null, dataset reads run directly on the calling thread.
        /// </summary>
        private readonly SynchronizationContext mContext;
        /// <summary>
        /// Called in the token-header helper to get the identity for each request.
        /// </summary>
        private readonly Func<IIdentity> mCurrentIdentity;
        private readonly ApplicationData mApplicationData;
        private readonly IHttpPoster mHttpPoster;

        #endregion

        /// <summary>
        /// Every dataset read in this class goes through here. With a context, the delegate is
        /// handed to the context's Read extension; without one, it runs on the caller's thread.
        /// </summary>
        private T SafeDataSetRead<T>(Func<ApplicationData, T> safeReadAction)
        {
            Func<T> invokeDelegate = () => safeReadAction(mApplicationData);
            return mContext != null ? mContext.Read(invokeDelegate) : invokeDelegate();
        }
    }
}
