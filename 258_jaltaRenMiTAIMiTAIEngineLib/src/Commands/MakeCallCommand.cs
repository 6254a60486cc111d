/*
 * Places a call from a monitored source device to a destination DN, optionally with an account
 * code and caller ID and name display text. Validation needs a device that is non-null and
 * monitored. ExecuteInternal then picks the adaptor's plain call function or its account-code
 * function, depending on whether an account code is set. ToString writes the request out for logs.
 */
using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class MakeCallCommand : MitaiCommand
	{
		private string destinationDN;
		private string accountCode;

		/// <summary>
		/// Shorter overload: it forwards a null account code, which later selects the plain
		/// MakeCall path.
		/// </summary>
		public MakeCallCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice sourceDevice, string destinationDN, string callerIdDisplay, string callerNameDisplay, MiTAIEngine engine)
			: this(completionCallback, clientCommandTag, sourceDevice, destinationDN, null, callerIdDisplay, callerNameDisplay, engine)
		{
		}

		/// <summary>
		/// The constructor overwrites these empty defaults, so they hold whatever the caller
		/// passed, null included.
		/// </summary>
		private string mCallerIdDisplay = string.Empty;
		private string mCallerNameDisplay = string.Empty;
		public MakeCallCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice sourceDevice, string destinationDN, string accountCode, string callerIdDisplay, string callerNameDisplay, MiTAIEngine engine) : base(completionCallback, clientCommandTag, engine)
		{
			this.TargetDevice = sourceDevice;
			this.accountCode = accountCode;
			this.destinationDN = destinationDN;
			mCallerIdDisplay = callerIdDisplay;
			mCallerNameDisplay = callerNameDisplay;
		}

		public string DestinationDN { get { return destinationDN; } }
		public string AccountCode { get { return accountCode; } }

		override protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			if (TargetDevice == null)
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
			// Null and empty account codes both take the plain path: for example "" calls
			// PF_SXMakeCall and "55" calls PF_SXMakeCallWithAccountCode.
			if (string.IsNullOrEmpty(this.accountCode))
			{
				return this.MakeCall();
			}
			else
			{
				return this.MakeCallWithAccountCode();
			}
		}
		private MITAI_RETURN_CODE MakeCall()
		{
			// The source DN is passed twice: once in the device position and again just before the
			// destination.
			return Adaptor.PF_SXMakeCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, TargetDevice.DN, DestinationDN, mCallerIdDisplay, mCallerNameDisplay);
		}
		private MITAI_RETURN_CODE MakeCallWithAccountCode()
		{
			return Adaptor.PF_SXMakeCallWithAccountCode(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, TargetDevice.DN, DestinationDN, this.AccountCode, mCallerIdDisplay, mCallerNameDisplay);
		}
		public override string ToString()
		{
			string output = string.Format("{0} from {1} to {2} - CallerIdDisplay: [{3}] CallerNameDisplay: [{4}]", base.ToString(), GetDeviceDescription(TargetDevice), this.destinationDN, mCallerIdDisplay, mCallerNameDisplay);
			// The suffix is added only when an account code is set, so the output ends with "
			// (Acct. Code 55)" for code 55.
			if (!string.IsNullOrEmpty(this.AccountCode))
			{
				output += " (Acct. Code " + this.AccountCode + ")";
			}
			return output;
		}
	}
}
