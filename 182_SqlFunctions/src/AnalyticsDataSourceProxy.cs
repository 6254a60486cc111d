/*
 * Passes column-name lookups and value formatting straight to its own AnalyticsQueryBuilder
 * instance and returns the builder's results unchanged, as ConditionValidator overrides.
 */
using System.Windows.Forms;
namespace SqlFunctions{
internal class AnalyticsDataSourceProxy : ConditionValidator {
 AnalyticsQueryBuilder  builder = new AnalyticsQueryBuilder();
public  override ItemList<string> GetColumnNames() {
		 ItemList< string> names =  builder.GetColumnNames();
		return  names;
	}

public  override string FormatValue(string  value,QueryState  state) {
		string  formatted =  builder.FormatValue( value,  state);
		return  formatted;
	}
}
}
