/*
 * Keeps Elasticsearch voice-conversation and case records in step with live ACD conversation
 * changes. Upserted conversations move their indexed voice record into a folder derived from the
 * conversation state; a transfer leg is indexed as a separate transferee, and queue changes are
 * carried into the case. Deleted conversations move the record to Junk, Handled or Auxiliary and
 * then re-state or delete the case. Outbound updates that are not yet indexed are matched against
 * pending entries in OutboundCalls, which are removed when taken, and then indexed together with a
 * contact. All three methods share mConfiguration, mEntityCache and the voice-record read and
 * update helpers.
 */
using ConversationState = jaltaRen.Application.Data.RealTime.Statistics.ConversationState;
using LightDirectoryEntryModel = Elderix.Routing.Common.Elasticsearch.LightDirectoryEntryModel;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;

namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        /// <summary>
        /// indexedConversationIds must hold a key for every ConversationId in the list, because the
        /// indexer throws on a missing key. A null or empty mapped id means the conversation has no
        /// indexed record, and nothing is done for it.
        /// </summary>
        private void UpdateElasticsearchForDistinctUpsertedVoiceConversations(List<AcdConversation> distinctUpsertedVoiceConversations, IDictionary<string, string> indexedConversationIds)
        {
            // Each return inside this lambda only ends the work for the current conversation; the
            // ForEach goes on to the next one.
            distinctUpsertedVoiceConversations.ForEach(upsertedVoiceConversation =>
            {
                string indexedConversationId = indexedConversationIds[upsertedVoiceConversation.ConversationId];

                //When transferring the agent is first removed from the call which results in the call ending. This is the check that stops the indexing of the call ending then restarting.
                if (!string.IsNullOrEmpty(indexedConversationId))
                {

                    // An Ended state on a conversation that is already indexed is logged and
                    // skipped, so the record keeps its current folder and is not moved.
                    if (upsertedVoiceConversation.ConversationState == ConversationState.Ended)
                    {
                        Logger.Log(Level.Debug, "ElasticUpdate - Indexed conversation Id {0} ended for agent Id {1} after a transfer was completed", indexedConversationId, upsertedVoiceConversation.AgentId);
                        return;
                    }

                    // Ended has already returned, so Offered maps to InQueue, Active maps to
                    // Active, and every other state falls through to Unknown.
                    FolderNames desiredFolder;
                    switch (upsertedVoiceConversation.ConversationState)
                    {
                        case ConversationState.Offered:
                            desiredFolder = FolderNames.InQueue;
                            break;
                        case ConversationState.Active:
                            desiredFolder = FolderNames.Active;
                            break;
                        default:
                            desiredFolder = FolderNames.Unknown;
                            break;
                    }

                    //Debugging
                    Logger.Log(Level.Debug, "ElasticUpdate - UpdateElasticsearchForDistinctUpsertedVoiceConversations - ID: [{0}] - Folder: [{1}]",
                              upsertedVoiceConversation.ConversationId, desiredFolder.ToString());


                    // The transfer test can only succeed when desiredFolder is Unknown, that is,
                    // when the state was neither Offered nor Active.
                    if (IsAgentTransferringCall(indexedConversationId, desiredFolder, upsertedVoiceConversation.SupplementalDetails))
                    {
                        Logger.Log(Level.Debug, "ElasticUpdate - Agent is transferring indexed conversation Id {0} (StatisticsService::UpdateElasticsearchForDistinctUpsertedVoiceConversations)", indexedConversationId);

                        // Both lookups come from configuration; the agent is required, while the
                        // queue is optional.
                        Agent transferringAgent = mConfiguration.GetAgentById(upsertedVoiceConversation.AgentId);
                        QueueBase queue = mConfiguration.GetQueue(upsertedVoiceConversation.QueueId);

                        // Without the agent there is nothing to index the transferee against, so
                        // this conversation is dropped after the error is logged.
                        if (transferringAgent == null)
                        {
                            Logger.Log(Level.Error, "ElasticUpdate - Could not identify agent matching {0}: the outbound call for conversation Id {1} will not be indexed (StatisticsService::UpdateElasticsearchForDistinctUpsertedVoiceConversations)",
                                upsertedVoiceConversation.AgentId, upsertedVoiceConversation.ConversationId);

                            return;
                        }

                        if (queue == null)
                        {
                            Logger.Log(Level.Warn, "ElasticUpdate - Could not identify queue matching {0}(StatisticsService::UpdateElasticsearchForDistinctUpsertedVoiceConversations)",
                                upsertedVoiceConversation.QueueId);

                            // When the queue cannot be resolved, the transferee is indexed against
                            // the transferring agent instead of the queue.
                            IndexTransferee(upsertedVoiceConversation.ConversationId, transferringAgent, upsertedVoiceConversation.ToAddress, upsertedVoiceConversation.MediaServerId);
                            return;
                        }

                        // Returning here keeps a transfer leg from also running the normal folder
                        // and case updates below.
                        IndexTransferee(upsertedVoiceConversation.ConversationId, queue, upsertedVoiceConversation.ToAddress, upsertedVoiceConversation.MediaServerId);
                        return;
                    }

                    // Only these three properties are requested, and the three reads that follow
                    // assume the returned dictionary holds each of them.
                    IDictionary<VoicePropertyName, string> voiceData = ReadVoiceConversationProperties(indexedConversationId, new List<VoicePropertyName>
                    {
                        VoicePropertyName.Case,
                        VoicePropertyName.FailedRouteReason,
                        VoicePropertyName.QueueID,
                    });

                    string caseId = voiceData[VoicePropertyName.Case];
                    string failedRouteReason = voiceData[VoicePropertyName.FailedRouteReason];
                    string previousQueueId = voiceData[VoicePropertyName.QueueID];

                    // The stale failed-route reason is cleared before the folder and conversation
                    // data are written, so the updated record does not carry it.
                    RemoveFailedRoutedReasonIfObsolete(indexedConversationId, failedRouteReason);
                    UpdateVoiceConversation(indexedConversationId, desiredFolder, upsertedVoiceConversation);

                    QueueBase queueForCase = null;

                    // The queue counts as changed only when a previous queue id is stored and
                    // differs from the string form of the current QueueId. For example, a stored
                    // "" gives no change, while a stored "A" with a current "B" fetches queue B
                    // from the entity cache.
                    if (previousQueueId != string.Empty && previousQueueId != upsertedVoiceConversation.QueueId.ToString())
                    {
                        Logger.Log(Level.Trace, "Updating queue information for Case {0} and indexed conversation Id {1}", caseId, indexedConversationId);
                        queueForCase = mEntityCache.GetDevice<QueueBase>(upsertedVoiceConversation.QueueId);
                    }

                    // Offered conversations leave the case untouched at this step. Any other state
                    // updates the in-progress case, passing queueForCase, which may be null.
                    if (upsertedVoiceConversation.ConversationState != ConversationState.Offered)
                    {
                        UpdateInProgressCase(caseId, indexedConversationId, upsertedVoiceConversation, queueForCase);
                    }

                    // A null here means either that the queue did not change or that the entity
                    // cache had no such device.
                    if (queueForCase != null)
                    {
                        Logger.Log(Level.Trace, "Updating queue information for indexed conversation Id {0}", indexedConversationId);
                        UpdateRingingVoiceConversationQueue(indexedConversationId, queueForCase);

                        // The case queues are updated separately only for Offered, because every
                        // other state already handed the new queue to UpdateInProgressCase above.
                        if (upsertedVoiceConversation.ConversationState == ConversationState.Offered)
                        {
                            UpdateCaseQueues(caseId, indexedConversationId, queueForCase);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Each deleted conversation is resolved to its indexed record. The stored folder and last
        /// handler then decide whether the record becomes Junk, Handled or Auxiliary, and how its
        /// case changes.
        /// </summary>
        private void UpdateElasticsearchForDistinctDeletedVoiceConversations(List<AcdConversation> distinctDeletedVoiceConversations)
        {
            distinctDeletedVoiceConversations.ForEach(deletedVoiceConversation =>
            {
                // The lookup searches back over the configured number of months and also returns
                // the stored folder and last-handled-by agent id.
                string indexedConversationId = FindIndexedVoiceConversationId(
                    deletedVoiceConversation.ConversationId,
                    deletedVoiceConversation.SupplementalDetails,
                    deletedVoiceConversation.MediaServerType,
                    out string folder, out string lastHandledBy,
                    out _, Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek);

                if (!string.IsNullOrEmpty(indexedConversationId))
                {
                    Logger.Log(Level.Debug, "ElasticUpdate - ConversationId: {0}, Indexed LastAgentId: {1}; Conversation Agent Id: {2}; Folder: {3}",
                                 indexedConversationId, lastHandledBy, deletedVoiceConversation.AgentId, folder);
                }

                // Nothing is changed unless a real last handler is stored. A blank value or the
                // empty-Guid string skips this conversation.
                if (!string.IsNullOrEmpty(lastHandledBy) && lastHandledBy != Guid.Empty.ToString())
                {
                    // A stored handler other than this conversation's agent is only logged, and
                    // the voice and case records are left as they are.
                    if (lastHandledBy != deletedVoiceConversation.AgentId.ToString())
                    {
                        // FetchMap agent transfer: the agent is actually that of transfer originator.

                        Logger.Log(Level.Warn, "ElasticUpdate - Detected Agent to Queue transfer immediately routed to idle agent for conversation Id {0}", indexedConversationId);

                    }
                    else
                    {
                        // A last handler can be present while the indexed id is still blank, so
                        // the id is checked again before any record is read.
                        if (string.IsNullOrWhiteSpace(indexedConversationId))
                        {
                            Logger.Log(Level.Warn, "ElasticUpdate - Conversation was removed but we couldn't find an indexed conversation matching {0}, so we can't update the voice or case records in Elasticsearch", deletedVoiceConversation.ConversationId);
                            return;
                        }

                        // All nine properties are read because the whole dictionary is passed on
                        // to UpdateCaseProperties, not just the case and folder values.
                        IDictionary<VoicePropertyName, string> voiceData = ReadVoiceConversationProperties(indexedConversationId,
                            new List<VoicePropertyName>
                            {
                                VoicePropertyName.Case,
                                VoicePropertyName.Folder,
                                VoicePropertyName.InteractionDirection,
                                VoicePropertyName.State,
                                VoicePropertyName.Direction,
                                VoicePropertyName.QueueID,
                                VoicePropertyName.FinalizedState,
                                VoicePropertyName.AgentID,
                                VoicePropertyName.LastHandledBy,
                            }
                        );
                        string caseId = voiceData[VoicePropertyName.Case];
                        string folderId = voiceData[VoicePropertyName.Folder];


                        Logger.Log(Level.Debug, "ElasticUpdate - UpdateElasticsearchForDistinctDeletedVoiceConversations - ID: [{0}] - Folder: [{1}]", indexedConversationId, folderId);
                        // Branch order matters. Abandoned wins whatever the folder is; next comes
                        // an Active or Unknown folder; then an InQueue folder with an Ended state.
                        // Any other combination leaves the records unchanged.
                        if (deletedVoiceConversation.ConversationState == ConversationState.Abandoned)
                        {
                            Logger.Log(Level.Debug, "Call {0} was abandoned", indexedConversationId);

                            UpdateVoiceConversation(indexedConversationId, FolderNames.Junk, null, false);

                            // If no other routed, non-junked conversation belongs to the case, the
                            // case is deleted and its id is cleared from this voice record, so the
                            // record no longer points to the deleted case.
                            if (!AreThereAnyOtherRoutedAndNotJunkedCaseConversations(caseId, indexedConversationId))
                            {
                                DeleteCase(caseId, indexedConversationId);
                                RemoveCaseIdFromVoiceConversation(indexedConversationId);

                                Logger.Log(Level.Debug, "Case {0} was removed for indexed conversation Id {1}", caseId, indexedConversationId);
                            }
                            else
                            {
                                // Otherwise the case returns to Queued, and the final flag is
                                // false only when the case currently reads FollowUpRequired.
                                UpdateCaseProperties(caseId, voiceData, indexedConversationId, CaseState.Queued, (ReadCaseState(caseId, indexedConversationId) != CaseState.FollowUpRequired.ToString()));
                            }
                        }
                        else if (folderId == FolderNames.Active.ToString() || folderId == FolderNames.Unknown.ToString())
                        {
                            UpdateVoiceConversation(indexedConversationId, FolderNames.Handled, null, false);

                            string currentCaseState = ReadCaseState(caseId, indexedConversationId);
                            // The flag is true when the case is FollowUpRequired or Resolved. Its
                            // negation is passed below, so a Resolved case gives false and an Open
                            // case gives true.
                            bool setFollowUpRequired = currentCaseState == CaseState.FollowUpRequired.ToString() || currentCaseState == CaseState.Resolved.ToString();

                            UpdateCaseProperties(caseId, voiceData, indexedConversationId, CaseState.WaitingForCustomer, !setFollowUpRequired);

                            Logger.Log(Level.Debug, "ElasticUpdate - Folder set from '{0}' to 'Handled' for conversation Id {1} " + (setFollowUpRequired ? ". The state of its case (Id {2}) was set to 'WaitingForCustomer' " : ""),
                                        folderId, indexedConversationId, caseId);
                        }
                        else if ((folderId == FolderNames.InQueue.ToString()) &&  // bug #488
                                (deletedVoiceConversation.ConversationState == ConversationState.Ended))
                        {
                            Logger.Log(Level.Debug, "ElasticUpdate - UpdateElasticsearchForDistinctDeletedVoiceConversations - ID: [{0}] - Changing Folder: [{1}] - ConvState is Ended for Agt: [{2}].", indexedConversationId, folderId.ToString(), lastHandledBy);
                            // A call still filed InQueue whose state is Ended is moved to
                            // Auxiliary, and its case is not touched.
                            UpdateVoiceConversation(indexedConversationId, FolderNames.Auxiliary, null, false);
                        }
                    }
                }
            });
        }

        // As of this writing, this is the best we're able to do in order for us to index the transferee separately from the transfer originator
        // which didn't have the opportunity to index the sending leg, in this case, the outbound call that the agent made before transferring.
        private static bool IsAgentTransferringCall(string indexedConversationId, FolderNames desiredFolder, IDictionary<string, MatchedPair<string>> supplementalDetails)
        {
            // Any exception, for example from a null supplementalDetails, is logged, and the
            // method then answers false.
            try
            {
                // True only when TransferInitiator holds a non-blank value, the folder is Unknown,
                // and SendingAgent or ReceivingAgent is missing. For example, TransferInitiator
                // set, SendingAgent present and ReceivingAgent absent, with folder Unknown, gives
                // true.
                return supplementalDetails.ContainsKey("TransferInitiator") &&
                    !string.IsNullOrWhiteSpace(supplementalDetails["TransferInitiator"].Second) &&
                    desiredFolder == FolderNames.Unknown &&
                    (!supplementalDetails.ContainsKey("SendingAgent") || !supplementalDetails.ContainsKey("ReceivingAgent"));
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Cannot see if agent is transferring conversation Id {0}, exception message: {1})",
                    indexedConversationId, e.Message);
            }

            return false;
        }

        private static bool IsPathRedirectTo(IDictionary<string, MatchedPair<string>> supplementalDetails, ref string redirectToDestination)
        {
            // The ref value is cleared first, so a caller sees an empty destination whenever the
            // method returns false, including when the dictionary is null.
            redirectToDestination = string.Empty;

            if (supplementalDetails != null
                && supplementalDetails.ContainsKey("PathRedirectedTo")
                && !string.IsNullOrWhiteSpace(supplementalDetails["PathRedirectedTo"].Second))
            {
                redirectToDestination = supplementalDetails["PathRedirectedTo"].Second;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Indexes outbound call legs that have no voice record yet. Each one is paired with a
        /// pending OutboundCalls entry when possible, and a contact is resolved or created for the
        /// other party.
        /// </summary>
        private void IndexOutboundCallInElasticsearch(IEnumerable<AcdConversation> voiceOutboundUpdates)
        {
            // An exception outside the inner try ends the whole batch; it is logged, and the
            // remaining updates are not processed.
            try
            {
                //We want to make sure that we which voice updates are not already in elastic
                foreach (AcdConversation voiceOutboundUpdate in voiceOutboundUpdates.Where(voiceOutboundUpdate => !PeekVoiceConversation(voiceOutboundUpdate.ConversationId, Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek)))
                {
                    // Only updates whose ConversationId PeekVoiceConversation did not find reach
                    // this point. The Where is lazy, so each peek runs just before its own update
                    // is handled.
                    Logger.Log(Level.Debug, "IndexOutboundCallInElasticsearch: FromName[{0}], FromAddress[{1}], ToName[{2}], ToAddress[{3}]",
                        voiceOutboundUpdate.FromName,
                        voiceOutboundUpdate.FromAddress,
                        voiceOutboundUpdate.ToName,
                        voiceOutboundUpdate.ToAddress);

                    // Without a configured agent, the call cannot be attributed, so it is skipped.
                    Agent agent = mConfiguration.GetAgentById(voiceOutboundUpdate.AgentId);
                    if (agent == null)
                    {
                        Logger.Log(Level.Error, "Could not identify agent matching {0}: the outbound call for conversation Id {1} will not be indexed (StatisticsService::IndexOutboundCallInElasticsearch)",
                                   voiceOutboundUpdate.AgentId, voiceOutboundUpdate.ConversationId);
                        continue;
                    }

                    // A FromAddress equal to ToName marks the first leg of an outbound call. It is
                    // skipped, and indexing waits for the second leg.
                    if (voiceOutboundUpdate.FromAddress == voiceOutboundUpdate.ToName)
                    {
                        // FetchMap: this is the first half of the outbound call; nothing to index yet
                        Logger.Log(Level.Debug, "Ignoring adding the entry into elastic as this is the first step in an outbound call for SIP [{0}]", voiceOutboundUpdate.ToName);
                        continue;
                    }

                    // Get raw FromAddres that was stored when to initiate an outbound call
                    // In CLIP mode this value (From) is common for all participants of a contact center, hence we make it unique by using the agent's Line URI
                    string fromName = voiceOutboundUpdate.FromName;
                    string fromAddress = voiceOutboundUpdate.FromAddress;

                    // The agent's line URI is appended only on outbound calls, and only when it is
                    // set and differs from the from address. For example, "Sales" and "sip:a" with
                    // agent Smith John and line "sip:b" become "Sales - [Smith,John]" and "sip:a -
                    // [sip:b]".
                    if (voiceOutboundUpdate.ConversationDirection == ConversationDirection.Outbound)
                    {
                        var agentDevice = mEntityCache.GetDevice<Agent>(voiceOutboundUpdate.AgentId);
                        if (agentDevice != null)
                        {
                            var lineURI = agentDevice.GetEmployee().LineURI;
                            if (!lineURI.IsNullOrEmpty() && lineURI != fromAddress)
                            {
                                fromName = $"{fromName} - [{voiceOutboundUpdate.AgentLastName},{voiceOutboundUpdate.AgentFirstName}]";
                                fromAddress = $"{fromAddress} - [{lineURI}]";
                                Logger.Log(Level.Debug, "CLIP is being used added agent name and reporting to FromName and FromAddress [{0}]- [{1}]", fromName, fromAddress);
                            }
                        }
                    }

                    OutboundCallInfo outboundCallInfo = null;
                    // The pending entry is keyed by the undecorated FromAddress. TryRemove takes
                    // it out, so each pending entry is used by only one update, and
                    // isAnOutboundCall is true only when this update removed it.
                    bool isAnOutboundCall = OutboundCalls.ContainsKey(voiceOutboundUpdate.FromAddress) && OutboundCalls.TryRemove(voiceOutboundUpdate.FromAddress, out outboundCallInfo);

                    if (outboundCallInfo != null)
                    {
                        // This string is built only for the debug log below and has no effect on
                        // indexing.
                        string infoCM = $@"OutboundCallInfo To:[{outboundCallInfo.To}] ConversationId:[{outboundCallInfo.ConversationId}] Agent:[{(outboundCallInfo.Agent == null ? "null" : outboundCallInfo.Agent.Name)}] Employee:[{(outboundCallInfo.Employee == null ? "null" : outboundCallInfo.Employee.Name)}]";
                        Logger.Log(Level.Debug, "IndexOutboundCallInElasticsearch:outboundCallInfo contact found [{0}] Info [{1}]",
                            outboundCallInfo.Contacts != null,
                            infoCM);
                    }

                    // FetchMap: This is the second part of the outbound call; index here
                    string otherPartyPhoneNumber = GetRawPhoneNumber(voiceOutboundUpdate);
                    // The enterprise device is fetched with a null key, and its
                    // DisableLdapSearching setting is passed on to the helper.
                    Enterprise enterprise = mEntityCache.GetDevice<Enterprise>(null);

                    OmniChannelHelper helper = new OmniChannelHelper(
                        conversationId: voiceOutboundUpdate.ConversationId,
                        siteKey: agent.SiteRefId,
                        email: string.Empty,
                        phone: otherPartyPhoneNumber,
                        mobilePhone: string.Empty,
                        name: voiceOutboundUpdate.ToName,
                        mSearch,
                        mContactIndexController,
                        mIsMultiTenant,
                        enterprise.DisableLdapSearching);

                    DirectoryEntryModel directoryEntry = null;
                    ContactSearchResultItem contactSearchResult = null;
                    // Forced creation holds when no pending entry was taken, or when the taken
                    // entry already carries contacts. A pending entry with null Contacts therefore
                    // gives false.
                    bool indexForceContactCreation = !isAnOutboundCall || outboundCallInfo.Contacts != null;
                    var contactFoundInMonitoredDirectory = helper.CanContactWithPhoneBeIndexedAsExternalContact(
                        mConfiguration, voiceOutboundUpdate.MediaServerId, indexForceContactCreation,
                        ref directoryEntry, ref contactSearchResult);

                    // When the number cannot be indexed as an external contact, the call counts as
                    // internal, and neither the call nor a case is indexed.
                    if (!contactFoundInMonitoredDirectory)
                    {
                        Logger.Log(this, Level.Debug, "Not indexing internal outbound voice call or case from {0} to {1} (agent name: {2})",
                            voiceOutboundUpdate.FromAddress, voiceOutboundUpdate.ToAddress, agent.Name);
                        continue;
                    }

                    // A suffix match in either direction counts. For example, a pending To of
                    // "9001234" and a ToAddress of "1234" match.
                    bool sipAddressMatches = isAnOutboundCall && (outboundCallInfo.To.EndsWith(voiceOutboundUpdate.ToAddress) || voiceOutboundUpdate.ToAddress.EndsWith(outboundCallInfo.To));
                    var toAddressMatches = false;
                    // As a fallback, the pending To is formatted with the soft dialing rules of
                    // this update's media server and compared exactly. If no media server has that
                    // id, the result stays false.
                    if (isAnOutboundCall && !sipAddressMatches)
                    {
                        var list = mConfiguration.MediaServers.Query<IEnumerable<MediaServerBase>>(mediaServerList =>
                        {
                            return mediaServerList.Where(mediaServer => mediaServer.ID == voiceOutboundUpdate.MediaServerId);
                        }).ToList();
                        if (list.Any())
                        {
                            var mediaServer = list.First();
                            toAddressMatches = FormatPhoneNumberUsingSoftDialingRules(outboundCallInfo.To, mediaServer) == voiceOutboundUpdate.ToAddress;
                        }
                    }

                    // A matched pending call is indexed with that entry's employee, agent, case id
                    // and original To, rather than the current agent and the raw number.
                    if (sipAddressMatches || toAddressMatches)
                    {
                        // The contact is upserted only when the pending entry has none. Result
                        // blocks until the upsert completes.
                        if (outboundCallInfo.Contacts == null)
                        {
                            var upsertedContact = helper.UpsertContactHavingPhone(mConfiguration, indexForceContactCreation).Result;
                            outboundCallInfo.Contacts = new List<LightDirectoryEntryModel>()
                            {
                                new LightDirectoryEntryModel()
                                {
                                    Id = upsertedContact.Id,
                                    Name = upsertedContact.Name,
                                    Email = upsertedContact.Email,
                                    Phone = upsertedContact.Phone,
                                    MobilePhone = upsertedContact.MobilePhone,
                                }
                            };
                        }

                        // A contact found by the search replaces any contacts set just above or
                        // stored with the pending entry.
                        if (contactSearchResult != null)
                        {
                            // Set case participant to the one found in DB
                            outboundCallInfo.Contacts = new List<LightDirectoryEntryModel>()
                            {
                                new LightDirectoryEntryModel()
                                {
                                    Id = contactSearchResult.Id,
                                    Name = contactSearchResult.Name,
                                    Email = contactSearchResult.Email,
                                    Phone = contactSearchResult.Phone,
                                    MobilePhone = contactSearchResult.MobilePhone,
                                    Extension = contactSearchResult.Extension
                                }
                            };
                        }

                        mVoiceService.IndexOutboundCallAndCaseInElasticsearch(outboundCallInfo.Employee, outboundCallInfo.Agent,
                            voiceOutboundUpdate.ConversationId, directoryEntry, new ConversationRequestModel
                            {
                                Case = outboundCallInfo.CaseId,
                                From = fromAddress,
                                FromName = fromName,
                                To = outboundCallInfo.To,
                                LightDirectoryEntryModels = outboundCallInfo.Contacts,
                            }
                        );
                    }
                    else
                    {
                        // When there is no matched pending entry, the call is indexed under the
                        // current agent's employee with an empty case and the raw number.
                        // Exceptions here are logged, and the loop goes on to the next update.
                        try
                        {
                            // A contact is upserted only when no directory entry was found;
                            // otherwise the directory entry alone identifies the other party and
                            // no contact list is sent.
                            ElasticsearchContact elasticsearchContact = directoryEntry == null ? helper.UpsertContactHavingPhone(mConfiguration, indexForceContactCreation).Result : null;
                            Employee agentEmployee = mConfiguration.GetEmployeeById(agent.EmployeeRefId);
                            mVoiceService.IndexOutboundCallAndCaseInElasticsearch(agentEmployee,
                                agent,
                                voiceOutboundUpdate.ConversationId,
                                directoryEntry,
                                new ConversationRequestModel
                                {
                                    Case = string.Empty,
                                    From = fromAddress,
                                    FromName = fromName,
                                    To = otherPartyPhoneNumber,
                                    LightDirectoryEntryModels = elasticsearchContact == null ? null : new List<LightDirectoryEntryModel>()
                                    {
                                        new LightDirectoryEntryModel()
                                        {
                                            Id = elasticsearchContact.Id,
                                            Name = elasticsearchContact.Name,
                                            Email = elasticsearchContact.Email,
                                            Phone = elasticsearchContact.Phone,
                                            MobilePhone = elasticsearchContact.MobilePhone
                                        }
                                    }
                                });
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }
    }
}
