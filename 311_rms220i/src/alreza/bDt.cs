/*
 * Overrides bDg's tE to create the service through bnV.X instead.
 */
namespace alreza {

    using EvdeFen.DynamicsCRM;

    internal class bDt : bDg, by, bps
	{

		protected internal override bnV tE(bnC c)
        {
			bnV svc = bnV.X(e, c);
			return svc;
		}
	}
}
