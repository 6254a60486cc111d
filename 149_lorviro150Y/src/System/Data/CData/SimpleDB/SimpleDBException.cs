/*
 * Database exception that carries an integer error code with its message and keeps that code
 * through runtime serialization. GetObjectData stores the code under the key "code", and the
 * serialization constructor reads the same key back, so the two must stay in step.
 */
using System;

namespace System.Data.CData.SimpleDB 
{
	[Serializable()]
	public class SimpleDBException : System.Data.Common.DbException 
	{
		internal int code;

		/// <summary>
		/// The code is put in front of the message in brackets: code 201 with "Closed." gives the
		/// message "[201] Closed.".
		/// </summary>
		public SimpleDBException(int code, string message) : base ("[" + code + "] " + message)
		{
			this.code = code;
		}

		public SimpleDBException(int code, string message, System.Exception innerException) : base ("[" + code + "] " + message, innerException)
		{
			this.code = code;
		}

		protected SimpleDBException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
		{
			code = (int)info.GetValue("code", typeof(int));
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("code", code);
			base.GetObjectData(info, context);
		}
	}
}
