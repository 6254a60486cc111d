/*
 * Serves live contact-center state as observable collections. Each public query takes a set of ids
 * and registers monitors for them with the monitor manager. It then wraps a filtered DataView over
 * one table of the shared ApplicationData in a DataTableObservableCollection, whose items are
 * filled through a map from columns to properties. The shared helper CreateCollectionObservable
 * copies the ids once, adds the monitors, asks a per-table factory for the collection, and hooks
 * BeforeDispose to remove the same monitors. Each factory picks the table and the column to filter
 * on, builds a row filter from the ids, and resolves property names on the item type by
 * reflection. The DataView is built through the internal synchronization context, and the
 * marshalling context is handed on to the collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Threading;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using System.Linq;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.Application.Data.RealTime.Statistics {
    /// <summary>
    /// Holds no per-query state of its own. Every collection it returns carries its own DataView,
    /// property map and monitor-removal handler, so two calls with the same ids give two
    /// independent collections, and each one registers and later removes its own set of monitors.
    /// </summary>
    public class RealTimeStateProvider : IRealTimeStateProvider {
        /// <summary>
        /// Source of every table queried here: VisualQueue, AcdConversation, QueueNow,
        /// QueueGroupNow, AgentState, ExtensionState, EmployeeState, AgentGroupNow and
        /// EndpointConversation. The tables are read only through DataViews and are never written
        /// by this class.
        /// </summary>
        private readonly ApplicationData mApplicationData;
        /// <summary>
        /// Receives the Add/Remove monitor calls for each id. Adds happen when a collection is
        /// requested, and removes happen from that collection's BeforeDispose handler.
        /// </summary>
        private readonly IMonitorManager mMonitorManager;
        /// <summary>
        /// Passed unchanged to every DataTableObservableCollection this class creates. It is not
        /// used directly here.
        /// </summary>
        private readonly SynchronizationContext mMarshallingContext;
        /// <summary>
        /// Used only in CreateObservableFor, where the DataView is constructed inside a delegate
        /// handed to this context's Read call rather than directly on the calling thread.
        /// </summary>
        private readonly SynchronizationContext mInternalContext;

        /// <summary>
        /// Stores the four collaborators as given, with no null checks. A null argument only
        /// surfaces when a query method first uses that field.
        /// </summary>
        public RealTimeStateProvider(ApplicationData applicationData, IMonitorManager monitorManager, SynchronizationContext internaContext, SynchronizationContext marshallingContext) {
            this.mApplicationData = applicationData;
            this.mMonitorManager = monitorManager;
            this.mInternalContext = internaContext;
            this.mMarshallingContext = marshallingContext;
        }

        /// <summary>
        /// The cast to IEnumerable&lt;Guid&gt; is what selects the other overload. Without it, a
        /// Guid[] argument binds back to this params overload and the method calls itself forever.
        /// Calling it with no arguments passes an empty array, which yields an unfiltered
        /// collection with no monitors added.
        /// </summary>
        public IObservableCollection<QueuedConversation> QueuedConversationsFor(params Guid[] queueIds) {
            return this.QueuedConversationsFor((IEnumerable<Guid>)queueIds);
        }

        /// <summary>
        /// Conversations waiting in the given queues, taken from the VisualQueue table. One
        /// visual-queue monitor is added per id, and the collection removes it again on disposal.
        /// </summary>
        public IObservableCollection<QueuedConversation> QueuedConversationsFor(IEnumerable<Guid> queueIds) {
            return RealTimeStateProvider.CreateCollectionObservable<QueuedConversation>(queueIds, new Action<Guid>(this.mMonitorManager.AddVisualQueueMonitor), new Action<Guid>(this.mMonitorManager.RemoveVisualQueueMonitor), new Func<IEnumerable<Guid>, IObservableCollection<QueuedConversation>>(this.CreateQueuedConversationsObservable));
        }

        /// <summary>
        /// Same params-to-IEnumerable forwarding as QueuedConversationsFor; the cast prevents
        /// self-recursion.
        /// </summary>
        public IObservableCollection<AcdConversation> AcdConversationsFor(params Guid[] agentIds) {
            return this.AcdConversationsFor((IEnumerable<Guid>)agentIds);
        }

        /// <summary>
        /// The ids here are agent ids, not conversation ids. The factory filters the
        /// AcdConversation table on its AgentId column, so the collection holds every ACD
        /// conversation currently assigned to the listed agents, with one ACD-conversation monitor
        /// per agent.
        /// </summary>
        public IObservableCollection<AcdConversation> AcdConversationsFor(IEnumerable<Guid> agentIds) {
            return RealTimeStateProvider.CreateCollectionObservable<AcdConversation>(agentIds, new Action<Guid>(this.mMonitorManager.AddAcdConversationMontior), new Action<Guid>(this.mMonitorManager.RemoveAcdConversationMontior), new Func<IEnumerable<Guid>, IObservableCollection<AcdConversation>>(this.CreateAcdConversationsObservable));
        }

        /// <summary>
        /// Same params forwarding; the cast selects the IEnumerable overload.
        /// </summary>
        public IObservableCollection<QueueState> QueueStatesFor(params Guid[] queueIds) {
            return this.QueueStatesFor((IEnumerable<Guid>)queueIds);
        }

        /// <summary>
        /// Current statistics for the given queues. Ids are matched against the QueueNow primary
        /// key, so each id that has a row gives at most one item. Example: QueueStatesFor(a, b)
        /// adds queue-now monitors for a then b and shows the rows keyed a and b. Disposing the
        /// collection removes the monitors for a then b.
        /// </summary>
        public IObservableCollection<QueueState> QueueStatesFor(IEnumerable<Guid> queueIds) {
            return RealTimeStateProvider.CreateCollectionObservable<QueueState>(queueIds, new Action<Guid>(this.mMonitorManager.AddQueueNowMonitor), new Action<Guid>(this.mMonitorManager.RemoveQueueNowMonitor), new Func<IEnumerable<Guid>, IObservableCollection<QueueState>>(this.CreateQueueStatesObservable));
        }

        /// <summary>
        /// Same params forwarding; the cast selects the IEnumerable overload.
        /// </summary>
        public IObservableCollection<QueueGroupState> QueueGroupStatesFor(params Guid[] queueGroupIds) {
            return this.QueueGroupStatesFor((IEnumerable<Guid>)queueGroupIds);
        }

        /// <summary>
        /// Queue-group counterpart of QueueStatesFor. Ids are matched against the QueueGroupNow
        /// primary key, with one queue-group-now monitor per id.
        /// </summary>
        public IObservableCollection<QueueGroupState> QueueGroupStatesFor(IEnumerable<Guid> queueGroupIds) {
            return RealTimeStateProvider.CreateCollectionObservable<QueueGroupState>(queueGroupIds, new Action<Guid>(this.mMonitorManager.AddQueueGroupNowMonitor), new Action<Guid>(this.mMonitorManager.RemoveQueueGroupNowMonitor), new Func<IEnumerable<Guid>, IObservableCollection<QueueGroupState>>(this.CreateQueueGroupStatesObservable));
        }

        /// <summary>
        /// Same params forwarding; the cast selects the IEnumerable overload.
        /// </summary>
        public IObservableCollection<AgentState> AgentStatesFor(params Guid[] agentIds) {
            return this.AgentStatesFor((IEnumerable<Guid>)agentIds);
        }

        /// <summary>
        /// Unlike the other queries, each agent id gets two monitors: an agent monitor and an agent
        /// shift monitor. Both are added together here and removed together on disposal, so n ids
        /// mean 2n Add calls now and 2n Remove calls later.
        /// </summary>
        public IObservableCollection<AgentState> AgentStatesFor(IEnumerable<Guid> agentIds) {
            // Within each id the agent monitor is added before the shift monitor. The removal
            // lambda keeps the same order.
            return RealTimeStateProvider.CreateCollectionObservable<AgentState>(agentIds, (Action<Guid>)(agentId => {
                this.mMonitorManager.AddAgentMonitor(agentId);
                this.mMonitorManager.AddAgentShiftMonitor(agentId);
            }), (Action<Guid>)(agentId => {
                // Mirrors the add lambda above. Both kinds of monitor must be removed, or the
                // shift monitor would stay registered after the collection is disposed.
                this.mMonitorManager.RemoveAgentMonitor(agentId);
                this.mMonitorManager.RemoveAgentShiftMonitor(agentId);
            }), new Func<IEnumerable<Guid>, IObservableCollection<AgentState>>(this.CreateAgentStateObservable));
        }

        /// <summary>
        /// Same params forwarding; the cast selects the IEnumerable overload.
        /// </summary>
        public IObservableCollection<ExtensionState> ExtensionStatesFor(params Guid[] extensionIds) {
            return this.ExtensionStatesFor((IEnumerable<Guid>)extensionIds);
        }

        /// <summary>
        /// Extension states keyed by the ExtensionState primary key, with one extension monitor per
        /// id.
        /// </summary>
        public IObservableCollection<ExtensionState> ExtensionStatesFor(IEnumerable<Guid> extensionIds) {
            return RealTimeStateProvider.CreateCollectionObservable<ExtensionState>(extensionIds, new Action<Guid>(this.mMonitorManager.AddExtensionMonitor), new Action<Guid>(this.mMonitorManager.RemoveExtensionMonitor), new Func<IEnumerable<Guid>, IObservableCollection<ExtensionState>>(this.CreateExtensionStateObservable));
        }

        /// <summary>
        /// Same params forwarding; the cast selects the IEnumerable overload.
        /// </summary>
        public IObservableCollection<EmployeeState> EmployeeStatesFor(params Guid[] employeeIds) {
            return this.EmployeeStatesFor((IEnumerable<Guid>)employeeIds);
        }

        /// <summary>
        /// Employee states keyed by the EmployeeState primary key, with one employee monitor per
        /// id.
        /// </summary>
        public IObservableCollection<EmployeeState> EmployeeStatesFor(IEnumerable<Guid> employeeIds) {
            return RealTimeStateProvider.CreateCollectionObservable<EmployeeState>(employeeIds, new Action<Guid>(this.mMonitorManager.AddEmployeeMonitor), new Action<Guid>(this.mMonitorManager.RemoveEmployeeMonitor), new Func<IEnumerable<Guid>, IObservableCollection<EmployeeState>>(this.CreateEmployeeStateObservable));
        }

        /// <summary>
        /// Same params forwarding; the cast selects the IEnumerable overload.
        /// </summary>
        public IObservableCollection<AgentGroupState> AgentGroupStatesFor(params Guid[] agentGroupIds) {
            return this.AgentGroupStatesFor((IEnumerable<Guid>)agentGroupIds);
        }

        /// <summary>
        /// Agent-group totals keyed by the AgentGroupNow primary key, with one agent-group monitor
        /// per id.
        /// </summary>
        public IObservableCollection<AgentGroupState> AgentGroupStatesFor(IEnumerable<Guid> agentGroupIds) {
            return RealTimeStateProvider.CreateCollectionObservable<AgentGroupState>(agentGroupIds, new Action<Guid>(this.mMonitorManager.AddAgentGroupMonitor), new Action<Guid>(this.mMonitorManager.RemoveAgentGroupMonitor), new Func<IEnumerable<Guid>, IObservableCollection<AgentGroupState>>(this.CreateAgentGroupStateObservable));
        }

        /// <summary>
        /// Same params forwarding; the cast selects the IEnumerable overload.
        /// </summary>
        public IObservableCollection<IvrEndpointState> IvrEndpointStateFor(params Guid[] mediaServerIds) {
            return this.IvrEndpointStateFor((IEnumerable<Guid>)mediaServerIds);
        }

        /// <summary>
        /// The ids are media server ids, and the rows come from EndpointConversation filtered on
        /// its media server foreign key. A single id can therefore produce many items, one per
        /// endpoint conversation on that server. One IVR-state monitor is added per media server
        /// id.
        /// </summary>
        public IObservableCollection<IvrEndpointState> IvrEndpointStateFor(IEnumerable<Guid> mediaServerIds) {
            return RealTimeStateProvider.CreateCollectionObservable<IvrEndpointState>(mediaServerIds, new Action<Guid>(this.mMonitorManager.AddIvrStateMonitor), new Action<Guid>(this.mMonitorManager.RemoveIvrStateMonitor), new Func<IEnumerable<Guid>, IObservableCollection<IvrEndpointState>>(this.CreateIvrEndpointStateObservable));
        }

        /// <summary>
        /// Builds the queued-conversation view. Unlike the sibling factories, the filter starts as
        /// an empty string instead of null and is only replaced when ids are supplied.
        /// </summary>
        private IObservableCollection<QueuedConversation> CreateQueuedConversationsObservable(IEnumerable<Guid> queueIds) {
            // The typed table gives direct access to the column objects, which serve both as the
            // filter column and as the property-map keys.
            ApplicationData.VisualQueueDataTable visualQueue = this.mApplicationData.VisualQueue;
            // Kept as-is when CollectionUtil.IsNullOrEmpty reports the ids null or empty.
            string filterExpression = "";
            // Filters on QueueId, so a conversation appears when its queue is one of the requested
            // ids.
            if (!CollectionUtil.IsNullOrEmpty<Guid>(queueIds))
                filterExpression = DataSetUtil.ExpressionMatching<Guid>(visualQueue.QueueIdColumn, queueIds, true);
            // The property map is built before CreateObservableFor runs, because it is an
            // argument. A missing property on QueuedConversation therefore throws
            // PropertyException from here, before any DataView exists.
            return this.CreateObservableFor<QueuedConversation>((DataTable)visualQueue, filterExpression, RealTimeStateProvider.CreatePropertyMap<QueuedConversation>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // Several columns feed properties with different names: Name and Dialable become FromName
        // and FromAddress, the DNIS columns become ToName and ToAddress, CollectedDigits becomes
        // Subject, and TimeOffered and OriginalTimeOffered become TimeOfferedToQueue and
        // TimeOfferedToSystem.
        new Pair<DataColumn, string>(visualQueue.ConversationIdColumn, "ConversationId"),
        new Pair<DataColumn, string>(visualQueue.NameColumn, "FromName"),
        new Pair<DataColumn, string>(visualQueue.DialableColumn, "FromAddress"),
        new Pair<DataColumn, string>(visualQueue.StateColumn, "ConversationState"),
        new Pair<DataColumn, string>(visualQueue.TimeOfferedColumn, "TimeOfferedToQueue"),
        new Pair<DataColumn, string>(visualQueue.OriginalTimeOfferedColumn, "TimeOfferedToSystem"),
        new Pair<DataColumn, string>(visualQueue.DNISNameColumn, "ToName"),
        new Pair<DataColumn, string>(visualQueue.DNISNumberColumn, "ToAddress"),
        new Pair<DataColumn, string>(visualQueue.CollectedDigitsColumn, "Subject"),
        new Pair<DataColumn, string>(visualQueue.CollectedInfoColumn, "CollectedInfo"),
        new Pair<DataColumn, string>(visualQueue.PositionColumn, "PositionInQueue"),
        new Pair<DataColumn, string>(visualQueue.PriorityColumn, "Priority"),
        new Pair<DataColumn, string>(visualQueue.QueueIdColumn, "QueueId"),
        new Pair<DataColumn, string>(visualQueue.QueueDialableColumn, "QueueDialable"),
        new Pair<DataColumn, string>(visualQueue.QueueReportingColumn, "QueueReporting"),
        new Pair<DataColumn, string>(visualQueue.QueueNameColumn, "QueueName"),
        new Pair<DataColumn, string>(visualQueue.QueueMediaServerIdColumn, "MediaServerId"),
        new Pair<DataColumn, string>(visualQueue.QueueMediaServerTypeColumn, "MediaServerType"),
        new Pair<DataColumn, string>(visualQueue.TransferCountColumn, "TransferCount"),
        new Pair<DataColumn, string>(visualQueue.EstimatedWaitTimeColumn, "EstimatedWaitTime"),
        new Pair<DataColumn, string>(visualQueue.TargetTimeForServiceLevelColumn, "TargetTimeForServiceLevel"),
        new Pair<DataColumn, string>(visualQueue.SupplementalDetailsColumn, "SupplementalDetails"),
        new Pair<DataColumn, string>(visualQueue.ClassificationCodeRequiredColumn, "ClassificationCodeRequired"),
        new Pair<DataColumn, string>(visualQueue.CallIDColumn, "CallID")
      }));
        }

        /// <summary>
        /// Builds the ACD-conversation view over the AcdConversation table, keyed by agent rather
        /// than by conversation.
        /// </summary>
        private IObservableCollection<AcdConversation> CreateAcdConversationsObservable(IEnumerable<Guid> agentIds) {
            // Fetched once so the filter column and every map entry come from the same table
            // instance.
            ApplicationData.AcdConversationDataTable acdConversation = this.mApplicationData.AcdConversation;
            // When the agent list is null or empty the filter is null, and a DataView with a null
            // row filter shows every current row. So AcdConversationsFor() lists ACD conversations
            // for all agents.
            return this.CreateObservableFor<AcdConversation>((DataTable)acdConversation, !CollectionUtil.IsNullOrEmpty<Guid>(agentIds) ? DataSetUtil.ExpressionMatching<Guid>(acdConversation.AgentIdColumn, agentIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<AcdConversation>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // The agent-side media server columns feed the generic MediaServerId and MediaServerType
        // properties; CurrentState becomes ConversationState, and TargetDurationForServiceLevel
        // becomes TargetTimeForServiceLevel.
        new Pair<DataColumn, string>(acdConversation.ConversationIdColumn, "ConversationId"),
        new Pair<DataColumn, string>(acdConversation.FromNameColumn, "FromName"),
        new Pair<DataColumn, string>(acdConversation.FromAddressColumn, "FromAddress"),
        new Pair<DataColumn, string>(acdConversation.ToNameColumn, "ToName"),
        new Pair<DataColumn, string>(acdConversation.ToAddressColumn, "ToAddress"),
        new Pair<DataColumn, string>(acdConversation.SubjectColumn, "Subject"),
        new Pair<DataColumn, string>(acdConversation.CollectedInfoColumn, "CollectedInfo"),
        new Pair<DataColumn, string>(acdConversation.AgentIdColumn, "AgentId"),
        new Pair<DataColumn, string>(acdConversation.AgentReportingColumn, "AgentReporting"),
        new Pair<DataColumn, string>(acdConversation.AgentFirstNameColumn, "AgentFirstName"),
        new Pair<DataColumn, string>(acdConversation.AgentLastNameColumn, "AgentLastName"),
        new Pair<DataColumn, string>(acdConversation.AgentMediaServerIdColumn, "MediaServerId"),
        new Pair<DataColumn, string>(acdConversation.AgentMediaServerTypeColumn, "MediaServerType"),
        new Pair<DataColumn, string>(acdConversation.CurrentStateColumn, "ConversationState"),
        new Pair<DataColumn, string>(acdConversation.DirectionColumn, "ConversationDirection"),
        new Pair<DataColumn, string>(acdConversation.TypeColumn, "ConversationType"),
        new Pair<DataColumn, string>(acdConversation.TimeOfferedToAgentColumn, "TimeOfferedToAgent"),
        new Pair<DataColumn, string>(acdConversation.TimeOfLastAgentResponseColumn, "TimeOfLastAgentResponse"),
        new Pair<DataColumn, string>(acdConversation.QueueIdColumn, "QueueId"),
        new Pair<DataColumn, string>(acdConversation.QueueNameColumn, "QueueName"),
        new Pair<DataColumn, string>(acdConversation.QueueReportingColumn, "QueueReporting"),
        new Pair<DataColumn, string>(acdConversation.QueueDialableColumn, "QueueDialable"),
        new Pair<DataColumn, string>(acdConversation.TimeOfferedToQueueColumn, "TimeOfferedToQueue"),
        new Pair<DataColumn, string>(acdConversation.DurationInQueueColumn, "DurationInQueue"),
        new Pair<DataColumn, string>(acdConversation.TimeOfferedToSystemColumn, "TimeOfferedToSystem"),
        new Pair<DataColumn, string>(acdConversation.TransferCountColumn, "TransferCount"),
        new Pair<DataColumn, string>(acdConversation.TargetDurationForServiceLevelColumn, "TargetTimeForServiceLevel"),
        new Pair<DataColumn, string>(acdConversation.TimeOfLastCustomerResponseColumn, "TimeOfLastCustomerResponse"),
        new Pair<DataColumn, string>(acdConversation.SupplementalDetailsColumn, "SupplementalDetails"),
        new Pair<DataColumn, string>(acdConversation.MediaSpecificInfoColumn, "MediaSpecificInfo"),
        new Pair<DataColumn, string>(acdConversation.ClassificationCodeRequiredColumn, "ClassificationCodeRequired"),
        new Pair<DataColumn, string>(acdConversation.NativeColumn, "Native"),
        new Pair<DataColumn, string>(acdConversation.UiStateColumn, "UiState"),
        new Pair<DataColumn, string>(acdConversation.TimeOfLastTransitionColumn, "TimeOfLastTransition")
      }));
        }

        /// <summary>
        /// Builds the queue statistics view. Each QueueNow row becomes one QueueState whose
        /// properties are listed below.
        /// </summary>
        private IObservableCollection<QueueState> CreateQueueStatesObservable(IEnumerable<Guid> queueIds) {
            ApplicationData.QueueNowDataTable queueNow = this.mApplicationData.QueueNow;
            // Filters on PkeyColumn, so the ids must be the keys of QueueNow rows. A null filter
            // in the empty case shows every queue.
            return this.CreateObservableFor<QueueState>((DataTable)queueNow, !CollectionUtil.IsNullOrEmpty<Guid>(queueIds) ? DataSetUtil.ExpressionMatching<Guid>(queueNow.PkeyColumn, queueIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<QueueState>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // Many short column names are expanded here: ACD, NonACD, Out, Idle, Unavailable and
        // LoggedOut become the AgentsOn… and Agents… counts, and CallsWaiting becomes
        // WaitingConversations. FKNode feeds LongestWaitingStartedTimeMediaServerId, and
        // MitaiQueueStatus feeds QueueStatus.
        new Pair<DataColumn, string>(queueNow.PkeyColumn, "QueueId"),
        new Pair<DataColumn, string>(queueNow.NameColumn, "QueueName"),
        new Pair<DataColumn, string>(queueNow.ReportingColumn, "QueueReporting"),
        new Pair<DataColumn, string>(queueNow.MitaiQueueStatusColumn, "QueueStatus"),
        new Pair<DataColumn, string>(queueNow.AgentsAvailableColumn, "AgentsAvailable"),
        new Pair<DataColumn, string>(queueNow.EstimatedWaitTimeForNewConversationsColumn, "EstimatedWaitTimeForNewConversations"),
        new Pair<DataColumn, string>(queueNow.ACDColumn, "AgentsOnAcdConversations"),
        new Pair<DataColumn, string>(queueNow.NonACDColumn, "AgentsOnNonAcdConversations"),
        new Pair<DataColumn, string>(queueNow.OutColumn, "AgentsOnOutboundConversations"),
        new Pair<DataColumn, string>(queueNow.IdleColumn, "AgentsIdle"),
        new Pair<DataColumn, string>(queueNow.UnavailableColumn, "AgentsUnavailable"),
        new Pair<DataColumn, string>(queueNow.LoggedOutColumn, "AgentsLoggedOut"),
        new Pair<DataColumn, string>(queueNow.LoggedInNotPresentColumn, "AgentsLoggedInNotPresent"),
        new Pair<DataColumn, string>(queueNow.CallsWaitingColumn, "WaitingConversations"),
        new Pair<DataColumn, string>(queueNow.LongestWaitingColumn, "LongestWaitingConversationDuration"),
        new Pair<DataColumn, string>(queueNow.HandledColumn, "AnsweredConversationsToday"),
        new Pair<DataColumn, string>(queueNow.AbandonedColumn, "AbandonedConversationsToday"),
        new Pair<DataColumn, string>(queueNow.InterflowColumn, "InterflowedConversationsToday"),
        new Pair<DataColumn, string>(queueNow.OfferedColumn, "OfferedConversationsToday"),
        new Pair<DataColumn, string>(queueNow.RequeueColumn, "RequeuedConversationsToday"),
        new Pair<DataColumn, string>(queueNow.AverageTTHandleColumn, "AnsweredConversationsAverageDurationToday"),
        new Pair<DataColumn, string>(queueNow.AverageTTAbandonColumn, "AbandonedConversationsAverageDurationToday"),
        new Pair<DataColumn, string>(queueNow.AverageTalkColumn, "ConversationAverageDurationToday"),
        new Pair<DataColumn, string>(queueNow.ServiceLevelPercentageColumn, "ServiceLevelPercentageToday"),
        new Pair<DataColumn, string>(queueNow.HandledPercentageColumn, "AnsweredConversationsPercentageToday"),
        new Pair<DataColumn, string>(queueNow.AbdnPercColumn, "AbandonedConversationsPercentageToday"),
        new Pair<DataColumn, string>(queueNow.HandleBy1CountColumn, "AnsweredConversationsByAgentGroup1Today"),
        new Pair<DataColumn, string>(queueNow.HandleBy2CountColumn, "AnsweredConversationsByAgentGroup2Today"),
        new Pair<DataColumn, string>(queueNow.HandleBy3CountColumn, "AnsweredConversationsByAgentGroup3Today"),
        new Pair<DataColumn, string>(queueNow.HandleBy4CountColumn, "AnsweredConversationsByAgentGroup4Today"),
        new Pair<DataColumn, string>(queueNow.HandleBy1Column, "AnsweredConversationsPercentageByAgentGroup1Today"),
        new Pair<DataColumn, string>(queueNow.HandleBy2Column, "AnsweredConversationsPercentageByAgentGroup2Today"),
        new Pair<DataColumn, string>(queueNow.HandleBy3Column, "AnsweredConversationsPercentageByAgentGroup3Today"),
        new Pair<DataColumn, string>(queueNow.HandleBy4Column, "AnsweredConversationsPercentageByAgentGroup4Today"),
        new Pair<DataColumn, string>(queueNow.TotalTalkColumn, "ConversationTotalDurationToday"),
        new Pair<DataColumn, string>(queueNow.TotalWorktimerColumn, "WorkTimerTotalDurationToday"),
        new Pair<DataColumn, string>(queueNow.TotalMakeBusyColumn, "MakeBusyTotalDurationToday"),
        new Pair<DataColumn, string>(queueNow.TotalOccupancyColumn, "AgentOccupiedDurationToday"),
        new Pair<DataColumn, string>(queueNow.TotalQUnavailableColumn, "TransfersToUnavailableQueueTotalToday"),
        new Pair<DataColumn, string>(queueNow.CurrentQUnavailableColumn, "TransfersToUnavailableQueue"),
        new Pair<DataColumn, string>(queueNow.LastHourOfferedColumn, "OfferedConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourTTHandleColumn, "AnsweredConversationsAverageDurationInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourHandlePercColumn, "AnsweredConversationsPercentageInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourTSFColumn, "ServiceLevelPercentageInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourHandleColumn, "AnsweredConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourAbdnColumn, "AbandonedConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourInterflowColumn, "InterflowedConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourUnavailableColumn, "AgentsUnavailableInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourAvgHandleColumn, "ConversationAverageDurationInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.LastHourAbdnPercColumn, "AbandonedConversationsPercentageInTheLastHour"),
        new Pair<DataColumn, string>(queueNow.Last15OfferedColumn, "OfferedConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15HandleAvgColumn, "AnsweredConversationsAverageDurationInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15HandlePercColumn, "AnsweredConversationsPercentageInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15TSFColumn, "ServiceLevelPercentageInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15HandleColumn, "AnsweredConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15AbdnColumn, "AbandonedConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15InterflowColumn, "InterflowedConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15UnavailableColumn, "AgentsUnavailableInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15TTColumn, "ConversationAverageDurationInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.Last15AbdnPercColumn, "AbandonedConversationsPercentageInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueNow.TimeOfLastReceivedUpdateColumn, "TimeOfLastReceivedUpdate"),
        new Pair<DataColumn, string>(queueNow.LWStartedTimeColumn, "LongestWaitingStartedTime"),
        new Pair<DataColumn, string>(queueNow.FKNodeColumn, "LongestWaitingStartedTimeMediaServerId")
      }));
        }

        /// <summary>
        /// Builds the queue-group statistics view. The map largely repeats the queue map, with
        /// group-specific name, reporting and do-not-disturb columns.
        /// </summary>
        private IObservableCollection<QueueGroupState> CreateQueueGroupStatesObservable(IEnumerable<Guid> queueGroupIds) {
            ApplicationData.QueueGroupNowDataTable queueGroupNow = this.mApplicationData.QueueGroupNow;
            // Filters on the QueueGroupNow primary key; a null filter when no ids are given.
            return this.CreateObservableFor<QueueGroupState>((DataTable)queueGroupNow, !CollectionUtil.IsNullOrEmpty<Guid>(queueGroupIds) ? DataSetUtil.ExpressionMatching<Guid>(queueGroupNow.PkeyColumn, queueGroupIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<QueueGroupState>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // This map is not identical to the queue map. TotalOccupancy maps to
        // AgentLoggedInTotalDurationToday here but to AgentOccupiedDurationToday for queues, and
        // EstimatedWaitTime feeds EstimatedWaitTimeForNewConversations. IsInDoNotDisturb exists
        // only here.
        new Pair<DataColumn, string>(queueGroupNow.PkeyColumn, "QueueGroupId"),
        new Pair<DataColumn, string>(queueGroupNow.NameColumn, "QueueGroupName"),
        new Pair<DataColumn, string>(queueGroupNow.ReportingColumn, "QueueGroupReporting"),
        new Pair<DataColumn, string>(queueGroupNow.AgentsAvailableColumn, "AgentsAvailable"),
        new Pair<DataColumn, string>(queueGroupNow.ACDColumn, "AgentsOnAcdConversations"),
        new Pair<DataColumn, string>(queueGroupNow.NonACDColumn, "AgentsOnNonAcdConversations"),
        new Pair<DataColumn, string>(queueGroupNow.OutColumn, "AgentsOnOutboundConversations"),
        new Pair<DataColumn, string>(queueGroupNow.IdleColumn, "AgentsIdle"),
        new Pair<DataColumn, string>(queueGroupNow.UnavailableColumn, "AgentsUnavailable"),
        new Pair<DataColumn, string>(queueGroupNow.CallsWaitingColumn, "WaitingConversations"),
        new Pair<DataColumn, string>(queueGroupNow.LongestWaitingColumn, "LongestWaitingConversationDuration"),
        new Pair<DataColumn, string>(queueGroupNow.HandledColumn, "AnsweredConversationsToday"),
        new Pair<DataColumn, string>(queueGroupNow.AbandonedColumn, "AbandonedConversationsToday"),
        new Pair<DataColumn, string>(queueGroupNow.InterflowColumn, "InterflowedConversationsToday"),
        new Pair<DataColumn, string>(queueGroupNow.OfferedColumn, "OfferedConversationsToday"),
        new Pair<DataColumn, string>(queueGroupNow.RequeueColumn, "RequeuedConversationsToday"),
        new Pair<DataColumn, string>(queueGroupNow.AverageTTHandleColumn, "AnsweredConversationsAverageDurationToday"),
        new Pair<DataColumn, string>(queueGroupNow.AverageTTAbandonColumn, "AbandonedConversationsAverageDurationToday"),
        new Pair<DataColumn, string>(queueGroupNow.AverageTalkColumn, "ConversationAverageDurationToday"),
        new Pair<DataColumn, string>(queueGroupNow.ServiceLevelPercentageColumn, "ServiceLevelPercentageToday"),
        new Pair<DataColumn, string>(queueGroupNow.HandledPercentageColumn, "AnsweredConversationsPercentageToday"),
        new Pair<DataColumn, string>(queueGroupNow.AbdnPercColumn, "AbandonedConversationsPercentageToday"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy1CountColumn, "AnsweredConversationsByAgentGroup1Today"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy2CountColumn, "AnsweredConversationsByAgentGroup2Today"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy3CountColumn, "AnsweredConversationsByAgentGroup3Today"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy4CountColumn, "AnsweredConversationsByAgentGroup4Today"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy1Column, "AnsweredConversationsPercentageByAgentGroup1Today"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy2Column, "AnsweredConversationsPercentageByAgentGroup2Today"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy3Column, "AnsweredConversationsPercentageByAgentGroup3Today"),
        new Pair<DataColumn, string>(queueGroupNow.HandleBy4Column, "AnsweredConversationsPercentageByAgentGroup4Today"),
        new Pair<DataColumn, string>(queueGroupNow.TotalTalkColumn, "ConversationTotalDurationToday"),
        new Pair<DataColumn, string>(queueGroupNow.TotalWorktimerColumn, "WorkTimerTotalDurationToday"),
        new Pair<DataColumn, string>(queueGroupNow.TotalMakeBusyColumn, "MakeBusyTotalDurationToday"),
        new Pair<DataColumn, string>(queueGroupNow.TotalOccupancyColumn, "AgentLoggedInTotalDurationToday"),
        new Pair<DataColumn, string>(queueGroupNow.TotalQUnavailableColumn, "TransfersToUnavailableQueueTotalToday"),
        new Pair<DataColumn, string>(queueGroupNow.CurrentQUnavailableColumn, "TransfersToUnavailableQueue"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourOfferedColumn, "OfferedConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourTTHandleColumn, "AnsweredConversationsAverageDurationInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourHandlePercColumn, "AnsweredConversationsPercentageInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourTSFColumn, "ServiceLevelPercentageInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourHandleColumn, "AnsweredConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourAbdnColumn, "AbandonedConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourInterflowColumn, "InterflowedConversationsInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourUnavailableColumn, "AgentsUnavailableInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourAvgHandleColumn, "ConversationAverageDurationInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.LastHourAbdnPercColumn, "AbandonedConversationsPercentageInTheLastHour"),
        new Pair<DataColumn, string>(queueGroupNow.Last15OfferedColumn, "OfferedConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15HandleAvgColumn, "AnsweredConversationsAverageDurationInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15HandlePercColumn, "AnsweredConversationsPercentageInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15TSFColumn, "ServiceLevelPercentageInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15HandleColumn, "AnsweredConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15AbdnColumn, "AbandonedConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15InterflowColumn, "InterflowedConversationsInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15UnavailableColumn, "AgentsUnavailableInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15TTColumn, "ConversationAverageDurationInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.Last15AbdnPercColumn, "AbandonedConversationsPercentageInTheLast15Minutes"),
        new Pair<DataColumn, string>(queueGroupNow.TimeOfLastReceivedUpdateColumn, "TimeOfLastReceivedUpdate"),
        new Pair<DataColumn, string>(queueGroupNow.EstimatedWaitTimeColumn, "EstimatedWaitTimeForNewConversations"),
        new Pair<DataColumn, string>(queueGroupNow.IsInDoNotDisturbColumn, "IsInDoNotDisturb"),
        new Pair<DataColumn, string>(queueGroupNow.LWStartedTimeColumn, "LongestWaitingStartedTime"),
        new Pair<DataColumn, string>(queueGroupNow.LWStartTimeMediaServerIDColumn, "LongestWaitingStartedTimeMediaServerId")
      }));
        }

        /// <summary>
        /// Builds the agent view. Each AgentState row becomes one AgentState item, and the shift
        /// monitor added by AgentStatesFor is registered alongside the agent monitor for the same
        /// rows.
        /// </summary>
        private IObservableCollection<AgentState> CreateAgentStateObservable(IEnumerable<Guid> agentIds) {
            ApplicationData.AgentStateDataTable agentState = this.mApplicationData.AgentState;
            // Filters on the AgentState primary key; with a null filter every agent row is shown.
            return this.CreateObservableFor<AgentState>((DataTable)agentState, !CollectionUtil.IsNullOrEmpty<Guid>(agentIds) ? DataSetUtil.ExpressionMatching<Guid>(agentState.PkeyColumn, agentIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<AgentState>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // Path feeds QueueId, IsSecondary feeds IsFailedOver, OutOfService feeds
        // ExtensionOutOfService, EventStartedAt feeds EnteredStateOn, and ShiftDuration feeds
        // LoggedInDurationToday. Renaming any of these properties on AgentState makes every
        // AgentStatesFor call throw PropertyException.
        new Pair<DataColumn, string>(agentState.PkeyColumn, "AgentId"),
        new Pair<DataColumn, string>(agentState.FirstNameColumn, "AgentFirstName"),
        new Pair<DataColumn, string>(agentState.LastNameColumn, "AgentLastName"),
        new Pair<DataColumn, string>(agentState.ReportingColumn, "AgentReporting"),
        new Pair<DataColumn, string>(agentState.MediaServerIdColumn, "AgentMediaServerId"),
        new Pair<DataColumn, string>(agentState.MediaServerTypeColumn, "AgentMediaServerType"),
        new Pair<DataColumn, string>(agentState.ExtensionColumn, "ExtensionDialable"),
        new Pair<DataColumn, string>(agentState.CurrentStateColumn, "CurrentState"),
        new Pair<DataColumn, string>(agentState.EventStartedAtColumn, "EnteredStateOn"),
        new Pair<DataColumn, string>(agentState.MakeBusyIdColumn, "MakeBusyId"),
        new Pair<DataColumn, string>(agentState.DoNotDisturbIdColumn, "DoNotDisturbId"),
        new Pair<DataColumn, string>(agentState.DNDNotesColumn, "UnavailableNotes"),
        new Pair<DataColumn, string>(agentState.IsSecondaryColumn, "IsFailedOver"),
        new Pair<DataColumn, string>(agentState.OutOfServiceColumn, "ExtensionOutOfService"),
        new Pair<DataColumn, string>(agentState.ClassificationCodeEnteredColumn, "ClassificationCodeEntered"),
        new Pair<DataColumn, string>(agentState.PresentInGroupsColumn, "PresentInGroups"),
        new Pair<DataColumn, string>(agentState.ACDCountColumn, "AcdConversationsToday"),
        new Pair<DataColumn, string>(agentState.ACDDurationColumn, "AcdDurationToday"),
        new Pair<DataColumn, string>(agentState.DNDCountColumn, "DoNotDisturbCountToday"),
        new Pair<DataColumn, string>(agentState.DNDDurationColumn, "DoNotDisturbDurationToday"),
        new Pair<DataColumn, string>(agentState.HoldACDCountColumn, "HoldAcdConversationsToday"),
        new Pair<DataColumn, string>(agentState.HoldACDDurationColumn, "HoldAcdDurationToday"),
        new Pair<DataColumn, string>(agentState.HoldNonACDCountColumn, "HoldNonAcdConversationsToday"),
        new Pair<DataColumn, string>(agentState.HoldNonACDDurationColumn, "HoldNonAcdDurationToday"),
        new Pair<DataColumn, string>(agentState.HoldOutCountColumn, "HoldOutboundConversationsToday"),
        new Pair<DataColumn, string>(agentState.HoldOutDurationColumn, "HoldOutboundDurationToday"),
        new Pair<DataColumn, string>(agentState.LogOnTimeColumn, "LastLoginTime"),
        new Pair<DataColumn, string>(agentState.LogOffTimeColumn, "LastLogoffTime"),
        new Pair<DataColumn, string>(agentState.MKBCountColumn, "MakeBusyToday"),
        new Pair<DataColumn, string>(agentState.MakeBusyDurationColumn, "MakeBusyDurationToday"),
        new Pair<DataColumn, string>(agentState.NonACDCountColumn, "NonAcdConversationsToday"),
        new Pair<DataColumn, string>(agentState.NonACDDurationColumn, "NonAcdDurationToday"),
        new Pair<DataColumn, string>(agentState.OutCountColumn, "OutboundConversationsToday"),
        new Pair<DataColumn, string>(agentState.OutDurationColumn, "OutboundDurationToday"),
        new Pair<DataColumn, string>(agentState.ShiftDurationColumn, "LoggedInDurationToday"),
        new Pair<DataColumn, string>(agentState.ShortACDCountColumn, "ShortAcdConversationsToday"),
        new Pair<DataColumn, string>(agentState.WorkTimerDurationColumn, "WorkTimerDurationToday"),
        new Pair<DataColumn, string>(agentState.AvgHandleColumn, "AverageAnsweredDurationToday"),
        new Pair<DataColumn, string>(agentState.CallsPerHourColumn, "ConversationsPerHour"),
        new Pair<DataColumn, string>(agentState.AgentUnavailablePercentColumn, "UnavailablePercentToday"),
        new Pair<DataColumn, string>(agentState.OccupancyColumn, "OccupiedDurationToday"),
        new Pair<DataColumn, string>(agentState.ExternalHandleDurationColumn, "ExternalAnswerDurationToday"),
        new Pair<DataColumn, string>(agentState.ExternalInboundCountColumn, "ExternalInboundConversationsToday"),
        new Pair<DataColumn, string>(agentState.ExternalOutboundCountColumn, "ExternalOutboundConversationsToday"),
        new Pair<DataColumn, string>(agentState.LoggedInNotPresentDurationColumn, "LoggedInNotPresentDurationToday"),
        new Pair<DataColumn, string>(agentState.ConversationIdsColumn, "ConversationIds"),
        new Pair<DataColumn, string>(agentState.MaxAllowedConversationsColumn, "MaxAllowedConversations"),
        new Pair<DataColumn, string>(agentState.AvailableToRouteToColumn, "AvailableToRouteTo"),
        new Pair<DataColumn, string>(agentState.WorkTimerCountColumn, "WorkTimerCount"),
        new Pair<DataColumn, string>(agentState.PathColumn, "QueueId"),
        new Pair<DataColumn, string>(agentState.AvailableStateColumn, "AvailableState"),
        new Pair<DataColumn, string>(agentState.CoacherDNColumn, "CoacherDN"),
        new Pair<DataColumn, string>(agentState.IsSilentMonitoredColumn, "IsSilentMonitored")
      }));
        }

        /// <summary>
        /// Builds the extension view with only four mapped columns; any other AgentState-like
        /// fields on ExtensionState stay unset by the map.
        /// </summary>
        private IObservableCollection<ExtensionState> CreateExtensionStateObservable(IEnumerable<Guid> extensionIds) {
            ApplicationData.ExtensionStateDataTable extensionState = this.mApplicationData.ExtensionState;
            // Filters on the ExtensionState primary key.
            return this.CreateObservableFor<ExtensionState>((DataTable)extensionState, !CollectionUtil.IsNullOrEmpty<Guid>(extensionIds) ? DataSetUtil.ExpressionMatching<Guid>(extensionState.PkeyColumn, extensionIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<ExtensionState>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // EventState is mapped under its own name, not under CurrentState as in the agent and
        // employee maps.
        new Pair<DataColumn, string>(extensionState.PkeyColumn, "ExtensionId"),
        new Pair<DataColumn, string>(extensionState.ReportingColumn, "Reporting"),
        new Pair<DataColumn, string>(extensionState.EventStateColumn, "EventState"),
        new Pair<DataColumn, string>(extensionState.NameColumn, "Name")
      }));
        }

        /// <summary>
        /// Builds the employee view from EmployeeState, including per-media ACD counts for the day.
        /// </summary>
        private IObservableCollection<EmployeeState> CreateEmployeeStateObservable(IEnumerable<Guid> employeeIds) {
            ApplicationData.EmployeeStateDataTable employeeState = this.mApplicationData.EmployeeState;
            // Filters on the EmployeeState primary key.
            return this.CreateObservableFor<EmployeeState>((DataTable)employeeState, !CollectionUtil.IsNullOrEmpty<Guid>(employeeIds) ? DataSetUtil.ExpressionMatching<Guid>(employeeState.PkeyColumn, employeeIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<EmployeeState>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // AgentMediaServerId feeds the property TimeMediaServerId, so a search for
        // AgentMediaServerId on EmployeeState will not find it.
        new Pair<DataColumn, string>(employeeState.PkeyColumn, "EmployeeId"),
        new Pair<DataColumn, string>(employeeState.FirstNameColumn, "EmployeeFirstName"),
        new Pair<DataColumn, string>(employeeState.LastNameColumn, "EmployeeLastName"),
        new Pair<DataColumn, string>(employeeState.ReportingColumn, "EmployeeReporting"),
        new Pair<DataColumn, string>(employeeState.CurrentStateColumn, "CurrentState"),
        new Pair<DataColumn, string>(employeeState.EventStartedAtColumn, "EnteredStateOn"),
        new Pair<DataColumn, string>(employeeState.AgentMediaServerIdColumn, "TimeMediaServerId"),
        new Pair<DataColumn, string>(employeeState.MakeBusyIdColumn, "MakeBusyId"),
        new Pair<DataColumn, string>(employeeState.DoNotDisturbIdColumn, "DoNotDisturbId"),
        new Pair<DataColumn, string>(employeeState.DNDNotesColumn, "UnavailableNotes"),
        new Pair<DataColumn, string>(employeeState.FirstAgentLoginTimeTodayColumn, "FirstAgentLoginTimeToday"),
        new Pair<DataColumn, string>(employeeState.LastAgentLogoutTimeTodayColumn, "LastAgentLogoutTimeToday"),
        new Pair<DataColumn, string>(employeeState.AcdChatConversationsTodayColumn, "AcdChatConversationsToday"),
        new Pair<DataColumn, string>(employeeState.AcdEmailConversationsTodayColumn, "AcdEmailConversationsToday"),
        new Pair<DataColumn, string>(employeeState.AcdOpenMediaConversationsTodayColumn, "AcdOpenMediaConversationsToday"),
        new Pair<DataColumn, string>(employeeState.AcdSmsConversationsTodayColumn, "AcdSmsConversationsToday"),
        new Pair<DataColumn, string>(employeeState.AcdVoiceConversationsTodayColumn, "AcdVoiceConversationsToday")
      }));
        }

        /// <summary>
        /// Builds the agent-group view from AgentGroupNow. Most properties repeat the agent
        /// statistics with an Agents prefix.
        /// </summary>
        private IObservableCollection<AgentGroupState> CreateAgentGroupStateObservable(IEnumerable<Guid> agentGroupIds) {
            ApplicationData.AgentGroupNowDataTable agentGroupNow = this.mApplicationData.AgentGroupNow;
            // Filters on the AgentGroupNow primary key.
            return this.CreateObservableFor<AgentGroupState>((DataTable)agentGroupNow, !CollectionUtil.IsNullOrEmpty<Guid>(agentGroupIds) ? DataSetUtil.ExpressionMatching<Guid>(agentGroupNow.PkeyColumn, agentGroupIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<AgentGroupState>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // The column is AvgHandled here, not AvgHandle as in the agent map, and it feeds
        // AgentsAverageAnsweredDurationToday.
        new Pair<DataColumn, string>(agentGroupNow.PkeyColumn, "AgentGroupId"),
        new Pair<DataColumn, string>(agentGroupNow.NameColumn, "AgentGroupName"),
        new Pair<DataColumn, string>(agentGroupNow.ReportingColumn, "AgentGroupReporting"),
        new Pair<DataColumn, string>(agentGroupNow.ACDCountColumn, "AgentsAcdConversationsToday"),
        new Pair<DataColumn, string>(agentGroupNow.ACDDurationColumn, "AgentsAcdDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.DNDCountColumn, "AgentsDoNotDisturbCountToday"),
        new Pair<DataColumn, string>(agentGroupNow.DNDDurationColumn, "AgentsDoNotDisturbDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.HoldACDCountColumn, "AgentsHoldAcdConversationsToday"),
        new Pair<DataColumn, string>(agentGroupNow.HoldACDDurationColumn, "AgentsHoldAcdDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.HoldNonACDCountColumn, "AgentsHoldNonAcdConversationsToday"),
        new Pair<DataColumn, string>(agentGroupNow.HoldNonACDDurationColumn, "AgentsHoldNonAcdDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.HoldOutCountColumn, "AgentsHoldOutboundConversationsToday"),
        new Pair<DataColumn, string>(agentGroupNow.HoldOutDurationColumn, "AgentsHoldOutboundDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.MKBCountColumn, "AgentsMakeBusyToday"),
        new Pair<DataColumn, string>(agentGroupNow.MakeBusyDurationColumn, "AgentsMakeBusyDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.NonACDCountColumn, "AgentsNonAcdConversationsToday"),
        new Pair<DataColumn, string>(agentGroupNow.NonACDDurationColumn, "AgentsNonAcdDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.OutCountColumn, "AgentsOutboundConversationsToday"),
        new Pair<DataColumn, string>(agentGroupNow.OutDurationColumn, "AgentsOutboundDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.ShiftDurationColumn, "AgentsLoggedInDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.ShortACDCountColumn, "AgentsShortAcdConversationsToday"),
        new Pair<DataColumn, string>(agentGroupNow.WorkTimerDurationColumn, "AgentsWorkTimerDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.AvgHandledColumn, "AgentsAverageAnsweredDurationToday"),
        new Pair<DataColumn, string>(agentGroupNow.OccupancyColumn, "AgentsOccupiedDurationToday")
      }));
        }

        /// <summary>
        /// Builds the IVR endpoint view over EndpointConversation, so each item is one conversation
        /// at an endpoint, grouped only by the media server filter.
        /// </summary>
        private IObservableCollection<IvrEndpointState> CreateIvrEndpointStateObservable(IEnumerable<Guid> mediaServerIds) {
            ApplicationData.EndpointConversationDataTable endpointConversation = this.mApplicationData.EndpointConversation;
            // Filters on FKMediaServer, the same column mapped to MediaServerId below, so every
            // item in a filtered collection has one of the requested ids as its MediaServerId.
            return this.CreateObservableFor<IvrEndpointState>((DataTable)endpointConversation, !CollectionUtil.IsNullOrEmpty<Guid>(mediaServerIds) ? DataSetUtil.ExpressionMatching<Guid>(endpointConversation.FKMediaServerColumn, mediaServerIds, true) : (string)null, RealTimeStateProvider.CreatePropertyMap<IvrEndpointState>((IEnumerable<Pair<DataColumn, string>>)new List<Pair<DataColumn, string>>() {
        // Direction is mapped under its own name here, whereas the ACD map exposes its Direction
        // column as ConversationDirection.
        new Pair<DataColumn, string>(endpointConversation.ConversationIdColumn, "ConversationId"),
        new Pair<DataColumn, string>(endpointConversation.CollectedInfoColumn, "CollectedInfo"),
        new Pair<DataColumn, string>(endpointConversation.FromAddressColumn, "FromAddress"),
        new Pair<DataColumn, string>(endpointConversation.FromNameColumn, "FromName"),
        new Pair<DataColumn, string>(endpointConversation.SubjectColumn, "Subject"),
        new Pair<DataColumn, string>(endpointConversation.ToAddressColumn, "ToAddress"),
        new Pair<DataColumn, string>(endpointConversation.ToNameColumn, "ToName"),
        new Pair<DataColumn, string>(endpointConversation.TimeOfferedToSystemColumn, "TimeOfferedToSystem"),
        new Pair<DataColumn, string>(endpointConversation.DirectionColumn, "Direction"),
        new Pair<DataColumn, string>(endpointConversation.SupplementalDetailsColumn, "SupplementalDetails"),
        new Pair<DataColumn, string>(endpointConversation.TransferCountColumn, "TransferCount"),
        new Pair<DataColumn, string>(endpointConversation.FKMediaServerColumn, "MediaServerId")
      }));
        }

        /// <summary>
        /// Shared by every public query: registers the monitors, builds the collection through the
        /// given factory, and ties monitor removal to that collection's disposal. It is static, so
        /// all state it needs travels in the delegates and the captured id list.
        /// </summary>
        private static IObservableCollection<T> CreateCollectionObservable<T>(IEnumerable<Guid> deviceIds, Action<Guid> addMonitor, Action<Guid> removeMonitor, Func<IEnumerable<Guid>, IObservableCollection<T>> createDeviceStateObservable) where T : class, INotifyPropertyChanged {
            // Copying into a list means a lazy or one-shot sequence is enumerated exactly once,
            // and the add pass, the filter and the removal pass all see the same ids. Null stays
            // null, which selects the unfiltered, unmonitored path below.
            deviceIds = deviceIds == null ? null : deviceIds.ToList();
            if (deviceIds != null)
                deviceIds.ForEach<Guid>(addMonitor);
            // Called even when deviceIds is null. Every factory here turns a null or empty list
            // into a view over all current rows.
            IObservableCollection<T> observableCollection = createDeviceStateObservable(deviceIds);
            // The removal closure enumerates a copy of deviceIds taken before the monitors were
            // added, so later changes to the caller's sequence do not change which ids are removed.
            // Duplicate ids are added and later removed the same number of times.
            if (deviceIds != null)
                observableCollection.BeforeDispose += (Action<IObservableCollection<T>>)(collection => deviceIds.ForEach<Guid>(removeMonitor));
            // The caller owns this collection. Until it is disposed, the monitors added above stay
            // registered with mMonitorManager.
            return observableCollection;
        }

        /// <summary>
        /// Convenience overload used by every factory. It always passes a null sort expression, so
        /// rows keep the DataView's default order.
        /// </summary>
        private IObservableCollection<T> CreateObservableFor<T>(DataTable dataTable, string filterExpression, IDictionary<DataColumn, PropertyInfo> propertyMap) where T : class, INotifyPropertyChanged, new() {
            return this.CreateObservableFor<T>(dataTable, filterExpression, (string)null, propertyMap);
        }

        /// <summary>
        /// Wraps the data in an observable collection. The DataView is the live row source, the
        /// property map says how columns fill item properties, and the marshalling context goes to
        /// the collection unchanged.
        /// </summary>
        private IObservableCollection<T> CreateObservableFor<T>(DataTable dataTable, string filterExpression, string sortExpression, IDictionary<DataColumn, PropertyInfo> propertyMap) where T : class, INotifyPropertyChanged, new() {
            // The DataView is created inside the delegate given to mInternalContext.Read, and its
            // result is what the collection receives. DataViewRowState.CurrentRows means deleted
            // rows are excluded and modified rows show their current values.
            return (IObservableCollection<T>)new DataTableObservableCollection<T>(this.mInternalContext.Read<DataView>((Func<DataView>)(() => new DataView(dataTable, filterExpression, sortExpression, DataViewRowState.CurrentRows))), propertyMap, this.mMarshallingContext);
        }

        /// <summary>
        /// Resolves each property name on T once per call, so the reflection cost is paid every
        /// time a public query runs, not once per type.
        /// </summary>
        private static IDictionary<DataColumn, PropertyInfo> CreatePropertyMap<T>(IEnumerable<Pair<DataColumn, string>> propertiesToMap) {
            // Lookups use typeof(T) itself, so a property must be declared on or inherited by T
            // under exactly the given name.
            Type type = typeof(T);
            // Keyed by DataColumn: a column listed twice makes Add throw ArgumentException, while
            // two columns may map to the same property.
            Dictionary<DataColumn, PropertyInfo> dictionary = new Dictionary<DataColumn, PropertyInfo>();
            // Entries are processed in list order, so the first unknown name stops the loop and
            // the exception names that property.
            foreach (Pair<DataColumn, string> pair in propertiesToMap) {
                // GetProperty with only a name finds a public property with that exact,
                // case-sensitive name; it throws AmbiguousMatchException if more than one matches.
                PropertyInfo property = type.GetProperty(pair.Second);
                // Fails fast instead of skipping the entry, so a renamed property surfaces as an
                // error when the collection is requested rather than as a silently empty value.
                if (property == (PropertyInfo)null)
                    throw new PropertyException(string.Format("Property {0} not found on type {1}", (object)pair.Second, (object)type));
                // Pairs the column from the typed table with the resolved property.
                dictionary.Add(pair.First, property);
            }
            // Returned as a new dictionary on every call; nothing is cached or shared between
            // collections.
            return (IDictionary<DataColumn, PropertyInfo>)dictionary;
        }
    }
}
