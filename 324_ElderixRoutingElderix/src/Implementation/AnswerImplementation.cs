/*
 * Answers one call, identified by its global call ID, as a workflow action. The constructor
 * subscribes to the device's telephony responses through Rx and passes each one to
 * ProcessOnTelephonyResponse. Execute asks the device to answer the call. WaitOne then blocks on
 * the completion signal for up to the action timeout, and Dispose ends the event subscription.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Reactive.Linq;

namespace Elderix.Routing.Elderix.Implementation
{
    partial class AnswerImplementation : ActionImplementation, IDisposable
    {
        //Private Members
        string mGlobalCallID;
        ElderixBaseDevice mElderixBaseDevice;
        IDisposable mRXTelephoneResponse;

        public AnswerImplementation(ElderixBaseDevice elderixBaseDevice, string globalCallID, int actionTimeout)
            : base(elderixBaseDevice.LoggingToken, actionTimeout)
        {
            mGlobalCallID = globalCallID;
            mElderixBaseDevice = elderixBaseDevice;
            var rxTelephoneResponse = Observable.FromEventPattern<TelephonyResponseArg>(
                handler => mElderixBaseDevice.OnTelephonyResponse += handler,
                handler => mElderixBaseDevice.OnTelephonyResponse -= handler)
                .Select(evt => evt.EventArgs);
            // Disposing this subscription removes the handler from OnTelephonyResponse, which
            // Dispose does.
            mRXTelephoneResponse = rxTelephoneResponse.Subscribe(evt => ProcessOnTelephonyResponse(evt));
        }

        public override void WaitOne()
        {
            if (!mCompletionSignal.WaitOne(mActionTimeout, true))
            {
                // A timeout only throws when the line is locally busy and the prime line is
                // talking; in any other state WaitOne returns normally after the timeout.
                if (mElderixBaseDevice.MiTAILineState == Routing.Workflow.Common.Telephony.eLineState.eLSLOCALBUSY &&
                    mElderixBaseDevice.MiAUDIOPrimeLineState == Routing.Workflow.Common.Telephony.ePrimeLineState.TALKING)
                {
                    Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Activity Timed out after [{1}] ms", this, mActionTimeout);
                    throw new TimeoutException(String.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
            }
        }

        public void Dispose()
        {
            if (mRXTelephoneResponse != null)
                mRXTelephoneResponse.Dispose();

            Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.", this);
        }


        public void Execute()
        {
            try
            {
                Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Executing...", this);
                mElderixBaseDevice.AnswerCall(mGlobalCallID);
            }
            catch (Exception ex)
            {
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
                // The wrapper keeps the message and carries the original exception as its inner
                // exception.
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
