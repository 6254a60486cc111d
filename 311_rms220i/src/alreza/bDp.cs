/*
 * Runs the same named request as bDF, except that ti creates the service with bnV.X instead of
 * bnV.U.
 */
namespace alreza
{
	internal class bDp : bDF, by, bps
	{
		protected internal override bnV ti(bnC variables)
		{
			bnV service = bnV.X(((bpM)this).e, variables);
			return service;
		}
	}
}
