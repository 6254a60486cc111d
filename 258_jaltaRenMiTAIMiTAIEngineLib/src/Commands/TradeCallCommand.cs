/*
 * Asks the adaptor to trade calls at a monitored device, passing its PBX handle, DN and monitor
 * handle.
 */
using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class TradeCallCommand : MitaiCommand
    {
        public TradeCallCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
        }

        public override string ToString()
        {
            return string.Format("{0} for {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }

        /// <summary>
        /// Requires a device that is currently monitored, since its monitor handle goes to the
        /// adaptor. The PBX connection is not checked here.
        /// </summary>
        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            if (TargetDevice == null)
            {
                return GenerateInvalidDeviceReturn();
            }
            if (!TargetDevice.IsMonitored)
            {
                return GenerateDeviceNotMonitoredResponse();
            }

            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXTradeCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle);
        }
    }
}
