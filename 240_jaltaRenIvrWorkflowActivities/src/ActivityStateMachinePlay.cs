/*
 * Drives a play activity as a telephony state machine. BuildStateTree creates one
 * ActivityStatePlay from either the greeting prompt ID or the file name, and copies the language
 * type when one is given. ProcessMessage ignores every message once the machine is complete. It
 * forwards DTMF digits only when barge-in is enabled on the play activity, and forwards all other
 * messages to the base unchanged.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow;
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


namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateMachinePlay : ActivityStateMachineTelephony
    {
        public ActivityStateMachinePlay()
            : base()
        {
        }

        public ActivityStateMachinePlay(ActivityExecutionContext context)
            : base(context)
        {
        }

        public override void SetProperties(ActivityExecutionContext executionContext)
        {
            base.SetProperties(executionContext);
        }

        public override bool ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            bool bResult = false;

            // Once the machine is complete, every message is ignored and false is returned.
            if (!this.IsComplete)
            {
                // DTMF digits are the only message type gated by barge-in. With barge-in disabled,
                // the digit is logged and dropped, and the method returns false.
                if (response is TelephonyResponseDTMFDigit)
                {
                    if (ActivityHelper.GetActivity<ActivityPlay>(executionContext).BargeEnabled)
                    {
                        bResult = base.ProcessMessage(executionContext, response);
                    }
                    else
                    {
                        Logger.Log(Level.Detail, TelephonyActivityHelper.GetLoggingToken(executionContext), String.Format(
                        "{0} - Barge-in Disabled! Not Processing Message [{1}].", this, response.ToString()));
                    }
                }
                else
                {
                    // Non-DTMF messages are passed to the base whatever the barge-in setting is.
                    bResult = base.ProcessMessage(executionContext, response);
                }
            }

            return bResult;
        }

        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            ActivityStateBase Result = null;
            DateTime dtPerf = DateTime.Now;

            ActivityPlay aPlay = ActivityHelper.GetActivity<ActivityPlay>(context);

            if (aPlay != null)
            {
                if (aPlay.DeviceID != null)
                {
                    ActivityStatePlay statePlay = null;
                    // A non-empty greeting prompt ID takes priority over the file name. For
                    // example, when both are set, the file name is ignored.
                    if (aPlay.GreetingPromptRefID != Guid.Empty)
                    {
                        statePlay = new ActivityStatePlay(context, this, aPlay.GreetingPromptRefID);
                    }
                    else if (!String.IsNullOrEmpty(aPlay.FileName))
                    {
                        statePlay = new ActivityStatePlay(context, this, aPlay.FileName);
                    }

                    // If neither a prompt ID nor a file name is set, statePlay stays null and the
                    // method returns a null tree.
                    if (statePlay != null)
                    {
                        // A null language type leaves the state's LanguageType as the constructor
                        // set it.
                        if (aPlay.LanguageType != null)
                        {
                            statePlay.LanguageType = aPlay.LanguageType;
                        }
                    }
                    Result = statePlay;
                }
            }

            Logger.Log(Level.Verbose, LoggingTokens.Performance, String.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s",
                this, DateTime.Now.Subtract(dtPerf).TotalSeconds));

            return Result;
        }
    }
}
