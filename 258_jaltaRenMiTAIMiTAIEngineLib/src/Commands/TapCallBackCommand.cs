/*
 * Asks the adaptor for a tap callback on the call identified by CallID at the target device,
 * toward a destination DN. A flag chooses whether the callback is set up. Checks come from
 * CallControlCommand, plus a check for a non-empty destination, and the return carries the PBX
 * address.
 */
using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    internal class TapCallBackCommand : CallControlCommand
    {
        private string destination;
        private bool setupCallBack;
        
        public TapCallBackCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device, string destination, bool setupcallback, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
            Destination = destination;
            setupCallBack = setupcallback;
        }

        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        public bool SetupCallBack
        {
            get { return setupCallBack; }
            set { setupCallBack = value; }
        }
        
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            // A null or empty destination is reported with the same invalid-device code as a
            // missing device.
            if (String.IsNullOrEmpty(Destination))
            {
                return GenerateInvalidDeviceReturn();
            }
            return null;
        }
        
        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // Passes the monitor handle and call ID along with the destination and setup flag.
            return Adaptor.PF_SXTapCallBack(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, CallID,
                                            Destination, setupCallBack);
        }

        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            // Keeps any return already assigned. Otherwise the new return records the PBX address
            // alongside the code.
            if (CommandReturn != null) { return; }

            CommandReturn = new MiTAIEngine.MiTAIReturn(ClientCommandTag, (int)returnCode, TargetDevice.Pbx.Address);
        }

        public override string ToString()
        {
            return string.Format("{0}, Destination DN {1}", base.ToString(), Destination);
        }
    }
}
