/*
 * Keeps every workflow tagged with the configured skill group pointing its connector at this
 * proxy's own client identity. Start resets state, builds that identity from the configured client
 * id and listens for websocket connectivity events. It then opens a workflow notification
 * subscription while scanning all tagged workflows at the same time, patching those that need it
 * and recording each confirmed one in a concurrent map. Manual update requests that arrive before
 * the scan finishes are queued and run afterwards. Workflow notifications and websocket reconnects
 * go through the same check-and-patch path.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using JalreNo.Admin.Generated.Model;
using JalreNo.Notifications;
using JalreNo.Notifications.Websocket;
using CloudLinkProxy.Models;
using CloudLinkProxy.Models.Cloudlink.Workflow;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.CloudlinkServices.Workflow;
using CloudLinkProxy.Services.Common;
using Ninject;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Services.ProxyServices
{
    public class WorkflowManagerService : IWorkflowManagerService, IService
    {
        #region Instance Variables and Constructor

        /// <summary>
        /// Built in SetCurrentIdentity from the proxy's client id. RequiresConnectorUpdate and
        /// UpdateConnector compare and rewrite each workflow's connector against it. Reset to null
        /// by ResetService.
        /// </summary>
        private CloudlinkIdentity mCurrentIdentity;
        private readonly ICloudlinkNotificationsService mNotificationsService;
        private readonly ICloudlinkWorkflowService mCloudlinkWorkflowService;
        private readonly ICloudlinkAdminService mCloudlinkAdminService;
        private readonly IApplicationSettingsService mApplicationSettingsService;
        private readonly string mCloudlinkSkillGroupId;
        /// <summary>
        /// Holds ids of workflows this service has found up to date or has patched. PatchWorkflow
        /// uses membership here to tell when a workflow it already owned has been rewritten by
        /// someone else.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> mManagedWorkflows; //WorkflowId, Name
        /// <summary>
        /// Filled by manual update requests made while the service is running but not yet ready.
        /// Read once in Start, after the initial scan.
        /// </summary>
        private List<string> mPendingWorkflowUpdates;
        /// <summary>
        /// Set only after the startup scan and the subscription have both completed. Until then,
        /// manual updates are queued instead of run.
        /// </summary>
        private bool mIsReady;
        private DateTime mLastAudit;
        /// <summary>
        /// Cache for the CloudlinkProxy property. LastModifiedBy checks compare against this field
        /// directly.
        /// </summary>
        private string mClp;
        /// <summary>
        /// Records the time of the last websocket disconnect, minus two seconds. It is used as the
        /// cutoff when rechecking after a reconnect. ResetService does not clear it.
        /// </summary>
        private DateTime? mLastDisconnectEvent;
        /// <summary>
        /// Clients whose deactivation is in progress, keyed by client id. This stops concurrent
        /// events from deactivating the same client twice.
        /// </summary>
        private readonly ConcurrentDictionary<string, ModelClient> mClientsForDeletion;
        private IDisposable mWorkflowSubscription;
        private IDisposable mConnectivitySubscription;

        public WorkflowManagerService(IKernel kernel)
        {
            mCloudlinkAdminService = (ICloudlinkAdminService)kernel.Get(typeof(ICloudlinkAdminService));
            mNotificationsService = (ICloudlinkNotificationsService)kernel.Get(typeof(ICloudlinkNotificationsService));
            mCloudlinkWorkflowService = (ICloudlinkWorkflowService)kernel.Get(typeof(ICloudlinkWorkflowService));
            mApplicationSettingsService = (IApplicationSettingsService)kernel.Get(typeof(IApplicationSettingsService));
            // The skill group id is read once here, so a settings change needs a new instance to
            // take effect.
            var appSettings = mApplicationSettingsService.GetSettings();
            mCloudlinkSkillGroupId = appSettings.CloudlinkRouterSkillgroupId;
            mManagedWorkflows = new ConcurrentDictionary<string, string>();
            mClientsForDeletion = new ConcurrentDictionary<string, ModelClient>();
            mPendingWorkflowUpdates = new List<string>();
        }

        #endregion

        #region Interface Overrides

        public string Name => "WorkflowManagerService";
        public int StopPriority => 0;
        public bool IsRunning { get; private set; }

        public async Task Start()
        {
            Logger.Log(this, Level.Info, "Starting Workflow Manager Service");
            // Reset runs first so a restart begins with empty maps and IsRunning false. IsRunning
            // is set true before the subscription and scan, whose callbacks check it.
            ResetService();
            SetCurrentIdentity();
            SubscribeToWebsocketConnectivityEvents();
            IsRunning = true;
            // The startup scan passes a null cutoff, so every tagged workflow is checked, not only
            // recent ones.
            await Task.WhenAll(
                SubscribeToWorkflowEvents(),
                UpdateExistingWorkflows(null)
            );
            // The ready flag is raised before the queue is drained. A request arriving now runs
            // directly instead of being added to a list nobody reads again.
            mIsReady = true;
            await HandlePendingWorkflowUpdates();
        }

        public async Task Stop()
        {
            Logger.Log(this, Level.Info, "Stopping Workflow Manager Service");
            // Stop clears state and flags and disposes the subscriptions made in Start. Their
            // handlers still check IsRunning before doing work.
            mWorkflowSubscription?.Dispose();
            mConnectivitySubscription?.Dispose();
            ResetService();
        }

        public async Task Restart()
        {
            Logger.Log(this, Level.Info, "Restarting Workflow Manager Service");
            // Stop disposes both subscriptions and clears state, so Start can subscribe again from
            // scratch.
            await Stop();
            await Start();
        }

        /// <summary>
        /// Returns a snapshot list of the keys, so later changes to the map do not show in a list a
        /// caller already holds.
        /// </summary>
        public List<string> ManagedWorkflowIds => mManagedWorkflows.Keys.ToList();

        #endregion

        #region Manual Update

        /// <summary>
        /// Handles a manual update request. It does nothing when the service is stopped, and queues
        /// the id while the startup scan is still running. Otherwise it fetches and checks the
        /// workflow at once. The placeholder display name only appears in log lines until the real
        /// activity has been fetched.
        /// </summary>
        public async Task UpdateExistingWorkflow(string workflowId)
        {
            if (IsRunning)
            {
                if (mIsReady)
                {
                    await UpdateExistingWorkflow(new ActivityPartial()
                    {
                        Id = workflowId,
                        DisplayName = "[Display Name Currently Unknown]"
                    });
                }
                else
                {
                    mPendingWorkflowUpdates.Add(workflowId);
                }
            }
        }

        #endregion

        #region Workflow Events

        private async Task OnWorkflowEdit(Publication publication)
        {
            try
            {
                var type = publication.Method;
                // Maps the notification method to a label used in logs. Any other method, such as
                // DELETE, yields null and the event is dropped.
                var evntType = type == "POST" ? "Create" : type == "PUT" ? "Update" : type == "PATCH" ? "Patch" : null;
                if (evntType != null)
                    await OnWorkflowEvent(publication, evntType);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "An error occurred handling a Workflow related event.");
                Logger.Log(this, e);
            }
        }

        private async Task OnWorkflowEvent(Publication publication, string evntType)
        {
            // Events that arrive after a stop are dropped here.
            if (!IsRunning)
            {
                return;
            }
            try
            {
                // The publication content is turned into a string and parsed as an Activity. A
                // null result is skipped without logging.
                var activity = (Activity)JalreNo.Utils.Deserialize(publication.Content.ToString(), typeof(Activity));

                if (activity != null)
                {
                    // Only workflows whose tags include the configured skill group id are acted
                    // on. A workflow with no tags counts as not tagged.
                    if (activity.Tags != null && activity.Tags.Contains(mCloudlinkSkillGroupId))
                    {
                        // A workflow whose connector already carries this proxy's identity is only
                        // logged. Otherwise its connector is rewritten.
                        if (WorkflowConnectorFactory.RequiresConnectorUpdate(activity, mCurrentIdentity))
                        {
                            Logger.Log(this, Level.Info, "Workflow {0} Event Received", evntType);
                            // Remove Client if the intent is to switch ownership from user to proxy
                            await PatchWorkflow(activity);
                        }
                        else
                        {
                            // This branch only changes the trace message, based on whether the
                            // last modifier matches the cached client id.
                            if (!String.IsNullOrEmpty(activity.LastModifiedBy) && activity.LastModifiedBy == mClp)
                            {
                                Logger.Log(this, Level.Trace, "Workflow {0} Event Received Caused by Cloudlink Proxy. Skipping", evntType, activity.LastModifiedBy);
                            }
                            else
                            {
                                Logger.Log(this, Level.Trace, "Workflow {0} Event Received Caused by Cloudlink Proxy. Connector/Identity is up to date. Skipping", evntType, activity.LastModifiedBy);
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Trace, "Workflow Event is for a workflow without the {0} tag. Skipping Event.",
                            mCloudlinkSkillGroupId);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "An error occurred handling a Workflow Event.");
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Finds the identity now on the workflow's connector. If that identity is a real client,
        /// and not the run-as-caller or run-as-owner markers, not the proxy itself, and not already
        /// being handled, the client is fetched. It is deactivated only if it is registered and
        /// active. Entering the deletion map first keeps two concurrent events from deactivating
        /// the same client.
        /// </summary>
        private async Task SeekAndDestroyOtherOwner(Activity activity)
        {
            var currentOwner = WorkflowConnectorFactory.GetConnectorIdentity(activity);
            if (!String.IsNullOrEmpty(currentOwner) &&
                currentOwner != WorkflowConnectorFactory.RunAsCaller &&
                currentOwner != WorkflowConnectorFactory.RunAsOwner &&
                currentOwner != CloudlinkProxy && !mClientsForDeletion.ContainsKey(currentOwner))
            {
                var client = await mCloudlinkAdminService.GetClient(currentOwner);
                {
                    if (client != null && client.Type != null &&
                        client.Type.Value == ModelClient.TypeEnum.Registered &&
                        client.Active != null &&
                        client.Active.Value)
                    {
                        // TryAdd is the real guard; two events can both pass the earlier
                        // ContainsKey check, but only one add succeeds.
                        if (!mClientsForDeletion.ContainsKey(currentOwner) &&
                            mClientsForDeletion.TryAdd(client.ClientId, client))
                        {
                            Logger.Log(this, Level.Warning,
                                "Deactivating Client Overwriting Cloudlink Proxy's identity on Workflows. Client: {0} - {1}",
                                client.ClientId, client.Name);
                            try
                            {
                            var deactivatedClient = await mCloudlinkAdminService.DeactivateClient(client);

                            if (deactivatedClient != null && deactivatedClient.Active != null && !deactivatedClient.Active.Value)
                            {
                                Logger.Log(this, Level.Warning, "Deactivated Client: {0} - {1}", deactivatedClient.ClientId,
                                    deactivatedClient.Name);
                                // After a confirmed deactivation, the method waits five seconds
                                // before the caller rewrites the connector.
                                await Task.Delay(TimeSpan.FromSeconds(5));
                            }

                            }
                            finally
                            {
                            // The finally block removes the entry even if deactivation throws, so
                            // a later takeover by the same client can be handled again.
                            mClientsForDeletion.TryRemove(client.ClientId, out client);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Subscription

        private async Task SubscribeToWorkflowEvents()
        {
            // Passes a subscription factory, an IsRunning check and logging callbacks to the
            // shared helper. The success callback stores the disposable so Stop can release it.
            // Each publication is handed to OnWorkflowEdit, which catches its own exceptions.
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                () => mNotificationsService.CreateWorkflowSubscription(),
                () => IsRunning,
                () => Logger.Log(this, Level.Info, "Creating subscription for Workflow Adds/Edits"),
                newSub =>
                {
                    Logger.Log(this, Level.Debug, "Created subscription for Workflow Adds/Edits");
                    mWorkflowSubscription = newSub.NotificationsObservable().Subscribe(async pub => { await OnWorkflowEdit(pub); });
                },
                waitTime => Logger.Log(this, Level.Error,
                    "An error occurred creating subscription for Workflow Adds/Edits. Trying again in {0} seconds...", waitTime),
                () => Logger.Log(this, Level.Info,
                    "Workflow Manager Service is no longer running, aborting creating subscription for for Workflow Adds/Edits.")
            );
        }

        #endregion

        #region Workflow Changes

        /// <summary>
        /// Fetches all workflows with the skill group tag and checks each one concurrently. When a
        /// cutoff is given, only workflows created on or after it are kept, or modified on or after
        /// it by someone other than the proxy. Any error is logged and swallowed.
        /// </summary>
        private async Task UpdateExistingWorkflows(DateTime? lastChanged)
        {
            try
            {
                Logger.Log(this, Level.Info, "Updating Cloudlink Workflows for Skillgroup {0}",
                    mCloudlinkSkillGroupId);
                var workflows = await mCloudlinkWorkflowService.GetAllActivitiesByTag(mCloudlinkSkillGroupId);
                if (workflows.Any())
                {
                    if (lastChanged != null)
                    {
                        // The cutoff is converted to UTC and then compared with CreatedOn
                        // converted to UTC, while LastModifiedOn is compared as it is. A
                        // workflow that matches either test is kept.
                        var upsert = ((DateTime)lastChanged).ToUniversalTime();
                        Logger.Log(this, Level.Info, "Filtering workflows created/modified on/after {0}",
                            lastChanged.ToString());
                        // For example, with a cutoff of 10:00, a workflow created at 09:00 and
                        // modified by another client at 10:05 is kept. The same workflow modified
                        // only by the proxy at 10:05 is dropped.
                        workflows = workflows.Where(w =>
                                w.CreatedOn.Value.ToUniversalTime() >= upsert ||
                                (w.LastModifiedOn.HasValue && w.LastModifiedOn.Value >= upsert && w.LastModifiedBy != CloudlinkProxy))
                            .ToList();
                        Logger.Log(this, Level.Info, "Found {0} Workflows created/modified on/after {1}",
                            workflows.Count, lastChanged.ToString());
                    }
                    else
                    {
                        Logger.Log(this, Level.Info, "Found {0} Workflows for Skillgroup", workflows.Count);
                    }

                    var workflowUpdates =
                        workflows.Select(async activity => { await UpdateExistingWorkflow(activity); });

                    // Each check catches its own errors, so one failing workflow does not stop the
                    // others.
                    await Task.WhenAll(workflowUpdates);
                }
                else
                {
                    Logger.Log(this, Level.Info, "Found 0 Workflows for Skillgroup");
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "An error occurred Updating Existing Workflows for Skillgroup {0}",
                    mCloudlinkSkillGroupId);
                Logger.Log(this, e);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Clears the flags, both maps, the identity and the cached client id. The pending list and
        /// the last disconnect time are left unchanged.
        /// </summary>
        private void ResetService()
        {
            IsRunning = false;
            mIsReady = false;
            mManagedWorkflows.Clear();
            mClientsForDeletion.Clear();
            mCurrentIdentity = null;
            mClp = null;
        }

        private void SetCurrentIdentity()
        {
            // Reading CloudlinkProxy here reloads the client id from settings, because
            // ResetService has just nulled the cache.
            mCurrentIdentity = new CloudlinkIdentity()
            {
                Id = CloudlinkProxy,
                Type = CloudlinkIdentityType.Identity
            };
        }
        
        private async Task HandlePendingWorkflowUpdates()
        {
            // Duplicate ids are collapsed, and ids the startup scan already recorded are skipped.
            // For example, pending a, a, b with a already managed runs only b.
            var handlePendingWorkflowUpdates = mPendingWorkflowUpdates
                .Distinct()
                .Where(id => !mManagedWorkflows.ContainsKey(id))
                .Select(async id => { await UpdateExistingWorkflow(id); });
            await Task.WhenAll(handlePendingWorkflowUpdates);
        }

        /// <summary>
        /// Re-fetches the full activity by id, so the partial passed in only supplies the id and a
        /// name for logging. The workflow is patched if its connector differs from this proxy's
        /// identity. Otherwise it is recorded as managed.
        /// </summary>
        private async Task UpdateExistingWorkflow(ActivityPartial activityPartial)
        {
            try
            {
                Logger.Log(this, Level.Info, "Processing Workflow {0} - {1}", activityPartial.Id, activityPartial.DisplayName);
                var activity = await mCloudlinkWorkflowService.GetActivityById(activityPartial.Id);
                if (activity != null)
                {
                    if (WorkflowConnectorFactory.RequiresConnectorUpdate(activity, mCurrentIdentity))
                    {
                        await PatchWorkflow(activity);
                    }
                    else
                    {
                        Logger.Log(this, Level.Info, "Workflow {0} - {1} is up to date", activity.Id,
                            activity.DisplayName);
                        AddManagedWorkflow(activity);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Error, "Workflow {0} - {1} could not be retrieved by Id",
                        activityPartial.Id, activityPartial.DisplayName);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "An error occurred Updating Existing Workflow {0}", activityPartial.Id);
                Logger.Log(this, e);
            }
        }

        private async Task PatchWorkflow(Activity activity)
        {
            // A workflow already in the managed map that again needs an update has been
            // overwritten since this service set it. The other owner is handled before the
            // connector is rewritten.
            if (mManagedWorkflows.ContainsKey(activity.Id))
            {
                await SeekAndDestroyOtherOwner(activity);
            }
            activity.Connectors = WorkflowConnectorFactory.UpdateConnector(activity, mCurrentIdentity);
            Logger.Log(this, Level.Info, "Patching Workflow {0} - {1}", activity.Id, activity.DisplayName);
            var updatedActivity =
                await mCloudlinkWorkflowService.UpdateActivityAttributesById(activity.Id, "/connectors",
                    activity.Connectors);
            Logger.Log(this, Level.Debug, "Patched Workflow {0} - {1}", activity.Id, activity.DisplayName);
            if (updatedActivity != null)
            {
                AddManagedWorkflow(activity);
            }
        }

        private void AddManagedWorkflow(Activity activity)
        {
            // On a duplicate id, the update delegate returns the value already stored, so the
            // first display name recorded is kept.
            mManagedWorkflows.AddOrUpdate(activity.Id, activity.DisplayName,
                (id, name) => { return name; });
        }

        private async Task AuditWorkflowIdentities()
        {
            mLastAudit = DateTime.Now;
            var delay = TimeSpan.FromMinutes(5);
            while (IsRunning)
            {
                try
                {
                    Logger.Log(this, Level.Debug, "Waiting {0} before Auditing Workflow Identities", delay);
                    await Task.Delay(delay);
                    Logger.Log(this, Level.Debug, "Auditing Workflow Identities for workflows created/modified after: {0}", mLastAudit);
                    await UpdateExistingWorkflows(mLastAudit);
                    mLastAudit = DateTime.Now;
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "An error occurred auditing workflow identities");
                    Logger.Log(this, e);
                }
            }
        }

        private void SubscribeToWebsocketConnectivityEvents()
        {
            // On reconnect, workflows changed since just before the last disconnect are rechecked.
            // If no disconnect has been seen yet, the cutoff is null and every tagged workflow is
            // rechecked. Both branches are ignored while the service is stopped.
            mConnectivitySubscription = mNotificationsService
                .MqttSocketConnectivityObservable()
                .Subscribe(async message =>
                {
                    try
                    {
                        var data = (MqttSocket.ConnectivityEvent) message.Data;
                        if (data.EventStatus == MqttSocket.EventStatus.Connected && IsRunning)
                        {
                            Logger.Log(this, Level.Info,
                                "A websocket connectivity event was observed. Rechecking workflow identities.");
                            await UpdateExistingWorkflows(mLastDisconnectEvent);
                        }

                        if (data.EventStatus == MqttSocket.EventStatus.Disconnected && IsRunning)
                        {
                            Logger.Log(this, Level.Info,
                                "A websocket disconnect event was observed. Storing time for use during reconnection.");
                            // Two seconds are subtracted so changes made just before the
                            // disconnect are also caught. A disconnect seen at 12:00:05 stores
                            // 12:00:03.
                            mLastDisconnectEvent = DateTime.Now.AddSeconds(-2);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, Level.Error, "An Error occurred handling diagnostic event - {0}.",
                            message.ToString());
                        Logger.Log(this, e);
                    }
                });
        }

        /// <summary>
        /// Loads the proxy's client id from settings on first use and caches it in mClp. An empty
        /// or null setting is re-read on every access.
        /// </summary>
        private string CloudlinkProxy
        {
            get
            {
                if (String.IsNullOrEmpty(mClp))
                {
                    var appSettings = mApplicationSettingsService.GetSettings();
                    mClp = appSettings.CloudlinkClientId;
                }
                return mClp;
            }
        }

        #endregion
    }
}
