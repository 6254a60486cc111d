/*
 * Returns a new SageCriteriaProvider from each call to c.
 */
using Sage.Peachtree.API;
using Microsoft.VisualBasic;

namespace Sage50Connector
{
	internal sealed class SageCriteriaProviderFactory : GN
	{
		public override Gf c()
		{
			Gf field = new SageCriteriaProvider ();
			return field;
		}
	}
}
