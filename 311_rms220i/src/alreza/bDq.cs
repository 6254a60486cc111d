/*
 * Same override as bDZ: tD creates the service through bnV.X.
 */
namespace alreza {

    using EvdeFen.DynamicsCRM;

    internal class bDq : bDV
	{
		protected internal override bnV tD(bnC c)
        {
			bnV svc = bnV.X(e, c);
			return svc;
		}
	}
}
