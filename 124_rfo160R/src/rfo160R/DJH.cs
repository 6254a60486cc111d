using System;
using System.Diagnostics;
using EvdeFen.Sql;

namespace rfo160R
{
	/// <summary>
	/// This class takes the generic SQL Statement classes and converts them to SOQL 
	/// (Salesforce Object Query Language) called in the Salesforce API. 
	/// </summary>
	internal class DJH : HJ
	{
		/// <summary>
		/// Tables in this query statement
		/// </summary>
		private SqlCollection<SqlTable> tables;
		/// <summary>
		/// The SOQL select clause generated from the SQL Statment.
		/// </summary>
		private string selectClauseCache = null;
		/// <summary>
		/// The join items found for the joins of the query.
		/// </summary>
		private Qo<DJK> joinList = new Qo<DJK>();
		/// <summary>
		/// A map of the additional criteria taken out of the query, by column name.
		/// </summary>
		private uv<string, string> additionalCriteria = new uv<string, string>();
		/// <summary>
		/// Columns whose criteria are taken out of the query.
		/// </summary>
		private uv<string, string> reservedColumns = new uv<string, string>();
		/// <summary>
		/// The query has joins.
		/// </summary>
		private bool hasJoins = false;
		/// <summary>
		/// HAS GROUP BY clause.
		/// </summary>
		private bool hasGroupBy = false;
		/// <summary>
		/// The query has an INNER join over a parent to child relationship.
		/// </summary>
		private bool hasInnerParentToChildJoin = false;
		/// <summary>
		/// The query has an INNER join over a child to parent relationship.
		/// </summary>
		private bool hasInnerChildToParentJoin = false;
		/// <summary>
		/// The number of parent to child relationship(total JOIN not count INNER JOIN).
		/// </summary>
		private int parentToChildCount = 0;
		/// <summary>
		/// A map of the parent to child join tables (lower case) and their relationship names.
		/// </summary>
		private uv<string, string> parentToChildRelationships = new uv<string, string>();
		/// <summary>
		/// Name of the main table of the query.
		/// </summary>
		private string queryTableName = "";
		/// <summary>
		/// Condition list.
		/// </summary>
		private SqlConditionNode queryCriteria = null;
		/// <summary>
		/// The joins and the criteria have been prepared.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// The start date time of get deleted
		/// </summary>
		private string deletedStart = null;
		/// <summary>
		/// The end date time of get deleted
		/// </summary>
		private string deletedEnd = null;
		private DHi updatedSince = null;
		/// <summary>
		/// The connection of the Connector
		/// </summary>
		private IDataConnection connection = null;
		/// <summary>
		/// The SqlStatement be translated into SOQL.
		/// </summary>
		private SqlStatement statement = null;
		/// <summary>
		/// Indicate the sql in this query is a sqlSelectStatement.
		/// </summary>
		private SqlSelectStatement selectStatement = null;
		/// <summary>
		/// Initializes a new instance of the <see cref="DJH"/> class.
		/// </summary>
		/// <param name="con">The Connection.</param>
		/// <param name="statement">The SqlStatement be translated into SOQL.</param>
		public DJH(IDataConnection con, SqlStatement statement)
		{
			this.connection = con;
			this.statement = statement;
			if (statement is SqlSelectStatement)
				this.selectStatement = (SqlSelectStatement) statement;
		}

		//-------------------------------------------------------------------------
		// WHERE CLAUSE
		//-------------------------------------------------------------------------
		/// <summary>
		/// Generate the WHERE clause.
		/// </summary>
		/// <returns>The generated WHERE clause excluding the "WHERE" key word.</returns>
		public string H()
		{
			this.Initialize();
			DHJ whereClause = new DHJ();
			SqlConditionNode parsedCriteria = queryCriteria;

			if (selectStatement != null && selectStatement.GetCriteria() != null)
			{
				if (hasJoins && parentToChildCount > 0)
				{
					DJY criteria = this.ExtractTableCriteria(queryTableName, (SqlExpression) queryCriteria);
					if (criteria != null)
						AppendCondition(criteria.O, whereClause, selectStatement, false);

					foreach (SqlJoin join in selectStatement.GetJoins())
					{
						string joinTableName = join.GetTableName();
						if (parentToChildRelationships.ContainsKey(joinTableName.ToLower()))
							continue;

						criteria = this.ExtractTableCriteria(joinTableName, (SqlExpression) queryCriteria);
						if (criteria != null)
						{
							if (whereClause.x() > 0)
								whereClause.wt(" AND ");
							AppendCondition(criteria.O, whereClause, selectStatement, false);
						}
					}
				}
				else
				{
					AppendCondition(parsedCriteria, whereClause, selectStatement, false);
				}
			}

			return whereClause.ToString();
		}
		
		/// <summary>
		/// Generate the having clause.
		/// </summary>
		/// <returns>The generated having clause.</returns>
		public string B() 
		{
			this.Initialize();
			DHJ havingClause = new DHJ();
			
			if (selectStatement != null && selectStatement.GetHavingClause() != null)
				AppendCondition(selectStatement.GetHavingClause(), havingClause, selectStatement, true, true);

			return havingClause.ToString();
		}
		
		//-------------------------------------------------------------------------
		// SELECT CLAUSE
		//-------------------------------------------------------------------------
		/// <summary>
		/// Generate the SELECT clause.
		/// </summary>
		/// <returns>The generated SELECT clause excluding the "SELECT" key word.</returns>
		public string Y()
		{
			this.Initialize();
			if (selectClauseCache != null)
				return selectClauseCache;

			DHJ selectClause = new DHJ();
			SqlCollection<SqlColumn> selectColumns = statement.GetColumns();
			SqlCollection<SqlExpression> groupByColumns = ((SqlSelectStatement)statement).GetGroupBy();

			Qo<SqlColumn> columnList = new Qo<SqlColumn>();
			if (selectColumns != null)
			{
				bool isAllFields = groupByColumns.Size() == 0;
				uv<string, string> selectedTables = new uv<string, string>();
				foreach (SqlColumn column in selectColumns)
				{
					columnList.Add(column);
					string tableName;
					tableName = column.GetTableName();
					if (tableName != null)
						selectedTables.R(tableName, tableName);

					if (column is SqlFormulaColumn)
					{
						string functionName = ((SqlFormulaColumn)column).GetColumnName().ToUpper();
						foreach (string currFormula in DJg.C)
						{
							if (currFormula.Equals(functionName))
							{
								isAllFields = false;
								break;
							}
						}
					}
					else if (column is SqlWildcardColumn)
						isAllFields = false;
				}

				if (isAllFields && tables.Size() > 1)
				{
					foreach (SqlTable table in tables)
					{
						columnList.Add(new SqlGeneralColumn(table, "Id"));
					}
				}
			}

			if (statement is SqlSelectStatement && columnList.V() > 0) 
			{
				Qo<string> columnsToRemove = new Qo<string>();
				DHl handledColumns = new DHl();
				int num = 1;

				using (DHB<SqlColumn> columnsEnum = columnList.M())
				{
					while (columnsEnum.MoveNext())
					{
						SqlColumn column = columnsEnum.get_Current();
						if (column is SqlConstantColumn)
							continue;

						if (column is SqlFormulaColumn) 
						{
							SqlFormulaColumn function = (SqlFormulaColumn)column;
							this.AppendFunction(statement, function, selectClause);
						} 
						else 
						{
							DJP tableAndColumn = new DJP();
							tableAndColumn.J = column.GetColumnName();
							if (hasJoins)
								tableAndColumn = this.GetTableAndColumn(column);
							string columnKey = tableAndColumn.J.ToLower();
							if (handledColumns.Contains(columnKey) || reservedColumns.ContainsKey(columnKey)) 
								continue;
							handledColumns.Add(columnKey);
							if (hasJoins) 
							{
								if (parentToChildCount > 0 && parentToChildRelationships.ContainsKey(this.GetTablePrefix(tableAndColumn.J))) 
								{
									columnsToRemove.Add(tableAndColumn.J);
									continue;
								}
							}
							if (selectClause.x() > 0)
								selectClause.wt(",");
							selectClause.wt(tableAndColumn.J);

							// If in group by clause
							if (((SqlSelectStatement)statement).GetGroupBy() != null &&
									((SqlSelectStatement)statement).GetGroupBy().Size() > 0
									&& !iu.Up(column.GetTableName()) && this.hasJoins) 
							{
								string temp = GetGroupFieldName(column.GetTableName() + "_"
										+ column.GetColumnName(), num);
								if (iu.RR(temp, "GroupField" + num))
									num++;
								selectClause.wt(" " + temp);
							}
						}
					}
				}
				
				SqlColumn j = W();
				if (j != null && statement != null && ((SqlSelectStatement)statement).GetJoins() != null 
					&& ((SqlSelectStatement)statement).GetJoins().Size() > 0)
				{
					DJP jItem = GetTableAndColumn(j);
					if (!handledColumns.Contains(jItem.J.ToLower()))
					{
						if (parentToChildCount > 0 && parentToChildRelationships.ContainsKey(this.GetTablePrefix(jItem.J)))
						{
							columnsToRemove.Add(jItem.J);
						}
						else
						{
							SqlCollection<SqlJoin> joins = ((SqlSelectStatement)statement).GetJoins();
							foreach (SqlJoin join in joins)
							{
								SqlCriteria cond = (SqlCriteria)join.GetCondition();
								
								string joinLeft = cond.GetResolvedLeftName();
								string joinRight = cond.GetResolvedRightName();
								
								string leftTable = iu.U(joinLeft.ToLower(), false, ".")[0];
								string rightTable = iu.U(joinRight.ToLower(), false, ".")[0];
								
								if ((leftTable.Equals(jItem.x.ToLower()) 
									|| rightTable.Equals(jItem.x.ToLower())) 
									&& (leftTable.Equals(jItem.H.ToLower()) 
									|| rightTable.Equals(jItem.H.ToLower())) 
									&& (join.GetJoinType() == JoinType.INNER)) 
								{
									selectClause.wt(",").wt(jItem.J);
									break;
								}
							}
						}
					}
				}

				if (selectClause.x() == 0)
					throw new iB("InvalidJoin", "You must select at least one column from each of the join tables. "
							+ "No column from " + queryTableName + " was selected.");

				if (parentToChildCount > 0) 
				{
					DHv iter = parentToChildRelationships.Y();
					while (iter.bZ())
					{
						string pName = (string) iter.bI();
						if (columnsToRemove.V() > 0) 
						{
							if (selectClause.x() > 0)
								selectClause.wt(",");

							selectClause.wt(" ( SELECT ");
							int count = 0;
							using (DHB<string> selItems = columnsToRemove.M())
							{
								while (selItems.MoveNext())
								{
									string item = selItems.get_Current();

									if (item.ToLower().StartsWith(pName))
									{
										if (count++ > 0)
										{
											selectClause.wt(", ");
										}
										selectClause.wt(item);
									}
								}
							}
							selectClause.wt(" FROM " + queryTableName + "."
									+ parentToChildRelationships.B(pName));
							DJY criteria = this.ExtractTableCriteria(pName, (SqlExpression) queryCriteria);
							DHJ whereClause = new DHJ();
							if (criteria != null)
								AppendCondition(criteria.O, whereClause, (SqlSelectStatement) statement, false);
							string where = whereClause.ToString();
							if (where.Length > 2)
							{
								//trim starting and ending parentheses
								where = DHR.k(where, 1, where.Length - 1);
								selectClause.wt(" WHERE " + where);
							}

							string orderBy = BuildOrderBy(pName);
							if (!orderBy.Equals(""))
								selectClause.wt(" ORDER BY " + orderBy);

							selectClause.wt(" ) ");
						}
					}
				}
				
				if (hasJoins && groupByColumns != null
						&& groupByColumns.Size() > 0) 
				{
					if (parentToChildCount > 0) 
					{
						throw new iB("InvalidQuery", "GROUP BY clause cannot be used with parent-to-child "
								+ "relationship (join) queries. Switch the order of tables in your query "
								+ "to use the child-to-parent relationship.");
					}
				}
			}

			if (selectClause.x() == 0)
				selectClause.wt("*");

			selectClauseCache = selectClause.ToString();
			return selectClauseCache;
		}

		/// <summary>
		/// Generate the ORDER BY clause for the statement.
		/// </summary>
		/// <returns>The ORDER BY clause generated for the SOQL query.</returns>
		public string k()
		{
			this.Initialize();
			string orderBy = this.BuildOrderBy(queryTableName);
			return orderBy;
		}

		/// <summary>
		/// Returns the start beginning time for calls to the GET_DELETED method in the WebService
		/// </summary>
		/// <returns>The start beginning time for calls to the GET_DELETED method in the WebService.</returns>
		public string L()
		{
			if (statement is SqlGetDeletedStatement
				&& (deletedStart == null || deletedStart.Equals("")))
			{
				this.Initialize();
				this.ParseGetDeletedCriteria(queryCriteria, this.GetColumnInfos(null, null, statement.GetTableName()));
			}
			return deletedStart;
		}

		/// <summary>
		/// Returns the end time for calls to the GET_DELETED method in the WebService
		/// </summary>
		/// <returns>The end beginning time for calls to the GET_DELETED method in the WebService.</returns>
		public string U() 
		{
			if (statement is SqlGetDeletedStatement
					&& (deletedEnd == null || deletedEnd.Equals(""))) 
			{
				this.Initialize();
				this.ParseGetDeletedCriteria(queryCriteria, this.GetColumnInfos(null, null, statement.GetTableName()));
			}
			return deletedEnd;
		}

		/// <summary>
		/// Generate the Group By clause for the statement.
		/// </summary>
		/// <returns>The GROUP BY columns generated the SOQL query.</returns>
		public string C() 
		{
			this.Initialize();
			string groupbys = "";
			SqlCollection<SqlExpression> groupByColumns = ((SqlSelectStatement)statement).GetGroupBy();

			if (groupByColumns != null)
			{
				for (int i = 0; i < groupByColumns.Size(); i++) 
				{
					if (groupByColumns.Get(i) is SqlGeneralColumn) 
					{
						SqlGeneralColumn column = (SqlGeneralColumn)groupByColumns.Get(i);
						string columnName = column.GetColumnName();
						if (hasJoins) 
						{
							columnName = this.GetTableAndColumn(column).J;
						} 
						else 
						{
							columnName = column.GetColumnName();
						}
						if (groupbys.Equals(""))
							groupbys += columnName;
						else
							groupbys = groupbys + ", " + columnName;
					} 
					else if (groupByColumns.Get(i) is SqlFormulaColumn) 
					{
						DHJ funcAsStr = new DHJ();
						this.AppendFunctionCall(funcAsStr, (SqlFormulaColumn)groupByColumns.Get(i));
						if (groupbys.Equals(""))
							groupbys += funcAsStr.ToString();
						else
							groupbys = groupbys + "," + funcAsStr.ToString();
					}
				}
			}

			return groupbys;
		}

		/// <summary>
		/// Returns true if the statement is an upsert statement.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool T()
		{
			this.Initialize();
			if (statement is SqlUpsertStatement) 
				return true;
			return false;
		}

		//-------------------------------------------------------------------------
		// JOIN CLAUSES
		//-------------------------------------------------------------------------
		/// <summary>
		/// Returns the column that combines two join tables. We need to identify the columns 
		/// to add in the SELECT statements of the queries to the child tables.
		/// </summary>
		/// <returns>The join column.</returns>
		public SqlColumn W() 
		{
			SqlColumn joinColumn = null;

			if (statement is SqlSelectStatement)
			{
				SqlCollection<SqlJoin> joins = ((SqlSelectStatement)statement).GetJoins();
				if (statement is SqlSelectStatement && joins != null && joins.Size() == 1)
				{
					SqlJoin join = joins.Get(0);
					if (join.GetCondition() == null)
						this.FilterJoinCriteria((SqlExpression) statement.GetCriteria(), joins);
					if (join.GetCondition() != null && (join.GetCondition() is SqlCriteria))
					{
						SqlCriteria cond = (SqlCriteria) join.GetCondition();
						SqlColumn left = (SqlColumn) cond.GetLeft();
						SqlColumn right = (SqlColumn) cond.GetRight();
						string tableName = statement.GetTableName();
						if (left.GetFullName().ToLower().StartsWith(tableName.ToLower())) {
							joinColumn = right;
						} else {
							joinColumn = left;
						}
					}
				}
			}
			
			return joinColumn;
		}

		/// <summary>
		/// Generate the table and relationship mapping of the joins in the statement.
		/// </summary>
		/// <returns>The create clause generated the SOQL query.</returns>
		public string x() 
		{
			this.Initialize();
			
			Qo<string> columnsHandled = new Qo<string>();
			uv<string, string> createClause = new uv<string, string>();
			using (DHB<DJK> joinItems = joinList.M())
			{
				while (joinItems.MoveNext())
				{
					DJK joinItem = joinItems.get_Current();
					string joinTableName = joinItem.G;
					if (!joinItem.A)
						joinTableName = joinItem.Y;

					if (!createClause.ContainsKey(joinItem.C))
					{
						createClause.R(joinItem.C, joinItem.C + "=" + joinItem.L);
						columnsHandled.Add(joinItem.C);
					}

					if (!createClause.ContainsKey(joinTableName))
					{
						createClause.R(joinTableName, joinTableName + "=" + joinItem.H);
						columnsHandled.Add(joinTableName);
					}

					if (joinItem.A)
					{
						string relName = joinItem.a;
						if (!createClause.ContainsKey(relName))
						{
							createClause.R(relName, relName);
							columnsHandled.Add(relName);
						}
					}
				}
			}

			DHJ statementText = new DHJ();
			using (DHB<string> keys = columnsHandled.M())
			{
				while (keys.MoveNext())
				{
					string key = keys.get_Current();
					if (statementText.x() > 0)
						statementText.wt(",");
					statementText.wt(createClause.B(key));
				}
			}

			return statementText.ToString();
		}
		/// <summary>
		/// Returns true if the query has an INNER join over a parent to child relationship.
		/// </summary>
		/// <returns>has an inner parent to child join?</returns>
		public bool a() 
		{
			this.Initialize();
			return hasInnerParentToChildJoin;
		}
		/// <summary>
		/// Returns true if the query has an INNER join over a child to parent relationship.
		/// </summary>
		/// <returns>has an inner child to parent join?</returns>
		public bool J()
		{
			this.Initialize();
			return hasInnerChildToParentJoin;
		}

		/// <summary>
		/// Builds the mapping of the selected fields to the aliased query columns.
		/// </summary>
		/// <returns>The mapping in lower case, one "field=alias.column;" entry per column.</returns>
		public string s()
		{
			this.Initialize();
			int num = 1;
			Qo<string> handledColumns = new Qo<string>();
			SqlCollection<SqlColumn> columns = statement.GetColumns();
			columns = columns == null ? new SqlCollection<SqlColumn>() : columns;
			DHJ mapping = new DHJ();

			foreach (SqlColumn column in columns)
			{
				if (column is SqlConstantColumn)
					continue;

				if (column is SqlFormulaColumn)
					mapping.wt(Ho.R((SqlFormulaColumn) column) + "=" + column.GetAlias() + ";");

				if (handledColumns.Contains(column.GetFullName()))
					continue;

				if (hasJoins && !iu.Up(column.GetTableName()))
				{
					string fieldName = this.GetTableAndColumn(column).J.ToLower();
					string columnRef = "=" + column.GetTable().GetAlias() + "." + column.GetColumnName() + ";";
					if (fieldName.Contains("owner."))
						mapping.wt(DHR.W(fieldName, fieldName.IndexOf("owner")) + columnRef);
					else if (fieldName.Contains("who."))
						mapping.wt(DHR.W(fieldName, fieldName.IndexOf("who")) + columnRef);
					else if (fieldName.Contains("what."))
						mapping.wt(DHR.W(fieldName, fieldName.IndexOf("what")) + columnRef);
					handledColumns.Add(column.GetFullName());
				}

				if (hasGroupBy && hasJoins)
				{
					SqlCollection<SqlExpression> groupBy = ((SqlSelectStatement) statement).GetGroupBy();
					if (groupBy != null && groupBy.Size() > 0 && !iu.Up(column.GetTableName()))
					{
						string groupField = GetGroupFieldName(column.GetTableName() + "_" + column.GetColumnName(), num);
						mapping.wt(groupField + "=" + column.GetTable().GetAlias() + "." + column.GetColumnName() + ";");
						if (iu.RR(groupField, "GroupField" + num))
							num++;
						handledColumns.Add(column.GetFullName());
					}
				}
			}

			return mapping.ToString().ToLower();
		}

		/// <summary>
		/// Get UDT instance field to be selected.
		/// </summary>
		/// <returns> return a HashTable, contain the field name-values selected</returns>
		public uv<string, string> M()
		{
			uv<string, string> hashTable = new uv<string, string>();

			for (int i = 0; i < statement.GetColumns().Size(); i++)
			{
				String columnName = statement.GetColumns().Get(i).GetColumnName().ToLower();
				if (columnName.IndexOf("__r.") > 0 
						&& columnName.IndexOf("__r.") + 3 == columnName
						.IndexOf(".") && columnName.Length > columnName
						.IndexOf(".") + 1) 
				{
					String pName = columnName.Substring(0, columnName
						.IndexOf('.'));
					columnName = columnName.Substring(pName.Length + 1);
					string value = "";
					try
					{
						value = statement.GetColumns().Get(i).GetValueExpr().Evaluate().GetValueAsString("");
					}
					catch (System.Exception)
					{
						//Ignore
					}
					if (!value.Equals(""))
					{
						hashTable.R(pName, "<" + iu.BZ(columnName) + ">" + value
								+ "</" + iu.BZ(columnName) + ">");
					}
				}
			}

			return hashTable;
		}

		/// <summary>
		/// Get Sql table column defination to be selected.
		/// </summary>
		/// <returns> return a Sql Tabel Column Defination to be selected</returns>
		public SqlCollection<SqlColumnDefinition> z()
		{
			SqlCollection<SqlColumnDefinition> columns = new SqlCollection<SqlColumnDefinition>(); 
			
			if(statement is SqlCreateTableStatement)
			{
				try
				{
					SqlCreateTableStatement createStatement = (SqlCreateTableStatement)statement; 
					columns = createStatement.GetColumnDefinitions();
				}
				catch (System.Exception e)
				{
					throw new ie("Create table exception: " + iu.Fl(e));
				}
			}
			return columns;
		}
		
		/// <summary>
		/// Get sql table column defination to be selected
		/// </summary>
		/// <returns> return a Sql Table Column Defination to be selected</returns>
		public SqlCollection<SqlColumnDefinition> BH()
		{
			SqlCollection<SqlColumnDefinition> columns = new SqlCollection<SqlColumnDefinition>(); 
			
			if(statement is SqlAlterTableStatement)
			{
				try
				{
					SqlAlterTableStatement alterStatement = (SqlAlterTableStatement)statement; 
					columns = alterStatement.GetColumnDefinitions();
				}
				catch (System.Exception e)
				{
					throw new ie("Alter table exception: " + iu.Fl(e));
				}
			}
			return columns;
		}
		
		/// <summary>
		/// Get sql table alter option to be selected.
		/// </summary>
		/// <returns> return a Sql Alter Option to be selected</returns>
		public SqlAlterOptions BB()
		{
			SqlAlterOptions option; 
			if(statement is SqlAlterTableStatement)
			{
				SqlAlterTableStatement alterStatement = (SqlAlterTableStatement)statement; 
				option = alterStatement.GetAlterOption();
			}
			else 
			{
				throw new ie("Invalid statement type");
			}

			return option;
		}
        
		/// <summary>
		/// Get the values of a metadata item of the column.
		/// </summary>
		/// <returns> return the values of the metadata item</returns>
		private String[] GetMetadataValues(ColumnInfo f, String n)
		{
			string[] values = new string[] {};
			if (Dgc.B(f, n) != null)
				values = iu.RE(Dgc.B(f, n), false);
			return values;
		}
		
		/// <summary>
		/// Returns the non-nested join (innermost) table.
		/// </summary>
		/// <param name="table">A <c>SqlTable</c>.</param>
		/// <returns>The non-nested join (innermost) table.</returns>
		private SqlTable GetInnermostTable(SqlTable table)
		{
			if (table.IsNestedJoinTable())
				return GetInnermostTable(table.GetNestedJoin()); 
			return table;
		}
		/// <summary>
		/// Find the join criteria for two tables.
		/// </summary>
		/// <param name="childTable">A <c>SqlTable</c>.</param>
		/// <param name="join">A <c>SqlJoin</c>.</param>
		/// <returns>An object that contains the join data for the two tables.</returns>
		private DJK FindJoin(SqlTable childTable, SqlJoin join)
		{
			if (join.GetTable() == null)
				throw new iB("salesforcequery", "Join with sub-queries is not supported.");
			
			childTable = GetInnermostTable(childTable);
			SqlTable joinTable = GetInnermostTable(join.GetTable());
			SqlCriteria cond = null;
			if (join.GetCondition() != null)
				cond = (SqlCriteria) join.GetCondition();

			DJK join2Return = this.FindJoinRelationship(childTable, joinTable, cond);
			return join2Return;
		}
		/// <summary>
		/// Find the join criteria for two tables.
		/// </summary>
		/// <param name="childTable">A <c>SqlTable</c>.</param>
		/// <param name="joinTable">A <c>SqlTable</c>.</param>
		/// <param name="cond">A <c>SqlCriteria</c>.</param>
		/// <returns>An object that contains the join data for the two tables.</returns>
		private DJK FindJoinRelationship(SqlTable childTable, SqlTable joinTable, SqlCriteria cond)
		{
			DJK join2Return = new DJK();
			string childTableName = childTable.GetName();
			string parentTableName = joinTable.GetName();

			join2Return.k = false;
			
			join2Return.C = childTableName;
			join2Return.L = childTable.GetAlias();
			join2Return.G = joinTable.GetName();
			join2Return.H = joinTable.GetAlias();
			
			DBT<string> tableList = new DBT<string>();
			tableList.Add(childTableName);
			tableList.Add(parentTableName);

			uv<string, ColumnInfo[]> tablesInfo = this.GetTablesColumnInfos(null, null, tableList);

			ColumnInfo[] ofChildTable = tablesInfo.B(childTableName.ToLower());
			ColumnInfo[] ofParenttable = tablesInfo.B(parentTableName.ToLower());

			String[] childtables = this.GetMetadataValues(ofChildTable[0], "childtables");
			String[] parentRelatedTables = this.GetMetadataValues(ofParenttable[0], "childtables");
			String[] childtableRelatedFields = this.GetMetadataValues(ofChildTable[0], "childtableRelatedFields");
			String[] parentRelatedFields = this.GetMetadataValues(ofParenttable[0], "childtableRelatedFields");
			String[] relationshipNames = this.GetMetadataValues(ofChildTable[0], "RelationshipNames");
			String[] parentRelNames = this.GetMetadataValues(ofParenttable[0], "RelationshipNames");

			if (childtables.Length != relationshipNames.Length
					|| parentRelatedTables.Length != parentRelNames.Length) 
			{
				throw new iB("InternalError", "Unable to get the child tables and the relationship necessary to "
						+ "execute a join query.");
			}

			uv<string, string> childTableToParenttable = new uv<string, string>();
			uv<string, string> parentTableTochildTable = new uv<string, string>();
			for (int i = 0; i < childtableRelatedFields.Length; ++i)
			{
				childTableToParenttable.R(childtableRelatedFields[i], childtables[i]);
			}
			for (int i = 0; i < parentRelatedFields.Length; ++i)
			{
				parentTableTochildTable.R(parentRelatedFields[i], parentRelatedTables[i]);
			}
        
			String queryType = additionalCriteria.B("SFRealtionshipType");
			SqlColumn joinColumn = null;
			SqlColumn joinOnColumn = null;
			string columnName = null;
			if (cond != null)
			{
				SqlColumn left = (SqlColumn) cond.GetLeft();
				SqlColumn right = (SqlColumn) cond.GetRight();
        
				if (childTableName.Equals(left.GetTableName()))
				{
					joinColumn = left;
					joinOnColumn = right;
				}
				else if (childTableName.Equals(right.GetTableName()))
				{
					joinColumn = right;
					joinOnColumn = left;
				}
			}
			if (joinColumn != null)
			{
				columnName = joinColumn.GetColumnName();
				for (int i = 0; i < parentRelatedFields.Length; i++)
				{
					if (columnName.Equals(parentRelatedFields[i]) 
						&& DHR.e(childTableName, parentRelatedTables[i]))
					{
						ColumnInfo[] childColumns = tablesInfo.B(childTableName.ToLower());
						for (int k = 0; k < childColumns.Length; k++)
						{
							if (!DHR.e(columnName, childColumns[k].GetColumnName()))
								continue;
							join2Return.k = true;
							join2Return.Y = Dgc.B(childColumns[k], "relationshipName");
							join2Return.A = false;
							break;
						}
						break;
					}
				}
				// The 'MasterDetail' is parent-child relation, but it is treated as child-parent
				// relation.
				if (join2Return.Y == null)
				{
					string columnName2 = joinOnColumn.GetColumnName();
					for (int i = 0; i < childtableRelatedFields.Length; ++i)
					{
						if (columnName2.Equals(childtableRelatedFields[i]) 
							&& DHR.e(parentTableName, childtables[i]))
						{
							join2Return.k = true;
							join2Return.a = relationshipNames[i];
							join2Return.A = true;
							break;
						}
					}
				}
			} //if (joinColumn != null)
			if (join2Return.Y == null && join2Return.a == null)
			{
				ColumnInfo[] childColumns = tablesInfo.B(childTableName.ToLower());
				for (int k = 0; k < childColumns.Length; k++)
				{
					String referenceTo = Dgc.B(childColumns[k], "referenceto");
					if ((columnName == null || DHR.e(columnName, childColumns[k].GetColumnName()))
						&& !iu.Up(referenceTo)
						&& referenceTo.ToLower().Contains(parentTableName.ToLower()))
					{
						join2Return.Y = Dgc.B(childColumns[k], "relationshipName");
						join2Return.k = true;
						join2Return.A = false;
						break;
					}
				}
				if (join2Return.Y == null || (queryType != null && DHR.e(queryType, "ParentToChild")))
				{
					//parent-to-child relationship
					join2Return.Y = null;
					for (int i = 0; i < childtables.Length; i++)
					{
						string childT = childtables[i].Trim();
						if (DHR.e(childT, parentTableName) 
							&& !relationshipNames[i].Trim().Equals(""))
						{
							join2Return.a = relationshipNames[i].Trim();
							join2Return.k = true;
							join2Return.A = true;
							break;
						}
					}
				}
			}

			return join2Return;
		}
		/// <summary>
		/// Get the table and column string to be used in the SOQL statement.
		/// </summary>
		/// <param name="column">A <c>SqlColumn</c>.</param>
		/// <returns>A String containing the table and column information for inclusion in the SOQL statement.</returns>
		private DJP GetTableAndColumn(SqlColumn column)
		{
			DJP hJItem = this.ResolveColumn(column, false);
			return hJItem;
		}

		/// <summary>
		/// Resolve the table and column of the column through the join relationships.
		/// </summary>
		/// <param name="column">The target <c>SqlColumn</c>.</param>
		/// <param name="isCriteria">Does the column used in predicate.</param>
		/// <returns>The table and column as a String.</returns>
		private DJP ResolveColumn(SqlColumn column, bool isCriteria)
		{
			DJP item = new DJP();
			item.H = column.GetTableName();
			String paramStatementTableAlias = statement.GetResolvedTable(queryTableName).GetAlias();
			if (item.H == null)
			{
				item.H = queryTableName;
			}
			item.T = column.GetColumnName();

			item.x = "";
			item.J = item.H + "." + item.T;

			if (column.GetTable() != null)
				paramStatementTableAlias = column.GetTable().GetAlias();
			String columnName = column.GetColumnName();

			using (DHB<DJK> joinItems = joinList.M())
			{
				while (joinItems.MoveNext())
				{
					DJK joinItem = joinItems.get_Current();
					if (DHR.e(paramStatementTableAlias, joinItem.L)) 
					{
						item.J = joinItem.C + "." + columnName;
						item.I = columnName + "=" + joinItem.C + "_" + columnName;
						item.x = joinItem.C;
					}
					if (DHR.e(paramStatementTableAlias, joinItem.H))
					{
						if (joinItem.A) 
						{
							item.J = joinItem.G + "." + columnName;
							item.I = joinItem.a + "_records_" + columnName + "="
									+ joinItem.G + "_" + columnName;
							item.x = joinItem.G;
						} //parent-to-child relationship
						else 
						{
							item.J = joinItem.C + "." + joinItem.Y + "." + columnName;
							if (isCriteria) {
								item.I = columnName + "=" + joinItem.G + "_"
										+ columnName;
							} else {
								item.I = joinItem.Y + "_" + columnName + "="
										+ joinItem.G + "_" + columnName;
							}
							item.x = joinItem.C;
						} // End of else
					}
				} // End of while
			}

			return item;
		}

		/// <summary>
		/// Handle the join(s). This should only happen when the query has joins in it.
		/// </summary>
		/// <param name="selectStatement">Any <c>SqlSelectStatement</c>.</param>
		private void AddJoins(SqlSelectStatement selectStatement)
		{
			SqlCollection<SqlJoin> joins =  selectStatement.GetJoins();

			foreach (SqlJoin join in joins)
			{
				JoinType joinType = join.GetJoinType();
				
				// This method finds the join relationship between the two 
				// tables based upon the table column's "ChildTables" and "ChildTableRelatedFields" meta data.
				DJK joinItem = this.FindJoin(selectStatement.GetTable(), join);
				if (!joinItem.k) 
				{
					DJK joinItem2 = null;
					
					// If we could not find a join relationship between the two tables 
					// loop through and find a valid join from all of the Join Items
					// that makes up the statement being executed.
					foreach (SqlJoin joinItem2JOIN in joins)
					{
						string joinTableName = join.GetTableName();
						if (!DHR.e(joinTableName, joinItem2JOIN.GetTableName()))
						{
							// Try to find the Join Item relationship amont the two tables
							joinItem2 = this.FindJoin(joinItem2JOIN.GetTable(), join);
						}
						else
						{
							continue;
						}
						if (joinItem2.k)
						{
							// valid join was found
							break;
						}
					}
					
					if (joinItem2 != null && joinItem2.k)
					{
						// Use the joinItem2 we have found
						joinItem = joinItem2;
					}
					else
					{
						// Throw an exception
						throw new iB("InvalidJoin", "Salesforce allows you to join based on a relationship between tables. "
							+ "There is no valid relationship from table "
							+ joinItem.C + " to " + joinItem.G
							+ " for the join condition specified in the query.");
					}					
				}
				if (joinItem.A) 
				{
					if (joinType == JoinType.INNER)
						hasInnerParentToChildJoin = true;

					parentToChildCount++;
					parentToChildRelationships.R(joinItem.G.ToLower(), joinItem.a);
				} 
				else if (joinType == JoinType.INNER)
					hasInnerChildToParentJoin = true;
				
				joinList.Add(joinItem);
			}
		}
		
		/// <summary>
		/// Handle what needs to be done before the connector can generate SQL statements. 
		/// This is where we go and find the join criteria and where we generate get deleted.
		/// </summary>
		private void Initialize()
		{
			if (statement is SqlSelectStatement) 
			{
				if (!initialized) 
				{
					SqlSelectStatement selectStatement = (SqlSelectStatement) statement;
					queryCriteria = ExtractAdditionalCriteria((SqlExpression) selectStatement.GetCriteria());

					queryTableName = statement.GetTableName();
					tables = GetTables(statement);
					if (selectStatement.GetJoins() != null && selectStatement.GetJoins().Size() > 0) 
					{
						hasJoins = true;
						SqlConditionNode criteria = selectStatement.GetCriteria();
						queryCriteria = this.FilterJoinCriteria((SqlExpression) criteria, selectStatement.GetJoins());
						this.AddJoins((SqlSelectStatement) statement);
					}
					if (selectStatement != null) 
					{
						if (selectStatement.GetGroupBy() != null
								&& selectStatement.GetGroupBy().Size() > 0)
							hasGroupBy = true;
					}
					initialized = true;
				}
			} 
			else if (statement is SqlGetDeletedStatement) 
			{
				queryTableName = statement.GetTableName();
				queryCriteria = statement.GetCriteria();
			}
		}
		
		/// <summary>
		/// Fetch the tables and it's alias.
		/// </summary>
		/// <param name="sqlStatement">The Sql statement to parse the table and alias from.</param>
		/// <returns>SqlCollection of the tables in the statement.</returns>
		private SqlCollection<SqlTable> GetTables(SqlStatement sqlStatement)
		{
			SqlCollection<SqlTable> statementTables = new SqlCollection<SqlTable>();

			if (sqlStatement.GetTable() != null) 
			{
				statementTables.Add(GetInnermostTable(sqlStatement.GetTable()));
			}

			if (sqlStatement is SqlSelectStatement) 
			{
				SqlCollection<SqlJoin> joins = ((SqlSelectStatement) sqlStatement).GetJoins();
				foreach (SqlJoin join in joins)
				{
					SqlTable table = GetInnermostTable(join.GetTable());
					if (table != null) 
					{
						statementTables.Add(table);
					}
				}
			}

			return statementTables;
		}

		/// <summary>
		/// Generate the ORDER BY clause for the columns of the given table.
		/// </summary>
		/// <param name="tableName">A String containing the table name.</param>
		/// <returns>The generated ORDER BY clause.</returns>
		private string BuildOrderBy(string tableName)
		{
			DHJ selItemBuf = new DHJ();
			if (statement != null)
			{
				SqlSelectStatement selectStatement = (SqlSelectStatement) statement;
				if (selectStatement.GetOrderBy() != null)
				{
					SqlCollection<SqlOrderSpec> orderBys = selectStatement.GetOrderBy();
					foreach (SqlOrderSpec order in orderBys)
					{
						SqlColumn col = (SqlColumn) order.GetExpr();
						if (col is SqlFormulaColumn) 
						{
							DHJ colAsStr = new DHJ();
							this.AppendFunctionCall(colAsStr, (SqlFormulaColumn) col);

							if (selItemBuf.x() > 0)
								selItemBuf.wt(",");

							selItemBuf.wt(colAsStr.ToString());

							if (order.GetOrder() == SortOrder.Desc)
								selItemBuf.wt(" DESC");
						} 
						else 
						{
							string orderBy = col.GetColumnName();
							if (hasJoins) 
							{
								DJP hj = this.GetTableAndColumn(col);
								if (hj.x.ToLower().Equals(tableName.ToLower()))
									orderBy = hj.J;
								else
									orderBy = "";
							}
							if (!orderBy.Equals(""))
							{
								if (selItemBuf.x() > 0)
									selItemBuf.wt(", ");
								selItemBuf.wt(orderBy);
								selItemBuf.wt(" " + (order.GetOrder() == SortOrder.Asc ? "ASC" : "DESC"));
							}
						}
						if (order.HasNulls())
							selItemBuf.wt(" NULLS " + (order.IsNullsFirst() ? "FIRST" : "LAST"));
					}
				}
			}
			return selItemBuf.ToString();
		}

		/// <summary>
		/// Convert FormulaColumn to the select clause.
		/// </summary>
		/// <param name="sqlStatement">The Sql statement.</param>
		/// <param name="function">The Sql function column.</param>
		/// <param name="selectClause">The select statement.</param>
		private void AppendFunction(SqlStatement sqlStatement, SqlFormulaColumn function,
				DHJ selectClause)
		{
			if (selectClause.x() > 0)
				selectClause.wt(",");
			String functionName = function.GetColumnName();
			if ("COUNT".Equals(functionName.ToUpper())) 
			{
				if (function.GetParameters().Size() == 0) 
				{
					function.GetParameters().Add(new SqlGeneralColumn("Id"));
				} 
				else if (function.GetParameters().Size() == 1)
				{
					SqlExpression arg = function.GetParameters().Get(0);
					if (arg is SqlWildcardColumn) 
					{
						function.GetParameters().Clear();
						function.GetParameters().Add(new SqlGeneralColumn("Id"));
					} 
					else if (arg is SqlFormulaColumn) 
					{ 
						//Deal with formula similar as"COUNT(DISTINCT Amount)"
						SqlFormulaColumn func = (SqlFormulaColumn) arg;
						if ("DISTINCT".Equals(func.GetColumnName().ToUpper())) 
						{
							function.GetParameters().Clear();
							functionName = "COUNT_DISTINCT";
							if (func.GetParameters().Size() > 0) 
							{
								SqlExpression col = func.GetParameters().Get(0);
								function.GetParameters().Add(col);
							} 
							else 
							{
								function.GetParameters().Add(new SqlGeneralColumn("Id"));
							}
						} 
						else 
						{
							throw new iB("Distinct", func.GetColumnName()
									+ " cannot be used with COUNT, "
									+ "only DISTINCT is allowed.");
						}
					}
				}
			}
			bool isFirst = true;
			if (DHR.e(functionName, "MINDATE"))
				selectClause.wt("MIN(");
			else
				selectClause.wt(functionName + "(");
			SqlCollection<SqlExpression> params1 = function.GetParameters();
			foreach (SqlExpression param in params1)
			{
				SqlColumn arg = (SqlColumn) param;
				if (arg is SqlFormulaColumn)
				{
					selectClause.wt(arg.GetColumnName() + "(");
					this.AppendFunction(sqlStatement, (SqlFormulaColumn) arg, selectClause);
					selectClause.wt(")");
				}
				else
				{
					if (!isFirst)
					{
						selectClause.wt(",");
					}
					else
					{
						isFirst = false;
					}
                    
					string columnName = arg.GetColumnName();
					if (hasJoins)
					{
						columnName = this.GetTableAndColumn(arg).J;
					}
					selectClause.wt(columnName);
				}
			}
			selectClause.wt(") ");
			selectClause.wt(Ho.R(function));
		}
		
		/// <summary>
		/// Extract the part of the criteria that belongs to the given table.
		/// </summary>
		/// <param name="queryTable">The name of the table</param>
		/// <param name="pStatementCriteria">The criteria for the statement</param>
		/// <returns>A result criteria</returns>
		private DJY ExtractTableCriteria(string queryTable, SqlExpression pStatementCriteria)
		{
			DJY resultsCriteria;

			if (pStatementCriteria == null)
				return null;

			resultsCriteria = new DJY();
			resultsCriteria.m = queryTable;
			if (pStatementCriteria is SqlCondition) 
			{
				SqlCondition cond = (SqlCondition) pStatementCriteria;

				DJY leftCriteria = this.ExtractTableCriteria(queryTable, cond.GetLeft());
				DJY rightCriteria = this.ExtractTableCriteria(queryTable, cond
					.GetRight());

				if (cond.GetLogicOp() == SqlLogicalOperator.And)
				{
					bool leftMatches = leftCriteria != null && leftCriteria.m.Equals(queryTable);
					bool rightMatches = rightCriteria != null && rightCriteria.m.Equals(queryTable);
					if (leftMatches && rightMatches)
					{
						resultsCriteria.O = new SqlCondition(leftCriteria.O, 
							SqlLogicalOperator.And, 
							rightCriteria.O);
					}
					else if (leftMatches)
					{
						resultsCriteria = leftCriteria;
					}
					else if (rightMatches)
					{
						resultsCriteria = rightCriteria;
					}
					else
					{ 
						resultsCriteria = null;
					}
				} 
				else if (cond.GetLogicOp() == SqlLogicalOperator.Or)
				{ //OR
					if (leftCriteria == null && rightCriteria == null) 
					{
						resultsCriteria = null;
					} 
					else if (leftCriteria == null || rightCriteria == null)
					{
						throw new iB("InvalidJoinCriteria", "You cannot use the OR operator between conditions of two different tables.");
					} 
					else 
					{ 
						// OR criteria is in the children table or parent table, this
						// actually works for SFDC.
						resultsCriteria.O = new SqlCondition(leftCriteria.O, 
							SqlLogicalOperator.Or, 
							rightCriteria.O);
					} // end Else
				} // end Else then
			} else { // criteria node is a schema-specific Criteria
				SqlCriteria criteria = (SqlCriteria) pStatementCriteria;
				if (IsTableCriteria(queryTable, criteria)) 
				{
					resultsCriteria.O = criteria;
				} else {
					resultsCriteria = null;
				} // end Else
			} // end Else
			return resultsCriteria;
		}
		/// <summary>
		/// Parse the parameterStatementCriteria and remove the join conditions from it.
		/// </summary>
		/// <param name="parametersStatementCriteria">SqlConditionNode, the criteria to parse</param>
		/// <param name="parametersStatementJoins">SqlCollection, the joins</param>
		/// <returns>Sql condition node without the join conditions</returns>
		private SqlConditionNode FilterJoinCriteria(SqlExpression parametersStatementCriteria, SqlCollection<SqlJoin> parametersStatementJoins) 
		{
			if (parametersStatementCriteria == null) 
				return null;
			
			if (parametersStatementCriteria is SqlCondition)
			{
				SqlCondition cond = (SqlCondition) parametersStatementCriteria;

				if (cond.GetLogicOp() == SqlLogicalOperator.And)
				{
					SqlConditionNode leftExpr = FilterJoinCriteria(cond.GetLeft(), parametersStatementJoins);
					SqlConditionNode rightExpr = FilterJoinCriteria(cond.GetRight(),
							parametersStatementJoins);

					if (leftExpr == null)
						return rightExpr;
					
					if (rightExpr == null) 
						return leftExpr;
					
					return new SqlCondition(leftExpr, SqlLogicalOperator.And, rightExpr);
				}
				else
					return (SqlConditionNode) parametersStatementCriteria;
			}
			else
			{
				SqlCriteria param = (SqlCriteria) parametersStatementCriteria;

				if (this.IsJoinCriteria(param, tables, parametersStatementJoins))
					return null;
                
				return param;
			}
		}
		/// <summary>
	    /// Traverse criteria node and resolve left columns of SqlCriteria
	    /// and remove them from criteria
	    /// </summary>
	    /// <param name="parametersStatementCriteria">SqlConditionNode, all the criteria of the statement</param>
	    /// <returns>The remaining SqlConditionNode</returns>
		private SqlConditionNode ExtractAdditionalCriteria(SqlExpression parametersStatementCriteria)
		{
			if (parametersStatementCriteria == null)
				return null;

			if (parametersStatementCriteria is SqlCondition) 
			{
				SqlCondition cond = (SqlCondition) parametersStatementCriteria;
				if (cond.GetLogicOp() == SqlLogicalOperator.And)
				{
					SqlConditionNode leftExpr = ExtractAdditionalCriteria(cond.GetLeft());
			        SqlConditionNode rightExpr = ExtractAdditionalCriteria(cond.GetRight());
			        
					if(leftExpr == null) 
					{
						return rightExpr;
					}
					else
					{
						if(rightExpr == null)
						{
							return leftExpr;
						}
						else
						{
							return new SqlCondition(leftExpr, 
									SqlLogicalOperator.And, rightExpr);
						}
					}
				} 
				else 
				{
					return (SqlConditionNode) parametersStatementCriteria;
				}
			} 
			else if (parametersStatementCriteria is SqlConditionNot) 
			{
				return (SqlConditionNode) parametersStatementCriteria;
			}
			else
			{
				try
				{
					SqlCriteria param = (SqlCriteria) parametersStatementCriteria;
					SqlColumn leftColumn = (SqlColumn) param.GetLeft();
					string colName = leftColumn.GetColumnName();

					string colValue = param.GetRight().Evaluate().GetValueAsString(null);
					if (reservedColumns.ContainsKey(colName.ToLower()))
					{
						additionalCriteria.R(colName, colValue);
						return(null);
					}
					else
					{
						return (SqlCriteria) param;
					}
				}
				catch (Exception e)
				{
					throw new ie(DKR.D(e));
				}
			}
		}
		
		/// <summary>
	    /// Find out if this criteria belongs to the query table.
	    /// </summary>
	    /// <param name="Table">String, the query table name</param>
	    /// <param name="param">SqlCriteria, a sql criteria</param>
	    /// <returns>boolean</returns>
		private static bool IsTableCriteria(string Table, SqlCriteria param)
		{
			bool foundOne = false;

			if (param.GetLeft() is SqlGeneralColumn)
			{
				SqlGeneralColumn col = (SqlGeneralColumn) param.GetLeft();
				string tableName = col.GetTableName();
				if (DHR.e(tableName, Table)) 
				{
					foundOne = true;
				}
			}
			return foundOne;
		}
		
		/// <summary>
		/// This method finds out if a criteria is a join condition
		/// </summary>
		/// <param name="criteria">SqlCriteria, the criteria to parse</param>
		/// <param name="tables">SqlCollection, the list of tables to search for in the criteria</param>
		/// <param name="selTables">SqlCollection, the joins to choose a criteria from</param>
		/// <returns>boolean</returns>
		private bool IsJoinCriteria(SqlCriteria criteria, 
				SqlCollection<SqlTable> tables, 
				SqlCollection<SqlJoin> selTables)
		{
			SqlExpression left;
			SqlExpression right;
			bool found = false;
			ComparisonType op = criteria.GetOperator();
			if (op == ComparisonType.EQUAL)
			{
				left = criteria.GetLeft();
				right = criteria.GetRight();

				if (left is SqlGeneralColumn && right is SqlGeneralColumn
						&& !criteria.IsRightParameter()) 
				{ 
					// Joins
					try
					{
						ColumnInfo[] leftColumnInfo = null;
						ColumnInfo[] rightColumnInfo = null;
						String leftTableName = ((SqlGeneralColumn)left).GetTableName();
						String rightTableName = ((SqlGeneralColumn)right).GetTableName();
						String leftColumnName = ((SqlGeneralColumn)left).GetColumnName();
						String rightColumnName = ((SqlGeneralColumn)right).GetColumnName();
						if (leftTableName != null)
							leftColumnInfo = this.GetColumnInfos(null, null, leftTableName);
						if (rightTableName != null)
							rightColumnInfo = this.GetColumnInfos(null, null, rightTableName);
						
						if (leftColumnInfo != null && rightColumnInfo != null)
						{
							foreach (SqlJoin join in selTables)
							{
								if (leftTableName.Equals(join.GetTableName())
									|| rightTableName.Equals(join.GetTableName())) 
								{
									found = true;
									break;
								}
							}
						}
					}
					catch (System.Exception e)
					{
						throw new ie(DKR.D(e));
					}
				}// end Sql Column
			}// end if EQUAL
			return found;
		}// end method
		
		/// <summary>
		/// Append the condition to the where clause.
		/// </summary>
		/// <param name="pStatementCriteria">The condition to append.</param>
		/// <param name="whereClause">The where clause.</param>
		/// <param name="parameterStatement">The select statement.</param>
		/// <param name="isNot">NOT is present in the criteria.</param>
		private void AppendCondition(SqlConditionNode pStatementCriteria, DHJ whereClause, 
				SqlSelectStatement parameterStatement, bool isNot)
		{
			AppendCondition(pStatementCriteria, whereClause,
					parameterStatement, isNot, false);
		}
		private void AppendCondition(SqlConditionNode pStatementCriteria, DHJ whereClause, 
				SqlSelectStatement parameterStatement, bool isNot, bool isHaving)
		{
			if (pStatementCriteria == null)
				return;
			
			if (pStatementCriteria is SqlCondition) 
			{
				SqlCondition cond = (SqlCondition) pStatementCriteria;
				whereClause.wt("(");
				this.AppendCondition((SqlConditionNode) cond.GetLeft(), whereClause, parameterStatement, false); 
				whereClause.wt(" ");
				switch (cond.GetLogicOp()) 
				{
					case SqlLogicalOperator.And: 
						whereClause.wt("AND ");
						break;
					case SqlLogicalOperator.Or: 
						whereClause.wt("OR ");
						break;
					default:
						break;
				}
				AppendCondition((SqlConditionNode) cond.GetRight(), whereClause, parameterStatement, false);
				whereClause.wt(")");
			} else if (pStatementCriteria is SqlConditionNot) {
				AppendCondition((SqlConditionNode) ((SqlConditionNot) pStatementCriteria)
						.GetCondition(), whereClause, parameterStatement, true);
			} else {
				SqlCriteria param = (SqlCriteria) pStatementCriteria; 
				if (isHaving)
				{ 
					AppendHavingCriteria(param, whereClause);
				}
				else
				{ 
					//where clause
					AppendCriteria(param, whereClause, isNot);
				}	
			}
		}
		
		/// <summary>
		/// This parses the having clause criteria.
		/// </summary>
		/// <param name="param">SqlCriteria,the HAVING criteria </param>
		/// <param name="whereClause">DHJ, sql statement that will be passed to the db</param>
		private void AppendHavingCriteria(SqlCriteria param, DHJ whereClause)
		{
			SqlExpression left = param.GetLeft();
			string funcname;
			if (left is SqlFormulaColumn)
			{
				funcname = ((SqlFormulaColumn) left).GetColumnName();
				whereClause.wt(funcname);
				whereClause.wt("(");
				string columnName = "";
				if (((SqlFormulaColumn) left).GetParameters().Size() == 1)
				{
					SqlColumn column = (SqlColumn) ((SqlFormulaColumn) left).GetParameters()
							.Get(0);
					columnName = column.GetColumnName();
					if (hasJoins) 
					{
						DJP hj = this.GetTableAndColumn(column);
						columnName = hj.J;
					}
				} 
				else 
				{
					throw new iB("sql:having", "The HAVING clause can only have aggregate funtions with one parameter in criteria.");
				}
				whereClause.wt(columnName);
				whereClause.wt(")");
			} 
			else 
			{
				throw new iB("sql:having", "The HAVING clause can only have aggregate functions in the criteria.");
			}
			whereClause.wt(" ");
			whereClause.wt(param.GetOperatorAsString());
			whereClause.wt(" ");
			try {
				whereClause.wt(param.GetRight().Evaluate().GetValueAsString(""));
			} catch (System.Exception e) {
				throw new iB("sql:having", DKR.D(e));
			}
		}
		
		/// <summary>
		/// Convert FormulaColumn to a function call.
		/// </summary>
		/// <param name="function">The Sql function column.</param>
		/// <param name="selItemBuf">The select buffer.</param>
		private void AppendFunctionCall(DHJ selItemBuf,
				SqlFormulaColumn function)
		{
			String funcName = function.GetColumnName();
			selItemBuf.wt(funcName + "(");
			for (int i = 0; i < function.GetParameters().Size(); i++) 
			{
				if (i > 0) {
					selItemBuf.wt(", ");
				}
				this.AppendExpression(function.GetParameters().Get(i), selItemBuf);
			}
			selItemBuf.wt(")");
		}
		
		/// <summary>
		/// Convert Sql expression to the query string.
		/// </summary>
		/// <param name="expr">Sql expression.</param>
		/// <param name="selItemBuf">The query string buffer.</param>
		private void AppendExpression(SqlExpression expr,
			DHJ selItemBuf) 
		{
			if (expr is SqlFormulaColumn)
			{
				this.AppendFunctionCall(selItemBuf, (SqlFormulaColumn) expr);
			} 
			else if (expr is SqlGeneralColumn) 
			{
				string columnName = ((SqlGeneralColumn) expr).GetColumnName();
				if (hasJoins) 
				{
					DJP hj = this.GetTableAndColumn((SqlColumn) expr);
					columnName = hj.J;
				}
				selItemBuf.wt(columnName);
			} 
			else if (expr is SqlValueExpression)
			{
				selItemBuf.wt(((SqlValueExpression) expr).GetParameterValueAsString());
			}
		}
		
		/// <summary>
		/// This method transforms the criteria of a sql statement to a SOQL compatible criteria.
		/// </summary>
		/// <param name="criteria">SqlCriteria, the criteria to transform</param>
		/// <param name="statementCriteria">DHJ, the transformation made on the criteria</param>
		/// <param name="not">boolean, True=NOT present in criteria</param>
		private void AppendCriteria(SqlCriteria criteria, DHJ statementCriteria, bool not)
		{
			if (criteria == null)
				return;
			string name = criteria.GetResolvedLeftName();
			DJP left = null;
			ColumnInfo[] ofParamTable = null;
			bool isFunction = false;

			SqlExpression leftPara = criteria.GetLeft();
			if (leftPara is SqlFormulaColumn)
			{
				DHJ leftFuncStr = new DHJ();
				AppendFunctionCall(leftFuncStr, (SqlFormulaColumn) leftPara);
				name = leftFuncStr.ToString();
				isFunction = true;
			} 
			else 
			{
				if (hasJoins) 
				{
					left = this.GetTableAndColumn((SqlColumn) criteria.GetLeft());
					string tableName = left.H;
					name = left.J;
					ofParamTable = this.GetColumnInfos(null, null, tableName);
				} 
				else 
				{
					name = criteria.GetResolvedLeftName();
					ofParamTable = this.GetColumnInfos(null, null, statement.GetTableName());
				}
			}

			statementCriteria.wt("(");
			string operatType = criteria.GetOperatorAsString();
			
			if (operatType.Equals("LIKE") && not) 
			{
				statementCriteria.wt("NOT ");
			}
			if ((operatType.Equals("IN") && not)
					|| operatType.Equals("NOT IN")) 
			{
				operatType = "NOT IN";
			}
			statementCriteria.wt(name);
			if (operatType.Equals("IS")) 
			{
				if (!not) 
				{
					statementCriteria.wt(" = null ");
				} 
				else 
				{
					statementCriteria.wt(" != null ");
				}
			} 
			else if (operatType.Equals("IS NOT")) 
			{
				if (not) 
				{
					statementCriteria.wt(" = null ");
				} 
				else 
				{
					statementCriteria.wt(" != null ");
				}
			} 
			else 
			{
				String left2Type = isFunction ? "number" : "string";
				bool isRigthQuery = false;
				bool isInOpt = false;
				String right = null;
				if (!isFunction)
				{
					String colName = name;
					if (left != null)
						colName = left.T;
					foreach (ColumnInfo column in ofParamTable)
					{
						if (column.GetColumnName() == null
								|| !iu.RR(column.GetColumnName(), colName))
							continue;
						String type = Dgc.B(column, "int_dstype");
						if (type != null) 
						{
							left2Type = type.ToLower();
						}
						break;
					}
					left2Type = left2Type.ToLower();
					try
					{
						SqlExpression rigthPara = criteria.GetRight();
						if (rigthPara is SqlSubQueryExpression) 
						{
							SqlQueryStatement rigthStatement = ((SqlSubQueryExpression)rigthPara).GetQuery();
							if (rigthStatement is SqlSelectStatement) 
							{
								DJH rightQueryStatement = new DJH(this.connection, (SqlSelectStatement)rigthStatement);
								Yl fresolver = (Yl)((Bg)this.connection).GetFunctionResolver(); 
								string whereClause = rightQueryStatement.H();
								right = "(SELECT " + rightQueryStatement.R(fresolver, rigthStatement) + " FROM " + rigthStatement.GetTableName();
								if (whereClause != null && ! whereClause.Equals(""))
								{
									right += " WHERE " + rightQueryStatement.H();
								}
								right += ")";
								operatType = "IN";
								left2Type = "string";
								isRigthQuery = true;
							}
						}
						if (right == null)
						{
							if (left2Type.EndsWith("datetime") || left2Type.EndsWith("date"))
							{
								right = criteria.GetRight().Evaluate().GetDateTimeValueAsString(
									"", true).Trim();
							} 
							else 
							{
								right = criteria.GetRight().Evaluate().GetValueAsString("").Trim();
							}
						}
					}
					catch (System.Exception ex)
					{
						throw new iB("", DKR.D(ex));
					}
					if ((DHR.e(operatType, "IN") || DHR.e(operatType, "NOT IN")) 
							&& !isRigthQuery) 
					{
						isInOpt = true;
						bool isDateTime = left2Type.EndsWith("datetime") 
							|| left2Type.EndsWith("date");
						bool isNot = DHR.e(operatType, "NOT IN");
						DHJ preConditions = new DHJ();
						DHJ innerConditions = new DHJ();
						if (!isDateTime)
							preConditions.wt("(");
						try
						{
							if (criteria.GetRight() is SqlExpressionList) 
							{
								SqlExpressionList list = (SqlExpressionList) criteria.GetRight();
								SqlExpression[] exprs = list.GetExprList();
								for (int exprNum = 0; exprNum < exprs.Length; exprNum++)
								{
									SqlExpression expr = exprs[exprNum];
									String exprStr = ((SqlValueExpression) expr).Evaluate()
										.GetValueAsString("");
									if (isDateTime)
									{
										this.AppendDateCondition(innerConditions, left2Type, exprStr, isNot, name);
									}
									else
									{
										if (innerConditions.x() > 0)
											innerConditions.wt(",");

										if (EvdeFen.Sql.SqlValueType.NUMBER == ((SqlValueExpression)expr).Evaluate().GetValueType())
										{
											innerConditions.wt(exprStr);
										}
										else
										{
											innerConditions.wt("'").wt(exprStr.Replace("\\", "\\\\").Replace("'", "\\'")).wt("'");
										}
									}
								}
								preConditions.wt(innerConditions.ToString());
							} 
							else 
							{
								if (criteria.GetRight() is SqlGeneralColumn)
								{
									throw new ie("The right criteria is a general column which does not supported in this version.");
								}
								String exprStr = ((SqlValueExpression) criteria.GetRight()).Evaluate()
									.GetValueAsString("");
								if (isDateTime) 
								{
									AppendDateCondition(innerConditions, left2Type, exprStr, isNot, name);
									preConditions.wt(innerConditions);
								}
								else
								{
									if (EvdeFen.Sql.SqlValueType.NUMBER == ((SqlValueExpression)criteria.GetRight()).Evaluate().GetValueType())
									{
										preConditions.wt(exprStr);
									}
									else
									{
										preConditions.wt("'").wt(exprStr.Replace("\\", "\\\\").Replace("'", "\\'")).wt("'");
									}
								}
							} 
							
							if (!isDateTime)
								preConditions.wt(")");
							right = preConditions.ToString();
						
						} catch (System.Exception ex)
						{
							throw new iB("", DKR.D(ex));
						}
					}
				}
				else 
				{
					try
					{
						right = criteria.GetRight().Evaluate().GetValueAsString("").Trim();
					}
					catch (System.Exception ex)
					{
						throw new iB("", DKR.D(ex));
					}
				}
				statementCriteria.wt(" ").wt(operatType).wt(" ");
				if (left2Type.EndsWith("string") || left2Type.EndsWith("id"))
				{
					if ( isInOpt || isRigthQuery )
						statementCriteria.wt(right);
					else {
						if (iu.Up(right))
						{
							statementCriteria.wt("''");
						}
						else
						{
							//replace the ' with \'
							statementCriteria.wt(eD.s(new ev(right.Replace("\\", "\\\\"), ef.B)).Replace("''", "\\'"));
						}
					}
				}
				else if (left2Type.EndsWith("datetime") || left2Type.EndsWith("date"))
				{
					if (isInOpt) 
					{
						statementCriteria.f(statementCriteria.o("(") + 1, statementCriteria.x(), "");
					}
					else
					{
						String parsedDateStr = "";
						try {
							ic dt = ic.Y(right, false, true);
							if (left2Type.EndsWith("datetime"))
							{
									parsedDateStr = dt.sr("");
							} 
							else if (left2Type.EndsWith("date"))
							{
									parsedDateStr = dt.sr("yyyy-MM-dd");
							}
						} catch (Exception) {
							//ignore
						}
						if (!parsedDateStr.Equals(""))
						right = parsedDateStr;
					}
					statementCriteria.wt(right);
				}
				else if (left2Type.EndsWith("boolean"))
				{
					if (isInOpt) 
					{ 
						throw new iB("SFSQL", "The IN and NOT IN operators are supported with only string and number columns.");
					}
					statementCriteria.wt(iu.H(right, false));
				} 
				else
				{
					statementCriteria.wt(right);
				}
			}
			statementCriteria.wt(")");
		}
		
		/// <summary>
		/// This method appends a where clause statment based on the type of the criteria
		/// </summary>
		/// <param name="whereClause">DHJ, the statement to append to</param>
		/// <param name="type">String, the left operand type</param>
		/// <param name="colValue">String, the column value</param>
		/// <param name="notUsed">boolean, True, NOT parameter is used in the criteria</param>
		/// <param name="left">The left</param>
		private void AppendDateCondition(DHJ whereClause, String type, String colValue, bool notUsed, String left)
		{
			String parsedDateStr = "";
			try {
				ic dt = ic.Y(colValue, false, true);
				if (type.EndsWith("datetime")) 
				{
					parsedDateStr = dt.sr("");
				} 
				else if (type.EndsWith("date"))
				{
					parsedDateStr = dt.sr("yyyy-MM-dd");
				}
			} catch (iB)
			{
				//ignore
			}
			if (!parsedDateStr.Equals("")) 
				colValue = parsedDateStr;
			if (!iu.Up(colValue)) {
				if (whereClause.x() > 0)
					whereClause.wt(notUsed ? " AND " : " OR ");
				whereClause.wt(left).wt(notUsed ? " != " : " = ").wt(colValue);
			}
		}
		
		/// <summary>
		/// This method handles the Get Deleted criteria
		/// </summary>
		/// <param name="row">SqlConditionNode, the criteria that are required to execute a getDeleted</param>
		/// <param name="joinTable">ColumnInfo, the connected table</param>
		private void ParseGetDeletedCriteria(SqlConditionNode row, ColumnInfo[] joinTable)
		{
			if (row == null)
				return;
			if (row is SqlCondition) 
			{
				SqlCondition cond = (SqlCondition) row;
				
				this.ParseGetDeletedCriteria((SqlConditionNode) cond.GetLeft(), joinTable); 
				
				switch (cond.GetLogicOp()) 
				{
					case SqlLogicalOperator.And: 
						break;
					case SqlLogicalOperator.Or: 
						throw new iB("InvalidGetDeletedQuery", "The GetDeleted query should be of the form:"
								+ " GETDELETED FROM TABLE WHERE"
								+ " SystemModstamp > DateTime and"
								+ " SystemModstamp < DateTime;");
					default:
						break;
				}
				
				this.ParseGetDeletedCriteria((SqlConditionNode) cond.GetRight(), joinTable);
			} else {
				SqlCriteria param = (SqlCriteria) row;
				String colName = param.GetResolvedLeftName();
				String operatorName = param.GetOperatorAsString();
				if (DHR.e(colName, "SystemModstamp") 
					&& (operatorName.Equals("<")
							 || operatorName.Equals(">") 
							 || operatorName.Equals("<=")
							 || operatorName.Equals(">=")))
				{
					String colValue = null;
					String parsedDateTime = "";
					try {
						colValue = param.GetRight().Evaluate().GetValueAsString(null);
					} catch (Exception e1) {
						throw new iB("", DKR.D(e1));
					}
					try {
						ic dt = ic.Y(colValue, false, true);
						parsedDateTime = dt.sr("");
					} catch (Exception) {
						//ignore
					}
					
					if (operatorName.Equals("<") || operatorName.Equals("<="))
					{
						deletedEnd = parsedDateTime;
					}
					if (operatorName.Equals(">") || operatorName.Equals(">=")) 
					{
						deletedStart = parsedDateTime;
					}
				}
				else
				{
					throw new iB("InvalidGetDeletedQuery", "The GetDeleted query should be of the form:"
							+ " GETDELETED FROM TABLE WHERE"
							+ " SystemModstamp > DateTime and"
							+ " SystemModstamp < DateTime;");
				}
			}
		}
		/// <summary>
		/// This method returns the name of the table with out the column names
		/// </summary>
		/// <param name="instr">String, table</param>
		/// <returns>String, tablename</returns>
		private String GetTablePrefix(String instr)
		{
			int index = instr.IndexOf(".") > 0 ? instr.IndexOf(".") : instr.Length;
			String inlower = instr.ToLower();
			String tableName = inlower.Substring(0, index);
			return tableName;
		}
		
		/// <summary>
		/// This method returns the field name when it is up to 25 chars long,
		/// otherwise GroupFieldX where X is the index
		/// </summary>
		/// <param name="fieldPrefix">The field name.</param>
		/// <param name="index">The index on the field.</param>
		/// <returns>The group field name.</returns>
		private String GetGroupFieldName(String fieldPrefix, int index)
		{
			String newName;
			if (fieldPrefix.Length <= 25)
			{
				newName = fieldPrefix;
			}
			else
			{
				newName = "GroupField"+index;
			}
			return newName;
		}

		/// <summary>
		/// This method returns the column infos of a table
		/// </summary>
		/// <param name="schemaName">String, the schema name</param>
		/// <param name="catalog">String, the catalog name</param>
		/// <param name="tableName">String, the table name</param>
		/// <returns>ColumnInfo[]</returns>
		private ColumnInfo[] GetColumnInfos(String schemaName, String catalog,String tableName)
		{
			DBT<string> tableNamesArr = new DBT<string>();
			tableNamesArr.Add(tableName);
			
			uv<string, ColumnInfo[]> ht = this.GetTablesColumnInfos(schemaName, catalog, tableNamesArr);
			
			ColumnInfo[] infos = ht.B(tableName.ToLower());
			
			return (infos);
		}
		
		/// <summary>
		/// This method returns the column infos of the tables, by lower case table name
		/// </summary>
		/// <param name="schemaName">String, the schema name</param>
		/// <param name="catalog">String, the catalog name</param>
		/// <param name="tableNames">The list of table names</param>
		/// <returns>The column infos by table name</returns>
		private uv<string, ColumnInfo[]> GetTablesColumnInfos(
			String schemaName, 
			String catalog,
			DBT<string> tableNames)
		{
			try
			{
				uv<string,ColumnInfo[]> infos = new uv<string,ColumnInfo[]>();
				foreach (String eachTableName in tableNames)
				{
					if(eachTableName != null && eachTableName.Length>0)
					{
						ColumnInfo[] columnInfos = Ho.e(this.connection, schemaName, catalog, eachTableName);
						infos.R(eachTableName.ToLower(),columnInfos);
					}
				}
				return infos;
			}
			catch(Exception ex)
			{
				throw new iB("", DKR.D(ex));
			}
		}
		
	}
}
