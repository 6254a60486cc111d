/*
 * A DbException that carries an integer code, written in brackets before the message; code 201
 * with the closed-connection text gives "[201] Cannot execute a command on a closed connection.".
 * The code survives serialization because GetObjectData stores it under "code" and the protected
 * constructor reads it back.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace System.Data.CData.Azure {

	[Serializable]
	public class AzureException : DbException {
		internal int code;

		public AzureException(int code, string message) : base("[" + code + "] " + message) {
			this.code = code;
		}

		public AzureException(int code, string message, Exception innerException) : base("[" + code + "] " + message, innerException) {
			this.code = code;
		}

		protected AzureException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {
			// A serialized form without a "code" entry makes GetValue throw here.
			code = (int)info.GetValue("code", typeof(int));
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("code", code);
			base.GetObjectData(info, context);
		}
	}
}
