/*
 * Handles real-time change batches for agents, extensions and ACD conversations in this part of
 * StatisticsService. Agent and extension changes are each turned into a model and pushed to
 * SignalR clients of the matching hub, addressed by the model's Id, with a per-event performance
 * counter raised. ACD conversation batches are split into upserts and deletes. Qualifying outbound
 * voice offers are indexed in Elasticsearch, upserts go through voice-first SignalR and upsert
 * handling, and deletes notify employee hub clients per agent and update Elasticsearch for removed
 * voice conversations. Whether that Elasticsearch work runs inline or is queued on mEventProcessor
 * is chosen by AcdConvAsyncElasticUpdateEnabled. Helper methods fill caller-supplied dictionaries
 * that map conversation ids to indexed ids and folders, and the upserted-voice update reads those
 * dictionaries by indexer.
 */
using ConversationState = jaltaRen.Application.Data.RealTime.Statistics.ConversationState;
using Token = jaltaRen.Framework.Common.Logging.Token;
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;
using ChangeType = Ccmwa.Infrastructure.ChangeType;
using Elderix.RenvoVik.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Controllers;
using Nest;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Monitoring;
using RealTime = jaltaRen.Application.Data.RealTime.Statistics;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using FolderNames = jaltaRen.Storage.Common.Models.FolderNames;
using VoicePropertyName = jaltaRen.MCC.Server.Common.Models.VoicePropertyName;
using Elderix.RenvoVik.Models;
using jaltaRen.Application.Data.RealTime;

namespace Elderix.RenvoVik.Services
{
  /// <summary>
  /// contains logic for managing the state of the acd, trunks, and extensions overall
  /// </summary>
  public partial class StatisticsService : IStatistics
  {
    #region Member functions
    /// <summary>
    /// Sends each agent change on its own. A failing counter increment is logged and caught inside
    /// the loop, so it does not stop the remaining agents in the batch from being sent.
    /// </summary>
    private void OnAgentStateChanged(IEnumerable<ItemChangedEventArgs<AgentState>> args)
    {
      foreach (var agentState in args)
      {
        // The model's Id is what selects the device group the change is sent to.
        var agentStateModel = agentState.Item.ToModel(mEntityCache);

        // The hub group is cast to dynamic, so the client method onAgentStateChanged is resolved
        // by name at run time.
        mSignalRGroupService.SendToClients<AgentState, Hubs.AgentHub>(
          sendToClientAction: group => ((dynamic)group)
            .onAgentStateChanged(agentStateModel),
          deviceId: agentStateModel.Id.ToString());
        try
        {
          PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.AgentStateChangeSignalREventsPerSecond);
        }
        catch (System.Exception e)
        {
          Logger.Log(Level.Exception, new Token("RenvoVikDebug"), "{0}", e);
        }
      }
    }

    /// <summary>
    /// Follows the same send-then-count pattern as agent changes, but the model conversion takes no
    /// entity cache.
    /// </summary>
    private void OnExtensionStateChanged(IEnumerable<ItemChangedEventArgs<ExtensionState>> args)
    {
      foreach (var extensionState in args)
      {
        var statisticsExtension = extensionState.Item.ToModel();

        mSignalRGroupService.SendToClients<ExtensionState, Hubs.ExtensionHub>(
          sendToClientAction: group => ((dynamic)group)
            .onExtensionStateChanged(statisticsExtension),
          deviceId: statisticsExtension.Id.ToString());
        try
        {
          PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.ExtensionStateChangeSignalREventsPerSecond);
        }
        catch (System.Exception e)
        {
          Logger.Log(Level.Exception, new Token("RenvoVikDebug"), "{0}", e);
        }
      }
    }


    /// <summary>
    /// MediaSpecificInfo is recomputed for every conversation, even one whose id is already
    /// indexed. The ContainsKey guard keeps a repeated id from making Add throw on a duplicate key.
    /// Only ACD and ACDQueue node types get a lookup and a folder entry. Every other type maps the
    /// id to itself and adds no folder.
    /// </summary>
    private void SetIndexedConversationIdsAndFolders(IEnumerable<QueuedConversation> distinctQueuedConversations, IDictionary<string, string> indexedConversationIds, IDictionary<string, string> indexedConversationFolders)
    {
      distinctQueuedConversations.ForEach((distinctQueuedConversation) =>
      {
        distinctQueuedConversation.MediaSpecificInfo = CreateMediaSpecificInfo(distinctQueuedConversation);
        if (!indexedConversationIds.ContainsKey(distinctQueuedConversation.ConversationId))
        {
          switch (distinctQueuedConversation.MediaServerType)
          {
            // voice alerting, voice connected
            case NodeTypes.ACD:
            case NodeTypes.ACDQueue:
              string conversationFolderName;
              string consultationConversationState; 
              string consultationConversationId;

              // Searches back at most the configured number of months. The consultation state and
              // id outputs are not used here.
              var indexedId = this.FindIndexedVoiceConversationId(distinctQueuedConversation.ConversationId, distinctQueuedConversation.SupplementalDetails, distinctQueuedConversation.MediaServerType, out conversationFolderName, out consultationConversationState, out consultationConversationId, Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek);

              indexedConversationIds.Add(distinctQueuedConversation.ConversationId, indexedId);
              // A folder is recorded only for ACD and ACDQueue conversations. Any conversation
              // later passed to UpdateElasticsearchForDistinctUpsertedVoiceConversations must have
              // gone through this branch, or its folder lookup throws KeyNotFoundException.
              indexedConversationFolders.Add(distinctQueuedConversation.ConversationId, conversationFolderName);
              break;
            // digital alerting, digital connected
            default:
              indexedConversationIds.Add(distinctQueuedConversation.ConversationId, distinctQueuedConversation.ConversationId);
              break;
          }

        }
      });
    }

    /// <summary>
    /// Decides, per upserted voice conversation, whether to run
    /// UpdateVoiceConversationIfTransferredOrRequeued. Three flags (queued, supervised transfer
    /// cancelled, already handled) suppress that update, and a requeued call hung up while ringing
    /// is moved to Handled here instead.
    /// </summary>
    private void UpdateElasticsearchForDistinctUpsertedVoiceConversations(List<QueuedConversation> distinctUpsertedVoiceConversations, IDictionary<string, string> indexedConversationIds, IDictionary<string, string> indexedConversationFolders)
    {
      distinctUpsertedVoiceConversations.ForEach((upsertedVoiceConversation) =>
      {
        // Both dictionary indexers require the id to be present already; a missing key throws
        // rather than skipping.
        string elasticId = indexedConversationIds[upsertedVoiceConversation.ConversationId];
        string conversationFolderName = indexedConversationFolders[upsertedVoiceConversation.ConversationId];
        var supplementalDetails = upsertedVoiceConversation.SupplementalDetails;
        // An empty indexed id means no indexed voice record was found, so the conversation is left
        // untouched.
        if (!string.IsNullOrEmpty(elasticId))
        {
          bool isQueued                        = false;
          bool isSupervisedTransferCancelled   = false;
          bool isAlreadyHandled                = false;

          // If requeued, we don't want to do any update for the old call (previous queue)
          // The indexed voice ID will reference the call queued to the new queue, so if we try to update, we will update that call
          // in that case the conv info will point to the old queue event, and the update will set the info back to the old queue!!
          // so we avoid doing that and return, the new queue will take care of updating the voice conv
          Logger.Log(Level.Fine, "ElasticUpdate - UpdateElasticsearchForDistinctUpsertedVoiceConversations - ID: [{0}] - Folder: [{1}] - State: [{2}]", upsertedVoiceConversation.ConversationId.ToString(), conversationFolderName.ToString(), upsertedVoiceConversation.ConversationState.ToString());
          // The folder checks run only when a non-blank TransferInitiator is present. Without it
          // all flags stay false and the final update always runs.
          if (supplementalDetails.ContainsKey("TransferInitiator"))
          {
            // The supplemental detail value is a pair, and its Second member holds the initiator.
            string transferInitiator = supplementalDetails["TransferInitiator"].Second;
            if (!string.IsNullOrWhiteSpace(transferInitiator))
            {
              Logger.Log(Level.Fine, "ElasticUpdate - UpdateElasticsearchForDistinctUpsertedVoiceConversations - ID: [{0}] - Folder: [{1}] - TransInit: [{2}] - PartCount: [{3}]", upsertedVoiceConversation.ConversationId.ToString(), conversationFolderName.ToString(), transferInitiator, GetCallParticipantsCount(supplementalDetails));
              // As the query filters out folders for qeued and handled, we don't expect this case to occur
              if (conversationFolderName == FolderNames.Queued.ToString())
              {
                isQueued                          = true;
              }
              //There is no need to do anything as the state is the same
              else if (conversationFolderName == FolderNames.Connected.ToString() && GetCallParticipantsCount(supplementalDetails) == 1)
              {
                Logger.Log(this, Level.Fine, "The supervised transfer for call Id {0} was cancelled by the customer (hang up) - transfer initiator [{1}], queue reporting [{2}]", elasticId, transferInitiator, upsertedVoiceConversation.QueueReporting);
                isSupervisedTransferCancelled     = true;
              }
              // As the query filters out folders for qeued and handled, we don't expect this case to occur
              else if (conversationFolderName == FolderNames.Handled.ToString() && GetCallParticipantsCount(supplementalDetails) == 1)
              {
                Logger.Log(this, Level.Fine, "Call Id {0} was already handled - transfer initiator [{1}], queue reporting [{2}]", elasticId, transferInitiator, upsertedVoiceConversation.QueueReporting);
                isAlreadyHandled                  = true;
              }
              else if (conversationFolderName == FolderNames.Ringing.ToString() && GetCallParticipantsCount(supplementalDetails) == 1 && upsertedVoiceConversation.ConversationState == jaltaRen.CallControl.Events.CallState.Destroyed)
              {
                //This is a case where the call was requeued, but the requeued call was cancelled by the customer (hang up)
                //In this case we change folder to handled and we set the case state to "WaitingForCustomer"  (only if it is not followup required or solved)

                UpdateVoiceConversation(elasticId, FolderNames.Handled, null, false);

                // These case and case-type properties are read so they can be handed back to
                // UpdateCaseProperties unchanged apart from the state.
                var voiceProperties = ReadVoiceConversationProperties(elasticId, new List<VoicePropertyName> {VoicePropertyName.Case, VoicePropertyName.CaseRevisionId, VoicePropertyName.CaseRevisionMasterId, VoicePropertyName.CaseTypeId, VoicePropertyName.CaseTypeRevisionId, VoicePropertyName.CaseTypeRevisionMasterId, VoicePropertyName.CaseTypeName, VoicePropertyName.CaseSubject});

                var caseId = voiceProperties[VoicePropertyName.Case];
                var caseCurentState = ReadCaseState(caseId, elasticId);
                // The case state is compared as a string. A case already moved to FollowUpRequired
                // or Resolved keeps that state.
                var wasSetInBetween = caseCurentState == CaseState.FollowUpRequired.ToString() || caseCurentState == CaseState.Resolved.ToString();

                if (!wasSetInBetween)
                {
                  UpdateCaseProperties(caseId, voiceProperties, elasticId, CaseState.WaitingForCustomer, true);
                }

                // When the case state was not changed, the format string stops after the
                // conversation id and the caseId argument is simply not shown.
                Logger.Log(Level.Fine, "Folder set from '{0}' to 'Handled' for requeued conversation Id {1} because the customer hanged up"
                                      + (!wasSetInBetween ? ". The state of its case (Id {2}) was set to 'WaitingForCustomer' " : ""), 
                  conversationFolderName, elasticId, caseId);

                // Marking the call as handled skips both the agent-cancel check below and the
                // final transfer or requeue update.
                isAlreadyHandled = true;
              }

              // With more than one participant and the call Talking or Destroyed, the agent is
              // treated as having cancelled the transfer. For example, a Connected folder, two
              // participants and state Talking sets the flag, and no update follows.
              if (!isSupervisedTransferCancelled && !isAlreadyHandled && GetCallParticipantsCount(supplementalDetails) > 1)
              {
                if (upsertedVoiceConversation.ConversationState == jaltaRen.CallControl.Events.CallState.Talking || upsertedVoiceConversation.ConversationState == jaltaRen.CallControl.Events.CallState.Destroyed)
                {
                  Logger.Log(this, Level.Fine, "The supervised transfer for call Id {0} was cancelled by the agent - transfer initiator [{1}], queue reporting [{2}]", elasticId, transferInitiator, upsertedVoiceConversation.QueueReporting);
                  isSupervisedTransferCancelled = true;
                }
              }
            }
          }

          // Reached either with no transfer initiator or with a transfer that matched none of the
          // cases above.
          if (!isSupervisedTransferCancelled && !isQueued && !isAlreadyHandled)
          {
            // The queue id is taken from the current conversation, so each conversation in a batch
            // is updated against its own queue.
            UpdateVoiceConversationIfTransferredOrRequeued(elasticId, upsertedVoiceConversation.QueueId);
          }
        }
      });
    }

    /// <summary>
    /// Unlike SetIndexedConversationIdsAndFolders, voice is detected through ToMediaType and no
    /// folder is stored. Non-voice ids map to themselves, and ids already present are not looked up
    /// again.
    /// </summary>
    private void SetIndexedConversationIds(IEnumerable<AcdConversation> distinctConversations, IDictionary<string, string> indexedConversationIds)
    {
      distinctConversations.ForEach((conversation) =>
      {
        if (!indexedConversationIds.ContainsKey(conversation.ConversationId))
        {
          indexedConversationIds.Add(conversation.ConversationId, (conversation.MediaServerType.ToMediaType() == MediaType.Voice) ? 
            this.FindIndexedVoiceConversationId(conversation.ConversationId, conversation.SupplementalDetails, conversation.MediaServerType, Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek) : conversation.ConversationId);
        }
      });
    }

    /// <summary>
    /// Processes one batch of ACD conversation changes. Outbound voice indexing comes first, then
    /// SignalR and upsert handling, then deletes grouped per agent.
    /// </summary>
    private void OnAcdConversationChanged(IEnumerable<ItemChangedEventArgs<AcdConversation>> args)
    {
      // The batch is enumerated several times, so it is materialised once unless it is already a
      // list.
      var conversations = args as IList<ItemChangedEventArgs<AcdConversation>> ?? args.ToList();
      // Any change type other than Delete counts as an upsert.
      var upsertedItems = conversations.Where(item => item.ChangeType != ChangeType.Delete).Select(item => item.Item).ToArray();
      var upsertedVoiceItems = upsertedItems.Where(upsertedItem => upsertedItem.MediaServerType.ToMediaType() == MediaType.Voice).ToArray();
      // upsertedVoiceItems filters the items, for event types that are not desired, such as weird events
      var upsertedVoiceItemsDistinctById = upsertedVoiceItems
        .Where(upsertedVoiceItem => upsertedVoiceItem.ConversationDirection == ConversationDirection.Outbound && upsertedVoiceItem.ConversationState == ConversationState.Offered && !upsertedVoiceItem.ToAddress.IsNullOrEmpty())
        .DistinctBy(upsertedVoiceItem => upsertedVoiceItem.ConversationId).ToList();

      // Keeps only offers that have no indexed global call id yet and whose ToAddress passes the
      // phone number check, so an already indexed call is not indexed twice.
      upsertedVoiceItemsDistinctById = upsertedVoiceItemsDistinctById
        .Where(item => item != null
          && string.IsNullOrEmpty(GetIndexedGlobalCallId(item, Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek))
          && DirectoryController.CheckValidPhoneNumbers(item.ToAddress))
        .ToList();

      if (upsertedVoiceItemsDistinctById.Any())
      {
        // Created with transfers (supervised/unssupervised)
        var conversationsForAcdCallIndexing = upsertedVoiceItemsDistinctById
          .Where(x => x.ConversationId.Length > 8);

        // When async updates are enabled, the indexing method and the conversations are queued on
        // the event processor. Otherwise indexing runs on this thread before SignalR is sent. Only
        // conversations whose id is longer than eight characters are passed on.
        if (Settings.Default.AcdConvAsyncElasticUpdateEnabled)
        {
          mEventProcessor.AddAcdIndexOutboundElasticOp(IndexOutboundCallInElasticsearch, conversationsForAcdCallIndexing);
        }
        else
        {
          IndexOutboundCallInElasticsearch(conversationsForAcdCallIndexing);
        }
      }

      // Handle voice conversations first, as they can update details for digital
      SendSignalRAndUpsertVoiceItems(upsertedItems, upsertedVoiceItems);

      // Deletes are handled after upserts, so clients receive a conversation's update before its
      // removal within one batch.
      var deletedItems = conversations.Where(item => item.ChangeType == ChangeType.Delete).Select(item => item.Item).ToArray();
      if (deletedItems.Any())
      {
        // Items are grouped by AgentId, so each agent's device group gets one
        // employeeConversationRemoved call listing all of its removed conversation ids.
        deletedItems.GroupBy(a => a.AgentId).ForEach(grouping =>
        {
          mSignalRGroupService.SendToClients<AcdConversation, Hubs.EmployeeHub>(group =>
          {
            // The ShouldLog check avoids building a list and logging each item when Trace is off.
            if (Logger.ShouldLog(Level.Trace))
            {
              grouping.ToList().ForEach((i) =>
              {
                Logger.Log(Level.Trace,
                  "Acd Conversation Id {0} removed (AgentId: {1}, State: {2}) (StatisticsService::OnAcdConversationChanged)",
                  i.ConversationId, grouping.Key, i.ConversationState);
              });
            }
            ((dynamic)group)
              .employeeConversationRemoved(grouping.ToList().Select(c => c.ConversationId));
          },
            deviceId: grouping.Key.ToString());

          // Update Elasticsearch for removed conversations
          var enforceDistinctByConversationIDAndState = grouping.ToList().Where(c => c.MediaServerType.ToMediaType() == MediaType.Voice).DistinctBy(c => c.ConversationId).ToList();

          // Only this agent's deleted voice conversations, one per conversation id, are sent to
          // the Elasticsearch update, either queued or inline in the same way as indexing.
          if (Settings.Default.AcdConvAsyncElasticUpdateEnabled)
          {
            mEventProcessor.AddAcdDeleteElasticOp(UpdateElasticsearchForDistinctDeletedVoiceConversations, enforceDistinctByConversationIDAndState);
          }
          else
          {
            UpdateElasticsearchForDistinctDeletedVoiceConversations(enforceDistinctByConversationIDAndState);
          }

        });
      }
    }
    #endregion Member functions
  }
}
