/*
 * Hands out a new AnalyticsDataSourceProxy, typed as a ConditionValidator, from each CreateReader
 * call.
 */
using System.Windows.Forms;

namespace SqlFunctions
{
	internal sealed class AnalyticsDataSourceFactory : SourceFactory
	{
		public override ConditionValidator CreateReader()
		{
			ConditionValidator proxy = new AnalyticsDataSourceProxy();
			return proxy;
		}
	}
}
