/*
 * Moves a queued call to another destination and waits for the phone system to confirm it. The
 * constructor subscribes to the queue device's telephony responses, and Execute asks the device to
 * interflow the call with the stored call ID. ProcessOnTelephonyResponse completes the action with
 * Success on a Seized path event, or with Failure on a failure return code. WaitOne turns a
 * timeout into TimeoutException and a Failure branch into MediaProviderFailureException, and
 * Dispose removes the subscription.
 */
namespace Elderix.Routing.Elderix.Implementation
{
    using System;
    using System.Reactive.Linq;
    using jaltaRen.Framework.Common.Logging;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.CallControl.Events;
    using jaltaRen.Interfaces.MiTAI;

    internal class InterflowImplementation : ActionImplementation, IDisposable
    {
        #region Fields

        /// <summary>
        /// The constructor always replaces this initial empty value.
        /// </summary>
        private string mDestination = string.Empty;
        /// <summary>
        /// Call identifier passed unchanged to InterflowCall.
        /// </summary>
        private int mCallID;
        private IDisposable mRXTelephoneResponse;
        private ElderixQueueDevice mElderixQueueDevice;

        #endregion

        #region Constructors

        /// <summary>
        /// Subscribing here rather than in Execute means a response raised during or right after
        /// InterflowCall still reaches the handler.
        /// </summary>
        public InterflowImplementation(ElderixQueueDevice elderixQueueDevice, string destination, int callID, int actionTimeout)
            : base(elderixQueueDevice.LoggingToken, actionTimeout)
        {
            mCallID = callID;
            mDestination = destination;
            mElderixQueueDevice = elderixQueueDevice;

            //Setting up my the events i am listening to
            this.mRXTelephoneResponse = Observable.FromEventPattern<TelephonyResponseArg>(
                handler => this.mElderixQueueDevice.OnTelephonyResponse += handler,
                handler => this.mElderixQueueDevice.OnTelephonyResponse -= handler)
                    .Select(evt => evt.EventArgs)
                    .Subscribe(evt => ProcessOnTelephonyResponse(evt));
        }

        #endregion

        #region Methods

        /// <see cref="ActionImplementation"/>
        public override void WaitOne()
        {
            //Wait for an active EventRecord or timeout
            if (!mCompletionSignal.WaitOne(this.mActionTimeout, true))
            {
                //throw timeout
                Logger.Log(
                    Level.Warning,
                    this.mElderixQueueDevice.LoggingToken,
                    "{0} - Activity Timed out after [{1}] ms",
                    this,
                    this.mActionTimeout);

                // A timeout reports the queue's dialable number, not the destination.
                throw new TimeoutException(string.Format("Port: [{0}]", this.mElderixQueueDevice.Queue.Dialable));
            }

            // This point is reached only once the completion signal was set. None means no branch
            // applies, and the method returns quietly.
            if (this.mBranchToFollow != eBranchType.None)
            {
                Logger.Log(
                    Level.Warning,
                    this.mElderixQueueDevice.LoggingToken,
                    "{0} - Activity Branching to [{1}] branch.",
                    this, this.mBranchToFollow.ToString());

                // Success is only logged before returning, while Failure becomes an exception the
                // caller has to handle.
                if (this.mBranchToFollow == eBranchType.Failure)
                {
                    throw new MediaProviderFailureException(string.Format("Queue: [{0}]", this.mElderixQueueDevice.Queue.Dialable));
                }
            }
        }

        /// <see cref="IDisposable"/>
        public void Dispose()
        {
            if (this.mRXTelephoneResponse != null)
            {
                this.mRXTelephoneResponse.Dispose();
            }

            Logger.Log(
                Level.Verbose,
                this.mElderixQueueDevice.LoggingToken,
                "{0} - Execution Completed.",
                this);
        }

        public void Execute()
        {
            try
            {
                Logger.Log(
                            Level.Verbose,
                            this.mElderixQueueDevice.LoggingToken,
                            "{0} - Executing...",
                            this);

                // Only the request is sent here; the outcome is taken from the telephony responses
                // handled below.
                this.mElderixQueueDevice.InterflowCall(this.mDestination, mCallID);
            }
            catch (Exception e)
            {
                Logger.Log(mElderixQueueDevice.LoggingToken, e);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Handles the expected responses.
        /// </summary>
        /// <param name="evt"></param>
        private void ProcessOnTelephonyResponse(TelephonyResponseArg evt)
        {
            try
            {
                #region TelephonyResponseMiTAIPathEventArg

                // Response types other than path events and failure return codes match neither
                // branch and are ignored.
                if (evt is TelephonyResponseMiTAIPathEventArg)
                {
                    var le = evt as TelephonyResponseMiTAIPathEventArg;

                    //We are expecting SEIZED
                    if (le.MiTAIPathEvt.EventType == EventType.Seized)
                    {
                        Logger.Log(
                            Level.Verbose,
                            this.mElderixQueueDevice.LoggingToken,
                            "{0} - Call successfully Interflowed to Queue [{1}]",
                            this,
                            this.mDestination);
                        this.SetComplete(ActionImplementation.eBranchType.Success);
                    }
                    else
                    {
                        // Any other path event leaves the action waiting for a later response or
                        // for the timeout.
                        Logger.Log(
                            Level.Info,
                            this.mElderixQueueDevice.LoggingToken,
                            "{0} - Ignoring MiTAIEvent: [{1}].",
                            this,
                            le.MiTAIPathEvt.EventType.ToString());
                    }
                }

                #endregion TelephonyResponseMiTAIPathEventArg

                #region TelephonyResponseFailureReturnCodeArg

                else if (evt is TelephonyResponseFailureReturnCodeArg)
                {
                    // Any failure return code, whatever its value, ends the action on the Failure
                    // branch.
                    var le = ((TelephonyResponseFailureReturnCodeArg)evt).ReturnCode;
                    Logger.Log(
                        Level.Warning,
                        this.mElderixQueueDevice.LoggingToken,
                        "{0} - Failed to Interflow call to Queue [{1}] - ReturnCode [{2}].",
                        this,
                        this.mDestination,
                        le.ToString());

                    this.SetComplete(ActionImplementation.eBranchType.Failure);
                }

                #endregion TelephonyResponseFailureReturnCodeArg
            }
            catch (Exception e)
            {
                // Handler errors are logged and swallowed. The action then ends only through a
                // later response or the timeout.
                Logger.Log(this.mElderixQueueDevice.LoggingToken, e);
            }
        }

        #endregion
    }
}
