/*
 * Overrides of Lx's checks decide which joins, filter criteria, aggregate formulas, order items
 * and tables of a statement are accepted; some answer directly and others defer to the base class.
 * Fm must run first, because it stores the statement that ys, yW and yJ later read through
 * queryStatement. Every join or table refused by Fz or yJ is passed to yA before false is
 * returned. tableMetadata is shared: ys may reload it or clear it for each criterion, while yW
 * loads it only when it is still null, so what yW sees depends on earlier ys calls.
 */
using System;

using EvdeFen.Sql;

namespace rms220i
{
  	internal class MzH : Lx
  	{
     	protected internal override IQueryEvaluationResult Fm(SqlQueryStatement statement)
     	{
        	// Kept so ys and yW can hand the statement to the Cj metadata call and yJ can ask
        	// whether it is a join query.
        	this.queryStatement = statement;
        	
        	return base.Fm(statement);
     	}

     	protected internal override bool Fz(SqlJoin join)
     	{
        	// When AC.tx holds for the QueryMethod setting (read through AC.tB with FetchXML as
        	// its second argument) and QueryExpression, every join is refused.
        	String queryMethod = AC.tB(bep.GetConnectionProperty("QueryMethod"), "FetchXML");
        	if (AC.tx(queryMethod, "QueryExpression"))
        	{
           		yA(join);
           		return false;
        	}
			 
			// The remaining rules run in order: not a nested query table, a plain SqlCriteria
			// condition, an EQUAL operator, no repeated table, no IHN.e extra info, and a natural,
			// inner or left join type; the first failure calls yA and returns false.
			if (join.GetTable().IsNestedQueryTable())
			{
			    yA(join);
			    return false;
			}
			 
        	if (!(join.GetCondition() is SqlCriteria))
        	{
           		yA(join);
           		return false;
        	}
        	
        	SqlCriteria criteria = (SqlCriteria)join.GetCondition();
        	if (criteria.GetOperator() != ComparisonType.EQUAL)
        	{
           		yA(join);
           		return false;
        	}
        	
			// Example: main table account joined to contact and then to Account is refused, since
			// names are compared lowercased.
			if (HasRepeatedTable(join))
			{
			    yA(join);
			    return false;
			}
			TableInfo tableInfo = null;
			SqlTable joinTable = join.GetTable();
			// A lookup failure (DY) leaves tableInfo null, which skips the extra-info rule instead
			// of refusing the join.
			try
			{
			    tableInfo = qe.a(bep, joinTable.GetCatalog(), joinTable.GetSchema(), joinTable.GetName(), true, false);
			}
			catch (DY)
			{
			    // Ignore errors when searching for tables.
			}
			if (tableInfo != null && !AC.OJ(tableInfo.GetExtraInfo(IHN.e)))
			{
			    yA(join);
			    return false;
			}
			JoinType joinType = join.GetJoinType();
			// Every other join type falls through to yA and false.
			if (joinType == JoinType.NATURAL || joinType == JoinType.INNER || joinType == JoinType.LEFT)
			{
				return true;
			}
        	yA(join);
        	
			return false;
			}
    	 
		protected internal override bool ys(SqlExpression expression)
     	{
	     	// Only a criterion whose left side is a general column gets the reference check;
	     	// anything else, and any criterion not settled below, goes to base.ys.
	     	if (expression is SqlCriteria)
     		{
				if(((SqlCriteria)expression).GetLeft() is SqlGeneralColumn)
				{
					SqlGeneralColumn column = (SqlGeneralColumn)((SqlCriteria)expression).GetLeft();

					// A column name containing an underscore reloads tableMetadata through Cj.OJ
					// when AC.tt holds for supportenhancedsql; a failed reload, another connection
					// type or a false setting keeps the previous value. A name without an
					// underscore clears it, so the lookup below is skipped.
					if (column.GetColumnName().IndexOf("_") > -1)
		        	{
		        		if(bep is Cj)
					    {
					    	try
					    	{
                                if (AC.tt(bep.GetConnectionProperty("supportenhancedsql"), false))
                                {
                                    tableMetadata = ((Cj)bep).OJ(queryStatement);
                                }
						    }
						    catch(Exception)
						    {
						    }
					    }
		        	}
					else
					{
						tableMetadata = null;
					}
			        			
			        // An unqualified column is taken to belong to the statement's main table,
			        // reached through T.
			        SqlTable table = column.GetTable();
			       	if(table == null)
			       	{
				       	table = T.GetQuery().GetStatement().GetTable();
			       	}
			        
					// Metadata keys are lowercased table names, so the table name is lowercased
					// before the lookup.
					if(tableMetadata != null && table != null && tableMetadata.ContainsKey(table.GetName().ToLower()))
					{
			        	bH columnInfo = tableMetadata.H(table.GetName().ToLower());
			        	try
			        	{
			        		String referenceName = columnInfo.sI(column.GetColumnName(), "ReferenceName");
			        		// When AC.OJ does not hold for the ReferenceName entry, the criterion
			        		// is refused; an exception while reading it accepts the criterion
			        		// without asking the base.
			        		if (!AC.OJ(referenceName))
			        		{
			        			return false;
			        		}
			        	}
			        	catch(Exception)
			        	{
			        		return true;
			        	}
					}
				}
     		}
     		
     		return base.ys(expression);
     	}
  		 
        protected internal override bool yF(SqlExpression expression)
     	{
     	    // Formula columns are never accepted as this kind of expression; everything else goes
     	    // to base.yF.
     	    if (expression is SqlFormulaColumn)
     		{
     			return false;
     		}

     		return base.yF(expression);
     	}
     
     	protected internal override bool yW(SqlColumn column)
     	{
			// Only a one-parameter formula over a Cj connection gets the checks below; other
			// parameter counts and other connections go straight to base.yW.
			if (column is SqlFormulaColumn)
     		{
     			SqlFormulaColumn formula = (SqlFormulaColumn)column;
     			String formulaName = formula.GetColumnName();
     			
     			SqlCollection<SqlExpression> parameters = formula.GetParameters();
     			if (parameters.Size() != 1)
     			{
     				return base.yW(column);
     			}
     			
			    if (bep is Cj)
			    {
			    	// Loaded only when ys has not left a value; a failed load leaves it null, so
			    	// the checks below find no data type and no combine key.
			    	if (tableMetadata == null)
			    	{
				    	try 
				    	{
				    		tableMetadata = ((Cj)bep).OJ(queryStatement);
				    	}
				    	catch (Exception){}
			    	}
			    }
			    else
			    {
			    	return base.yW(column);
			    }
			    
			    SqlExpression parameter = parameters.Get(0);
			    
			    // The stored server version is compared as a version number, for example "9.1"
			    // against "8.0".
			    string serverVersion = bep.GetConnectionProperty("_persist_serverversion");
			    
			    if (parameter is SqlGeneralColumn)
			    {
			    	SqlGeneralColumn parameterColumn = (SqlGeneralColumn)parameter;
			    	SqlTable table = parameterColumn.GetTable();
			    	if(table == null)
			       	{
				       	table = T.GetQuery().GetStatement().GetTable();
			       	}
			       	
			       	string dataType = null;
			       	bool hasCombineKey = false;
			       	// A DY error while reading column info leaves dataType null and hasCombineKey
			       	// false.
			       	if(tableMetadata != null && table != null && tableMetadata.ContainsKey(table.GetName().ToLower()))
					{
			        	bH columnInfo = tableMetadata.H(table.GetName().ToLower());
			        	try 
			        	{
			        		dataType = columnInfo.sI(parameterColumn.GetColumnName(), "DataSourceDataType");
			        	    String combineKey = columnInfo.sI(parameterColumn.GetColumnName(), "extracombinekey");
			        	    if (!AC.OJ(combineKey))
			        	    {
			        	        hasCombineKey = true;
			        	    }
			        	}
			        	catch(DY){}
			        }
			       	
			       	// A combine-key column always refuses the formula. Otherwise a server version
			       	// of 8.0 or higher defers to the base; below that, or when the version does
			       	// not parse, only MAX, MIN, AVG and SUM are checked further, and they are
			       	// refused unless the type is one of the listed numeric ones. Example: SUM over
			       	// a string column is refused with version 7.1 and goes to the base with 9.1;
			       	// Version.TryParse fails on a single number such as 9, so that is handled like
			       	// an old server.
			       	if (!hasCombineKey)
			       	{
				    	Version parsedServerVersion;
				    	if (Version.TryParse(serverVersion, out parsedServerVersion) && parsedServerVersion >= new Version(8, 0))
				    	{
              				return base.yW(column);
              			}
			    	
				       	if (!(AC.tx(formulaName, "MAX") || AC.tx(formulaName, "MIN") || AC.tx(formulaName, "AVG") || AC.tx(formulaName, "SUM")))
				       	{
				       		return base.yW(column);
				       	}
				       	
				       	if(!(AC.tx(dataType, "integer") || AC.tx(dataType, "float") || AC.tx(dataType, "money") || AC.tx(dataType, "bigint") || AC.tx(dataType, "decimal")))
				       	{
				       		return false;
				       	}
			       	}
			       	else
			       	{
			       		return false;
			       	}
			    }
     		}
     	
     		// Also reached when the single parameter is not a general column, or when an aggregate
     		// over a listed numeric type passes.
     		return base.yW(column);
     	}
     
     	protected internal override bool yO(SqlOrderSpec orderSpec)
     	{    		
     		SqlExpression expression = orderSpec.GetExpr();
     		// Only ordering by a plain column can be accepted; any other expression is refused
     		// before the base sees it.
     		if (!(expression is SqlGeneralColumn))
     		{
     			return false;
     		}
     	
     		return base.yO(orderSpec);
     	}
     	
     	protected internal override bool yJ(SqlTable table)
     	{    		
			// In join queries a table with IHN.VU extra info is refused; a failed lookup leaves
			// tableInfo null and lets the table through this step.
			if (queryStatement.IsJoinQuery())
			{
			    TableInfo tableInfo = null;
			    try
			    {
			        tableInfo = qe.a(bep, table.GetCatalog(), table.GetSchema(), table.GetName(), true, false);
			    }
			    catch (DY)
			    {
			        // Ignore errors when searching for tables.
			    }
			    if (tableInfo != null && !AC.OJ(tableInfo.GetExtraInfo(IHN.VU)))
			    {
			        yA(table);
			        return false;
			    }
			}
			    		
     		// Nested query tables and a table named NativeQuery are refused in any query;
     		// everything else is accepted without consulting the base.
     		if (table.IsNestedQueryTable())
     		{
     			yA(table);
     			return false;
     		}
     		
			if (AC.tx(table.GetName(), "NativeQuery"))
			{
     			yA(table);
     			return false;
			}
     		
			return true;
		}

		private Boolean HasRepeatedTable(SqlJoin join)
		{
			// Names are collected lowercased, starting with the main table's, while following each
			// joined table's own next join; the first name seen twice returns true.
			HNz<String> tableNames = new HNz<String>();
			String mainTableName = T.GetQuery().GetStatement().GetTableName().ToLower();
 			tableNames.Add(mainTableName);
     		
     		while (join != null)
         	{
         		SqlTable joinTable = join.GetTable();
         		String joinTableName = joinTable.GetName().ToLower();
         		if (tableNames.Contains(joinTableName))
         		{
         			return true;
         		}
         		tableNames.Add(joinTableName);
         		join = joinTable.GetJoin();
         	}
         	
         	return false;
		}
		
     	/// <summary>
     	/// Set only by Fm; read by ys, yW and yJ.
     	/// </summary>
     	private SqlQueryStatement queryStatement = null;
     	/// <summary>
     	/// Keyed by lowercased table name; ys may reload or clear it per criterion, and yW loads it
     	/// only when null.
     	/// </summary>
     	private Hzs<String, bH> tableMetadata = null;
	}
}
