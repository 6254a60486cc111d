/*
 * Declares a catalog of tables, views, procedures, system tables and files by name, with per-table
 * columns and keys. It also has data type and label lookups by name, descriptive getters, a path
 * setter, and GetProvider, which returns pu.
 */
using System;

namespace AzureProvider.Internal {
internal interface ITableCatalog {
	
	bool IsEmpty();

	bool Contains(String name);
	
	String GetName();
	
	String[] GetTables();
	
	String GetTable(String name);
	
	String GetSchema();
	
	String[] GetViews();
	
	String GetView(String name);
	
	String GetCatalog();
	
	String GetDescription();
	
	String GetLocation();
	
	String GetColumns(String table);
	
	String[] GetProcedures();
	
	int GetCount();
	
	String GetDefaultTable();
	
	String GetTableName();
	
	String GetKey();
	
	String GetRoot();
	
	pu GetProvider();
	
	String GetProcedure(String name);
	
	String[] GetNames();
	
	String[] GetKeys(String table);
	
	String GetDataType(String name);
	
	String GetLabel(String name);
	
	String[] GetSystemTables();
	
	String[] GetFiles();
	
	String GetVersion();
	
	String GetPath();
	
	void SetPath(String path);
}
}
