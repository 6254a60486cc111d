/*
 * Hot-desk PIN check command. It checks that a user device and an extension DN are set and that
 * the device's PBX is connected. It then passes the PBX handle, extension DN, user DN and PIN to
 * the adaptor's PF_SXHotDeskPinTest. MitaiCommand.Execute runs validation before ExecuteInternal,
 * so the null-PIN replacement always happens before the adaptor call.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	internal class HotDeskPinTest : MitaiCommand
	{
		private string extensionDN;
		private string pin;

		public HotDeskPinTest(Delegate completionCallback, Guid clientCommandTag, MitaiDevice hotdeskingUser, string extensionDN, string pin, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, engine)
		{
			this.TargetDevice = hotdeskingUser;
			this.ExtensionDN = extensionDN;
			this.Pin = pin;
		}

		public string ExtensionDN
		{
			get { return extensionDN; }
			set { extensionDN = value; }
		}

		public string Pin
		{
			get { return pin; }
			set { pin = value; }
		}

		public override string ToString()
		{
			return string.Format("{0} {1} on {2}", base.ToString(), GetDeviceDescription(TargetDevice), this.ExtensionDN);
		}

		override protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			// An empty ExtensionDN fails the same way as a missing device, with the
			// invalid-internal-device code.
			if (TargetDevice == null || string.IsNullOrEmpty(this.ExtensionDN))
			{
				return GenerateInvalidDeviceReturn();
			}

			if (IsDevicePbxDisconnected(TargetDevice))
			{
				return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
			}

			// A null PIN becomes an empty string here, so ExecuteInternal never hands null to the
			// adaptor.
			if (this.Pin == null)
			{
				Pin = string.Empty;
			}

			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return Adaptor.PF_SXHotDeskPinTest(TargetDevice.Pbx.PbxHandle, ExtensionDN, 0, TargetDevice.DN, Pin);
		}
	}
}
