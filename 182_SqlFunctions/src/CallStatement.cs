/*
 * Parses the body of a CALL statement and renders it back as a brace-wrapped CALL. The body is a
 * procedure name followed by an optional parenthesized list of '?' placeholders. The constructor
 * reads the name first. Only if the next token is '(' does it consume that token and parse the
 * list. Each placeholder is stored in acy as an argument with a generated '@' name, so ToSql needs
 * only acy.Jn() to emit one '?' per argument.
 */
using System;

namespace SqlFunctions
{
	internal class CallStatement : ResolveContext
	{
		public CallStatement()
		{
		}

		public CallStatement(SqlTokenizer tokenizer)
		{
			this.ParseProcedureName(tokenizer);
			SqlToken token = tokenizer.PeekToken();
			bool hasParameters = token.Equals("(");
			if (hasParameters)
			{
				tokenizer.NextToken();
				this.ParseParameters(tokenizer);
			}
		}

		private void ParseProcedureName(SqlTokenizer tokenizer)
		{
			SqlToken token = tokenizer.NextToken();
			if (token.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected stored procedure name but statement ended prematurely.", new object[0]));
			}
			this.acz = token;
			this.ada = token.Text;
		}

		private void ParseParameters(SqlTokenizer tokenizer)
		{
			// An immediate ')' means an empty list. It is consumed and the loop is skipped, but
			// the end-of-statement check below still runs.
			bool noArguments = tokenizer.PeekToken().Equals(")");
			if (noArguments)
			{
				tokenizer.NextToken();
			}
			while (!noArguments)
			{
				SqlToken token = tokenizer.NextToken();
				if (token.IsEmpty())
				{
					throw tokenizer.CreateError(CacheErrors.i("Statement ended prematurely before ')'.", new object[0]));
				}
				if (!token.Equals(SqlToken.Placeholder))
				{
					object[] args = new object[1];
					args[0] = token.Text;
					throw tokenizer.CreateError(CacheErrors.i("Expected '?' but found: {0}.", args));
				}
				// Example: with adm at 0, the first '?' becomes '@0' and the second '@1'. The
				// post-increment leaves adm one past the last name used.
				token = new SqlToken("@" + this.adm++, ValueKind.Identifier);
				this.acy.Add(new SqlArgument(token.Text, "", token));
				SqlToken next = tokenizer.PeekToken();
				if (next.Equals(")"))
				{
					tokenizer.NextToken();
					break;
				}
				if (!next.Equals(","))
				{
					object[] args = new object[1];
					args[0] = next.Text;
					throw tokenizer.CreateError(CacheErrors.i("Expected ',', found '{0}'", args));
				}
				tokenizer.NextToken();
			}
			// Anything after the closing ')' is rejected, so 'p(?) x' fails and reports x.
			if (!tokenizer.AtEnd())
			{
				object[] args = new object[1];
				args[0] = tokenizer.PeekToken().Text;
				throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", args));
			}
		}

		public override string ToSql(NameQuoter quoter)
		{
			TextBuilder builder = new TextBuilder();
			// For two arguments, the builder receives '{', 'CALL ', the quoted name, '(', then
			// '?', ', ', '?', and finally ')}'.
			builder.JY("{").JY("CALL ").JY(quoter.QuoteName(this.ada)).JY("(");
			for (int i = 0; i < this.acy.Jn(); i++)
			{
				if (i > 0)
				{
					builder.JY(", ");
				}
				builder.JY("?");
			}
			builder.JY(")}");
			string result = builder.ToString();
			return result;
		}
	}
}
