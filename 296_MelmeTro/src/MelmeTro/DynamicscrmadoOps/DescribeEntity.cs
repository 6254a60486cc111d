/*
 * Describes the columns of one CRM entity as output rows. Exec first resolves the "Table" input to
 * an entity set by calling "dynamicscrmadoGetTables" and matching tablename case-insensitively. If
 * nothing matches, it falls back to GetTableName of the raw input. It then calls
 * "mscrmv2DescribeEntity". Both calls deliver rows through FireItem into the shared results list,
 * which is cleared before each call. Each described attribute becomes a CrmColumnInfo with a
 * unique name, mapped type, size and key flag. The columns are reordered by ConvertOrder, given a
 * composite Id for listmember and campaignitem, and pushed one row each, optionally followed by
 * FetchXML and CallerId pseudo-columns.
 */
namespace MelmeTro.DynamicscrmadoOps {
public class DescribeEntity : Core, RSBOperation, RSBCallback {
		/// <summary>
		/// Set at the start of Exec; every output row is written through it.
		/// </summary>
		internal RSBContext Context;

		/// <summary>
		/// Filled by FireItem during each ctx.Call and cleared before each one, so it holds only
		/// the rows of the latest call.
		/// </summary>
		protected internal DigestList results = new DigestList();

		/// <summary>
		/// Set from usedisplaynames. When false, every column is named from schemaname even if a
		/// display name exists.
		/// </summary>
		private bool dbg = false;
		private bool useSimpleNames = false;
		/// <summary>
		/// Set from getlookupfields. When false, lookup, owner and customer rows whose schemaname
		/// ends in "_Name" are dropped.
		/// </summary>
		private bool AddLookupFields = true;
		
		/// <summary>
		/// Metadata for callers; the required table input is the one Exec resolves to an entity
		/// set.
		/// </summary>
		public string Info() {
			InfoBuilder result = new InfoBuilder();
			result.Uf("<rsb:info                     desc='Executes a stored procedure.'>");
			result.Uf("<input name='table'           desc='The name of the table.' required='true' />");
			result.Uf("<output name='*'              desc='Entities may be returned with many values.' />");
			result.Uf("</rsb:info>");
			return result.HU();
		}

		public void Exec(RSBContext ctx) 
		{
			this.Context = ctx;
			CommonSetup(ctx, false);
			
			RSBLanguageService languageService = (RSBLanguageService) this.Context.GetService("language.service");
			RSBItem connection = languageService.GetItem("_connection");
			dbg = StringHelper.Hc(connection.GetAttr("usedisplaynames"), false);
			useSimpleNames = StringHelper.Hc(connection.GetAttr("usesimplenames"), false);
			AddLookupFields = StringHelper.Hc (connection.GetAttr ("getlookupfields"), true);
			
			results.Clear();
			_input.SetAttr("tablename", ctx.GetInput("Table"));
			ctx.Call("dynamicscrmadoGetTables", _input, this);
			
			// The first table whose name equals the input, ignoring case, supplies entityset from
			// its internal name.
			for (int i = 0; i < results.Ug(); i++) {
				RSBItem item = (RSBItem) results.UX(i);
				if (item.GetAttr("tablename").ToLower().Equals(ctx.GetInput("Table").ToLower())) {
					_input.SetAttr("entityset", GetTableName(item.GetAttr("internaltablename")));
					break;
				}
			}
			
			if (StringHelper.Hc(_input.GetAttr("entityset"))) {
				this._input.SetAttr("entityset", GetTableName(ctx.GetInput("table")));
			}

			// These two entities have no single key column, so their key rows are not renamed Id
			// below and a composite key column is added instead.
			bool isListMember = _input.GetAttr("entityset").Equals("listmember");
			bool isCampaignItem = _input.GetAttr ("entityset").Equals ("campaignitem");

			results.Clear();

			ctx.Call("mscrmv2DescribeEntity", _input, this);
			
			DigestList columns = new DigestList();
			AttributeTable columnNames = new AttributeTable();
			for (int i = 0; i < results.Ug(); i++) {
				CrmColumnInfo column = new CrmColumnInfo();
				RSBItem item = (RSBItem) results.Ul(i);
				string type = item.GetAttr("type");
				// The schemaname filter applies only when TextHelper.UT matches the type against
				// one of these three names.
				if (!AddLookupFields && (TextHelper.UT(type, "lookup") || TextHelper.UT(type, "owner") || TextHelper.UT(type, "customer"))) 
				{
					string colName = item.GetAttr("schemaname");
					if (colName.EndsWith("_Name")) 
					{
						continue;
					}
				}
				column.IsKey = "false";
				string displayName = item.GetAttr("displayname");
				// The display name is used only when usedisplaynames is on and StringHelper.Hc
				// returns false for it.
				if (StringHelper.Hc(displayName) || !dbg) 
				{
					displayName = item.GetAttr("schemaname");
				}
				// A key row becomes the writable "Id" column. Status and State columns are also
				// forced writable; every other column takes its readonly attribute as given.
				if (item.GetAttr("key") != null && item.GetAttr("key").ToLower().Equals("true") && !isListMember && !isCampaignItem) 
				{
					displayName = "Id";
					column.IsKey = "true";
					column.IsReadOnly = "false";
				}
				else 
				{
					column.IsReadOnly = (type.Equals("Status") || type.Equals("State")) ? "false" : item.GetAttr("readonly");
				}
				// columnNames is keyed by the lowercased name, with 1 stored on first sight. A
				// repeat gets suffix k, one more than the number columnNames.Uf gives for that
				// key, and k is then stored for it. So if Uf returns the stored number, a second
				// "Name" becomes "Name2" and a third "Name3". Matching ignores case, so "name"
				// after "Name" also becomes "name2".
				if (columnNames.ContainsKey(displayName.ToLower())) 
				{
					string baseName = displayName;
					int k = 1+(int)columnNames.Uf(baseName.ToLower());
					displayName = displayName+k;
					columnNames.Uo(baseName.ToLower());
					columnNames.UM(baseName.ToLower(), k);
				}
				else 
				{
					columnNames.UM(displayName.ToLower(), 1);
				}
				// usesimplenames chooses which of the two StringHelper conversions produces the
				// final column name.
				if (useSimpleNames) 
				{
					column.ColumnName = StringHelper.Hr(displayName);
				}
				else 
				{
					column.ColumnName = StringHelper.Hf(displayName);
				}
				column.SchemaName = item.GetAttr("schemaname");
				column.OriginalName = item.GetAttr("logicalname");
				column.SystemDataType = ConvertMSCRMType(type);
				column.DataSourceType = type;
				column.Description = item.GetAttr("description");
				column.Values = item.GetAttr("values");
				column.Scale = item.GetAttr("scale");
				// Numeric types take their size from precision, and scale falls back to "2" when
				// StringHelper.Hc flags it. Picklist, Status and State get no size at all.
				if (type.Equals("Money") || type.Equals("Decimal") || type.Equals("Float") || type.Equals("Integer") || type.Equals("Double") || type.Equals("BigInt"))
				{
					column.ColumnSize = item.GetAttr("precision");

					if (StringHelper.Hc(column.Scale)) {
						column.Scale = "2";
					}
				}
				else if (!type.Equals("Picklist") && !type.Equals("Status") && !type.Equals("State"))
				{
					if (!StringHelper.Hc(item.GetAttr("size"))) {
						column.ColumnSize = item.GetAttr("size");
					}
				}
				
				columns.Uo(column);
			}


			// Reordering runs before the composite key columns are added, so those are placed with
			// UM at position 0 after the sort.
			columns = ConvertOrder(columns);
			
			if (isListMember)
			{
				CrmColumnInfo column = new CrmColumnInfo();
				column.IsKey = "true";
				column.ColumnName = "Id";
				// Both key parts are joined with Core.MultiPrimaryKeySplitter in OriginalName,
				// SchemaName and DataSourceType alike.
				column.OriginalName = "listid_id" + Core.MultiPrimaryKeySplitter + "entityid_id";
				column.SystemDataType = "string";
				column.DataSourceType = "Lookup" + Core.MultiPrimaryKeySplitter + "Lookup";
				column.SchemaName = "listid_id" + Core.MultiPrimaryKeySplitter + "entityid_id";
				column.Description = "This is the combined primary key. The format is listid_id|entityid_id. For instance, \"A6BFB396-25C8-E211-B712-000C29CEC65F|0C5BA23B-EDDE-E211-9C53-000C29CE15AD\"";
				column.IsReadOnly = "true";
				column.ColumnSize = "76";
				columns.UM(column, 0);
			}
			
			if (isCampaignItem)
			{
				CrmColumnInfo column = new CrmColumnInfo();
				column.IsKey = "true";
				column.ColumnName = "Id";
				column.OriginalName = "campaignid_id" + Core.MultiPrimaryKeySplitter + "entityid";
				column.SystemDataType = "string";
				column.DataSourceType = "Lookup" + Core.MultiPrimaryKeySplitter + "string";
				column.SchemaName = "campaignid_id" + Core.MultiPrimaryKeySplitter + "entityid";
				column.Description = "This is the combined primary key. The format is campaignid_id|entityid. For instance, \"A6BFB396-25C8-E211-B712-000C29CEC65F|0C5BA23B-EDDE-E211-9C53-000C29CE15AD\"";
				column.IsReadOnly = "true";
				column.ColumnSize = "76";
				columns.UM(column, 0);
			}
			
			// Null fields are sent as empty strings; attributes read through GetAttr may have
			// replaced the "" defaults with null.
			for (int i = 0; i < columns.Ug(); i++) {
				CrmColumnInfo column = (CrmColumnInfo) columns.Ul(i);
				Context.SetOutput("ColumnName", column.ColumnName == null ? "" : column.ColumnName);
				Context.SetOutput("InternalColumnName", column.SchemaName == null ? "" : column.SchemaName);
				Context.SetOutput("OriginalName", column.OriginalName == null ? "" : column.OriginalName);
				Context.SetOutput("SystemDataType", column.SystemDataType == null ? "" : column.SystemDataType);
				Context.SetOutput("DataSourceDataType", column.DataSourceType == null ? "" : column.DataSourceType);
				Context.SetOutput("Description", column.Description == null ? "" : column.Description);
				Context.SetOutput("IsReadOnly", column.IsReadOnly == null ? "" : column.IsReadOnly);
				Context.SetOutput("Values", column.Values == null ? "" : column.Values);
				Context.SetOutput("Scale", column.Scale == null ? "" : column.Scale);
				Context.SetOutput("ColumnSize", column.ColumnSize == null ? "" : column.ColumnSize);
				Context.SetOutput("IsKey", column.IsKey == null ? "" : column.IsKey);
				Context.PushItem();
			}
			
			// The two pseudo-columns are added only for an exact, case-sensitive "*=*".
			string pseudoColumns = connection.GetAttr( "pseudocolumns" );
			if (pseudoColumns != null && pseudoColumns.Equals("*=*")) 
			{
				Context.SetOutput( "ColumnName", "FetchXML" );
				Context.SetOutput( "InternalColumnName", "FetchXML" );
				Context.SetOutput( "OriginalName", "FetchXML" );
				Context.SetOutput( "IsKey", "false" );
				Context.SetOutput( "SystemDataType", "String" );
				Context.SetOutput( "DataSourceDataType", "String" );
				Context.SetOutput( "IsReadOnly", "false" );
				Context.SetOutput( "Description", "The full value for the FetchXML. If this is specified in a SELECT query, the remainder of the WHERE clause will be ignored." );
				Context.PushItem( "FetchXML", "FetchXML" );

				Context.SetOutput( "ColumnName", "CallerId" );
				Context.SetOutput( "InternalColumnName", "CallerId" );
				Context.SetOutput( "OriginalName", "CallerId" );
				Context.SetOutput( "IsKey", "false" );
				Context.SetOutput( "SystemDataType", "String" );
				Context.SetOutput( "DataSourceDataType", "String" );
				Context.SetOutput( "IsReadOnly", "false" );
				Context.SetOutput( "Description", "Set the Caller Id to impersonate another user when making calls to Dynamics CRM. The specified user must have sufficient security privileges to make the request." );
				Context.PushItem( "CallerId", "CallerId" );
			}
		}

		/// <summary>
		/// Key columns are set aside and handed to UM at position 0 after the loop. If several
		/// columns are keys, only the last one is kept. Every other column is compared by
		/// ColumnName with each entry already in result and handed to UM at the first position
		/// whose name it sorts before, or to Add when none.
		/// </summary>
		private DigestList ConvertOrder(DigestList columns) {
			DigestList result = new DigestList();
			CrmColumnInfo id = null;
			for (int i = 0; i < columns.Ug(); i++) {
				CrmColumnInfo column = (CrmColumnInfo) columns.Ul(i);
				if (column.IsKey.Equals("true"))
					id = column;
				else {
					bool found = false;
					for (int j = 0; j < result.Ug(); j++) {
						CrmColumnInfo resultColumn = (CrmColumnInfo) result.Ul(j);
						// string.CompareTo uses culture-sensitive ordering, not ordinal order.
						if (column.ColumnName.CompareTo(resultColumn.ColumnName) < 0) {
							result.UM(column, j);
							found = true;
							break;
						}
					}
					if (!found)
						result.Add(column);
				}
			}
			if (id != null)
				result.UM(id, 0);
			return result;
		}
		
		/// <summary>
		/// Rows whose key attribute is "true", in any case, go to UM with position 0; all other
		/// rows go to Add in arrival order.
		/// </summary>
		public void FireItem(RSBItem item) {
			if (item.GetAttr("key") != null && item.GetAttr("key").ToLower().Equals("true")) {
				results.UM(item, 0);
			}
			else {
				results.Add(item);
			}
		}
	}
}

internal sealed class CrmColumnInfo
{
	public string SchemaName = "";
	public string ColumnName = "";
	public string Values = "";
	public string DataSourceType = "";
	public string OriginalName = "";
	public string SystemDataType = "";
	public string Description = "";
	public string IsReadOnly = "";
	public string IsKey = "";
	public string Scale = "";
	public string ColumnSize = "";
}
