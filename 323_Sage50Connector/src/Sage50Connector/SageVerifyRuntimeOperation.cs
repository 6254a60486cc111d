/*
 * Casts the request context to tU and passes a new VerifyRuntimeCommand with center.Gr() to rD;
 * GetVerifyFilter returns null.
 */
using System.Security.Principal;
using System.Security.Cryptography;
using Sage.Peachtree.API;

namespace Sage50Connector
{
	internal class SageVerifyRuntimeOperation : IOperation
	{
		public void RunVerifyRuntimeOperation(RequestContext center)
		{
			((tU)center).rD (new VerifyRuntimeCommand(), center.Gr());
		}

		public string GetVerifyFilter()
		{
			string query = null;
			return query;
		}
	}
}
