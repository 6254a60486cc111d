/*
 * Overrides bgh's tJ, creating the service via bnV.X from e.
 */
namespace alreza {

    using EvdeFen.DynamicsCRM;

    internal class bgI : bgh, by, bps
	{
		protected internal override bnV tJ(bnC b)
        {
			bnV svc = bnV.X(((bpM)this).e, b);
			return svc;
		}
	}
}
