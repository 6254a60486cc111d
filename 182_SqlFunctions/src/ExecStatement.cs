/*
 * Parses an EXEC statement: a procedure name followed by an optional comma-separated list of
 * arguments, each rendered as name = value. An entry is positional when it is a lone token
 * followed by ',' or the end of input, and named when written as name = value. Positional literals
 * and '?' values take generated '@' names from the running adm counter, so every stored argument
 * has a name for ToSql.
 */
using System;

namespace SqlFunctions
{
	internal class ExecStatement : ResolveContext
	{
		public ExecStatement()
		{
		}

		public ExecStatement(SqlTokenizer tokenizer)
		{
			this.ParseProcedureName(tokenizer);
			this.ParseParameters(tokenizer);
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
			// A bare 'EXEC p' stores no arguments.
			if (tokenizer.AtEnd())
			{
				return;
			}
			object[] args;
			while (true)
			{
				SqlToken name = tokenizer.NextToken();
				SqlToken value = name;
				if (name.IsEmpty())
				{
					throw tokenizer.CreateError(CacheErrors.i("Expected parameter=value expression but statement ended prematurely.", new object[0]));
				}
				SqlToken next = tokenizer.PeekToken();
				// A token counts as positional when nothing or a ',' follows it.
				bool positional = tokenizer.AtEnd() || next.Equals(",");
				if (positional)
				{
					// A positional identifier names itself, and its value is that name with '@'
					// added unless it is already a parameter. For example, 'x' gives name x with
					// value @x, and '@x' gives @x for both.
					if (name.Kind == ValueKind.Identifier)
					{
						value = new SqlToken(name.IsParameter() ? name.Text : "@" + name.Text, ValueKind.Identifier);
					}
					else
					{
						// A positional literal keeps the literal as its value and gets a generated
						// name. Example: 'EXEC p 5, x' with adm at 0 yields @0 = 5 and x = @x.
						name = new SqlToken("@" + this.adm++, ValueKind.Identifier);
					}
				}
				else
				{
					SqlToken assign = tokenizer.NextToken();
					value = tokenizer.NextToken();
					if (assign.IsEmpty() || value.IsEmpty())
					{
						throw tokenizer.CreateError(CacheErrors.i("Expected parameter=value expression but statement ended prematurely.", new object[0]));
					}
					if (!assign.Equals("="))
					{
						args = new object[1];
						args[0] = assign.Text;
						throw tokenizer.CreateError(CacheErrors.i("Expected '=' but found '{0}'.", args));
					}
					// A '?' value becomes a generated parameter name, drawn from the same counter
					// as positional literals.
					if (value.Equals(SqlToken.Placeholder))
					{
						value = new SqlToken("@" + this.adm++, ValueKind.Identifier);
					}
				}
				this.acy.Add(new SqlArgument(name.Text, "", value));
				next = tokenizer.PeekToken();
				// The list ends only when nothing follows, so a trailing comma loops back and
				// fails on the empty token.
				if (next.IsEmpty())
				{
					return;
				}
				if (!next.Equals(","))
				{
					args = new object[1];
					args[0] = next.Text;
					throw tokenizer.CreateError(CacheErrors.i("Expected ',', found '{0}'", args));
				}
				tokenizer.NextToken();
			}
		}

		public override string ToSql(NameQuoter quoter)
		{
			TextBuilder builder = new TextBuilder();
			builder.JY("EXEC ").JY(quoter.QuoteName(this.ada)).JY(" ");
			for (int i = 0; i < this.acy.Jn(); i++)
			{
				if (i > 0)
				{
					builder.JY(", ");
				}
				// Every name, including generated ones such as @0, passes through the quoter;
				// non-parameter values go through SqlTokenizer.FormatToken.
				builder.JY(quoter.QuoteName(this.acy.JY(i).Name)).JY(" = ");
				if (this.acy.JY(i).Value.IsParameter())
				{
					builder.JY(this.acy.JY(i).Value.Render(quoter));
				}
				else
				{
					builder.JY(SqlTokenizer.FormatToken(this.acy.JY(i).Value, quoter));
				}
			}
			string result = builder.ToString();
			return result;
		}
	}
}
