/*
 * Runs the same organization lookup as bDK, except that cn builds its service with bnV.X instead
 * of bnV.U.
 */
namespace alreza
{
	internal class bDs : bDK, by, bps
	{
		protected internal override bnV cn()
		{
			bnV service = bnV.X(this.e, new bnM(this));
			return service;
		}
	}
}
