/*
 * Declares a connection's name, connection string, open state and string properties, and its
 * ITableCatalog, IStatementOptions and IColumnCatalog views.
 */
using System;
using System.Data.Common;

namespace AzureProvider.Internal {
internal interface IConnectionInfo {
	
	String GetName();
	
	ITableCatalog GetTables();
	
	IStatementOptions GetOptions();
	
	IColumnCatalog GetColumns();
	
	String GetConnectionString();
	
	bool IsOpen();
	
	bool HasProperty(String name);
	
	String GetProperty(String name);
}
}
