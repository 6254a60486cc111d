/*
 * Declares building query text from an IRsbScope, optionally limited to columns, with table and
 * query getters.
 */
using System;

namespace AzureProvider.Internal {
internal interface IQueryBuilder {
	
	String Build(IRsbScope input, String[] columns);
	
	String Build(IRsbScope input);
	
	String GetTableName();
	
	String GetQuery();
}
}
