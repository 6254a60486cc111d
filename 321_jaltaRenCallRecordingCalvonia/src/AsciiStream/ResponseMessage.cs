/*
 * Represents a response with a name chosen by the caller, a status code and a status message, and
 * appends the code and then the message after the base parameters. Equality and hashing both use
 * ToString, so two responses are equal exactly when their string forms match, and equal responses
 * hash alike.
 */
namespace jaltaRen.CallRecording.Calvonia.AsciiStream {
	using System;
	using System.Collections.Generic;


	internal class ResponseMessage : ACalvoniaMessage, IEquatable<ResponseMessage> {

		#region Fields

		private readonly string mMessageName;

		public readonly string StatusCode;
		public readonly string StatusMessage;

		#endregion

		#region Constructors

		public ResponseMessage(string aMessageName, Guid aRequestId, string aStatusCode, string aStatusMessage, params string[] aExpansionArguments) : base(aRequestId, aExpansionArguments) {
			StatusCode = aStatusCode;
			StatusMessage = aStatusMessage;
			mMessageName = aMessageName;
		}
		#endregion

		#region Message Members

		#region ICalvoniaMessage Members

		public override string Name => mMessageName;

		public override List<string> Parameters() {
			var lList = base.Parameters();
			lList.Add(StatusCode);
			lList.Add(StatusMessage);
			return lList;
		}

		#endregion

		#region Additional Members 

		public bool Failed() {
			// Only the exact, case-sensitive code "F" counts as failure; any other value,
			// including null, returns false.
			return StatusCode == "F";
		}

		public bool Equals(ResponseMessage aMessage) {
			return aMessage != null && (ToString().Equals(aMessage.ToString()));
		}

		public override bool Equals(object aObject) {
			// The type test also rejects null, so Equals(null) returns false instead of throwing.
			if(!(aObject is ResponseMessage)) return false;
			return Equals((ResponseMessage)aObject);
		}

		public override int GetHashCode() {
			return ToString().GetHashCode();
		}

		#endregion

		protected override string MessagePrefix => "RC";

		#endregion
	}
}
