namespace App.DataAccess
{

	using System;

	using EvdeFen.Sql;


	internal sealed class SelectIntoProcessor : SelectQueryProcessor
	{
		private SqlTable targetTable;

		private string targetDatabase;

		private string destinationType;

		private string destinationPath;

		protected internal override void ApplyColumnMetadata()
		{
			SqlSelectIntoStatement @select = this.P.GetSelectInto();
			this.targetTable = @select.GetSelectIntoTable();
			this.targetDatabase = @select.GetSelectIntoDatabase();
			string database = this.targetDatabase;
			SqlTable table = this.targetTable;
			// Each later source is consulted only while StringUtil.Sc(database) still holds for
			// the value chosen so far.
			if (StringUtil.Sc(database))
			{
				database = table.GetCatalog();
			}
			if (StringUtil.Sc(database))
			{
				database = table.GetSchema();
			}
			if (StringUtil.Sc(database))
			{
				database = table.GetName();
			}
			string[] parms = SplitDatabaseUrl(database);
			// destinationType stays unset when the text has no "://", and OpenResultSet then
			// returns the select's own result.
			if (parms != null && parms.Length == 2)
			{
				this.destinationType = parms[0];
				this.destinationPath = parms[1];
			}
			if (false == StringUtil.Sc(this.destinationType))
			{
				SqlBuilder builder = SqlBuilder.CreateBuilder(
						ConfigAccess.A.GetConfigAsString(EvdeFen.Sql.DbOptions.Dialect));
				this.P = EvdeFen.Sql.SqlParser.Parse(builder.Build(@select
								.GetSelectStatement()));
			}
			base.ApplyColumnMetadata();
		}

		protected internal override IResultSet OpenResultSet()
		{
			// The only way to ensure proper metadata is to pre-execute the
			// query.
			IResultSet datasource = base.OpenResultSet();

			if (StringUtil.Sc(this.destinationType))
			{
				return datasource;
			}
			IDataAccess destination = CreateDestination(this.destinationType, this.destinationPath);

			// Connect happens before the try, so Disconnect in the finally runs only after a
			// successful connect.
			destination.Connect();
			try
			{
			ColumnInfo[] metadata = datasource.GetMetadata();

			SqlParser createParser = EvdeFen.Sql.SqlParser
					.Parse(CreateSQL(this.targetTable, metadata));
			destination.ExecuteQuery(new SQLQuery(createParser,
					1), null, 0);
			SqlParser insertParser = EvdeFen.Sql.SqlParser.Parse(InsertSQL(this.targetTable,
					metadata));
			SQLQuery iQuery = new SQLQuery(insertParser, 1);
			destination.PrepareQuery(iQuery);
			ItemList<EvdeFen.Sql.QueryParameter> parms = BuildParameters(metadata);
			int rowsAffected = 0;

			// Parameter j takes the value of result column j, which matches the column order used
			// by CreateSQL and InsertSQL.
			while (datasource.Next())
			{
				for (int j = 0; j < parms.V(); j++)
				{
					parms.Gs(j).SetValue(datasource.GetValue(j));
				}
				IResultSet rs = destination.ExecuteQuery(iQuery, parms, 0);
				rowsAffected += rs.GetRowsAffected();

			}
			IResultSet res = new ReplicateSummary(rowsAffected);
			return res;
			}
			finally
			{
				destination.Disconnect();
			}
		}

		private static string CreateSQL(SqlTable fqdn, ColumnInfo[] md)
		{
			SqlBuilder createBuilder = EvdeFen.Sql.SqlBuilder.CreateBuilder();
			createBuilder
					.SetCreateStatement(new SqlCreateTableStatement(null));
			createBuilder.SetTable(fqdn);
			SqlCollection<SqlColumnDefinition> columns = new SqlCollection<SqlColumnDefinition>();

			// Column names come from the alias; size and scale are written as text, and a null
			// type name becomes "".
			for (int j = 0; j < md.Length; j++)
			{
				ColumnInfo column = md[j];
				SqlColumnDefinition def = new SqlColumnDefinition();
				def.ColumnName = column.GetColumnAlias();
				def.ColumnSize = "" + column.GetColumnSize();
				def.Scale = "" + column.GetScale();
				def.DataType = (column.GetDataTypeName() ?? "");
				def.IsKey = column.GetIsKey();
				columns.Add(def);
			}
			createBuilder.SetCreateColumns(columns);
			string createSQL = createBuilder.Build();
			return (createSQL);
		}

		private static String InsertSQL(SqlTable tbl, ColumnInfo[] md)
		{
			SqlBuilder insertBuilder = EvdeFen.Sql.SqlBuilder.CreateBuilder();
			insertBuilder.SetStatement(new SqlInsertStatement(null));
			insertBuilder.SetTable(tbl);
			SqlCollection<SqlColumn> columns = new SqlCollection<SqlColumn>();

			// The same collection serves as column list and value list, giving one "?" placeholder
			// per metadata column.
			for (int j = 0; j < md.Length; j++)
			{
				ColumnInfo column = md[j];
				columns
						.Add(new SqlGeneralColumn(column.GetColumnAlias(),
								new SqlValueExpression("?")));
			}
			insertBuilder.SetColumns(columns);
			insertBuilder.SetValues(columns);
			String insertSQL = insertBuilder.Build();
			return (insertSQL);
		}

		private static ItemList<EvdeFen.Sql.QueryParameter> BuildParameters(ColumnInfo[] metadata)
		{
			ItemList<EvdeFen.Sql.QueryParameter> queryParms = new ItemList<EvdeFen.Sql.QueryParameter>();
			for (int j = 0; j < metadata.Length; j++)
			{
				ColumnInfo column = metadata[j];
				// Values start as null and are filled in for each row by OpenResultSet.
				queryParms.Add(new EvdeFen.Sql.QueryParameter(column.GetColumnAlias(),
						column.GetDataType(), null));
			}

			return queryParms;
		}

		private static IDataAccess CreateDestination(String tdest, String filename)
		{
			IDataAccess destination;
			ReplicationHost connection;

			// Only a type matched by TextUtil.c against "csv" yields a destination; any other type
			// throws with the type in the message.
			if (TextUtil.c(tdest, "csv"))
			{
				destination = new vb(null);
			}
			else
			{
				String tokenString = "";
				throw new ReplicationException(tokenString, ReplicationErrors.D("Invalid database URL: '{0}'", tdest));
			}

			connection = new rT("Data Export Provider");
			// "_connection" holds the whole path text; the vq items are then added as properties
			// until m() returns null or throws, keeping any already added.
			connection.SetConnectionProperty("_connection", filename);

			vq urlParser = new vq(filename);

			while (true)
			{
				try
				{
					Pf item = urlParser.m();
					if (null == item)
					{
						break;
					}
					connection.SetConnectionProperty(item.X, item.t);
				}
				catch (Exception)
				{
					break;
				}
			}
			destination.SetConnection(connection);
			return destination;
		}

		private static string[] SplitDatabaseUrl(string database)
		{
			String[] items;
			if (database != null)
			{
				String name = database.ToLower();
				int z;
				if ((z = name.IndexOf("://")) > -1)
				{
					items = new String[] { TextUtil.m(database, 0, z),
							TextUtil.m(database, z + 3, database.Length) };
				}
				else
				{
					items = null;
				}
			}
			else
			{
				items = null;
			}
			return items;
		}

	}
}
