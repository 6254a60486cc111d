/*
 * Declares a broad table description contract. String getters, most paired with setters, cover
 * table, schema, catalog, owner, location, keys, filter, sort order, paging, timeout, charset,
 * namespace, URI and the select, insert, update and delete commands. Per-column type, label,
 * description, default and format lookups are also declared. Collections of columns, keys, indexes
 * and parameters come back as xv. Raw content is offered both as bytes and as a Stream.
 */
using System;
using System.IO;

namespace AzureProvider.Internal {
internal interface ISchemaReader {
	
	/// <summary>
	/// WriteTo links this contract to IFieldWriter, handing the description to a field writer.
	/// </summary>
	void WriteTo(IFieldWriter writer);
	
	void SetOption(String name, String value);
	
	void AddOption(String name, String value);
	
	void SetColumnType(String column, String type);
	
	String GetTableName();
	
	String GetOption(String name);
	
	String GetSchemaName();
	
	String GetColumnType(String column);
	
	String GetCatalogName();
	
	String GetColumnLabel(String column);
	
	String GetDescription();
	
	String GetColumnDescription(String column);
	
	String GetKeyColumns();
	
	String GetColumnDefault(String column);
	
	String GetColumnFormat(String column);
	
	void Clear();
	
	String GetSource();
	
	int GetColumnCount();
	
	String GetFormat();
	
	String GetOwner();
	
	String GetLocation();
	
	Byte[] GetContent();
	
	Stream OpenStream();
	
	xv GetColumns();
	
	xv GetKeys();
	
	String GetVersion();
	
	String GetEncoding();
	
	String GetCulture();
	
	void SetOwner(String owner);
	
	String GetTitle();
	
	void SetLocation(String location);
	
	xv GetIndexes();
	
	void SetIndexes(xv indexes);
	
	String GetPrimaryKey();
	
	void SetPrimaryKey(String primaryKey);
	
	String GetForeignKey();
	
	void SetForeignKey(String foreignKey);
	
	String GetReferencedTable();
	
	void SetReferencedTable(String table);
	
	String GetFilter();
	
	void SetFilter(String filter);
	
	int GetMaxRows();
	
	void SetMaxRows(int maxRows);
	
	String GetSortOrder();
	
	void SetSortOrder(String sortOrder);
	
	String GetAlias();
	
	void SetAlias(String alias);
	
	String GetCategory();
	
	void SetCategory(String category);
	
	String GetLabel();
	
	void SetLabel(String label);
	
	void SetTitle(String title);
	
	String GetQuery();
	
	String GetSelectCommand();
	
	void SetSelectCommand(String command);
	
	int GetPageSize();
	
	void SetPageSize(int pageSize);
	
	void SetQuery(String query);
	
	String GetInsertCommand();
	
	void SetInsertCommand(String command);
	
	String GetUpdateCommand();
	
	String GetDeleteCommand();
	
	void SetDeleteCommand(String command);
	
	xv GetParameters();
	
	void SetParameters(xv parameters);
	
	void AddParameter(String name, String value);
	
	int GetTimeout();
	
	void SetTimeout(int timeout);
	
	String GetCharset();
	
	void SetCharset(String charset);
	
	String GetNamespace();
	
	void SetNamespace(String ns);
	
	String GetPrefix();
	
	void SetPrefix(String prefix);
	
	String GetFileName();
	
	bool IsReadOnly();
	
	void SetReadOnly(bool readOnly);
	
	String GetUri();
	
	void SetUri(String uri);
}
}
