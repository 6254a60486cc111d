/*
 * Collects per-call reporting records in memory while workflows run, publishes them on the
 * MassTransit service bus once they are complete, and passes configuration entity saves and
 * deletes through an MSMQ queue. Workflow start, routing, abandon and DTMF events update a device
 * record keyed by conversation id; WorkflowEnded removes and publishes that record. Condition
 * branch events build per-branch records under a key made of workflow type and conversation id,
 * and an IsDirty flag makes sure each one is published only once; the key is dropped when the
 * workflow ends. Callback events build a queue record and a FIFO of agent events per global call
 * id, and SubmitCallbackReportingData publishes and removes both. Entities written by
 * InsertUpdateEntity or DeleteEntity are read back by MessageQueueMediaReceiveMessage, which saves
 * or deletes them and keeps retrying while the configuration service is unreachable, until Dispose
 * signals it to stop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Messaging;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Common.Reporting.Conditions;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.Reporting.MessageQueueing;
using Elderix.Routing.Common.Reporting.Voice;
using Elderix.Routing.Common.Reporting.Voice.Callbacks;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Application.Data.Proxy;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.MessageQueueing;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Workflow;

using Token = jaltaRen.Framework.Common.Logging.Token;

namespace Elderix.Routing.Common.Reporting
{
    /// <summary>
    /// Device, condition and callback records live in the concurrent dictionaries below. The inner
    /// condition dictionaries are plain Dictionary instances, so every access to them happens
    /// inside lock (mLockObject), the same lock HookMsmqEvents takes. Most public entry points
    /// catch and log their own exceptions, so a reporting failure does not reach the workflow that
    /// called them.
    /// </summary>
    public class ReportingProvider : IReportingProvider, IDisposable
    {
        /// <summary>
        /// What a masked branch result (digits the caller keyed in) is reported and logged as.
        /// </summary>
        public const string MaskCharacters = "********";

        #region Member Variables

        /// <summary>
        /// True once HookMsmqEvents has attached the receive handler and started listening; Dispose
        /// sets it back to false. InsertUpdateEntity checks it and forces the hook when none has
        /// happened yet, for example before any LoggedIn event has fired.
        /// </summary>
        private bool mRegisteredToMSMQ;
        private readonly IServiceBus mServiceBus;
        private readonly IConfigProvider mConfigProvider;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Guards the inner condition dictionaries and the handler registration in HookMsmqEvents.
        /// </summary>
        private readonly object mLockObject = new object();
        private readonly IRealtimeProvider mRealtimeProvider;

        /// <summary>
        /// Queue through which entity saves and deletes reach this provider's own receive handler.
        /// It stays null when the constructor cannot create it, and Dispose checks for that.
        /// </summary>
        private readonly MessageQueueWrapper MessageQueueMedia;
        /// <summary>
        /// Held for the whole handling of each received message, including its retry waits, so
        /// entity saves run one at a time.
        /// </summary>
        private readonly object mMessageQueueLockObject = new object();
        /// <summary>
        /// Starts unsignaled. Dispose sets it, which ends the 3000 ms retry wait in
        /// MessageQueueMediaReceiveMessage at once and stops further retries; as a manual reset
        /// event it stays set from then on.
        /// </summary>
        private readonly ManualResetEvent mMessageQueueResetEvent = new ManualResetEvent(false);
        private CallbackApiProxy mCallbackApiProxy;
        /// <summary>
        /// Created on first access and reused for later calls. UpdateAndSubmitCallbackRecord and
        /// CancelCallbackRequest read and update callback requests through it.
        /// </summary>
        public CallbackApiProxy CallbackApiProxy
        {
            get { return mCallbackApiProxy ?? (mCallbackApiProxy = new CallbackApiProxy()); }
        }

        /// <summary>
        /// One device (port) record per conversation id. WorkflowStarted adds it, and Submit
        /// removes and publishes it when WorkflowEnded runs.
        /// </summary>
        private readonly ConcurrentDictionary<string, DeviceReportingDataRequest> mDeviceReportingDataRequest;
        /// <summary>
        /// The outer key comes from GetKey (workflow type plus conversation id). The inner key is
        /// the branch unique name from ToUniqueBranchSystemName, so a branch that is hit again
        /// reuses its record instead of adding a second one.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, ConditionReportingDataRequest>> mConditionReportingRequest;
        /// <summary>
        /// One callback queue record per global call id. CallbackCallStarted replaces it, and it is
        /// removed when SubmitCallbackReportingData publishes it.
        /// </summary>
        private readonly ConcurrentDictionary<string, CallbackQueueReportingDataRequest> mCallbackQueueReportingDataRequest;
        /// <summary>
        /// Agent events per global call id, kept in arrival order. CallbackAssignedToAgent enqueues
        /// them, CallbackAnswered updates the newest one, and SubmitCallbackAgentEventData dequeues
        /// the oldest one to publish it.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentQueue<CallbackAgentEventReportingDataRequest>> mCallbackAgentEventReportingDataRequest;
        #endregion

        #region Constructors

        /// <summary>
        /// Dependencies are stored as given. The queue wrapper and the login subscription are set
        /// up inside a try, so a failing MSMQ does not stop construction. Listening does not start
        /// here; it starts on the LoggedIn event or on the first InsertUpdateEntity call.
        /// </summary>
        public ReportingProvider(IServiceBus serviceBus, IRealtimeProvider realtimeProvider, IConfigProvider configProvider, IObservableEntityCache entityCache)
        {
            mServiceBus = serviceBus;
            mConfigProvider = configProvider;
            mEntityCache = entityCache;
            mRealtimeProvider = realtimeProvider;

            mDeviceReportingDataRequest = new ConcurrentDictionary<string, DeviceReportingDataRequest>();
            mConditionReportingRequest = new ConcurrentDictionary<string, Dictionary<string, ConditionReportingDataRequest>>();

            #region ZENVAFEN
            try
            {
                // If this throws, MessageQueueMedia stays null and the LoggedIn handler below is
                // never attached, because both lines sit in the same try.
                MessageQueueMedia = new MessageQueueWrapper(MessageQueueNames.RoutingMedia.GetStringValue(), null, new BinaryMessageFormatter());
                Authentication.Instance.LoggedIn += OnLoggedIn;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MSMQ is down {0}", ex.ToString());
            }
            #endregion

            // These two callback dictionaries are created after the try, so they exist even when
            // the queue setup failed.
            mCallbackQueueReportingDataRequest = new ConcurrentDictionary<string, CallbackQueueReportingDataRequest>();
            mCallbackAgentEventReportingDataRequest = new ConcurrentDictionary<string, ConcurrentQueue<CallbackAgentEventReportingDataRequest>>();
        }

        /// <summary>
        /// This can be called more than once, from LoggedIn and from InsertUpdateEntity. Each call
        /// restarts polling through ListenForMessages, while the handler stays attached only once.
        /// </summary>
        private void HookMsmqEvents()
        {
            lock (mLockObject)
            {
                mRegisteredToMSMQ = true;
                Logger.Log(Level.INFO, "ReportingProvider - Messages from MSMQ will be processed");
                // Without this removal, each repeated call would add another subscription, and
                // every received message would be saved once per subscription.
                MessageQueueMedia.ReceiveMessage -= MessageQueueMediaReceiveMessage;
                MessageQueueMedia.ReceiveMessage += MessageQueueMediaReceiveMessage;
                MessageQueueMedia.ListenForMessages();
            }
        }

        /// <summary>
        /// Subscribed in the constructor and removed in Dispose; starts consuming the queue once
        /// authentication reports a login.
        /// </summary>
        private void OnLoggedIn(object sender, EventArgs e)
        {
            HookMsmqEvents();
        }
        #endregion

        /// <summary>
        /// Records that the caller took a branch of a condition activity. It builds a dirty
        /// condition record and stores it under GetKey and the branch unique name; when a record
        /// already exists there, only its IsDirty flag is set again. It then publishes
        /// BranchStarted. The later submit methods publish the stored record and clear IsDirty.
        /// </summary>
        public void ConditionBranchResult(Guid workflowInstanceId, IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName, string digitsPressed, bool maskDigitResult, string conditionFriendlyName, string conditionSystemName)
        {
            try
            {
                // Workflow types listed in the NonReportableWorkflowTypes setting produce no
                // condition data at all.
                if (!CheckWorkflowTypeReportable(mediaRecord))
                {
                    return;
                }

                // The same timestamp serves as the record's start time and as the BranchStarted
                // event time.
                DateTimeOffset dateTimeNow = DateTimeOffset.Now;
                string ticketId = GetConversationId(mediaRecord);

                if (string.IsNullOrEmpty(ticketId))
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "ConditionBranchResult - TicketId is null");
                    return;
                }

                // The key adds the workflow type, so one conversation running under two different
                // workflow types keeps two separate condition sets. globalContactId holds the same
                // value as ticketId.
                string key = GetKey(mediaRecord);
                string globalContactId = GetConversationId(mediaRecord);

                string workflowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);
                // The workflow name is matched against callflows first, then against subroutines.
                // When neither matches, the record keeps Guid.Empty as WorkflowRefId.
                var callFlowDeviceRefId = Guid.Empty;
                var callflow = mEntityCache.GetDevice<Callflow>(callflow => callflow.Name == workflowName);
                if (callflow != null)
                {
                    callFlowDeviceRefId = callflow.ID;
                }
                else
                {
                    var subroutine = mEntityCache.GetDevice<Subroutine>(n => n.Name == workflowName);
                    if (subroutine != null)
                    {
                        callFlowDeviceRefId = subroutine.ID;
                    }
                }

                // RepeatCount starts at -1, so it reads 0 after the first SetConditionRepeat call.
                // A friendly name of 130 characters is stored as its first 100. A masked result is
                // stored as MaskCharacters instead of the digits.
                var provider = new ConditionReportingDataRequest
                {
                    ConditionActivityFriendlyName = conditionFriendlyName,
                    ConditionActivitySystemName = conditionSystemName,
                    StartConditionDateTime = dateTimeNow.DateTime,
                    WorkflowRefId = callFlowDeviceRefId,
                    WorkflowName = workflowName,
                    NodeId = mediaRecord.GetVariableData<int>(SystemVariableConstants.NodeId),
                    GlobalContactID = globalContactId,
                    BranchSystemName = branchSystemName,
                    BranchFriendlyName = branchFriendlyName.Length > 100 ? branchFriendlyName.Substring(0, 100) : branchFriendlyName,
                    BranchResult = maskDigitResult ? MaskCharacters : digitsPressed,
                    SubroutineName = mediaRecord.GetVariableData<string>(SystemVariableConstants.SubroutineName),
                    IsTerminatedByWorkflow = true,
                    IsDirty = true,
                    RepeatCount = -1
                };

                // The other condition methods find this record by the name
                // ToUniqueBranchSystemName gives for the workflow name, subroutine name and branch
                // system name.
                string conditionUniqueName = provider.ToUniqueBranchSystemName();

                // TryAdd does nothing when the key already has a dictionary, so branches recorded
                // earlier in the conversation are kept.
                mConditionReportingRequest.TryAdd(key, new Dictionary<string, ConditionReportingDataRequest>());

                lock (mLockObject)
                {
                    // A repeated branch keeps its original record, including its start time and
                    // repeat count. Only IsDirty is set, so the record will be submitted again.
                    if (!mConditionReportingRequest[key].ContainsKey(conditionUniqueName))
                    {
                        mConditionReportingRequest[key].Add(conditionUniqueName, provider);
                    }
                    else
                    {
                        mConditionReportingRequest[key][conditionUniqueName].IsDirty = true;
                    }

                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "ConditionBranchResult - ReportingData: {0}", mConditionReportingRequest[key][conditionUniqueName]);
                }

                // BranchStarted is published on every call, whether the record was new or reused.
                var branchStarted = new BranchStarted(ticketId, dateTimeNow, workflowInstanceId, branchFriendlyName, branchSystemName, digitsPressed, conditionFriendlyName, conditionSystemName);

                mServiceBus.Publish(branchStarted);
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Increments RepeatCount on an existing branch record and creates nothing when the
        /// conversation or the branch has no record. Example: after ConditionBranchResult
        /// (RepeatCount -1) and two repeat calls, RepeatCount is 1.
        /// </summary>
        public void SetConditionRepeat(IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName)
        {
            try
            {
                if (!CheckWorkflowTypeReportable(mediaRecord))
                {
                    return;
                }

                string key = GetKey(mediaRecord);

                string workflowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);
                string subroutineName = mediaRecord.GetVariableData<string>(SystemVariableConstants.SubroutineName);

                if (IsConditionReportingExists(key))
                {
                    string conditionUniqueName = ConditionReportingDataRequest.ToUniqueBranchSystemName(workflowName, subroutineName, branchSystemName);
                    lock (mLockObject)
                    {
                        if (mConditionReportingRequest[key].ContainsKey(conditionUniqueName))
                        {
                            mConditionReportingRequest[key][conditionUniqueName].RepeatCount += 1;
                            Logger.Log(Level.INFO, LoggingTokens.Reporting, "SetConditionRepeat - ReportingData: {0}", mConditionReportingRequest[key][conditionUniqueName]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Changes IsTerminatedByWorkflow, which ConditionBranchResult sets to true, but only while
        /// the record is still dirty. A record that has already been published keeps the value it
        /// was sent with.
        /// </summary>
        public void SetConditionTerminatedByWorkflow(IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName, bool terminatedCondition)
        {
            try
            {
                if (!CheckWorkflowTypeReportable(mediaRecord))
                {
                    return;
                }

                string key = GetKey(mediaRecord);

                string workflowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);
                string subroutineName = mediaRecord.GetVariableData<string>(SystemVariableConstants.SubroutineName);

                if (IsConditionReportingExists(key))
                {
                    // This temporary record carries only the three fields needed to build the
                    // unique branch name; it is never stored.
                    var data = new ConditionReportingDataRequest
                    {
                        SubroutineName = subroutineName,
                        WorkflowName = workflowName,
                        BranchSystemName = branchSystemName
                    };
                    string conditionUniqueName =  data.ToUniqueBranchSystemName();

                    lock (mLockObject)
                    {
                        if (mConditionReportingRequest.ContainsKey(key))
                        {
                            if (mConditionReportingRequest[key].ContainsKey(conditionUniqueName))
                            {
                                ConditionReportingDataRequest conditionReportingDataRequest = mConditionReportingRequest[key][conditionUniqueName];

                                if (conditionReportingDataRequest.IsDirty)
                                {
                                    conditionReportingDataRequest.IsTerminatedByWorkflow = terminatedCondition;
                                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "SetConditionTerminatedByworkflow - ReportingData: [{0}]", conditionReportingDataRequest);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Flags the branch record as terminated by a transfer, then publishes it through
        /// SubmitConditionReportData with a fixed description. The flag is set under the lock, and
        /// the submit, which takes the lock itself, runs after the lock is released. When no record
        /// is found, nothing is submitted.
        /// </summary>
        public void SetConditionTerminatedByTransfer(Guid workflowInstanceId, IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName)
        {
            try
            {
                if (!CheckWorkflowTypeReportable(mediaRecord))
                {
                    return;
                }

                string key = GetKey(mediaRecord);

                string workflowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);
                string subroutineName = mediaRecord.GetVariableData<string>(SystemVariableConstants.SubroutineName);

                if (IsConditionReportingExists(key))
                {
                    var found = false;
                    string conditionUniqueName = ConditionReportingDataRequest.ToUniqueBranchSystemName(workflowName, subroutineName, branchSystemName);

                    lock (mLockObject)
                    {
                        if (mConditionReportingRequest.ContainsKey(key))
                        {
                            if (mConditionReportingRequest[key].ContainsKey(conditionUniqueName))
                            {
                                ConditionReportingDataRequest conditionReportingDataRequest = mConditionReportingRequest[key][conditionUniqueName];

                                if (conditionReportingDataRequest != null)
                                {
                                    conditionReportingDataRequest.IsTerminatedByTransfer = true;
                                    found = true;
                                }
                            }
                        }
                    }

                    if (found)
                    {
                        SubmitConditionReportData(workflowInstanceId, mediaRecord, "Terminated by transfer set to true", branchFriendlyName, branchSystemName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

       
        /// <summary>
        /// Publishes one branch record. For multimedia workflow types a BranchEnded event goes out
        /// first. The stored record is then looked up by unique name, its Duration is set from its
        /// start time, IsDirty is cleared and the record is published. A record whose IsDirty is
        /// already false is only logged, so repeated calls never publish it twice. Example: a
        /// record started 5 seconds before this call is published with a Duration of 5 seconds.
        /// </summary>
        public void SubmitConditionReportData(Guid workflowInstanceId, IMediaRecord mediaRecord, string description, string branchFriendlyName, string branchSystemName)
        {
            string workflowName = null;

            try
            {
                if (!CheckWorkflowTypeReportable(mediaRecord))
                {
                    return;
                }

                DateTimeOffset dateTimeNow = DateTimeOffset.Now;
                string key = GetKey(mediaRecord);
                string ticketId = GetConversationId(mediaRecord);
                workflowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);
                WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
                PlatformType platformType = mediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);
                string subroutineName = mediaRecord.GetVariableData<string>(SystemVariableConstants.SubroutineName);

                // An empty or whitespace description is replaced, so the log line always states a
                // reason.
                if (string.IsNullOrWhiteSpace(description))
                {
                    description = "Submitting ConditionReportData";
                }

                // BranchEnded is published even when no condition record exists for the key.
                if (workflowType.IsMultimediaType())
                {
                    var branchEnded = new BranchEnded(ticketId, dateTimeNow, workflowInstanceId, workflowName, branchSystemName, subroutineName, description);

                    mServiceBus.Publish(branchEnded);
                }

                // Voice workflows on the OCS platform skip the missing-key error log.
                bool shouldLog = !(workflowType == WorkflowType.Voice && platformType == PlatformType.OCS);

                if (IsConditionReportingExists(key, shouldLog))
                {
                    lock (mLockObject)
                    {
                        string conditionUniqueName =
                            ConditionReportingDataRequest.ToUniqueBranchSystemName(workflowName, subroutineName, branchSystemName);

                        if (mConditionReportingRequest.ContainsKey(key) && mConditionReportingRequest[key].ContainsKey(conditionUniqueName))
                        {
                            ConditionReportingDataRequest provider = mConditionReportingRequest[key][conditionUniqueName];

                            // IsDirty is cleared before publishing. The hang-up and workflow-ended
                            // paths select only dirty records, so they skip records that have
                            // already been sent.
                            if (provider.IsDirty)
                            {
                                provider.IsDirty = false;
                                provider.Duration = dateTimeNow.DateTime.Subtract(provider.StartConditionDateTime);
                                Logger.Log(Level.INFO, LoggingTokens.Reporting, "[{0}] - {1}", description, provider);

                                mServiceBus.Publish(provider);
                            }
                            else
                            {
                                Logger.Log(Level.INFO, LoggingTokens.Reporting, "[{0}] - {1} has already been submitted", description, provider);
                            }
                        }
                        else
                        {
                            // The key can disappear between the earlier check and this lock,
                            // because SubmitConditionReportDataOnWorkflowEnded removes it without
                            // taking the lock.
                            if (!mConditionReportingRequest.ContainsKey(key))
                            {
                                Logger.Log(Level.WARN, LoggingTokens.Reporting, "Could not find a match for condition {0}-{1}.", branchFriendlyName, branchSystemName);
                                return;
                            }
                            // the provider has already been removed from mReportConditionProvider for some reason
                            // try to submit one last time to make sure that we are not misssing records.
                            ConditionReportingDataRequest provider = mConditionReportingRequest[key].Values.FirstOrDefault(n =>
                                n.BranchFriendlyName == branchFriendlyName && 
                                n.BranchSystemName == branchSystemName && 
                                n.WorkflowName == workflowName && 
                                n.IsDirty);

                            if (provider != null)
                            {
                                provider.IsDirty = false;
                                provider.Duration = dateTimeNow.DateTime.Subtract(provider.StartConditionDateTime);
                                Logger.Log(Level.INFO, LoggingTokens.Reporting, "[{0}] - {1}", description, provider);

                                mServiceBus.Publish(provider);
                            }
                            else
                            {
                                Logger.Log(Level.WARN, LoggingTokens.Reporting, "Could not find a match for condition {0}-{1}.", branchFriendlyName, branchSystemName);
                            }
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, LoggingTokens.Reporting, "Ticket ID does not Exist {0}", ticketId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Publishes every still-dirty condition of the conversation when a hangup activity runs.
        /// The key is not removed, so branches taken later in the same workflow can still be stored
        /// and submitted. The dirty list is copied under the lock and submitted after the lock is
        /// released. Each SubmitConditionReportData call clears IsDirty, so a second hang-up finds
        /// nothing to send.
        /// </summary>
        public void SubmitAllConditionsOnWorkflowHangUp(Guid workflowInstanceId, IMediaRecord mediaRecord)
        {
            try
            {
                if (!CheckWorkflowTypeReportable(mediaRecord))
                {
                    return;
                }

                string key = GetKey(mediaRecord);

                if (IsConditionReportingExists(key, false))
                {
                    List<KeyValuePair<string, ConditionReportingDataRequest>> list;
                    lock (mLockObject)
                    {
                        if (!mConditionReportingRequest.ContainsKey(key))
                        {
                            return;
                        }

                        list = mConditionReportingRequest[key].Where(c => c.Value.IsDirty)
                            .ToList();
                    }

                    foreach (KeyValuePair<string, ConditionReportingDataRequest> item in list)
                    {
                        SubmitConditionReportData(workflowInstanceId, mediaRecord,
                            "workflow has executed a hangup activity, submit all outstanding conditions",
                            item.Value.BranchFriendlyName, item.Value.BranchSystemName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }
        /// <summary>
        /// Final flush of a conversation's conditions. Each dirty condition is marked with whether
        /// the user abandoned the workflow and published in order of the time-of-day part of its
        /// DateTimeUTC. The whole conversation key is then removed, so later condition calls for it
        /// find no records.
        /// </summary>
        public void SubmitConditionReportDataOnWorkflowEnded(Guid workflowInstanceId, IMediaRecord mediaRecord, bool workflowWasAbandon)
        {
            try
            {
                if (!CheckWorkflowTypeReportable(mediaRecord))
                {
                    return;
                }

                string key = GetKey(mediaRecord);

                if (IsConditionReportingExists(key, false))
                {
                    List<KeyValuePair<string, ConditionReportingDataRequest>> list;
                    lock (mLockObject)
                    {
                        if (!mConditionReportingRequest.ContainsKey(key))
                        {
                            return;
                        }

                        list = mConditionReportingRequest[key].Where(c => c.Value.IsDirty)
                            .OrderBy(c => c.Value.DateTimeUTC.TimeOfDay)
                            .ToList();
                    }

                    foreach (KeyValuePair<string, ConditionReportingDataRequest> item in list)
                    {
                        // IsTerminatedByUser is set only on records that are still dirty; records
                        // already published keep the value they were sent with.
                        item.Value.IsTerminatedByUser = workflowWasAbandon;
                        string description = string.Format("SubmitConditionReportDataOnWorkflowEnded - IsTerminatedByUser: {0}", item.Value.IsTerminatedByUser);
                        SubmitConditionReportData(workflowInstanceId, mediaRecord, description, item.Value.BranchFriendlyName, item.Value.BranchSystemName);
                    }

                    var entry = new Dictionary<string, ConditionReportingDataRequest>();
                    // Removing the key ends condition tracking for this conversation; a later
                    // ConditionBranchResult starts a fresh dictionary.
                    mConditionReportingRequest.TryRemove(key, out entry);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Creates the device record only on the first start for a conversation: TryAdd fails when
        /// the ticket id is already present, and the existing record is then only logged. Inbound
        /// workflows also get the contact id, hunt group and ANI, with null values stored as empty
        /// strings. The record time comes from the media server clock of the workflow's node.
        /// </summary>
        public void WorkflowStarted(IMediaRecord mediaRecord)
        {
            try
            {
                string workflowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);

                int nodeId = mediaRecord.GetVariableData<int>(SystemVariableConstants.NodeId);

                string ticketId = GetConversationId(mediaRecord);

                string ani = mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani);
                string globalCallId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);

                if (string.IsNullOrEmpty(ticketId))
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "WorkflowStarted - TicketId is null");
                    return;
                }

                string huntGroup = mediaRecord.GetVariableData<string>(SystemVariableConstants.HuntGroup);
                WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
                PlatformType platformType = mediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);
                // On OCS the call control id is empty. Other platforms pass the TicketId variable,
                // which is read separately from the conversation id used as the dictionary key.
                string callControlId = platformType == PlatformType.OCS ? string.Empty : mediaRecord.GetVariableData<string>(SystemVariableConstants.TicketId);

                if (mDeviceReportingDataRequest.TryAdd(ticketId, new DeviceReportingDataRequest(callControlId)))
                {
                    mDeviceReportingDataRequest[ticketId].WorkflowName = workflowName;
                    mDeviceReportingDataRequest[ticketId].IsInBound = workflowType.IsWorkflowInbound();
                    mDeviceReportingDataRequest[ticketId].NodeId = nodeId;

                    if (mDeviceReportingDataRequest[ticketId].IsInBound)
                    {
                        mDeviceReportingDataRequest[ticketId].GlobalContactID = ticketId;
                        mDeviceReportingDataRequest[ticketId].HuntGroupDN = string.IsNullOrEmpty(huntGroup) ? string.Empty : huntGroup;
                        mDeviceReportingDataRequest[ticketId].ANI = string.IsNullOrEmpty(ani) ? string.Empty : ani;

                        // Only PHONE_SYSTEM_IXVIRA records carry the global call id in
                        // MiTAIGlobalCallID; for that platform the key itself comes from
                        // ReportingId, as GetConversationId shows.
                        if (platformType == PlatformType.PHONE_SYSTEM_IXVIRA)
                        {
                            mDeviceReportingDataRequest[ticketId].MiTAIGlobalCallID = globalCallId;
                        }
                    }

                    string endpoint = mediaRecord.GetVariableData<string>(VoiceVariableConstants.EndpointSipAddress);

                    // The SIP endpoint address is compared with configured endpoint dialables,
                    // case-insensitively, through ToLower on both sides. With no match,
                    // EndPointPkey is left unset.
                    if (!string.IsNullOrEmpty(endpoint))
                    {
                        Endpoint foundEndpoint = mConfigProvider.EndPoints.Query(
                            eps => eps.FirstOrDefault(ep => ep.Dialable.ToLower() == endpoint.ToLower()));

                        if (foundEndpoint != null)
                        {
                            mDeviceReportingDataRequest[ticketId].EndPointPkey = foundEndpoint.ID;
                        }
                    }

                    mDeviceReportingDataRequest[ticketId].IsOffered = true;

                    // The media server is the one whose NodeID equals the workflow's node. If none
                    // matches, reading its ID throws and the catch logs the exception; the record
                    // stays stored without its time set.
                    MediaServerBase mediaServer = mConfigProvider.MediaServers.Query(mediaServers => mediaServers.FirstOrDefault(n => n.NodeID == nodeId));
                    DateTime mediaServerTime = mRealtimeProvider.ProviderManager.GetMediaServerTimeProvider().GetTimeFor(mediaServer.ID);
                    mDeviceReportingDataRequest[ticketId].SetDateTime(mediaServerTime);
                }

                Logger.Log(Level.INFO, LoggingTokens.Reporting, "WorkflowStarted - ReportingData: {0}", mDeviceReportingDataRequest[ticketId]);
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Finishes the device record. Duration runs from the record's DateTimeUTC to now and is
        /// skipped when DateTimeUTC was never set (DateTime.MinValue). Submit then removes and
        /// publishes the record. A conversation with no record is only logged at debug level.
        /// </summary>
        public void WorkflowEnded(IMediaRecord mediaRecord)
        {
            try
            {
                string ticketId = GetConversationId(mediaRecord);

                if (string.IsNullOrEmpty(ticketId))
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "WorkflowEnded - TicketId is null");
                    return;
                }

                DeviceReportingDataRequest provider;

                if (mDeviceReportingDataRequest.Any() && mDeviceReportingDataRequest.TryGetValue(ticketId, out provider))
                {
                    if (provider == null)
                    {
                        return;
                    }

                    if (provider.DateTimeUTC != DateTime.MinValue)
                    {
                        provider.Duration = DateTime.UtcNow.Subtract(provider.DateTimeUTC);
                    }
                        
                    Submit(ticketId);
                }
                else
                {
                    Logger.Log(Level.DEBUG, LoggingTokens.Reporting, "WorkflowEnded - Could not find ticketId {0} inside of mDeviceReportingDataRequest obejct", ticketId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Stores the latest routing outcome: a successful route sets IsRouted true and
        /// IsFailedRoute false, a failed one does the opposite, and the destination is kept either
        /// way. Nothing happens when WorkflowStarted created no record.
        /// </summary>
        public void Routed(IMediaRecord mediaRecord, bool successful, string destination)
        {
            try
            {
                string ticketId = GetConversationId(mediaRecord);

                if (string.IsNullOrEmpty(ticketId))
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "Routed - TicketId is null");
                    return;
                }

                if (mDeviceReportingDataRequest.TryGetValue(ticketId, out DeviceReportingDataRequest provider))
                {
                    provider.IsRouted = successful;
                    provider.IsFailedRoute = !successful;
                    provider.Destination = destination;
                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "Transferred - Port {0} Transferred value {1}; destination {2}", ticketId, provider.IsRouted, provider.Destination);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Once IsAbandoned is true, later calls cannot clear it. IsOffered, which WorkflowStarted
        /// sets to true, can only be turned off here, when offerred is false. Example: a call with
        /// abandoned true followed by one with false leaves IsAbandoned true.
        /// </summary>
        public void WorkflowAbandoned(IMediaRecord mediaRecord, bool abandoned, bool offerred = true)
        {
            try
            {
                string ticketId = GetConversationId(mediaRecord);

                if (string.IsNullOrEmpty(ticketId))
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "WorkflowAbandoned - TicketId is null");
                    return;
                }

                if (mDeviceReportingDataRequest.TryGetValue(ticketId, out DeviceReportingDataRequest provider))
                {
                    if (!provider.IsAbandoned)
                        provider.IsAbandoned = abandoned;

                    if (!offerred)
                        provider.IsOffered = offerred;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }

        }

        /// <summary>
        /// Unlike most methods here, this one has no try, so exceptions from Publish reach the
        /// caller.
        /// </summary>
        public void SendDeviceData(DeviceDataEventArgs deviceEventArgs)
        {
            mServiceBus.Publish(deviceEventArgs);
        }

        /// <summary>
        /// Adds dataLength to the record's Dtmf counter. Example: calls with 3 and then 2 raise it
        /// by 5 in total.
        /// </summary>
        public void DataSent(IMediaRecord mediaRecord, int dataLength)
        {
            try
            {
                string ticketId = GetConversationId(mediaRecord);

                if (string.IsNullOrEmpty(ticketId))
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "DataSent - TicketId is null");
                    return;
                }

                if (mDeviceReportingDataRequest.TryGetValue(ticketId, out DeviceReportingDataRequest provider))
                {
                    provider.Dtmf += dataLength;
                    Logger.Log(Level.DEBUG, LoggingTokens.Reporting, "DataSent - Port {0} DTMF pressed", ticketId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }

        }

        /// <summary>
        /// Sends a SaveCallbackRequest as a request-response on the bus and returns the request
        /// task. The response handler only logs the response and the time elapsed since this method
        /// started. The timeout comes from the SubmitCallbackResponseTimeout setting.
        /// </summary>
        public Task SubmitCallbackRequest(tblAction_VWM_CallbackRequest callbackRequest)
        {
            var stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();
            // TrimStart removes every leading plus, so both '+123' and '++123' become '123'. The
            // change is made on the passed object itself.
            callbackRequest.CallerPhoneNumber = callbackRequest.CallerPhoneNumber.TrimStart('+');
            Logger.Log(this, Level.DEBUG, "Publishing callback request through MassTransit. {0}",
                callbackRequest);
            return mServiceBus.PublishRequestAsync(new SaveCallbackRequest(callbackRequest), contextCallback =>
            {
                contextCallback.Handle<SaveCallbackResponse>(response =>
                {
                    Logger.Log(this, Level.DEBUG,
                        "Received response through MassTransit for callback request with pkey {0}. " +
                        "MassTransit [Request-Response] operation took {1}",
                        callbackRequest.Pkey, stopWatch.Elapsed);
                });
                contextCallback.SetTimeout(Settings.Default.SubmitCallbackResponseTimeout);
            }).Task;
        }

        /// <summary>
        /// Writes an entity to the queue, to be saved by MessageQueueMediaReceiveMessage. If the
        /// handler was never hooked, it is hooked here first, so the written message is consumed
        /// even before any login event. An IEntity whose IsValid is false is not written. Objects
        /// that are not IEntity are written, and the receive handler later rejects them.
        /// </summary>
        public void InsertUpdateEntity(object entity)
        {
            try
            {
                if (!mRegisteredToMSMQ)
                {
                    Logger.Log(Level.WARN, "[{0}] - Forcing to call HookMsmqEvents IsLoggedIn [{1}]", this, Authentication.Instance.IsLoggedIn);
                    HookMsmqEvents();
                }

                var message = new MessageWrapper();
                var reqEntity = new RequestEntity(entity);

                var baseEntity = reqEntity.Entity as IEntity;
                if (baseEntity != null && !baseEntity.IsValid)
                {
                    Logger.Log(Level.ERROR,
                        "[{0}] - Entity type [{1}] is not valid and will not be pushed onto MSMQ", this,
                        entity.GetType().Name);
                    return;
                }

                MessageQueueMedia.Write(message.CreateMessage(reqEntity));
                Logger.Log(Level.INFO, "[{0}] - Entity type [{1}] has been pushed onto MSMQ", this, entity.GetType().Name);
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Queues the entity for deletion by wrapping it with the extra true argument; the receive
        /// handler deletes and force-saves entities whose IsDeleted is set. Unlike
        /// InsertUpdateEntity, it does not hook the queue, check validity or catch exceptions.
        /// </summary>
        public void DeleteEntity(object entity)
        {
            var message = new MessageWrapper();
            var reqEntity = new RequestEntity(entity, true);

            MessageQueueMedia.Write(message.CreateMessage(reqEntity));

            Logger.Log(Level.INFO, "[{0}] - Entity type {1} has been popped onto MSMQ", this, entity.GetType().Name);
        }

        /// <summary>
        /// Stops processing in this order: the flag is cleared and the LoggedIn subscription
        /// removed, so a later login does not hook the queue again; the reset event releases any
        /// save waiting to retry; then the handler is detached and the queue disposed. The stop
        /// message is written at WARN level, but only when DEBUG logging is enabled.
        /// </summary>
        public void Dispose()
        {
            mRegisteredToMSMQ = false;
            Authentication.Instance.LoggedIn -= OnLoggedIn;
            mMessageQueueResetEvent.Set();
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.WARN, "ReportingProvider - Messages from MSMQ will NO longer be processed.");
            if (MessageQueueMedia != null)
            {
                MessageQueueMedia.ReceiveMessage -= MessageQueueMediaReceiveMessage;
                MessageQueueMedia.Dispose();
            }
        }

        /// <summary>
        /// Starts callback reporting for a call that carries a callback reference id. It replaces
        /// any existing queue record and agent-event queue for the global call id with new ones, so
        /// a retried callback starts from empty data. IsNew is true only on the first agent attempt
        /// (CallbackCurrentAttemptsAgent 0), and Requeued is true on any later one. Example:
        /// attempt 2 gives IsNew false and Requeued true.
        /// </summary>
        public void CallbackCallStarted(IMediaRecord mediaRecord)
        {
            try
            {
                var callbackRefId = mediaRecord.GetVariableData<Guid>(VoiceVariableConstants.CallbackReferenceId);
                if (callbackRefId != Guid.Empty)
                {
                    var nodeId = mediaRecord.GetVariableData<int>(SystemVariableConstants.NodeId);
                    string globalCallId = GetConversationId(mediaRecord);
                    if (string.IsNullOrEmpty(globalCallId))
                    {
                        return;
                    }

                    var destination = mediaRecord.GetVariableData<string>(VoiceVariableConstants.CallbackDestination);
                    var callbackCurrentAttemptsAgent = mediaRecord.GetVariableData<int>(VoiceVariableConstants.CallbackCurrentAttemptsAgent);
                    MediaServerBase mediaServer = mConfigProvider.MediaServers.Query(mediaServers => mediaServers.FirstOrDefault(n => n.NodeID == nodeId));
                    DateTime mediaServerTime = mRealtimeProvider.ProviderManager.GetMediaServerTimeProvider().GetTimeFor(mediaServer.ID);

                    var data = mCallbackQueueReportingDataRequest.AddOrUpdate(globalCallId, new CallbackQueueReportingDataRequest(), 
                        (port, callback) => new CallbackQueueReportingDataRequest());

                    // queueRefId is both the default QueueRefId and the out target of TryParse
                    // below.
                    Guid queueRefId = Guid.Empty;
                    data.QueueRefId = queueRefId;
                    data.Offered = true;
                    data.IsNew = callbackCurrentAttemptsAgent == 0;
                    data.Requeued = callbackCurrentAttemptsAgent != 0;

                    data.SetDateTime(mediaServerTime);

                    // The destination may be a queue id or a queue dialable number.
                    if (Guid.TryParse(destination, out queueRefId))
                    {
                        // When no queue has that id, the record keeps Guid.Empty as QueueRefId and
                        // gets no DN or node.
                        var queue = GetQueue(queueRefId);
                        if (queue != null)
                        {
                            data.QueueRefId = queue.ID;
                            data.QueueDN = queue.Dialable;
                            data.NodeId = queue.GetMediaServer().NodeID;
                        }
                    }
                    else
                    {
                        // A destination that is not a GUID is treated as a dialable number, and
                        // the first matching queue is used.
                        var queue = mEntityCache.GetDevicesByDialable<QueueBase>(destination).FirstOrDefault();
                        if (queue != null)
                        {
                            data.QueueRefId = queue.ID;
                            data.QueueDN = queue.Dialable;
                            data.NodeId = queue.GetMediaServer().NodeID;
                        }
                    }

                    // The agent-event queue is created after the queue record.
                    // CallbackAssignedToAgent waits for this key before it reads the queue record.
                    mCallbackAgentEventReportingDataRequest.AddOrUpdate(globalCallId, new ConcurrentQueue<CallbackAgentEventReportingDataRequest>(),
                        (callId, queue) => new ConcurrentQueue<CallbackAgentEventReportingDataRequest>());

                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "CallBackCallStarted - CallBackReportingData: Key[{0}] - {1}", globalCallId,
                        mCallbackQueueReportingDataRequest[globalCallId]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        private QueueBase GetQueue(Guid queueRefId)
        {
            return mEntityCache.GetDevice<QueueBase>(queueRefId);
        }

        /// <summary>
        /// Marks the callback record when the client's attempts have run out. A missing record is
        /// logged as an error by IsCallbackQueueReportingExists. This method has no try, so
        /// exceptions reach the caller.
        /// </summary>
        public void SetCallbackMaxRetriesExceeded(string globalCallId)
        {
            if (IsCallbackQueueReportingExists(globalCallId))
            {
                mCallbackQueueReportingDataRequest[globalCallId].MaxRetriesExceeded = true;
                Logger.Log(Level.INFO, LoggingTokens.Reporting, "ReportingProvider::SetCallbackMaxRetriesExceeded - Callback Max retries have been exceeded");
            }
        }

        /// <summary>
        /// Replaces the queue resolved in CallbackCallStarted with the given queue and that queue's
        /// media server node.
        /// </summary>
        public void SetCallbackQueueId(IMediaRecord mediaRecord, VoiceQueue queue)
        {
            try
            {
                string globalCallId = GetConversationId(mediaRecord);
                if (IsCallbackQueueReportingExists(globalCallId))
                {
                    mCallbackQueueReportingDataRequest[globalCallId].QueueRefId = queue.ID;
                    mCallbackQueueReportingDataRequest[globalCallId].NodeId = queue.GetMediaServer().NodeID;

                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "SetCallbackQueueId - CallBackReportingData: {0}", mCallbackQueueReportingDataRequest[globalCallId]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Classifies a disconnect before answer. When the queue's ShortAbandon span is at least
        /// the seconds waited, it counts as a short abandon; otherwise it is a full abandon, and
        /// exactly one of the two flags is true. Example: with ShortAbandon at 10 s, a disconnect
        /// after 6 s gives ShortAbandoned true, and one after 15 s gives Abandoned true.
        /// </summary>
        public void SetCallbackQueueAbandon(IMediaRecord mediaRecord, VoiceQueue queue, double totalSecondsBeforeDisconnect)
        {
            try
            {
                string globalCallId = GetConversationId(mediaRecord);

                if (IsCallbackQueueReportingExists(globalCallId))
                {
                    mCallbackQueueReportingDataRequest[globalCallId].ShortAbandoned = queue.ShortAbandon.TotalSeconds >= totalSecondsBeforeDisconnect;
                    mCallbackQueueReportingDataRequest[globalCallId].Abandoned = !mCallbackQueueReportingDataRequest[globalCallId].ShortAbandoned;

                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "SetCallbackQueueAbandon -  CallBackReportingData: {0}", mCallbackQueueReportingDataRequest[globalCallId]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// The int reason is cast to CallbackRequestReason. Only reasons that IsRejected accepts
        /// mark the record, and Rejected is never cleared here.
        /// </summary>
        public void SetIsCallbackRejected(IMediaRecord mediaRecord, int reason)
        {
            try
            {
                string globalCallId = GetConversationId(mediaRecord);

                if (IsCallbackQueueReportingExists(globalCallId) && tblAction_VWM_CallbackRequest.IsRejected((CallbackRequestReason)reason))
                {
                    mCallbackQueueReportingDataRequest[globalCallId].Rejected = true;
                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "SetIsCallbackRejected - CallBackReportingData: {0}", mCallbackQueueReportingDataRequest[globalCallId]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Marks the queue record answered, then updates the newest agent event. That event is
        /// added by CallbackAssignedToAgent, possibly on another thread, so this method polls until
        /// the newest event belongs to the connected agent. If it still does not match after the
        /// waits, no agent event is changed.
        /// </summary>
        public void CallbackAnswered(IMediaRecord mediaRecord)
        {
            try
            {
                string globalCallId = GetConversationId(mediaRecord);
                if (!IsCallbackQueueReportingExists(GetConversationId(mediaRecord)))
                {
                    return;
                }

                mCallbackQueueReportingDataRequest[globalCallId].Answered = true;
                mCallbackQueueReportingDataRequest[globalCallId].GlobalContactID = globalCallId;

                Logger.Log(Level.INFO, LoggingTokens.Reporting, "CallbackAnswered - CallBackReportingData: {0}", mCallbackQueueReportingDataRequest[globalCallId]);

                Guid connectedAgentId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.AgentId);
                var agentEvent = mCallbackAgentEventReportingDataRequest[globalCallId].LastOrDefault();
                int retryCount = 1;
                // retryCount starts at 1 and the loop stops at 50, which gives at most 49 sleeps
                // of 40 ms, 1960 ms in all.
                while ((agentEvent == null || agentEvent.AgentRefId != connectedAgentId) && retryCount < 50)
                {
                    Logger.Log(Level.DEBUG, LoggingTokens.Reporting, "CallbackAnswered - Wait until the agent event is added for GlobalCallId: [{0}]", globalCallId);
                    retryCount++;
                    Thread.Sleep(40);
                    agentEvent = mCallbackAgentEventReportingDataRequest[globalCallId].LastOrDefault();
                }
                if (agentEvent != null && agentEvent.AgentRefId == connectedAgentId)
                {
                    // DateTimeUTC is set to now before SetDateTime applies the media server time.
                    // SubmitCallbackAgentEventData measures HandlingTime from DateTimeUTC.
                    agentEvent.DateTimeUTC = DateTime.Now.ToUniversalTime();
                    agentEvent.Answered = true;

                    var nodeId = mediaRecord.GetVariableData<int>(SystemVariableConstants.NodeId);
                    MediaServerBase mediaServer = mConfigProvider.MediaServers.Query(mediaServers => mediaServers.FirstOrDefault(n => n.NodeID == nodeId));
                    DateTime mediaServerTime = mRealtimeProvider.ProviderManager.GetMediaServerTimeProvider().GetTimeFor(mediaServer.ID);

                    agentEvent.SetDateTime(mediaServerTime);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Adds an unanswered agent event for the agent named in the AgentId variable, copying
        /// queue id, DN and node from the callback queue record. It first waits, at most 49 times
        /// 40 ms, for CallbackCallStarted to create the agent-event queue for this call. An unknown
        /// agent is only logged.
        /// </summary>
        public void CallbackAssignedToAgent(IMediaRecord mediaRecord)
        {
            try
            {
                Guid agentId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.AgentId);
                string globalCallId = GetConversationId(mediaRecord);
                int nodeId = mediaRecord.GetVariableData<int>(SystemVariableConstants.NodeId);

                Agent agent = mConfigProvider.Agents.Query(ags => ags.FirstOrDefault(a => a.ID == agentId));

                if (agent != null)
                {
                    int retryCount = 1;
                    while (!mCallbackAgentEventReportingDataRequest.ContainsKey(globalCallId) && retryCount < 50)
                    {
                        Logger.Log(Level.DEBUG, LoggingTokens.Reporting, "CallbackAssignedToAgent - Wait until the started callback is initialized completely for GlobalCallId: [{0}]", globalCallId);
                        retryCount++;
                        Thread.Sleep(40);
                    }
                    
                    var reportingData = new CallbackAgentEventReportingDataRequest()
                    {
                        AgentRefId = agent.ID,
                        NodeId = agent.GetMediaServer().NodeID,
                        AgentDN = agent.Reporting,
                        Answered = false
                    };
                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "CallbackAssignedToAgent - AgentEventData AgentDN {0}", agent.Reporting);

                    // The queue record is read through the indexer, so a call with no record
                    // throws, the catch logs it, and nothing is enqueued.
                    CallbackQueueReportingDataRequest existing = mCallbackQueueReportingDataRequest[globalCallId];
                    reportingData.DeviceRefId = existing.QueueRefId;
                    reportingData.CallbackDestination = existing.QueueDN;
                    reportingData.DeviceNodeId = existing.NodeId;
                    reportingData.GlobalContactID = globalCallId;
                    mCallbackAgentEventReportingDataRequest[globalCallId].Enqueue(reportingData);
                }
                else
                {
                    Logger.Log(Level.WARN, LoggingTokens.Reporting, "CallbackAssignedToAgent - Did not Add AgentReportingData - Agent/Extension DN {0}", agentId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Publishes the oldest agent event for the call. Handled is true for Completed_Success,
        /// TransferredByAgent and TransferToCallbackQueue; Requeued follows IsRequeued; Rejected is
        /// true only for Completed_Rejected_Agent. HandlingTime runs from the event's DateTimeUTC
        /// to now and is set only for answered events.
        /// </summary>
        public void SubmitCallbackAgentEventData(IMediaRecord mediaRecord, CallbackRequestReason cbReason)
        {
            try
            {
                string globalCallId = GetConversationId(mediaRecord);

                // The indexer throws when CallbackCallStarted never created a queue for this call;
                // the catch logs it and nothing is published.
                if (mCallbackAgentEventReportingDataRequest[globalCallId].TryDequeue(out CallbackAgentEventReportingDataRequest reportingData))
                {
                    reportingData.Handled = cbReason == CallbackRequestReason.Completed_Success || cbReason == CallbackRequestReason.TransferredByAgent || cbReason == CallbackRequestReason.TransferToCallbackQueue;
                    reportingData.Requeued = tblAction_VWM_CallbackRequest.IsRequeued(cbReason);
                    reportingData.Rejected = cbReason == CallbackRequestReason.Completed_Rejected_Agent;

                    if (reportingData.Answered)
                    {
                        reportingData.HandlingTime = DateTime.Now.ToUniversalTime() - reportingData.DateTimeUTC;
                    }

                    var nodeId = reportingData.DeviceNodeId;
                    var mediaServer = mConfigProvider.MediaServers.Query(mediaServers => mediaServers.FirstOrDefault(n => n.NodeID == nodeId)) as ICP3300MediaServer;

                    // An unanswered event is published only when the event's node has an
                    // ICP3300MediaServer whose SMDR options report internal unanswered calls.
                    // Otherwise it is dequeued and dropped.
                    if (reportingData.Answered || (mediaServer != null && mediaServer.GetSmdrOptions().ReportInternalUnansweredCalls))
                    {
                        Logger.Log(Level.INFO, LoggingTokens.Reporting, "SubmitCallbackAgentEventData - AgentReportingData submitted: {0}",
                            reportingData);
                        mServiceBus.Publish(reportingData);
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, LoggingTokens.Reporting, "SubmitCallbackAgentEventData - No AgentReportingData to Submit - globalCallId [{0}] CallbackRequest Reason {1}", globalCallId, cbReason);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Final step for a callback call. One agent event is submitted, and the queue record's
        /// Handled and Requeued flags are settled from the reason. The queue record is then removed
        /// and published, and the agent-event queue is removed. Any agent events still in that
        /// queue are discarded with a warning.
        /// </summary>
        public void SubmitCallbackReportingData(IMediaRecord mediaRecord, CallbackRequestReason reason)
        {
            try
            {
                string globalCallId = GetConversationId(mediaRecord);

                if (IsCallbackQueueReportingExists(globalCallId))
                {
                    SubmitCallbackAgentEventData(mediaRecord, reason);

                    if (reason == CallbackRequestReason.Completed_Success || reason == CallbackRequestReason.TransferredByAgent || reason == CallbackRequestReason.TransferToCallbackQueue)
                    {
                        mCallbackQueueReportingDataRequest[globalCallId].Handled = true;
                    }

                    mCallbackQueueReportingDataRequest[globalCallId].Requeued = tblAction_VWM_CallbackRequest.IsRequeued(reason);

                    // A requeue of a new callback is not counted as requeued.
                    if (mCallbackQueueReportingDataRequest[globalCallId].Offered && mCallbackQueueReportingDataRequest[globalCallId].Requeued && mCallbackQueueReportingDataRequest[globalCallId].IsNew)
                    {
                        mCallbackQueueReportingDataRequest[globalCallId].Requeued = false;
                    }

                    // A handled callback that was not new is reported as requeued even when the
                    // reason is not a requeue. Example: attempt 2 completing with
                    // Completed_Success has Handled true and IsNew false, so Requeued becomes
                    // true.
                    if (mCallbackQueueReportingDataRequest[globalCallId].Offered && mCallbackQueueReportingDataRequest[globalCallId].Handled && !mCallbackQueueReportingDataRequest[globalCallId].Requeued && !mCallbackQueueReportingDataRequest[globalCallId].IsNew)
                    {
                        mCallbackQueueReportingDataRequest[globalCallId].Requeued = true;
                    }

                    CallbackQueueReportingDataRequest callback;

                    // TryRemove is atomic, so the record is published at most once even if two
                    // callers reach this point.
                    if (mCallbackQueueReportingDataRequest.TryRemove(globalCallId, out callback))
                    {
                        Logger.Log(Level.INFO, LoggingTokens.Reporting, "SubmitCallbackReportingData -  CallbackReportingData submitted: {0}", callback);
                        mServiceBus.Publish(callback);
                    }

                    ConcurrentQueue<CallbackAgentEventReportingDataRequest> remainingAgentData;
                    if (mCallbackAgentEventReportingDataRequest.TryRemove(globalCallId, out remainingAgentData) && remainingAgentData.Count > 0)
                    {
                        Logger.Log(Level.WARN, LoggingTokens.Reporting,
                            "SubmitCallbackReportingData -  Not all CallbackReportingData for agents were submitted.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Settles the reporting for a callback call. When the reason code is still in progress,
        /// the agent hung up without a DTMF result. The stored request is then fetched, given
        /// reason UnknownNotInPBX and the next-request interval, and sent again. The local reason
        /// is updated too, so the reporting below uses UnknownNotInPBX. After that, a request with
        /// reason ClientMaxAttemptsReached marks the record, and SubmitCallbackReportingData
        /// publishes it.
        /// </summary>
        public void UpdateAndSubmitCallbackRecord(IMediaRecord mediaRecord)
        {
            Guid callback = mediaRecord.GetCallBackRefID();
            try
            {
                if (callback == Guid.Empty)
                {
                    return;  // callback request has been submitted, do not submit or update callback again
                }

                // The reason read from the media record is the default and may be replaced by the
                // requeue below.
                CallbackRequestReason reason = mediaRecord.GetVariableData<CallbackRequestReason>(VoiceVariableConstants.CallbackReasonCode);
                if (tblAction_VWM_CallbackRequest.IsInProgress(reason))
                {
                    Logger.Log(Level.WARN, LoggingTokens.Reporting, "{0} - Callback Request - Agent hang up without pressing DTMF - Requeuing callback request.", this);
                    // This inner try keeps a failed requeue from skipping the reporting submission
                    // below.
                    try
                    {
                        var callbackDurationInMinutes = mediaRecord.GetVariableData<int>(VoiceVariableConstants.CallbackNextRequestInMinutes);

                        tblAction_VWM_CallbackRequest cbRequest = CallbackApiProxy.Get(callback);
                        cbRequest.Reason = CallbackRequestReason.UnknownNotInPBX;
                        reason = cbRequest.Reason.Value;
                        cbRequest.RequestTimeExpirationDuration = callbackDurationInMinutes;
                        cbRequest.AttemptedCallsClient = mediaRecord.GetVariableData<int>(VoiceVariableConstants.CallbackMaxAttemptsClient);

                        // The returned task is not awaited, so the method goes on at once.
                        SubmitCallbackRequest(cbRequest);
                        Logger.Log(Level.INFO, LoggingTokens.Reporting, "{0} - Requeuing Callback Request - {1}", this, cbRequest);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, LoggingTokens.Reporting, "{0} - Callback Request reason code could not be updated due to the following error {1}", this, ex.ToString());
                    }
                }

                var callbackRequest = CallbackApiProxy.Get(callback);
                if (callbackRequest != null)
                {
                    if (callbackRequest.Reason == CallbackRequestReason.ClientMaxAttemptsReached)
                    {
                        SetCallbackMaxRetriesExceeded(GetConversationId(mediaRecord));
                    }
                }

                SubmitCallbackReportingData(mediaRecord, reason);
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Handles a call that reaches an agent while a callback is still being set up. If the
        /// reason is still in progress, the media record's callback reference is cleared, its
        /// reason is set to Completed_Success, and the stored request is saved with
        /// Completed_Success too. A call with no callback reference, or whose reason is no longer
        /// in progress, is left alone.
        /// </summary>
        public void CancelCallbackRequest(IMediaRecord mediaRecord)
        {
            Guid callback = mediaRecord.GetCallBackRefID();
            try
            {
                if (callback != Guid.Empty)
                {
                    if (tblAction_VWM_CallbackRequest.IsInProgress(mediaRecord.GetVariableData<CallbackRequestReason>(VoiceVariableConstants.CallbackReasonCode)))
                    {
                        Logger.Log(Level.WARN, LoggingTokens.Reporting, "{0} - Callback Request - Call delivered to agent while on HPIQ call back setup. So Cancelling this callback", this);

                        // The media record is updated before the save, so even if the save below
                        // fails, the call no longer carries the callback reference.
                        mediaRecord.UpdateVariableData(VoiceVariableConstants.CallbackReferenceId, Guid.Empty);
                        mediaRecord.UpdateVariableData(VoiceVariableConstants.CallbackReasonCode, CallbackRequestReason.Completed_Success);
                        try
                        {
                            tblAction_VWM_CallbackRequest cbRequest = CallbackApiProxy.Get(callback);
                            cbRequest.Reason = CallbackRequestReason.Completed_Success;

                            SubmitCallbackRequest(cbRequest);
                            Logger.Log(Level.INFO, LoggingTokens.Reporting, "{0} - Cancelling Callback Request - {1}", this, cbRequest);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR, LoggingTokens.Reporting, "{0} - Callback Request reason code could not be updated due to the following error {1}", this, ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Answers whether the callback destination queue is open now. The result starts as true
        /// and stays true when the destination is empty, matches no queue, the queue has no
        /// business schedule, or any lookup throws. Only a schedule that is found can return false.
        /// </summary>
        public bool IsQueueOpenForBusiness(IMediaRecord mediaRecord)
        {
            bool isOpen = true;
            Token token = LoggingTokens.GetRedirectToken(mediaRecord);
            try
            {
                var destination = mediaRecord.GetVariableData<string>(VoiceVariableConstants.CallbackDestination);
                var cacheManager = mediaRecord.GetEntityCache();

                if (!string.IsNullOrEmpty(destination))
                {
                    // The destination may name a call variable by id. In that case the variable's
                    // data, as a string, replaces the destination, and null data empties it.
                    var callVariable = cacheManager.GetDevice<CallVariable>(cv => cv.ID.ToString().Equals(destination, StringComparison.InvariantCultureIgnoreCase));

                    if (callVariable != null)
                    {
                        destination = callVariable.Data == null ? string.Empty : callVariable.Data.ToString();
                    }

                    if (!string.IsNullOrEmpty(destination))
                    {
                        // The resolved destination is compared with queue dialables exactly and
                        // with queue ids case-insensitively.
                        var queue = cacheManager.GetDevice<QueueBase>(q => q.Dialable == destination || q.ID.ToString().Equals(destination, StringComparison.InvariantCultureIgnoreCase));

                        if (queue != null)
                        {
                            var businessSchedule = cacheManager.GetDevices<BusinessSchedule>(
                                c => queue.BusinessHoursRefId == c.ID).FirstOrDefault();

                            if (businessSchedule != null)
                            {
                                isOpen = businessSchedule.IsOpenForBusiness(DateTime.Now);
                            }

                            Logger.Log(Level.INFO, token, "Queue [{0}] IsOpen [{1}] ", queue.Name, isOpen);
                        }
                    }
                    else
                    {
                        // Reached only when a call variable emptied the destination; a destination
                        // that was empty from the start is not logged.
                        Logger.Log(Level.WARN, token, "Callback destination is null or empty");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(token, ex);
            }
            return isOpen;
        }

        /// <summary>
        /// TryRemove means only the first call for a ticket id publishes its device record; later
        /// calls find nothing and do nothing.
        /// </summary>
        private void Submit(string ticketId)
        {
            try
            {
                if (string.IsNullOrEmpty(ticketId))
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "Submit - TicketId is null");
                    return;
                }

                DeviceReportingDataRequest provider;

                if (mDeviceReportingDataRequest.TryRemove(ticketId, out provider))
                {
                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "Submit - Port Data submitted {0}", provider);

                    mServiceBus.Publish(provider);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }
        }

        /// <summary>
        /// Returns false for a null key, an empty dictionary or a missing key, with an error log
        /// unless shouldLog is false. The hang-up and workflow-ended paths pass false.
        /// </summary>
        private bool IsConditionReportingExists(string key, bool shouldLog = true)
        {
            if (key == null || !mConditionReportingRequest.Any() || !mConditionReportingRequest.ContainsKey(key))
            {
                if (shouldLog)
                {
                    Logger.Log(Level.ERROR, LoggingTokens.Reporting, "IsConditionReportingExists -  ConditionReportingRequest is null for key [{0}]", key);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the workflow type's enum name, from ToString, with the configured
        /// NonReportableWorkflowTypes entries.
        /// </summary>
        private bool CheckWorkflowTypeReportable(IMediaRecord mediaRecord)
        {
            var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            if (Settings.Default.NonReportableWorkflowTypes.Contains(workflowType.ToString()))
            {
                Logger.Log(Level.INFO, LoggingTokens.Reporting, "[{0}] - Not Submitting Workflow Conditional Data for {1}", this, workflowType);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves or deletes one queued entity. Deleted entities are deleted and then force-saved.
        /// Other entities are saved only if they implement Csla ISavable; otherwise they are just
        /// logged as saved. A message that is not a RequestEntity is ignored, an entity that is not
        /// an IEntity is logged as an error, and any error other than CommunicationException ends
        /// processing of that message.
        /// </summary>
        private void MessageQueueMediaReceiveMessage(object obj)
        {
            if (obj is RequestEntity)
            {
                // The lock is held through the retry waits, so other received messages block until
                // this entity is saved or Dispose is called.
                lock (mMessageQueueLockObject)
                {
                    // The loop repeats only after a CommunicationException whose wait timed out;
                    // every other path returns.
                    while (true)
                    {
                        try
                        {
                            var reqEntity = obj as RequestEntity;
                            if (reqEntity.Entity is IEntity)
                            {
                                if (reqEntity.IsDeleted)
                                {
                                    var entity = (IEntity) reqEntity.Entity;
                                    entity.Delete();
                                    entity.ForceSave();
                                }
                                else
                                {
                                    var savable = reqEntity.Entity as Csla.Core.ISavable;
                                    if (savable != null)
                                    {
                                        savable.Save();
                                    }
                                }

                                Logger.Log(Level.INFO, "[{0}] - Message {1} was successfully saved", this, reqEntity.Entity.ToString());
                                return;
                            }

                            Logger.Log(Level.ERROR, "[{0}] - Message {1} is not IEntity!", this, reqEntity.Entity.ToString());
                            return;
                        }
                        catch (CommunicationException ex)
                        {
                            Logger.Log(Level.ERROR, "[{0}] - Could not save message - Config Service is down: Error: {1}",
                                this, ex.ToString());
                            // This waits up to 3000 ms and then tries to save the same entity
                            // again. The configuration service being unreachable is the one
                            // failure that is retried, and it is retried until Dispose is called.
                            if (mMessageQueueResetEvent.WaitOne(3000))
                            {
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR, "[{0}] - Could not save message - Error: {1}", this, ex.ToString());
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null id makes ContainsKey throw ArgumentNullException instead of returning false.
        /// </summary>
        private bool IsCallbackQueueReportingExists(string globalCallId)
        {
            if (!mCallbackQueueReportingDataRequest.ContainsKey(globalCallId))
            {
                Logger.Log(Level.ERROR, LoggingTokens.Reporting, "IsCallbackQueueReportingExists -  CallbackQueueReportingDataRequest {0} could not be found", globalCallId);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the node id of the media server hosting the agent or extension whose Reporting
        /// value matches. Agents are searched first among the filtered media servers, limited to
        /// the queue cluster when one is given. Extensions come next, limited to the queue cluster,
        /// else the port cluster, else no cluster. Last comes any agent with that Reporting value
        /// on any server. The result is -1 when nothing matches or an exception is caught.
        /// </summary>
        private int FindNodeByReportable(string reportable, IEnumerable<MediaServerBase> filteredMediaServers, Guid queueMediaServerClusterNameId, Guid portMediaServerClusterNameId)
        {
            int nodeId = -1;

            try
            {
                var agent = mEntityCache.GetDevice<Agent>(aRow => queueMediaServerClusterNameId != Guid.Empty ? aRow.Reporting == reportable && filteredMediaServers.Any(c => c.ID == aRow.MediaServerRefId && c.ClusterNameRefId == queueMediaServerClusterNameId) : aRow.Reporting == reportable && filteredMediaServers.Any(c => c.ID == aRow.MediaServerRefId));

                if (agent != null)
                {
                    Guid mediaServerId = agent.MediaServerRefId;
                    nodeId = GetMediaServerNodeId(mediaServerId);
                    Logger.Log(Level.INFO, LoggingTokens.Reporting, "FindNodeByReportable - Found NodeID [{0}] for Agent: [{1}]", nodeId, reportable);
                }
                else
                {
                    Extension extension = mEntityCache.GetDevice<Extension>(aRow =>
                    {
                        if (queueMediaServerClusterNameId != Guid.Empty)
                        {
                            return aRow.Reporting == reportable && filteredMediaServers.Any(c => c.ID == aRow.MediaServerRefId && c.ClusterNameRefId == queueMediaServerClusterNameId);
                        }

                        if (portMediaServerClusterNameId != Guid.Empty)
                        {
                            return aRow.Reporting == reportable && filteredMediaServers.Any(c => c.ID == aRow.MediaServerRefId && c.ClusterNameRefId == portMediaServerClusterNameId);
                        }

                        Logger.Log(Level.INFO, LoggingTokens.Reporting, "FindNodeByReportable - portClusterId and queueClusterId are empty using reportable {0} and the node {1} ", reportable, aRow.MediaServerRefId);
                        return aRow.Reporting == reportable && filteredMediaServers.Any(c => c.ID == aRow.MediaServerRefId);
                    });

                    if (extension != null)
                    {
                        nodeId = GetMediaServerNodeId(extension.MediaServerRefId);
                        Logger.Log(Level.INFO, LoggingTokens.Reporting, "FindNodeByReportable - Found NodeID [{0}] for Agent: [{1}]", nodeId, reportable);
                    }
                }

                // This last fallback ignores both the media server filter and the cluster ids.
                if (nodeId == -1)
                {
                    Agent agentRow = mEntityCache.GetDevice<Agent>(aRow => aRow.Reporting == reportable);

                    if (agentRow != null)
                    {
                        nodeId = GetMediaServerNodeId(agentRow.MediaServerRefId);
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, "FindNodeByReportable - Could not find NodeId for Agent [{0}] in AgentCollection.", reportable);

                        return -1;
                    }
                }

                if (nodeId == -1)
                {
                    Logger.Log(Level.ERROR, "FindNodeByReportable - Could not find NodeId for Agent [{0}].", reportable);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingTokens.Reporting, ex);
            }

            return nodeId;
        }

        private int GetMediaServerNodeId(Guid mediaServerId)
        {
            return mEntityCache.GetDevice<MediaServerBase>(mediaServerId).NodeID;
        }

        /// <summary>
        /// The conversation id is the GlobalCallId variable, except on PHONE_SYSTEM_IXVIRA, where
        /// the ReportingId variable is used instead. It keys the device and callback dictionaries
        /// and forms part of GetKey.
        /// </summary>
        private static string GetConversationId(IMediaRecord mediaRecord)
        {
            var platformType = mediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);

            string id = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);

            if (platformType == PlatformType.PHONE_SYSTEM_IXVIRA)
            {
                id = mediaRecord.GetVariableData<string>(SystemVariableConstants.ReportingId);
            }

            return id;
        }

        /// <summary>
        /// Combines the workflow type name with the conversation id, so workflow type Voice and
        /// conversation id 42 give "Voice-42". A null id still gives a non-null key, such as
        /// "Voice-".
        /// </summary>
        private static string GetKey(IMediaRecord mediaRecord)
        {
            var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            string id = GetConversationId(mediaRecord);

            return string.Format("{0}-{1}", workflowType, id);
        }
    }
}
