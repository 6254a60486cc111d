/*
 * Overrides bgt.tW the same way as bgL, building the client with bnV.X from this.e and
 * bnC.C(this).
 */
using System.Xml.XPath;
using System.Data.Common;
using System.Security.Cryptography.X509Certificates;

namespace alreza
{
	internal class bgV : bgt
	{
		protected internal override bnV tW(bnC com)
		{
            bnV client = bnV.X(this.e, bnC.C(this));
			return client;
		}
	}
}
