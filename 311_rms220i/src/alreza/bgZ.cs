/*
 * Overrides bgq.cx, which takes no subscriber, so it makes one with bnC.C(this) and passes it with
 * this.e to bnV.X.
 */
using System.Xml.XPath;
using System.Data.Common;
using System.Security.Cryptography.X509Certificates;

namespace alreza
{
	internal class bgZ : bgq, by, bps
	{
        protected internal override bnV cx()
		{
            bnV client = bnV.X(this.e, bnC.C(this));
			return client;
		}
	}
}
