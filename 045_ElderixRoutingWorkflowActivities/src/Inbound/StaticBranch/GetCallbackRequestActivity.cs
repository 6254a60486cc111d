/*
 * Obtains a callback request for the current media record and routes the workflow to a timeout,
 * failure or success branch. Execute saves the record's <<SiteId>>, switches it to
 * SiteRefIDVariable and schedules the child Body, whose integer outcome lands in
 * CallbackResultVariable. When Body completes or faults, ScheduleNextAction restores the saved
 * site. It then checks the callback reference id, whether RAD forces port and queue onto one media
 * server, and whether the client recording file is on disk. On success it copies the callback
 * client's number and name into the caller variables, may restore persisted variables, and fills
 * in a missing case id.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using System.Diagnostics;
using System.Linq;
using Activity = System.Activities.Activity;
using ActivityContext = System.Activities.ActivityContext;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class GetCallbackRequestActivity : ReportableActivity
    {
        public GetCallbackRequestActivity()
        {
            IsAsync = true;

            // Both variables are bound to Body's arguments. Execute copies the media record into
            // MediaRecordVariable for Body to read, and Body writes its outcome into
            // CallbackResultVariable, which the branch choice reads afterwards.
            MediaRecordVariable = new Variable<IMediaRecord>();
            CallbackResultVariable = new Variable<int>();

            Body = new BodyGetCallbackRequestActivity
            {
                MediaRecord = new InArgument<IMediaRecord>(MediaRecordVariable),
                Result = new OutArgument<int>(CallbackResultVariable)
            };
        }

        /// <summary>
        /// Compare the recording in the media record is on disk and is referencible
        /// </summary>
        private static bool ClientCallbackRecordingExists(IMediaRecord mediaRecord, bool siteBasedSecurity)
        {
            var recording = mediaRecord.GetVariableData<string>("<<CallbackClientRecording>>");
            var language = mediaRecord.GetVariableData<jaltaRen.Lookup.Languages>("<<CallbackCustomerLanguage>>");
            // The site id only affects the recording path when site-based security is on;
            // otherwise Guid.Empty is passed.
            var siteId = siteBasedSecurity ? mediaRecord.GetVariableData<Guid>("<<SiteId>>") : Guid.Empty;

            // A callback with no client recording name counts as existing, so it is not sent to
            // the failure branch for a missing file.
            if (String.IsNullOrEmpty(recording))
            {
                return true;
            }

            // The path is built from recording name, language, prompt type and site, and the
            // result depends only on whether that file is present on disk.
            var promptRecording = new PromptRecording(recording, language, PromptTypes.CallbackRequestMessage, siteId);

            var filename = promptRecording.GetFullPath();

            return File.Exists(filename);
        }

        // Rad/OmniDim and port and queue are on different controller with Rad enabled, returns true if we should block callback and false if not.
        private bool IsPortandQueueOnDifferentControllerWithRadEnabled(ActivityContext context)
        {
            // Stays false unless the RAD mismatch is found. An exception is logged and whatever
            // value was set before it is returned.
            bool portandQueueOnDiffControllerWithRadEnabled = false;

            try
            {
                string lowerCaseDestination;
                string destination = MediaRecord.Get(context).GetVariableData<string>("<<CallbackDestination>>");

                // Get the IConfigProvider from the workflow
                IConfigProvider configProvider = context.GetExtension<IConfigProvider>();

                if (configProvider.IsLicensedForSIP)
                {
                    portandQueueOnDiffControllerWithRadEnabled = false;
                }

                // An empty destination skips every check, so the method returns false.
                if (!string.IsNullOrEmpty(destination))
                {
                    lowerCaseDestination = destination.ToLower();
                    // The destination may be the id of a call variable, matched case-insensitively
                    // through lowercased strings. If it is, the variable's data replaces it, or an
                    // empty string if the data is null.
                    CallVariable cameraVariable = configProvider.EntityCache.GetDevice<CallVariable>(cv => cv.ID.ToString().ToLower() == lowerCaseDestination);
                    if (cameraVariable != null)
                    {
                        destination = cameraVariable.Data == null ? string.Empty : cameraVariable.Data.ToString();
                    }

                    if (!string.IsNullOrEmpty(destination))
                    {
                        // The Dialable match uses the possibly resolved destination, while the ID
                        // match uses the original lowercased value. The as-cast yields null for
                        // queues that are not voice queues, which skips the check.
                        jaltaRen.Configuration.BusinessObjects.MediaEntities.VoiceQueue queue = configProvider.EntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase>(queueObj => (queueObj.Dialable == destination || queueObj.ID.ToString().ToLower() == lowerCaseDestination)) as jaltaRen.Configuration.BusinessObjects.MediaEntities.VoiceQueue;
                        if (queue != null)
                        {
                            string portDn = MediaRecord.Get(context).GetVariableData<string>("<<PortDN>>");
                                                        
                            // The port is the extension whose Dialable equals the record's
                            // <<PortDN>>. If none is found, no block is raised.
                            var port = configProvider.EntityCache.GetDevice<Extension>(ext => ext.Dialable == portDn);

                            // Check if RAD is enabled on queue by checking if queue.IsRadEnabledOnQueue(). If RAD is enabled then port and queue must be on the same MediaServer, otherwise PlayOutQueue will fail.
                            if (port != null && queue.IsRadEnabledOnQueue() && queue.MediaServerRefId != port.MediaServerRefId)
                            {
                                portandQueueOnDiffControllerWithRadEnabled = true;

                                Log(context, Level.Warn, string.Format("Callback port must be on the same media server as Queue [{0}] when RAD is enabled for the Queue", queue.Name));
                            }
                        }
                    }
                    else
                    {
                        Log(context, Level.Warn, "Callback destination is null or empty");
                    }
                }
            }
            catch (Exception e)
            {
                Log(context, e, true);
            }

            return portandQueueOnDiffControllerWithRadEnabled;
        }

        protected override ActivityInstance ScheduleNextActivity(Activity activity, NativeActivityContext context)
        {
            // Child activities are scheduled with the shared completion and fault callbacks, so a
            // resumed child branch continues like a normally scheduled one.
            return context.ScheduleActivity(activity, OnChildActivityCompleted, OnChildActivityFaulted);
        }

        protected override ActivityInstance ScheduleNextAction(ActivityAction action, NativeActivityContext context)
        {
            return context.ScheduleAction(action, OnChildActionCompleted, OnChildActionFaulted);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Must run before Body is scheduled, because Body reads the record through this
            // variable.
            context.SetValue(MediaRecordVariable, this.MediaRecord.Get(context));

            // Saves the caller's site before it is overwritten below; ScheduleNextAction puts it
            // back.
            mPreviousSiteRefIdVariable.Set(context, this.MediaRecord.Get(context).GetVariableData<Guid>("<<SiteId>>"));

            this.MediaRecord.Get(context).UpdateVariableData("<<SiteId>>", SiteRefIDVariable, false); // Set the SITEID to target callback's site

            base.Execute(context);

            if (Body != null)
            {
                // Body's completion or fault is the only path to ScheduleNextAction(context) from
                // here, so the site is restored only after Body finishes.
                context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
            }
            else
            {
                ScheduleNextAction(FailureBranch, context);
            }
        }

        private void BodyComplete(NativeActivityContext aContext, ActivityInstance aInstance)
        {
            // Exposes Body's outcome on the public Result property before routing.
            Result = CallbackResultVariable.Get(aContext);

            // After a fault BodyFaulted has already scheduled the next action.
            if (aInstance.State != ActivityInstanceState.Faulted)
            {
                ScheduleNextAction(aContext);
            }
        }

        private void BodyFaulted(NativeActivityFaultContext aContext, Exception aException, ActivityInstance aInstance)
        {
            // HandleFault stops the exception from propagating, and CancelChildren stops any
            // remaining work. Routing then proceeds as on completion, using whatever value Body
            // left in CallbackResultVariable.
            aContext.HandleFault();
            aContext.CancelChildren();

            Result = CallbackResultVariable.Get(aContext);

            ScheduleNextAction(aContext);
        }

        protected override void ScheduleNextAction(NativeActivityContext context)
        {
            var reportingProvider = context.GetExtension<IReportingProvider>();

            // An empty reference id means no callback was obtained. That case always ends in the
            // timeout or failure branch.
            var workflowPkey = this.MediaRecord.Get(context).GetVariableData<Guid>("<<CallbackReferenceId>>");
            var resultReason = this.MediaRecord.Get(context).GetVariableData<CallbackRequestReason>("<<CallbackReasonCode>>");
            var port = this.MediaRecord.Get(context).GetVariableData<string>("<<PortDN>>");
            var callbackResult = CallbackResultVariable.Get(context);

            Log(context, Level.Debug, String.Format("Callback request reason code is {0}", resultReason));

            // The site is restored before any later step reads <<SiteId>>, so the case-id update
            // on the success path uses the original site, not the callback's target site.
            this.MediaRecord.Get(context).UpdateVariableData("<<SiteId>>", mPreviousSiteRefIdVariable.Get(context), false); // Restore to previously targeted site

            bool portAndQueueOnDiffControllerWithRadEnabled = IsPortandQueueOnDifferentControllerWithRadEnabled(context);
            //Check if the port and workflow are on a different controller and if RAD is enabled, if so we will not play the callback workflow. 
            if (portAndQueueOnDiffControllerWithRadEnabled && workflowPkey != Guid.Empty)
            {
                // The stored request is re-fetched and resubmitted with the new reason only when a
                // real callback exists.
                var callbackRequest = reportingProvider.CallbackApiProxy.Get(workflowPkey);
                callbackRequest.Reason = CallbackRequestReason.PortAndQueueOnDifferentControllerWithRadEnabled;
                reportingProvider.SubmitCallbackRequest(callbackRequest);
            }

            if (workflowPkey == Guid.Empty)
            {
                Log(context, Level.Debug, String.Format("Callback pkey is empty meaning no callbacks were found, need to go down the failure branch. Branch Result is {0}", callbackResult));
            }
            else
            {
                Log(context, Level.Debug, String.Format("Callback {0} to be processed", workflowPkey));
                Logger.Log(Level.Debug, $"Callback {workflowPkey} is being processed on port {port}");
            }

            // Defaults to false when no enterprise is configured.
            var siteBasedSecurity = false;
            var enterprise = context.GetExtension<IConfigProvider>().EntityCache.GetEnterprise();
            if (enterprise != null)
            {
                siteBasedSecurity = enterprise.UseSiteBasedSecurity;
            }

            var clientCallbackRecordingExists = ClientCallbackRecordingExists(this.MediaRecord.Get(context), siteBasedSecurity);

            //If the callbackrecording does not exist then we need to call the callbacks to get the recordings.
            if (!clientCallbackRecordingExists && (workflowPkey != Guid.Empty))
            {
                Log(context, Level.Debug, String.Format("Callback client recording has not yet been downloaded {0}", workflowPkey));

                // The resubmitted reason is also written back to <<CallbackReasonCode>>. This case
                // still goes to the failure branch below, because the recording is missing.
                var callbackRequest = reportingProvider.CallbackApiProxy.Get(workflowPkey);
                callbackRequest.Reason = CallbackRequestReason.UpdateCallback;
                reportingProvider.SubmitCallbackRequest(callbackRequest);
                this.MediaRecord.Get(context).UpdateVariableData("<<CallbackReasonCode>>", callbackRequest.Reason, false);
            }

            // Timeout is tested first, so it wins even when a failure condition below also holds.
            if (callbackResult == (int)CallbackState.GetCallbackRequestTimeout)
            {
                Log(context, Level.Debug, "Timeout branch executing");
                ScheduleNextAction(TimeoutBranch, context);
            }
            else if (callbackResult == (int)CallbackState.GetCallbackRequestFailed ||
                        workflowPkey == Guid.Empty ||
                        portAndQueueOnDiffControllerWithRadEnabled ||
                        clientCallbackRecordingExists == false)
            {
                ScheduleNextAction(FailureBranch, context);
            }
            else
            {
                IMediaRecord mediaRecord = this.MediaRecord.Get(context);

                //Updating the media record variables
                mediaRecord.UpdateVariableData("<<CallbackReasonCode>>", CallbackRequestReason.ProcessCallback, false);

                // Persisted variables are applied before the callback number and name are copied
                // below, so those copies are written afterwards.
                if (global::Elderix.Routing.Workflow.Activities.Properties.Settings.Default.PersistCallbackVariables)
                {
                    ExtractPersistedVariables(context, mediaRecord.GetVariableData<string>("<<MediaRecord>>"));
                }

                // The callback client number becomes both <<ANI>> and <<PhoneNumber>>, and the
                // client name becomes both <<CallerName>> and <<Name>>.
                var callbackAni = mediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
                mediaRecord.UpdateVariableData("<<ANI>>", callbackAni, false);
                mediaRecord.UpdateVariableData("<<PhoneNumber>>", callbackAni, false);

                var callbackName = mediaRecord.GetVariableData<string>("<<CallbackClientName>>");
                mediaRecord.UpdateVariableData("<<CallerName>>", callbackName, false);
                mediaRecord.UpdateVariableData("<<Name>>", callbackName, false);

                var caseId = mediaRecord.GetVariableData<string>("<<CaseId>>");
                // The case id is only looked up when the record has none. The Stopwatch just times
                // the update for the trace log.
                if (CollectionUtil.IsNullOrEmpty(caseId))
                {
                    var configProvider = context.GetExtension<IConfigProvider>();
                    IRenvoVikDiagnostics diagnostics = context.GetExtension<IRenvoVikDiagnostics>();

                    var siteId = mediaRecord.GetVariableData<Guid>("<<SiteId>>");

                    var mediaUniqueId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");

                    var timer = new Stopwatch();

                    var omniChannelHelper = new OmniChannelHelper(diagnostics, mediaRecord, string.Empty, siteId, string.Empty, callbackAni, string.Empty, callbackName);

                    Logger.Log(Level.Trace, "Updating callback Case Id...");

                    timer.Start();
                    omniChannelHelper.UpdateCaseId(callbackAni, siteId, configProvider, mediaUniqueId);
                    timer.Stop();

                    Logger.Log(Level.Trace, $@"Updating callback Case Id done. It took {timer.Elapsed.TotalMilliseconds} msec");
                }
                ScheduleNextAction(SuccessBranch, context);
            }

        }

        /// <summary>
        /// Extract and save persisted variables to media record.
        /// </summary>
        private void ExtractPersistedVariables(NativeActivityContext context, string mediaRecordJson)
        {
            // Errors are logged at Debug level and swallowed, so variables assigned before a
            // failure stay assigned and routing continues.
            try
            {
                IMediaRecord mediaRecord = this.MediaRecord.Get(context);

                // Deserialize the string
                if (!string.IsNullOrEmpty(mediaRecordJson))
                {
                    // The JSON is read as a list of tuples: Item1 is the variable id, Item2 its
                    // name and Item3 its value.
                    var persistedVariables = JsonConvert.DeserializeObject<IEnumerable<Tuple<Guid, string, object>>>(mediaRecordJson);

                    if (persistedVariables != null && persistedVariables.Any())
                    {
                        foreach (var tuple in persistedVariables)
                        {
                            // Entries whose name appears in CallVariableMapping are skipped, so
                            // system-mapped variables are never overwritten from the persisted
                            // JSON.
                            if (!global::Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.CallVariableMapping.ContainsKey(tuple.Item2))
                            {
                                Log(context, Level.Debug, $"Persisted data found for callback. Assigning {tuple.Item1} - {tuple.Item2}");

                                mediaRecord.UpdateVariableData(tuple.Item1, tuple.Item3, null, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log(context, Level.Debug, $"ExtractPersistedVariables: Error {ex}");
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // The workflow runtime only lets this activity set these variables and schedule Body
            // if they are declared here as implementation variables and an implementation child.
            base.CacheMetadata(metadata);
            metadata.AddImplementationVariable(MediaRecordVariable);
            metadata.AddImplementationVariable(CallbackResultVariable);
            metadata.AddImplementationVariable(mPreviousSiteRefIdVariable);
            metadata.AddImplementationChild(Body);
        }

        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            // Collects the child branches that can hold bookmarks, plus the handlers of the
            // success, timeout, invalid and failure branches, so Resume can find them.
            var bookmarkables = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch.Handler is IBookmarkable)
            {
                bookmarkables.Add(SuccessBranch.Handler as IBookmarkable);
            }

            if (TimeoutBranch.Handler is IBookmarkable)
            {
                bookmarkables.Add(TimeoutBranch.Handler as IBookmarkable);
            }


            if (InvalidBranch.Handler is IBookmarkable)
            {
                bookmarkables.Add(InvalidBranch.Handler as IBookmarkable);
            }

            if (FailureBranch.Handler is IBookmarkable)
            {
                bookmarkables.Add(FailureBranch.Handler as IBookmarkable);
            }

            return bookmarkables;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // The activity's own bookmark reruns Execute from the start: the site is saved and
            // switched again and Body is rescheduled.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
                return;
            }

            // Alas you have to check if it exists first.
            if (this[bookmark] != null)
            {
                IBookmarkable bookmarkable = this[bookmark];

                // A matching child activity is rescheduled directly. A branch handler instead
                // reschedules its whole branch, tested in the order success, timeout, invalid,
                // failure.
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
                // A bookmark that is neither this activity's own nor one of its children is an
                // error.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        #region Properties

        private Variable<IMediaRecord> MediaRecordVariable { get; set; }

        [Browsable(false)]
        private Activity Body { get; set; }

        [Browsable(false)]
        public Int32 Result { get; set; }

        [Browsable(false)]
        private Variable<Int32> CallbackResultVariable { get; set; }

        [Browsable(false)]
        public Guid SiteRefIDVariable { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        #endregion Properties

        private Guid mPreviousSiteRefId = Guid.Empty;

        /// <summary>
        /// Held as a workflow variable rather than a field, so the saved site belongs to the
        /// running activity instance and survives between Execute and the Body callbacks.
        /// </summary>
        private readonly Variable<Guid> mPreviousSiteRefIdVariable = new Variable<Guid>();
    }
}
