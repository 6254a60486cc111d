/*
 * Hot-desk logout command. It makes the same device, extension and PBX-connection checks as login,
 * but takes no PIN, then calls the adaptor logout with the PBX handle, extension DN and the user's
 * DN.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class HotdeskingUserLogoutCommand : MitaiCommand
	{
		private string extensionDN;

		public HotdeskingUserLogoutCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice hotdeskingUser, string extensionDN, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, engine)
		{
			this.TargetDevice = hotdeskingUser;
			this.ExtensionDN = extensionDN;
		}

		public string ExtensionDN
		{
			get { return extensionDN; }
			set { extensionDN=value; }
		}

		public override string ToString()
		{
			return string.Format("{0} {1} from {2}", base.ToString(), GetDeviceDescription(TargetDevice), this.ExtensionDN);
		}

		override protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			// A missing device and a null or empty ExtensionDN both give the
			// invalid-internal-device code, before the PBX connection is checked.
			if (TargetDevice == null || string.IsNullOrEmpty(this.ExtensionDN))
			{
				return GenerateInvalidDeviceReturn();
			}

			if (IsDevicePbxDisconnected(TargetDevice))
			{
				return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
			}

			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return Adaptor.PF_SXHotDskUsrLogout(TargetDevice.Pbx.PbxHandle, ExtensionDN, 0, TargetDevice.DN);
		}
	}
}
