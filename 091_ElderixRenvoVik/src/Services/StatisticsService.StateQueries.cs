/*
 * Pushes live statistics to SignalR clients and answers lookups against in-memory state
 * collections. Two event handlers copy a media server's time delta and the concurrent-agent counts
 * into models and broadcast them to every client of a hub. A timer callback searches for case
 * follow-ups and failed-route e-mails stamped within the last 61 seconds, and sends each group
 * only to the client group named by its agent or employee id. The Get methods query observable
 * collections of employee, agent, queue, queue-group and extension states, returning the first
 * match by id or the default when none matches. The presence methods build a Presentity from those
 * states.
 */
using SearchType = jaltaRen.MCC.Server.Common.Models.SearchType;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using Elderix.RenvoVik;
using Elderix.RenvoVik.Hubs;
using Elderix.RenvoVik.Models;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        private void OnMediaServerTimeChangeDelta(object sender, MediaServerTimeChangeDeltaArgs mediaServerTimeChangeDeltaArgs)
        {
            // The dictionary holds a single entry keyed by the media server id, so clients receive
            // a map even when only one server's time has changed.
            var ret = new Dictionary<Guid, DateTime>();
            ret[mediaServerTimeChangeDeltaArgs.MediaServerId] = mediaServerTimeChangeDeltaArgs.MediaServerTime;
            mSignalRGroupService.SendToAllClients<EmployeeHub>(group => group.mediaServerTimeChangeDelta(ret));
        }

        /// <summary>
        /// Static, so one dictionary is shared by every instance of the service; only code inside
        /// this class can assign it.
        /// </summary>
        public static ConcurrentDictionary<string, OutboundCallInfo> OutboundCalls { get; private set; }

        private void OnConcurrentAgentsChanged(object sender, ConcurrentAgentsChangedArgs args)
        {
            // A field-by-field copy of the event args into the broadcast model; a value added to
            // the args reaches AgentHub clients only if it is also copied here.
            var model = new ConcurrentAgentsModel();
            model.ActiveVoiceAgents = args.ActiveVoiceAgents;
            model.MaximumVoiceAgents = args.MaximumVoiceAgents;
            model.ActiveMultimediaAgents = args.ActiveMultimediaAgents;
            model.MaximumMultimediaAgents = args.MaximumMultimediaAgents;
            model.BlockedVoiceAgents = args.BlockedVoiceAgents;
            model.BlockedMultimediaAgents = args.BlockedMultimediaAgents;
            model.BlockedEmployeeCount = args.BlockedEmployeeCount;
            model.IsVoiceLicenseAvailable = args.IsVoiceLicenseAvailable;
            model.IsMultimediaLicenseAvailable = args.IsMultimediaLicenseAvailable;
            model.InVoiceAlarmState = args.InVoiceAlarmState;
            model.InMultimediaAlarmState = args.InMultimediaAlarmState;
            model.LastAlarmUpdate = args.LastAlarmUpdate;
            mSignalRGroupService.SendToAllClients<AgentHub>(group => group.onConcurrentAgentsChanged(model));
        }

        /// <summary>
        /// Timer callback that pushes case follow-dalsalor falling due and e-mails that failed routing
        /// within the last minute. Every exception is logged and swallowed so that one failed
        /// search does not stop later polls.
        /// </summary>
        private void StatisticsPoller(Object state)
        {
            try
            {
                var now = DateTime.UtcNow;
                // The window is 61 seconds back from now, e.g. a poll at 10:15:30 covers 10:14:29
                // to 10:15:30; both bounds are used with > and < below, so an item stamped exactly
                // on a bound falls outside this window.
                var lastMinute = now.Subtract(new TimeSpan(0, 0, 0, 61));
                // A fixed pattern with the invariant culture keeps the query's dates the same
                // whatever the server locale; fractional seconds are dropped.
                var endTime = now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                var startTime = lastMinute.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

                var caseQuery = $"DateDetails:en-US|UTC|0;notificationdatetime:>{startTime} AND notificationdatetime:<{endTime};state: FollowUpRequired";

                // ToList runs the search once, so the Any check and the GroupBy work on the same
                // materialized results rather than enumerating the search again.
                var caseResults = mSearch.SearchCases(caseQuery, Guid.Empty, 0, 9999).ToList();
                if (caseResults.Any())
                {
                    // Follow-dalsalor are grouped by the agent to notify, and each group is sent only
                    // to the client group named by that id.
                    var groupedCaseResults = caseResults.GroupBy(result => result.AgentIdToNotify);

                    foreach (var caseResultGroup in groupedCaseResults)
                    {
                        // Each hit in the group is converted to its model before sending, so one
                        // message per agent carries all of that agent's due follow-ups.
                        var caseFollowUpModelList = caseResultGroup.ToList().Select(caseFollowUp => caseFollowUp.ToModel()).ToList();

                        // The group key's string form names the client group, so only clients
                        // joined under that id receive these follow-ups.
                        mSignalRGroupService.SendToClients<AcdConversation, EmployeeHub>(group => group.employeeCaseFollowUpChanged(caseFollowUpModelList),
                            caseResultGroup.Key.ToString());

                    }
                }

                var messageQuery = $"DateDetails:en-US|UTC|0;folder:FailedRoute;FailedRouteReason: FailedSend OR BounceDetected;DateModified:>{startTime} AND DateModified:<{endTime}";
                // Messages in the FailedRoute folder whose reason is FailedSend or BounceDetected
                // and whose modification time lies inside the same window as the case query; no
                // sort fields are passed.
                var messageResults = mSearch.SearchQuery(messageQuery, Guid.Empty, 0, 9999, SearchType.Messages, false, sortFields: null).ToList();
                if (messageResults.Any())
                {
                    // Failed e-mails are grouped by the employee who handled them, mirroring the
                    // per-agent grouping of follow-ups.
                    var groupedConversationResults = messageResults.GroupBy(result => result.HandlingEmployeeId);

                    // Call variables are read from the entity cache once per poll, outside the
                    // loop, and passed to every e-mail conversion.
                    var variables = mEntityCache.GetDevices<CallVariable>().ToList();

                    foreach (var conversationResultGroup in groupedConversationResults)
                    {
                        var failedEmailModelList = conversationResultGroup.ToList().Select(failedEmail => failedEmail.ToModel(variables)).ToList();

                        mSignalRGroupService.SendToClients<AcdConversation, EmployeeHub>(group => group.employeeConversationChanged(failedEmailModelList),
                            conversationResultGroup.Key.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, so the callback returns normally and
                // later polls still run.
                Logger.Log(this, exception);
            }
        }
        public EmployeeState GetEmployeeState(Guid employeeId)
        {
            // Returns the first state with a matching employee id, or the default when the id is
            // unknown.
            return mEmployeeStatesObservable.Query(
                states => states.FirstOrDefault(state => state.EmployeeId == employeeId));
        }

        public IEnumerable<EmployeeState> GetEmployeeStates(IEnumerable<Guid> employeeIds)
        {
            // Lazy: each id is looked up only when the result is enumerated, and an unknown id
            // yields a default entry, so the output has one item per input id.
            return employeeIds.Select(GetEmployeeState);
        }

        public IObservable<EmployeeState> ObserveEmployeeState(Guid employeeId)
        {
            // Projects each child element change to its state and keeps only those for the given
            // employee.
            return mEmployeeStatesObservable.AsChildPropertyObservable().Select(e => e.ChildElement)
                .Where(e => e.EmployeeId.Equals(employeeId));
        }

        public Presentity GetPresenceForQueue(Guid queueId)
        {
            var myPresenceModel = new Presentity();
            var queueState = GetQueueState(queueId);
            // Only the aggregate is filled; the per-channel presence fields stay unset for a
            // queue.
            myPresenceModel.Aggregate = GetPresenceStateFromQueueState(queueState);
            return myPresenceModel;
        }

        public Presentity GetPresenceForEmployee(Guid employeeId)
        {
            var myPresenceModel = new Presentity()
            {
                Aggregate = GetPresenceStateFromEmployeeState(GetEmployeeState(employeeId)),
                Voice = new List<PresenceStateModel>()
            };
            // Each non-null agent state of the employee becomes a presence entry placed on the
            // channel matching its media server type.
            foreach (var agentState in GetAgentStatesForEmployee(employeeId))
            {
                if (agentState != null)
                {
                    var presence = new PresenceStateModel()
                    {
                        DeviceId = agentState.AgentId.ToString(),
                        Reporting = agentState.AgentReporting,
                        State = GetPresenceAvailabilityFromCurrentState(agentState.CurrentState),
                        EnteredStateOn = ToDateTimeOffset(agentState.EnteredStateOn),
                        AcdState = agentState.CurrentState
                    };
                    // An undefined media server type is filled in from the cached agent and
                    // written back onto the state object itself, so later reads of that state see
                    // the resolved type.
                    if (agentState.AgentMediaServerType == NodeTypes.Undefined)
                    {
                        var agent = mEntityCache.GetDevice<Agent>(a => a.ID == agentState.AgentId);
                        if (agent != null)
                        {
                            agentState.AgentMediaServerType = agent.MediaServerType;
                        }
                    }
                    // Voice types accumulate in a list, while each other channel holds one entry
                    // and a later agent of the same type overwrites an earlier one; types not
                    // listed here, including one still undefined, are left off every channel.
                    switch (agentState.AgentMediaServerType)
                    {
                        case NodeTypes.AcsLyncVoip:
                        case NodeTypes.Cisco:
                        case NodeTypes.Avaya:
                        case NodeTypes.SipEp:
                            myPresenceModel.Voice.Add(presence);
                            break;
                        case NodeTypes.AcsLyncQmaTw:
                            myPresenceModel.Sms = presence;
                            break;
                        case NodeTypes.AcsLyncIM:
                            myPresenceModel.Chat = presence;
                            break;
                        case NodeTypes.AcsLyncEmail:
                            myPresenceModel.Email = presence;
                            break;
                        case NodeTypes.AcsLyncMultiMedia:
                            myPresenceModel.OpenMedia = presence;
                            break;
                    }
                }
            }
            return myPresenceModel;
        }

        public Presentity GetPresenceForExtension(Guid extensionId)
        {
            var myPresenceModel = new Presentity();
            var extensionState = GetExtensionState(extensionId);
            myPresenceModel.Aggregate = GetPresenceStateFromExtensionState(extensionState);
            return myPresenceModel;
        }
        public QueueGroupState GetQueueGroupState(Guid queueGroupId)
        {
            return mQueueGroupStatesObservable.Query(
                states => states.FirstOrDefault(state => state.QueueGroupId == queueGroupId));
        }

        public IEnumerable<QueueGroupState> GetQueueGroupStates(IEnumerable<Guid> queueGroupIds)
        {
            return queueGroupIds.Select(GetQueueGroupState);
        }


        public AgentState GetAgentState(Guid agentId)
        {
            return mAgentStatesObservable.Query(
                states => states.FirstOrDefault(state => state.AgentId == agentId));
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, a state matches when it is a voice agent whose
        /// reporting equals the dialable, or whenever its agent's employee line URI equals the
        /// dialable, whatever its media type.
        /// </summary>
        public AgentState GetVoiceAgentState(string dialable)
        {
            return mAgentStatesObservable.Query(
                states => states.FirstOrDefault(state => MediaSyncUtil.IsVoice(state.AgentMediaServerType) &&
                                                         state.AgentReporting == dialable || IsMatchEmployeeLineURI(state.AgentId, dialable)));
        }

        private bool IsMatchEmployeeLineURI(Guid agentId, string dialable)
        {
            // True only for an AcsLyncVoip agent whose employee's LineURI equals the dialable by
            // exact string comparison; a missing agent or employee gives false.
            var agent = mEntityCache.GetDevice<Agent>(agentId);
            if (agent != null && agent.MediaServerType == NodeTypes.AcsLyncVoip)
            {
                var employee = mEntityCache.GetDevice<Employee>(agent.EmployeeRefId);
                if (employee != null && employee.LineURI == dialable)
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerable<AgentState> GetAgentStates(IEnumerable<Guid> agentIds)
        {
            return agentIds.Select(GetAgentState);
        }

        /// <summary>
        /// Matches the extension whose reporting string equals the dialable exactly.
        /// </summary>
        public ExtensionState GetExtensionState(string dialable)
        {
            return mExtensionStatesObservable.Query(
                states => states.FirstOrDefault(state => state.Reporting == dialable));
        }

        public ExtensionState GetExtensionState(Guid extensionId)
        {
            return mExtensionStatesObservable.Query(
                states => states.FirstOrDefault(state => state.ExtensionId == extensionId));
        }

        public IEnumerable<ExtensionState> GetExtensionStates(IEnumerable<Guid> extensionIds)
        {
            // The Guid overload of GetExtensionState is chosen here because the ids are Guids.
            return extensionIds.Select(GetExtensionState);
        }

        public QueueState GetQueueState(Guid queueId)
        {
            return mQueueStatesObservable.Query(
                states => states.FirstOrDefault(state => state.QueueId == queueId));
        }

        public IEnumerable<QueueState> GetQueueStates(IEnumerable<Guid> queueIds)
        {
            return queueIds.Select(GetQueueState);
        }

        public IEnumerable<QueueState> GetAllQueueStates()
        {
            // Unlike the id lookups, returns every queue state without filtering.
            return mQueueStatesObservable.ToSafeList();
        }


        public IEnumerable<IvrEndpointState> GetIvrConversations()
        {
            // Returns every IVR endpoint state without filtering.
            return mIvrEndpointStateObservable.ToSafeList();
        }

        public IEnumerable<QueuedConversation> GetQueuedConversations()
        {
            // Returns every queued conversation without filtering.
            return mQueuedConversationsObservable.ToSafeList();
        }
    }
}
