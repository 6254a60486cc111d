/*
 * Partial StatisticsService handlers that react to batches of real-time change events for queued
 * conversations, queue groups, queues and employees. Each handler turns an item into a client
 * model and pushes it over SignalR to the group named by the queue, queue group or employee id,
 * then bumps a performance counter whose failures are only logged at trace level. For queued
 * conversations, added or updated voice conversations are also written to Elasticsearch, and
 * deleted ones are handled the same way. Each of these steps either runs inline or is handed to
 * mEventProcessor, depending on Settings.Default.QueueConvAsyncElasticUpdateEnabled. The delete
 * path indexes voice transferees and treats voice calls still in the Queued state as abandoned,
 * which updates or deletes their case.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;
using ChangeType = Ccmwa.Infrastructure.ChangeType;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Elderix.RenvoVik.Hubs;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.CallControl.Events;
using jaltaRen.CallRecording.MIR;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using CallState = jaltaRen.CallControl.Events.CallState;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// The purpose of this service is to retrieve real-time statistics and push them to the client.
    /// </summary>
    public partial class StatisticsService : IStatistics, IDisposable
    {
        #region Conversation Queue Events

        /// <summary>
        /// Handles one batch in two passes: all non-delete changes are broadcast and upserted per
        /// queue, and then the delete changes are processed. The delete step is invoked or queued
        /// even when the batch holds no deletes.
        /// </summary>
        private void OnQueuedConversationChanged(IEnumerable<ItemChangedEventArgs<jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation>> args)
        {
            // Reuses the argument when it is already a list, so a lazy sequence is enumerated only
            // once across the two Where passes.
            var list = args as IList<ItemChangedEventArgs<jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation>> ?? args.ToList();

            // Adds and updates are treated alike; any change type other than Delete counts as an
            // upsert.
            var add = list.Where(item => item.ChangeType != ChangeType.Delete).Select(item => item.Item).ToList();

            if (add.Any())
            {
                // ------ add and update SignalR ------
                foreach (var queue in add.GroupBy(queue => queue.QueueId))
                {
                    var queueId = queue.Key;

                    // Only the lookup dictionaries are built from the de-duplicated list. The
                    // broadcast below uses the full group, so a conversation repeated in the batch
                    // is sent once per occurrence.
                    var distinctQueue = queue.DistinctBy(c => c.ConversationId).ToList();
                    var indexedConversationIds = new Dictionary<string, string>();
                    var conversationIdToCaseFolder = new Dictionary<string, string>();
                    // Both dictionaries start empty and are filled for the distinct conversations.
                    // The voice branch below reads indexedConversationIds with the indexer, so a
                    // voice conversation with no entry would throw KeyNotFoundException.
                    SetIndexedConversationIdsAndFolders(distinctQueue, indexedConversationIds, conversationIdToCaseFolder);

                    // Sends every conversation in this queue group as one array in one message,
                    // addressed to the SignalR group named by the queue id string.
                    mSignalRGroupService.SendToClients<jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation, QueueHub>(
                        group => group.queueConversationChanged(queue
                            .Select(conversation =>
                            {
                                // Voice conversations are modelled with the voice index controller
                                // and their indexed id, while other media use the message index
                                // controller with both ids null.
                                if (conversation.MediaServerType.ToMediaType() == MediaType.Voice)
                                {
                                    return conversation.ToModel(false, mEntityCache, mVoiceIndexController, indexedConversationIds[conversation.ConversationId]);
                                }
                                else
                                {
                                    return conversation.ToModel(false, mEntityCache, mMessageIndexController, null, null);
                                }
                            })
                            .ToArray()
                        ), queueId.ToString());

                    // Message received by website client for change notification
                    try
                    {
                        // Counter failures are caught and traced so that telemetry cannot stop the
                        // broadcast or the Elasticsearch update that follows.
                        PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.QueuedConversationChangedSignalREventsPerSecond);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Trace, new Token("RenvoVikDebug"), "{0}", ex);
                    }

                    // Only structural changes to voice-based queued calls require redrawing cards, so update elasticsearch.
                    var queuedVoiceConversations = queue
                        .Where(queuedConversation => queuedConversation.MediaServerType.ToMediaType() == MediaType.Voice)
                        .ToList();

                    // In async mode the same list and dictionaries are queued on mEventProcessor;
                    // otherwise the upsert finishes for this queue before the next queue group is
                    // broadcast.
                    if (Settings.Default.QueueConvAsyncElasticUpdateEnabled)
                    {
                        mEventProcessor.AddQueueConvUpdateElasticOp(
                            UpdateElasticsearchForDistinctUpsertedVoiceConversations,
                            queuedVoiceConversations,
                            indexedConversationIds,
                            conversationIdToCaseFolder);
                    }
                    else
                    {
                        UpdateElasticsearchForDistinctUpsertedVoiceConversations(
                            queuedVoiceConversations,
                            indexedConversationIds,
                            conversationIdToCaseFolder);
                    }
                }
            }

            // Deletes are collected from the same list and handled after all upserts, so within
            // one batch removals always come after additions.
            var delete = list.Where(queuedConversation => queuedConversation.ChangeType == ChangeType.Delete).Select(item => item.Item).ToList();

            // Same inline-or-queued choice as for upserts; the callee itself does nothing when the
            // list is empty.
            if (Settings.Default.QueueConvAsyncElasticUpdateEnabled)
            {
                mEventProcessor.AddQueuedDeleteElasticOp(UpdateElasticsearchForDistinctDeletedQueuedVoiceConversations, delete);
            }
            else
            {
                UpdateElasticsearchForDistinctDeletedQueuedVoiceConversations(delete);
            }
        }

        /// <summary>
        /// For each queue among the deleted items, tells clients which conversation ids left the
        /// queue. It then indexes voice transferees redirected elsewhere and closes out voice calls
        /// that were still Queued, which are treated as abandoned.
        /// </summary>
        private void UpdateElasticsearchForDistinctDeletedQueuedVoiceConversations(List<jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation> deletedItems)
        {
            if (deletedItems.Any())
            {
                // ------ remove and update SignalR ------
                foreach (var queue in deletedItems.GroupBy(queue => queue.QueueId))
                {
                    var queueId = queue.Key;

                    // queueBase may be null for an unknown queue. It is checked only in the
                    // transferee loop; the removal broadcast and the abandonment handling run
                    // either way.
                    var queueBase = mConfiguration.GetQueue(queueId);
                    var conversationIds = queue.Select(c => c.ConversationId);
                    mSignalRGroupService.SendToClients<jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation, QueueHub>(group => group.queueConversationRemoved(conversationIds),
                        queueId.ToString());

                    // Message received by website client for change notification
                    try
                    {
                        PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.QueuedConversationRemovedSignalREventsPerSecond);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Trace, new Token("RenvoVikDebug"), "{0}", ex);
                    }

                    // Take care of a transferee to a queue
                    string redirectToDestination = string.Empty;
                    // Where is evaluated lazily, so the ref write to redirectToDestination for an
                    // item happens just before the loop body runs for that same item. The body
                    // therefore sees that item's destination.
                    foreach (var redirectTo in queue.Where(c => c.MediaServerType.ToMediaType() == MediaType.Voice &&
                                                                IsPathRedirectTo(c.SupplementalDetails, ref redirectToDestination)))
                    {
                        // With no queue configuration, transferees cannot be indexed. The break
                        // logs once and skips the remaining transferees of this queue.
                        if (queueBase == null)
                        {
                            Logger.Log(Level.Trace, "Could not identify queue: the transferee {0} will not be indexed (StatisticsService::OnQueuedConversationChanged)", redirectTo.ToAddress);
                            break;
                        }
                        else
                        {
                            IndexTransferee(redirectTo.ConversationId, queueBase, redirectToDestination, redirectTo.MediaServerId);
                        }
                    }

                    // Take care of a queued call abandonment
                    foreach (var queuedCall in queue.Where(c => c.MediaServerType.ToMediaType() == MediaType.Voice &&
                                                                c.ConversationState == CallState.Queued))
                    {
                        // The settings value limits how many months back the search for the
                        // matching indexed voice conversation goes.
                        string conversationId = FindIndexedVoiceConversationId(
                            queuedCall.ConversationId,
                            queuedCall.SupplementalDetails,
                            queuedCall.MediaServerType,
                            Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek);
                        // Without an indexed match, neither the voice record nor the case can be
                        // updated, so only an error is logged.
                        if (string.IsNullOrWhiteSpace(conversationId))
                        {
                            Logger.Log(Level.Error,
                                "Call was abandoned but we couldn't find an indexed conversation matching {0}, so we can't update the voice or case records in Elasticsearch (StatisticsService::OnQueuedConversationChanged)",
                                queuedCall.ConversationId);
                        }
                        else
                        {
                            Logger.Log(Level.Info, "Call {0} was abandoned (StatisticsService::OnQueuedConversationChanged)",
                                conversationId);
                            // The indexed voice record is moved to the Bad folder before its
                            // properties are read for the case update.
                            UpdateVoiceConversation(conversationId, FolderNames.Bad, null, false);
                            var properties = ReadVoiceConversationProperties(
                                conversationId,
                                new List<VoicePropertyName>
                                {
                                    VoicePropertyName.Case,
                                    VoicePropertyName.CaseAddressedByQueueId,
                                    VoicePropertyName.CaseLastRoutedQueueId,
                                    VoicePropertyName.CaseLastQueuedDateTime,
                                    VoicePropertyName.FirstRoutedQueueId,
                                    VoicePropertyName.FirstQueuedDateTime,
                                    VoicePropertyName.CaseForwardedToEmail,
                                    VoicePropertyName.StoreAndForwardReason
                                });
                            // The case id comes from the property dictionary just read, using the
                            // Case key requested above.
                            var caseId = properties[VoicePropertyName.Case];
                            // If this was the case's last routed, non-junked conversation, the
                            // case is deleted and its id is cleared from the voice record.
                            // Otherwise the case is set to WaitingForCustomer, and the final
                            // argument is false only when the case currently reads
                            // FollowUpRequired.
                            if (!AreThereAnyOtherRoutedAndNotJunkedCaseConversations(caseId, conversationId))
                            {
                                Logger.Log(Level.Info, "Case {0} was removed for indexed conversation Id {1} (StatisticsService::OnQueuedConversationChanged)", caseId, conversationId);
                                DeleteCase(caseId, conversationId);
                                RemoveCaseIdFromVoiceConversation(conversationId);
                            }
                            else
                            {
                                UpdateCaseProperties(
                                    caseId,
                                    properties,
                                    conversationId, CaseState.WaitingForCustomer,
                                    (ReadCaseState(caseId, conversationId) != CaseState.FollowUpRequired.ToString()));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts the non-empty '|'-separated entries in the Second value of "CallParticipants".
        /// For example, "a|b||c" gives 3, and a missing key gives 0.
        /// </summary>
        private static int GetCallParticipantsCount(IDictionary<string, MatchedPair<string>> supplementalDetails)
        {
            if (!supplementalDetails.ContainsKey("CallParticipants"))
            {
                return 0;
            }
            return supplementalDetails["CallParticipants"].Second.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        /// <summary>
        /// Builds a pipe-joined command string only for conversations on a NodeTypes.MediaServer
        /// whose device is found in mEntityCache. For example, NodeID 5, dialable 1000 and call 42
        /// give "MitaiVoiceCommand|5|1000|42"; any other case returns an empty string.
        /// </summary>
        private string CreateMediaSpecificInfo(jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation queuedConversation)
        {
            if (queuedConversation.MediaServerType == NodeTypes.MediaServer)
            {
                var mediaServer = mEntityCache.GetDevice<MediaServerBase>(queuedConversation.MediaServerId);
                if (mediaServer == null)
                {
                    return string.Empty;
                }
                //MitaiVoiceCommand|MediaServerName|VoiceDN|MitaiCallId
                var sb = new StringBuilder("MitaiVoiceCommand");
                sb.Append("|").Append(mediaServer.NodeID);
                sb.Append("|").Append(queuedConversation.QueueDialable);
                sb.Append("|").Append(queuedConversation.CallID);
                return sb.ToString();
            }
            return string.Empty;

        }

        #endregion Conversation Queue Events

        #region Queue Group State Events

        /// <summary>
        /// Each queue group state is sent by itself to the group named by its QueueGroupId.
        /// ChangeType is not checked, so deletes are broadcast like updates.
        /// </summary>
        private void OnQueueGroupStateChanged(IEnumerable<ItemChangedEventArgs<jaltaRen.Application.Data.RealTime.Statistics.QueueGroupState>> args)
        {
            foreach (var arg in args)
            {
                var queueGroupId = arg.Item.QueueGroupId;

                mSignalRGroupService.SendToClients<jaltaRen.Application.Data.RealTime.Statistics.QueueGroupState, QueueHub>(
                    group => group.queueGroupStateChanged(arg.Item.ToModel()), queueGroupId.ToString());

                // Message received by website client for change notification
                try
                {
                    PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.QueueGroupStateChangeSignalREventsPerSecond);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Trace, new Token("RenvoVikDebug"), "{0}", ex);
                }
            }
        }

        #endregion Queue Group State Events

        #region Queue State Events

        /// <summary>
        /// Each queue state is converted with mEntityCache and sent to its queue's group one item
        /// at a time. Deletes are not filtered out here either.
        /// </summary>
        private void OnQueueStateChanged(IEnumerable<ItemChangedEventArgs<jaltaRen.Application.Data.RealTime.Statistics.QueueState>> args)
        {
            foreach (var arg in args)
            {
                var queueState = arg.Item.ToModel(mEntityCache);

                mSignalRGroupService.SendToClients<jaltaRen.Application.Data.RealTime.Statistics.QueueState, QueueHub>(
                    group => group.queueStateChanged(queueState), arg.Item.QueueId.ToString());

                // Message received by website client for change notification
                try
                {
                    PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.QueueStateChangeSignalREventsPerSecond);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Trace, new Token("RenvoVikDebug"), "{0}", ex);
                }
            }
        }

        #endregion Queue State Events

        #region Employee State Events

        /// <summary>
        /// Only non-delete changes are broadcast; the query is lazy and is enumerated once by the
        /// loop.
        /// </summary>
        private void OnEmployeeStateChanged(IEnumerable<ItemChangedEventArgs<jaltaRen.Application.Data.RealTime.Statistics.EmployeeState>> args)
        {
            var nonDeleteArgs = from arg in args
                                where arg.ChangeType != ChangeType.Delete
                                select arg;

            foreach (var arg in nonDeleteArgs)
            {
                var employeeId = arg.Item.EmployeeId;

                // don't send the message if the employee has been deleted but the state service is still
                // publishing an event for it.
                var employee = mEntityCache.GetDevice<Employee>(employeeId);
                // Skipping employees missing from mEntityCache avoids sending state for an
                // employee already deleted from configuration.
                if (employee == null)
                    continue;

                var employeeState = arg.Item.ToModel(mEntityCache);
                // The presence from ToModel is replaced with the value from GetPresenceForEmployee
                // before the model is sent.
                employeeState.Presence = GetPresenceForEmployee(employeeId);

                mSignalRGroupService.SendToClients<jaltaRen.Application.Data.RealTime.Statistics.EmployeeState, EmployeeHub>(
                   group => group.employeeStateChanged(employeeState), employeeId.ToString());

                // Message received by website client for change notification
                try
                {
                    PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.EmployeeStateChangeSignalREventsPerSecond);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Trace, new Token("RenvoVikDebug"), "{0}", ex);
                }
            }
        }

        #endregion Employee State Events
    }
}
