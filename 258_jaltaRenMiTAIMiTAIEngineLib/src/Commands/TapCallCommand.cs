/*
 * Asks the adaptor to tap the call identified by CallID at the target device toward a destination
 * DN. It runs after the CallControlCommand checks and a non-empty destination check. The command
 * return carries the result code and the device's PBX address.
 */
using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class TapCallCommand : CallControlCommand
    {
        private string destination ;

        public TapCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device, string destination, MiTAIEngine engine)
            :base(completionCallback, clientCommandTag, callID, device, engine)
        {
            Destination = destination;
        }

        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            // A null or empty destination is reported with the same invalid-device code as a
            // missing device.
            if(String.IsNullOrEmpty(Destination))
            {
                return GenerateInvalidDeviceReturn();
            }
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXTapCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, CallID, Destination);
        }

        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            // Keeps any return already assigned rather than replacing it.
            if( CommandReturn != null) { return; }

            CommandReturn = new MiTAIEngine.MiTAIReturn(ClientCommandTag, (int) returnCode, TargetDevice.Pbx.Address);
        }

        public override string ToString()
        {
            return string.Format("{0}, Destination DN {1}", base.ToString(), Destination);
        }
    }
}
