/*
 * Reconciles conversations that the search index marks as in-queue against the router's own
 * records, and moves any the router does not know to the system inbox.
 * AuditElasticInqueueConversations compares search results with the router database or in-memory
 * snapshot and with the conversation manager, and updates each orphan in the index. If any of
 * those orphans are chat or SMS, it sets a flag that the next AuditElasticChatSMSConversations
 * call consumes. That call finds system-inbox chat/SMS conversations with no database record and
 * hands them to a logged-in media server bot to run their inbound workflow. Each audit has a busy
 * flag, and the in-queue audit also has a last-run timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Threading.Tasks;
using Elderix.Routing.Common.WorkflowExtensions;
using System.Reactive;
using Elderix.Routing.Acd.DeviceMgr;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using Elderix.Routing.Common;
using jaltaRen.Server.Messaging.Diagnostics;
using MassTransit;
using jaltaRen.Server.Messaging.Configuration;
using System.IO;
using Elderix.Routing.Common.Ccmwa;
using jaltaRen.Framework.Common.Security;
using Elderix.Routing.Common.Logging;
using jaltaRen.Monitoring.Client;
using Elderix.Routing.Common.Providers;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using WorkflowType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter : IConversationRouter, 
        IConversationRouterDiagnostics, IMediaProvider, IObserver<ConnectedEventArgs>, IObserver<DisconnectedEventArgs>,
        Consumes<OfferToAgentAck>.All,
        Consumes<OfferToAgentNack>.All,
        Consumes<AgentAcceptedWorkItem>.All,
        Consumes<AgentPickRequest>.All,
        Consumes<WorkItemTransferredExternally>.All,
        Consumes<AgentStateRequest>.Context,
        Consumes<AgentGroupStateRequest>.Context,
        Consumes<QueueStateRequest>.Context,
        Consumes<ConversationStateRequest>.Context,
        Consumes<AllConversationsRequest>.Context,
        Consumes<ConversationCountRequest>.Context,
        Consumes<QueueListRequest>.Context,
        Consumes<MassTransitStateRequest>.Context,
        Consumes<AuditConversationRequest>.Context,
        Consumes<PerformConferenceAction>.All,
        Consumes<PerformSilentMonitor>.Context,
        Consumes<CancelMessage>.All,
        Consumes<OriginateConversationResponse>.Context,
        Consumes<SwapHoldMessage>.All
    {
        /// <summary>
        /// Runs at most once per ElasticInqueueQueryInterval, and the first run waits until active
        /// conversations have been retrieved. It skips while an earlier run is still in progress.
        /// </summary>
        async Task AuditElasticInqueueConversations()
        {
            var currentTime = DateTime.Now;
            // Example: with a 5 minute interval and a last audit at 10:00, a call at 10:04 returns
            // at once and a call at 10:06 proceeds.
            if (currentTime - mLastAuditedElasticInqueueConversations <= AcdRouterSettings.Default.ElasticInqueueQueryInterval)
            {
                return;
            }
            // This gate only blocks the first audit; once mInitialElasticInqueueAuditComplete is
            // true, later audits proceed whether or not active conversations were retrieved.
            if (!mRetrievedActiveConversations && !mInitialElasticInqueueAuditComplete)
            {
                return;
            }
            // The busy flag is set before the first await, so a call that arrives while this run
            // is suspended on the search or the database returns here instead of starting a second
            // audit.
            if (mAuditingElasticInqueueConversations)
            {
                return;
            }
            try
            {
                Logger.Log(this, Level.Debug, "Starting to audit Elastic inqueue conversations ..");
                mAuditingElasticInqueueConversations = true;
                // The timestamp is taken before any work, so a run that fails still counts and the
                // next attempt waits a full interval.
                mLastAuditedElasticInqueueConversations = DateTime.Now;
                // On the first audit, the router database is not queried; the keys of the
                // mActiveConversations snapshot stand in for it.
                var conversationsInDb = mActiveConversations == null ? null :
                    mActiveConversations.Keys.ToList();
                // From the second audit on, the router database is read each time, replacing the
                // snapshot keys.
                if (mInitialElasticInqueueAuditComplete)
                {
                    var st = DateTime.Now;
                    conversationsInDb = GetConversationsFromDb();
                    var duration = DateTime.Now - st;
                    Logger.Log(this, Level.Debug, "Fetching conversations from ZENVAFENRouting db took {0} seconds and Totally {1} records Fetched", duration.TotalSeconds.ToString(), conversationsInDb.Count);
                }
                IEnumerable<jaltaRen.Storage.Common.Models.SearchResultsItem> searchResults;
                if (mInitialElasticInqueueAuditComplete)
                {
                   // Later audits pass one more argument, the current time minus
                   // ElasticInqueueQueryNotModifiedSince. The first audit omits it and uses the
                   // same page size, page count and timeout.
                   searchResults = await mSearchProxy.GetInqueueConversations(currentTime,
                            AcdRouterSettings.Default.ElasticInqueueQueryPageSize,
                            AcdRouterSettings.Default.ElasticInqueueQueryMaxPages,
                            AcdRouterSettings.Default.ElasticInqueueQueryTimeout,
                            DateTime.Now - AcdRouterSettings.Default.ElasticInqueueQueryNotModifiedSince);
                }
                else
                {
                    searchResults = await mSearchProxy.GetInqueueConversations(currentTime,
                         AcdRouterSettings.Default.ElasticInqueueQueryPageSize,
                         AcdRouterSettings.Default.ElasticInqueueQueryMaxPages,
                         AcdRouterSettings.Default.ElasticInqueueQueryTimeout);
                }
                // Set before the results are processed, so even an empty result switches later
                // audits to the database path. If the search throws first, the flag stays false
                // and the first-audit path is retried.
                mInitialElasticInqueueAuditComplete = true;
                if (searchResults != null && searchResults.Any())
                {
                    Logger.Log(this, Level.Debug, "Found {0} inqueue conversations in elastic",
                      searchResults.Count());
                    var psuedoOrphans = new List<string>();
                    foreach (var rec in searchResults)
                    {
                        // A conversation is treated as an orphan only when it is absent from both
                        // the database list and the conversation manager. Being present in memory
                        // but not in the database is only logged.
                        bool contains = conversationsInDb.Contains(rec.Id);
                        var contains2 = mConversationMgr.DoesExist(rec.Id);
                        if (contains2 && !contains)
                        {
                            Logger.Log(this, Level.Debug,
                         "Inqueue conversation [{0}] found in router memory but not present in ZENVAFENRouting DB", rec.Id);
                        }

                        if (!contains && !contains2)
                        {
                            // This conversation is in the inqueue folder, but is not in the router's database and is not in memory
                            if ((rec.Media == jaltaRen.Storage.Common.Models.MediaType.Chat) ||
                                (rec.Media == jaltaRen.Storage.Common.Models.MediaType.SMS))
                            {
                                // This flag is what makes the next
                                // AuditElasticChatSMSConversations call do any work.
                                mStartAuditingElasticSystemInboxChatSMSConversations = true;
                            }
                            psuedoOrphans.Add(rec.Id);
                        }
                    }
                    Logger.Log(this, Level.Debug,
                       "Found {0} inqueue conversations that are marked as Inqueue in Elastic but are not queued in router", psuedoOrphans.Count);
                    foreach (var id in psuedoOrphans)
                    {
                        try
                        {
                            Logger.Log(this, Level.Warning,
                                          "Conversation: [{0}] is marked as Inqueue in Elastic but is not queued in the router. Setting the conversation to system inbox ..",
                                          id);
                            // Each orphan has its own try block, so a failed update is logged and
                            // the remaining orphans are still processed. The conversation's folder
                            // is set to SystemInbox and GlobalMasterId to "1", and then both are
                            // written with Update.
                            var conv = new jaltaRen.MCC.Server.Common.MessageConversation(id, mMessageIndexController, string.Empty);
                            conv.UpdateProperty(jaltaRen.MCC.Server.Common.Models.PropertyName.Folder, jaltaRen.Storage.Common.Models.FolderNames.SystemInbox.ToString());
                            conv.UpdateProperty(jaltaRen.MCC.Server.Common.Models.PropertyName.GlobalMasterId, "1");
                            conv.Update();
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Warning,
                                    "[{0}] Error setting conversation folder to system inbox in Elastic! Message: [{1}]",
                                    id, e.Message);
                            Logger.Log(e);
                        }
                    }
                    // Drops the startup snapshot once results have been processed. This line is
                    // only reached when the search returned at least one record.
                    mActiveConversations = null;
                }
                Logger.Log(this, Level.Debug, "Finished auditing Elastic inqueue conversations.");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warning, "Error occured while auditing Elastic inqueue conversations! Message: [{0}]", e.Message);
                Logger.Log(this, e);
            }
            finally
            {
                // Runs on success, on early failure and on a caught exception alike, so the audit
                // is never left marked as busy.
                mAuditingElasticInqueueConversations = false;
            }
        }

        /// <summary>
        /// Runs only when the in-queue audit has flagged chat or SMS orphans. The flag is cleared
        /// before the busy check, so a request that arrives during a running audit is dropped
        /// rather than deferred.
        /// </summary>
        async Task AuditElasticChatSMSConversations()
        {
            if (mStartAuditingElasticSystemInboxChatSMSConversations)
            {
                mStartAuditingElasticSystemInboxChatSMSConversations = false;
                if (mAuditingElasticSystemInboxChatSMSConversations)
                {
                    return;
                }
                try
                {
                    mAuditingElasticSystemInboxChatSMSConversations = true;
                    Logger.Log(this, Level.Debug, "Starting to audit Elastic Chat/SMS conversations ..");
                    // Get all inboxed sms/chat conversations
                    var searchResults = await mSearchProxy.GetSystemInboxChatSMSConversations(DateTime.Now,
                                AcdRouterSettings.Default.ElasticInqueueQueryPageSize,
                                AcdRouterSettings.Default.ElasticInqueueQueryMaxPages,
                                AcdRouterSettings.Default.ElasticInqueueQueryTimeout,
                                DateTime.Now - AcdRouterSettings.Default.ElasticSystemInboxChatSMSQueryNotModifiedSince);
                    // Get all router db's conversations
                    var conversationsInDb = GetConversationsFromDb();
                    var psuedoOrphans = new List<string>();
                    // Unlike the in-queue audit, only the router database is checked here, not the
                    // conversation manager.
                    foreach (var rec in searchResults)
                    {
                        bool contains = conversationsInDb.Contains(rec.Id);
                        if (!contains)
                        {
                            // Extract the queue id from temp field
                            string conversationType = string.Empty;
                            // Temporary holds ';'-separated entries, and the queue id is the text
                            // after the "<queueId>:" prefix. Example: "a;<queueId>:42;b" gives
                            // "42". If no entry has the prefix, FirstOrDefault yields null.
                            if (!rec.Temporary.IsNullOrEmpty())
                            {
                                conversationType = rec.Temporary.Split(';').Where(x => x.StartsWith("<queueId>:")).FirstOrDefault();
                                if (!conversationType.IsNullOrEmpty())
                                {
                                    conversationType = conversationType.Replace("<queueId>:", "");
                                }
                            }
                            // True only for Chat media and false for SMS, so the bot can tell the
                            // two apart.
                            var isMidTierOriginatedChat = rec.Media == jaltaRen.Storage.Common.Models.MediaType.Chat;
                            // Example: id "c1", queue "42" and Chat media give "c1|42|True".
                            var param = $"{rec.Id}|{conversationType}|{isMidTierOriginatedChat}";
                            Logger.Log(this, Level.Warning,
                                          "Conversation: [{0}] having queue [{1}] is marked as system inbox in Elastic but no inbound workflow has been extecuted yet. Setting the conversation to run inbound workflow ..",
                                          rec.Id, conversationType);
                            psuedoOrphans.Add(param);
                        }
                    }

                    // send to BOT
                    var bot = mCcmwaConnector.GetFirstLoggedMediaServerBot();
                    // If no bot is logged in, the collected ids are discarded and nothing is
                    // retried until the flag is set again. The call is not awaited, and its task
                    // is passed to LogExceptions. An empty list is still sent when a bot exists.
                    bot?.AuditSystemInboxChatSMSConversations(psuedoOrphans).LogExceptions();
                    psuedoOrphans = null;
                    Logger.Log(this, Level.Debug, "Finished auditing Elastic system inbox chat/sms conversations ..");
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Warning, "Error occured while auditing Elastic system inbox chat/sms conversations! Message: [{0}]", e.Message);
                    Logger.Log(this, e);
                }
                finally
                {
                    mAuditingElasticSystemInboxChatSMSConversations = false;
                }
            }
        }

        /// <summary>
        /// Returns still-running email inbound records followed by still-running open media, chat
        /// and SMS inbound records that started after the transition buffer cutoff. It returns null
        /// when the tracker is missing or disconnected, or after one of the three handled database
        /// errors. Any other exception propagates to the caller.
        /// </summary>
        IEnumerable<global::Elderix.Routing.Common.WorkflowExtensions.Tracking.RouterStateRecord> GetSystemInboxConversations()
        {
            List<global::Elderix.Routing.Common.WorkflowExtensions.Tracking.RouterStateRecord> records = null;
            List<global::Elderix.Routing.Common.WorkflowExtensions.Tracking.RouterStateRecord> mediaRecords = null;
            if (mZenvafenRoutingDbTracker != null && mZenvafenRoutingDbTracker.IsDatabaseConnected())
            {
                try
                {
                    //When the conversation transitions from In-Queue to Open Media states, 
                    //it is possible for this workflow state to be run before the Open Media state has been logged.
                    //We must considered this when auditing. Catch it on the next audit.
                    var transitionTimeBuffer = DateTime.Now.Subtract(AcdRouterSettings.Default.AuditSystemInboxTransitionBuffer);

                    // Both queries call ToList inside the using block, so their rows are loaded
                    // before the context is disposed.
                    using (var zenvafenRoutingContext = mRouterDbContextFactory.CreateRouterDbContext(mZenvafenRoutingDbTracker.ConnectionString))
                    {
                        // A WorkflowEnded equal to SqlDateTime.MinValue (1753-01-01) marks a
                        // workflow that has not ended yet.
                        records = zenvafenRoutingContext.Set<global::Elderix.Routing.Common.WorkflowExtensions.Tracking.RouterStateRecord>().Where(r => ((WorkflowType)r.WorkflowType == WorkflowType.EmailInbound)
                                                                                      && r.WorkflowEnded == System.Data.SqlTypes.SqlDateTime.MinValue.Value
                                                                                      && r.WorkflowStarted > transitionTimeBuffer).ToList();

                        mediaRecords = zenvafenRoutingContext.Set<global::Elderix.Routing.Common.WorkflowExtensions.Tracking.RouterStateRecord>().Where(r => ((WorkflowType)r.WorkflowType == WorkflowType.OpenMediaInbound || (WorkflowType)r.WorkflowType == WorkflowType.ChatInbound || (WorkflowType)r.WorkflowType == WorkflowType.SMSInbound)
                                                                                      && r.WorkflowEnded == System.Data.SqlTypes.SqlDateTime.MinValue.Value
                                                                                      && r.WorkflowStarted > transitionTimeBuffer).ToList();

                        Logger.Log(this, Level.Info, "Found {0} email conversations from store ...", records.Count);
                        Logger.Log(this, Level.Info, "Found {0} opend media conversations from store ...", mediaRecords.Count);
                    }
                }
                catch (System.Data.EntityCommandExecutionException e)
                {
                    mediaRecords = null;
                    records = null;
                    Logger.Log(this, Level.Error, "In ZENVAFENRouting database, your event tracking table is likely full.  Unable to audit SystemInbox items: {0}", e.ToString());
                    return null;
                }
                catch (FileNotFoundException)
                {
                    mediaRecords = null;
                    records = null;
                    Logger.Log(this, Level.Warning, "The ZENVAFENRouting DB was not created in time. It is likely still being created. Unable to audit SystemInboxItems");
                    return null;
                }
                catch (System.Data.EntityException e)
                {
                    mediaRecords = null;
                    records = null;
                    Logger.Log(this, e);
                    return null;
                }
            }
            // Concat is lazy, so the combined sequence enumerates the two already-loaded lists
            // only when the caller reads it.
            return records?.Concat<global::Elderix.Routing.Common.WorkflowExtensions.Tracking.RouterStateRecord>(mediaRecords);
        }

        /// <summary>
        /// Looks up the agent entity by the device's PKey and publishes WorkItemCompleted only if
        /// the entity is found. The message carries that entity's MediaServerType and the current
        /// time.
        /// </summary>
        void PublishWorkItemCompleted(string callID, jaltaRen.Server.Messaging.WorkItemCompletedReason workItemCompletedReason, ELRARIODevice agent)
        {
            Agent workItemAgent = mEntityCache.GetDevice<Agent>(agent.PKey);
            if (workItemAgent != null)
            {
                mServiceBus.Publish(new WorkItemCompleted(callID, workItemCompletedReason, workItemAgent.MediaServerType, DateTimeOffset.Now) { AgentID = agent.PKey });
            }
        }
    }
}
