using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Dials a call and assigns it a call identifier. The call will auto-set-up if answered. The call may be manipulated as
    /// if it had been a MakeCallCommand's result.
    /// </summary>
    public class ConsultationCallCommand : CallControlCommand
    {
        private string destination;
        private string  mCallerIdDisplay = string.Empty;
        private string  mCallerNameDisplay = string.Empty;

        public ConsultationCallCommand(Delegate completionCallback, Guid clientCommandTag, string destination,string callerIdDisplay,string callerNameDisplay,
            uint callID, MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
            Destination = destination;
            // Repeats what the base constructor already set. It has no effect.
            CallID = callID;
            TargetDevice = device;
            mCallerIdDisplay = callerIdDisplay;
            mCallerNameDisplay = callerNameDisplay;
        }

        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        //Derived classes must implement this
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            // The destination is not checked here, so an empty one goes to the switch as is.
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // The caller ID and name strings default to empty when not given, as in a blind
            // transfer.
            return Adaptor.PF_SXConsultationCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN,
                TargetDevice.MonitorHandle, CallID, Destination,mCallerIdDisplay,mCallerNameDisplay);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0}, Destination DN {1}, CallerIdDisplay {2}, mCallerNameDisplay {3}", base.ToString(), Destination,mCallerIdDisplay,mCallerNameDisplay);
        }
    }
}
