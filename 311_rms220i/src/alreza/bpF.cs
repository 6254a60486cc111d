/*
 * A variant of bpX whose tG builds the client through bnV.X instead of bnV.U.
 */
using System.Runtime.CompilerServices;

namespace alreza
{
	internal class bpF : bpX, by, bps
	{
		public bpF()
		{
		}

		protected internal override bnV tG(bnC context)
		{
			bnV client = bnV.X(this.e, context);
			return client;
		}
	}
}
