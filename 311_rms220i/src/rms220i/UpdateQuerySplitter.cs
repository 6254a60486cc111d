/*
 * Splits a plain UPDATE into up to three UPDATE queries grouped by the metadata data type of each
 * SET column: State or Status columns first, then Owner columns, then all others. Statements that
 * are not an UPDATE, have no parsed query or carry a SELECT get null. Each group is rebuilt from a
 * clone of the statement with only its columns, with parameter values resolved into the text, and
 * parsed again. Metadata and build errors are rethrown as DY.
 */
namespace rms220i
{
	using System;
	using EvdeFen.Sql;

	internal class UpdateQuerySplitter : zw
	{
		public SQLQuery[] OG(Cj context, SQLQuery query)
		{
			SqlParser parser = query.GetQuery();
			if (parser == null)
			{
				return null;
			}
			StatementType statementType = parser.GetStatementType();
			if (statementType != StatementType.UPDATE)
			{
				return null;
			}
			// An UPDATE with a SELECT is left unsplit by returning null.
			if (parser.GetUpdate() != null && parser.GetUpdate().GetSelect() != null)
			{
				return null;
			}
			HNz<SQLQuery> queries = new HNz<SQLQuery>();
			Hzs<string, bH> tables;
			try
			{
				tables = context.OJ(parser.GetStatement());
			}
			catch (Exception ex)
			{
				throw new DY("CoreException", ex.Message, ex);
			}
			SqlCollection<SqlColumn> stateColumns = new SqlCollection<SqlColumn>();
			SqlCollection<SqlColumn> ownerColumns = new SqlCollection<SqlColumn>();
			SqlCollection<SqlColumn> otherColumns = new SqlCollection<SqlColumn>();
			SqlCollection<SqlColumn> columns = parser.GetStatement().GetColumns();
			for (int i = 0; i < columns.Size(); i++)
			{
				SqlColumn column = columns.Get(i);
				// A column without a table prefix belongs to the statement's own table; lookups
				// use the lower-cased name.
				string tableName = column.GetTable() == null ? parser.GetStatement().GetTableName() : column.GetTableName();
				if (!tables.ContainsKey(tableName.ToLower()))
				{
					// Columns of tables missing from the metadata have no data type and are
					// kept with the other columns.
					otherColumns.Add(column);
					continue;
				}
				bH tableInfo = tables.H(tableName.ToLower());
				string dataType = tableInfo.sI(column.GetColumnName(), "datasourcedatatype");
				// E.g. SET statecode=1, ownerid='x', name='y' with statecode typed State and
				// ownerid typed Owner gives three queries in that order; if every column falls
				// into one group, one query comes back.
				if (AC.tx(dataType, "State") || AC.tx(dataType, "Status"))
				{
					stateColumns.Add(column);
				}
				else if (AC.tx(dataType, "Owner"))
				{
					ownerColumns.Add(column);
				}
				else
				{
					otherColumns.Add(column);
				}
			}
			if (stateColumns.Size() > 0)
			{
				try
				{
					SqlBuilder builder = SqlBuilder.CreateBuilder();
					builder.GetBuildOptions().SetResolveParameterValues(true);
					// SetColumns is applied to a clone, so the parsed statement keeps all its
					// columns for the next group.
					SqlStatement statement = (SqlStatement) parser.GetStatement().Clone();
					statement.SetColumns(stateColumns);
					queries.Add(new SQLQuery(SqlParser.Parse(builder.Build(statement)), 1));
				}
				catch (Exception ex)
				{
					throw new DY("CoreException", ex.Message, ex);
				}
			}
			if (ownerColumns.Size() > 0)
			{
				try
				{
					SqlBuilder builder = SqlBuilder.CreateBuilder();
					builder.GetBuildOptions().SetResolveParameterValues(true);
					SqlStatement statement = (SqlStatement) parser.GetStatement().Clone();
					statement.SetColumns(ownerColumns);
					queries.Add(new SQLQuery(SqlParser.Parse(builder.Build(statement)), 1));
				}
				catch (Exception ex)
				{
					throw new DY("CoreException", ex.Message, ex);
				}
			}
			if (otherColumns.Size() > 0)
			{
				try
				{
					SqlBuilder builder = SqlBuilder.CreateBuilder();
					builder.GetBuildOptions().SetResolveParameterValues(true);
					SqlStatement statement = (SqlStatement) parser.GetStatement().Clone();
					statement.SetColumns(otherColumns);
					queries.Add(new SQLQuery(SqlParser.Parse(builder.Build(statement)), 1));
				}
				catch (Exception ex)
				{
					throw new DY("CoreException", ex.Message, ex);
				}
			}
			// An UPDATE with no columns yields an empty result rather than null.
			return queries.T();
		}
	}
}
