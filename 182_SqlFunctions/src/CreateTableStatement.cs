/*
 * Parses a CREATE TABLE statement into a table name, an IF NOT EXISTS flag and a list of
 * ColumnDefinition objects, and renders them back as SQL. The constructor expects TABLE, then
 * reads the name, then the parenthesized body. Each body entry is either a column or a table-level
 * PRIMARY KEY list; CONSTRAINT entries are refused. The entry parsers return the token peeked
 * after their entry, so ParseColumns can choose between ',' and ')' before consuming it.
 */
using System;

namespace SqlFunctions
{
	internal class CreateTableStatement : ResolveContext
	{
		public ItemList<ColumnDefinition> Columns = new ItemList<ColumnDefinition>();

		public bool IfNotExists = false;

		public CreateTableStatement()
		{
		}

		public CreateTableStatement(SqlTokenizer tokenizer)
		{
			tokenizer.ExpectKeyword("TABLE");
			this.ParseTableName(tokenizer);
			this.ParseColumns(tokenizer);
		}

		private void ParseTableName(SqlTokenizer tokenizer)
		{
			SqlToken token = tokenizer.NextToken();
			// IF must be followed by NOT and EXISTS, and the name is the token after them. For
			// example, 'IF NOT EXISTS t' sets the flag and takes 't' as the name.
			if (token.Equals("IF"))
			{
				tokenizer.ExpectKeyword("NOT");
				tokenizer.ExpectKeyword("EXISTS");
				this.IfNotExists = true;
				token = tokenizer.NextToken();
			}
			if (token.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected table name but statement ended prematurely.", new object[0]));
			}
			this.acz = token;
			this.ada = token.Text;
		}

		private void ParseColumns(SqlTokenizer tokenizer)
		{
			tokenizer.ExpectToken("(");
			object[] args;
			while (true)
			{
				SqlToken token = tokenizer.PeekToken();
				// The token is only peeked, so ParsePrimaryKey and ParseColumn each start reading
				// at the first word of their entry.
				if (token.Equals("PRIMARY"))
				{
					token = this.ParsePrimaryKey(tokenizer);
				}
				else
				{
					if (token.Equals("CONSTRAINT"))
					{
						throw tokenizer.CreateError(CacheErrors.i("Constraint is not supported yet. Only the primary key can be used.", new object[0]));
					}
					token = this.ParseColumn(tokenizer);
				}
				// The entry parser returns this token unread; it is consumed here for ')' or below
				// for ','.
				if (token.Equals(")"))
				{
					tokenizer.NextToken();
					break;
				}
				if (!token.Equals(","))
				{
					args = new object[1];
					args[0] = token.Text;
					throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", args));
				}
				tokenizer.NextToken();
			}
			// Nothing may follow the closing ')'; an empty token marks the end of the statement.
			SqlToken rest = tokenizer.NextToken();
			if (!rest.IsEmpty())
			{
				args = new object[1];
				args[0] = rest.Text;
				throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", args));
			}
			if (this.Columns.Jn() <= 0)
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected column definition but statement ended prematurely.", new object[0]));
			}
		}

		private SqlToken ParsePrimaryKey(SqlTokenizer tokenizer)
		{
			// Skips the already-peeked PRIMARY, then requires KEY and '('.
			tokenizer.NextToken();
			tokenizer.ExpectToken("KEY");
			tokenizer.ExpectToken("(");
			SqlToken token = null;
			object[] args;
			while (true)
			{
				token = tokenizer.NextToken();
				if (token.IsEmpty())
				{
					throw tokenizer.CreateError(CacheErrors.i("Expected primary key but statement ended prematurely.", new object[0]));
				}
				bool found = false;
				// Names are matched without regard to case against the columns parsed so far. A
				// table-level key must therefore follow the columns it names; for example,
				// 'PRIMARY KEY(Id)' marks a column declared as 'id'.
				EntryEnumerator<ColumnDefinition> columns = this.Columns.JX();
				try
				{
					while (columns.MoveNext())
					{
						ColumnDefinition column = columns.Current;
						if (column.ColumnName.ToLower().Equals(token.Text.ToLower()))
						{
							column.IsPrimaryKey = true;
							found = true;
							break;
						}
					}
				}
				finally
				{
					if (columns != null)
					{
						((IDisposable)columns).Dispose();
					}
				}
				if (!found)
				{
					args = new object[1];
					args[0] = token.Text;
					throw tokenizer.CreateError(CacheErrors.i("No column definition [{0}].", args));
				}
				token = tokenizer.PeekToken();
				if (token.Equals(","))
				{
					tokenizer.NextToken();
					continue;
				}
				if (token.Equals(")"))
				{
					// After ')', the next token is peeked and returned, which matches what
					// ParseColumn hands back to ParseColumns.
					tokenizer.NextToken();
					token = tokenizer.PeekToken();
					break;
				}
				args = new object[1];
				args[0] = token.Text;
				throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", args));
			}
			return token;
		}

		private SqlToken ParseColumn(SqlTokenizer tokenizer)
		{
			ColumnDefinition column = new ColumnDefinition();
			// Both tokens are read before either is checked, so the missing-name error is the one
			// reported when the statement ends early.
			SqlToken name = tokenizer.NextToken();
			SqlToken type = tokenizer.NextToken();
			if (name.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Expecting column name but statement ended prematurely.", new object[0]));
			}
			if (type.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected data type but statement ended prematurely.", new object[0]));
			}
			column.ColumnName = name.Text;
			column.SqlType = type.Text;
			SqlToken token = tokenizer.PeekToken();
			// An optional size follows in parentheses, with at most one extra part after a comma.
			// 'DECIMAL(10,2)' stores Size '10,2', and 'VARCHAR(20)' stores '20'.
			if (token.Equals("("))
			{
				tokenizer.NextToken();
				token = tokenizer.NextToken();
				if (token.IsEmpty())
				{
					throw tokenizer.CreateError(CacheErrors.i("Expecting column size but statement ended prematurely.", new object[0]));
				}
				column.Size = token.Text;
				if (tokenizer.PeekToken().Equals(","))
				{
					tokenizer.NextToken();
					token = tokenizer.NextToken();
					if (token.IsEmpty())
					{
						throw tokenizer.CreateError(CacheErrors.i("Expecting column size but statement ended prematurely.", new object[0]));
					}
					column.Size = column.Size + "," + token.Text;
				}
				tokenizer.ExpectToken(")");
			}
			// Modifiers may appear in any order and may repeat. The loop stops at the first
			// unrecognised token, usually ',' or ')', and that token is returned.
			while (true)
			{
				token = tokenizer.PeekToken();
				if (token.Equals("NOT"))
				{
					tokenizer.NextToken();
					tokenizer.ExpectToken("NULL");
					column.IsNullable = false;
				}
				else if (token.Equals("PRIMARY"))
				{
					tokenizer.NextToken();
					tokenizer.ExpectToken("KEY");
					column.IsPrimaryKey = true;
				}
				else if (token.Equals("AUTOINCREMENT"))
				{
					tokenizer.NextToken();
					column.AutoIncrement = "AUTOINCREMENT";
				}
				else if (token.Equals("DEFAULT"))
				{
					tokenizer.NextToken();
					SqlToken value = tokenizer.NextToken();
					if (value.IsQuoted)
					{
						// Quoted defaults are wrapped in single quotes. An embedded
						// quote is doubled.
						column.DefaultValue = "'" + value.Text.Replace("'", "''") + "'";
					}
					else
					{
						// Unquoted defaults, such as 0 or NULL, are stored as written.
						column.DefaultValue = value.Text;
					}
				}
				else if (token.Equals("UNIQUE"))
				{
					tokenizer.NextToken();
					column.IsUnique = true;
				}
				else
				{
					break;
				}
			}
			this.Columns.Add(column);
			return token;
		}

		/// <summary>
		/// Column-level and table-level keys are both just IsPrimaryKey flags, so output always
		/// collects them into one trailing PRIMARY KEY clause in column order. Example: id INT NOT
		/// NULL as key plus name VARCHAR(20) yields 'CREATE TABLE &lt;t&gt;(&lt;id&gt; INT NOT
		/// NULL,&lt;name&gt; VARCHAR(20),PRIMARY KEY(&lt;id&gt;))', with each name quoted by the
		/// quoter.
		/// </summary>
		public override string ToSql(NameQuoter quoter)
		{
			TextBuilder builder = new TextBuilder();
			builder.JY("CREATE TABLE ");
			if (this.IfNotExists)
			{
				builder.JY("IF NOT EXISTS ");
			}
			builder.JY(quoter.QuoteName(this.ada)).JY("(");
			ItemList<ColumnDefinition> keyColumns = new ItemList<ColumnDefinition>();
			for (int i = 0; i < this.Columns.Jn(); i++)
			{
				ColumnDefinition column = this.Columns.JY(i);
				if (i > 0)
				{
					builder.JY(",");
				}
				builder.JY(quoter.QuoteName(column.ColumnName)).JY(" ");
				builder.JY(column.SqlType);
				if (column.Size.Length > 0)
				{
					builder.JY("(").JY(column.Size).JY(")");
				}
				// Modifiers are written in a fixed order (NOT NULL, AUTOINCREMENT, DEFAULT,
				// UNIQUE) whatever order they had in the input.
				if (!column.IsNullable)
				{
					builder.JY(" NOT NULL");
				}
				if (!CoreHelpers.IsNullOrEmpty(column.AutoIncrement))
				{
					builder.JY(" " + column.AutoIncrement);
				}
				if (column.DefaultValue.Length > 0)
				{
					builder.JY(" DEFAULT ").JY(column.DefaultValue);
				}
				if (column.IsUnique)
				{
					builder.JY(" UNIQUE");
				}
				if (column.IsPrimaryKey)
				{
					keyColumns.Add(column);
				}
			}
			if (keyColumns.Jn() > 0)
			{
				builder.JY(",");
				builder.JY("PRIMARY KEY(");
				for (int i = 0; i < keyColumns.Jn(); i++)
				{
					ColumnDefinition keyColumn = keyColumns.JY(i);
					if (i > 0)
					{
						builder.JY(",");
					}
					builder.JY(quoter.QuoteName(keyColumn.ColumnName));
				}
				builder.JY(")");
			}
			builder.JY(")");
			string result = builder.ToString();
			return result;
		}
	}
}
