/*
 * Builds the state machine for a listen activity. Its tree is a single ActivityStateListen state.
 * When the listen activity is missing from the context, or it has no device ID, no tree is built.
 * The time spent building is logged either way.
 */
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using Microsoft.Crm.Sdk;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateMachineListen : ActivityStateMachineTelephony
    {
        public ActivityStateMachineListen()
            : base()
        {
        }

        public ActivityStateMachineListen(ActivityExecutionContext context)
            : base(context)
        {
        }

        public override void SetProperties(ActivityExecutionContext executionContext)
        {
            base.SetProperties(executionContext);
        }

        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            ActivityStateBase Result = null;
            DateTime dtPerf = DateTime.Now;
            // If no listen activity is found in the context, aListen is null and the method
            // returns a null tree.
            ActivityListen aListen = ActivityHelper.GetActivity<ActivityListen>(context);

            if (aListen != null)
            {
                // A listen activity without a device ID produces no state, so Result stays null.
                if (aListen.DeviceID != null)
                {
                    ActivityStateListen stateVoice = new ActivityStateListen(context, this);
                    Result = stateVoice;
                }
            }
            // Logged on every call, including calls that build nothing. The figure is the
            // difference between DateTime.Now and the start time, in seconds.
            Logger.Log(Level.Verbose, LoggingTokens.Performance, String.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s",
                this, DateTime.Now.Subtract(dtPerf).TotalSeconds));

            return Result;
        }
    }
}
