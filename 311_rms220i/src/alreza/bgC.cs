/*
 * Passes bga.b to AW at crmurl plus the Organization.svc path; rs failures are rethrown as
 * ListTablesException.
 */
namespace alreza {

    using EvdeFen.DynamicsCRM;

	internal class bgC : bga, by
	{
		public override void J(bau c)
        {
			this.w(c);

			string url = c.ov("crmurl");
			bnV svc = bnV.X(e, bnC.l(this));
			try
            {
				svc.AW(url + "/XRMServices/2011/Organization.svc", bga.b);
			} catch (rs ex) {
				throw bgM.T("ListTablesException", bIq.q(ex));
			}
		}
	}
}
