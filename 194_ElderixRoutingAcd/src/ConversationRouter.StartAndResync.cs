/*
 * Starts the router and prepares the resync of conversations that were in progress. Startup blocks
 * until the routing database exists and accepts connections, then subscribes to
 * expired-conversation events and starts two periodic jobs. Resync helpers build media records for
 * conversations being restored and wait, with bounded timeouts, for chat and SMS bots to log in.
 * They also decline ringing offers the router no longer tracks and read conversation ids from the
 * router state table, dropping duplicate and empty ids. The wait helpers block the calling thread
 * and return an already completed task whose result is always true.
 */
using MassTransit;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Diagnostics;
using Elderix.Routing.Common.Email;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Conversation = jaltaRen.Application.Data.RealTime.Statistics.Conversation;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter : Common.WorkflowExtensions.IConversationRouter, Common.WorkflowExtensions.IConversationRouterDiagnostics, IMediaProvider,
        IObserver<ConnectedEventArgs>, IObserver<DisconnectedEventArgs>,
        Consumes<OfferToAgentAck>.All, Consumes<OfferToAgentNack>.All, Consumes<AgentAcceptedWorkItem>.All, Consumes<AgentPickRequest>.All,
        Consumes<WorkItemTransferredExternally>.All, Consumes<AgentStateRequest>.Context, Consumes<ConversationStateRequest>.Context,
        Consumes<AgentGroupStateRequest>.Context, Consumes<QueueStateRequest>.Context, Consumes<AllConversationsRequest>.Context,
        Consumes<ConversationCountRequest>.Context, Consumes<QueueListRequest>.Context, Consumes<MassTransitStateRequest>.Context,
        Consumes<AuditConversationRequest>.Context, Consumes<PerformConferenceAction>.All, Consumes<PerformSilentMonitor>.Context, Consumes<CancelMessage>.All,
        Consumes<OriginateConversationResponse>.Context, Consumes<SwapHoldMessage>.All
    {
        /// <summary>
        /// Removes a conversation the router still tracks; an unknown id only logs a warning, so a
        /// repeated removal for the same id is harmless.
        /// </summary>
        private async Task RemoveConversationUnsafe(string conversationId, OutQueueEventCause cause, Guid agentID)
        {
            var conversation = this.GetAcdConversation(conversationId, false);
            if (conversation != null)
            {
                
                // A conference is completed only for voice conversations, and only when the given
                // id resolves to an Agent in the entity cache. Any other id, Guid.Empty included,
                // skips this step.
                if (conversation.VoiceActions != null && mEntityCache.GetDevice<Agent>(agentID) != null && conversation.VoiceActions is VoiceMediaProvider)
                {
                    // Awaited before RemoveItem, so the conference step finishes before the item
                    // leaves the router.
                    await (conversation.VoiceActions as VoiceMediaProvider).CompleteConferenceIfNecessary(conversation, agentID);
                }
                
                // RemoveItem is given no first argument; the conversation and the out-of-queue
                // cause are passed by name.
                await RemoveItem(null, item: conversation, cause: cause);
           }
            else
            {
                this.ConversationLog(Level.Warning, conversationId, "Unable to find conversation to remove item from router");
            }
        }



        /// <summary>
        /// Blocks the calling thread until the routing database is usable, then wires up expiry
        /// handling and the periodic jobs. Any exception is logged and ends startup, so the steps
        /// after the failing one are not run.
        /// </summary>
        private void InternalStart()
        {
            try
            {
                var status = false;
                // No retry limit: startup stays in this loop for as long as the database is
                // missing or unreachable.
                while (!status)
                {
                    status = CreateZenvafenRoutingDb();
                    if (!status)
                    {
                        Logger.Log(this, Level.Warning, "Failed to connect to the ZENVAFENRouting Database. Delaying for {0} and then will retry.",
                                AcdRouterSettings.Default.WaitForZENVAFENRoutingDBDelay);
                        // Each failed attempt raises the database-connected alarm again before
                        // sleeping, and the alarm is cleared only after the loop exits.
                        this.mZenvafenRoutingDbTracker.UpdateZenvafenRoutingDbConnectedAlarm(true);
                        Thread.Sleep(AcdRouterSettings.Default.WaitForZENVAFENRoutingDBDelay);
                    }
                }

                // Set only once the database has been reached, so the email consumer can tell when
                // routing storage is ready.
                mEmailConsumer.ZenvafenRoutingInitialized = true;
                
                this.mZenvafenRoutingDbTracker.UpdateZenvafenRoutingDbConnectedAlarm(false);

                // Both expiry streams go to the same handler. ObserveOn moves the handling onto
                // thread-pool threads instead of the thread that raises the event.
                mExpiredConversationObservable = mZenvafenRoutingDbTracker.OnExpiredConversation
                    .ObserveOn(ThreadPoolScheduler.Instance).Subscribe(HandleExpiredConversations);
                mExpiredVoiceConversationObservable = mZenvafenRoutingDbTracker.OnExpiredVoiceConversation
                    .ObserveOn(ThreadPoolScheduler.Instance).Subscribe(HandleExpiredConversations);
                // The tracker is started after both subscriptions exist, so its expiry events have
                // handlers from the first one.
                mZenvafenRoutingDbTracker.Start();


                // Runs ProcessQueuedItems once a second for as long as the executor runs.
                mProcessQueuedConversationsExecutor = new PeriodicActionExecutor("Process Queued Items",
                                                                                TimeSpan.FromSeconds(1),
                                                                                "ConversationRouter::ProcessQueuedItems()", 
                                                                                this.ProcessQueuedItems);

                this.mProcessQueuedConversationsExecutor.Start();

                // The audit period comes from settings in seconds. Periodic audits always pass
                // false to AuditConversations.
                mAuditConversationsExecutor = new PeriodicActionExecutor("Audit Conversations", 
                                                                        TimeSpan.FromSeconds(AcdRouterSettings.Default.AuditConversationsEveryXSeconds), 
                                                                        "ConversationRouter::AuditConversations()", 
                                                                        () => AuditConversations(false));
                mAuditConversationsExecutor.Start();
            }

            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Creates the ZENVAFENRouting database if needed. Returns false if the database does not exist or cannot be connected to.
        /// </summary>
        private bool CreateZenvafenRoutingDb()
        {
            var status = false;
            try
            {
                // The context is disposed as soon as the check is done; nothing here creates
                // tables or rows itself.
                using (IRouterDbContext ctx = this.mRouterDbContextFactory.CreateRouterDbContext(this.mZenvafenRoutingDbTracker.ConnectionString, true))
                {

                    // Both checks must pass. A false result or a thrown exception makes
                    // InternalStart wait and try again.
                    status = ctx.DatabaseExists() && ctx.DatabaseConnected();

                   
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warning, "Failed to create ZenvafenRouting Db during startup. Will try again.");
                Logger.Log(this, e);
            }
            return status;



        }

        /// <summary>
        /// Adds the time the conversation was offered to the system on top of the fields set by the
        /// Conversation overload. It returns null when the conversation manager has no media
        /// record.
        /// </summary>
        private IMediaRecord CreateResyncMediaRecord(DeviceMgr.ELRARIODevice queue, AcdConversation conversation)
        {
            var record = CreateResyncMediaRecord(queue, (Conversation)conversation);
            if (record != null)
            {
                record.UpdateVariableData("<<CallReceivedTime>>", conversation.TimeOfferedToSystem);
            }
            return record;
        }

        /// <summary>
        /// Fills the resync record's variables from the stored conversation. Example: an email
        /// conversation on a queue with an in-queue workflow gets MediaId, NodeId, WorkflowName,
        /// To, From, Email, Name and Subject.
        /// </summary>
        private IMediaRecord CreateResyncMediaRecord(DeviceMgr.ELRARIODevice queue, Conversation conversation)
        {
            var record = CreateResyncMediaRecord(conversation.ConversationId);

            if (record != null)
            {
                record.UpdateVariableData("<<MediaId>>", conversation.MediaServerId);

                // NodeId is set only if the conversation's media server is still in the entity
                // cache.
                var ms = this.mEntityCache.GetDevice<MediaServerBase>(conversation.MediaServerId);
                if (ms !=null)
                {
                    record.UpdateVariableData("<<NodeId>>", ms.NodeID);
                }

                // The workflow name comes from the queue's in-queue routing workflow and is
                // skipped if either the queue or the workflow is missing from the cache.
                var queueBase = this.mEntityCache.GetDevice<QueueBase>(queue.PKey);
                if(queueBase!=null)
                {
                    var workflow = this.mEntityCache.GetDevice<Callflow>(queueBase.FKInQueueRoutingWorkflow);
                    if (workflow != null)
                    {
                        record.UpdateVariableData("<<WorkflowName>>", workflow.Name);
                    }
                }

                

                // Channel-specific variables depend on the queue's node type. Without a node, only
                // the media, node and workflow variables are set.
                if (queue.Node != null)
                {
                    switch (queue.Node.Type)
                    {
                        case NodeTypes.EmailServer:
                            record.UpdateVariableData("<<To>>", conversation.ToAddress);
                            record.UpdateVariableData("<<From>>", conversation.FromAddress);
                            record.UpdateVariableData("<<Email>>", conversation.FromAddress);
                            record.UpdateVariableData("<<Name>>", conversation.FromName);
                            record.UpdateVariableData("<<Subject>>", conversation.Subject);
                            break;
                       
                        // Chat also exposes the subject as Topic and the sender name as Username.
                        case NodeTypes.ChatServer:
                            record.UpdateVariableData("<<To>>", conversation.ToAddress);
                            record.UpdateVariableData("<<From>>", conversation.FromAddress);
                            record.UpdateVariableData("<<Email>>", conversation.FromAddress);
                            record.UpdateVariableData("<<Subject>>", conversation.Subject);
                            record.UpdateVariableData("<<Topic>>", conversation.Subject);
                            record.UpdateVariableData("<<Username>>", conversation.FromName);
                            record.UpdateVariableData("<<Name>>", conversation.FromName);
                            break;

                        // For SMS the sender address doubles as MobilePhoneNumber, the recipient
                        // as TextTo, and the sender name fills TextFrom and Name.
                        case NodeTypes.SmsServer:
                            record.UpdateVariableData("<<To>>", conversation.ToAddress);
                            record.UpdateVariableData("<<From>>", conversation.FromAddress);
                            record.UpdateVariableData("<<MobilePhoneNumber>>", conversation.FromAddress);
                            record.UpdateVariableData("<<Subject>>", conversation.Subject);
                            record.UpdateVariableData("<<TextTo>>", conversation.ToAddress);
                            record.UpdateVariableData("<<TextFrom>>", conversation.FromName);
                            record.UpdateVariableData("<<Name>>", conversation.FromName);
                            break;

                        case NodeTypes.VideoChatServer:
                            record.UpdateVariableData("<<To>>", conversation.ToAddress);
                            record.UpdateVariableData("<<From>>", conversation.FromAddress);
                            record.UpdateVariableData("<<Name>>", conversation.FromName);
                            record.UpdateVariableData("<<Subject>>", conversation.Subject);
                            break;

                        // Other node types, voice among them, get no channel-specific variables.
                        default:
                            break;
                    }
                  
                }
               
            }

            return record;
        }

        /// <summary>
        /// Works only on a media record the conversation manager already holds for this id; with
        /// none, null is returned and both overloads above leave it untouched.
        /// </summary>
        private IMediaRecord CreateResyncMediaRecord(string conversationId)
        {
            var record = this.mConversationMgr.GetMediaRecord(conversationId);
            if (record != null)
            {
                //will copy the resync conversation var
                var var = record.CreateOrGetRuntimeVariable(ResyncConversationVariable.Name);
                // Sets the resync variable to true so later handling can tell the record comes
                // from a resync rather than a new arrival.
                record.UpdateVariableData(var.ID, true, var);
            }
            return record;
        }

        #region Resync Conversation

        /// <summary>
        /// Waits once for all SMS and chat server bots, but only when such a node exists and the
        /// connector is present. The task is completed with true before any waiting, so a timeout
        /// never changes the result.
        /// </summary>
        private Task<bool> WaitForChatMediaServerBot()
        {
            var done = new TaskCompletionSource<bool>();
            done.SetResult(true);
            //Chat Bot is always logged in for Voice Calls so no need to wait on a Bot if we are a Voice Call.
            if (this.mDeviceMgr.Nodes.Any(media => (media.Type == NodeTypes.ChatServer ||
                                                    media.Type == NodeTypes.SmsServer) && mCcmwaConnector != null))

            {
                //note: if the cachedChatBots value is null the we do not want them. MS Chat Server is down.
                IEnumerable<IChatBot> cachedChatBots = null;
                // Errors are swallowed and leave the list null, which counts as not ready and
                // starts the polling below.
                try
                {
                    cachedChatBots = this.mCcmwaConnector.GetSmsAndChatServerBots();
                }
                catch (Exception e)
                {

                }
                //try to wait for the bots
                if (cachedChatBots == null || cachedChatBots.Any(c => !c.IsLoggedIn))
                {
                    // An empty bot list passes the check above, so the wait is reached only for a
                    // failed call or for at least one bot that is logged out.
                    Logger.Log(this, Level.Warning, "Media Server chat bot is NOT ready. Waiting ...");
                    var waitHandle = new ManualResetEventSlim();
                    // Polls once a second. Disposing the subscription at the end of the using
                    // block stops the polling, whether the wait succeeded or timed out.
                    using (Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(t =>
                                    {
                                        try
                                        {
                                            // A failed poll keeps the last list it read, so a
                                            // later success can still release the wait.
                                            cachedChatBots = this.mCcmwaConnector.GetSmsAndChatServerBots().ToList();

                                        }
                                        catch (Exception e)
                                        {

                                        }
                                        if (cachedChatBots != null)
                                        {
                                            if (cachedChatBots.All(c => c.IsLoggedIn))
                                            {
                                                waitHandle.Set();
                                            }
                                        }
                                    }))
                    {
                        // The timeout only logs a warning; the sync goes on with bots that may
                        // still be logged out.
                        if (!waitHandle.Wait(TimeSpan.FromSeconds(AcdRouterSettings.Default.WaitForChatBotsToInitializeAgainstTheQueueSeconds)))
                        {
                            Logger.Log(this, Level.Warning, "Media server chat bot is STILL NOT ready. Continuing with sync process ...");
                        }
                    }
                }
            }
            return done.Task;
        }

        /// <summary>
        /// Per-queue form of the bot wait. Voice queues, unknown queues, queues without a node and
        /// a missing connector return at once.
        /// </summary>
        private Task<bool> WaitForChatBot(Guid queue)
        {
            var done = new TaskCompletionSource<bool>();
            done.SetResult(true);
            var queueDevice = this.mDeviceMgr.GetQueueByPKey(queue);
            if (queueDevice != null && queueDevice.Node != null)
            {
                //Chat Bot is always logged in for Voice Calls so no need to wait on a Bot if we are a Voice Call.
                if (queueDevice.Node.Type == NodeTypes.ChatServer || queueDevice.Node.Type == NodeTypes.SmsServer)

                {
                    if (this.mCcmwaConnector != null)
                    {
                        // The same call is repeated every second below until the bot exists and
                        // reports logged in.
                        var bot = this.mCcmwaConnector.GetBot(queueDevice.PKey, true);
                        if (bot == null || !bot.IsLoggedIn)
                        {
                            Logger.Log(this, Level.Warning, "Chat bot is NOT ready for queue: {0}. Waiting ...", queueDevice.Name);
                            var waitHandle = new ManualResetEventSlim();
                            using (Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(t =>
                            {
                                bot = this.mCcmwaConnector.GetBot(queueDevice.PKey, true);
                                if (bot != null)
                                {
                                    if (bot.IsLoggedIn)
                                    {
                                        waitHandle.Set();
                                    }
                                }
                            }))
                            {

                                // The wait is bounded by the same setting as the server-wide bot
                                // wait; on timeout the sync continues after a warning.
                                if (!waitHandle.Wait(TimeSpan.FromSeconds
                                                    (AcdRouterSettings.Default.WaitForChatBotsToInitializeAgainstTheQueueSeconds)))
                                {
                                    Logger.Log(this, Level.Warning, "Chat bot is STILL NOT ready for queue: {0}. Continuing with sync process ...",
                                                queueDevice.Name);
                                }
                            }
                        }
                    }
                }
            }
            return done.Task;
        }

        /// <summary>
        /// Clears offers left ringing at agents for conversations this router does not track, so
        /// they can be routed again. It blocks until the declines show up or a timeout passes.
        /// </summary>
        private Task<bool> DeclineAllRingingConversations()
        {
            var done = new TaskCompletionSource<bool>();
            done.SetResult(true);

            Logger.Log(this, Level.Info, "Starting agent inbox audit with enterprise server");
            // Walks every agent the device manager knows, not only agents who are logged in.
            var agents = this.mDeviceMgr.GetAllAgents();
            var declinedConversations = new List<AcdConversation>();
            foreach (var agent in agents)
            {
                // Only conversations still in the Offered state are considered; ringing items in
                // other states stay untouched.
                foreach (var c in this.mRealTimeProvider.GetRingingAcdConversations(agent.PKey)
                                                        .Where(c => c.ConversationState == ConversationState.Offered))
                {
                    // A conversation the router still tracks keeps its offer; only the untracked
                    // ones are declined.
                    if (GetAcdConversation(c.ConversationId, false) == null)
                    {
                        this.ConversationLog(Level.Info, c.ConversationId, "Requeueing conversation: {0} to queue: {1}.", c.ConversationId, c.QueueName);
                        // The decline is published as if the agent had declined it, stamped with
                        // the current time.
                        this.mServiceBus.Publish(new AgentDeclinedWorkItem(c.ConversationId, c.AgentId, c.QueueId,
                                                                           AgentDeclinedReason.Agent, TimeManager.CurrentTime));
                        declinedConversations.Add(c);
                    }
                }
            }

            // With nothing declined there is no wait, and the monitors are still removed below.
            if (declinedConversations.Any())
            {
                var waitHandle = new ManualResetEventSlim();
                // Checks every second against the conversation objects collected above; the
                // timeout from settings only logs a warning.
                using (Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(
                    _ =>
                    {
                        if (declinedConversations.All(c => c.ConversationState == ConversationState.Offered))
                        {
                            waitHandle.Set();
                        }
                    }))
                {
                    if (!waitHandle.Wait(TimeSpan.FromSeconds(AcdRouterSettings.Default.WaitToSeeDeclinedConversationsInEnterpriseServerSeconds)))
                    {
                        Logger.Log(this, Level.Warning, "Declining ringing conversations timed out!");
                    }
                }
            }

            // Runs on every path, after any wait, so all ACD conversation monitors are dropped
            // once the audit ends.
            mRealTimeProvider.RemoveAllAcdConversationMonitors();

            Logger.Log(this, Level.Info, "Ending agent inbox audit with enterprise server");

            return done.Task;
        }

        /// <summary>
        /// Returns an empty list when the tracker is missing or disconnected, and null when the
        /// query fails, so callers can tell no rows apart from an error.
        /// </summary>
        private List<string> GetConversationsFromDb()
        {
            // The flag is cleared in the finally block below, which runs only on the connected
            // path.
            this.mRetrievingActiveConversations = true;
            var conversations = new List<string>();
           

            if ((this.mZenvafenRoutingDbTracker != null) && this.mZenvafenRoutingDbTracker.IsDatabaseConnected())
            {
                try
                {
                    // Opens its own context with a connection string from ConnectionInfo, separate
                    // from the tracker's connection.
                    using (var ctx = new RouterDbContext(ConnectionInfo.GetConnectionString(), false))
                    {
                        //set to 0 - means no timeout. This prevents getEntity exceptions if the RSR table gets large.
                        ((IObjectContextAdapter)ctx).ObjectContext.CommandTimeout = 0;

                        // Reads only rows with a conversation id whose ModifiedOn is not later
                        // than the database server's current time.
                        var query = string.Format("SELECT Id,ConversationId FROM [dbo].[RouterStateRecords] WHERE ConversationId is NOT NULL And ModifiedOn <= GETDATE()");
                        var rsrs = ctx.GetDatabase().SqlQuery<TmpConversation>(query);

                        // The rows are loaded in full before cleaning, so the query finishes
                        // before any duplicate rows are deleted.
                        conversations = CleanConversations(rsrs.ToList());
                    }
                }
                catch (System.Data.EntityCommandExecutionException e)
                {
                    //one reason for this error may be that the event tracking table is full.
                    conversations = null;
                    // Passing the exception to the tracker lets it update its connection status,
                    // which this method checks before querying.
                    this.mZenvafenRoutingDbTracker.UpdateConnectionStatus(e);
                    Logger.Log(this, Level.Error, "In ZENVAFENRouting database, your event tracking table is likely full.  " +
                                    "We will not be processing any incomplete conversations until then. Exception is here: {0}", e.ToString());
                }
                catch (FileNotFoundException)
                {
                    //looks like DB was still being created but not in time.
                    conversations = null;
                    // Unlike the other failures, this one does not update the tracker's connection
                    // status.
                    Logger.Log(this, Level.Warning, "The ZENVAFENRouting DB was not created in time. It is likely still being created." +
                        "We will retry a few times to see if it's in the process of being created.");

                }
                catch (Exception e)
                {
                    conversations = null;
                    this.mZenvafenRoutingDbTracker.UpdateConnectionStatus(e);
                    Logger.Log(this, e);
                }
                finally
                {

                    this.mRetrievingActiveConversations = false;
                }
            }
            return conversations;
        }

        /// <summary>
        /// Keeps the first row for each conversation id. Example: rows (1, A), (2, A), (3, empty)
        /// give [A], log row 2 as a duplicate and skip row 3.
        /// </summary>
        private List<string> CleanConversations(List<TmpConversation> allConversations)
        {
            var results = new List<string>();
            var rsrsToDelete = new List<string>();
            foreach (var rsr in allConversations)
            {
                // The duplicate test comes first but never matches an empty id, because empty ids
                // are never added to the results.
                if (results.Contains(rsr.ConversationId))
                {
                    this.ConversationLog(Level.Warning, rsr.ConversationId, "Found duplicate conversation with loading active conversations from ZENVAFENRouting DB. Row Id [{0}]", rsr.Id);
                    // Duplicates are collected by conversation id, not by row id, and deleted
                    // after the loop.
                    rsrsToDelete.Add(rsr.ConversationId);
                }
                else if (string.IsNullOrEmpty(rsr.ConversationId))
                {
                    this.ConversationLog(Level.Warning, rsr.ConversationId, "Found conversation with null or empty conversationId. Row Id [{0}]. Not adding to Router.", rsr.Id);
                }
                else
                {
                    this.ConversationLog(Level.Debug, rsr.ConversationId, "Loading conversation from ZENVAFENRouting DB.");
                    results.Add(rsr.ConversationId);
                }
            }

            // Without a tracker the duplicates are only left out of the result and stay in the
            // table.
            if (mZenvafenRoutingDbTracker != null)
            {
                foreach (var conv in rsrsToDelete)
                {
                    this.mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conv);
                }
            }

            return results;
        }

        /// <summary>
        /// Same cleaning over live entities, returning a map from conversation id to its first
        /// record. Later duplicates are removed through the given context.
        /// </summary>
        private Dictionary<string, RouterStateRecord> CleanConversations(IQueryable<RouterStateRecord> allConversations, IRouterDbContext ctx)
        {
            var results = new Dictionary<string, RouterStateRecord>();
            var rsrsToDelete = new List<RouterStateRecord>();
            // Enumerating the queryable runs the query; deletions wait until the loop has finished
            // reading.
            foreach (var rsr in allConversations)
            {
                if (results.ContainsKey(rsr.ConversationId))
                {
                    this.ConversationLog(Level.Warning, rsr.ConversationId, "Found duplicate conversation with loading active conversations from ZENVAFENRouting DB. Row Id [{0}]", rsr.Id);
                    rsrsToDelete.Add(rsr);
                }
                else if (string.IsNullOrEmpty(rsr.ConversationId))
                {
                    this.ConversationLog(Level.Warning, rsr.ConversationId, "Found conversation with null or empty conversationId. Row Id [{0}]. Not adding to Router.", rsr.Id);
                }
                else
                {
                    this.ConversationLog(Level.Debug, rsr.ConversationId, "Loading conversation from ZENVAFENRouting DB.");
                    // An id is only stored here after the duplicate and empty checks above, so
                    // each key maps to the first record found for it.
                    results[rsr.ConversationId] = rsr;
                }
            }

            // Deletion goes through the given context; this method does not save it.
            foreach (var rsr in rsrsToDelete)
            {
                ctx.DeleteRouterStateRecord(rsr);
            }

            return results;
        }
        #endregion
    }
}
