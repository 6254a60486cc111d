/*
 * Declares option setting by name or index, clearing and a read-only flag. It also declares
 * timeout, query, table and schema setters, with a query getter.
 */
using System;
using System.Data.CData.Azure;

namespace AzureProvider.Internal {
internal interface IStatementOptions {
	
	void Set(String name, String value);
	
	void Add(String name, String value);
	
	void Clear();
	
	void Set(int index, String value);
	
	bool IsReadOnly();
	
	void SetTimeout(int timeout);
	
	int GetTimeout();
	
	void SetQuery(String query);
	
	void SetTable(String table);
	
	void SetSchema(String schema);
	
	void SetReadOnly(bool readOnly);
	
	String GetQuery();
}
}
