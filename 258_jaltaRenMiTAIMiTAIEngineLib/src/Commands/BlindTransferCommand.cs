using System;
using System.Linq;
using System.Threading;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Dials a call and subsequently transfers it when ringback is heard.
    ///
    /// In the absense of an API, MiTAI fakes a blind transfer.
    /// 1. Call the intended destination with a consultation call.
    /// 2. Transfer the parties to each other when ringing is detected.
    /// 3. Clear the original device's leg.
    /// </summary>
    public class BlindTransferCommand : CallControlCommand
    {
        private string destination;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlindTransferCommand"/> class.
        /// </summary>
        public BlindTransferCommand(Delegate completionCallback, Guid clientCommandTag, uint callID,
            MitaiDevice device, string destination, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
            Destination = destination;
        }

        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        //Derived classes must implement this
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            if (string.IsNullOrEmpty(Destination))
                return GenerateInvalidDeviceReturn();

            return null;
        }

        /// <summary>
        /// Runs as a synchronous chain of sub-commands, each with a new tag and no callback, so
        /// nothing is reported back to the client.
        /// </summary>
        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            //1. Call intended destination
            var cchResult = PerformInitialConsultationCall();
            // If the consultation call fails, the command stops there and the original call is
            // left untouched.
            if (cchResult != MITAI_RETURN_CODE.SX_OK)
                return cchResult;

            //2. Transfer parties
            PauseForConsultationCallToComplete();
            // The transfer is tried once after a fixed pause. It does not wait for ringback, so a
            // slow destination can still make it fail.
            var ktResult = PerformTransferCall();

            if (ktResult == MITAI_RETURN_CODE.SX_OK)
            {
                //3. Drop initial call
                ktResult = PerformCallClear();
            }
            else if (ktResult == MITAI_RETURN_CODE.SXERR_FEATURE_NOT_ALLOWED)
            {
                //Transfer not allowed: cancel the consultation call and hold the call
                PerformCancelConsultationCall();
                // The transfer error is returned; the cancel and hold results are ignored.
                PerformHold();
            }
            else
            {
                //Transfer failed: cancel the consultation call
                PerformCancelConsultationCall();
            }

            return ktResult;
        }

        private MITAI_RETURN_CODE PerformTransferCall()
        {
            var ktCommand = new TransferCallCommand(null, Guid.NewGuid(), CallID, TargetDevice, MitaiEngine);
            return (MITAI_RETURN_CODE) ktCommand.Execute().ReturnCode;
        }

        private MITAI_RETURN_CODE PerformCallClear()
        {
            var kcCommand = new ClearCallCommand(null, Guid.NewGuid(), TargetDevice, MitaiEngine);
            return (MITAI_RETURN_CODE) kcCommand.Execute().ReturnCode;
        }

        private MITAI_RETURN_CODE PerformInitialConsultationCall()
        {
            var ccCommand = new ConsultationCallCommand(null, Guid.NewGuid(), Destination, string.Empty, string.Empty, CallID,
                TargetDevice, MitaiEngine);
            return (MITAI_RETURN_CODE) ccCommand.Execute().ReturnCode;
        }

        private MITAI_RETURN_CODE PerformCancelConsultationCall()
        {
            var cccCommand = new CancelConsultationCallCommand(null, Guid.NewGuid(), CallID, TargetDevice, MitaiEngine);
            return (MITAI_RETURN_CODE) cccCommand.Execute().ReturnCode;
        }

        private MITAI_RETURN_CODE PerformHold()
        {
            var hcCommand = new HoldCallCommand(null, Guid.NewGuid(), CallID, TargetDevice, MitaiEngine);
            return (MITAI_RETURN_CODE) hcCommand.Execute().ReturnCode;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0}, Destination DN {1}", base.ToString(), Destination);
        }

        //Gives the consultation call time to complete before the transfer is requested.
        //Decouples consultation call from transfer call for testing.
        protected virtual void PauseForConsultationCallToComplete()
        {
           // Virtual so tests can skip the 500 ms delay. The delay blocks the executing thread.
           Thread.Sleep(TimeSpan.FromMilliseconds(500));
        }
    }
}
