/*
 * Represents a function call inside SQL and renders it back to text or to a lookup key. Its
 * arguments may be nested functions, plain SqlArgument items or raw tokens. RenderSql recurses
 * into nested functions and reuses one builder field per instance. CAST is handled separately: its
 * three arguments are the source, the target type and a size, where '-1' means no size. BuildKey
 * joins the name, nested keys and argument names with '_', skipping raw tokens.
 */
using System;
using System.Collections;

namespace SqlFunctions
{
	internal class SqlFunction2 : SqlArgument
	{
		public ObjectList Arguments = new ObjectList();

		private TextBuilder builder = new TextBuilder();

		public SqlFunction2(string name) : base(name)
		{
			this.Kind = ItemKind.Function;
		}

		public override SqlArgument Clone()
		{
			SqlFunction2 copy = new SqlFunction2("");
			copy.Alias = this.Alias;
			copy.Name = this.Name;
			copy.Text = this.Text;
			copy.Value = this.Value;
			copy.Arguments = new ObjectList((ICollection)this.Arguments);
			copy.Kind = ItemKind.Function;
			SqlArgument result = copy;
			return result;
		}

		public string RenderSql()
		{
			this.builder.Ja(0);
			this.builder.JY(this.Name);
			this.builder.JY("(");
			// For CAST, argument 0 is the source, argument 1 the type and argument 2 the size.
			// Example: source price, type DECIMAL and size 10 give 'CAST(price AS DECIMAL(10))',
			// while size '-1' gives 'CAST(price AS DECIMAL)'.
			bool isCast = StringUtil.Jc(this.Name, "CAST");
			if (isCast)
			{
				SqlArgument source = (SqlArgument)this.Arguments.GetItem(0);
				if (source is SqlFunction2)
				{
					this.builder.JY(((SqlFunction2)source).RenderSql());
				}
				else
				{
					this.builder.JY(source.Name);
				}
				this.builder.JY(" AS ").JY(this.Arguments.GetItem(1));
				if (!this.Arguments.GetItem(2).Equals("-1"))
				{
					this.builder.JY("(").JY(this.Arguments.GetItem(2)).JY(")");
				}
			}
			else
			{
				for (int i = 0; i < this.Arguments.ItemCount(); i++)
				{
					if (i > 0)
					{
						this.builder.JY(",");
					}
					// Items are tested as SqlFunction2 before SqlArgument, because a function is
					// also an argument; whatever is left is cast to SqlToken.
					object item = this.Arguments.GetItem(i);
					if (item is SqlFunction2)
					{
						SqlFunction2 function = (SqlFunction2)item;
						this.builder.JY(function.RenderSql());
					}
					else if (item is SqlArgument)
					{
						SqlArgument argument = (SqlArgument)item;
						this.builder.JY(argument.Name);
					}
					else
					{
						SqlToken token = (SqlToken)item;
						if (token.Kind == ValueKind.String)
						{
							// String literals are wrapped in single quotes, with embedded
							// quotes doubled.
							this.builder.JY("'" + token.Text.Replace("'", "''") + "'");
						}
						else if (token.Kind == ValueKind.Keyword)
						{
							this.builder.JY(token.Text);
						}
						else if (token.IsQuoted)
						{
							// Quoted tokens that are not strings are wrapped in double quotes.
							this.builder.JY("\"" + token.Text + "\"");
						}
						else
						{
							this.builder.JY(token.Text);
						}
					}
				}
			}
			this.builder.JY(")");
			string result = this.builder.ToString();
			return result;
		}

		/// <summary>
		/// Raw tokens are left out, while nested functions are included because SqlFunction2
		/// derives from SqlArgument.
		/// </summary>
		public ItemList<SqlArgument> GetSqlArguments()
		{
			ItemList<SqlArgument> result = new ItemList<SqlArgument>();
			foreach (object item in this.Arguments)
			{
				if (item is SqlArgument)
				{
					result.Add((SqlArgument)item);
				}
			}
			return result;
		}

		/// <summary>
		/// Example: ROUND(ABS(x), 2), with 2 as a raw token, gives 'ROUND_ABS_x'; the token adds
		/// nothing to the key.
		/// </summary>
		public static string BuildKey(SqlFunction2 function)
		{
			TextBuilder builder = new TextBuilder();
			builder.JY(function.Name);
			for (int i = 0; i < function.Arguments.ItemCount(); i++)
			{
				object item = function.Arguments.GetItem(i);
				if (item is SqlFunction2)
				{
					builder.JY("_" + SqlFunction2.BuildKey((SqlFunction2)item));
				}
				else if (item is SqlArgument)
				{
					builder.JY("_" + ((SqlArgument)item).Name);
				}
			}
			string result = builder.ToString();
			return result;
		}
	}
}
