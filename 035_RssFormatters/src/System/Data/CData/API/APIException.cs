/*
 * A provider exception that carries a numeric code and prefixes the message with it, e.g. code 500
 * and "Could not execute" give "[500] Could not execute". The code survives serialization under
 * the key "code".
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace System.Data.CData.API
{
	[Serializable]
	public class APIException : System.Data.Common.DbException 
	{
		internal int code;

		public APIException(int code, string message)
			: base("[" + code +"] "+ message)
		{
			this.code = code;
		}

		public APIException(int code, String message, Exception innerException)
			: base("["+code+"] "+message, innerException)
		{
			this.code = code;
		}

		protected APIException(SerializationInfo info, StreamingContext ctxt) 
			: base(info, ctxt) 
		{
			// Reads the "code" entry that GetObjectData writes, so both must use the same key.
			this.code = (int) info.GetValue("code", typeof(int));
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			info.AddValue("code", code);
			base.GetObjectData(info, context);
		}

	}

}
