/*
 * Builds the state tree for a MakeCall activity. The MakeCall state is the root. A
 * CannotReachDestination result leads to the end state. Line error, general error or timeout lead
 * to ActivityStateCancelMakeCall, which hangs up. When the activity or its DeviceID is missing,
 * the tree is null and an error is logged.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Workflow.Telephony.Activities;
using System;
using System.Workflow.ComponentModel;

using resources = jaltaRen.Ivr.Workflow.Activities.Properties.Resource;

namespace jaltaRen.Ivr.Workflow.Activities
{
    class ActivityStateMachineMakeCall : ActivityStateMachineTelephony
    {
        public ActivityStateMachineMakeCall() { }

        public ActivityStateMachineMakeCall(ActivityExecutionContext context) : base(context) { }

        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            ActivityStateBase result = null;
            DateTime startTime = DateTime.Now;

            ActivityMakeCall activityMakeCall = ActivityHelper.GetActivity<ActivityMakeCall>(context);
            if (activityMakeCall != null && activityMakeCall.DeviceID != null)
            {
                // Destination and Timeout are read from the activity when the tree is built.
                ActivityStateMakeCall stateMakeCall = new ActivityStateMakeCall(context, this, activityMakeCall.Destination, activityMakeCall.Timeout);
                result = stateMakeCall;
                ActivityStateCancelMakeCall stateCancelMakeCall = new ActivityStateCancelMakeCall(context, this);

                stateMakeCall.SetChild(ActivityStateEnd.Instance, eActivityReturns.eResultCannotReachDestination);
                stateMakeCall.SetChild(stateCancelMakeCall, eActivityReturns.eResultLineError, eActivityReturns.eResultGeneralError, eActivityReturns.eResultTimeOut);
            }
            else
            {
                // A null tree is returned in this case, and the timing line below is still logged.
                Logger.Log(Level.ERROR, "Null referencing: activityMakeCall and/or activityMakeCall.DeviceID is NULL", new object[] { });
            }

            // Logs the elapsed build time in seconds whether or not a tree was built.
            Logger.Log(Level.TIMING, jaltaRen.Ivr.Workflow.LoggingTokens.Performance, string.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s", this, DateTime.Now.Subtract(startTime).TotalSeconds));
            return result;

        }

    }
}
