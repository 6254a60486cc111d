/*
 * Runs a telephony conference as an asynchronous workflow activity and routes the workflow to one
 * of several outcome branches. When the workflow is prepared, CacheMetadata declares the extra
 * branch delegates and Validate records errors for missing prompts or destination, plus a warning
 * for a bad literal caller number. BeginExecute reads the workflow extensions and the configured
 * values and starts PerformAction through a delegate on a thread-pool thread. PerformAction
 * resolves the destination, caller number and caller name, flags the media record and blocks until
 * the voice conference task ends. EndExecute collects that outcome and maps each media-provider
 * exception type to a branch, and Resume later re-enters the branch that a stored bookmark points
 * at.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Common.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects.OCS;
using Endpoint = jaltaRen.Configuration.BusinessObjects.OCS.Endpoint;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// Acts as its own bookmark index: BeginExecute registers this instance, and Resume uses the
    /// indexer this[bookmark] to find the child or branch handler that a bookmark belongs to.
    /// </summary>
    public class ConferenceActivity : ReportableActivity, IBookmarkIndex, IBookmarkable
    {
        /// <summary>
        /// Holds PerformAction so that BeginInvoke and EndInvoke run on the same delegate instance,
        /// which the asynchronous delegate pattern requires.
        /// </summary>
        private readonly Action<IVoiceActions, IMediaRecord, IAlarmProvider, IRealtimeProvider, TransferDestinationType, string, Guid, bool, Guid,Guid, Guid, TimeSpan, IConfigProvider> mPerformActionDelegate;
        [Browsable(false)]
        public TransferDestinationType DestinationType { get; set; }
        [Browsable(true)]
        [GlobalizedProperty("Destination", Description = "Desc_Destination", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Dialing")]
        public string Destination { get; set; }
        [Browsable(false)]
        public Guid DestinationRefId { get; set; }
        [Browsable(true)]
        [GlobalizedProperty("ExternalCall", Description = "Desc_ExtCall", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Dialing")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        public bool ExternalCall { get; set; }
        [Browsable(true)]
        [GlobalizedProperty("PreConnectPromptRefID", Description = "Desc_PreConnect", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Prompts")]
        public Guid PreConnectPromptRefID { get; set; }
        [Browsable(true)]
        [GlobalizedProperty("ConnectingToCustomerPromptRefID", Description = "Desc_ConnectingToCustomer", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Prompts")]
        public Guid ConnectingToCustomerPromptRefID { get; set; }
        [Browsable(true)]
        [GlobalizedProperty("GreetingMsgToCustomerPromptRefID", Description = "Desc_GreetingMsgToCustomer", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Prompts")]
        public Guid GreetingMsgToCustomerPromptRefID { get; set; }
        [Category("Timeout")]
        [Browsable(true)]
        [GlobalizedProperty("TimeoutDuration", Description = "Desc_Timeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan SwitchTimeout { get; set; }
        [Browsable(false)]
        public ActivityAction DestinationBusyBranch { get; set; }
        [Browsable(false)]
        public ActivityAction ClientDisconnectedBranch { get; set; }
        [Browsable(false)]
        public ActivityAction AgentDisconnectedBranch { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction InvalidBranch { get; set; }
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

        public ConferenceActivity()
        {
            IsAsync = true;
            mPerformActionDelegate = PerformAction;
            SwitchTimeout = TimeSpan.FromSeconds(60);
            ExternalCall = true;
            DestinationBusyBranch = new ActivityAction();
            ClientDisconnectedBranch = new ActivityAction();
            AgentDisconnectedBranch = new ActivityAction();
            // The default prompts point at the system callback prompts, so the three prompt checks
            // in Validate pass without further setup.
            PreConnectPromptRefID = SystemCallbackPromptsConstants.CallbackPlanAgentPreConnectPrompt.ID;
            ConnectingToCustomerPromptRefID = SystemCallbackPromptsConstants.CallbackPlanAgentConnectingPrompt.ID;
            GreetingMsgToCustomerPromptRefID = SystemCallbackPromptsConstants.CallbackPlanAgentCallersMessagePrompt.ID;
            // With Destination empty and the type set to String, a newly created activity fails
            // Validate with DestinationBlank until a destination is entered.
            Destination = string.Empty;
            DestinationRefId = Guid.Empty;
            DestinationType = TransferDestinationType.String;
        }

        /// <summary>
        /// The runtime only schedules delegates that are declared in metadata, so these three
        /// declarations let EndExecute and Resume schedule the extra branches; Validate then
        /// reports configuration problems at this stage.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            metadata.AddDelegate(DestinationBusyBranch);
            metadata.AddDelegate(ClientDisconnectedBranch);
            metadata.AddDelegate(AgentDisconnectedBranch);
            Validate(metadata);
        }

        /// <summary>
        /// Starts the conference work without blocking the workflow thread, and hands the delegate
        /// the callback and state that the runtime uses to call EndExecute.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            BookmarkExtension.RegisterIndex(context, this);
            // Every extension and setting is read here and passed as an argument, because
            // PerformAction runs on another thread where the activity context cannot be used.
            return mPerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get(context), context.GetExtension<IAlarmProvider>(), context.GetExtension<IRealtimeProvider>(), DestinationType, Destination,DestinationRefId, ExternalCall,PreConnectPromptRefID,ConnectingToCustomerPromptRefID,GreetingMsgToCustomerPromptRefID,SwitchTimeout, context.GetExtension<IConfigProvider>(), callback, state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception from PerformAction, so the typed catches below
                // act as the outcome router; the specific types must stay ahead of the general
                // Exception catch.
                mPerformActionDelegate.EndInvoke(result);
                this.ScheduleNextAction(context);
            }
            catch (MediaProviderClientDisconnectedException)
            {
                this.ScheduleNextAction(ClientDisconnectedBranch, context);
            }
            catch (MediaProviderAgentDisconnectedException)
            {
                this.ScheduleNextAction(AgentDisconnectedBranch, context);
            }
            catch (MediaProviderDestinationBusyException)
            {
                this.ScheduleNextAction(DestinationBusyBranch, context);
            }
            catch (MediaProviderInvalidDestinationException)
            {
                this.ScheduleNextAction(InvalidBranch, context);
            }
            catch (TimeoutException)
            {
                this.ScheduleNextAction(TimeoutBranch, context);
            }
            catch (MediaProviderCallAbandonedException)
            {
                // An abandoned call takes the same branch as an agent disconnect.
                this.ScheduleNextAction(AgentDisconnectedBranch, context);
            }
            catch (Exception e)
            {
                // Anything not matched above is logged and goes to FailureBranch, including the
                // plain "Invalid destination" exception from PerformAction, which does not reach
                // InvalidBranch.
                Log(context, e, true);
                this.ScheduleNextAction(FailureBranch, context);
            }
        }

        /// <summary>
        /// Records a blocking error for each missing prompt and for a blank or malformed
        /// destination, and only a warning for the caller number.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            if (PreConnectPromptRefID == Guid.Empty)
            {
                CacheError(aMetadata, Resources.PreConnectPromptNotConfigured);
            }
            if (ConnectingToCustomerPromptRefID == Guid.Empty)
            {
                CacheError(aMetadata, Resources.ConnectingToCustomerPromptNotConfigured);
            }
            if (GreetingMsgToCustomerPromptRefID == Guid.Empty)
            {
                CacheError(aMetadata, Resources.GreetingMsgToCustomerPromptNotConfigured);
            }
            // A String destination must be non-empty and a valid phone number, where star and
            // pound are allowed; any other type only needs a non-empty DestinationRefId.
            if (DestinationType == TransferDestinationType.String)
            {
                if (string.IsNullOrEmpty(Destination))
                {
                    CacheError(aMetadata, Resources.DestinationBlank);
                }
                else if (!Destination.IsValidPhoneNumberWithStarAndPound())
                {
                    CacheError(aMetadata, Resources.InvalidPhoneNumber);
                }
            }
            else if (DestinationRefId == Guid.Empty)
            {
                CacheError(aMetadata, Resources.DestinationBlank);
            }

            // Only literal caller numbers are checked here, because a <<...>> reference is
            // resolved at run time; a bad literal is just a warning since PerformAction clears it
            // and falls back to <<ANI>>.
            if (string.IsNullOrEmpty(CallerNumber) || (!CallerNumber.StartsWith("<<") || !CallerNumber.EndsWith(">>")))
            {
                if (!TelephonyHelper.IsValidCallerNumber(CallerNumber))
                {
                    CacheWarning(aMetadata, $"{Resources.InvalidPhoneNumber}: {Resources.CallerNumber}");
                }
            }
        }

        /// <summary>
        /// Runs on the thread-pool thread. It resolves who to call and what caller identity to
        /// present, marks the media record as busy with a conference, and waits for the conference
        /// to finish. Failures surface as exceptions for EndExecute to route.
        /// </summary>
        private void PerformAction(IVoiceActions actions, IMediaRecord mediaRecord, IAlarmProvider alarmProvider, IRealtimeProvider realTimeProvider, TransferDestinationType destinationType, string destination, Guid destinationRefID, bool ExternalCall, Guid preConnectPromptRefID,Guid connectingToCustomerPromptRefID,Guid greetingMsgToCustomerPromptRefID, TimeSpan switchTimeout, IConfigProvider configProvider)
        {
            CallControlHelper callControlHelper = new CallControlHelper(alarmProvider, realTimeProvider, destination, destinationRefID, destinationType, ExternalCall, mediaRecord, configProvider, configProvider.EntityCache);
            string ringtoneName = string.Empty;
            // Turns the configured string or reference ID into the runtime dial string; the
            // ringtone name it returns through the ref argument is not used afterwards.
            string destRuntime = callControlHelper.GetDestinationRuntime(ref ringtoneName);

            // This check comes before the try block, so for an undialable destination the
            // in-progress flag is neither set nor cleared.
            if (!TelephonyHelper.IsValidDN(destRuntime))
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), $"{this} - Invalid Destination: [{destination}].");
                throw new Exception("Invalid destination");
            }
            try
            {
                // A non-empty callback reference marks this as a callback conference; the same ID
                // later enables the caller-name lookup in the DNIS and endpoint devices.
                var callbackReferenceId = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                if (callbackReferenceId != Guid.Empty)
                {
                    mediaRecord.UpdateAndForceSendRuntimeVariable(WorkflowProvider.IsCallbackConference, WorkflowProvider.IsCallbackConference, true, false, true);
                }

                var config = mediaRecord.GetEntityCache();
                var callerNumber = CallerNumber;
                var callerName = CallerName;

                // Resolves a <<...>> reference to the variable's value. For example,
                // "<<CustomerPhone>>" holding 5551234 gives callerNumber "5551234". If the
                // variable is missing or null, callerNumber keeps the reference text.
                if (!string.IsNullOrEmpty(CallerNumber) && (CallerNumber.StartsWith("<<") && CallerNumber.EndsWith(">>")))
                {
                    var number = mediaRecord.GetVariable((string.Format(CallerNumber.Trim())));
                    if (number != null && number.Data != null)
                    {
                        callerNumber = number.Data.ToString();
                    }
                }
                else if (!TelephonyHelper.IsValidCallerNumber(CallerNumber))
                {
                    // Clearing the property itself makes the <<ANI>> fallback below apply to this
                    // call.
                    Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), $"{this} - Invalid CallerNumber: [{CallerNumber}] - Clearing field");
                    CallerNumber = string.Empty;
                }
                // Same variable resolution as for the number; a literal name is used unchanged.
                if (!string.IsNullOrEmpty(CallerName) && (CallerName.StartsWith("<<") && CallerName.EndsWith(">>")))
                {

                    var name = mediaRecord.GetVariable((string.Format(CallerName.Trim())));
                    if (name != null && name.Data != null)
                    {
                        callerName = name.Data.ToString();
                    }
                }             

                // This tests the property, not the local variable. An empty or cleared
                // CallerNumber takes the caller's <<ANI>>, or an empty string when <<ANI>> is null
                // or empty. A configured number overwrites <<ANI>> so that later steps see the
                // same value.
                if (string.IsNullOrEmpty(CallerNumber))
                {
                    callerNumber = mediaRecord.GetVariableData<string>("<<ANI>>");
                    if (string.IsNullOrEmpty(callerNumber))
                    {
                        callerNumber = string.Empty;
                    }
                }
                else
                {
                    mediaRecord.UpdateVariableData("<<ANI>>", callerNumber);
                }

                if (string.IsNullOrEmpty(CallerName))
                {
                    // For callbacks with no configured name, a DNIS whose Reporting value matches
                    // the number supplies both the name and the presented number. Otherwise an
                    // endpoint whose LineUri matches supplies only the name.
                    if (callbackReferenceId != Guid.Empty)
                    {
                        var dnis = config.GetDevices<DNIS>().FirstOrDefault(d => d.Reporting == callerNumber);
                        if (dnis != null)
                        {
                            callerName = dnis.Name;
                            callerNumber = dnis.PhoneNumber;
                        }
                        else
                        {
                            var endpoint = config.GetDevices<Endpoint>(e => callerNumber == e.LineUri).FirstOrDefault();
                            if (endpoint != null)
                                callerName = endpoint.Name;
                        }
                        Logger.Log(Level.Always, "ConferenceActivity - callerName [{0}] callerNumber [{1}] for callback [{2}]", callerName, callerNumber, callbackReferenceId);
                    }
                    // Falls back to the call's existing <<CallerName>> variable when neither
                    // configuration nor the callback lookup produced a name.
                    if (string.IsNullOrEmpty(callerName))
                    {
                        callerName = mediaRecord.GetVariableData<string>("<<CallerName>>");
                    }
                }
                else
                {
                    // Stores the configured or resolved name so later steps see the same caller
                    // name.
                    mediaRecord.UpdateVariableData("<<CallerName>>", callerName);
                }


                // Raises the transfer-or-conference-in-progress flag for the length of the
                // conference call.
                var RuntimeVariable = mediaRecord.CreateOrGetRuntimeVariable(WorkflowProvider.cTransferOrConferenceInProgress);
                mediaRecord.UpdateVariableData(RuntimeVariable.ID, true, RuntimeVariable);
                // The timeout is sent in milliseconds: 90 seconds becomes 90000. Convert.ToInt32
                // rounds fractional seconds to the nearest even whole number first, so 2.5 s
                // becomes 2000 ms, and a zero timeout becomes 60000 ms.
                Task dtmfNotification = actions.Conference(mediaRecord, destRuntime, switchTimeout > TimeSpan.Zero ? Convert.ToInt32(switchTimeout.TotalSeconds) * 1000 : 60 * 1000, preConnectPromptRefID,connectingToCustomerPromptRefID,greetingMsgToCustomerPromptRefID,callerName,callerNumber);
                // Blocks this thread-pool thread until the conference ends, so EndExecute runs
                // only after the call outcome is known.
                dtmfNotification.Wait();
            }
            catch (Exception e)
            {
                // Task.Wait wraps failures in an AggregateException, so the inner exception is
                // rethrown to let EndExecute's typed catches match the real media-provider
                // exception.
                if (e is AggregateException)
                {
                    throw e.InnerException;
                }
                throw;
            }
            finally
            {
                // The transfer-or-conference-in-progress flag never outlives this attempt, whether
                // the conference succeeds or fails.
                mediaRecord.ClearVariableData(WorkflowProvider.cTransferOrConferenceInProgress);
            }
        }

        /// <summary>
        /// Adds the handlers of the three extra branches to the base list, but only those handlers
        /// that implement IReportable.
        /// </summary>
        public override IEnumerable<IReportable> GetReportableChildren()
        {
            var reportables = new List<IReportable>(base.GetReportableChildren());
            if (DestinationBusyBranch.Handler is IReportable)
            {
                reportables.Add(DestinationBusyBranch.Handler as IReportable);
            }
            if (AgentDisconnectedBranch.Handler is IReportable)
            {
                reportables.Add(AgentDisconnectedBranch.Handler as IReportable);
            }
            if (ClientDisconnectedBranch.Handler is IReportable)
            {
                reportables.Add(ClientDisconnectedBranch.Handler as IReportable);
            }
            return reportables;
        }

        /// <summary>
        /// Starts from ChildBranches and then adds each branch handler that is bookmarkable. The
        /// Contains checks keep a handler that is shared between branches, or already a child, from
        /// appearing twice.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            var bookmarkables = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());
            if (SuccessBranch.Handler is IBookmarkable && !bookmarkables.Contains(SuccessBranch.Handler as IBookmarkable))
            {
                bookmarkables.Add(SuccessBranch.Handler as IBookmarkable);
            }
            if (ClientDisconnectedBranch.Handler is IBookmarkable && !bookmarkables.Contains(ClientDisconnectedBranch.Handler as IBookmarkable))
            {
                bookmarkables.Add(ClientDisconnectedBranch.Handler as IBookmarkable);
            }
            if (AgentDisconnectedBranch.Handler is IBookmarkable && !bookmarkables.Contains(AgentDisconnectedBranch.Handler as IBookmarkable))
            {
                bookmarkables.Add(AgentDisconnectedBranch.Handler as IBookmarkable);
            }
            if (TimeoutBranch.Handler is IBookmarkable && !bookmarkables.Contains(TimeoutBranch.Handler as IBookmarkable))
            {
                bookmarkables.Add(TimeoutBranch.Handler as IBookmarkable);
            }
            if (DestinationBusyBranch.Handler is IBookmarkable && !bookmarkables.Contains(DestinationBusyBranch.Handler as IBookmarkable))
            {
                bookmarkables.Add(DestinationBusyBranch.Handler as IBookmarkable);
            }
            if (InvalidBranch.Handler is IBookmarkable && !bookmarkables.Contains(InvalidBranch.Handler as IBookmarkable))
            {
                bookmarkables.Add(InvalidBranch.Handler as IBookmarkable);
            }
            if (FailureBranch.Handler is IBookmarkable && !bookmarkables.Contains(FailureBranch.Handler as IBookmarkable))
            {
                bookmarkables.Add(FailureBranch.Handler as IBookmarkable);
            }
            return bookmarkables;
        }

        /// <summary>
        /// A bookmark for this activity itself runs it again. Any other bookmark is resolved
        /// through the indexer to a child activity or branch handler, and the owning branch is
        /// scheduled.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable branch = this[bookmark];
                // Child activities are scheduled directly; otherwise the handler is compared with
                // each branch in a fixed order, so a handler shared by two branches resumes into
                // the first one listed.
                if (ChildBranches.Contains(branch as Activity))
                {
                    this.ScheduleNextActivity(branch as Activity, context);
                }
                else if (this[bookmark] == this.SuccessBranch.Handler)
                {
                    this.ScheduleNextAction(SuccessBranch, context);
                }
                else if (this[bookmark] == this.ClientDisconnectedBranch.Handler)
                {
                    this.ScheduleNextAction(ClientDisconnectedBranch, context);
                }
                else if (this[bookmark] == this.AgentDisconnectedBranch.Handler)
                {
                    this.ScheduleNextAction(AgentDisconnectedBranch, context);
                }
                else if (this[bookmark] == this.TimeoutBranch.Handler)
                {
                    this.ScheduleNextAction(TimeoutBranch, context);
                }
                else if (this[bookmark] == this.DestinationBusyBranch.Handler)
                {
                    this.ScheduleNextAction(DestinationBusyBranch, context);
                }
                else if (this[bookmark] == this.InvalidBranch.Handler)
                {
                    this.ScheduleNextAction(InvalidBranch, context);
                }
                else if (this[bookmark] == this.FailureBranch.Handler)
                {
                    this.ScheduleNextAction(FailureBranch, context);
                }

            }
            else
            {
                // Reached when the bookmark is neither this activity's own bookmark nor known to
                // the index.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }
    }
}
