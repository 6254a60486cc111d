/*
 * Runs the same record query as bDg, except that tE creates the service with bnV.X instead of
 * bnV.U.
 */
namespace alreza
{
	internal class bDn : bDg, by, bps
	{
		protected internal override bnV tE(bnC variables)
		{
			bnV service = bnV.X(this.e, variables);
			return service;
		}
	}
}
