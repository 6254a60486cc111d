/*
 * Supplies the query parts that EvdezaUrlBuilder appends to a request. GetKeyValue keeps the query
 * context and routes five added keys to builders: Criteria gives a parenthesized condition string,
 * Filter the column list, Operation the web method name and Index the offset/limit range. Every
 * other key goes to the base class. The where-clause flags are set while criteria are built and
 * read by GetOperationName, so one instance carries state across calls.
 */
using System;
using MelmeTro;
	
	namespace RssFormatters {
		/****************************************************************************
		*	Evdeza query builder
		*
		*	Translates the parsed query into the parts of a Evdeza request:
		*	
		*		-Evdeza Table Column Selection
		*		-Evdeza Table Where
		*		-Evdeza Operation and Index range
		*****************************************************************************/
		internal class EvdezaQueryBuilder : QueryKeyResolver {
			
			/// <summary>
			/// Key names appended to the base class's list; GetKeyValue compares requested names
			/// against them.
			/// </summary>
			public static string Criteria = "Criteria";
			public static string Filter = "Filter";
			public static string Operation = "Operation";
			public static string Index = "Index";
			public static string RequestXml = "RequestXML";
			
			private bool hasWhere = false;
			private bool criteriaParsed = false;
			private bool idWhere = false;
			
			private String selectColumns = null;
			private QueryContext ctx;

		public override ItemList<String> GetSupportedKeys ()	{
			ItemList<String> parentPropertiesList=base.GetSupportedKeys();
			parentPropertiesList.Add(Criteria);
	        parentPropertiesList.Add(Filter);
	        parentPropertiesList.Add(Operation);
	        parentPropertiesList.Add(Index);
	        parentPropertiesList.Add(RequestXml);
	        return parentPropertiesList;
	    }

		 public override String GetKeyValue (String propName, QueryContext ctx) {
			// Stored for the builders, which read this field rather than a parameter.
			this.ctx=ctx; 
			
			if (StringHelper.vG(propName, Criteria)) {
	            return BuildCriteria ();
	        } else if (StringHelper.vG(propName, Filter)) {
				return BuildFilter ();
			} else if (StringHelper.vG(propName, Operation)) {
	   	   		return GetOperationName ();
	   	   	} else if (StringHelper.vG(propName, Index)) {
				return BuildIndex ();
			} else if (StringHelper.vG(propName, RequestXml)) {
				return BuildRequestXml ();
			} else {
				return base.GetKeyValue(propName, ctx);
			}
		}
		
	    private String BuildIndex() {
			TextBuilder limitString=new TextBuilder();
	        // Offset 20 and Limit 50 give "&fromIndex=20&toIndex=50". Each part is left out when
	        // its value is empty, so with neither set the result is empty.
	        String offset=base.GetKeyValue ("Offset", ctx);
	        if (!FormatterHelpers.Ve(offset)) {    
				limitString.vf("&fromIndex="+offset);
			}
			
	        String limit=base.GetKeyValue ("Limit", ctx);
	        if (!FormatterHelpers.Ve(limit)) {   
				limitString.vf("&toIndex="+limit);
			}
	        return limitString.ToString();
		} 
		
		private String BuildRequestXml() {
			return "";
		}
		
		private String GetOperationName() {

			// The branch follows the statement's leading keyword. For SELECT, criteria are built
			// first if needed, because idWhere and hasWhere are only set there. A key-column
			// comparison takes priority: getRecordsById, then searchRecords, then getRecords.
			String requestType = ctx.J.X();
				
			if (requestType.StartsWith("SELECT")) {
				if (!criteriaParsed) {
					BuildCriteria();
				}
				if (idWhere) {
					return "getRecordsById";
				} else if (hasWhere) {
					return "searchRecords";
				} else {
					return "getRecords";
				}
	   		} else if (requestType.StartsWith("INSERT")) {
	   			return "insertRecords";
	   		} else if (requestType.StartsWith("UPDATE")) {
	   			return "updateRecords";
	   		} else if (requestType.StartsWith("DELETE")) {
	   			return "deleteRecords";
	   		} else {
				throw new MelmeTro.RSBException("GetOperation", "The query was not understood.");
			}
		}
			
		private String BuildFilter() {
			// Cached after the first build, so later calls on the same instance return the same
			// string.
			if (!FormatterHelpers.Ve(selectColumns)) {
				return selectColumns;
			}
			
			//get the first selected column
			String selectCol=ctx.J.j().s.R(0).G;
			// A first column of "*" means no column list, and null is returned.
			if (selectCol.Equals("*")) {
				return null;
			}
			
			TextBuilder selectStr=new TextBuilder();
			String table=ctx.q.R(0).GetAttr("tableName");
			selectStr.vf("&selectColumns="+table+"(");
			
			// Every column except the last is followed by a comma. Columns First_Name and Email on
			// table Leads give "&selectColumns=Leads(" then both names, with underscores turned to
			// spaces and each passed through FormatterHelpers.VL, joined by "," and closed by ")".
			int numCol = ctx.J.j().s.R();
			//parse out the returned column names
			for (int i=0; i<numCol-1; i++) {
				ColumnItem tbl = ctx.J.j().s.R(i);
				String colName = (tbl.G).Replace("_", " ");
				selectStr.vf(FormatterHelpers.VL(colName));
				selectStr.vf(",");
			}
			
			ColumnItem tbl2 = ctx.J.j().s.R(numCol-1);
			String colName2 = (tbl2.G).Replace("_", " ");
			selectStr.vf(FormatterHelpers.VL(colName2));
			selectStr.vf(")");
			selectColumns=selectStr.ToString();
			return selectColumns;
		}
		
		private String BuildCriteria() {
			TextBuilder WhereString=new TextBuilder();
			// Only a present condition tree sets hasWhere. criteriaParsed is set either way, so
			// GetOperationName does not rebuild the criteria.
			if (ctx.J!=null && ctx.J.j()!=null && ctx.J.j().t!=null) {
				hasWhere=true;
				WhereString.vf("(");
				AppendCondition(ctx.J.j().t, WhereString);
				WhereString.vf(")");
			}
			criteriaParsed = true;
	        String criteriaString = FormatterHelpers.VL(WhereString.ToString());
	        return criteriaString;
		}

		private void AppendCondition(CriteriaNode tsNode, TextBuilder WhereString) {
			// A composite node is written as its left side, its joining text and its right side,
			// recursing down to single comparisons.
			if (tsNode is CompositeCriteria) {
				AppendCondition(((CompositeCriteria) tsNode).f, WhereString);
				WhereString.vf(((CompositeCriteria) tsNode).I);
				AppendCondition(((CompositeCriteria) tsNode).aes, WhereString);
				return;
			}
			WhereString.vf("(");
			ComparisonCriteria expr = (ComparisonCriteria)tsNode;
			String left = expr.aeu.t;
			String comparator = expr.w;
			String right = expr.aev.t;
			
			// A left side ending in "id" (compared lowercased) that names a column whose iskey is
			// "true" marks the query as a lookup by ID.
			if ((left.ToLower()).EndsWith("id")) {
				ItemList<MelmeTro.RSBItem> columns=this.ctx.q;
				foreach (MelmeTro.RSBItem column in columns) {
					if (column.GetAttr("columnname").ToLower().Equals(left.ToLower()) && (column.GetAttr("iskey")).ToLower().Equals("true")) {
						idWhere=true;
					}
				}
			}
			
	        // For example, Last_Name = Smith is written as "(Last Name:Smith)".
	        WhereString.vf(left.Replace('_', ' '));
	        // Equality is written with the ":" separator; other comparators are written as they
	        // are.
	        if (StringHelper.vG(comparator, "=")) {
	            WhereString.vf(":");
	        } else {
	            WhereString.vf(comparator);
	        }
	        WhereString.vf(right);
	        WhereString.vf(")");
	    }
	}
}
