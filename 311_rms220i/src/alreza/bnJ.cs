/*
 * Overrides bgq.cx the same way as bgZ, building the client with bnV.X from this.e and a
 * subscriber made by bnC.C(this).
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.XPath;

namespace alreza
{
	internal class bnJ : bgq, by, bps
	{
        internal static char[] F;
        
		protected internal override bnV cx() 
		{
            bnV client = bnV.X(this.e, bnC.C(this));
			return client;
		}
	}
}
