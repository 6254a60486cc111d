/*
 * Clears the current call on the device as a workflow action and marks it successful. Execute
 * completes the action itself, so WaitOne has nothing to wait for and Dispose only logs.
 */
using jaltaRen.Framework.Common.Logging;
using System;

namespace Elderix.Routing.Elderix.Implementation
{
    class HangUpImplementation : ActionImplementation, IDisposable
    {
        // Private Members
        ElderixBaseDevice mElderixBaseDevice;

        public HangUpImplementation(ElderixBaseDevice elderixBaseDevice, int actionTimeout) : base(elderixBaseDevice.LoggingToken, actionTimeout)
        {
            mElderixBaseDevice = elderixBaseDevice;
        }

        /// <summary>
        /// Returns at once, because every path of Execute that does not throw has already called
        /// SetComplete.
        /// </summary>
        public override void WaitOne()
        {
        }

        public void Dispose()
        {
            Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.", this);
        }

        public void Execute()
        {
            try
            {
                Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Executing...", this);

                // ClearCall is sent only when neither line state reports idle. If either is idle
                // the call is skipped, and the action succeeds either way.
                if (mElderixBaseDevice.MiTAILineState != Routing.Workflow.Common.Telephony.eLineState.eLSIDLE &&
                    mElderixBaseDevice.MiAUDIOPrimeLineState != Routing.Workflow.Common.Telephony.ePrimeLineState.IDLE)
                {
                    mElderixBaseDevice.ClearCall();
                    SetComplete(eBranchType.Success);
                }
                else
                {
                    Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} Phone is already IDLE, ignoring ClearCall command.", this);
                    SetComplete(eBranchType.Success);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
