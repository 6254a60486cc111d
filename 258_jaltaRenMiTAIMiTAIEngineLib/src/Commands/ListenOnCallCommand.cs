/*
 * Call-control command that asks the adaptor to let a supervisor DN listen on a call. It uses the
 * target device's monitor handle and the CallID kept by CallControlCommand.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class ListenOnCallCommand : CallControlCommand
	{
		public ListenOnCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device, string supervisorDN, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, callID, device, engine)
		{
			this.SupervisorDN = supervisorDN;
		}

		public string SupervisorDN { get; set; }

		override protected MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
		{
			// A null or empty supervisor DN is reported with the invalid-internal-device code, the
			// same as a missing device.
			if (string.IsNullOrEmpty(SupervisorDN))
			{
				return GenerateInvalidDeviceReturn();
			}
			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return Adaptor.PF_SXListenCall(TargetDevice.Pbx.PbxHandle, SupervisorDN, TargetDevice.MonitorHandle, CallID);
		}

		public override string ToString()
		{
			return string.Format("{0}, Destination DN {1}", base.ToString(), this.SupervisorDN);
		}
	}
}
