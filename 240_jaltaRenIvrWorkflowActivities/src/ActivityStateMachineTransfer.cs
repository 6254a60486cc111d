/*
 * Builds the state graph that drives a transfer activity. BuildStateTree finds the current
 * transfer activity. If that activity exists and has a device, it makes a transfer state the root
 * and wires the root's outcomes to cancel, complete, held and end states. If not, it returns null
 * with no states built. The time taken to build is logged as a performance entry in both cases.
 */
using System;
using jaltaRen.Ivr.Workflow.Telephony;
using System.Workflow.ComponentModel;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Activities
{
    internal class ActivityStateMachineTransfer : ActivityStateMachineTelephony
    {
        public ActivityStateMachineTransfer() {}
        public ActivityStateMachineTransfer(ActivityExecutionContext  context) : base(context) { }

        protected override ActivityStateBase  BuildStateTree(ActivityExecutionContext  context)
        {
            ActivityStateBase stateTree = null;
            // Start time for the performance log entry written just before returning.
            DateTime startTime = DateTime.Now;

            // If this yields null, or the activity has no DeviceID, the block below is skipped,
            // stateTree stays null, and only the timing is logged.
            ActivityTransfer activity = ActivityHelper.GetActivity<ActivityTransfer>(context);

            if (activity != null && activity.DeviceID != null)
            {    
                // TransferType is copied onto the root state because that state's Execute and
                // ProcessMessage both choose blind or supervised behaviour from it.
                stateTree = new ActivityStateTransfer(context, this, activity.Destination, activity.Timeout) { TransferType = activity.TransferType };
 
                // This single cancel-state instance is shared by several paths: the busy outcome
                // when camp-on is off, the timeout and callflow-error outcomes, and the complete
                // state's telephony-error and cancel outcomes.
                ActivityStateCancelTransfer stCancelTransfer = new ActivityStateCancelTransfer(context, this);
                ActivityStateCompleteTransfer stCompleteTransfer = new ActivityStateCompleteTransfer(context, this);
                // The held state is reached through the root's Disconnect outcome, which the
                // transfer state returns when it detects ring-back.
                ActivityStateHeldTransfer stHeldTransfer = new ActivityStateHeldTransfer(context, this);
 
                // After success, a supervised transfer continues to the complete-transfer state. A
                // blind transfer, or any unlisted type, goes straight to the end state.
                switch (activity.TransferType)
                {
                     case eTransferType.Supervised:
                         stateTree.SetChild(stCompleteTransfer, eActivityReturns.Success);
                         break;
                     case eTransferType.Blind:
                     default:
                         stateTree.SetChild(ActivityStateEnd.Instance, eActivityReturns.Success);
                         break;
                }
 
                // Busy handling
                if (activity.CampOnBusy)
                    stateTree.SetChild(stCompleteTransfer, eActivityReturns.DestinationBusy);
                else
                    stateTree.SetChild(stCancelTransfer, eActivityReturns.DestinationBusy);
 
                // Timeout and other error handling
                stateTree.SetChild(stCancelTransfer, new eActivityReturns[] { eActivityReturns.Timeout, eActivityReturns.CallflowError });
 
                // Handle ringing
                stateTree.SetChild(stHeldTransfer, eActivityReturns.Disconnect);
 
                // Handle Cancelled
                stCompleteTransfer.SetChild(stCancelTransfer, new eActivityReturns[] { eActivityReturns.TelephonyError, eActivityReturns.Cancel });
                // Both follow-up states reach the end state on Success. This block wires no other
                // outcome for the cancel state.
                stCompleteTransfer.SetChild(ActivityStateEnd.Instance, eActivityReturns.Success);
                stCancelTransfer.SetChild(ActivityStateEnd.Instance, eActivityReturns.Success);
            } 

            // Log how long it took to build our state tree
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, Ivr.Workflow.LoggingTokens.Performance, 
                string.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s", this, DateTime.Now.Subtract(startTime).TotalSeconds));

            return stateTree;
        }
    }
}
