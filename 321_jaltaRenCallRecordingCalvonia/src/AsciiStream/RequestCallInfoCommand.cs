/*
 * Builds an info-request command that reuses the base command's parameter list and appends one
 * requested field name after it. The short constructor sets the call id, connection, trunk and
 * agent values to empty strings and passes no expansion arguments.
 */
namespace jaltaRen.CallRecording.Calvonia.AsciiStream {
	using System;


	internal class RequestCallInfoCommand : ATypicalCommand {

		#region Fields

		public const string cCommandName = "REQ_INFO";
		public const string cRecordingUrl = "\"~PLAY_URL\"";

		public readonly string FieldName;

		#endregion

		#region Constructors

		/// <summary>
		/// Only the extension and field name vary here; every other base value is an empty string.
		/// </summary>
		public RequestCallInfoCommand(Guid aRequestId, string aExtension, string aFieldName) : this(aRequestId, aExtension, string.Empty, string.Empty, string.Empty, string.Empty, aFieldName) { }

		public RequestCallInfoCommand(Guid aRequestId, string aExtension, string aCtiCallId, string aCtiCnx, string aTrunkId, string aAgentId, string aFieldName, params string[] aExpansionArguments) : base(aRequestId, aExtension, aCtiCallId, aCtiCnx, aTrunkId, aAgentId, aExpansionArguments) {
			FieldName = aFieldName;
		}

		#endregion

		#region Command implementation

		public override string Name => cCommandName;

		public override System.Collections.Generic.List<string> Parameters() {
			var lList = base.Parameters();
			// The field name is appended after all base parameters, so it is always the last entry
			// in the list.
			lList.Add(FieldName);
			return lList;
		}

		#endregion
	}
}
