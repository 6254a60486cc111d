/*
 * Keeps the Elasticsearch voice conversation index in step with call routing events, and forwards
 * IVR endpoint and other collection changes to SignalR hub clients. Index reads go through
 * ReadVoiceConversationProperties, which falls back to empty strings, and writes go through
 * mVoiceIndexController Update and Remove calls. The Elasticsearch helpers catch every exception,
 * log it and return, so a failed index call does not reach their callers. To find which indexed
 * record a call belongs to, the code peeks the index for the candidate Id, then for the global
 * call Id fields in the supplemental details, then for the first linked call Id. Hub distribution
 * registers a change handler with mEventProcessor and subscribes grouped event streams that feed
 * events into it.
 */
using Elderix.RenvoVik.Infrastructure;
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;
using ChangeType = Ccmwa.Infrastructure.ChangeType;
using ikvm.extensions;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Elderix.RenvoVik.Hubs;
using Elderix.RenvoVik.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Elderix.RenvoVik.Services {
    public partial class StatisticsService : IStatistics, IDisposable {

        #region --Private Elasticsearch operations--

        /// <summary>
        /// Does nothing when no queue is given. The record sent to Update carries only the
        /// conversation Id and the three last-queue fields.
        /// </summary>
        void UpdateRingingVoiceConversationQueue(string conversationId, QueueBase queue = null) {
            try {
                if (queue != null) {
                    VoiceRecord voiceRecord = new VoiceRecord(conversationId) { LastQueueId = queue.ID, LastQueueReporting = queue.Reporting, LastQueueName = queue.Name };
                    mVoiceIndexController.Update(voiceRecord);
                    Logger.Log(Level.Info, "ElasticUpdate - UpdateRingingVoiceConversationQueue - ID: [{0}] - Folder: [{1}]", conversationId, voiceRecord.Folder.ToStringSafe());
                }
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot update conversation Id {0}, exception message: {1}", conversationId, ex.Message); }
        }

        /// <summary>
        /// Sorts a queue arrival into one of three outcomes. A call leaving any folder other than
        /// Queued is a requeue if it was Ringing, and an agent-to-queue transfer otherwise. A call
        /// already Queued under a different LastQueueId is a queue-to-queue transfer. A call
        /// already Queued in the same queue is left alone. If the read fails, every property is an
        /// empty string, so the folder counts as "not Queued" and the call takes the transfer path.
        /// </summary>
        void UpdateVoiceConversationIfTransferredOrRequeued(string conversationId, Guid queueId) {
            try {
                var oldVoiceProperties = ReadVoiceConversationProperties(conversationId, new List<VoicePropertyName> { VoicePropertyName.CurrentCaseId, VoicePropertyName.FailedRouteReason, VoicePropertyName.LastQueueId, VoicePropertyName.Folder, VoicePropertyName.RingingTime, VoicePropertyName.LastAgentId, VoicePropertyName.LastAgentReporting, VoicePropertyName.TenantName, VoicePropertyName.LastQueueName, VoicePropertyName.LastQueueReporting, VoicePropertyName.UnstructuredKeyValuePairs });
                var caseId = oldVoiceProperties[VoicePropertyName.CurrentCaseId];
                var originalStrategy = oldVoiceProperties[VoicePropertyName.FailedRouteReason];
                var lastQueueId = oldVoiceProperties[VoicePropertyName.LastQueueId];
                var oldFolder = oldVoiceProperties[VoicePropertyName.Folder];
                var queue = mEntityCache.GetDevice<QueueBase>(queueId);

                Logger.Log(Level.Verbose, "Checking to see if conversation Id {0} was requeued or transferred...(StatisticsService::UpdateVoiceConversationIfTransferedOrRequeued)", conversationId);

                if (oldFolder != FolderNames.Queued.ToString()) {
                    // Officially declare the conversation requeued or transfered...
                    if (oldFolder == FolderNames.Ringing.ToString()) {
                        // Check that the up-time between RingingTime (re-stamped when it entered the queue) and now is at least xx seconds, because the enterprise router passes control off to the callback application before the call actually detached from the originating queue...
                        DateTime ringingTimestamp;
                        // AdjustToUniversal turns the parsed stamp into UTC so it can be
                        // subtracted from UtcNow. A missing or unparsable RingingTime becomes
                        // "now", so the elapsed time is about zero and the call is not treated as
                        // requeued.
                        if (!DateTime.TryParse(oldVoiceProperties[VoicePropertyName.RingingTime], CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out ringingTimestamp))
                            ringingTimestamp = DateTime.UtcNow;
                        var serverUpTime = DateTime.UtcNow.Subtract(ringingTimestamp);
                        // The bound is inclusive. A call stamped 10:00:01 and checked at 10:00:04
                        // has been ringing exactly 3 s, so this returns without any update.
                        if (serverUpTime <= TimeSpan.FromSeconds(3)) {
                            Logger.Log(Level.Verbose, "Call was not requeued: indexed conversation Id {0} was only ringing for {1} msec ({2} s)... Only calls ringing for 3 seconds or more can be requeued (StatisticsService::UpdateVoiceConversationIfTransferedOrRequeued)", conversationId, serverUpTime.TotalMilliseconds, serverUpTime.TotalSeconds);
                            return;
                        }
                    }

                    // The message depends only on the old folder: Ringing means a requeue, and
                    // anything else means an agent-to-queue transfer.
                    Logger.Log(Level.Info, (oldFolder == FolderNames.Ringing.ToString()) ? "ElasticUpdate - Detected Requeue for conversation Id {0} (case Id {1}, folder: {2})" : "ElasticUpdate - Detected Agent to Queue transfer for conversation Id {0} (case Id {1}, folder: {2})", conversationId, caseId, oldFolder);
                    RemoveFailedRoutedReasonIfObsolete(conversationId, originalStrategy);      // Clear the fail route reason...
                    // isRequeued is true only for calls coming out of Ringing. Agent-to-queue
                    // transfers pass false.
                    UpdateVoiceConversation(conversationId, FolderNames.Queued, queue, isRequeued: oldFolder == FolderNames.Ringing.ToString());

                    // Rebuild partial voice properties...
                    if (queue != null) {
                        // Patches the in-memory copy read before the move, so UpdateCaseProperties
                        // sees the new queue. All other properties keep the values read above.
                        oldVoiceProperties[VoicePropertyName.LastQueueId] = queue.PKey.ToString();
                        oldVoiceProperties[VoicePropertyName.LastQueueName] = queue.Name;
                        oldVoiceProperties[VoicePropertyName.LastQueueReporting] = queue.Reporting;
                    }

                    // The case goes back to Pending only when its state can be read and is not
                    // FollowUpRequired. That comparison ignores case, through the ikvm
                    // equalsIgnoreCase extension. An empty or unreadable state leaves the case
                    // untouched.
                    var currentCaseState = ReadCaseState(caseId, conversationId);
                    if (!CollectionUtil.IsNullOrEmpty(currentCaseState)) {
                        if (!currentCaseState.equalsIgnoreCase(CaseState.FollowUpRequired.ToString())) {
                            UpdateCaseProperties(caseId, oldVoiceProperties, conversationId, CaseState.Pending, true);
                        }
                    }
                }
                else if (lastQueueId != queue.PKey.ToString()) {        // Check that it is not the same queue
                    Logger.Log(Level.Debug, "Detected Queue to Queue transfer for conversation Id {0} (case Id {1})", conversationId, caseId);
                    RemoveFailedRoutedReasonIfObsolete(conversationId, originalStrategy);      // Clear the fail route reason...
                    UpdateVoiceConversation(conversationId, FolderNames.Queued, queue);
                    // Unlike the requeue path, this path changes only the case's queues and leaves
                    // the case state as it is.
                    UpdateCaseQueues(caseId, conversationId, queue);
                }
                else
                    Logger.Log(Level.Verbose, "Call was neither requeued or transferred: indexed conversation Id {0} was already parked in the same queue.(StatisticsService::UpdateVoiceConversationIfTransferedOrRequeued)", conversationId);
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot update conversation Id {0} after a transfer or requeue, exception message: {1}", conversationId, ex.Message); }
        }

        /// <summary>
        /// An empty reason means there is nothing to clear. Because a failed read yields empty
        /// strings, a failed read also skips the removal.
        /// </summary>
        void RemoveFailedRoutedReasonIfObsolete(string conversationId, string failedRouteReason) {
            try {
                if (failedRouteReason != string.Empty)
                    mVoiceIndexController.Remove(conversationId, VoicePropertyName.FailedRouteReason);
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot remove FailedRouteReason from conversation Id {0}, exception message: {1}", conversationId, ex.Message); }
        }

        /// <summary>
        /// Removes only the CurrentCaseId property and leaves the rest of the voice record in
        /// place.
        /// </summary>
        void RemoveCaseIdFromVoiceConversation(string conversationId) {
            try {
                mVoiceIndexController.Remove(conversationId, VoicePropertyName.CurrentCaseId);
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot remove Case Id from conversation Id {0}, exception message: {1}", conversationId, ex.Message); }
        }

        /// <summary>
        /// Returns the controller's result as it is. On a null or empty Id, or on any exception, it
        /// returns a dictionary with every requested name mapped to an empty string. Callers can
        /// then index the fallback by any requested key without a KeyNotFoundException.
        /// </summary>
        Dictionary<VoicePropertyName, string> ReadVoiceConversationProperties(string conversationId, List<VoicePropertyName> voicePropertyNames) {
            try {
                if (!string.IsNullOrEmpty(conversationId)) {
                    return mVoiceIndexController.Read(conversationId, voicePropertyNames);
                }
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot read the properties of conversation Id {0}, exception message: {1}", conversationId, ex.Message); }
            return voicePropertyNames.ToDictionary(p => p, p => string.Empty);
        }

        /// <summary>
        /// Returns the candidate Id if the index holds it. Otherwise it returns the first indexed
        /// global or linked call Id from the supplemental details, or an empty string if none is
        /// found.
        /// </summary>
        string FindIndexedVoiceConversationId(string candidateConversationId, IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes mediaServerType, int? maxTimesToRoll = null) {
            // First, assume the candidate Id may be the targeted voice conversation Id, and look it up
            if (PeekVoiceConversation(candidateConversationId, maxTimesToRoll))
                return candidateConversationId;

            // Second, hunt for the originating Id from supplemental details dictionary
            var firstMatchingId = GetIndexedGlobalCallId(supplementalDetails, mediaServerType, maxTimesToRoll);

            if (!String.IsNullOrEmpty(firstMatchingId))
                Logger.Log(Level.Debug, "ElasticUpdate - The indexed conversation Id matching '{0}' is the global call Id '{1}'", candidateConversationId, firstMatchingId);
            else
                Logger.Log(Level.Debug, "ElasticUpdate - Could not find an indexed conversation Id matching '{0}' or a global call Id from the supplemental details...", candidateConversationId);

            return firstMatchingId;
        }

        /// <summary>
        /// Same lookup order as the overload above. The out values come from whichever peek
        /// succeeded, and all three are null when no Id is found.
        /// </summary>
        string FindIndexedVoiceConversationId(string candidateConversationId, IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes mediaServerType, out string folder, out string lastAgentId, out string lastQueueId, int? maxTimesToRoll = null) {
            // First, assume the candidate Id may be the targeted voice conversation Id, and look it up
            if (PeekVoiceConversation(candidateConversationId, out folder, out lastAgentId, out lastQueueId, maxTimesToRoll))
                return candidateConversationId;

            // Second, hunt for the originating Id from supplemental details dictionary
            var firstMatchingId = GetIndexedGlobalCallId(supplementalDetails, mediaServerType, out folder, out lastAgentId, out lastQueueId, maxTimesToRoll);

            if (!String.IsNullOrEmpty(firstMatchingId))
                Logger.Log(Level.Debug, "ElasticUpdate - The indexed conversation Id matching '{0}' is the global call Id '{1}'", candidateConversationId, firstMatchingId);
            else
                Logger.Log(Level.Debug, "ElasticUpdate - Could not find an indexed conversation Id matching '{0}' or a global call Id from the supplemental details...", candidateConversationId);

            return firstMatchingId;
        }

        /// <summary>
        /// A null conversation gives an empty string without touching the index.
        /// </summary>
        string GetIndexedGlobalCallId(Conversation conversation, int? maxTimesToRoll = null) {
            if (conversation == null)
                return string.Empty;

            return GetIndexedGlobalCallId(conversation.SupplementalDetails, conversation.MediaServerType, maxTimesToRoll);
        }

        string GetIndexedGlobalCallId(IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes mediaServerType, int? maxTimesToRoll = null) {
            // Fields are tried in order, and the first value that peeks as indexed wins. For a
            // CsAcdSingleNode server, the oldest global call Id replaces the secondary one. Fields
            // that are missing or empty are skipped.
            string[] candidateFields = new[] { SecondaryGlobalCallId, GlobalCallId };
            if (mediaServerType == NodeTypes.CsAcdSingleNode)
                candidateFields = new[] { StatisticsService.OldestGlobalCallId, GlobalCallId };
            foreach (var candidate in candidateFields) {
                // First, locate the secondary call conversation Id if it exists...
                if (supplementalDetails != null && supplementalDetails.ContainsKey(candidate)) {
                    var globalCallId = supplementalDetails[candidate].Second;
                    if (!String.IsNullOrEmpty(globalCallId)) {
                        if (PeekVoiceConversation(globalCallId, maxTimesToRoll))
                            return globalCallId;
                    }
                }
            }
            // The last fallback is the oldest linked call Id, which is used only if the index also
            // holds it.
            var maybeCallId = GetFirstLinkedCallIdIfAny(supplementalDetails);
            if (!String.IsNullOrEmpty(maybeCallId) && PeekVoiceConversation(maybeCallId, maxTimesToRoll))
                return maybeCallId;
            return string.Empty;
        }

        string GetIndexedGlobalCallId(IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes mediaServerType, out string folder, out string lastAgentId, out string lastQueueId, int? maxTimesToRoll = null) {
            string[] candidateFields = new[] { SecondaryGlobalCallId, GlobalCallId };
            if (mediaServerType == NodeTypes.CsAcdSingleNode)
                candidateFields = new[] { StatisticsService.OldestGlobalCallId, GlobalCallId };

            // This loop filters and projects with LINQ, where the other overload uses explicit
            // checks, but it tries candidates in the same order. Each failed peek resets the out
            // values to null.
            foreach (var globalCallId in candidateFields.Where(name => supplementalDetails != null && supplementalDetails.ContainsKey(name)).Select(name => supplementalDetails[name].Second)) {
                if (!string.IsNullOrEmpty(globalCallId)) {
                    if (PeekVoiceConversation(globalCallId, out folder, out lastAgentId, out lastQueueId, maxTimesToRoll))
                        return globalCallId;
                }
            }
            var maybeCallId = GetFirstLinkedCallIdIfAny(supplementalDetails);
            if (!String.IsNullOrEmpty(maybeCallId) && PeekVoiceConversation(maybeCallId, out folder, out lastAgentId, out lastQueueId, maxTimesToRoll))
                return maybeCallId;

            // C# requires out parameters to be assigned on every path, and the loop and the peek
            // may never run, so they are nulled here.
            folder = null;
            lastAgentId = null;
            lastQueueId = null;
            return string.Empty;
        }

        /// <summary>
        /// Static, so it reads no instance state. It logs and returns an empty string when the
        /// details are null, blank or lack both call-Id lists, or when an exception occurs.
        /// </summary>
        private static string GetFirstLinkedCallIdIfAny(IDictionary<string, MatchedPair<string>> supplementalDetails) {
            try {
                if (supplementalDetails != null) {
                    // Second, locate the first/oldest call Id from all the linked media call Ids....
                    string allCallIds = String.Empty;
                    // AllCallIDs is preferred. GlobalCallIDs is read only when AllCallIDs is
                    // absent, even if AllCallIDs holds a blank value.
                    if (supplementalDetails.ContainsKey(AllCallIDs))
                        allCallIds = supplementalDetails[AllCallIDs].Second;
                    else if (supplementalDetails.ContainsKey(GlobalCallIDs))
                        allCallIds = supplementalDetails[GlobalCallIDs].Second;
                    // A whitespace-only list counts as missing and falls through to the
                    // empty-string return.
                    if (!string.IsNullOrWhiteSpace(allCallIds)) {       // starts at oldest
                        // The first entry before the first "|" is taken as the oldest linked call
                        // Id. A value holding no "|" is taken whole as that Id.
                        var separatorIndex = allCallIds.IndexOf("|", StringComparison.CurrentCultureIgnoreCase);
                        var globalCallId = separatorIndex < 0 ? allCallIds : allCallIds.Substring(0, separatorIndex);
                        Logger.Log(Level.Debug, "ElasticUpdate - GetFirstLinkedCallIdIfAny - allCallIds: [{0}]", globalCallId);
                        return globalCallId;
                    }
                    Logger.Log(Level.Debug, "ElasticUpdate - GetFirstLinkedCallIdIfAny - suppdetails allCallIds is blank or doesn't contain allCallIds");
                }
                else
                    Logger.Log(Level.Debug, "ElasticUpdate - GetFirstLinkedCallIdIfAny - suppdetails is null");
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot find first linked call Id, exception message: {0}", ex.Message); }
            return String.Empty;
        }

        /// <summary>
        /// Reads the folder, last agent id and last queue id of the voice record; all three are null
        /// when it is not found or the peek fails.
        /// </summary>
        bool PeekVoiceConversation(string conversationId, out string folder, out string lastAgentId, out string lastQueueId, int? maxTimesToRoll = null) {
            folder = lastAgentId = lastQueueId = null;
            try {
                if (mVoiceIndexController.Peek(conversationId, new[] { VoicePropertyName.Folder, VoicePropertyName.LastAgentId, VoicePropertyName.LastQueueId }, out var values, maxTimesToRoll: maxTimesToRoll)) {
                    // TryGetValue writes null for a missing key, so a found record can still
                    // return true with some null fields.
                    values.TryGetValue(VoicePropertyName.Folder, out folder);
                    values.TryGetValue(VoicePropertyName.LastAgentId, out lastAgentId);
                    values.TryGetValue(VoicePropertyName.LastQueueId, out lastQueueId);
                    return true;
                }
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot peek conversation Id {0}, exception message: {1}", conversationId, ex.Message); }
            return false;
        }

        /// <summary>
        /// An existence check that peeks only the ConversationId property and discards its value.
        /// </summary>
        bool PeekVoiceConversation(string conversationId, int? maxTimesToRoll = null) {
            try {
                // maxTimesToRoll is passed through to the controller unchanged, so its meaning is
                // defined there.
                return mVoiceIndexController.Peek(conversationId, VoicePropertyName.ConversationId, out var _, maxTimesToRoll: maxTimesToRoll);
            }
            catch (Exception ex) { Logger.Log(Level.Error, "Cannot peek conversation Id {0}, exception message: {1}", conversationId, ex.Message); }
            return false;
        }
        #endregion

        /// <summary>
        /// Splits a change batch into non-delete updates and deletes. Each part is pushed to the
        /// SignalR group named by the first item's MediaServerId, so the whole part reaches only
        /// that one server's group.
        /// </summary>
        private void OnIvrEndpointStateChanged(IEnumerable<ItemChangedEventArgs<IvrEndpointState>> args) {
            // Materialises the sequence once, unless it is already a list, because it is
            // enumerated twice below.
            IList<ItemChangedEventArgs<IvrEndpointState>> localArgs = args as IList<ItemChangedEventArgs<IvrEndpointState>> ?? args.ToList();

            // Adds and other changes are sent as full models produced by ToModel(), while deletes
            // send only conversation Ids.
            var updates = localArgs.Where(item => item.ChangeType != ChangeType.Delete).Select(item => item.Item.ToModel()).ToArray();
            if (updates.Any()) {
                var conversation = updates.First();
                mSignalRGroupService.SendToClients<IvrEndpointState, EndpointHub>(group => group.endpointConversationChanged(updates), conversation.MediaServerId.ToString());
            }

            var removals = localArgs.Where(item => item.ChangeType == ChangeType.Delete).Select(item => item.Item).ToArray();
            if (removals.Any()) {
                var conversation = removals.First();
                // This projection is deferred. It is enumerated from the removals array whenever
                // the hub call consumes it.
                var conversationsRemoved = removals.Select(c => c.ConversationId);
                mSignalRGroupService.SendToClients<IvrEndpointState, EndpointHub>(group => group.endpointConversationRemoved(conversationsRemoved), conversation.MediaServerId.ToString());
            }
        }

        /// <summary>
        /// Registers changeAction with mEventProcessor for type T, so batched changes are cast back
        /// to ItemChangedEventArgs&lt;T&gt; and handled there. It then builds a grouped change
        /// stream from the observable, using groupSelector for the keys. Each change in a group is
        /// queued with AddEvent under the group key, and the processor later delivers it to
        /// changeAction. The outer subscription is added to mDisposables, so it is released with
        /// the service.
        /// </summary>
        private void SetupHubDistribution<T, K>(IObservableCollection<T> observable, Func<ItemChangedEventArgs<T>, K> groupSelector, Action<IEnumerable<ItemChangedEventArgs<T>>> changeAction, Func<IEnumerable<ItemChangedEventArgs<T>>, IEnumerable<ItemChangedEventArgs<T>>> filterChanges) where T : INotifyPropertyChanged {
            //wrapping some of the callbacks into a new thread so we dont hold on to the event thread for too long
            mEventProcessor.Register<T>(changes => changeAction(changes.Select(c => (ItemChangedEventArgs<T>)c)));
            var stream = CreateEventSteam(observable, groupSelector);
            mDisposables.Add(stream.Subscribe(group => {
                // Register a group listener and subscribe for hub events...
                group.Subscribe(change => mEventProcessor.AddEvent<T>(group.Key, change), exception => {; });
            }, exception => {; }));
        }
    }
}
