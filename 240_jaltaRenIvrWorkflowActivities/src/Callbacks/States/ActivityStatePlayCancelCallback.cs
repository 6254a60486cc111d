/*
 * Plays a prompt when a callback is cancelled. Before the inherited play logic runs, it marks the
 * callback request of the hosting incoming-callback activity as updated, with the reason canceled,
 * and as not abandoned.
 */
using System;

using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Interfaces;
using System.Workflow.ComponentModel;             
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Common;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    public class ActivityStatePlayCancelCallback : ActivityStatePlay
    {
        private const string cStateName = "stPlayCancelCallback";
                
        #region Constructors

        public ActivityStatePlayCancelCallback(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid promptId) :
            base(context, stateMachine, string.Empty, promptId)            
        {
        }

        #endregion
                
        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        /// <summary>
        /// The request fields are changed before base.Execute starts playback, so they already hold
        /// the canceled status when any later state reads the request.
        /// </summary>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityIncomingCallback incomingCallbackActivity = executionContext.Activity as ActivityIncomingCallback;
            
            incomingCallbackActivity.CallbackRequest.Status = CallbackRequestStatus.UPDATED;
            incomingCallbackActivity.CallbackRequest.Reason = CallbackRequestReason.UPDATED_CALLBACK_CANCELED;
            incomingCallbackActivity.CallbackRequest.IsAbandoned = false;

            return base.Execute(executionContext);
        }
    }
}
