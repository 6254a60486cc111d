/*
 * Parses the rest of a SELECT statement from a SqlTokenizer into fields inherited from
 * ResolveContext, and BuildSql turns those fields back into SQL text. Parsing runs in this order:
 * ParseModifiers, then the FROM list, then ORDER BY and GROUP BY in either order, then HAVING,
 * then LIMIT. The FROM list goes through ParseFrom, ParseTableSource, ParseSelectItem and
 * ParseJoin, which recurse for parenthesized lists and nested SELECTs. A one-element Boolean array
 * is passed down the table-source methods so that a comma seen in one call marks the next table as
 * a NATURAL join item. BuildSql reads the same fields and asks the NameQuoter which row-count
 * syntax to emit.
 */
using System;
using System.Transactions;
using System.Management;

namespace SqlFunctions
{
//=== SELECT
internal class SelectQuery : ResolveContext
{
	/// <summary>
	/// Set when a parenthesized SELECT appears in the FROM list; ParseTableSource builds it with
	/// isSubQuery true.
	/// </summary>
	public SelectQuery SubQuery = null;
	public Boolean IsDistinct = false;

	/// <summary>
	/// Parses nothing, so CreateNew gets an empty query from it.
	/// </summary>
	public SelectQuery()
	{
	}
	public SelectQuery(SqlTokenizer tokenizer)
	{
		ParseClauses(tokenizer, false);
	}
	/// <summary>
	/// isSubQuery is passed on to J after the FROM list has been read.
	/// </summary>
	public SelectQuery(SqlTokenizer tokenizer, Boolean isSubQuery)
	{
		ParseClauses(tokenizer, isSubQuery);
	}

	/// <summary>
	/// When the current token after base.T is empty, the remaining clauses are skipped. Otherwise
	/// ORDER BY and GROUP BY may come in either order, each at most once, followed by an optional
	/// HAVING and then an optional LIMIT.
	/// </summary>
	protected internal virtual void ParseClauses(SqlTokenizer tokenizer, Boolean isSubQuery)
	{
		ParseModifiers(tokenizer);
		base.T(tokenizer, "FROM");
		//----- SELECT FROM
		if (!tokenizer.CurrentToken().IsEmpty())
		{
			ParseFrom(tokenizer);
			J(tokenizer, false, isSubQuery);
			Boolean orderParsed = false;
			Boolean groupParsed = false;
			// Example: 'GROUP BY a ORDER BY b' runs both branches once; a repeated ORDER or any
			// other token ends the loop.
			while (true)
			{
				if (tokenizer.CurrentToken().Equals("ORDER") && !orderParsed)
				{
					ParseOrderBy(tokenizer);
					orderParsed = true;
				}
				else if (tokenizer.CurrentToken().Equals("GROUP") && !groupParsed)
				{
					ParseGroupBy(tokenizer);
					groupParsed = true;
				}
				else
				{
					break;
				}
			}
			if (tokenizer.CurrentToken().Equals("HAVING"))
			{
				ParseHaving(tokenizer);
			}
			if (tokenizer.CurrentToken().Equals("LIMIT"))
			{
				ParseLimit(tokenizer);
			}
			u(tokenizer);
		}
	}

	protected internal override ResolveContext CreateNew()
	{
		ResolveContext query = new SelectQuery();
		return query;
	}

	/// <summary>
	/// Builds the text in this order: SELECT, modifiers, select list, FROM with its alias, joins,
	/// WHERE, GROUP BY, ORDER BY, LIMIT. It returns right after the select list when ada is null or
	/// empty.
	/// </summary>
	public override string BuildSql(NameQuoter quoter)
	{
		TextBuilder sql = new TextBuilder();
		sql.JY("SELECT ");
		if (this.IsDistinct)
		{
			sql.JY("DISTINCT ");
		}
		if (this.adi)
		{
			sql.JY("_LAST_ ");
		}
		// A negative adk means there is no row count. When quoter.ReadOnlyFlag() is true, the
		// count is written here as TOP and hasLimit is cleared, so no LIMIT clause is added at the
		// end.
		Boolean hasLimit = this.adk >= 0;
		if (hasLimit && quoter.ReadOnlyFlag())
		{
			sql.JY(" TOP ").JY(this.adk).JY(" ");
			hasLimit = false;
		}
		this.u(sql, quoter);
		if (this.ada == null || this.ada.Length == 0)
		{
			return sql.ToString();
		}
		sql.JY(" FROM ").JY(quoter.QuoteName(this.ada));
		if (!(base.M.JY(this.ada) == null) && !base.M.JY(this.ada).Equals(""))
		{
			sql.JY(" AS " + quoter.QuoteName(base.M.JY(this.ada)));
		}
		if (!(this.adg == null))
		{
			// A NATURAL item is written as a comma before the table; any other item is written as
			// ' <type> JOIN '. Example: an item typed 'LEFT OUTER' on table b gives ' LEFT OUTER
			// JOIN b'.
			for (int cur = 0; cur < this.adg.Jn(); cur++)
			{
				if (this.adg.JY(cur).M.Equals("NATURAL"))
				{
					sql.JY(", ");
				}
				else
				{
					sql.JY(" " + this.adg.JY(cur).M + " JOIN ");
				}
				sql.JY(quoter.QuoteName(this.adg.JY(cur).l));
				if (!(base.M.JY(this.adg.JY(cur).l) == null) && !base.M.JY(this.adg.JY(cur).l).Equals(""))
				{
					sql.JY(" AS " + quoter.QuoteName(base.M.JY(this.adg.JY(cur).l)));
				}
				// An ON clause is written only when the condition is a ComparisonCondition; other
				// condition types produce no ON text.
				if (!(this.adg.JY(cur).aej == null))
				{
					if (this.adg.JY(cur).aej is ComparisonCondition)
					{
						ComparisonCondition condition = (ComparisonCondition)(this.adg.JY(cur).aej);
						sql.JY(" ON " + quoter.QuoteName(condition.LeftToken.Text) + " " + condition.Operator + " " + quoter.QuoteName(condition.RightToken.Text));
					}
				}
			}
		}
		if (!(this.adb == null))
		{
			sql.JY(" WHERE ");
			this.Q(sql, quoter);
		}
		if (this.adf.Jn() > 0)
		{
			sql.JY(" GROUP BY ");
			for (int cur = 0; cur < this.adf.Jn(); cur++)
			{
				if (cur > 0)
				{
					sql.JY(", ");
				}
				sql.JY(quoter.QuoteName(this.adf.JY(cur).Text));
			}
		}
		if (this.ade.Jn() > 0)
		{
			sql.JY(" ORDER BY ");
			for (int cur2 = 0; cur2 < this.ade.Jn(); cur2++)
			{
				if (cur2 > 0)
				{
					sql.JY(", ");
				}
				sql.JY(quoter.QuoteName(this.ade.JY(cur2).aek)).JY(" ").JY(this.SortToSql(this.ade.JY(cur2).ael));
			}
		}
		// Example: after 'LIMIT 10, 20', adl is 10 and adk is 20. With RequiredFlag and
		// AutoIncrementFlag both true this emits ' LIMIT 10,20'; with AutoIncrementFlag false it
		// emits ' LIMIT 20'.
		if (hasLimit && quoter.RequiredFlag())
		{
			sql.JY(" LIMIT ");
			if (!(this.adl == -1) && quoter.AutoIncrementFlag())
			{
				sql.JY(this.adl + ",");
			}
			sql.JY(this.adk);
		}
		return sql.ToString();
	}
	/// <summary>
	/// Any direction other than DESCENDING renders as ASC.
	/// </summary>
	private string SortToSql(SortDirection direction)
	{
		string text;
		if ((direction == SortDirection.DESCENDING))
		{
			text = "DESC";
		}
		else
		{
			text = "ASC";
		}
		return text;
	}
	/// <summary>
	/// Consumes at most one modifier per call, chosen by the next token: _LAST_ sets adi, TOP reads
	/// a row count, and DISTINCT sets IsDistinct.
	/// </summary>
	public void ParseModifiers(SqlTokenizer tokenizer)
	{
		SqlToken token = tokenizer.PeekToken();
		if (token.IsKeyword("_LAST_"))
		{
			tokenizer.NextToken();
			this.adi = true;
		}
		else if (token.IsKeyword("TOP"))
		{
			tokenizer.NextToken();
			this.ParseTop(tokenizer);
		}
		else if (token.IsKeyword("DISTINCT"))
		{
			tokenizer.NextToken();
			this.IsDistinct = true;
		}
	}

	/// <summary>
	/// Reads consecutive join clauses until the next token is not a join keyword. Type words
	/// combine, so 'LEFT OUTER JOIN' yields 'LEFT OUTER', 'FULL JOIN' yields 'FULL', and a bare
	/// 'JOIN' yields 'INNER'. A type word must be followed by JOIN, and each joined table source
	/// must be followed by ON.
	/// </summary>
	public void ParseJoin(SqlTokenizer tokenizer, Tl<SqlToken> tables, Boolean[] natural)
	{
		while (true)
		{
			//----- JOIN TYPE
			SqlToken token = tokenizer.PeekToken();
			Boolean hasType = false;
			string joinType = "";
			if (token.Equals("FULL") || token.Equals("LEFT") || token.Equals("RIGHT"))
			{
				joinType += token.Text.ToUpper();
				tokenizer.NextToken();
				token = tokenizer.PeekToken();
				hasType = true;
			}
			if (token.Equals("INNER") || token.Equals("OUTER"))
			{
				if (hasType)
				{
					joinType += " ";
				}
				joinType += token.Text.ToUpper();
				tokenizer.NextToken();
				token = tokenizer.PeekToken();
				hasType = true;
			}
			if (hasType)
			{
				tokenizer.ExpectKeyword("JOIN");
			}
			else if (token.Equals("JOIN"))
			{
				joinType = "INNER";
				tokenizer.NextToken();
			}
			else
			{
				break;
			}
			//--- Table Name
			this.ParseTableSource(tokenizer, tables, natural);
			//--- ON Part
			JoinItem join = new JoinItem();
			join.M = joinType;
			// Takes the token from tables.JH() after the table source has been parsed, or
			// SqlToken.Empty with an empty name when tables holds nothing.
			join.aei = tables.JX() > 0 ? tables.JH() : SqlToken.Empty;
			join.l = join.aei.Equals(SqlToken.Empty) ? "" : join.aei.Text;
			tokenizer.ExpectKeyword("ON");
			join.aej = base.T(tokenizer);
			adg.Add(join);
		}
	}

	/// <summary>
	/// Requires the current token to be FROM, then parses the table list into a fresh collection;
	/// acz and ada take the token and its text from tables.JH().
	/// </summary>
	public void ParseFrom(SqlTokenizer tokenizer)
	{
		if (!tokenizer.CurrentToken().Equals("FROM"))
		{
			throw tokenizer.CreateError(CacheErrors.i("Expected FROM. Found: {0}", tokenizer.CurrentToken()));
		}
		Tl<SqlToken> tables = new Tl<SqlToken>();
		this.ParseTableSource(tokenizer, tables, new Boolean[1]);
		if (tables.JX() > 0)
		{
			acz = tables.JH();
			ada = acz.Text;
		}
		if (base.M.JH() <= 0)
		{
			tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", new object[] { tokenizer.CurrentToken() }));
		}
	}

	/// <summary>
	/// Handles an optional '{name}' escape, then a parenthesized nested SELECT or table list, then
	/// a loop of table items. Example: for 'FROM a, b', item a is read with natural false; the
	/// comma then sets natural[0], so after b is read a NATURAL join item is added, which BuildSql
	/// renders as a comma instead of JOIN.
	/// </summary>
	public void ParseTableSource(SqlTokenizer tokenizer, Tl<SqlToken> tables, Boolean[] natural)
	{
		SqlToken token = tokenizer.PeekToken();
		string escaped = null;
		// The brace form consumes '{', the name and the token after it; the name goes to base.M.Ji
		// with an empty string, to acx.Ji with its token, and into tables.
		if (token.Equals(SqlToken.OpenBrace))
		{
			tokenizer.NextToken();
			SqlToken escapedToken = tokenizer.NextToken();
			escaped = escapedToken.Text;
			token = tokenizer.NextToken();
			base.M.Ji(escaped, "");
			acx.Ji(escaped, escapedToken);
			tables.JY(escapedToken);
		}
		if (token.Equals("("))
		{
			tokenizer.NextToken();
			token = tokenizer.PeekToken();
			if (token.Equals("SELECT"))
			{
				tokenizer.NextToken();
				SubQuery = new SelectQuery(tokenizer, true);
			}
			else
			{
				this.ParseParenthesized(tokenizer, tables, natural);
			}
		}
		//--- comma separated list of tables
		//--- for NATURAL JOIN
		while (this.ParseSelectItem(tokenizer, tables, natural))
		{
			if (natural[0])
			{
				JoinItem join = new JoinItem();
				join.M = "NATURAL";
				join.aei = tables.JX() > 0 ? tables.JH() : SqlToken.Empty;
				join.l = join.aei.Equals(SqlToken.Empty) ? "" : join.aei.Text;
				adg.Add(join);
			}
			// Cleared after each item, so only a table preceded by a comma produces a NATURAL
			// item.
			natural[0] = false;
		}
	}
	/// <summary>
	/// Loops over table sources until ')' is consumed. An empty token means the input ended, and a
	/// clause-ending token before ')' is rejected. tokenizer.ParameterCount is raised on entry and
	/// lowered when ')' is consumed.
	/// </summary>
	private void ParseParenthesized(SqlTokenizer tokenizer, Tl<SqlToken> tables, Boolean[] natural)
	{
		tokenizer.ParameterCount++;
		while (true)
		{
			this.ParseTableSource(tokenizer, tables, natural);
			SqlToken token = tokenizer.PeekToken();
			if (token.IsEmpty())
			{
				throw tokenizer.CreateError(CacheErrors.i("Missing closing parenthesis."));
			}
			if (token.Equals(")"))
			{
				tokenizer.NextToken();
				tokenizer.ParameterCount--;
				break;
			}
			if (this.IsClauseEnd(token))
			{
				throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", token));
			}
		}
	}
	/// <summary>
	/// Returns true after one table, with an optional AS and alias, has been read and recorded. It
	/// returns false at a clause end, or at a closing brace, which it consumes. Join clauses before
	/// the table are parsed first, and a leading comma sets natural[0].
	/// </summary>
	public Boolean ParseSelectItem(SqlTokenizer tokenizer, Tl<SqlToken> tables, Boolean[] natural)
	{
		SqlToken token = tokenizer.PeekToken();
		if (this.IsJoinKeyword(token))
		{
			this.ParseJoin(tokenizer, tables, natural);
			token = tokenizer.PeekToken();
		}
		if (token.Equals(","))
		{
			tokenizer.NextToken();
			token = tokenizer.PeekToken();
			natural[0] = true;
			// A trailing comma, as in 'FROM a, WHERE', is a syntax error.
			if (token.IsEmpty() || this.IsClauseEnd(token))
			{
				throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", token));
			}
		}
		if (this.IsClauseEnd(token))
		{
			return false;
		}
		if (token.Equals(SqlToken.CloseBrace))
		{
			tokenizer.NextToken();
			return false;
		}
		SqlToken table = token;
		string alias = "";
		tokenizer.NextToken();
		token = tokenizer.PeekToken();
		if (token.Equals("AS"))
		{
			tokenizer.NextToken();
			token = tokenizer.PeekToken();
		}
		// The alias must be a NAME or STRING token, so 'FROM t AS x' and 'FROM t x' both give
		// alias x.
		if (!(token.Equals(",") || this.IsClauseEnd(token) || this.IsJoinKeyword(token)))
		{
			if (!this.IsAliasToken(token))
			{
				throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", tokenizer.CurrentToken()));
			}
			alias = token.Text;
			tokenizer.NextToken();
		}
		if (tokenizer.CurrentToken().Equals("AS"))
		{
			throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", tokenizer.CurrentToken()));
		}
		token = tokenizer.PeekToken();
		// After the table and its alias, only a comma, a clause end or a join keyword may follow.
		if (!(token.Equals(",") || this.IsClauseEnd(token) || this.IsJoinKeyword(token)))
		{
			throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]", token));
		}
		base.M.Ji(table.Text, alias);
		acx.Ji(table.Text, table);
		tables.JY(table);
		return true;
	}
	private bool IsJoinKeyword(SqlToken token)
	{
		bool result = token.IsKeyword("JOIN") || token.IsKeyword("INNER") || token.IsKeyword("OUTER") || token.IsKeyword("LEFT") || token.IsKeyword("RIGHT") || token.IsKeyword("FULL");
		return result;
	}
	/// <summary>
	/// Keywords match only when unquoted. ON and ')' are tested with Equals on text alone, so a
	/// quoted ON also ends the list.
	/// </summary>
	private bool IsClauseEnd(SqlToken token)
	{
		bool result = token.IsEmpty() || token.IsKeyword("WHERE") || token.IsKeyword("LIMIT") || (token.Kind == ValueKind.SEMICOLON) || token.IsKeyword("GROUP") || token.IsKeyword("ORDER") || token.IsKeyword("HAVING") || token.Equals("ON") || token.Equals(")");
		return result;
	}
	private bool IsAliasToken(SqlToken token)
	{
		bool result = (token.Kind == ValueKind.NAME) || (token.Kind == ValueKind.STRING);
		return result;
	}

	/// <summary>
	/// An empty current token leaves the query unchanged. Items separated by commas are read until
	/// the input ends, or until an unquoted GROUP, HAVING or LIMIT or a semicolon; any other token
	/// after an item is an error.
	/// </summary>
	public void ParseOrderBy(SqlTokenizer tokenizer)
	{
		SqlToken current = tokenizer.CurrentToken();
		if (current.IsEmpty())
		{
			return;
		}
		//--- "ORDER BY" is expected at this point
		if (!current.Equals("ORDER"))
		{
			throw tokenizer.CreateError(CacheErrors.i("Expected ORDER. Found: {0}", current));
		}
		tokenizer.ExpectKeyword("BY");
		SqlToken token = tokenizer.ReadIdentifier();
		while (true)
		{
			OrderItem item = this.ParseOrderItem(tokenizer);
			ade.Add(item);
			token = tokenizer.CurrentToken();
			if (token.IsEmpty())
			{
				break;
			}
			string text = token.Text;
			//--- , NEXT else END
			if (StringUtil.Jc(text, ","))
			{
				tokenizer.NextToken();
			}
			else if ((StringUtil.Jc(text, "GROUP") && !token.IsQuoted)
					|| (StringUtil.Jc(text, "HAVING") && !token.IsQuoted)
					|| (StringUtil.Jc(text, "LIMIT") && !token.IsQuoted)
					|| (token.Kind == ValueKind.SEMICOLON))
			{
				break;
			}
			else
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected a column name or ','. Found '{0}' instead.", token));
			}
		}
	}
	/// <summary>
	/// Takes the current token as the column and advances. A following ASC or DESC is consumed;
	/// otherwise the direction stays ASCENDING. Example: 'name DESC' gives (name, DESCENDING) and
	/// leaves the tokenizer past DESC.
	/// </summary>
	private OrderItem ParseOrderItem(SqlTokenizer tokenizer)
	{
		//--- NAME or DATABASE.NAME
		SqlToken column = tokenizer.CurrentToken();
		SortDirection direction = SortDirection.ASCENDING;
		SqlToken next = tokenizer.NextToken();
		if (next.Equals("ASC"))
		{
			direction = SortDirection.ASCENDING;
			tokenizer.NextToken();
		}
		else if (next.Equals("DESC"))
		{
			direction = SortDirection.DESCENDING;
			tokenizer.NextToken();
		}
		OrderItem item = new OrderItem(column, direction);
		return item;
	}

	private void ParseTop(SqlTokenizer tokenizer)
	{
		this.ParseRowCount(tokenizer, "TOP");
	}
	private void ParseLimit(SqlTokenizer tokenizer)
	{
		this.ParseRowCount(tokenizer, "LIMIT");
	}
	/// <summary>
	/// Accepts 'n' or 'first, count'. Example: 'LIMIT 5' sets adk to 5 and leaves adl unchanged,
	/// while 'LIMIT 10, 20' sets adl to 10 and adk to 20. An empty current token leaves both fields
	/// untouched.
	/// </summary>
	private void ParseRowCount(SqlTokenizer tokenizer, string keyword)
	{
		SqlToken current = tokenizer.CurrentToken();
		if (current.IsEmpty())
		{
			return;
		}
		if (!current.Equals(keyword))
		{
			throw tokenizer.CreateError(CacheErrors.i("Expected {0}. Found: {1}", keyword, current.Text));
		}
		SqlToken token = tokenizer.NextToken();
		Boolean[] parsed = new Boolean[1];
		int first = this.ParseNumber(token, parsed);
		int count = first;
		if (!parsed[0])
		{
			throw tokenizer.CreateError(CacheErrors.i("Expected a number or ','. Found '{0}' instead.", token.Text));
		}
		//-- , or row_count
		SqlToken separator = tokenizer.PeekToken();
		if (separator.Equals(","))
		{
			tokenizer.NextToken();
			token = tokenizer.NextToken();
			count = this.ParseNumber(token, parsed);
			if (!parsed[0])
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected a number or ','. Found '{0}' instead.", token.Text));
			}
			adl = first;
		}
		adk = count;
	}
	/// <summary>
	/// Returns -1 with parsed[0] false for a token that is not a NUMBER or that int.Parse rejects
	/// as badly formed; an OverflowException is not caught here.
	/// </summary>
	private int ParseNumber(SqlToken token, Boolean[] parsed)
	{
		int number = -1;
		parsed[0] = false;
		try
		{
			if (token.Kind == ValueKind.NUMBER)
			{
				number = int.Parse(token.Text);
				parsed[0] = true;
			}
		}
		catch (System.FormatException)
		{
		}
		return number;
	}
	private void ParseHaving(SqlTokenizer tokenizer)
	{
		SqlToken current = tokenizer.CurrentToken();
		if (!current.Equals("HAVING"))
		{
			throw CacheErrors.l("QueryException", "Expected HAVING. Found: {0}", new object[] { current });
		}
		// The condition after HAVING is read by base.T into adc.
		adc = base.T(tokenizer);
	}
	/// <summary>
	/// Reads column identifiers until the input ends, or until an unquoted LIMIT, HAVING or ORDER
	/// or a semicolon. A comma needs no action because the loop goes on to read the next
	/// identifier.
	/// </summary>
	private void ParseGroupBy(SqlTokenizer tokenizer)
	{
		SqlToken current = tokenizer.CurrentToken();
		if (current.IsEmpty())
		{
			return;
		}
		//--- "GROUP BY" is expected
		if (!current.Equals("GROUP"))
		{
			throw tokenizer.CreateError(CacheErrors.i("Expected GROUP. Found: {0}", current));
		}
		tokenizer.ExpectKeyword("BY");
		while (true)
		{
			SqlToken token = tokenizer.ReadIdentifier();
			adf.Add(token);
			token = tokenizer.NextToken();
			if (token.IsEmpty())
			{
				break;
			}
			//--- NEXT
			if (token.Equals(","))
			{
			}
			//--- END
			else if ((token.Equals("LIMIT") && !token.IsQuoted)
					|| (token.Equals("HAVING") && !token.IsQuoted)
					|| (token.Equals("ORDER") && !token.IsQuoted)
					|| (token.Kind == ValueKind.SEMICOLON))
			{
				break;
			}
			else
			{
				throw tokenizer.CreateError(CacheErrors.i("Expected a column name or ','. Found '{0}' instead.", token));
			}
		}
	}
}
}
