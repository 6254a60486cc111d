/*
 * Wraps another data access object and, before passing a GETDELETED query on, may add
 * creation-date conditions derived from a last-modified criterion. ExecuteQuery reads the parsed
 * statement and asks FindDateCriteria for a lower bound on LastModifiedDate or LastModified. When
 * the query has no CreatedDate or DateCreated bound of its own, it parses a small SELECT, takes
 * its WHERE criteria and adds them to the GETDELETED clause. The query is changed in place and is
 * then always handed to the base ExecuteQuery.
 */
using System.Data;
using System.Security.Cryptography.X509Certificates;
using EvdeFen.Sql;

namespace App.Reporting.Requests
{
	// Derived class decorator for the underlying DataAccess class
	internal class DeletedRecordDataAccess : ProxyIDataAccess
	{
		// Derived constructor
		// <param name="conn">The connection implementation to use when retrieving data</param>
		// <param name="da">The data access implementation to use when retrieving data</param>
		public DeletedRecordDataAccess(IDataConnection conn, IDataAccess da) : base(conn, da)
		{
		}
		 
		// <param name="stmt">The statement to execute.</param>
		// <param name="parameters">The parameter values to use.</param> 
		// <param name="batchSize">The number of rows that should be retrieved at a time.</param>
		// <returns>An IResultSet instance containing the query results.</returns>
		public override IResultSet ExecuteQuery(IDataStatement stmt, QueryParameterCollection parameters, int batchSize)
		{
			SQLQuery query = stmt.GetQuery();
			// Only GETDELETED statements are rewritten, and not when TextUtil.yp matches the
			// connection's schema property against the literal SuiteQL.
			if (query.GetQuery().GetStatementType() == StatementType.GETDELETED && !TextUtil.yp("SuiteQL", this._connObj.GetConnectionProperty("schema")))
			{
				string[] modified = DeletedRecordDataAccess.FindDateCriteria(query.GetQuery().GetGetDeleted().GetCriteria(), "LastModifiedDate");
				// LastModifiedDate is tried first and LastModified is the fallback, so a query
				// that names both uses the first.
				if (modified == null)
				{
					modified = DeletedRecordDataAccess.FindDateCriteria(query.GetQuery().GetGetDeleted().GetCriteria(), "LastModified");
				}
				if (modified != null)
				{
					string[] created = DeletedRecordDataAccess.FindDateCriteria(query.GetQuery().GetGetDeleted().GetCriteria(), "CreatedDate");
					string[] dateCreated = DeletedRecordDataAccess.FindDateCriteria(query.GetQuery().GetGetDeleted().GetCriteria(), "DateCreated");
					// checkCreated starts from TextUtil.yx over the k connection property, with
					// true as the fallback. When that gives false, the table's other:listname
					// extra info can still turn it on.
					bool checkCreated = TextUtil.yx(this._connObj.GetConnectionProperty(ConnectionKeys.k), true);
					if (!checkCreated)
					{
						TableInfo table = AttributeFormatter.c(this._connObj, stmt.GetQuery().GetQuery().GetGetDeleted().GetTableName(), true);
						if (!TextUtil.yn(table.GetExtraInfo("other:listname")))
						{
							checkCreated = true;
						}
					}
					// Conditions are added only when neither creation column is already bounded,
					// so a query with its own CreatedDate or DateCreated criterion is left as it
					// is.
					if (created == null && dateCreated == null && checkCreated)
					{
						// Single quotes are doubled so the value stays one SQL string literal, and
						// a null value becomes an empty literal.
						string value = (modified[1] ?? "").Replace("'", "''");
						// A strict bound becomes an inclusive one: LastModifiedDate > v adds
						// CreatedDate <= v AND DateCreated <= v, while >= v adds the strict <
						// form. Only the WHERE criteria of this parsed SELECT are used.
						SqlParser parser = SqlParser.Parse("Select * FROM invoice WHERE CreatedDate " + (modified[0].Equals(">") ? "<=" : "<") + " '" + value + "' AND DateCreated " + (modified[0].Equals(">") ? "<=" : "<") + " '" + value + "'");
						query.GetQuery().GetGetDeleted().AddCondition(parser.GetSelect().GetCriteria());
					}
				}
			}

			IResultSet results = base.ExecuteQuery(stmt, parameters, batchSize);
			return results;
		}

		/// <summary>
		/// Searches an expression tree for a lower bound on columnName, compared through
		/// TextUtil.yp, and returns {operator, value} with &gt; or &gt;=, or null when none is
		/// found. Only AND nodes are descended, left side first, so a bound under OR or NOT is not
		/// found. A reversed comparison is normalised: 'v' &lt; LastModified returns {"&gt;", "v"}.
		/// </summary>
		public static string[] FindDateCriteria(SqlExpression expression, string columnName)
		{
			string[] result = null;

			if (expression == null)
			{
				return result;
			}

			if (expression is SqlCondition)
			{
				SqlCondition condition = ((SqlCondition)expression);
				if (condition.GetLogicOp() == SqlLogicalOperator.And)
				{
					result = DeletedRecordDataAccess.FindDateCriteria(condition.GetLeft(), columnName);
					if (result == null)
					{
						result = DeletedRecordDataAccess.FindDateCriteria(condition.GetRight(), columnName);
					}
				}
			}
			else if (expression is SqlCriteria)
			{
				SqlCriteria criteria = ((SqlCriteria)expression);
				if ((criteria.GetOperator() == ComparisonType.BIGGER || criteria.GetOperator() == ComparisonType.BIGGER_EQUAL) && (criteria.GetLeft() is SqlGeneralColumn && TextUtil.yp(((SqlGeneralColumn)criteria.GetLeft()).GetColumnName(), columnName)) && (criteria.GetRight() is SqlValueExpression))
				{
					// Column name on left
					result = new string[] {
						((criteria.GetOperator() == ComparisonType.BIGGER) ? ">" : ">="),
						((SqlValueExpression)criteria.GetRight()).Evaluate().GetValueAsString(null)
					};
				}
				else if ((criteria.GetOperator() == ComparisonType.SMALLER || criteria.GetOperator() == ComparisonType.SMALLER_EQUAL) && (criteria.GetRight() is SqlGeneralColumn && TextUtil.yp(((SqlGeneralColumn)criteria.GetRight()).GetColumnName(), columnName)) && (criteria.GetLeft() is SqlValueExpression))
				{
					// Column name on right
					result = new string[] {
						((criteria.GetOperator() == ComparisonType.SMALLER) ? ">" : ">="),
						((SqlValueExpression)criteria.GetLeft()).Evaluate().GetValueAsString(null)
					};
				}
			}

			return result;
		}
	}
}
