/*
 * Call-control command on a call ID and a device. Its specific validation returns null and adds no
 * rule, so only the CallControlCommand checks apply before ExecuteInternal.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class IntrudeCallCommand : CallControlCommand
	{
		public IntrudeCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, callID, device, engine)
		{
		}

		override protected MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
		{
			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return jaltaRen.Interfaces.MiTAI.MITAI_RETURN_CODE.SXERR_FAIL;
		}
	}

}
