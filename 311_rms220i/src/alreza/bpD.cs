/*
 * Provides a client made by bnV.X from field e and g().
 */
using System.Runtime.CompilerServices;

namespace alreza
{
	internal class bpD : bpo, by, bps
	{
		public bpD()
		{
		}

		protected internal override bnV cv()
		{
			bnV client = bnV.X(this.e, this.g());
			return client;
		}
	}
}
