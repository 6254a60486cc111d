/*
 * Implements a call state that queues a database insert or update and then runs an optional
 * callback. Execute registers for the timeout, runs the base state, passes DBObject to
 * InsertUpdateEntity on MsmqSingleton when one is given, and then invokes PostDBAction with
 * ObjectValue. Both steps are skipped when their value is null. When the registered timeout fires,
 * the state moves to its Success child.
 */
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Configuration;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateDB : ActivityStateTelephony
    {
        public object ObjectValue { get; private set; }

        public object DBObject { get; private set; }

        public Action<ActivityExecutionContext, object> PostDBAction { get; private set; }


        /// <summary>
        /// Uses a timeout of 100 and no object, action or value, so Execute only waits for the
        /// timeout.
        /// </summary>
        public ActivityStateDB(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : this(context, stateMachine, string.Empty, 100, null, null, null)
        {
        }
        public ActivityStateDB(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, int timeout,
                               object dbObject, Action<ActivityExecutionContext, object> postDbAction, object objectValue)
            : base(context, stateName, stateMachine, timeout)
        {
            DBObject = dbObject;
            PostDBAction = postDbAction;
            ObjectValue = objectValue;
        }
        public ActivityStateDB(ActivityExecutionContext context, ActivityStateMachine stateMachine, int timeout)
            : this(context, stateMachine, string.Empty, timeout,null, null, null)
        {
        }

        /// <summary>
        /// The timeout is registered before anything else, so the state always moves on after a
        /// write, however the write goes. The callback runs after the write has been handed to the
        /// queue.
        /// </summary>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {

            RegisterForTimeoutEvent(executionContext);
            ActivityStateExecutionResult result = base.Execute(executionContext);

            if (DBObject != null)
            {
                MsmqSingleton.Instance.InsertUpdateEntity(DBObject);
            }

            if (PostDBAction != null)
            {
                PostDBAction(executionContext, ObjectValue);
            }

            return result;
        }

        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
        {   
            // The base handler still runs, but its result is replaced, so every timeout leads to
            // the Success child.
            ActivityStateBase result = base.HandleTimeoutMessage(executionContext, responseTimeout);
            result = GetChild(eActivityReturns.Success);
            return result;
        }

        public override string StateIdentifier
        {
            get { return "stDBInsertUpdate"; }
        }
    }
}
