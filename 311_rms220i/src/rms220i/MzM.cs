/*
 * Static helpers turn a parsed SQL statement and per-table column metadata into text for a query
 * request: V gives a comma-separated source column list, N an order-by list, and U an XML Criteria
 * element. U walks the WHERE tree through AppendCriteria, which hands AND/OR nodes to AppendFilter
 * and writes one condition per comparison with AppendConditionExpression; AppendFilter recurses
 * back into AppendCriteria for both operands. Column names become source names through the
 * SourceColumnName value sI returns from the metadata entry for the lowercased main-table name,
 * and GetTypeInfo attaches an XML type name and namespace to each value.
 */
using System;
using System.Security;

using EvdeFen.Sql;

namespace rms220i
{
  	internal class MzM
  	{
		static public String V(SqlQueryStatement statement, Hzs<String, bH> metadata)
		{
			// A null statement yields an empty column list.
			if (statement == null)
			{
			    return "";
			}

 			SqlTable mainTable = statement.GetTable();

     		MsC columnNames = new MsC();
     		
     		SqlCollection<SqlColumn> columns = statement.GetColumns();
     		for (int index = 0; index < columns.Size(); index++)
     		{
     			SqlColumn column = columns.Get(index);
 				SqlTable columnTable = column.GetTable();
     			// A wildcard or plain column counts only when it has no table or AC.tx holds for
     			// its table's valid name and the main table's; columns of joined tables are left
     			// out. A wildcard adds "*", and a plain column adds its SourceColumnName.
     			if (column is SqlWildcardColumn)
     			{
     				if (columnTable == null)
     				{
     					columnNames.Add("*");
     				}
     				else if (AC.tx(columnTable.GetValidName(), mainTable.GetValidName()))
     				{
     					columnNames.Add("*");
     				}
     			}
     			else
     			{
     				if (columnTable == null)
     				{
     					String sourceName = metadata.H(mainTable.GetValidName().ToLower()).sI(column.GetColumnName(), "SourceColumnName");
     					columnNames.Add(sourceName);
     				}
     				else if (AC.tx(columnTable.GetValidName(), mainTable.GetValidName()))
     				{
     					String sourceName = metadata.H(mainTable.GetValidName().ToLower()).sI(column.GetColumnName(), "SourceColumnName");
     					columnNames.Add(sourceName);
     				}
     			}
     		}
     		
     		MCx result = new MCx();
     		
     		// Names are joined with commas; result.c() being zero marks the first entry, which
     		// gets no leading comma.
     		MsR iterator = columnNames.w();
     		while (iterator.kA())
     		{
     			String name = (String)iterator.kG();
     			if(result.c() == 0)
     			{
     				result.kC(name);
     			}
     			else
     			{
     				result.kC(",").kC(name);
     			}
     		}
     		
        	return result.ToString();
		}	 	

	 	static public String U(SqlQueryStatement statement, Hzs<String, bH> metadata)
     	{
			MCx conditions = new MCx();
			
			// Top-level criteria are written un-nested with value conversion on; AppendFilter
			// switches nesting on for deeper levels.
			AppendCriteria(conditions, statement.GetCriteria(), metadata, statement.GetTable(), true, false);
     		     		
     		String template = 
     		  "        <a:Criteria xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" >\n" +
     		  "{0}" +
     		  "        </a:Criteria>\n";
     		  
     		return AC.kL(template, new String[] { conditions.ToString() });
     	}
     
		static public String N(SqlQueryStatement statement, Hzs<String, bH> metadata)
     	{
     		SqlTable mainTable = statement.GetTable();
     		
     		MCx result = new MCx();

     		bH tableInfo = metadata.H(mainTable.GetValidName().ToLower());
     		
     		// aliases pairs each select alias with its column name through d, so ORDER BY can name
     		// an alias. Example: SELECT name AS n ... ORDER BY n DESC uses name's source column
     		// followed by " desc".
     		Hzs<String, String> aliases = new Hzs<String, String>();
     		SqlCollection<SqlColumn> columns = statement.GetColumns();
     		for (int index = 0; index < columns.Size(); index++)
     		{
     			aliases.d(columns.Get(index).GetAlias(), columns.Get(index).GetColumnName());
     		}
     		
			SqlCollection<SqlOrderSpec> orderBy = statement.GetOrderBy();
			for (int index = 0; index < orderBy.Size(); index++)
			{
				SqlOrderSpec orderSpec = orderBy.Get(index);

				String columnName = orderSpec.GetResolvedColumnName();
				
				// When tableInfo.N is false for the name, it is retried through the alias map; if
				// it is no alias either, that order item is dropped.
				if (!tableInfo.N(columnName))
				{
					if(aliases.ContainsKey(columnName))
					{
						columnName = aliases.H(columnName);
					} else
					{
						continue;
					}
				}
				String sourceName = tableInfo.sI(columnName, "SourceColumnName");
				
				// Each item is a source name plus " asc" or " desc", comma-separated; any order
				// other than Asc becomes desc.
				if(result.c() > 0)
 				{
 					result.kC(",").kC(sourceName).kC((orderSpec.GetOrder().Equals(SortOrder.Asc)) ? " asc" : " desc");
 				}
 				else
 				{
 					result.kC(sourceName).kC((orderSpec.GetOrder().Equals(SortOrder.Asc)) ? " asc" : " desc");
 				}
			}
			
     		return result.ToString();
     	}
     	
     	static private String AppendCriteria(MCx builder, SqlExpression expression, Hzs<String, bH> metadata, SqlTable table, Boolean convertValues, Boolean nested)
     	{
			// Dispatch on node type: AND/OR conditions go through AppendFilter, NOT wraps one
			// comparison whose operator is negated, and a plain comparison is mapped directly; any
			// other node type appends nothing. Text is appended to builder in place, and its full
			// content is also returned.
			if (expression is SqlCondition)
		    {
				AppendFilter(builder, (SqlCondition)expression, table, metadata, convertValues);
			}
    		else if (expression is SqlConditionNot)
    		{
    			SqlConditionNot notCondition = (SqlConditionNot)expression;
				// The NOT operand is cast to SqlCriteria, so this branch expects a single negated
				// comparison.
				SqlCriteria criteria = (SqlCriteria)notCondition.GetCondition();
				
				String sqlOperator = criteria.GetOperatorAsString().ToUpper();
				String conditionOperator = "";
				// Each operator maps to its negation, for example NOT (qty >= 5) becomes LessThan
				// and NOT (x IS NULL) becomes NotNull; an unlisted operator leaves the operator
				// string empty.
				if(sqlOperator.Equals("="))
				{
					conditionOperator = "NotEqual";
				} else if(sqlOperator.Equals(">="))
				{
					conditionOperator = "LessThan";
				} else if(sqlOperator.Equals("<>") || sqlOperator.Equals("!="))
				{
					conditionOperator = "Equal";
				} else if(sqlOperator.Equals("<="))
				{
					conditionOperator = "GreaterThan";
				} else if(sqlOperator.Equals("<"))
				{
					conditionOperator = "GreaterEqual";
				} else if(sqlOperator.Equals(">"))
				{
					conditionOperator = "LessEqual";
				} else if(sqlOperator.Equals("LIKE"))
				{
					conditionOperator = "NotLike";
				} else if(sqlOperator.Equals("NOT LIKE"))
				{
					conditionOperator = "Like";
				} else if(sqlOperator.Equals("IS"))
				{
					conditionOperator = "NotNull";
				} else if(sqlOperator.Equals("IS NOT"))
				{
					conditionOperator = "Null";
				}
				
				String columnName = "";

				// The column may stand on either side; the left one is used, and the right one
				// only when AC.OJ holds for the left name.
				if(criteria.GetLeft() is SqlGeneralColumn)
				{
					columnName = ((SqlGeneralColumn)criteria.GetLeft()).GetColumnName();
				}

				if(AC.OJ(columnName) && criteria.GetRight() is SqlGeneralColumn)
				{
					columnName = ((SqlGeneralColumn)criteria.GetRight()).GetColumnName();
				}
				
        		bH tableInfo = metadata.H(table.GetValidName().ToLower());

				// When tableInfo.N is false for the column, this comparison is dropped and nothing
				// is appended.
				if (!tableInfo.N(columnName))
				{
					return "";
				}

				String value = "";
				// The value comes from the side opposite the column, and only from a
				// SqlValueExpression; anything else leaves it empty.
				Object valueSide = (criteria.GetLeft() is SqlGeneralColumn) ? criteria.GetRight() : criteria.GetLeft();
				if(valueSide is SqlValueExpression)
				{
					SqlValueExpression valueExpression = (SqlValueExpression)valueSide;
					
					value = valueExpression.Evaluate().GetValueAsString(null);
				}
				// With the column on the right, the comparison reads backwards, so the operator is
				// mirrored: 5 < qty is written as qty GreaterThan 5.
				if(!(criteria.GetLeft() is SqlGeneralColumn))
				{
					conditionOperator = MirrorOperator(conditionOperator);
				}
				
				String allowedValues = tableInfo.sI(columnName, "Values");
				String combineKey = tableInfo.sI(columnName, "ExtraCombineKey");
				String sourceName = tableInfo.sI(columnName, "sourcecolumnname");
				String dataType = tableInfo.sI(columnName, "datasourcedatatype");
				
				// For a column with an ExtraCombineKey entry, the value is split by AC.tz on
				// MLN.X; with exactly two parts, two conditions with the same operator are
				// written, the first on the source column with its own type and the second on the
				// combine-key column with extraCombineType. Any other part count writes nothing.
				if(!AC.OJ(combineKey))
				{    
				    String[] parts = AC.tz(value, MLN.X);
					if (parts.Length == 2)
					{
					    String firstValue = parts[0];
					    String firstType = tableInfo.sI(columnName, "datasourcedatatype");
						AppendConditionExpression(builder, sourceName, conditionOperator, firstValue, firstType, allowedValues, convertValues, nested);
						
                        String secondValue = parts[1];
						String secondName = tableInfo.sI(columnName, "extraCombineKey");
						String secondType = tableInfo.sI(columnName, "extraCombineType");
						AppendConditionExpression(builder, secondName, conditionOperator, secondValue, secondType, allowedValues, convertValues, nested);
				    }
				}
				else
				{
					AppendConditionExpression(builder, sourceName, conditionOperator, value, dataType, allowedValues, convertValues, nested);
				}
    		}
    		else if (expression is SqlCriteria)
    		{
    			SqlCriteria criteria = (SqlCriteria)expression;
    			
				String conditionOperator = "";			
				
				String sqlOperator = criteria.GetOperatorAsString().ToUpper();
				// Operators map one to one; CONTAINS is recognised only here and not under NOT,
				// and an unlisted operator leaves the string empty.
				if(sqlOperator.Equals("="))
				{
					conditionOperator = "Equal";
				} else if(sqlOperator.Equals(">="))
				{
					conditionOperator = "GreaterEqual";
				} else if(sqlOperator.Equals("<>") || sqlOperator.Equals("!="))
				{
					conditionOperator = "NotEqual";
				} else if(sqlOperator.Equals("<="))
				{
					conditionOperator = "LessEqual";
				} else if(sqlOperator.Equals("<"))
				{
					conditionOperator = "LessThan";
				} else if(sqlOperator.Equals(">"))
				{
					conditionOperator = "GreaterThan";
				} else if(sqlOperator.Equals("IS"))
				{
					conditionOperator = "Null";
				} else if(sqlOperator.Equals("IS NOT"))
				{
					conditionOperator = "NotNull";
				} else if(sqlOperator.Equals("CONTAINS"))
				{
					conditionOperator = "Contains";
				} else if(sqlOperator.Equals("LIKE"))
				{
					conditionOperator = "Like";
				} else if(sqlOperator.Equals("NOT LIKE"))
				{
					conditionOperator = "NotLike";
				}

				// Column choice, value extraction, mirroring and combine-key splitting follow the
				// same rules as the NOT branch.
				String columnName = "";

				if(criteria.GetLeft() is SqlGeneralColumn)
				{
					columnName = ((SqlGeneralColumn)criteria.GetLeft()).GetColumnName();
				}

				if(AC.OJ(columnName) && criteria.GetRight() is SqlGeneralColumn)
				{
					columnName = ((SqlGeneralColumn)criteria.GetRight()).GetColumnName();
				}

        		bH tableInfo = metadata.H(table.GetValidName().ToLower());

				if (!tableInfo.N(columnName))
				{
					return "";
				}

				String value = "";
				Object valueSide = (criteria.GetLeft() is SqlGeneralColumn) ? criteria.GetRight() : criteria.GetLeft();
				if(valueSide is SqlValueExpression)
				{
					SqlValueExpression valueExpression = (SqlValueExpression)valueSide;
					
					value = valueExpression.Evaluate().GetValueAsString(null);
				}
				if(!(criteria.GetLeft() is SqlGeneralColumn))
				{
					conditionOperator = MirrorOperator(conditionOperator);
				}
				
				String allowedValues = tableInfo.sI(columnName, "Values");
				String combineKey = tableInfo.sI(columnName, "ExtraCombineKey");
				String sourceName = tableInfo.sI(columnName, "sourcecolumnname");
				String dataType = tableInfo.sI(columnName, "datasourcedatatype");

				if(!AC.OJ(combineKey))
				{    
				    String[] parts = AC.tz(value, MLN.X);
					if (parts.Length == 2)
					{
					    String firstValue = parts[0];
					    String firstType = tableInfo.sI(columnName, "datasourcedatatype");
						AppendConditionExpression(builder, sourceName, conditionOperator, firstValue, firstType, allowedValues, convertValues, nested);
						
                        String secondValue = parts[1];
						String secondName = tableInfo.sI(columnName, "extraCombineKey");
						String secondType = tableInfo.sI(columnName, "extraCombineType");
						AppendConditionExpression(builder, secondName, conditionOperator, secondValue, secondType, allowedValues, convertValues, nested);
				    }
				}
				else
				{
					AppendConditionExpression(builder, sourceName, conditionOperator, value, dataType, allowedValues, convertValues, nested);
				}
    		}
        	return builder.ToString();
    	}
     
    	static private void AppendConditionExpression(MCx builder, String attributeName, String conditionOperator, String value, String dataType, String allowedValues, Boolean convertValue, Boolean nested)
    	{
    	    // With conversion on, a statuscode type throws the exception IMv.H returns and stops
    	    // the whole request; other values are rewritten by MLN.w from the column's type and
    	    // allowed values.
    	    if (convertValue)
    	    {
    	        if (AC.tx(dataType, "statuscode"))
    	        {
    	            throw IMv.H("CoreException",
    	                "Specifying the StatusCode field in the WHERE clause is not supported.");
    	        }

    	        value = MLN.w(attributeName, dataType, value, allowedValues, null);
    	    }

    	    // typeInfo holds attribute name, XML type name, type namespace and value, filling {0},
    	    // {2}, {3} and {4}; the operator fills {1}.
    	    String[] typeInfo = GetTypeInfo(attributeName, dataType, value);
     		
     		// A nested condition gets its own FilterExpression wrapper so it can sit inside the
     		// enclosing Filters element.
     		String template = nested ? 
     		  "            <b:FilterExpression>\n" +
     		  "              <a:Conditions>\n" +
     		  "                <a:ConditionExpression>\n" +
     		  "                  <a:AttributeName>{0}</a:AttributeName>\n" +
     		  "                  <a:Operator>{1}</a:Operator>\n" +
     		  "                  <a:Values xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">\n" +
     		  "                    <b:anyType i:type=\"c:{2}\" xmlns:c=\"{3}\">{4}</b:anyType>\n" +
     		  "                  </a:Values>\n" +
     		  "                </a:ConditionExpression>\n" +
     		  "              </a:Conditions>\n" +
     		  "            </b:FilterExpression>\n"
     		:
     		  "            <a:Conditions>\n" +
     		  "              <a:ConditionExpression>\n" +
     		  "                <a:AttributeName>{0}</a:AttributeName>\n" +
     		  "                <a:Operator>{1}</a:Operator>\n" +
     		  "                <a:Values xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">\n" +
     		  "                  <b:anyType i:type=\"c:{2}\" xmlns:c=\"{3}\">{4}</b:anyType>\n" +
     		  "                </a:Values>\n" +
     		  "              </a:ConditionExpression>\n" +
     		  "            </a:Conditions>\n";
     		
     		// SecurityElement.Escape turns characters such as < and & into entities inside the
     		// element.
     		String condition = AC.kL(template, new String[] { typeInfo[0], conditionOperator, typeInfo[1], typeInfo[2], SecurityElement.Escape(typeInfo[3]) });
     		
     		builder.kC(condition);
    	}
    
    	static private void AppendFilterOperator(MCx builder, SqlLogicalOperator logicalOperator)
     	{
     		// Only And and Or write a FilterOperator element; any other logical operator writes
     		// nothing.
     		if(logicalOperator.Equals(SqlLogicalOperator.And))
     		{
     			builder.kC("          <b:FilterOperator>And</b:FilterOperator>\n");
     		}
     		else if(logicalOperator.Equals(SqlLogicalOperator.Or))
     		{
     			builder.kC("          <b:FilterOperator>Or</b:FilterOperator>\n");
     		}
     	}
     	
     	static private void AppendFilter(MCx builder, SqlCondition condition, SqlTable table, Hzs<String, bH> metadata, Boolean convertValues)
     	{
     		// The operator element comes before the Filters element, and both operands are written
     		// nested inside it, left first. Example: a = 1 AND (b = 2 OR c = 3) gives And, then
     		// a's condition, then an Or filter holding b and c.
     		AppendFilterOperator(builder, condition.GetLogicOp());
     		builder.kC("          <b:Filters>\n");
     		AppendCriteria(builder, condition.GetLeft(), metadata, table, convertValues, true);
     		AppendCriteria(builder, condition.GetRight(), metadata, table, convertValues, true);
     		builder.kC("          </b:Filters>\n");
     	}

     	/// <summary>
     	/// Returns the operator that holds when the two sides of a comparison are swapped.
     	/// </summary>
     	static private String MirrorOperator(String conditionOperator)
     	{
     		// Only the four ordering operators change; Equal, NotEqual, Like and any other value
     		// come back as given.
     		if(conditionOperator.Equals("GreaterThan"))
     		{
     			return "LessThan";
     		} else if(conditionOperator.Equals("LessThan"))
     		{
     			return "GreaterThan";
     		} else if(conditionOperator.Equals("GreaterEqual"))
     		{
     			return "LessEqual";
     		} else if(conditionOperator.Equals("LessEqual"))
     		{
     			return "GreaterEqual";
     		}
     		return conditionOperator;
     	}

     	static private String[] GetTypeInfo(String attributeName, String dataType, String value)
     	{
     		// Lowercased, so matching the data type ignores case.
     		String typeName = dataType.ToLower();
     		
     		String typeNamespace = "";
     		String typedValue = value;
     		String name = attributeName;
     		
     		// Example: bigint becomes long and money becomes decimal in the XML Schema namespace,
     		// while lookup becomes guid in the serialization namespace; string keeps its name.
     		if(typeName.Equals("bigint"))
     		{
     			typeName = "long";
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("boolean"))
     		{
     			// Boolean text is lowercased, so True is sent as true.
     			typedValue = typedValue.ToLower();
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("calendarrules"))
     		{
     			// calendarrules, entityname, managedproperty, partylist and virtual keep an empty
     			// namespace like any unlisted type, and the check below throws the
     			// unsupported-type exception when AC.OJ holds for that namespace.
     			typeNamespace = "";
     		} else if(typeName.Equals("datetime"))
     		{
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     			typeName = "dateTime";
     		} else if(typeName.Equals("decimal"))
     		{
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("double"))
     		{
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("entityname"))
     		{
     			typeNamespace = "";
     		} else if(typeName.Equals("integer"))
     		{
     			typeName = "int";
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("lookup") || typeName.Equals("owner") || typeName.Equals("customer"))
     		{
     			typeName = "guid";
     			typeNamespace = "http://schemas.microsoft.com/2003/10/Serialization/";
     		} else if(typeName.Equals("managedproperty"))
     		{
     			typeNamespace = "";
     		} else if(typeName.Equals("memo"))
     		{
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     			typeName = "string";
     		} else if(typeName.Equals("money"))
     		{
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     			typeName = "decimal";
     		} else if(typeName.Equals("partylist"))
     		{
     			typeNamespace = "";
     		} else if(typeName.Equals("picklist"))
     		{
     			typeName = "int";
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("state"))
     		{
     			typeName = "int";
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("status"))
     		{
     			typeName = "int";
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("string"))
     		{
     			typeNamespace = "http://www.w3.org/2001/XMLSchema";
     		} else if(typeName.Equals("guid") || typeName.Equals("uniqueidentifier"))
     		{
     			typeName = "guid";
     			typeNamespace = "http://schemas.microsoft.com/2003/10/Serialization/";
     		} else if(typeName.Equals("virtual"))
     		{
     			typeNamespace = "";
     		}
     		
     		if(AC.OJ(typeNamespace))
     		{
     			throw IMv.H("QueryItemImplException",
     			    "The data type {0} is not currently supported.", dataType);
     		}
     		
     		// The order is fixed because AppendConditionExpression reads these entries by index.
     		return new String[]{name, typeName, typeNamespace, typedValue};
     	}
	}
}
