/*
 * Serves built-in script texts by name for a provider key. The static constructor builds catalogs
 * once, registering one provider entry under "AZURE" whose table holds seven scripts keyed by
 * upper-cased file name. ForProvider upper-cases the provider name and, when catalogs.ContainsKey
 * accepts it, sets the new instance's pages from catalogs.M. GetPage, HasPage and GetPageNames
 * then read only that instance's pages.
 */
using System;

namespace AzureProvider.Internal {
internal class SystemTableCatalog {
	/// <summary>
	/// Static and shared by every instance; it is filled in the static constructor and not written
	/// again in this class.
	/// </summary>
	private static xT<String, xT<String, String>> catalogs;
	
	/// <summary>
	/// Starts as a new table for each instance; ForProvider replaces it when the provider key is
	/// registered.
	/// </summary>
	private xT<String, String> pages = new xT<String, String>();
	
	static SystemTableCatalog() {
		catalogs = new xT<String, xT<String, String>>();
		{
			xT<String, String> scripts = new xT<String, String>();
			
			// "Azure".ToUpper() gives "AZURE", the same key ForProvider computes from "Azure",
			// "azure" or "AZURE", which is how Default finds this entry.
			catalogs.a("Azure".ToUpper(), scripts);
			
			// Script names are written in upper case because GetPage upper-cases its argument
			// before lookup, e.g. "Sys_Connect.rsd" becomes "SYS_CONNECT.RSD". This script calls
			// only the azureadoTestConnection operation.
			scripts.a("SYS_CONNECT.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">  <rsb:info title=""Sys_Connect"" description=""This is a system table that allows you to test a connection."">  </rsb:info>  <rsb:call op=""azureadoTestConnection""/></rsb:script>");
			
			// Requires a Table input and picks an operation by request method: GET, POST, MERGE
			// and DELETE set the operation attribute to azurev2TableQuery, azurev2TableInsert,
			// azurev2TableUpdate and azurev2TableDelete. Each branch then calls
			// azureadoExecuteOperation and pushes its results.
			scripts.a("SYS_DATA.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">  <rsb:info title=""Sys_Data"" description=""This is a system table which provides data from the specified table. Normally you do not use this table directly. It is used when you access data from custom lists."">    <input name=""*"" desc=""Input varies depending on the table."" />    <input name=""Table"" desc=""The name of the table."" required=""true"" />  </rsb:info>    <rsb:script method=""GET"">   <rsb:set attr=""operation"" value=""azurev2TableQuery"" />   <rsb:call op=""azureadoExecuteOperation"" >      <rsb:push />    </rsb:call>  </rsb:script>  <rsb:script method=""POST"">    <rsb:set attr=""operation"" value=""azurev2TableInsert"" />    <rsb:call op=""azureadoExecuteOperation"" >      <rsb:push />    </rsb:call>  </rsb:script>  <rsb:script method=""MERGE"">    <rsb:set attr=""operation"" value=""azurev2TableUpdate"" />    <rsb:call op=""azureadoExecuteOperation"" >      <rsb:push />    </rsb:call>  </rsb:script>  <rsb:script method=""DELETE"">      <rsb:set attr=""operation"" value=""azurev2TableDelete"" />    <rsb:call op=""azureadoExecuteOperation"" >      <rsb:push />    </rsb:call>  </rsb:script></rsb:script>");
			
			// Copies _input.TableName into global.TableName before calling
			// azureadoListTableColumns with in set to global, so the operation sees the table
			// name. Each output item named column is pushed with ColumnName, IsKey, SystemDataType
			// and IsReadOnly.
			scripts.a("SYS_TABLECOLUMNS.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"" xmlns:xs=""http://www.w3.org/2001/XMLSchema"">  <rsb:info title=""Sys_TableColumns"" description=""This is a system table which lists the metadata of the table columns."">    <attr name=""ColumnName"" desc=""The name of the column."" />    <attr name=""IsKey"" desc=""Whether or not the column is a key."" xs:type=""boolean"" />    <attr name=""SystemDataType"" desc=""The datatype of the column."" />    <attr name=""IsReadOnly"" desc=""Whether or not the column is read-only."" xs:type=""boolean"" />    <input name=""TableName"" desc=""The name of the table to describe."" />  </rsb:info>  <rsb:set attr=""global.TableName"" value=""[_input.TableName]"" />    <rsb:call op=""azureadoListTableColumns"" in=""global"" output=""column"" >    <rsb:push item=""column"" />  </rsb:call></rsb:script>");
			
			// When _connection.Tables is set, the script splits it on commas and pushes one table
			// item per value without calling the service, e.g. "A,B" yields TableName A then B.
			// Otherwise it calls azureadoListTables with the input and pushes each table.
			scripts.a("SYS_TABLES.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">  <rsb:info title=""Sys_Tables"" description=""This is a system table which provides a list of tables."">    <attr name=""TableName"" desc=""The name of the table."" />  </rsb:info>    <rsb:check attr=""_connection.Tables"">    <rsb:enum list=""[_connection.Tables]"" sep="","">      <rsb:set attr=""table.TableName"" value=""[_value]"" />      <rsb:push item=""table"" />    </rsb:enum>    <rsb:else>      <rsb:call op=""azureadoListTables""  input=""_input"" output=""table"" >        <rsb:push item=""table"" />      </rsb:call>    </rsb:else>  </rsb:check></rsb:script>");
			
			// Declares TableName, PartitionKey and RowKey inputs plus numbered PropertyName#,
			// PropertyType# and PropertyValue# inputs, then sets the operation attribute and calls
			// azureadoExecuteOperation the same way as the table scripts.
			scripts.a("CREATEENTITYWITHTYPES.RSB", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">  <rsb:info title=""CreateEntityWithTypes"" description=""Creates a new record with the given data types.  If a column is not found on an existing entity, you will need to use this procedure  to set the type of the property to something other than string."">    <input name=""TableName"" desc=""The name of the table."" />    <input name=""PartitionKey"" desc=""The partition key for the new entity."" />    <input name=""RowKey"" desc=""The row key for the new entity."" />    <input name=""PropertyName#"" desc=""The name for the property."" />    <input name=""PropertyType#"" desc=""The data type for the property."" />    <input name=""PropertyValue#"" desc=""The value for the property."" values=""string,integer,datetime,boolean,double,long,decimal,time"" />    <output name=""Success"" desc=""Returns true if the entity was created and False otherwise"" />  </rsb:info>    <rsb:set attr=""operation"" value=""azurev2CreateTable"" />  <rsb:call op=""azureadoExecuteOperation"" >    <rsb:push />  </rsb:call></rsb:script>");
			
			// Takes a TableName input, sets the operation attribute to azurev2CreateTable, and
			// declares a Success output.
			scripts.a("CREATETABLE.RSB", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">  <rsb:info title=""CreateTable"" description=""Creates a new table in the Azure system."">    <input name=""TableName"" desc=""The name of the table."" />        <output name=""Success"" desc=""Returns true if the table was created and False otherwise"" />  </rsb:info>    <rsb:set attr=""operation"" value=""azurev2CreateTable"" />  <rsb:call op=""azureadoExecuteOperation"" >    <rsb:push />  </rsb:call></rsb:script>");
			
			// Same shape as CREATETABLE.RSB, with azurev2DropTable as the operation.
			scripts.a("DROPTABLE.RSB", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">  <rsb:info title=""DropTable"" description=""Drops an existing table in the Azure system."">    <input name=""TableName"" desc=""The name of the table."" />        <output name=""Success"" desc=""Returns true if the table was deleted and False otherwise"" />  </rsb:info>    <rsb:set attr=""operation"" value=""azurev2DropTable"" />  <rsb:call op=""azureadoExecuteOperation"" >    <rsb:push />  </rsb:call></rsb:script>");
		}
	}
	
	/// <summary>
	/// Private, so instances come only from ForProvider, called directly or through Default.
	/// </summary>
	private SystemTableCatalog() {
	}
	
	/// <summary>
	/// Null or empty names return null without touching pages. Otherwise the name is upper-cased
	/// with the invariant culture, and when pages.ContainsKey rejects it, page stays null.
	/// </summary>
	public string GetPage(String name) {
		String page = null;
		if (String.IsNullOrEmpty(name))
		{
			return page;
		}
		String key = name.ToUpperInvariant();
		
		if (this.pages.ContainsKey(key))
		{
			page = this.pages.M(key);
		}
		
		return page;
	}
	
	public bool HasPage(String name) {
		// Relies only on GetPage returning null, so a null or empty name gives false.
		return GetPage(name) != null;
	}
	
	public String[] GetPageNames() {
		// Sizes the array from pages.M() and fills it in enumerator order, casting each ON()
		// result to String while Oj() returns true. A new array is built on each call.
		xW enumerator = this.pages.a();
		String[] names = new String[this.pages.M()];
		int index = 0;
		while (enumerator.Oj())
		{
			names[index++] = (String)enumerator.ON();
		}
		return names;
	}
	
	public static SystemTableCatalog Default() {
		return ForProvider("Azure");
	}
	
	public static SystemTableCatalog ForProvider(String provider) {
		// A null provider throws NullReferenceException here. An unregistered name, e.g. "Other",
		// still returns a usable instance that keeps the table created by its field initializer.
		String key = provider.ToUpper();
		SystemTableCatalog catalog = new SystemTableCatalog();
		if (catalogs.ContainsKey(key))
		{
			catalog.pages = catalogs.M(key);
		}
		return catalog;
	}
}
}
