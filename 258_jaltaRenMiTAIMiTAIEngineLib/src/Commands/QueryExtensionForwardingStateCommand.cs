/*
 * Reads an extension's forwarding settings. After the device and PBX-connection checks,
 * ExecuteInternal passes the ten private fields by ref to PF_SXQueryForwardingInfo. That call
 * fills a destination and an enabled flag for each of five cases: no-answer and busy, each for
 * external and internal callers, plus always. GenerateCommandReturn then copies them into an
 * ExtnForwardFeatureStateReturn, so callers can read the settings from that return or from the
 * read-only properties.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class QueryExtensionForwardingStateCommand : MitaiCommand
	{
		/// <summary>
		/// These are filled by ref in ExecuteInternal; until then the flags are false and the
		/// destinations are null.
		/// </summary>
		private bool noAnswerExternalEnabled;
		private string noAnswerExternalDestination;
		private bool noAnswerInternalEnabled;
		private string noAnswerInternalDestination;
		private bool busyExternalEnabled;
		private string busyExternalDestination;
		private bool busyInternalEnabled;
		private string busyInternalDestination;
		private bool alwaysEnabled;
		private string alwaysDestination;

		public QueryExtensionForwardingStateCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, MiTAIEngine engine)
			: base(completionCallback, clientCommandTag, engine)
		{
			this.TargetDevice = device;
		}

		public bool NoAnswerExternalEnabled { get { return this.noAnswerExternalEnabled; } }
		public string NoAnswerExternalDestination { get { return this.noAnswerExternalDestination; } }

		public bool NoAnswerInternalEnabled { get { return this.noAnswerInternalEnabled; } }
		public string NoAnswerInternalDestination { get { return this.noAnswerInternalDestination; } }

		public bool BusyExternalEnabled { get { return this.busyExternalEnabled; } }
		public string BusyExternalDestination { get { return this.busyExternalDestination; } }

		public bool BusyInternalEnabled { get { return this.busyInternalEnabled; } }
		public string BusyInternalDestination { get { return this.busyInternalDestination; } }

		public bool AlwaysEnabled { get { return this.alwaysEnabled; } }
		public string AlwaysDestination { get { return this.alwaysDestination; } }

		public override string ToString()
		{
			return string.Format("{0} on {1}", base.ToString(), GetDeviceDescription(TargetDevice));
		}

		override protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			if (TargetDevice == null)
			{
				return GenerateInvalidDeviceReturn();
			}
			// Same test as IsDevicePbxDisconnected: a missing or unconnected PBX gives the
			// no-connection code, with the PBX address when a connection object exists.
			if (TargetDevice.Pbx == null || !TargetDevice.Pbx.IsConnected)
			{
				return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
			}

			return null;
		}

		override protected MITAI_RETURN_CODE ExecuteInternal()
		{
			// Read once so the debug line and the query use the same handle value.
			uint monitorHandle = TargetDevice.MonitorHandle;
			Logger.Log(Level.Debug, new Token(typeof(QueryExtensionForwardingStateCommand)), "Device (DN{0}, HMON {1}) on PBX ({2}, {3})", TargetDevice.DN, monitorHandle, TargetDevice.Pbx.Address, TargetDevice.Pbx.PbxHandle);

			return Adaptor.PF_SXQueryForwardingInfo(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, monitorHandle,
					ref this.noAnswerExternalDestination, ref this.noAnswerExternalEnabled,
					ref this.noAnswerInternalDestination, ref this.noAnswerInternalEnabled,
					ref this.busyExternalDestination, ref this.busyExternalEnabled,
					ref this.busyInternalDestination, ref this.busyInternalEnabled,
					ref this.alwaysDestination, ref this.alwaysEnabled);
		}

		/// <summary>
		/// Unlike the base method, this replaces any existing return so that the result carries the
		/// forwarding fields. It runs only after ExecuteInternal returns; if the adaptor throws,
		/// Execute's exception handling builds a plain return instead.
		/// </summary>
		protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
		{
			this.CommandReturn = new MiTAIEngine.ExtnForwardFeatureStateReturn(this.ClientCommandTag, (int)returnCode,
															this.NoAnswerExternalEnabled, this.NoAnswerExternalDestination,
															this.NoAnswerInternalEnabled, this.NoAnswerInternalDestination,
															this.BusyExternalEnabled, this.BusyExternalDestination,
															this.BusyInternalEnabled, this.BusyInternalDestination,
															this.AlwaysEnabled, this.AlwaysDestination);
		}
	}
}
