/*
 * Call-control command that asks the adaptor for a new call on the target device's monitor handle
 * and CallID. It adds no validation beyond what CallControlCommand does.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class NewCallCommand : CallControlCommand
	{
		public NewCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, callID, device, engine)
		{
		}

		override protected MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
		{
			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			PF_MiTAI_COMMAND_USER user = MitaiCommand.GetDefaultUser();
			return Adaptor.PF_SXNewCall(TargetDevice.Pbx.PbxHandle, TargetDevice.MonitorHandle, CallID);
		}
	}
}
