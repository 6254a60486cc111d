/*
 * Parses a DELETE statement from its FROM keyword on, with either a WHERE EXISTS subquery or
 * whatever the base-class parsers H and u read, and renders it as DELETE FROM SQL. The constructor
 * looks ahead for WHERE EXISTS. If that lookahead fails, it rewinds the tokenizer to the saved
 * position so the base-class parsers see the tokens after the table name again.
 */
using System;

namespace SqlFunctions
{
	internal class DeleteStatement : ResolveContext
	{
		private SelectQuery subquery;

		public DeleteStatement()
		{
		}

		public DeleteStatement(SqlTokenizer tokenizer)
		{
			this.ReadFromClause(tokenizer);
			int position = tokenizer.GetPosition();
			// The && short-circuits, so a first token other than WHERE consumes only one token;
			// SetPosition below restores the position in every failing case.
			bool isExists = tokenizer.NextToken().Equals("WHERE") && tokenizer.NextToken().Equals("EXISTS");
			if (isExists)
			{
				tokenizer.ExpectKeyword("SELECT");
				// Only SELECT is consumed before SelectQuery reads the rest of the statement.
				this.subquery = new SelectQuery(tokenizer);
			}
			else
			{
				tokenizer.SetPosition(position);
				this.H(tokenizer, true);
				this.u(tokenizer);
			}
		}

		protected internal override ResolveContext Clone()
		{
			ResolveContext result = new DeleteStatement();
			return result;
		}

		public override string ToSql(NameQuoter quoter)
		{
			TextBuilder builder = new TextBuilder();
			builder.JY("DELETE FROM ").JY(quoter.QuoteName(this.ada));
			if (this.subquery != null)
			{
				// When a subquery was parsed, adb is not consulted.
				builder.JY(" WHERE EXISTS ").JY(this.subquery.BuildSql(quoter));
			}
			else if (this.adb != null)
			{
				builder.JY(" WHERE ");
				this.Q(builder, quoter);
			}
			string result = builder.ToString();
			return result;
		}

		public void ReadFromClause(SqlTokenizer tokenizer)
		{
			tokenizer.ExpectKeyword("FROM");
			SqlToken token = tokenizer.NextToken();
			if (token.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected table name but statement ended prematurely.", new object[0]));
			}
			this.acz = token;
			this.ada = token.Text;
		}

		public SelectQuery GetSubquery()
		{
			SelectQuery result = this.subquery;
			return result;
		}
	}
}
