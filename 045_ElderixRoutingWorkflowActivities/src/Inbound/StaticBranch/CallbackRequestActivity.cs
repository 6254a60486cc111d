/*
 * Stores where a callback should go and, at run time, writes that destination into the call before
 * running the inbound subroutine. BeginExecute reads the activity's settings and extensions and
 * passes them to PerformAction, which runs asynchronously through PerformActionDelegate.
 * PerformAction resolves the destination text, writes it to the media record together with its
 * type and the outbound subroutine ID, and then calls the inherited PerformAction overload.
 * EndExecute collects the outcome: it continues normally on success, or logs the error and still
 * schedules the next action. The property setters depend on each other: a valid phone number
 * clears DestinationRefId, and an empty DestinationRefId forces DestinationType to String.
 */
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.ExtensionMethods;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class CallbackRequestActivity : SubroutineActivity
    {
        /// <summary>
        /// Wraps the 16-argument PerformAction overload so that BeginExecute and EndExecute can run
        /// it through BeginInvoke and EndInvoke. Its type argument list must match that overload
        /// exactly.
        /// </summary>
        private Action<IWorkflowProvider, IConfigProvider, IAlarmProvider, IVoiceActions, IMediaRecord, SubroutineExtension, Guid, string, Guid, eCallbackDestinationType, bool, List<object>, IWorkflowInstanceInfo, ITrackingParticipant, IRealtimeProvider, IConversationRouterExtension> PerformActionDelegate;

        public CallbackRequestActivity()
        {
            // Bound in the constructor, so every instance has the delegate before BeginExecute can
            // run.
            PerformActionDelegate = new Action<IWorkflowProvider, IConfigProvider, IAlarmProvider, IVoiceActions, IMediaRecord, SubroutineExtension, Guid, string, Guid, eCallbackDestinationType, bool, List<object>, IWorkflowInstanceInfo, ITrackingParticipant, IRealtimeProvider, IConversationRouterExtension>(PerformAction);
        }

        [GlobalizedProperty("CallbackInboundSubroutine", Description = "Desc_CallbackInboundSubroutine", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public new string SubroutineName
        {
            get
            {
                // The name is derived from SubroutineId, not from the stored name. If the lookup
                // returns an empty string, reading the property also clears SubroutineId to
                // Guid.Empty, and PerformValidate then reports the inbound subroutine as not
                // assigned.
                var resultSubroutineName = GetSubroutineName(SubroutineId);

                SubroutineId = resultSubroutineName == String.Empty ? Guid.Empty : SubroutineId;

                return resultSubroutineName;
            }
            // The `new` property hides the base one and forwards writes to it, but the getter
            // above never reads that stored value.
            set { base.SubroutineName = value; }
        }

        private string mOutboundSubroutineName = String.Empty;

        [GlobalizedProperty("CallbackOutboundSubroutine", Description = "Desc_CallbackOutboundSubroutine", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public string OutboundSubroutineName
        {
            get
            {
                // Follows the same rule as SubroutineName: a lookup that returns an empty name
                // resets OutboundSubroutineId to Guid.Empty as a side effect of reading.
                var resultSubroutineName = GetSubroutineName(OutboundSubroutineId);
                OutboundSubroutineId = resultSubroutineName == String.Empty ? Guid.Empty : OutboundSubroutineId;

                return resultSubroutineName;
            }
            set { Set(ref mOutboundSubroutineName, value); }
        }

        [Browsable(false)]
        public Subroutine OutboundSubroutine => Subroutine.GetByID(OutboundSubroutineId);

        [Browsable(false)]
        public Guid OutboundSubroutineId { get; set; }

        /// <summary>
        /// Decides how PerformAction turns the destination settings into text: String, Variable, or
        /// any other value.
        /// </summary>
        [Browsable(false)]        
        public eCallbackDestinationType DestinationType { get; set; }

        private Guid m_destinationRefId = Guid.Empty;

        [Browsable(false)]        
        public Guid DestinationRefId
        {
            get { return m_destinationRefId; }
            // Setting Guid.Empty also forces DestinationType to String, so clearing the reference
            // falls back to the literal Destination. A non-empty ID leaves the type as it was.
            set
            {
                m_destinationRefId = value;
                if (value == Guid.Empty)
                {
                    DestinationType = eCallbackDestinationType.String;
                }
            }
        }

        private string m_destination = String.Empty;

        [GlobalizedProperty("Destination", Description = "Desc_Destination", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Browsable(true)]
        [Category("Activity")]
        public string Destination
        {
            get { return m_destination; }
            set
            {
                //Reset reference ID if this is set to a valid phone number
                if (value.IsValidPhoneNumberWithStarAndPound())
                {
                    DestinationRefId = Guid.Empty;
                }
                //Either way set the value of Destination.
                Set(ref m_destination, value);
            }
        }

        #region overridden
        /// <summary>
        /// Runs on the delegate's worker thread, so it uses only the values passed in by
        /// BeginExecute, except OutboundSubroutineId, which it reads from the instance.
        /// </summary>
        protected void PerformAction(
            IWorkflowProvider workflowProvider,
            IConfigProvider configProvider,
            IAlarmProvider alarmProvider,
            IVoiceActions actions,
            IMediaRecord mediaRecord,
            SubroutineExtension subExt, 
            Guid subroutineId,
            string destination, 
            Guid destinationRefId,
            eCallbackDestinationType destinationType,
            bool resetRepeatCount, 
            List<object> extensions, 
            IWorkflowInstanceInfo workflowInstanceInfo,
            ITrackingParticipant trackingParticipant, 
            IRealtimeProvider realtimeProvider, 
            IConversationRouterExtension conversationRouterExtension)
        {
            string value;
            // String (a literal address) uses the literal text, Variable (a menu) reads the caller's selection from the variable
            // whose ID is destinationRefId, and every other type passes the reference ID itself as
            // text.
            if (destinationType == eCallbackDestinationType.String) //Custom destination
            {
                value = destination;
            }
            else if (destinationType == eCallbackDestinationType.Variable) //Menu case, get the menu selection
            {
                value = mediaRecord.GetVariableData<string>(destinationRefId);
            }
            else //Otherwise use the destination refid
            {
                // The reference ID is written in Guid's default hyphenated form, 36 characters
                // long.
                value = destinationRefId.ToString();
            }

            // These three variables are written before the inherited overload runs, so code
            // running after this point can read the callback target. The type is stored as the
            // enum value itself.
            mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<CallbackDestination>>"], value);
            mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<CallbackDestinationType>>"], destinationType);
            // This one is keyed by the literal name, not through CallVariableMapping.
            mediaRecord.UpdateVariableData("<<CallbackOutboundWorkflowId>>", OutboundSubroutineId);

            // The inherited overload takes every argument except the destination settings, which
            // have already been written to the media record above.
            PerformAction(workflowProvider, configProvider, alarmProvider, actions, mediaRecord, subExt, subroutineId, resetRepeatCount, extensions, workflowInstanceInfo, trackingParticipant, realtimeProvider, conversationRouterExtension);
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {          
            // Runs synchronously on the workflow thread, before the asynchronous work starts.
            InitializeExtraVariables(MediaRecord.Get(context));

            // Every property value and extension is read here, while the context is valid, and
            // passed as an argument, because PerformAction runs outside this callback.
            return PerformActionDelegate.BeginInvoke(context.GetExtension<IWorkflowProvider>(),
                                                        context.GetExtension<IConfigProvider>(),
                                                        context.GetExtension<IAlarmProvider>(),
                                                        context.GetExtension<IVoiceActions>(),
                                                        MediaRecord.Get(context),
                                                        context.GetExtension<SubroutineExtension>(),
                                                        SubroutineId,
                                                        Destination,
                                                        DestinationRefId,
                                                        DestinationType,
                                                        ResetRepeatCount,
                                                        GetExtensions(context),
                                                        context.GetExtension<IWorkflowInstanceInfo>(),
                                                        context.GetExtension<ITrackingParticipant>(),
                                                        context.GetExtension<IRealtimeProvider>(), 
                                                        context.GetExtension<IConversationRouterExtension>(),
                                                        callback,
                                                        state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception raised inside PerformAction, which sends
                // control to the catch block.
                PerformActionDelegate.EndInvoke(result);

                HandleEndExecute(context);
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the next action is still scheduled, so the
                // workflow moves on instead of stopping at this activity.
                Log(context, ex, true);
                ScheduleNextAction(context);
            }
        }

        protected override void Validate(NativeActivityMetadata aMetadata)
        {
            PerformValidate(aMetadata);
        }

        /// <summary>
        /// Each check caches its own error, so one activity can report several problems at once;
        /// for example, both subroutine IDs empty gives two errors.
        /// </summary>
        protected virtual void PerformValidate(NativeActivityMetadata aMetadata)
        {
            if (SubroutineId == Guid.Empty)
            {
                CacheError(aMetadata, Resources.CallbackInboundSubroutineNotAssigned);
            }
            else if (Subroutine != null && !Subroutine.EnableValidationRule)
            {
                CacheError(aMetadata, Resources.SubroutineInboundNotEnabledForValidation);
            }

            //Check the outbound subroutine of this "callback subroutine" activity
            if (OutboundSubroutineId == Guid.Empty)
            {
                CacheError(aMetadata, Resources.CallbackOutboundSubroutineNotAssigned);
            }
            else if (OutboundSubroutine != null && !OutboundSubroutine.EnableValidationRule)
            {
                CacheError(aMetadata, Resources.SubroutineOutboundNotEnabledForValidation);
            }

            // This overlaps with the checks below. With Destination empty and DestinationRefId
            // empty, this error is cached and DestinationBlank is also cached, whatever the type.
            if (string.IsNullOrEmpty(Destination) && DestinationRefId == Guid.Empty)
            {
                CacheError(aMetadata, Resources.CallbackDestinationNotAssigned);
            }

            // A literal (String) destination needs a non-empty dialable number; every other type needs a reference ID,
            // whatever Destination holds.
            if (DestinationType == eCallbackDestinationType.String)
            {
                if (String.IsNullOrEmpty(Destination))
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
        }
        #endregion
    }
}
