using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Elderix.Implementation
{
    partial class AnswerImplementation
    {
        /// <summary>
        /// The answer is confirmed by the port's call-established event; a refused answer ends the
        /// step on Failure. Other responses leave the wait running.
        /// </summary>
        private new void ProcessOnTelephonyResponse(TelephonyResponseArg evt)
        {
            if (evt is TelephonyResponseMiTAICallEventArg callEvent &&
                callEvent.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallEstablishedEvent)
            {
                Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} Success - Call answered.", this);
                SetComplete(eBranchType.Success);
                return;
            }
            base.ProcessOnTelephonyResponse(evt);
        }
    }
}
