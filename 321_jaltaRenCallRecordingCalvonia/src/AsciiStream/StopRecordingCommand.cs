/*
 * Defines the stop-recording command, which differs from the base recording command only in its
 * name. The short constructor sets the call id, connection, trunk, agent, requesting extension,
 * user name and password to empty strings.
 */
namespace jaltaRen.CallRecording.Calvonia.AsciiStream {
	using System;


	internal class StopRecordingCommand : ARecordingCommand {

		public const string cCommandName = "RECDSTOP";

		public StopRecordingCommand(Guid aRequestId, string aExtension)
			: this(aRequestId, aExtension, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty) { }

		public StopRecordingCommand(Guid aRequestId, string aExtension, string aCtiCallId, string aCtiCnx, string aTrunkId, string aAgentId, string aRequestingExtension, string aUserName, string aPassword, params string[] aExpansionArguments)
				: base(aRequestId, aExtension, aCtiCallId, aCtiCnx, aTrunkId, aAgentId, aRequestingExtension, aUserName, aPassword, aExpansionArguments) {
		}

		public override string Name => cCommandName;
	}
}
