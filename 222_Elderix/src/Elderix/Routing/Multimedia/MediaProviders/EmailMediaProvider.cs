/*
 * Handles email conversations for the routing service. When a work item completes as Responded, it
 * loads the stored media record, copies the mail item's details into its variables and runs the
 * matching media server's response workflow. When a work item goes Stale with no agent, it removes
 * the conversation from routing. If the static RunOutboundWorkflow flag is set, it runs one
 * OutboundRunner per email media server after login, and keeps the set current as servers are
 * added, removed or re-pointed at another outbound workflow. The lock on mOutboundRunners guards
 * both the runner map and the pending workflow waits.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using MassTransit;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Multimedia.Properties;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.Multimedia.MediaProviders
{
    /// <summary>
    /// Besides the overridden completion handling, the class manages outbound runners whose
    /// lifetime runs from login until Stop.
    /// </summary>
    public class EmailMediaProvider : MccMediaProvider, Consumes<WorkItemCompleted>.Selected
    {
        #region Private Members

        private readonly IWorkflowProvider mWorkflowProvider;
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly IRoutingActions mWorkflowHandler;
        /// <summary>
        /// Holds at most one runner per media server, keyed by the EmailMediaServer instance; read
        /// and changed only under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<EmailMediaServer, OutboundRunner> mOutboundRunners = new Dictionary<EmailMediaServer, OutboundRunner>();
        /// <summary>
        /// Null means the outbound loop has not been set up; RunOutboundLoop checks this so it
        /// subscribes only once. Stop and a failed setup reset it to null, so a later login can set
        /// it up again.
        /// </summary>
        private CompositeDisposable mMediaServerSubscriptions;
        /// <summary>
        /// Holds the Take(1) subscription for each server whose outbound workflow was not yet
        /// configured, waiting for it to be added; guarded by the mOutboundRunners lock.
        /// </summary>
        private readonly Dictionary<EmailMediaServer, IDisposable> mPendingWorkflowSubscriptions = new Dictionary<EmailMediaServer, IDisposable>();
        private readonly IObservableEntityCache mEntityCache;
        protected readonly IRoutingControllerFactory mRoutingControllerFactory;
        private readonly IMediaRecordConstructorFactory mMediaRecordConstructorFactory;

        #endregion

        #region Constructors

        public EmailMediaProvider(IConfigProvider configProvider, IWorkflowProvider workflowProvider, IRealtimeProvider realtimeProvider,
            IRoutingActions workflowHandler, IServiceBus serviceBus, IObservableEntityCache entityCache, IConversationMgr conversationMgr,
            IConversationRouter conversationRouter, IRoutingControllerFactory routingControllerFactory, ICaseHelper caseHelper,
            IMediaRecordConstructorFactory mediaRecordConstructorFactory)
            : base(configProvider, conversationMgr, conversationRouter, serviceBus, caseHelper)
        {
            mNodeType = jaltaRen.Lookup.NodeTypes.EmailManager;
            mWorkflowProvider = workflowProvider;
            mRealtimeProvider = realtimeProvider;
            mWorkflowHandler = workflowHandler;
            mEntityCache = entityCache;
            mRoutingControllerFactory = routingControllerFactory;
            mMediaRecordConstructorFactory = mediaRecordConstructorFactory;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Static, so it is shared by every instance; it is read on each RunOutboundLoop call, so
        /// changing it takes effect only at the next Start or login.
        /// </summary>
        public static bool RunOutboundWorkflow { get; set; }

        public override bool CanShutdown
        {
            get { return true; }
        }

        public override bool IsLicensed()
        {
            return mConfigProvider.IsLicensedForMCC;
        }

        public override Task Start()
        {
            try
            {
                Logger.Log(this, Level.Debug, "Starting EmailMediaProvider...");
                // Removing the handler before adding it keeps exactly one subscription if Start is
                // called more than once.
                Authentication.Instance.LoggedIn -= OnLoggedIn;
                Authentication.Instance.LoggedIn += OnLoggedIn;

                // A login that happened before Start raises no further event, so the loop is
                // started here; otherwise OnLoggedIn starts it.
                if (Authentication.Instance.IsLoggedIn)
                {
                    RunOutboundLoop(); // We delay this until configuration is loaded.
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            // Always returns a completed task; startup exceptions are logged, not passed to the
            // caller.
            return Task.FromResult(true);
        }

        public override void Stop()
        {
            Authentication.Instance.LoggedIn -= OnLoggedIn;
            // Unsubscribing from collection changes first means no further notifications reach
            // AddOutboundRunner or RemoveOutboundRunner from these subscriptions during teardown.
            mMediaServerSubscriptions?.Dispose();
            mMediaServerSubscriptions = null;
            // Pending waits are disposed before runners are stopped, under the same lock
            // AddOutboundRunner and RemoveOutboundRunner use.
            lock (mOutboundRunners)
            {
                foreach (var pending in mPendingWorkflowSubscriptions.Values)
                {
                    pending.Dispose();
                }
                mPendingWorkflowSubscriptions.Clear();
                foreach (var runner in mOutboundRunners.Values)
                {
                    runner.Stop();
                }
                mOutboundRunners.Clear();
            }
        }
        #endregion
        

        #region Private Methods

        /// <summary>
        /// May fire on every login; repeated calls are harmless because RunOutboundLoop subscribes
        /// only while mMediaServerSubscriptions is null.
        /// </summary>
        private void OnLoggedIn(object sender, EventArgs arg)
        {
            RunOutboundLoop(); // We delay this until configuration is loaded.
        }

        protected override async Task ConversationCompleted(WorkItemCompleted workItemCompleted)
        {
            string conversationId = workItemCompleted.MessageID;
            try
            {
                this.ConversationLog(Level.Debug, conversationId, "OnComplete [{0}] triggered.", workItemCompleted.Reason);
                await base.ConversationCompleted(workItemCompleted);

                // Only a Responded completion runs the response workflow; each early return below
                // leaves the conversation with only the base class handling.
                if (workItemCompleted.Reason == WorkItemCompletedReason.Responded)
                {
                    // Picks the first configured server whose ActiveMailServers list contains the
                    // mail item's MailserverId; null on no match or on a lookup exception.
                    var mediaServer = GetActiveEmailMediaServer(conversationId, workItemCompleted.MailItem.MailserverId);
                    if (mediaServer == null)
                    {
                        this.ConversationLog(Level.Error, conversationId, "Could not find the media server smtpId [{0}].", workItemCompleted.MailItem.MailserverId);
                        return;
                    }

                    // A conversation with no stored media record has nothing to feed a workflow,
                    // so the method returns quietly.
                    IMediaRecord mediaRecord = mMediaRecordConstructorFactory.CreateMediaRecordConstructor().CreateMediaRecordFromStorage(conversationId);

                    if(mediaRecord == null)
                    {
                        return;
                    }

                    // Mail details are written into the record before the workflow looks for them.
                    mediaRecord = UpdateMediaRecord(conversationId, mediaRecord, workItemCompleted);

                    // Guid.Empty marks a server with no response workflow configured.
                    if (mediaServer.ResponseRoutingWorkflowRefID == Guid.Empty)
                    {
                        this.ConversationLog(Level.Debug, conversationId, "No response workflow was found for media server [{0}].", mediaServer.ID);
                        return;
                    }

                    Callflow workflow = mConfigProvider.Workflows.Query(workFlows => workFlows.FirstOrDefault(w => w.ID == mediaServer.ResponseRoutingWorkflowRefID));
                    if (workflow == null)
                    {
                        this.ConversationLog(Level.Error, conversationId, "Could not find a workflow to run with ID: {0}", mediaServer.ResponseRoutingWorkflowRefID);
                        return;
                    }

                    this.ConversationLog(Level.Debug, conversationId, "Running response workflow.");
                    // The workflow name is written as a variable before the run so the workflow
                    // can read it.
                    mediaRecord.UpdateVariableData("<<WorkflowName>>", workflow.Name);
                    // Not awaited: the method returns while the workflow runs, and LogExceptions
                    // records any failure of that task.
                    mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(workflow), mWorkflowHandler).LogExceptions();
                }
                else if (workItemCompleted.Reason == WorkItemCompletedReason.Stale)
                {
                    // A stale item that still has an agent gets no extra handling here; only
                    // unassigned ones are pulled from routing.
                    if (workItemCompleted.AgentID == Guid.Empty)
                    {
                        mConversationRouter.RemoveConversationFromZenvafenRouting(conversationId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged against the conversation and swallowed, so the caller
                // never sees an exception.
                this.ConversationLog(conversationId, ex);
            }
        }

        private void RunOutboundLoop()
        {
            if (!RunOutboundWorkflow)
            {
                return;
            }

            try
            {
                // The null check makes this setup run once per login cycle even though both Start
                // and OnLoggedIn call it.
                if (mMediaServerSubscriptions == null)
                {
                    mMediaServerSubscriptions = new CompositeDisposable();
                    // Each newly added email media server gets a runner, or a pending wait if its
                    // workflow is missing.
                    var subscription = mConfigProvider.EmailMediaServers.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add)
                        .SelectMany(args => args.NewItems.OfType<EmailMediaServer>())
                        .Subscribe(AddOutboundRunner);
                    mMediaServerSubscriptions.Add(subscription);

                    // Removed servers have their runner stopped and any pending wait cancelled.
                    subscription = mConfigProvider.EmailMediaServers.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                        .SelectMany(args => args.OldItems.OfType<EmailMediaServer>())
                        .Subscribe(RemoveOutboundRunner);
                    mMediaServerSubscriptions.Add(subscription);

                    // A change to a server's outbound workflow reference restarts its runner with
                    // the new workflow; if the new reference is Guid.Empty, the add step returns
                    // early and the server ends up with no runner.
                    subscription = mConfigProvider.EmailMediaServers.AsChildPropertyObservable()
                        .Where(args => args.PropertyName == EmailMediaServer.Properties.OutboundRoutingWorkflowRefID.Name)
                        .Subscribe(args =>
                        {
                            var mediaServer = (EmailMediaServer)args.ChildElement;
                            RemoveOutboundRunner(mediaServer);
                            AddOutboundRunner(mediaServer);
                        });
                    mMediaServerSubscriptions.Add(subscription);

                    // Existing servers are seeded after the subscriptions are in place; a server
                    // that also arrives through an Add notification still gets one runner, because
                    // the two-argument AddOutboundRunner skips servers already in the map.
                    var mediaServers = mEntityCache.GetMediaServersOfType<EmailMediaServer>();

                    foreach (var mediaServer in mediaServers)
                    {
                        AddOutboundRunner(mediaServer);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the subscriptions are dropped and the field reset so the next login
                // retries; runners already started keep running.
                mMediaServerSubscriptions?.Dispose();
                mMediaServerSubscriptions = null;
                Logger.Log(this, Level.Error, "Failed to initialize Outbound workflows: {0}", ex);
            }
        }

        /// <summary>
        /// Resolves the server's outbound workflow and starts a runner, or waits for that workflow
        /// to be added if it is not configured yet.
        /// </summary>
        private void AddOutboundRunner(EmailMediaServer mediaServer)
        {
            if (mediaServer.OutboundRoutingWorkflowRefID == Guid.Empty)
            {
                Logger.Log(this, Level.Info, "No Outbound workflow configured for Email Media Server. EmailMediaServerName:[{0}] EmailMediaServerID:[{1}]", mediaServer.Name, mediaServer.ID);
                return;
            }

            // Watch for conversation workflow changes.
            var workflowSubscription = mConfigProvider.Workflows.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems)
                .Where(w => w.ID == mediaServer.OutboundRoutingWorkflowRefID)
                .Take(1)
                .Subscribe(w =>
                {
                    Logger.Log(this, Level.Info, "Associated Outbound workflow added: starting new OutboundRunner. EmailMediaServerName:[{0}] EmailMediaServerID:[{1}] WorkflowID:[{2}]",
                        mediaServer.Name, mediaServer.ID, mediaServer.OutboundRoutingWorkflowRefID);
                    lock (mOutboundRunners)
                    {
                        // Clears its own pending entry before starting the runner, so
                        // RemoveOutboundRunner no longer treats this server as waiting.
                        mPendingWorkflowSubscriptions.Remove(mediaServer);
                    }
                    AddOutboundRunner(mediaServer, w);
                });

            // Setup the workflow.
            var workflow = mConfigProvider.Workflows.Query(workflows => workflows.FirstOrDefault(w => w.ID == mediaServer.OutboundRoutingWorkflowRefID));
            // No workflow yet: the subscription stays alive and is stored as pending instead of
            // starting a runner.
            if (workflow == null)
            {
                Logger.Log(this, Level.Info, "Unable to find the Outbound workflow associated with Email Media Server: waiting for the workflow to be added. EmailMediaServerName:[{0}] EmailMediaServerID:[{1}] WorkflowID:[{2}]",
                    mediaServer.Name, mediaServer.ID, mediaServer.OutboundRoutingWorkflowRefID);
                // Kept so that removing the server, or Stop, cancels the wait.
                lock (mOutboundRunners)
                {
                    IDisposable previous;
                    // A server seen twice before its workflow arrives keeps only the newest wait;
                    // the earlier one is disposed so it cannot start a second attempt.
                    if (mPendingWorkflowSubscriptions.TryGetValue(mediaServer, out previous))
                    {
                        previous.Dispose();
                    }
                    mPendingWorkflowSubscriptions[mediaServer] = workflowSubscription;
                }
                return;
            }
            // The workflow already exists, so the wait is no longer needed and is disposed before
            // the runner starts.
            workflowSubscription.Dispose();
            AddOutboundRunner(mediaServer, workflow);
        }

        private void AddOutboundRunner(EmailMediaServer mediaServer, IWorkflowEntity workflow)
        {
            lock (mOutboundRunners)
            {
                // Guards against duplicate runners for one server, for example when seeding and an
                // Add notification both arrive; the existing runner is kept and a warning is
                // logged.
                if (mOutboundRunners.ContainsKey(mediaServer))
                {
                    Logger.Log(this, Level.Warn, "An existing OutboundRunner associated with the Email Media Server has already started. EmailMediaServerName:[{0}] EmailMediaServerID:[{1}] WorkflowID:[{2}]",
                        mediaServer.Name, mediaServer.ID, mediaServer.OutboundRoutingWorkflowRefID);
                    return;
                }
                // Thread count and delay come from application settings; the lambda builds a fresh
                // outbound media record for this server, with empty strings and Guid.Empty, each
                // time the runner invokes it.
                var runner = new OutboundRunner(workflow, mWorkflowProvider, mRealtimeProvider, mWorkflowHandler, Settings.Default.Email_OutboundThreads, Settings.Default.Email_OutboundDelay, () => 
                    mMediaRecordConstructorFactory.CreateMediaRecordConstructor().CreateOutboundMediaRecord(mediaServer, "", "", Guid.Empty));
                mOutboundRunners.Add(mediaServer, runner);
                // The runner is started while the lock is held, so Stop or RemoveOutboundRunner
                // cannot see it in the map before it has started.
                runner.Start();
            }
            Logger.Log(this, Level.Debug, "New OutboundRunner started. EmailMediaServerName:[{0}] EmailMediaServerID:[{1}] WorkflowName:[{2}] WorkflowID:[{3}]",
                mediaServer.Name, mediaServer.ID, workflow.Name, workflow.ID);
        }

        private void RemoveOutboundRunner(EmailMediaServer mediaServer)
        {
            lock (mOutboundRunners)
            {
                IDisposable pending;
                // Cancelling the pending wait stops a workflow added later from starting a runner
                // for a server that no longer exists.
                if (mPendingWorkflowSubscriptions.TryGetValue(mediaServer, out pending))
                {
                    pending.Dispose();
                    mPendingWorkflowSubscriptions.Remove(mediaServer);
                }
                OutboundRunner runner;
                // A server with no runner, such as one that had no outbound workflow, is a no-op
                // here.
                if (mOutboundRunners.TryGetValue(mediaServer, out runner))
                {
                    runner.Stop();
                    mOutboundRunners.Remove(mediaServer);
                    Logger.Log(this, Level.Debug, "OutboundRunner stopped. EmailMediaServerName:[{0}] EmailMediaServerID:[{1}] WorkflowName:[{2}] WorkflowID:[{3}]",
                        mediaServer.Name, mediaServer.ID, runner.Workflow.Name, runner.Workflow.ID);
                }
            }
        }

        private EmailMediaServer GetActiveEmailMediaServer(string conversationId, string mailServerId)
        {
            try
            {
                // Exceptions are logged against the conversation and turned into null, which
                // ConversationCompleted reports as a missing server.
                return mConfigProvider.EmailMediaServers.Query(emailMediaServers =>
                    emailMediaServers.Cast<EmailMediaServer>().FirstOrDefault(e => e.ActiveMailServers.Contains(mailServerId)));
            }
            catch (Exception ex)
            {
                this.ConversationLog(conversationId, ex);
                return null;
            }
        }

        /// <summary>
        /// Each write is independent; if one throws, the remaining ones, including the Email
        /// variable, are skipped, but the record is still returned with the values already set.
        /// </summary>
        private IMediaRecord UpdateMediaRecord(string conversationId, IMediaRecord mediaRecord, WorkItemCompleted workItemCompleted)
        {
            try
            {
                // CC, BCC and attachment-name lists are flattened to single strings by
                // CommonHelper.GetListAsString before storage.
                mediaRecord.UpdateVariableData("<<CC>>", CommonHelper.GetListAsString(workItemCompleted.MailItem.CcAddresses));
                mediaRecord.UpdateVariableData("<<BCC>>", CommonHelper.GetListAsString(workItemCompleted.MailItem.BccAddresses));
                mediaRecord.UpdateVariableData("<<AttachmentCount>>", workItemCompleted.MailItem.AttachmentCount);
                mediaRecord.UpdateVariableData("<<AttachmentNames>>", CommonHelper.GetListAsString(workItemCompleted.MailItem.AttachmentNames));
                mediaRecord.UpdateVariableData("<<Priority>>", workItemCompleted.MailItem.Priority);
                mediaRecord.UpdateVariableData("<<MailServerId>>", workItemCompleted.MailItem.MailserverId);
                // The completing agent's ID is stored so the response workflow can tell who
                // answered.
                mediaRecord.UpdateVariableData("<<AgentId>>", workItemCompleted.AgentID);

                SetEmailSystemVariableUsingCompleteEmailAddress(conversationId, mediaRecord);
            }
            catch (Exception ex)
            {
                this.ConversationLog(conversationId, ex);
            }

            return mediaRecord;
        }

        /// <summary>
        /// Derives the Email variable from From, keeping only the address part when a display name
        /// is present; failures are logged, not rethrown.
        /// </summary>
        private void SetEmailSystemVariableUsingCompleteEmailAddress(string conversationId, IMediaRecord mediaRecord)
        {
            try
            {
                var email = mediaRecord.GetVariableData<string>("<<From>>");
                // A From value with no '<' is taken to be a bare address and copied to Email
                // unchanged.
                if (email.Contains("<"))
                {
                    // From address contains name and email, this is unexpected for a good From address
                    // strip off only email and set on system variable email
                    var posEmailStart = email.IndexOf("<", StringComparison.Ordinal);
                    // Example: for "Name <user@host>", IndexOf finds the first '<', Substring
                    // keeps "user@host>", Trim removes surrounding whitespace and Trim('>') strips
                    // the closing bracket, leaving "user@host".
                    email = email.Substring(posEmailStart + 1).Trim().Trim(new char[] { '>' });
                }

                mediaRecord.UpdateVariableData("<<Email>>", email);
            }
            catch (Exception ex)
            {
                this.ConversationLog(conversationId, ex);
            }
        }
        #endregion
    }
}
