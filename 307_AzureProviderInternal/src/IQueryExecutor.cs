/*
 * Declares execution against an IRsbScope and a column list, with a separate result getter.
 */
using System;

namespace AzureProvider.Internal {
internal interface IQueryExecutor {
	
	String Execute(IRsbScope input, String[] columns);
	
	String GetResult();
}
}
