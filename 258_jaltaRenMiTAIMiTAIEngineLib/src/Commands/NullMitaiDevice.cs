using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class NullMitaiDevice : MitaiDevice
	{
		public NullMitaiDevice(string dn, MitaiPbxConnection pbx)
			: base(dn, pbx)
		{
		}

		public override string ToString()
		{
			return "(no device found)";
		}
	}
}
