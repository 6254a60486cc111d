/*
 * Starts a callback by dialling a destination once the port's line is idle, then turns later
 * line-state events into success or cancellation. PerformTask waits a bounded time for IDLE,
 * resolves the destination at run time and sends MAKE_CALL only when the line reported idle.
 * ProcessTaskEvent turns a talking line into success. On an error state it counts the failure,
 * logs a system message, hangs up and cancels. HandleTimeout forces a hard hangup.
 */
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

using System;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Workflow.Activities.Telephony;



namespace jaltaRen.Ivr.Workflow.Activities.Callbacks
{
    public class ActivityMakeCallBackRequest : ActivityAsyncTelephony
    {
        #region Properties

        /// <summary>
        /// PerformTask overwrites this with the destination resolved at run time, so any later run
        /// starts from the resolved value.
        /// </summary>
        public string Destination { get; set; }
        public Guid DestinationRefId { get; set; }
        public bool IsDestinationVirtualQueue { get; set; }
        public eTransferDestinationType DestinationType { get; set; }
        public bool ExternalCall { get; set; }
        #endregion Properties

        public ActivityMakeCallBackRequest()
        {
        }

        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);
            // The provider is cast with as, so the handler gets null when Initialize receives a
            // provider that is not an ActivityExecutionContext.
            Handler = new jaltaRen.Workflow.Telephony.Activities.HandlerActivityAsyncTelephony(provider as ActivityExecutionContext);
        }

        public override bool PerformTask(ActivityExecutionContext executionContext)
        {
            bool returnVal = base.PerformTask(executionContext);
          
            try
            {
                // The state stays UNKNOWN unless the idle wait returns a
                // TelephonyResponsePhoneState, so a null or any other reply leads to the abort
                // branch.
                ePrimeLineState curState = ePrimeLineState.UNKNOWN;

                TelephonyResponse response = WaitForIdleLine(executionContext);

                if (response != null)
                {
                    if (response is TelephonyResponsePhoneState)
                    {
                        TelephonyResponsePhoneState lineState = (TelephonyResponsePhoneState)response;
                        curState = lineState.PhoneState;
                    }
                }                              

                TelephonyRequestLineCommand request = null;

                // The destination is resolved before the state is checked, so it is also resolved
                // when the line is not idle and the call is then aborted.
                CallControlHelper callControlHelper = new CallControlHelper(Destination, DestinationRefId, this.Port, DestinationType);
                callControlHelper.CallflowName = ActivityHelper.RootActivity(executionContext.Activity).Name;
                Destination = callControlHelper.GetDestinationRuntime();

                switch (curState)
                {
                    // The idle line (313 has one idle state for phone and line) allows the
                    // callback to be dialled.
                    case ePrimeLineState.IDLE:
                        Logger.Log(Level.WARN_2, Port.LoggingToken, string.Format("{0} - Line is {1}, Making CallBack Request - dialing destination {2}.", this, curState, Destination));
                        request = new TelephonyRequestLineCommand(ID, DeviceID, eLineCommand.MAKE_CALL, Destination);
                        break;

                    // Any state other than IDLE, including UNKNOWN, makes PerformTask return false
                    // without sending a command.
                    default:
                        Logger.Log(Level.ERROR, Port.LoggingToken, string.Format("{0} - Line State is [{1}]. Aborting Activity.", this, curState));
                        returnVal = false;
                        break;
                }


                if (request != null)
                {
                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
                    // The result is true only after the MAKE_CALL command has been handed to the
                    // telephony service manager. Any exception in the block makes it false.
                    returnVal = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                returnVal = false;
            }

            return returnVal;
        }

        private TelephonyResponse WaitForIdleLine(ActivityExecutionContext executionContext)
        {
            TelephonyResponse response;

            // The line is polled in 250 ms steps. The step count comes from computeWaitCounts and
            // is rounded up to a whole number.
            int intervalDuration = 250; 
            double retryCounts = computeWaitCounts(intervalDuration);
            Logger.Log(Level.DEBUG, Port.LoggingToken,
                string.Format("{0} - Waiting up to {1}ms to get line state [IDLE].", this, 100 * retryCounts));
	    response =  TelephonyActivityHelper.WaitForLineState(
				    executionContext,
				    intervalDuration,
				    Convert.ToInt32(System.Math.Ceiling(retryCounts)),
				    new []{ePrimeLineState.IDLE});

	    return response;
        }

        // Derives the number of wait intervals from the activity timeout; the wait is capped
        // at 10 seconds so a stuck line cannot hold up the callback indefinitely.
        private double computeWaitCounts(int interval)
        {            
            // Example: a Timeout of 20000 gives 20000 / 250 = 80, times 0.3 = 24 counts, or 6000
            // ms, which is under the cap. A Timeout of 60000 gives 240 * 0.3 = 72 counts, or 18000
            // ms, so counts becomes 40.
            double counts = this.Timeout / interval * 0.3;

            // The test multiplies by the fixed 250, not by interval, so 40 counts equal 10000 ms
            // only at the 250 ms step that WaitForIdleLine passes.
            if (counts * 250 > 10000) { counts = 40; }

            return counts;
        }

        #region Base Overrides

        #region Task Event Handler

        public override ActivityExecutionResult ProcessTaskEvent(object response, ActivityExecutionContext context)
        {
            ActivityExecutionResult result = base.ProcessTaskEvent(response, context);

            // Only a non-successful base result combined with a line-state message is reworked;
            // every other case returns the base result.
            if (result != ActivityExecutionResult.Succeeded && response is TelephonyResponseLineState)
            {
                TelephonyResponseLineState responseLineState = (TelephonyResponseLineState)response;

                // Call data reported with the line state is copied into the call record before the
                // state is judged.
                if (responseLineState.CallInfo != null)
                {
                    CallRecord record = TelephonyActivityHelper.GetCallRecord(context);
                    if (record != null)
                    {
                        record.UpdateVariableData(responseLineState.CallInfo);
                    }
                }
                
                // A talking line means the callback connected, so the base result is replaced with
                // Succeeded.
                if (TelephonyHelper.IsTalking(responseLineState.LineState))
                {
                    result = ActivityExecutionResult.Succeeded;
                }
                else if (TelephonyHelper.IsError(responseLineState.LineState))
                {
                    // The failure counter is incremented only when the context provides the
                    // statistics service.
                    CallbackStatisticService service = context.GetService<CallbackStatisticService>();
                    if (service != null)
                    {
                        service.Increment(CallbackCounters.FailureCallsMade);
                    }

                    ZenvafenSystemMessage errorMessage = new ZenvafenSystemMessage("VWM0001", "Callback make call failed", Level.ERROR);
                    errorMessage.Log();

                    TelephonyRequestLineCommand hangup = TelephonyActivityHelper.GetHangupRequest(context);
                    if (hangup != null)
                    {
                        TelephonyServiceManagerSingleton.Instance.ExecuteCommand(hangup);
                    }
                    // Canceled is set after the hangup request is sent. Line states that are
                    // neither talking nor error keep the base result.
                    result = ActivityExecutionResult.Canceled;
                }
            }

            return result;
        }

        #endregion Task Event Handler

        #region Timeout Handler

        public override ActivityExecutionResult HandleTimeout(ActivityExecutionContext context)
        {
           
            ActivityExecutionResult result = base.HandleTimeout(context);

            // On timeout we simply want to hang up on the phone, no harm.
            Logger.Log(Level.WARN_2, Port.LoggingToken, string.Format("{0} - Timed out... Forcing Hard Hang Up.", this));
            // The hard hangup is built directly from ID and DeviceID instead of coming from
            // GetHangupRequest.
            TelephonyRequestLineCommand request = new TelephonyRequestLineCommand(ID, DeviceID, eLineCommand.HANGUP_HARD);

            ActivityTimeoutService timeoutService = context.GetService<ActivityTimeoutService>();
            // The activity is registered with the timeout service before the hangup command is
            // sent.
            timeoutService.Register(context, this);

            TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
            
            // The base timeout result is returned unchanged once the hangup has been sent.
            return result;
        }
        #endregion Timeout Handler

        #endregion Base Overrides
    }
}
