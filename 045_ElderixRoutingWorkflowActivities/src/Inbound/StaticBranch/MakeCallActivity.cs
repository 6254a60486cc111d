/*
 * Places an outbound voice call from a workflow and sends control down a branch chosen by how the
 * call ends. BeginExecute registers the activity with the bookmark index, reads extensions and
 * property values from the context, and runs PerformAction asynchronously through a stored
 * delegate. PerformAction resolves the destination DN, handles callback and hold-position-in-queue
 * (HPiQ) cases, sets the caller number, caller name and DNIS variables, then blocks until MakeCall
 * finishes. EndExecute collects the result and maps each exception type to the timeout, busy,
 * invalid or failure branch. Design-time checks run from CacheMetadata, and Resume restarts the
 * activity or one of its branches from a saved bookmark.
 */
namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using global::Elderix.Routing.Common;
    using global::Elderix.Routing.Common.Configuration;
    using global::Elderix.Routing.Common.MediaProviders;
    using global::Elderix.Routing.Common.Providers;
    using global::Elderix.Routing.Common.Reporting;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using global::Elderix.Routing.Workflow.Activities.Base;
    using global::Elderix.Routing.Workflow.Activities.Extensions;
    using global::Elderix.Routing.Workflow.Common;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Realtime;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using global::Elderix.Routing.Workflow.Common.Variable;

    public class MakeCallActivity : ReportableActivity, IBookmarkIndex
    {
        enum BranchType
        {
            Success,
            NoAnswer,
            DestinationBusy,
            InvalidDestination,
            Failure
        }

        [GlobalizedProperty("Destination", Description = "Desc_Destination", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Browsable(true)]
        [Category("Dialing")]
        public string Destination { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("ExternalCall", Description = "Desc_ExtCall", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Dialing")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        public bool ExternalCall { get; set; }

        [Category("Timeout")]
        [Browsable(true)]
        [GlobalizedProperty("TimeoutDuration", Description = "Desc_Timeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan SwitchTimeout { get; set; }

        [Category("Timeout")]
        [Browsable(true)]
        [GlobalizedProperty("HoldPositionInQueue", Description = "Desc_HPiQTimeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan HPiQTimeout { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("CallerName", Description = "Desc_CallerName", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Dialing")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        public string CallerName { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("CallerNumber", Description = "Desc_CallerNumber", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Dialing")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        public string CallerNumber { get; set; }

        #region AlignTeleephonyActivities

        [Browsable(false)]
        public Guid DestinationRefId { get; set; }

        [Browsable(false)]
        public bool IsDestinationVirtualQueue { get; set; }

        [Browsable(false)]
        public TransferDestinationType DestinationType { get; set; }

        [Browsable(false)]
        public ActivityAction DestinationBusyBranch { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("CallerID", Description = "Desc_CallerID", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Dialing")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        public string CallerID { get; set; }

        [Browsable(false)]
        public Guid CallerIDRefId { get; set; }

        [Browsable(false)]
        public TransferDestinationType CallerIDType { get; set; }

        [Browsable(false)]
        public SipEndpointDestinationType SipEndpointDestinationType { get; set; }

        #endregion

        #region BranchActions

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction InvalidBranch { get; set; }

        #endregion

        /// <summary>
        /// Holds PerformAction so that BeginExecute's BeginInvoke and EndExecute's EndInvoke run on
        /// the same delegate instance. EndInvoke needs the IAsyncResult produced by this instance's
        /// BeginInvoke.
        /// </summary>
        private readonly Action<IVoiceActions, IMediaRecord, IAlarmProvider, IRealtimeProvider, IReportingProvider, string, Guid, TransferDestinationType, bool, TimeSpan, IConversationRouterExtension, IConfigProvider, IWorkflowProvider> mPerformActionDelegate;

        /// <summary>
        /// Sets the defaults that PerformValidate checks. The 72 hour HPiQ default equals the
        /// validation upper bound. The 30 second switch timeout is below the 60 second warning
        /// threshold, so an untouched activity reports a low-timeout warning.
        /// </summary>
        public MakeCallActivity()
        {
            mPerformActionDelegate = new Action<IVoiceActions, IMediaRecord, IAlarmProvider, IRealtimeProvider, IReportingProvider, string, Guid, TransferDestinationType, bool, TimeSpan, IConversationRouterExtension, IConfigProvider, IWorkflowProvider>(PerformAction);
            IsAsync = true;
            // The busy branch is not an override from the base, so it is created here. That keeps
            // it non-null when CacheMetadata registers it and when GetBookmarkableChildren and
            // Resume read its Handler.
            DestinationBusyBranch = new ActivityAction();
            SwitchTimeout = TimeSpan.FromSeconds(30);
            HPiQTimeout = TimeSpan.FromHours(72);
            Destination = string.Empty;
            DestinationRefId = Guid.Empty;
            DestinationType = TransferDestinationType.Dialable;
            CallerID = string.Empty; 
            CallerIDRefId = Guid.Empty;
            CallerIDType = TransferDestinationType.Dialable;
            SipEndpointDestinationType = SipEndpointDestinationType.Agent;
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // The busy branch must be declared as a delegate in the metadata. Without this,
            // scheduling it from EndExecute or Resume would fail at run time.
            metadata.AddDelegate(DestinationBusyBranch);
            // Validation runs after the base registration so that its errors and warnings are
            // added to the same metadata.
            Validate(metadata);
        }

        /// <summary>
        /// Every value PerformAction needs is read here, on the workflow thread. The
        /// NativeActivityContext is not passed to the delegate, which runs on another thread. Later
        /// changes to the properties do not reach a call already in progress.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            BookmarkExtension.RegisterIndex(context, this);
            return mPerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get(context),
                context.GetExtension<IAlarmProvider>(), context.GetExtension<IRealtimeProvider>(), context.GetExtension<IReportingProvider>(),
                Destination, DestinationRefId, DestinationType, ExternalCall, SwitchTimeout, context.GetExtension<IConversationRouterExtension>(),
                context.GetExtension<IConfigProvider>(), context.GetExtension<IWorkflowProvider>(), callback, state);
        }

        // ReSharper disable once InconsistentNaming
        private void PerformAction(IVoiceActions actions, IMediaRecord mediaRecord, IAlarmProvider alarmProvider, IRealtimeProvider realTimeProvider,
        IReportingProvider reportingProvider, string destination, Guid destinationRefId, TransferDestinationType destinationType, bool externalCall, TimeSpan switchTimeout,
            IConversationRouterExtension conversationRouter, IConfigProvider configProvider, IWorkflowProvider workflowProvider)
        {
            // Zero means no HPiQ timeout was chosen. The value is replaced with the switch timeout
            // just before dialing.
            int hPiQRequestTimeout = default(int);
            // Start time used by ProcessCallbackFailed to report how many seconds passed before
            // the call was abandoned.
            var processCallbackFailedTimeStamp = DateTime.Now;
            Guid SipEndpointTypeVarGuid = VoiceVariableConstants.CallVariableMapping["<<SipEndpointDestinationType>>"];
            // Written before any check that can throw, so the endpoint type is stored even when
            // the call is refused.
            mediaRecord.UpdateVariableData(SipEndpointTypeVarGuid, SipEndpointDestinationType, new LittleCallVariable(SipEndpointTypeVarGuid) { Name = "<<SipEndpointDestinationType>>" }, false);

            var callID = mediaRecord.GetVariableData("<<CallID>>", string.Empty);
            var callControlHelper = new CallControlHelper(alarmProvider, realTimeProvider, destination, destinationRefId, destinationType, externalCall, mediaRecord,
                configProvider, configProvider.EntityCache);
            var dn = string.Empty;
            var destinationDn = callControlHelper.GetDestinationRuntime(ref dn);
            // An invalid DN throws before the try block. EndExecute then takes the failure branch,
            // and no callback abandon is reported.
            if (!TelephonyHelper.IsValidDN(destinationDn))
            {
                Logger.Log(Level.Error, LoggingTokens.GetRedirectToken(mediaRecord), $"{this} - Invalid Destination: [{destination}].");
                throw new Exception("Invalid destination");
            }

            var platformType = mediaRecord.GetVariableData("<<PlatformType>>", PlatformType.Default);
            var workflowType = mediaRecord.GetVariableData("<<WorkflowType>>", Common.Variable.VariableConstants.DefaultWorkflowType);
            var callbackRefId = mediaRecord.GetVariableData("<<CallbackReferenceId>>", Guid.Empty);
            // A callback whose queue is closed sets an override flag and throws TimeoutException.
            // EndExecute routes that exception to TimeoutBranch. This also happens before the try,
            // so no abandon is reported.
            if (callbackRefId != Guid.Empty && !reportingProvider.IsQueueOpenForBusiness(mediaRecord))
            {
                var overRideVoiceVar = mediaRecord.CreateOrGetRuntimeVariable("CallbackQueueClosedOverrideReason");
                mediaRecord.UpdateVariableData(overRideVoiceVar.ID, true);
                throw new TimeoutException("Queue is not open for business.");
            }

            // The stored state is a string, so it is compared against the enum member's name.
            var isHPIQRecovered = mediaRecord.GetVariableData("<<SIPHoldPositionInQueueState>>", string.Empty) == HoldPositionInQueueState.Recovered.ToString();
            // Only outbound campaigns on FreeSwitch actions get a dialing session. The cast
            // through object requires the actions object to be a VoiceMediaProvider; otherwise
            // InvalidCastException is thrown outside the try.
            if (workflowType == WorkflowType.OutboundCampaign && actions is IFreeSwitchActions)
            {
                ((VoiceMediaProvider)(object)actions).CreateOutboundDialingSession(mediaRecord);
                if (callbackRefId != Guid.Empty && platformType == PlatformType.SIP)
                {
                    var conversation = conversationRouter.GetConversation(callID);

                    // The long HPiQ timeout applies when the media record says the request was
                    // recovered, or when the conversation is still preparing one. With the 72 hour
                    // default this gives 259,200,000 ms, which fits in an int.
                    if (isHPIQRecovered || (conversation != null && conversation.HPiQState == HoldPositionInQueueState.PreparingRequest))
                    {
                        var timeRequired = HPiQTimeout;
                        hPiQRequestTimeout = (int)timeRequired.TotalMilliseconds;

                        // The media record wins. If the conversation still says PreparingRequest,
                        // a warning is logged, and in either case the conversation is set to
                        // Recovered.
                        if (isHPIQRecovered && conversation != null)
                        {
                            if (conversation.HPiQState == HoldPositionInQueueState.PreparingRequest)
                            {
                                Logger.Log(Level.Warning, "{0} - HPiQSipTrace - conversation ID: [{1}] - HPiQState: [{2}] but HPiQState in MediaRecord is Recovered - CallbackPkey: [{3}] !",
                                    this, callID, conversation.HPiQState.ToString(), callbackRefId);
                            }

                            conversation.HPiQState = HoldPositionInQueueState.Recovered;
                        }
                        
                        Logger.Log(Level.Debug, "{0} - HPiQSipTrace - Setting Timeout to: [{1} Hours / {2} ms] - HPiQ Record - ConversationID: [{3}] - HPiQState: [{4}] - isHPiQRecovered: [{5}] - CallbackPkey: [{6}]",
                                    this, timeRequired.TotalHours, hPiQRequestTimeout, callID, conversation?.HPiQState.ToString(), isHPIQRecovered, callbackRefId);
                    }
                    else if (conversation == null)
                    {
                        Logger.Log(Level.Warning, "{0} - Could NOT find conversation for ID: [{1}]", this, callID);
                    }
                }
            }

            // Ngp platforms are skipped for the call-started report.
            if (reportingProvider != null && platformType != PlatformType.Ngp)
            {
                reportingProvider.CallbackCallStarted(mediaRecord);
            }

            try
            {
                // callerNumber holds the value actually dialed with. configuredCallerNumber keeps
                // the configured value, or empty once it is found invalid; the fallback below
                // tests it.
                var callerNumber = CallerNumber;
                var configuredCallerNumber = CallerNumber;
                var callerName = CallerName;

                // A value written as <<Name>> is read from the call variable of that name. If the
                // variable is missing or has no data, the literal token stays as the caller
                // number.
                if (!string.IsNullOrEmpty(CallerNumber) && CallerNumber.StartsWith("<<") && CallerNumber.EndsWith(">>"))
                {
                    var var = mediaRecord.GetVariable(string.Format(CallerNumber.Trim()));
                    if (var != null && var.Data != null)
                    {
                        callerNumber = var.Data.ToString();
                    }
                }
                else if (!TelephonyHelper.IsValidCallerNumber(CallerNumber))
                {
                    Logger.Log(Level.Warning, LoggingTokens.GetRedirectToken(mediaRecord), $"{this} - Invalid CallerNumber: [{CallerNumber}] - Clearing field");
                    configuredCallerNumber = string.Empty;
                }

                if (!string.IsNullOrEmpty(CallerName) && CallerName.StartsWith("<<") && CallerName.EndsWith(">>"))
                {
                    var var = mediaRecord.GetVariable(string.Format(CallerName.Trim()));
                    if (var != null && var.Data != null)
                    {
                        callerName = var.Data.ToString();
                    }
                }

                // Tests the configured value, not the resolved local. With no configured number, a
                // callback uses the callback client number and any other call uses the ANI. A null
                // result becomes empty.
                if (string.IsNullOrEmpty(configuredCallerNumber))
                {
                    callerNumber = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty
                        ? mediaRecord.GetVariableData<string>("<<CallbackClientNumber>>")
                        : mediaRecord.GetVariableData<string>("<<ANI>>");

                    if (string.IsNullOrEmpty(callerNumber))
                    {
                        callerNumber = string.Empty;
                    }
                }
                else
                {
                    // setup ani so that it can be connected on answer if the target is an IVR call.
                    mediaRecord.UpdateVariableData("<<ANI>>", callerNumber);
                }

                // Tests the configured property, not the resolved value. An unresolved token such
                // as <<X>> is therefore written into <<CallerName>> as is.
                if (string.IsNullOrEmpty(CallerName))
                {
                    callerName = mediaRecord.GetVariableData("<<CallerName>>", string.Empty);
                    if (string.IsNullOrEmpty(callerName))
                    {
                        callerName = string.Empty;
                    }
                }
                else
                {
                    mediaRecord.UpdateVariableData("<<CallerName>>", callerName);
                }

                // DNIS is set to the resolved destination, not to the configured Destination text.
                mediaRecord.UpdateVariableData("<<DNIS>>", destinationDn);

                // Sends the IVR-entered message (true) before dialing, if a workflow provider
                // exists.
                workflowProvider?.SendIvrEnteredExitedMessage(mediaRecord, true);

                var outboundMakeCallVar = mediaRecord.CreateOrGetRuntimeVariable(WorkflowProvider.cOutboundMakeCall);
                mediaRecord.UpdateVariableData(outboundMakeCallVar.ID, true);

                // Uses the switch timeout when it is positive, else 30 s (30,000 ms).
                // Convert.ToInt32 throws OverflowException above about 24.8 days; that is caught
                // below like any other failure.
                if (hPiQRequestTimeout == 0)
                {
                    hPiQRequestTimeout = switchTimeout > TimeSpan.Zero ? Convert.ToInt32(switchTimeout.TotalMilliseconds) : Convert.ToInt32(TimeSpan.FromSeconds(30).TotalMilliseconds);
                }

                // Wait blocks this thread until the call ends. A provider failure arrives wrapped
                // in an AggregateException.
                actions.MakeCall(mediaRecord, destinationDn, externalCall, hPiQRequestTimeout, callerName, callerNumber, true).Wait();
                // Clears the invalid callback destination alarm after a successful call.
                callControlHelper.SendVwmInvalidCallbackDestinationAlarm(false);
            }
            catch (Exception ex)
            {
                // Unwraps one level before comparing. The comparison matches the exact type only,
                // so a subclass of the unavailable exception still records a callback abandon.
                if ((ex is AggregateException ? ex.InnerException : ex).GetType() != typeof(MediaProviderDestinationUnavailableException))
                {
                    ProcessCallbackFailed(mediaRecord, destination, configProvider.EntityCache, reportingProvider,
                        processCallbackFailedTimeStamp);
                }

                // The inner exception is rethrown so that the typed catch blocks in EndExecute see
                // the provider's exception rather than the wrapper.
                if (ex is AggregateException)
                {
                    if (ex.InnerException.GetType() == typeof(MediaProviderInvalidDestinationException))
                    {
                        callControlHelper.SendVwmInvalidCallbackDestinationAlarm(true);
                    }

                    throw ex.InnerException;
                }

                if (ex is MediaProviderInvalidDestinationException)
                {
                    callControlHelper.SendVwmInvalidCallbackDestinationAlarm(true);
                }

                throw;
            }
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            var mediaRecord = MediaRecord.Get(context);

            try
            {
                // Wait for channel to be transfered
                if (context.GetExtension<IVoiceActions>() is IFreeSwitchActions)
                {
                    System.Threading.Thread.Sleep(1000);
                }

                // EndInvoke rethrows whatever PerformAction threw, which selects one of the catch
                // blocks below.
                mPerformActionDelegate.EndInvoke(result);
                // The overload without a branch is the success path. The answered report is sent
                // only after the next action is scheduled.
                ScheduleNextAction(context);

                var reportingProvider = context.GetExtension<IReportingProvider>();
                reportingProvider?.CallbackAnswered(mediaRecord);
            }
            catch (TimeoutException)
            {
                ScheduleNextAction(TimeoutBranch, context);
            }
            catch (MediaProviderDestinationBusyException)
            {
                ScheduleNextAction(DestinationBusyBranch, context);
            }
            catch (MediaProviderInvalidDestinationException)
            {
                ScheduleNextAction(InvalidBranch, context);
            }
            catch (Exception ex)
            {
                // When the port, call ID and global call ID are all present, the failure is logged
                // as a warning and passed to Log as not an error concern. The inner try keeps a
                // logging failure from skipping the failure branch.
                var isErrorConcern = true;
                try
                {
                    var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
                    var callId = mediaRecord.GetVariableData<string>("<<CallID>>");
                    var globalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");

                    if (!string.IsNullOrEmpty(portDn) && !string.IsNullOrEmpty(callId) && !string.IsNullOrEmpty(globalCallId))
                    {
                        isErrorConcern = false;
                        Logger.Log(Level.Warning, $"{this} - MakeCall Failed - Port: [{portDn}].");
                    }
                }
                catch (Exception ecp)
                {
                    Logger.Log(Level.Error, "Error logging a MakeCall exception: {0}", ecp.Message);
                }

                Log(context, ex, isErrorConcern);
                ScheduleNextAction(FailureBranch, context);
            }
        }

        /// <summary>
        /// Records a callback queue abandon for callbacks only. It looks up queues by the
        /// configured destination text and takes the first match. All errors, including a queue
        /// that is not a VoiceQueue, are logged and swallowed, so the caller's original exception
        /// still propagates.
        /// </summary>
        private static void ProcessCallbackFailed(IMediaRecord mediaRecord, string destination,
            IObservableEntityCache entityCache, IReportingProvider reportingProvider, DateTime startOfMakeCall)
        {
            try
            {
                if (mediaRecord.GetCallBackRefID() != Guid.Empty)
                {
                    var queueBase =
                        entityCache.GetDevicesByDialable<QueueBase>(destination)
                            .FirstOrDefault();
                    if (queueBase != null)
                    {
                        // Whole elapsed time since PerformAction started, in seconds; for example,
                        // 12.5 when the failure comes 12.5 s later.
                        var timeTaken = DateTime.Now.Subtract(startOfMakeCall).TotalSeconds;
                        reportingProvider.SetCallbackQueueAbandon(mediaRecord, (VoiceQueue)queueBase, timeTaken);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Overridable entry point that only forwards to PerformValidate.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            PerformValidate(aMetadata);
        }

        /// <summary>
        /// A dialable destination must be non-empty and a valid DN. Any other destination type
        /// needs a reference ID instead.
        /// </summary>
        protected virtual void PerformValidate(NativeActivityMetadata aMetadata)
        {
            if (DestinationType == TransferDestinationType.Dialable)
            {
                if (string.IsNullOrEmpty(Destination))
                {
                    CacheError(aMetadata, Activities.Properties.Resources.DestinationBlank);
                }
                else if (!TelephonyHelper.IsValidDN(Destination))
                {
                    CacheError(aMetadata, Activities.Properties.Resources.InvalidPhoneNumber);
                }
            }
            else if (DestinationRefId == Guid.Empty)
            {
                CacheError(aMetadata, Activities.Properties.Resources.DestinationBlank);
            }

            // Tokens such as <<ANI>> skip the check. An invalid plain number only warns, because
            // at run time it is cleared and replaced by the fallback.
            if (string.IsNullOrEmpty(CallerNumber) || !CallerNumber.StartsWith("<<") || !CallerNumber.EndsWith(">>"))
            {
                if (!TelephonyHelper.IsValidCallerNumber(CallerNumber))
                {
                    CacheWarning(aMetadata, string.Format("{0}: {1}",
                        Activities.Properties.Resources.InvalidPhoneNumber,
                        Activities.Properties.Resources.CallerNumber));
                }
            }

            // Above 72 hours is an error. Below 60 s for either timeout is only a warning; for
            // example, the default 30 s switch timeout triggers it.
            if (HPiQTimeout.TotalSeconds > TimeSpan.FromHours(72).TotalSeconds)
            {
                CacheError(aMetadata, $"{Activities.Properties.Resources.InvalidHPiQTimeout}");
            }

            if (HPiQTimeout.TotalSeconds < TimeSpan.FromSeconds(60).TotalSeconds || SwitchTimeout.TotalSeconds < TimeSpan.FromSeconds(60).TotalSeconds)
            {
                CacheWarning(aMetadata, $"{Activities.Properties.Resources.MakeCallTimeoutDurationLow}");
            }
        }

        #region IBookmarkable Child Members
        /// <summary>
        /// Collects ChildBranches first, then each branch handler that is bookmarkable, in success,
        /// timeout, busy, invalid, failure order. The Contains check means a handler shared by
        /// several branches appears once.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            var children = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());
            if (SuccessBranch.Handler is IBookmarkable
                && !children.Contains(SuccessBranch.Handler as IBookmarkable))
            {
                children.Add(SuccessBranch.Handler as IBookmarkable);
            }

            if (TimeoutBranch.Handler is IBookmarkable
                && !children.Contains(TimeoutBranch.Handler as IBookmarkable))
            {
                children.Add(TimeoutBranch.Handler as IBookmarkable);
            }

            if (DestinationBusyBranch.Handler is IBookmarkable
                && !children.Contains(DestinationBusyBranch.Handler as IBookmarkable))
            {
                children.Add(DestinationBusyBranch.Handler as IBookmarkable);
            }

            if (InvalidBranch.Handler is IBookmarkable
                && !children.Contains(InvalidBranch.Handler as IBookmarkable))
            {
                children.Add(InvalidBranch.Handler as IBookmarkable);
            }

            if (FailureBranch.Handler is IBookmarkable
                && !children.Contains(FailureBranch.Handler as IBookmarkable))
            {
                children.Add(FailureBranch.Handler as IBookmarkable);
            }

            return children;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // This activity's own bookmark re-executes it from the start.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                var bookmarkable = this[bookmark];
                // Child branches are checked before the branch handlers. A bookmarkable found by
                // the indexer that matches neither schedules nothing and raises no error.
                if (ChildBranches.Contains(bookmarkable as Activity))
                {
                    ScheduleNextActivity(bookmarkable as Activity, context);
                }
                else if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                }
                else if (this[bookmark] == TimeoutBranch.Handler)
                {
                    ScheduleNextAction(TimeoutBranch, context);
                }
                else if (this[bookmark] == DestinationBusyBranch.Handler)
                {
                    ScheduleNextAction(DestinationBusyBranch, context);
                }
                else if (this[bookmark] == InvalidBranch.Handler)
                {
                    ScheduleNextAction(InvalidBranch, context);
                }
                else if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else
            {
                // Only a bookmark that matches neither this activity nor any indexed child reaches
                // here.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }
        #endregion
    }
}
