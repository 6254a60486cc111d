/*
 * Runs the provider's callback side. A polling loop walks every outbound dialer, logs its status
 * about once a minute and, for dialers set to run continuously, reads the site's pending callback
 * count and hands the dialer to EvaluateOutboundWfToStart. A separate worker drains the concurrent
 * queue that AddHPiQRecordToProcess fills, looking up each callback request by its reference key
 * and passing it to RunCallBackOutboundWf, which copies the request into workflow variables and
 * starts the configured subroutine. RecoverHPiQRecordsOnStartUp feeds that same method directly,
 * an audit task retries every 15 seconds until it succeeds, and the rest forwards explicit
 * interface actions to the base provider and re-adopts queued calls once the conversation manager
 * connects.
 */
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Server.Messaging;
using Polly;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions,
                                            MassTransit.Consumes<OriginateConversation>.Context,
                                            MassTransit.Consumes<AddDeviceToConference>.Context,
                                            MassTransit.Consumes<WorkItemNativePhoneMessage>.Context,
                                            MassTransit.Consumes<Dtmf>.All
    {
        #region HPiQ - Throttle CallBack Requests thread...
        /// <summary>
        /// Loops until mRun is cleared: each pass visits every dialer, then sleeps 5 seconds. Any
        /// exception that escapes a pass is logged and the loop waits 15 seconds before the next
        /// pass, so an error on one dialer also delays the dialers after it in that pass.
        /// </summary>
        private void ThrottleCallBackRequestsFunc()
        {
            while (mRun)
            {
                try
                {
                    foreach (var dialer in mOutbountDialers)
                    {
                        var ms = mEntityCache.GetDevice<MediaServerBase>(dialer.Key);
                        if (ms == null)
                        {
                            Logger.Log(Level.Warning, "OutboundDialer - Cannot Start Outbound Workflow - MediaServer is NULL for Key ={0}", dialer.Key);
                        }
                        if (ms != null)
                        {
                            // DateTime.MinValue marks a dialer that has never been logged; after
                            // that, Now holds the time of its last status log.
                            if (dialer.Value.Now == DateTime.MinValue || DateTime.Now.Subtract(dialer.Value.Now).Minutes >= 1)
                            {
                                Logger.Log(Level.Info, $"OutboundDialer - MediaServer: [{ms.Name}] - Workflow Associated: [{dialer.Value.Workflow.Name}] - " +
                                                       $"AlwaysRun: [{dialer.Value.Workflow.ContinuouslyExecute}] - SimultaneousCalls: [{dialer.Value.Workflow.SimultaneousCalls}] - " +
                                                       $"mThrottleCallBackDelayInSeconds: [{mThrottleCallBackDelayInSeconds}]- TotalWfRunning: [{dialer.Value.TotalWfRunning}]");
                                // Stamping the time here makes the next status line wait until the
                                // elapsed check above passes again.
                                dialer.Value.Now = DateTime.Now;
                            }
                        }
                        //AlwaysRun - Continuously execute
                        if (dialer.Value.Workflow.ContinuouslyExecute)
                        {
                            // If someone configures mThrottleCallBackDelayInSeconds to ZERO, then we skip the delay...
                            if (mThrottleCallBackDelayInSeconds > 0)
                            {
                                // Get count from CallbackRequests Entity/DB
                                int totalCount = mReportingProvider.CallbackApiProxy.GetTotalCallBackRequestCount(ms.SiteRefId);
                                // Update with the count in the Dialer...
                                lock (mSyncOutboundWfStart)
                                {
                                    // The count is written under mSyncOutboundWfStart because
                                    // other code reads and resets the dialer counters under the
                                    // same lock.
                                    dialer.Value.TotalCallBackCount = totalCount;
                                }
                                // Evaluate if we have anything in the CallbackRequests table...
                                if (totalCount > 0)
                                {
                                    // With no pending requests for the site, no workflow start is
                                    // evaluated for this dialer in this pass; the delay below
                                    // still applies.
                                    EvaluateOutboundWfToStart(ms, dialer.Value, false);
                                }
                                // Delay - do not Spin; Check the delay...
                                try
                                {
                                    // The delay is taken per continuous dialer, so a pass lasts at
                                    // least the sum of the delays plus the 5 second sleep; for
                                    // example, two such dialers with a 10 second delay give at
                                    // least 25 seconds per pass. Cancelling the token ends the
                                    // wait early, and the exception that Wait then throws is
                                    // caught just below.
                                    Task.Delay(mThrottleCallBackDelayInSeconds * 1000, mThrottleCallBackRequestsThreadCancelTokenSource.Token).Wait();
                                }
                                catch (Exception)
                                {
                                    Logger.Log(Level.Debug, "Delay ThrottleCallBackRequestsFunc has been cancelled ....");
                                }
                            }
                            else // If someone configures mThrottleCallBackDelayInSeconds to ZERO, then process the records w/o the delay...
                            {
                                // With the delay at zero, the count is not queried and evaluation
                                // runs on every pass, paced only by the 5 second sleep.
                                EvaluateOutboundWfToStart(ms, dialer.Value, false);
                            }
                        }
                    }
                    // Once cancellation is requested, the 5 second sleep is skipped so the loop
                    // reaches its mRun check without lingering.
                    if (!mThrottleCallBackRequestsThreadCancelTokenSource.IsCancellationRequested)
                    {
                        Thread.Sleep(5000);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    Thread.Sleep(15000);
                }
            }
            Logger.Log(Level.Debug, "Thread Exiting ThrottleCallBackRequestsFunc ....");
        }
        /// <summary>
        /// Sets TotalWfRunning back to zero for every dialer, taking mSyncOutboundWfStart for each
        /// dialer separately. Any exception is logged and the remaining dialers are left as they
        /// are.
        /// </summary>
        private void ResetOutboundDialer()
        {
            try
            {
                // Assumption: Found outbound wf with continuous execution will have a minimum of 1 CallBackReq Entity in the system
                //             at this point where we have not even started the mThrottleCallBackRequestsThreadFunc
                foreach (var dialer in mOutbountDialers)
                {
                    lock (mSyncOutboundWfStart)
                    {
                        dialer.Value.TotalWfRunning = (int)0;
                        Logger.Log(Level.Info, "ResetOutboundDialer - Resetting TotalWfRunning...");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        #endregion
        #region DND 3199 - Auditing CallBackRequests with InProgress status...
        /// <summary>
        /// Starts the audit on a background task and returns at once. Polly retries the audit call
        /// forever, every 15 seconds, until it returns; a successful audit then cancels
        /// mCallBackAuditCancelTokenSource. ExecuteAndCapture returns the outcome instead of
        /// throwing, so a cancellation that stops the retries ends the task quietly.
        /// </summary>
        private void AuditInProgressCallBackRequests()
        {
            Task.Run(new Action(() =>
            {
                // The retry attempt number is ignored, so every wait is a fixed 15 seconds with no
                // backoff.
                var policy = Policy
                                .Handle<Exception>()
                                .WaitAndRetryForever(
                                    retryAttempt => TimeSpan.FromSeconds(15),
                                    (ex, timeSpan) =>
                                    {
                                        Logger.Log(Level.Warning, "Auditing CallBackRequest with InProgress Status Failed - Retrying after: [{0}] secs - Failure: {1}",
                                                    timeSpan.TotalSeconds, ex.Message);
                                    }
                                );
                // Retry auditing CallBackRequests with InProgress Status...
                policy.ExecuteAndCapture((context, ct) =>
                {
                    Logger.Log(Level.Info, "Auditing CallBackRequest with InProgress Status...");
                    // The call returns the number of in-progress requests it audited. Any
                    // exception it throws is logged by the retry callback and the call is tried
                    // again.
                    int crbAuditeCount = mReportingProvider.CallbackApiProxy.AuditInProgressCallbackRequests();
                    Logger.Log(Level.Info, "Auditing CallBackRequest Successfull - InProgress Status - crbAuditeCount= [{0}]", crbAuditeCount);
                    // Cancel Thread CT once auditing is successfull...
                    CancelToken(mCallBackAuditCancelTokenSource);
                }
                , new Context("AuditInProgressCallBackRequests")
                , mCallBackAuditCancelToken);
            }));
        }
        #endregion DND 3199 - Auditing CallBackRequests with InProgress status...
        #region HPiQ - WorkQueue to Track HPiQ Records to start HPiQ workflow...
        /// <summary>
        /// Rebuilds and starts a callback outbound workflow for each record the callback service
        /// already holds when the provider starts, without going through the worker queue.
        /// </summary>
        private void RecoverHPiQRecordsOnStartUp()
        {
            try
            {
                // An exception anywhere in the load or the loop is logged and ends the recovery
                // for all remaining records.
                // The callback service answers one site at a time: the sites of the SIP media servers are asked in turn.
                IQueryable<tblAction_VWM_CallbackRequest> recordsBeforeStartUpphoneNumber = GetSipMediaServers().Select(m => m.SiteRefId).Distinct()
                    .SelectMany(siteId => mReportingProvider.CallbackApiProxy.GetAllHPiQ(siteId) ?? Enumerable.Empty<tblAction_VWM_CallbackRequest>().AsQueryable())
                    .ToList().AsQueryable();
                // The list behind the queryable is enumerated again by each Count call, which is
                // cheap because the records are already in memory.
                if (recordsBeforeStartUpphoneNumber != null && recordsBeforeStartUpphoneNumber.Count() > 0)
                {
                    Logger.Log(Level.Info, "HPiQSipTrace - Loaded [{0}] HPiQRecords.", recordsBeforeStartUpphoneNumber.Count());
                    foreach (var hpiqRecord in recordsBeforeStartUpphoneNumber)
                    {
                        // Records are matched to their own media server by MediaServerRefId, with
                        // the first server of type HostOfPiqMediaServer as the fallback; a record
                        // that matches neither is skipped without a log.
                        SIPMediaServer ms = GetSipMediaServers().FirstOrDefault(server => server.ID == hpiqRecord.MediaServerRefId);
                        if (ms == null)
                        {
                            ms = GetSipMediaServers().FirstOrDefault(server => server.MediaServerType == NodeTypes.HostOfPiqMediaServer);
                        }
                        if (ms != null)
                        {
                            // A recovered record has no live call, so a fresh GUID is used as the
                            // call, global call and ticket id alike.
                            Guid callId = Guid.NewGuid();
                            IMediaRecord mediaRecord = GetOrCreateMediaRecord(ms, null, true);
                            mediaRecord.UpdateVariableData("<<CallID>>", callId);
                            mediaRecord.UpdateVariableData("<<GlobalCallId>>", callId);
                            mediaRecord.UpdateVariableData("<<TicketId>>", callId);
                            mediaRecord.UpdateVariableData("<<CallbackReferenceId>>", hpiqRecord.Pkey);
                            // The state variable is created before it is assigned, and it is set
                            // to PublishHPiqInProgress before the workflow starts.
                            mediaRecord.CreateOrGetRuntimeVariable("<<SIPHoldPositionInQueueState>>");
                            mediaRecord.UpdateVariableData("<<SIPHoldPositionInQueueState>>", HoldPositionInQueueState.PublishHPiqInProgress.ToString());
                            Logger.Log(Level.Info, $"HPiQSipTrace - Starting CallBackOutbound workflow for HPiQRecord: [{hpiqRecord.Pkey}] - HPiQState: [{mediaRecord.GetVariableData<string>("<<SIPHoldPositionInQueueState>>")}] - CallID: [{callId}]");
                            RunCallBackOutboundWf(hpiqRecord, mediaRecord);
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "HPiQSipTrace - Did NOT Find any HPiQRecord in the system on Start up...");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// Builds a new MediaRecord seeded from every cached CallVariable, copies a fixed set of
        /// values from the live call's record into it and queues it for HPiQWorkerFunc. Any
        /// exception is logged and nothing is queued.
        /// </summary>
        private void AddHPiQRecordToProcess(IMediaRecord mediaRecord)
        {
            try
            {
                var conversationId = mediaRecord.GetVariableData<string>("<<CallID>>");
                var callVariables = from variable in mEntityCache.GetDevices<CallVariable>()
                                    select variable.ToLittleCallVariable();
                var hpiqMediaRecord = new MediaRecord(mRealtimeProvider, null, callVariables);
                // Siteid
                var siteId = mediaRecord.GetVariableData<string>("<<SiteId>>");
                hpiqMediaRecord.UpdateVariableData("<<SiteId>>", siteId);
                // MediaId
                var mediaId = mediaRecord.GetVariableData<string>("<<MediaId>>");
                hpiqMediaRecord.UpdateVariableData("<<MediaId>>", mediaId);
                // NodeId
                var nodeId = mediaRecord.GetVariableData<string>("<<NodeId>>");
                hpiqMediaRecord.UpdateVariableData("<<NodeId>>", nodeId);
                // MediaIPAddress
                var mediaIPAddress = mediaRecord.GetVariableData<string>("<<MediaIPAddress>>");
                hpiqMediaRecord.UpdateVariableData("<<MediaIPAddress>>", mediaIPAddress);
                // DefLanguage
                var language = mediaRecord.GetVariableData<int>("<<Language>>");
                hpiqMediaRecord.UpdateVariableData("<<Language>>", language);
                var callBackWfId = mediaRecord.GetVariableData<Guid>("<<CallbackOutboundWorkflowId>>");
                // CallbackOutboundWorkflowId
                hpiqMediaRecord.UpdateVariableData("<<CallbackOutboundWorkflowId>>", callBackWfId);
                // CallReceivedTime...
                DateTime callReceivedTime = mediaRecord.GetVariableData<DateTime>("<<CallReceivedTime>>");
                hpiqMediaRecord.UpdateVariableData("<<CallReceivedTime>>", callReceivedTime);
                // PlatformType...
                hpiqMediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.Elderix);
                // CbPKey...
                Guid cbPkey = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                hpiqMediaRecord.UpdateVariableData("<<CallbackReferenceId>>", cbPkey);
                // ConversationID
                hpiqMediaRecord.UpdateVariableData("<<CallID>>", conversationId);
                hpiqMediaRecord.UpdateVariableData("<<GlobalCallId>>", conversationId);
                hpiqMediaRecord.UpdateVariableData("<<TicketId>>", conversationId);
                // Once enqueued, the record is picked up by HPiQWorkerFunc; the callback request
                // itself is fetched only when the worker reaches it.
                mHPiQRecordsToProcess.Enqueue(hpiqMediaRecord);
                Logger.Log(Level.Info, "HPiQSipTrace - AddHPiQRecordToProcess - Added HPiQ Record - ConversationID: [{0}] - cbPkey: [{1}]", conversationId, cbPkey);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// Consumes mHPiQRecordsToProcess until mRun is cleared, checking the queue every 50 ms.
        /// </summary>
        private void HPiQWorkerFunc()
        {
            try
            {
                while (mRun)
                {
                    // Example: with queue [A, B] and A's request missing, the first pass fails on
                    // A and rotates it, giving [B, A]; the next pass starts B, which dequeues it,
                    // then fails on A again, rotates it and waits.
                    while (mHPiQRecordsToProcess.TryPeek(out IMediaRecord mediaRecord))
                    {
                        var pKey = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                        // When the request is found, StartHPiQ removes the head of the queue; when
                        // it is not found, the record stays at the head and the check below
                        // rotates it.
                        StartHPiQ(pKey);
                        // A record left at the head goes to the back of the queue so later records
                        // are not held up, and the pass ends to wait before trying again.
                        if (mHPiQRecordsToProcess.TryPeek(out IMediaRecord head) && ReferenceEquals(head, mediaRecord))
                        {
                            if (mHPiQRecordsToProcess.TryDequeue(out IMediaRecord retryRecord))
                            {
                                mHPiQRecordsToProcess.Enqueue(retryRecord);
                            }
                            break;
                        }
                    }
                    // The pause keeps a queue that holds only failing records from spinning the
                    // CPU.
                    Thread.Sleep(50);
                }
                Logger.Log(Level.Debug, "Thread Exiting HPiQWorkerFunc ....");
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// Looks up the callback request by its key. If the request exists, StartHPiQ dequeues
        /// whatever is at the head of the queue, relying on it still being the record the worker
        /// peeked. If the request is missing or the lookup throws, nothing is dequeued.
        /// </summary>
        private void StartHPiQ(Guid pKey)
        {
            try
            {
                var callBackRequest = mReportingProvider.CallbackApiProxy.Get(pKey);
                if (callBackRequest != null)
                {
                    if (mHPiQRecordsToProcess.TryDequeue(out IMediaRecord mediaRecord))
                    {
                        RunCallBackOutboundWf(callBackRequest, mediaRecord);
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, "HPiQSipTrace - Failed to StartHPiQ - Cannot find CallBackRequest for Pkey: [{0}]", pKey);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// Copies the callback request's fields into workflow variables on the media record and
        /// starts the subroutine named by the request's outbound workflow id. Failures are logged
        /// and no workflow is started.
        /// </summary>
        private void RunCallBackOutboundWf(tblAction_VWM_CallbackRequest hpiqRecord, IMediaRecord mediaRecord)
        {
            try
            {
                // Used for logging only
                var conversationId = mediaRecord.GetVariableData<string>("<<CallID>>");
                // CallbackMaxAttemptsClient
                mediaRecord.UpdateVariableData("<<CallbackMaxAttemptsClient>>", hpiqRecord.MaxAttempsToContactClient);
                // CallbackNextRequestInMinutes ...
                mediaRecord.UpdateVariableData("<<CallbackNextRequestInMinutes>>", hpiqRecord.RequestTimeExpirationDuration);
                // <<CallbackClientNumber>>
                mediaRecord.UpdateVariableData("<<CallbackClientNumber>>", hpiqRecord.CallerPhoneNumber);
                // <<CallbackCurrentAttemptsAgent>>...
                mediaRecord.UpdateVariableData("<<CallbackCurrentAttemptsAgent>>", hpiqRecord.AttemptedCallsAgent);
                // <<CallbackRequestExpiry>>
                mediaRecord.UpdateVariableData("<<CallbackRequestExpiry>>", hpiqRecord.RequestExpiry);
                // <<CallbackCurrentAttemptsClient>>
                mediaRecord.UpdateVariableData("<<CallbackCurrentAttemptsClient>>", hpiqRecord.AttemptedCallsClient);
                // <<CallbackTimeZone>>
                mediaRecord.UpdateVariableData("<<CallbackTimeZone>>", hpiqRecord.TimeZoneId);
                // <<CallbackReasonCode>>
                mediaRecord.UpdateVariableData("<<CallbackReasonCode>>", hpiqRecord.Reason);
                // <<CallbackType>>
                mediaRecord.UpdateVariableData("<<CallbackType>>", hpiqRecord.Type);
                // CallbackOutboundWorkflowId
                mediaRecord.UpdateVariableData("<<CallbackOutboundWorkflowId>>", hpiqRecord.OutboundWorkflowId);
                // CallbackDestination...
                mediaRecord.UpdateVariableData("<<CallbackDestination>>", hpiqRecord.DestinationNumber);
                // CallbackClientRecording...
                mediaRecord.UpdateVariableData("<<CallbackClientRecording>>", hpiqRecord.RecordedFileName);
                // CallbackPriority...
                mediaRecord.UpdateVariableData("<<CallbackPriority>>", hpiqRecord.Priority);
                // CallbackTimeReceived...
                mediaRecord.UpdateVariableData("<<CallbackTimeReceived>>", hpiqRecord.TimeReceived);
                // CallbackPreferredDateTime...
                mediaRecord.UpdateVariableData("<<CallbackPreferredDateTime>>", hpiqRecord.ClientAvailableFrom);
                // CallbackCustomerLanguage ...
                mediaRecord.UpdateVariableData("<<CallbackCustomerLanguage>>", hpiqRecord.LanguageType);
                // CallbackMediaRecord ...
                mediaRecord.UpdateVariableData("<<MediaRecord>>", hpiqRecord.MediaRecord);
                // CallbackClientName...
                mediaRecord.UpdateVariableData("<<CallbackClientName>>", hpiqRecord.Name);
                // Seed ANI and PhoneNumber in case PickList is used...
                var callbackClientNumber = mediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
                // ANI, PhoneNumber, CallerName and Name are read back from the callback variables
                // set above, so a pick list sees the callback client as the caller.
                mediaRecord.UpdateVariableData("<<ANI>>", callbackClientNumber);
                mediaRecord.UpdateVariableData("<<PhoneNumber>>", callbackClientNumber);
                var callbackClientName = mediaRecord.GetVariableData<string>("<<CallbackClientName>>");
                mediaRecord.UpdateVariableData("<<CallerName>>", callbackClientName);
                mediaRecord.UpdateVariableData("<<Name>>", callbackClientName);
                // Start CallBackOutbound workflow...
                Logger.Log(Level.Info, "HPiQSipTrace - RunCallBackOutboundWf - Processing HPiQ Record - ConversationID: [{0}] - cbPkey: [{1}]", conversationId, hpiqRecord.Pkey);
                // The id comes from the variable just set from OutboundWorkflowId, so a request
                // with an empty id starts nothing and only logs a warning.
                Guid callBackOutboundWfId = mediaRecord.GetVariableData<Guid>("<<CallbackOutboundWorkflowId>>");
                if (callBackOutboundWfId != Guid.Empty)
                {
                    // The workflow must exist in the entity cache as a Subroutine; otherwise a
                    // warning is logged and no workflow is started.
                    var wfEntity = mEntityCache.GetDevice<Subroutine>(callBackOutboundWfId);
                    if (wfEntity != null)
                    {
                        ExecutingWorkflow workflow = new ExecutingWorkflow(wfEntity);
                        // Startworkflow takes the transaction id by reference; the value it leaves
                        // there is not used here.
                        Guid transactionId = Guid.Empty;
                        Startworkflow(workflow, mediaRecord, ref transactionId);
                        Logger.Log(Level.Info, "HPiQSipTrace - RunCallBackOutboundWf HPiQ - Processed HPiQ Record - ConversationID: [{0}] - cbPkey: [{1}]", conversationId, hpiqRecord.Pkey);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "HPiQSipTrace - Failed to StartWorkflow - Could NOT find Subroutine workflowId: [{0}] for CallBackRequest: [{1}]", callBackOutboundWfId, hpiqRecord.Pkey);
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, "HPiQSipTrace - Failed to StartWorkflow - CallbackOutboundWorkflowId is EMPTY for CallBackRequest: [{0}]", hpiqRecord.Pkey);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// Cancels and then disposes the source. Any exception is swallowed, including the
        /// ObjectDisposedException raised when the same source is cancelled a second time.
        /// </summary>
        private void CancelToken(CancellationTokenSource token)
        {
            try
            {
                if (token != null)
                {
                    token.Cancel();
                    token.Dispose();
                    token = null;
                }
            }
            catch { }
        }
        #endregion
        #region IVoiceActions

        /// <summary>
        /// These explicit interface members only forward to the base provider; adding or removing a
        /// handler on the interface event adds it to or removes it from the base event.
        /// </summary>
        event EventHandler<InputTimerEventArgs> IVoiceActions.OnStartInputTimer
        {
            add { base.OnStartInputTimer += value; }
            remove { base.OnStartInputTimer -= value; }
        }

        void IVoiceActions.StopPrompt(IMediaRecord mediaRecord, int delayPost)
        {
            base.StopPrompt(mediaRecord, delayPost);
        }

        void IVoiceActions.StartRecordingAudioFile(IMediaRecord mediaRecord, string filename)
        {
            base.StartRecordingAudioFile(mediaRecord, filename);
        }

        void IVoiceActions.StopRecordingAudioFile(IMediaRecord mediaRecord)
        {
            base.StopRecordingAudioFile(mediaRecord);
        }

        void IVoiceActions.DeleteAudioFile(IMediaRecord mediaRecord)
        {
            base.DeleteAudioFile(mediaRecord);
        }

        void IVoiceActions.SwapPrompt(IMediaRecord mediaRecord, Guid sourcePromptId, Guid targetPromptId)
        {
            base.SwapPrompt(mediaRecord, sourcePromptId, targetPromptId);
        }

        void IVoiceActions.StopMusicOnHold(IMediaRecord mediaRecord)
        {
            base.StopMusicOnHold(mediaRecord);
        }

        Task IVoiceActions.StartMusicOnHold(IMediaRecord mediaRecord)
        {
            return base.StartMusicOnHold(mediaRecord);
        }

        void IVoiceActions.DisableMoh(IMediaRecord mediaRecord)
        {
            base.DisableMoh(mediaRecord);
        }

        void IVoiceActions.StopAudioPlayback(IMediaRecord mediaRecord)
        {
            base.StopAudioPlayback(mediaRecord);
        }

        void IVoiceActions.DisablePlayPrompt(IMediaRecord mediaRecord)
        {
            base.DisablePlayPrompt(mediaRecord);
        }

        #endregion IVoiceActions

        #region IInteractiveActions

        /// <summary>
        /// Handler subscriptions on the interface event go straight to the base provider's event.
        /// </summary>
        event EventHandler<CollectedDataArg> IInteractiveActions.OnCollectedDataReceived
        {
            add { base.OnCollectedDataReceived += value; }
            remove { base.OnCollectedDataReceived -= value; }
        }

        void IInteractiveActions.SendData(IMediaRecord mediaRecord, string data, int actionTimeoutMs)
        {
            base.SendData(mediaRecord, data, actionTimeoutMs);
        }

        #endregion IInteractiveActions

        #region IRoutingActions

        /// <summary>
        /// Routing calls made through the interface go unchanged to the base implementation.
        /// </summary>
        void IRoutingActions.Route(IMediaRecord mediaRecord, Guid? queueId, TimeSpan timeout)
        {
            base.Route(mediaRecord, queueId, timeout);
        }

        Task IRoutingActions.ValidateActiveConversation(IMediaRecord mediaRecord, TimeSpan timeout)
        {
            return base.ValidateActiveConversation(mediaRecord, timeout);
        }

        #endregion IRoutingActions

        // Once connected, picks up the active calls already queued on each platform connection
        private void OnConversationManagerStateChanged(ConversationManagerState state)
        {
            // Only the Connected state triggers any work; every other state change is ignored.
            if (state == ConversationManagerState.Connected)
            {
                // The router receives the current connections before any existing call is adopted
                // below.
                mConversationRouter.SetPlatformConnections(mFreeSwitchPlatform.Connections);

                // Retrieve the Platform Connections we're already connected to and get their active calls
                // NOTE: We have to do this because we may have you SLAUG'ed and the Platform Gateway doesn't know we're
                //       gone, of course we might be the Host process and it knows we're gone, but we we could also be the
                //       container processea and the host process is still connected, but has lost track of our calls
                mFreeSwitchPlatform.Connections.ForEach(keyValPair =>
                {
                    // Iterate through each of the active call that we're already connectged to and place them into queue based upon configuration.
                    List<ConversationEvent> activeCalls = keyValPair.Value.GetActiveCalls(true);
                    if (activeCalls != null &&
                        activeCalls.Count != 0)
                    {
                        // Where is deferred, so this predicate, with its device logging and queue
                        // lookups, runs again each time queuedCalls is enumerated, including for
                        // the Count below.
                        var queuedCalls = activeCalls.Where(conversationEvent =>
                        {
                            foreach (var deviceId in conversationEvent.DeviceIds)
                            {
                                Logger.Log(this, Level.Info, "Active Call DeviceType:[{0}] Number:[{1}]",
                                    deviceId.DeviceType, deviceId.Id);
                            }
                            // A call qualifies when any of its Conversation-type device ids
                            // resolves to a queue for the call's originating IP address.
                            return conversationEvent.DeviceIds.FirstOrDefault(deviceId =>
                                deviceId.DeviceType == DeviceType.Conversation &&
                                mConfigProvider.GetQueueByDialable(conversationEvent.OriginatingIPAddress,
                                    deviceId.Id) != null) != null;
                        });

                        Logger.Log(Level.Info, "Queued Calls: [{0}]", queuedCalls.Count());

                        queuedCalls.ForEach(c =>
                        {
                            // The session returned for an active call is cast to the inbound
                            // Freeswitch session type before it is used.
                            FreeswitchInboundAudioVideoCallSession callSession = (FreeswitchInboundAudioVideoCallSession)this.CreateCallSession(keyValPair.Value, c);
                            IMediaRecord media = mConversationMgr.CreateMediaRecord(callSession.CallId);
                            if (media != null)
                            {
                                // The redirect token is stored on the media record before
                                // InboundCallReceived runs, so it is already there when the call
                                // is handled.
                                media.UpdateVariableData("<<TokenId>>", this.GetRedirectToken(callSession));
                                this.InboundCallReceived(callSession, media);
                            }
                            else
                            {
                                this.Log(Level.Warning, callSession, "Media Record could not be found for callID {0}", callSession.CallId);
                            }
                        });
                    }
                });
            }
        }
    }
}
