/*
 * Device object used when none is found: it refuses StartMonitor with the invalid-internal-device
 * code and always prints "(no device found)".
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class NullMitaiDevice : MitaiDevice
	{
		public NullMitaiDevice(string dn, MitaiPbxConnection pbx)
			: base(dn, pbx)
		{
		}

		public override MITAI_RETURN_CODE StartMonitor()
		{
			return MITAI_RETURN_CODE.PF_SXERR_INVALID_INTERNAL_DEVICE;
		}

		public override string ToString()
		{
			return "(no device found)";
		}
	}
}
