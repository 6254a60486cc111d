/*
 * Turns failed command responses from the ma, ss, xa and mc web service proxies into one exception
 * type. Each response constructor builds a message from that response's fields and chains through
 * the private constructor, which keeps the result code and error text in two read-only fields. The
 * parameterless, message-only and inner-exception constructors leave both fields null.
 */
using System;
using System.Runtime.Serialization;

using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.mc;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.xa;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions
{
	[Serializable]
	public class MixmlException : Exception
	{
		/// <summary>
		/// Result code taken from the response's result via ToString, so callers can compare codes
		/// as text.
		/// </summary>
		public readonly string MixmlResult;
		/// <summary>
		/// Error text from the response: errorString for ma and ss responses, Reason for xa
		/// responses.
		/// </summary>
		public readonly string ErrorString;

		public MixmlException()
		{
		}

		public MixmlException(CmdResponse aCmdResponse) : this(
			String.Format("Management command failed. - Code:[{0}] Error:[{1}] ViewID:[{2}]", aCmdResponse.result,
				aCmdResponse.errorString, aCmdResponse.viewId), aCmdResponse.result.ToString(), aCmdResponse.errorString)
		{
		}

		public MixmlException(jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ss.CmdResponse aCmdResponse) :
			this(String.Format("Security Service command failed. - Session:[{0}] Cmd:[{1}] Code:[{2}] Error:[{3}]",
				aCmdResponse.sessionId, aCmdResponse.commandId, aCmdResponse.result, aCmdResponse.errorString), aCmdResponse.result.ToString(),
				aCmdResponse.errorString)
		{
		}

		public MixmlException(XaCmdResponse aCmdResponse) : this(string.Format("External command failed. - Code:[{0}] Reason:[{1}] Status:[{2}]",
		    aCmdResponse.result, aCmdResponse.Reason, aCmdResponse.CmdStatus), aCmdResponse.result.ToString(), aCmdResponse.Reason)
		{
		}

		/// <summary>
		/// McCmdResponse supplies no error text here, so ErrorString is set to an empty string
		/// rather than left null.
		/// </summary>
		public MixmlException(McCmdResponse aCmdResponse) : this(string.Format("Mixml command failed. - Result:[{0}] StatusCode:[{1}]",
		    aCmdResponse.result, aCmdResponse.statusCode), aCmdResponse.result.ToString(), string.Empty)
		{
		}

		public MixmlException(string aMessage) : base(aMessage)
		{
		}

		public MixmlException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		protected MixmlException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
		{
		}

		/// <summary>
		/// Calls the message-only constructor first, then sets the two read-only fields, which only
		/// a constructor can assign.
		/// </summary>
		private MixmlException(string aMessage, string aMixmlResult, string aErrorString) : this(aMessage)
		{
			MixmlResult = aMixmlResult;
			ErrorString = aErrorString;
		}
	}
}
