/*
 * Runs the same delete as bDI, except that tm creates the service with bnV.X instead of bnV.U.
 */
namespace alreza
{
	internal class bDy : bDI, by, bps
	{
		protected internal override bnV tm(bnC variables)
		{
			bnV service = bnV.X(this.e, variables);
			return service;
		}
	}
}
