/*
 * Sends a digit string on a monitored device through the adaptor, passing the PBX handle, device
 * DN, monitor handle and the digits unchanged.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class OutpulseDigitsCommand : MitaiCommand
	{
		private string digits;

		public OutpulseDigitsCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, string digits, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, engine)
		{
			this.TargetDevice = device;
			this.Digits = digits;
		}

		public string Digits
		{
			get { return digits; }
			set { digits = value; }
		}

		public override string ToString()
		{
			// For example: "OutpulseDigitsCommand '123' on " followed by the device text.
			return string.Format("{0} '{1}' on {2}", base.ToString(), this.Digits, GetDeviceDescription(TargetDevice));
		}

		override protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			// The device must exist and must also be monitored, because ExecuteInternal passes its
			// MonitorHandle.
			if (this.TargetDevice == null)
			{
				return GenerateInvalidDeviceReturn();
			}
			else if (!TargetDevice.IsMonitored)
			{
				return GenerateDeviceNotMonitoredResponse();
			}

			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return Adaptor.PF_SXOutpulseDigits(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, Digits);
		}

	}
}
