/*
 * Overrides bgs.tu to build the client with bnV.X from this.e and the subscriber com it is given.
 */
using System.Xml.XPath;
using System.Data.Common;
using System.Security.Cryptography.X509Certificates;

namespace alreza
{
	internal class bgX : bgs, by, bps
	{
		protected internal override bnV tu(bnC com)
		{
			bnV client = bnV.X(this.e, com);
			return client;
		}
	}
}
