/*
 * Asks the adaptor for a device's agent group presence. Validation requires a device and a
 * connected PBX, but not monitoring. LogExecutionResult logs three refusal codes at Debug instead
 * of Error.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class QueryAgentGroupPresenceCommand : MitaiCommand
	{
		public QueryAgentGroupPresenceCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, engine)
		{
			TargetDevice = device;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return Adaptor.QueryAgentGroupPresence(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle);
		}

		protected override void LogExecutionResult(MITAI_RETURN_CODE returnCode)
		{
			// Unsupported, invalid-device and feature-not-allowed answers log at Debug and return
			// early. Every other code, success included, goes to the base logging, which uses
			// Debug for SX_OK and Error for the rest.
			switch (returnCode)
			{
				case MITAI_RETURN_CODE.SXERR_UNSUPPORTED_BY_PBX:
				case MITAI_RETURN_CODE.SXERR_INVALID_DEVICE:
				case MITAI_RETURN_CODE.SXERR_FEATURE_NOT_ALLOWED:
					Logger.Log(Level.Debug, new Token(typeof(QueryAgentGroupPresenceCommand)), "Presence query for {0} returned {1}", this.GetDeviceDescription(TargetDevice), returnCode);
					return;
			};

			base.LogExecutionResult(returnCode);
		}

		override protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			if (TargetDevice == null)
			{
				return GenerateInvalidDeviceReturn();
			}

			if (IsDevicePbxDisconnected(TargetDevice))
			{
				return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
			}

			return null;
		}

		public override string ToString()
		{
			return string.Format("{0} for {1}", base.ToString(), this.GetDeviceDescription(TargetDevice));
		}
	}
}
