/*
 * Parses DROP TABLE with an optional IF EXISTS into a flag and a table name, and renders them back
 * as SQL; Clone copies the flag, the name text and the name token.
 */
using System;

namespace SqlFunctions
{
	internal class DropTableStatement : ResolveContext
	{
		public bool IfExists = false;

		public DropTableStatement()
		{
		}

		public DropTableStatement(SqlTokenizer tokenizer)
		{
			tokenizer.ExpectKeyword("TABLE");
			this.ParseTableName(tokenizer);
		}

		private void ParseTableName(SqlTokenizer tokenizer)
		{
			SqlToken token = tokenizer.NextToken();
			// IF must be followed directly by EXISTS. For example, 'IF EXISTS t' sets IfExists and
			// takes 't' as the name.
			if (token.Equals("IF"))
			{
				tokenizer.ExpectKeyword("EXISTS");
				this.IfExists = true;
				token = tokenizer.NextToken();
			}
			if (token.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected table name but statement ended prematurely.", new object[0]));
			}
			this.ada = token.Text;
			this.acz = token;
		}

		protected internal override ResolveContext Clone()
		{
			DropTableStatement copy = new DropTableStatement();
			copy.IfExists = this.IfExists;
			copy.ada = this.ada;
			// The token reference is shared with the copy.
			copy.acz = this.acz;
			ResolveContext result = copy;
			return result;
		}

		public override string ToSql(NameQuoter quoter)
		{
			TextBuilder builder = new TextBuilder();
			builder.JY("DROP TABLE ");
			if (this.IfExists)
			{
				builder.JY(" IF EXISTS ");
			}
			builder.JY(quoter.QuoteName(this.ada));
			string result = builder.ToString();
			return result;
		}
	}
}
