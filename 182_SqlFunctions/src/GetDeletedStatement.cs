/*
 * Parses a GETDELETED statement (FROM, a table name and an optional WHERE condition) and renders
 * it back with the same keyword. The table name is peeked and checked before it is consumed. As a
 * result, WHERE directly after FROM is reported as a missing table name instead of being taken as
 * one.
 */
using System;

namespace SqlFunctions
{
	internal class GetDeletedStatement : ResolveContext
	{
		public GetDeletedStatement()
		{
		}

		public GetDeletedStatement(SqlTokenizer tokenizer)
		{
			tokenizer.ExpectKeyword("FROM");
			this.ParseTableName(tokenizer);
			this.ParseWhere(tokenizer);
		}

		private void ParseWhere(SqlTokenizer tokenizer)
		{
			SqlToken token = tokenizer.PeekToken();
			// Any token after the name must be WHERE. The condition returned by base.T is stored
			// in adb, and ToSql writes it through AppendSql.
			if (!token.IsEmpty())
			{
				tokenizer.ExpectKeyword("WHERE");
				this.adb = base.T(tokenizer);
			}
		}

		private void ParseTableName(SqlTokenizer tokenizer)
		{
			SqlToken token = tokenizer.PeekToken();
			if (token.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected table name but statement ended prematurely.", new object[0]));
			}
			if (token.Equals("WHERE"))
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected table name before WHERE keyword.", new object[0]));
			}
			this.acz = token;
			this.ada = token.Text;
			tokenizer.NextToken();
		}

		/// <summary>
		/// The clone carries the table name and condition of this statement.
		/// </summary>
		protected internal override ResolveContext Clone()
		{
			GetDeletedStatement result = new GetDeletedStatement();
			result.acz = this.acz;
			result.ada = this.ada;
			// The condition object itself is shared with the copy, not cloned.
			result.adb = this.adb;
			return result;
		}

		public override string ToSql(NameQuoter quoter)
		{
			TextBuilder builder = new TextBuilder();
			builder.JY("GETDELETED FROM ").JY(quoter.QuoteName(this.ada));
			if (this.adb != null)
			{
				builder.JY(" WHERE ");
				this.adb.AppendSql(builder, quoter);
			}
			string result = builder.ToString();
			return result;
		}
	}
}
