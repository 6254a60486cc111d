/*
 * Runs a single service operation and keeps two fields, the values under bDh.X and bDh.v, from the
 * first result in F and E. If no result comes back, F and E keep their earlier values; results is
 * cleared after each call, so calls do not affect each other.
 */
namespace alreza
{
	internal class bpJ : bFV, eV
	{
		public string F = "";

		public string E = "";

		private buy results = new buy();
		
		public void V(bau input, bCy parameters, by operation)
		{
			base.Y(input);
			((baI)input).fh(operation, parameters, this);
			if (this.results.X() > 0)
			{
				bap entity = (bap)this.results.V(0);
				F = entity.N(bDh.X);
				E = entity.N(bDh.v);
			}
			this.results.Clear();
		}

		public void vQ(bCy item)
		{
			bap entity = ((bCK)item).C();
			this.results.Add(entity);
		}
	}
}
