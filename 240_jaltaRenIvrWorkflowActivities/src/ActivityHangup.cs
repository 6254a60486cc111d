using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Workflow.Runtime.Configuration;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using StateMachineWorkflow = System.Workflow.Activities.StateMachineWorkflowActivity;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Workflow.Reporting;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Activity that facilitates Hanging up a call. Works with
    /// all queue types.
    /// </summary>
    [ToolboxBitmap(typeof(ActivityHangup), "Resources.hangupBig32x32.png")]
    [WorkflowSupported(
        WorkflowType.Incoming, 
        WorkflowType.Outgoing, 
        WorkflowType.AdjunctRoutePoint, 
        WorkflowType.AdjunctVDN)]
    [ToolboxItem(typeof(ActivityHangupToolboxItem))]
    [ActivityToolboxName("ActivityHangup")]
    [Designer(typeof(ActivityHangupDesigner))]
    public class ActivityHangup : ActivityAsyncTelephony
    {
        /// <summary>
        /// Default Constructor of ActivityHangup.
        /// </summary>
        public ActivityHangup() : base() { }

        /// <summary>
        /// Performs the targeted activity specific initialization.
        /// </summary>
        /// <param name="provider">Workflow provider used for Services.</param>
        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);
            // As in ActivityAnswer, the context is cast from the provider; a provider of another
            // kind leaves the handler with a null context.
            this.Handler =
                new HandlerActivityAsyncTelephony(provider as ActivityExecutionContext);
        }

        /// <summary>
        /// Invoked on filter of activity interface for an On Node
        /// to perform its task. Built for extra security in telephony systems.
        /// Override for detailed detail control.
        /// </summary>
        /// <param name="executionContext">Standard workflow execution context.</param>
        public override bool PerformTask(ActivityExecutionContext executionContext)
        {
            Logger.Log(Level.Debug, DeviceID.Token, "{0} - Hanging up the call.", this);
            // The base result stands unless a hangup request is obtained and sent.
            bool successful = base.PerformTask(executionContext);

            try
            {
                TelephonyRequestLineCommand request = 
                    TelephonyActivityHelper.GetHangupRequest(executionContext);

                // A null request means the helper produced nothing to send, so nothing is
                // submitted and the base result is returned.
                if (request != null)
                {
                    // Submit CallflowCondition conditions through API and reset the accumulator
                    // before we hangup the call (otherwise I think we reset the accumulator before
                    // we write the callflow conditions to the api).
                    ReportingProviderSingleton.Instance.SubmitAllConditionsOnCallflowHangUp((this.DeviceID).DN);

                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
                    // Success means the command was issued. The line reaching idle or on-hook is
                    // confirmed later in ProcessTaskEvent.
                    successful = true;
                }
            }
            catch (Exception exception)
            {
                VwmLogWrapper.Log(Level.Error, DeviceID.Token, 
                    string.Format("{0} - Error during Hangup. The error was : {1}", this, exception), 
                    TelephonyActivityHelper.GetCallRecord(executionContext));
            }
            return successful;
        }

        /// <summary>
        /// Invoked when a task (such as Answer, Hangup, Transfer, etc) has completed.
        /// Provides sniffing and pruning of events to determine if the request is still
        /// valid (such as ringing == dropped).
        /// </summary>
        /// <param name="response">Response or event signaled by an external source.</param>
        /// <param name="context">Default Context.</param>
        /// <returns></returns>
        public override ActivityExecutionResult ProcessTaskEvent(object response, ActivityExecutionContext context)
        {
            // by default all unknown frameworg responses are true (aka there wasn't a handler for this response type)
            ActivityExecutionResult result = base.ProcessTaskEvent(response, context);

            // As with Answer, events are examined only when the base handler has not already
            // succeeded.
            if (result != ActivityExecutionResult.Succeeded)
            {
                if (response is TelephonyResponseLineState)
                {
                    // line state
                    TelephonyResponseLineState state = ((TelephonyResponseLineState)response);
                    // An idle line counts as hung up.
                    if (TelephonyHelper.IsIdle(state.LineState))
                    {
                        result = ActivityExecutionResult.Succeeded;
                    }
                }
                else if (response is TelephonyResponsePhoneState)
                {
                    // phone state
                    TelephonyResponsePhoneState state = ((TelephonyResponsePhoneState)response);
                    switch (state.PhoneState)
                    {
                        // OnHook is the only phone state that completes a hangup.
                        case ePrimeLineState.IDLE:
                            result = ActivityExecutionResult.Succeeded;
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Handles default timeout routines to perform to ensure the call is answered appropiately.
        /// Attempts to correct previous instances such as a Associate Call to attempt to clear the disconnected
        /// device.
        /// </summary>
        /// <param name="context">Default Workflow Execution Context.</param>
        public override ActivityExecutionResult HandleTimeout(ActivityExecutionContext context)
        {
            ActivityExecutionResult result = base.HandleTimeout(context);
            
            // A single 10 ms check. Unlike Answer, this timeout does not wait again before acting.
            TelephonyResponsePhoneState state =
                TelephonyActivityHelper.WaitForLineState(context, threshHold: 10, iterations: 1,
                lineStates: new ePrimeLineState[] { ePrimeLineState.IDLE, ePrimeLineState.RINGING }) 
                as TelephonyResponsePhoneState;
            // A null state, meaning no matching phone state was seen, goes to the else branch and
            // only logs. Any state other than OnHook triggers a DropCall.
            if (state != null && state.PhoneState != ePrimeLineState.IDLE)
            {
                // not suppose to be talking. POTENTIAL PITFALL! What if they aren't talking because we invoked an associate call
                Logger.Log(Level.Warn, DeviceID.Token, "{0} - Line state has not cleared properly. It currently is {1}. Issuing [{2}].", 
                    this, state.PhoneState, eLineCommand.HANGUP);

                TelephonyRequestLineCommand command = 
                    new TelephonyRequestLineCommand(ID, DeviceID, eLineCommand.HANGUP);

                // The timeout is registered again before DropCall is sent, so a further timeout
                // follows the drop. Nothing here limits how many times this can repeat.
                context.GetService<ActivityTimeoutService>().Register(context, this);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(command);

                // None keeps the hangup pending while the drop takes effect.
                result = ActivityExecutionResult.None;
            }
            else
            {
                // In this branch result keeps whatever the base HandleTimeout returned.
                Logger.Log(Level.Warn, DeviceID.Token, "{0} - ActivityHangup TimedOut: Failed to issue a {1}.", this, eLineCommand.HANGUP);
            }
            return result;
        }
    }

    /// <summary>
    /// A custom toolbox item class for the designer.
    /// </summary>
    [Serializable]
    public class ActivityHangupToolboxItem : System.Workflow.ComponentModel.Design.ActivityToolboxItem
    {
        /// <summary>
        /// Public constructor for the activity toolbox item.
        /// </summary>
        /// <param name="type">The type of the activity.</param>
        public ActivityHangupToolboxItem(Type type) : base(type) { }

        /// <summary>
        /// Private constructor for the activity toolbox item.
        /// </summary>
        /// <param name="si">SerializationInfo class instance.</param>
        /// <param name="context">StreamingContext class instance.</param>
        private ActivityHangupToolboxItem(System.Runtime.Serialization.SerializationInfo si,
            System.Runtime.Serialization.StreamingContext context) { Deserialize(si, context); }

        /// <summary>
        /// An overridden method that is responsible for creating the 
        /// components for the activity toolbox item.
        /// </summary>
        /// <param name="designerHost">IDesignerHost class instance.</param>
        /// <returns>Type is array.</returns>
        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            ActivityHangup hangupActivity = new ActivityHangup();
            hangupActivity.FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameHangup;
            hangupActivity.Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.HangupDescription;
            // Toolbox default of 3000 ms before HandleTimeout checks the line.
            hangupActivity.Timeout = 3000;
            return new IComponent[] { hangupActivity };
        }
    }

    /// <summary>
    /// A custom designer class for the hang up activity designer.
    /// </summary>
    [ActivityDesignerThemeAttribute(typeof(ActivityCallControlTheme))]
    public class ActivityHangupDesigner : ActivityBaseDesigner
    {
        /// <summary>
        /// An overridden initialize method for the activity designer.
        /// </summary>
        /// <param name="activity">Activity class instance.</param>
        protected override void Initialize(System.Workflow.ComponentModel.Activity activity)
        {
            base.Initialize(activity);
            SetImage(Properties.Resource.hangupBig32x32);
        }

        /// <summary>
        /// An overridden pre filter properties method for the activity designer.
        /// </summary>
        /// <param name="properties">IDictionary interface instance.</param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>> {
                                                                                new KeyValuePair<string, string>("Activity", Properties.Resource.CategoryHangup),
                                                                                new KeyValuePair<string, string>("Misc", Properties.Resource.CategoryMisc),
                                                                                new KeyValuePair<string, string>("Auditing", Properties.Resource.CategoryAuditing),
                                                                                });
        }
    }
}
