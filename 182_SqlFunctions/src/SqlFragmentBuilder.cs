/*
 * Turns a parsed query held in a QueryState into named text fragments, such as its SQL, its table,
 * its WHERE, ORDER BY and GROUP BY text, its limit and offset, its select column list and its
 * parameter lists. GetColumnNames lists the fragment names, and FormatValue resolves one name per
 * call through ResolveValue. The recursive helpers build the select-column and criteria text.
 * ResolveValue may replace state.Source with a stored query's parsed SQL, and that replacement
 * stays on the state for later calls.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace SqlFunctions
{
	internal class SqlFragmentBuilder : ConditionValidator
	{
		/// <summary>
		/// Builds a new list on each call. ResolveValue also answers MSQuery, JoinTable and
		/// IsSchemaOnly, which are not in this list.
		/// </summary>
		public override ItemList<string> GetColumnNames()
		{
			ItemList<string> names = new ItemList<string>();

			names.Add("Table");
			names.Add("Query");
			names.Add("InsertSelect");
			names.Add("UpsertSelect");
			names.Add("UpdateSelect");
			names.Add("DeleteSelect");
			names.Add("AliasedQuery");

			names.Add("Criteria");
			names.Add("Criteriaq");
			names.Add("OrderBy");
			names.Add("OrderByq");
			names.Add("GroupBy");
			names.Add("GroupByq");
			names.Add("Limit");
			names.Add("Offset");
			names.Add("SelectColumns");

			names.Add("ParameterNames");
			names.Add("ParameterValues");
			names.Add("ParameterDataTypes");

			names.Add("IsJoin");

			return names;
		}
	
        public override string FormatValue(string name, QueryState state)
        {
            string value = this.ResolveValue(name, state);
            return value;
		}

		/// <summary>
		/// Compares the name case-insensitively against each fragment name in turn. An unknown
		/// name, or a matched branch that finds nothing to return, falls through to "". Any
		/// exception thrown inside is caught, and the result is then "" as well.
		/// </summary>
		private string ResolveValue(string name, QueryState state) {

			try
			{
				// The rows that AppendCondition searches to find a column's data type for
				// parameter substitution.
				ItemList<ColumnInfo2> columns = state.matchedRows;

				// When a stored query exists, Source is replaced by that query's parsed SQL
				// before the fragment branches below run.
				if(state.Source.GetStoredQuery() != null)
				{
					// The assignment persists on the shared state, so later FormatValue calls with
					// the same state see the stored query's SQL.
					state.Source = QueryDefinition.Parse(state.Source.GetStoredQuery().Sql);
				}
				if(StringUtil.EqualsIgnoreCase(name,"Query"))
				{
					return state.Source.GetSql();
				}
				else if(StringUtil.EqualsIgnoreCase(name,"InsertSelect"))
				{
					// The *Select fragments return the source query's SQL only when that statement
					// kind and its source query both exist. Otherwise they fall through to "".
					if(state.Source.GetInsert() != null && state.Source.GetInsert().GetSourceQuery() != null)
					{
						return state.Source.GetInsert().GetSourceQuery().ToSql();
					}
				}
				else if(StringUtil.EqualsIgnoreCase(name,"UpsertSelect"))
				{
					if(state.Source.GetUpsert() != null && state.Source.GetUpsert().GetSourceQuery() != null)
					{
						return state.Source.GetUpsert().GetSourceQuery().ToSql();
					}
				}
				else if(StringUtil.EqualsIgnoreCase(name,"UpdateSelect"))
				{
					if(state.Source.GetUpdate() != null && state.Source.GetUpdate().GetSourceQuery() != null)
					{
						return state.Source.GetUpdate().GetSourceQuery().ToSql();
					}
				}
				else if(StringUtil.EqualsIgnoreCase(name,"DeleteSelect"))
				{
					if(state.Source.GetDelete() != null && state.Source.GetDelete().GetSourceQuery() != null)
					{
						return state.Source.GetDelete().GetSourceQuery().ToSql();
					}
				}
				else if(StringUtil.EqualsIgnoreCase(name,"AliasedQuery"))
				{
					return state.Source.GetAliasedSql();
				}
				else if(StringUtil.EqualsIgnoreCase(name,"MSQuery"))
				{
					try
					{
						// Parses again with the extra true argument and renders for SQL Server. If
						// parsing or rendering throws, the unconverted SQL is returned.
						QueryDefinition msQuery = QueryDefinition.Parse(state.Source.GetSql(), true);
						return DatabaseProvider.SqlServer.RenderQuery(msQuery);
					}
					catch(Exception) {
						return state.Source.GetSql();
					}
				}
				else if(StringUtil.EqualsIgnoreCase(name,"SelectColumns"))
				{
					// Constant columns add nothing. A function that IdentityScope supports is
					// written whole, while any other function is flattened to its argument names.
					// Plain columns are written by Name, with duplicates dropped. For example,
					// with UPPER unsupported, a, b, a, UPPER(c) gives "a,b,c". An empty result
					// becomes "*".
					TextBuilder s = new TextBuilder();

					if(state.Source != null && state.Source.GetSelect() != null && state.Source.GetSelect().Columns != null)
					{
						// Shared with AppendArgumentNames, so a name seen in a plain column or
						// inside an unsupported function appears only once. Names written through
						// AppendFunction are not added to it.
						ColumnNameSet distinct = new ColumnNameSet();
						foreach(SqlArgument c in state.Source.GetSelect().Columns)
						{
							if(c.Kind==ItemKind.Constant)
							{
							}
							else if(c.Kind==ItemKind.Function)
							{
								SqlFunction2 function = (SqlFunction2)c;
								if(state.settings.IdentityScope.IsSupported(function))
								{
									this.AppendFunction(function,s);
								}
								else
								{
									this.AppendArgumentNames((SqlFunction2)c, s, distinct);
								}
							}
							else
							{
								if(distinct.Contains(c.Name)) continue;
								distinct.Add(c.Name);

								if(s.GetLength() > 0)
								{
									s.Append(",");
								}
								s.Append(c.Name);
							}
						}
					}

					if(s.GetLength() == 0)
					{
						s.Append("*");
					}

					return s.ToString();
				}
				else if(StringUtil.EqualsIgnoreCase(name,"Criteria") ||  StringUtil.EqualsIgnoreCase(name,"Criteriaq"))
				{
					// The q variant wraps each column in square brackets.
					bool brackets=StringUtil.EqualsIgnoreCase(name,"Criteriaq");
					TextBuilder criterias = new TextBuilder();
					if(state.Source!=null && state.Source.GetSelect() != null && state.Source.GetSelect().Where != null)
					{
						this.AppendCondition(state.Source.GetSelect().Where, criterias, state.parameters, columns, state.Source.GetSelect().Columns, brackets);
					}

					String result = criterias.ToString();
					// AppendCondition wraps the whole condition in parentheses, so the outer pair
					// is removed here. For example, "((a = 1) AND (b = 2))" becomes "(a = 1) AND
					// (b = 2)".
					if(result.Length > 2)
					{
						result = StringUtil.Substring(result,1,result.Length-1);
					}
					return result;
				}
				else if(StringUtil.EqualsIgnoreCase(name,"OrderBy") || StringUtil.EqualsIgnoreCase(name,"OrderByq"))
				{
					bool brackets=StringUtil.EqualsIgnoreCase(name,"OrderByq");
					TextBuilder s = new TextBuilder();
					if(state.Source.Clauses !=null && state.Source.Clauses.OrderBy != null)
					{
						ItemList<OrderItem> ordbys = state.Source.Clauses.OrderBy;
						int ordbyarraycount = 0;
						foreach(OrderItem ordbycol in ordbys)
						{
							// Every item after the first is preceded by ", ". For example, two
							// OrderBy items give "Name ASC, Id DESC", or "[Name] ASC, [Id] DESC"
							// for OrderByq.
							if(ordbyarraycount++ != 0)
							{
								s.Append(", ");
							}				
							if(brackets)
							{
								s.Append("["+ordbycol.Column+"]");
							}
							else
							{
								s.Append(ordbycol.Column);
							}
							// Any direction other than Ascending is written as DESC.
							s.Append(" "+((SortDirection.Ascending==ordbycol.Direction)?"ASC":"DESC"));
						}
					}
					return s.ToString();
				}
				else if(StringUtil.EqualsIgnoreCase(name,"GroupBy") || StringUtil.EqualsIgnoreCase(name,"GroupByq"))
				{
					bool brackets=StringUtil.EqualsIgnoreCase(name,"GroupByq");
					TextBuilder s = new TextBuilder();
					if(state.Source.Clauses !=null && state.Source.Clauses.GroupBy != null)
					{
						// Uses each token's raw Text, joined by ", ", with the same bracket rule
						// as OrderBy.
						ItemList<SqlToken> groups = state.Source.Clauses.GroupBy;
						int grparraycount = 0;
						foreach(SqlToken c in groups)
						{
							if(grparraycount++ != 0)
							{
								s.Append(", ");
							}				
							if(brackets)
							{
								s.Append("["+c.Text+"]");
							}
							else
							{
								s.Append(c.Text);
							}
						}
					}
					return s.ToString();
				}
				else if(StringUtil.EqualsIgnoreCase(name, "Limit"))
				{
					string limit="";

					if(state.Source!=null 
						&& state.Source.GetSelect()!=null 
						&& state.Source.GetSelect().Limit >= 0)
					{
						limit = ""+state.Source.GetSelect().Limit;
					}

					return limit;
				}
				else if(StringUtil.EqualsIgnoreCase(name, "Offset"))
				{
					string offset="";

					if(state.Source!=null 
						&& state.Source.GetSelect()!=null 
						&& state.Source.GetSelect().Offset >= 0)
					{
						offset = ""+state.Source.GetSelect().Offset;
					}

					return offset;
				}
				else if(StringUtil.EqualsIgnoreCase(name, "ParameterNames"))
				{
					// Joins the parameter names with commas, in list order and with no quoting. A
					// null parameter list gives "". The value and data-type branches below build
					// the same shape from Value and TypeName.
					string names="";
					if(state.parameters==null) return names;

					for(int c = 0; c < state.parameters.GetCount(); c++)
					{
						if(c > 0)
							names+=",";
						NamedValue p = state.parameters.Get(c);
						names+=p.Name;
					}
					return names;
				}
				else if(StringUtil.EqualsIgnoreCase(name, "ParameterValues"))
				{
					string values="";
					if(state.parameters==null) return values;

					for(int c = 0; c < state.parameters.GetCount(); c++)
					{
						if(c > 0)
							values+=",";
						NamedValue p = state.parameters.Get(c);
						values+=p.Value;
					}
					return values;
				}
				else if(StringUtil.EqualsIgnoreCase(name, "ParameterDataTypes"))
				{
					string values="";
					if(state.parameters==null) return values;

					for(int c = 0; c < state.parameters.GetCount(); c++)
					{
						if(c > 0)
							values+=",";
						NamedValue p = state.parameters.Get(c);
						values+=p.TypeName;
					}
					return values;
				}
				else if(StringUtil.EqualsIgnoreCase(name,"Table")) {
					// Checks select, insert, upsert, delete, update and create in that order and
					// returns the first table found, or "" if none is present.
					if(state!=null) {
						if(state.Source.GetSelect() != null)
						{
							return state.Source.GetSelect().Table;
						}
						else if(state.Source.GetInsert() != null)
						{
							return state.Source.GetInsert().Table;
						}
						else if(state.Source.GetUpsert() != null)
						{
							return state.Source.GetUpsert().Table;
						}
						else if(state.Source.GetDelete() != null)
						{
							return state.Source.GetDelete().Table;
						}
						else if(state.Source.GetUpdate() != null)
						{
							return state.Source.GetUpdate().Table;
						}
						else if(state.Source.GetCreate() != null)
						{
							return state.Source.GetCreate().Table;
						}
					}
					return "";
				}
				else if(StringUtil.EqualsIgnoreCase(name,"IsJoin")) {
					if(state!=null) {
						String isJoin = "false";
						if(state.Source.GetSelect()!=null && state.Source.GetSelect().Joins!=null && state.Source.GetSelect().Joins.GetCount() > 0)
						{
							isJoin = "true";
						}
						return isJoin;
					}
					return "";
				}
				else if(StringUtil.EqualsIgnoreCase(name,"JoinTable")) {
					if(state!=null) {
						// Returns "false" when the select has no joins. Otherwise it returns the
						// join tables joined by commas, for example "Orders,Customers".
						String joinTables = "false";
						if(state.Source.GetSelect()!=null && state.Source.GetSelect().Joins!=null && state.Source.GetSelect().Joins.GetCount() > 0)
						{
							joinTables = "";
							foreach(JoinItem join in state.Source.GetSelect().Joins)
							{
								if (joinTables.Length > 0) joinTables += ",";
								joinTables += join.Table;
							}
						}
						return joinTables;
					}
					return "";
				}
				else if(StringUtil.EqualsIgnoreCase(name,"IsSchemaOnly"))
				{
					// Ordinal 2 alone gives "true".
					if(state.Ordinal == 2)
                    {
						return "true";
                    }

					return "false";
				}
			}
			catch(Exception) {
			}

			return "";
		}

		/// <summary>
		/// Walks a function's arguments depth-first, descending into nested functions. It appends
		/// each non-function argument's Name once, comma-separated, using the caller's distinct
		/// set.
		/// </summary>
		private void AppendArgumentNames(SqlFunction2 function, TextBuilder builder, ColumnNameSet distinct) {
			foreach(SqlArgument c in function.GetSqlArguments()) {
				if(c is SqlFunction2)
				{
					this.AppendArgumentNames((SqlFunction2)c, builder, distinct);
				}
				else
				{
					if(distinct.Contains(c.Name)) continue;
					distinct.Add(c.Name);

					if(builder.GetLength() > 0)
					{
						builder.Append(",");
					}
					builder.Append(c.Name);
				}
			}
		}

		/// <summary>
		/// Writes NAME(arg,...) with nested functions rendered recursively, for example
		/// "ROUND(ABS(x),2)". The leading comma is added only when the builder already holds text.
		/// </summary>
		private void AppendFunction(SqlFunction2 function, TextBuilder builder) {
			if(builder.GetLength() > 0)
			{
				builder.Append(",");
			}
			bool first = true;

			builder.Append("" + function.Name + "(");
			foreach(SqlArgument c in function.GetSqlArguments()) {
				if(c is SqlFunction2)
				{
					if(!first)
					{
						builder.Append(",");
					}
					else
					{
						first = false;
					}
					// A fresh builder starts empty, so the nested call's leading-comma check adds
					// nothing and only the comma logic here separates arguments.
					TextBuilder inner = new TextBuilder();
					this.AppendFunction((SqlFunction2)c, inner);
					builder.Append(inner.ToString());
				}
				else
				{
					if(!first)
					{
						builder.Append(",");
					}
					else
					{
						first = false;
					}
					builder.Append(""+c.Name);
				}
			}
			builder.Append(")");
		}

		/// <summary>
		/// Logical conditions recurse as "(left AND right)" or "(left OR right)". Comparisons
		/// become "(column OP value)" with the operator upper-cased. A comparison's right side is
		/// replaced by the matching parameter's literal value when one is found.
		/// </summary>
		private void AppendCondition(SqlCondition condition, TextBuilder builder, ItemList<NamedValue> parameters, ItemList<ColumnInfo2> columns, ItemList<SqlArgument> selectColumns, bool brackets)
		{
			if(condition is LogicalCondition)
			{
				LogicalCondition logical = (LogicalCondition)condition;
				builder.Append("("); 
				this.AppendCondition(logical.Left, builder, parameters, columns, selectColumns, brackets);
				builder.Append(" ");
				switch(logical.Operator)
				{
					case ConnectorKind.and: builder.Append("AND "); break;
					case ConnectorKind.or: builder.Append("OR "); break;
				}
				this.AppendCondition(logical.Right, builder, parameters, columns, selectColumns, brackets);
				builder.Append(")");
			}
			else
			{
				// Any condition that is not a LogicalCondition is cast to a ComparisonCondition.
				ComparisonCondition output = (ComparisonCondition)condition;
				string column = output.LeftToken.Text;
				//Replace the column name with its alias
				foreach(SqlArgument c in selectColumns)
				{
					if(c is SqlFunction2) continue;
					// Every non-function select column whose Text equals the column is checked, so
					// the last match decides the alias used.
					if(c.Text.Equals(column)) column = c.Name;
				}

				builder.Append("(");
				if(brackets)
				{
					builder.Append("["+column+"]");
				}
				else
				{
					builder.Append(column);
				}
				builder.Append(" ").Append(output.Operator.ToUpper()).Append(" ");
				SqlToken value = output.RightToken;

				if(output.RightToken.IsParameter() && parameters != null) {
					NamedValue param1 = DataTypeHelper.FindParameter(parameters, output.RightToken.Text);
					if(param1 != null && param1.Value != null) {
						ValueKind type;
						// The column type defaults to string when no row matches the column. Only
						// a SystemDataType of "string" gives a quoted string value, and every
						// other type is treated as a number. For example, a parameter for Price
						// holding 9.5 in a decimal column is written as (Price > 9.5).
						string mytype = "string";
						foreach(ColumnInfo2 c in columns)
						{
							if(c.GetValue("ColumnName") != null && ConversionHelper.EqualsIgnoreCase(c.GetValue("ColumnName"),column))
							{
								mytype = c.GetValue("SystemDataType").ToLower();
								break;
							}
						}

						if (mytype.Equals("string"))
						{
							type = ValueKind.String;
						}
						else {
							type = ValueKind.Number;
						}
						// The parameter value is converted to its invariant string form.
						value = new SqlToken(Convert.ToString(param1.Value, CultureInfo.InvariantCulture), type);
					}
				}

				// When the parameter is missing, or its value is null, the token is still the
				// parameter and its text is written unchanged.
				if(value.IsParameter())
				{
					builder.Append(value.Text);
				}
				else
				{
					builder.Append(SqlTokenizer.ToSqlString(value));
				}
				builder.Append(")");
			}
		}
	}
}
