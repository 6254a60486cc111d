using System;
using System.Security.Permissions;
using System.Runtime.Serialization;


namespace nsoftware.IPWorks {
	/// <summary>
	/// Exception thrown by IPWorks wrappers. Its code is -1 unless built from an ImapException.
	/// </summary>
	[Serializable()]
	internal class IPWorksException : SystemException {
		//overriding serialization
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("code", code);
		}
		//finish overriding serialization
		private int code = -1;
		public IPWorksException() { }
		internal IPWorksException(App.Pairs.ImapException ex) : this(ex.OV(), ex) { }
		/// <summary>
		/// The code is taken from the original argument before the ImapException layers are
		/// stripped from the stored cause.
		/// </summary>
		public IPWorksException(String message, Exception innerException) : base(message, unwrapException(innerException)) {
			if (innerException != null && innerException is App.Pairs.ImapException) {
				code = ((App.Pairs.ImapException)innerException).OE();
			}
		}

		/// <summary>
		/// Returns the first non-ImapException in the chain, or null if there is none.
		/// </summary>
		private static Exception unwrapException(Exception ex) {
			Exception retval = ex;
			while (retval != null && retval is App.Pairs.ImapException) {
				retval = retval.InnerException;
			}
			return retval;
		}
	}
}
