using System;
namespace HpccSqlDriver
{
	/// <summary>
	///This class reads each table row of the metadata response
	///and caches the schema of the table.
	/// </summary>
	internal sealed class ColumnsRowReader : RowHandlerBase
	{
		/// <summary>
		///  For operating cached schema.
		/// </summary>
		private KeyedStore<string, RowList> tableCache;

		/// <summary>
        /// Sets the cached schema.
		/// </summary>
		/// <param name="tables"> Cached schemas.</param>
		public ColumnsRowReader(KeyedStore<string, RowList> tables)
		{
			this.tableCache = tables;
		}

		/// <summary>
		/// will parse Table and then cache it.
		/// </summary>
		/// <param name="language">RequestContext for get value.</param>
		public void ReadRow(RequestContext language)
		{
			ResultRow node = language.CreateNode();
			string tablename = node.SQL("name");
			if(!StringUtil.ST_IsNullOrEmpty(tablename))
			{
				RowList realColumns = new RowList();
				int columnSize = node.MultiCount("columns_column_name");
				for(int i = 0; i < columnSize; i++)
				{
					ResultRow n = language.NewNode();
					n.SetAttr("tablename", tablename);
					n.SetAttr("columnname", node.SQL("columns_column_name", i));
					n.SetAttr("columntype", node.SQL("columns_column_type", i));
					realColumns.Add(n);
				}
				tableCache.put(tablename.ToUpper(), realColumns);
			}
		}

	}
}
