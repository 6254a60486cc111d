/*
 * Asks the adaptor to pick up the call at RingingDN for a monitored target device. The adaptor
 * call receives the device's own DN twice, around the ringing DN.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class PickupCallCommand : MitaiCommand
	{
		private string ringingDN;

		public PickupCallCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, string ringingDN, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, engine)
		{
			this.TargetDevice = device;
			this.RingingDN = ringingDN;
		}

		public string RingingDN
		{
			get { return ringingDN; }
			set { ringingDN = value; }
		}

		override protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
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
			return Adaptor.PF_SXPickupCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, RingingDN, TargetDevice.DN);
		}

		public override string ToString()
		{
			// Falls back to the NullDevice text when no device is set, so logging a rejected
			// command still works.
			return base.ToString() + " from " + this.RingingDN + " on " + GetDeviceDescription(TargetDevice);
		}
	}
}
