using System;

using System.Workflow.ComponentModel;

using jaltaRen.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.Interfaces.Activities;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;

using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Telephony;

using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Workflow.Reporting;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// This state is used to Complete a Transfer when in the Talking state
    /// </summary>
    public class ActivityStateCompleteTransfer : ActivityStateTelephony
    {
        #region -- Data Members

        /// <summary>
        /// Returned by StateIdentifier, so it has to stay in step with whatever matches states by
        /// identifier.
        /// </summary>
        private const string cStateName   = "stCompleteTransfer";
        /// <summary>
        /// Timeout handed to the base state; taken as milliseconds, this is 5 seconds.
        /// </summary>
        private const int cTimeoutDefault = 5000;

        #endregion

        #region -- Constructors  / Destructors

        /// <summary>
        /// Constructor for the state.  Initializes the state name.
        /// </summary>
        /// <param name="context">A reference to the ExecutionContext class instance</param>
        /// <param name="stateMachine">The myState Machine for this state</param>
        public ActivityStateCompleteTransfer(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : base(context, cStateName , stateMachine, cTimeoutDefault)
        {
        }

        #endregion

        #region -- IvrProperties

        /// <summary>
        /// Returns the State Identifier of the State
        /// </summary>
        /// <returns>The State Identifier for the state</returns>
        public override String StateIdentifier
        {
            get { return cStateName; }
        }

        #endregion

        #region -- Overrides
        /// <summary>
        /// Executes this state.  A Complete Transfer line command is sent to the Telephony Service via the
        /// Telephony Service Manager.  
        /// </summary>
        /// <param name="executionContext">An ExecutionContext class instance is used to create the Activity's contenxt</param>
        /// <returns>An ActivityStateExecutionResult that specifies the results of the operation.</returns>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            // Call the base class's Execute().
            ActivityStateExecutionResult result = base.Execute(executionContext);
            
            // The request is sent only after the base Execute, so base setup is done before the
            // command goes out.
            try {
                // Status output
                Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext),
                    string.Format("{0} - Completing Transfer.", this), new object[] { });

                // Send the complete transfer request to the Telephony server
                TelephonyRequest request = new TelephonyRequestLineCommand(
                    this.ID, this.DeviceID, eLineCommand.TRANSFER_COMPLETE);

                // Only the request is sent here; the outcome comes back later through
                // ProcessMessage.
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);

            } catch(Exception e) {
                // A send failure is logged against the call record, and the state reports failure
                // instead of throwing.
                result.ExecutionSuccess = false;
                jaltaRen.Ivr.Common.VwmLogWrapper.Log(e, TelephonyActivityHelper.GetCallRecord(executionContext));
            } finally {
                // Registering in finally means the timeout is armed even when sending failed, so
                // the state cannot wait forever.
                base.RegisterForTimeoutEvent(executionContext);
            }

            // Returns the base result, altered only when the send threw.
            return result;
        }

        /// <summary>
        /// This method is called when a state receives and processes
        /// a response to the complete transfer request.
        /// </summary>
        /// <param name="executionContext">An ExecutionContext class is used to create the Activity's contenxt.</param>
        /// <param name="response"></param>
        /// <returns>An ActivityState that specifies the next state</returns>
        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, Object response)
        {
            // Base handling wins; a line state is only looked at here when the base picked no next
            // state.
            ActivityStateBase nextState = base.ProcessMessage(executionContext, response);

            // Line states that are neither talking nor error leave nextState null, so the state
            // keeps waiting.
            if (nextState == null && response is TelephonyResponseLineState) {
                TelephonyResponseLineState lsResponse = (TelephonyResponseLineState)response;

                // Talking on the line after the request is taken as a completed transfer.
                if (TelephonyHelper.IsTalking(lsResponse.LineState)) {
                    // Status output
                    Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext),
                        string.Format("{0} - Transfer Completed.", this), new object[] { });

                    // Moves to the child bound to the CompleteTransferSuccess outcome.
                    nextState = GetChild(eActivityReturns.CompleteTransferSuccess);
                } else if (TelephonyHelper.IsError(lsResponse.LineState)) {
                    // Status output
                    Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext),
                        string.Format("{0} - Transfer FAILED to Complete.", this), new object[] { });

                    // An error line state goes down the failure branch.
                    nextState = GetFailureChild();
                }
            }
            // Checked on its own, so a failure response marks the call abandoned whatever next
            // state the base returned.
            if (response is TelephonyResponseFailure)
            {
                // Status output
                Logger.Log( jaltaRen.Framework.Common.Logging.Level.Debug,
                            TelephonyActivityHelper.GetLoggingToken(executionContext),
                            string.Format(  "{0} - Transfer FAILED to Complete. Call has been abandoned", 
                                            this), 
                            new object[]{});

                // The port is cast to Port to get at the device number; a port of another type
                // would fail the cast.
                WFPortBase port = TelephonyActivityHelper.GetPort<WFPortBase>(executionContext);
                // The call is recorded as abandoned against the device's DN.
                ReportingProviderSingleton.Instance.SetCallAbandoned(((Port)port).DeviceID.DN, true);
            }
            
            // Can be null, meaning stay in this state and wait for more messages or the timeout.
            return nextState;
        }

        #endregion
    }
}
