/*
 * Hot-desk login command. It checks that the user device and extension DN are present and that the
 * device's PBX is connected, then asks the adaptor to log the user's DN onto the extension with
 * the PIN. Execute runs validation first, and that is where a null PIN is replaced.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class HotdeskingUserLoginCommand : MitaiCommand
	{
		private string extensionDN;
		private string pin;

		public HotdeskingUserLoginCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice hotdeskingUser, string extensionDN, string pin, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, engine)
		{
			this.TargetDevice = hotdeskingUser;
			this.ExtensionDN = extensionDN;
			this.Pin = pin;
		}

		public string ExtensionDN
		{
			get { return extensionDN; }
			set { extensionDN=value; }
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
			if (TargetDevice == null || string.IsNullOrEmpty(this.ExtensionDN))
			{
				return GenerateInvalidDeviceReturn();
			}

			if (IsDevicePbxDisconnected(TargetDevice))
			{
				return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
			}

			// This runs before ExecuteInternal, so the adaptor receives an empty string instead of
			// null when no PIN was given.
			if (this.Pin == null)
			{
				Pin = string.Empty;
			}

			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return Adaptor.PF_SXHotDskUsrLogin(TargetDevice.Pbx.PbxHandle, ExtensionDN, 0, TargetDevice.DN, Pin);
		}
	}
}
