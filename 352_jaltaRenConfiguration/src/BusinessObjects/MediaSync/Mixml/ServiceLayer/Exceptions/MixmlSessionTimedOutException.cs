/*
 * Marks a security service failure as a session timeout; its response constructor reuses the base
 * message and fields from ss.CmdResponse.
 */
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ss;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions
{
	public class MixmlSessionTimedOutException : MixmlException
	{
		public MixmlSessionTimedOutException()
		{
		}

		public MixmlSessionTimedOutException(CmdResponse aCmdResponse) : base(aCmdResponse)
		{
		}
	}
}
