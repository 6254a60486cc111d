/*
 * Parks an incoming callback request. Execute marks the ActivityIncomingCallback's CallbackRequest
 * as sleeping and not abandoned, saves the whole request through CallbackRequestSingleton and
 * registers for the state timeout. When the timeout fires, HandleTimeoutMessage always moves on to
 * the Done child.
 */
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow.Callback;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
	public class ActivityStateCallbackRequestInsertUpdate : ActivityStateTelephony
	{
		/// <summary>
		/// Uses an empty state name and a timeout value of 100.
		/// </summary>
		public ActivityStateCallbackRequestInsertUpdate(ActivityExecutionContext context, ActivityStateMachine stateMachine)
			: this(context, stateMachine, String.Empty, 100)
		{
		}

		public ActivityStateCallbackRequestInsertUpdate(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, int timeout)
			: base(context, stateName, stateMachine, timeout)
		{
		}

		public ActivityStateCallbackRequestInsertUpdate(ActivityExecutionContext context, ActivityStateMachine stateMachine, int timeout)
			: this(context, stateMachine, String.Empty, timeout)
		{
		}

		public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
		{
			RegisterForTimeoutEvent(executionContext);
			var result = base.Execute(executionContext);

			// If the executing activity is not an ActivityIncomingCallback, the cast gives null
			// and the next line throws; this method has no catch.
			var activity = executionContext.Activity as ActivityIncomingCallback;

            activity.CallbackRequest.Status = CallbackRequestStatus.Sleeping;
            activity.CallbackRequest.Reason = CallbackRequestReason.Sleeping;
		    activity.CallbackRequest.IsAbandoned = false;
			// This overload takes the whole request object rather than a separate status and
			// reason.
			CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(activity.CallbackRequest, executionContext);

			RegisterForTimeoutEvent(executionContext);

			return result;
		}

		protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
		{
			ActivityStateBase result = base.HandleTimeoutMessage(executionContext, responseTimeout);
			// The base result is replaced, so a timeout always leads to the Done child.
			result = GetChild(eActivityReturns.Done);

			return result;
		}

		public override string StateIdentifier
		{
			get { return "stDBInsertUpdateCallbackRequest"; }
		}
	}
}
