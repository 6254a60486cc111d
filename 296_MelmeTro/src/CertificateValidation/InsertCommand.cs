using System;
using System.Data.Common;
using System.Text;

namespace CertificateValidation {
	internal class ExpressionList : SqlToken {
		/// <summary>
		/// Items are kept in insertion order and rendered in that order.
		/// </summary>
		private AttributeList<SqlToken> items = new AttributeList<SqlToken>();
		public ExpressionList() : base("", TokenType2.LabeledValue) { }
		public void Add(SqlToken value) { items.Add(value); }
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			for (int rIx = 0; rIx < items.R(); rIx++)
			{
				SqlToken next = items.Uf(rIx);
				if (rIx > 0)
				{
					sb.Append(",");
				}
				// Quoted items are wrapped in single quotes with their text as stored, e.g.
				// (1,'a',x).
				if (next.Quoted)
				{
					sb.Append("'").Append(next.Text).Append("'");
				}
				else
				{
					sb.Append(next.Text);
				}
			}
			sb.Append(")");
			return sb.ToString();
		}
	}

	/// <summary>
	/// Represents an "UPDATE" SQL statement.
	/// </summary>
	public class UpdateStatement : Statement {
		/// <summary>
		/// Creates a new instance of the UpdateCommand class.
		/// </summary>
		public UpdateStatement() {	}

		public UpdateStatement(SqlTokenizer pr)
		{
			ParseTable(pr);

			// UPDATE with a SELECT?
			SqlToken tv = pr.PeekToken();
			// A "(" straight after the table name selects the UPDATE-SELECT form.
			if (tv.Equals("("))
			{
				// Get rid of this
				pr.NextToken();

				// ((SELECT abc FROM table2 WHERE b=1))
				q(pr, ")");

				// Get the SELECT command
				pr.ExpectKeyword("SELECT");

				// Eat the rest
				this.subSelect = new SelectClause(pr);
				// Target columns and selected columns pair up by position, so their counts must
				// match.
				if (this.ahe.R() != subSelect.ahe.R())
				{
					throw pr.CreateError("SQL column count does not match.");
				}
				for (int rIx = 0; rIx < ahe.R(); rIx++)
				{
					if (base.ahe.Uf(rIx).U.Equals("*") || subSelect.ahe.Uf(rIx).U.Equals("*"))
					{
						throw (new Exception("Column name '*' cannot be used for UPDATE-SELECT query."));
					}
					// Each selected item takes the name of its target column by position.
					subSelect.ahe.Uf(rIx).H = base.ahe.Uf(rIx).U;
				}
			}
			else
			{
				// The normal way, via SET field=value SET field2=value2
				this.ParseSetClause(pr);
				// Only the SET form continues on to parse the WHERE part.
				C(pr, true);
				base.t(pr);
			}
		}

		/// <summary>
		/// Overriden from base, this method returns a new, empty statement of this type.
		/// </summary>
		/// <returns>A new UPDATE statement.</returns>
		protected internal override Statement CreateNew() {
			Statement df = new UpdateStatement();
			return df;
		}

		public override string Format(SqlDialect cf)
		{
			StringBuilder result = new StringBuilder();
			result.Append("UPDATE ").Append(cf.f(ahg)).Append(" ");
			// The subselect form writes "(col,...) SELECT ..." instead of a SET list.
			if (this.subSelect != null)
			{
				result.Append("(");
				for (int i = 0; i < ahe.R(); i++)
				{
					if (i > 0)
					{
						result.Append(",");
					}
					result.Append(cf.f(ahe.Uf(i).U));
				}
				result.Append(") ").Append(subSelect.Format(cf));
			}
			else {
				result.Append(" SET ");
				for (int j = 0; j < ahe.R(); j++)
				{
					if (j > 0)
					{
						result.Append(", ");
					}
					result.Append(cf.f(ahe.Uf(j).U)).Append(" = ");
					// Parameters go through FormatText to get the dialect prefix. Values go
					// through FormatToken to be quoted or escaped.
					if (ahe.Uf(j).ahy.IsParameter())
					{
						result.Append(ahe.Uf(j).ahy.FormatText(cf));
					}
					else {
						result.Append(SqlTokenizer.FormatToken(ahe.Uf(j).ahy, cf));
					}
				}
				// WHERE is written only when a condition was parsed.
				if (this.ahh != null)
				{
					result.Append(" WHERE ");
					this.l(result, cf);
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Parses the table name from the UPDATE statement.
		/// </summary>
		/// <param name="parser">The parser that contains the statement content.</param>
		public void ParseTable(SqlTokenizer parser)
		{
			// First value is the table name
			SqlToken ptabletoken = parser.NextToken();
			// Any token, including an operator, is accepted as the table name; only the end of
			// text is rejected.
			if (ptabletoken.IsEmpty())
			{
				throw parser.CreateError("Expected table name but statement ended prematurely.");
			}
			this.ahf = ptabletoken;
			this.ahg = ptabletoken.Text;
		}

		/// <summary>
		/// Parses the columns names and values to use for the update.
		/// </summary>
		/// <param name="parser">The parser that contains the statement content.</param>
		public void ParseSetClause(SqlTokenizer parser)
		{
			// Make sure we have the word "SET"
			parser.ExpectKeyword("SET");
			// Read in each name/value pair until the end.
			while (true)
			{
				// Check for a column name
				SqlToken columnName = parser.NextToken();
				// All three tokens are read before the check, so "SET a =" fails here rather than
				// mid-read.
				SqlToken equalSign = parser.NextToken();
				SqlToken columnValue = parser.NextToken();

				if (columnName.IsEmpty() || equalSign.IsEmpty() || columnValue.IsEmpty())
				{
					throw parser.CreateError("Expected column=value expression but statement ended prematurely.");
				}

				// Each "?" becomes "@0", "@1" and so on, in order of appearance. FormatText later
				// renders these with the dialect prefix.
				if (columnValue.Equals(SqlToken.Placeholder))
				{
					columnValue = new SqlToken("@" + ahp++, TokenType2.Empty);
				}

				ahe.Add(new ColumnAssignment(columnName.Text, "", columnValue));

				// Expecting the "WHERE" keyword
				SqlToken res = parser.PeekToken();
				// WHERE is peeked, not read, so the WHERE parse that follows still finds it.
				if (res.IsEmpty() || res.Equals("WHERE"))
				{
					break;
				}
				else if (!res.Equals(","))
				{
					throw parser.CreateError("Expected ',' but found: " + res);
				}
				// Only a comma lets the loop read another pair.
				parser.NextToken(); // Blow away the comma
			}

		}

		/// <summary>
		/// This object is used when an UPDATE-SELECT statement is being parsed instead of the
		/// FIELD=VALUE, FIELD2=VALUE2 statement.
		/// </summary>
		public SelectClause GetSubSelect()
		{
			return subSelect;
		}

		private SelectClause subSelect;
	}
}
