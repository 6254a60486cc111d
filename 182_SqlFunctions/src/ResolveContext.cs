namespace SqlFunctions
{
    internal class ResolveContext
    {
        //
        // =============================================
        // Variable List
        // =============================================
        //
        private string defaultAlias;
        public EntryMap<string, string> Aliases = new EntryMap<string, string>( );
        public EntryMap<string, SqlToken> Variables = new EntryMap<string, SqlToken>( );
        public ItemList<SqlArgument> Columns = new ItemList<SqlArgument>( );
        public SqlToken DefaultToken = SqlToken.Empty;
        public string TableAlias = "";
        public SqlCondition WhereClause = null;
        public SqlCondition HavingClause = null;
        public ItemList<OrderItem> Joins = new ItemList<OrderItem>( );
        public ItemList<SqlToken> GroupBy = new ItemList<SqlToken>( );
        public ItemList<JoinItem> OrderBy = new ItemList<JoinItem>( );
        public bool IsDistinct = false;
        public bool IsPaged = false;
        public bool HasPlainColumns = false;
        public int RowLimit = -1;
        public int RowOffset = -1;
        protected internal int ParameterCounter = 1;
        public ItemList<string> ReferencedNames = new ItemList<string>( );
        //
        // =============================================
        // Constructor
        // =============================================
        //
        protected internal ResolveContext( )
        {

        }
        //
        // =============================================
        // Custom Functions
        // =============================================
        //
        public ResolveContext Clone( )
        {

            // The base CreateEmpty returns null, so Clone works only on subclasses that override
            // it.
            ResolveContext RetVal = CreateEmpty( );

            // fields
            RetVal.Columns = new ItemList<SqlArgument>( );
            using (EntryEnumerator<SqlArgument> columns = this.Columns.CreateEnumerator( ))
            {
                while (columns.MoveNext( ))
                {
                    SqlArgument current = columns.Current;
                    // Columns and the where clause go through their own Clone. Group-by tokens and
                    // order-by items are added to the new lists as the same objects.
                    RetVal.Columns.Add(current.Clone( ));
                }
            }
            RetVal.TableAlias = TableAlias;

            if (this.WhereClause != null)
            {
                RetVal.WhereClause = WhereClause.Clone( );
            }

            RetVal.Joins = new ItemList<OrderItem>( );

            using (EntryEnumerator<OrderItem> joins = Joins.CreateEnumerator( ))
            {
                while (joins.MoveNext( ))
                {
                    OrderItem current = joins.Current;
                    // Each join is rebuilt as a new OrderItem from its reference and value source.
                    RetVal.Joins.Add(new OrderItem(current.reference, current.valueSource));
                }
            }
            using (EntryEnumerator<SqlToken> groupBy = this.GroupBy.CreateEnumerator( ))
            {
                while (groupBy.MoveNext( ))
                {
                    SqlToken current2 = groupBy.Current;

                    RetVal.GroupBy.Add(current2);
                }
            }

            using (EntryEnumerator<JoinItem> orderBy = this.OrderBy.CreateEnumerator( ))
            {
                while (orderBy.MoveNext( ))
                {
                    JoinItem current3 = orderBy.Current;

                    RetVal.OrderBy.Add(current3);
                }
            }

            if (this.Aliases != null)
            {
                RetVal.Aliases = new EntryMap<string, string>( );
                ArrayListEnumerator keys = this.Aliases.GetKeys( );
                while (keys.HasMore( ))
                {
                    string current4 = (string)keys.NextItem( );
                    RetVal.Aliases.Replace(current4, this.Aliases.GetValue(current4));
                }
            }

            if (this.HavingClause != null)
            {
                RetVal.HavingClause = HavingClause.Clone( );
            }

            RetVal.IsDistinct = IsDistinct;
            RetVal.IsPaged = IsPaged;
            RetVal.RowLimit = RowLimit;
            RetVal.RowOffset = RowOffset;

            return RetVal;

        }
        
        /// <summary>
        /// Convert the statement to a string.
        /// </summary>
        /// <returns>The statement rendered with the default name quoting.</returns>
        public string ToSql( )
        {
            string RetVal = Render(NameQuoter.Default);
            return RetVal;
        }
        /// <summary>
        /// Convert the statement to a string.
        /// </summary>
        /// <returns>The base implementation always returns a blank string.</returns>
        public virtual string Render(NameQuoter quoter)
        {

            string RetVal = "";

            return RetVal;

        }
        /// <summary>
        /// Make a new copy of this object. This function gets overriden by its
        /// subclasses.
        /// </summary>
        protected internal virtual ResolveContext CreateEmpty( )
        {
            ResolveContext RetVal = null;
            return RetVal;
        }
        /// <summary>
        /// Appends the columns portion of the query in a select statement.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="quoter"></param>
        protected internal void WriteColumns(TextBuilder buffer, NameQuoter quoter)
        {
            // flag stays false until the first column is written, so ", " goes only between
            // columns.
            bool flag = false;
            using (EntryEnumerator<SqlArgument> columns = this.Columns.CreateEnumerator( ))
            {
                while (columns.MoveNext( ))
                {
                    SqlArgument current = columns.Current;
                    if (flag)
                    {
                        buffer.AppendString(", ");
                    }
                    if (current.Kind == ItemKind.Column)
                    {
                        // "*" is written without quoting.
                        if (current.Name.Equals("*"))
                        {
                            buffer.AppendString(current.Name);
                        }
                        else
                        {
                            buffer.AppendString(quoter.QuoteName(current.Name));
                        }
                        // A column alias is written only when it is non-empty and differs from the
                        // name. For example, Sales with alias Sales is written as just the quoted
                        // name.
                        if (current.Text != null && !current.Text.Equals("") && !current.Text.Equals(current.Name))
                        {
                            buffer.AppendString(" AS ").AppendString(quoter.QuoteName(current.Text));
                        }
                    }
                    else
                    {
                        if (current.Kind == ItemKind.Function)
                        {
                            buffer.AppendString(((SqlFunction2)current).RenderSql( ));
                            if (current.Text != null && !current.Text.Equals(""))
                            {
                                buffer.AppendString(" AS ").AppendString(quoter.QuoteName(current.Text));
                            }
                        }
                        else if (current.Kind == ItemKind.Literal)
                        {
                            // Literals always get AS, using the ColumnN alias that ReadColumnName
                            // gives them.
                            buffer.AppendString(SqlTokenizer.FormatToken(current.Value, quoter)).AppendString(" AS ").AppendString(quoter.QuoteName(current.Text));
                        }
                    }
                    flag = true;
                }
            }
        }
        /// <summary>
        /// Append the where clause of this query to a buffer.
        /// </summary>
        /// <param name="buffer">The buffer to append to.</param>
        /// <param name="quoter">The name quoting to use.</param>
        protected internal void WriteWhere(TextBuilder buffer, NameQuoter quoter)
        {
            // WhereClause must not be null. ReadWhereClause leaves it null when the statement ends
            // early.
            WhereClause.AppendSql(buffer, quoter);
        }
        /// <summary>
        /// Reads the reference tokens at the current position and adds their
        /// text to the referenced names.
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        protected internal void ReadNames(SqlTokenizer tokenizer)
        {
            // Records the current token if it is a reference, then every reference token that
            // directly follows it.
            SqlToken token = tokenizer.CurrentToken( );
            if (token.Kind == ValueKind.Reference)
            {
                this.ReferencedNames.Add(token.Text);
            }
            while (tokenizer.PeekToken().Kind == ValueKind.Reference)
            {
                SqlToken next = tokenizer.NextToken( );
                this.ReferencedNames.Add(next.Text);
            }
        }
        /// <summary>
        /// Parses the column clause 
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <param name="terminator">The token that ends the list of columns.</param>
        protected internal void ReadColumns(SqlTokenizer tokenizer, string terminator)
        {
            NameTable aliases = new NameTable( );

            SqlArgument column = null; // column

            // Moves onto the first column, because ReadColumn starts from the current token.
            SqlToken nextToken = tokenizer.NextToken( ); // nextToken
            while (true)
            {
                // -------------------------
                // The column expression
                // Read column.
                // -------------------------
                column = ReadColumn(tokenizer);
                // The alias table is local to this call, so aliases are unique only within one
                // column list.
                this.EnsureUniqueAlias(aliases, column);
                // HasPlainColumns is set only when the column read is a function.
                if (column != null && column is SqlFunction2)
                {
                    HasPlainColumns = true;
                }
                this.Columns.Add(column);

                // -------------------------
                // Stop at the terminator or at the end of the statement.
                // -------------------------
                nextToken = tokenizer.CurrentToken( );
                // ReadColumn leaves the token after the column and its alias as current, so this
                // is the delimiter.
                if (nextToken.Equals(terminator) || nextToken.IsEmpty( ))
                {
                    break;
                }

                // --------------------------
                // There are still columns left. Get the next token and make sure it is
                // a delimiter.
                // --------------------------
                if (nextToken.Equals(","))
                {
                    // Consumes the comma so the next ReadColumn starts on the column itself.
                    tokenizer.NextToken( );
                }
                else
                {
                    throw tokenizer.CreateError(CacheErrors.i("Expected column name, ',', or '{0}'. Found '{1}'.", new object[] { terminator, nextToken }));
                }
            }
        }
        /// <summary>
        /// Gives a column an alias that is not yet used in this query.
        /// </summary>
        /// <param name="aliases">A dictionary of column aliases that are already used 
        /// in this query.</param>
        /// <param name="column">A column who's alias is being checked.</param>
        private void EnsureUniqueAlias(NameTable aliases, SqlArgument column)
        {
            // An explicit alias is checked as given. Otherwise the alias comes from the column
            // name, kept unchanged when the name token was quoted.
            if (column.Text != null && !column.Text.Equals(""))
            {
                // --------------------------
                // This column has an alias. Check it for uniqueness. 
                // --------------------------
                column.Text = this.GetUniqueAlias(aliases, column.Text, false);
            }
            else
            {
                // --------------------------
                // This column doesn't have an alias; derive one from the column name.
                // A quoted name is used as it is.
                // --------------------------
                column.Text = this.GetUniqueAlias(aliases, column.Name, column.DefaultValue.IsQuoted);
            }
        }
        /// <summary>
        /// Returns the string that should be used as a alias for an column given
        /// this colummn name. This ensures that no two aliases will be the same.
        /// </summary>
        /// <param name="aliases">A dictionary of aliases and a string.</param>
        /// <param name="name">A column that's being checked.</param>
        /// <param name="keepName">True to use the name as it is.</param>
        /// <returns>A unique alias.</returns>
        private string GetUniqueAlias(NameTable aliases, string name, bool keepName)
        {
            // Unless keepName is set, the name goes through QueryDefinition.StripPrefix before the
            // uniqueness check. This includes explicit aliases.
            string text = (keepName) ? name : QueryDefinition.StripPrefix(name);
            name = text;
            string text2 = text;
            int num = 1;
            // The number is added to the base name each time, not to the last candidate. If Sales
            // and Sales1 are taken, the result is Sales2, not Sales12.
            while (this.IsAliasUsed(aliases, name))
            {
                name = text2 + num;
                num++;
            }
            // Registering the chosen alias makes later columns in the same list avoid it.
            aliases.SetValue(name, name);
            return name;
        }
        /// <summary>
        /// Determines if a column name is already aliased.
        /// </summary>
        /// <param name="aliases">A dictionary with a list of column aliases.</param>
        /// <param name="name">A column in question.</param>
        /// <returns>True if the column name has already been used somewhere else 
        /// in this statement.</returns>
        private bool IsAliasUsed(NameTable aliases, string name)
        {
            bool RetVal = false;

            ArrayListEnumerator keys = aliases.GetKeys( );
            // The comparison ignores case, so sales and Sales collide.
            while (keys.HasMore( ))
            {
                object               
                    item = keys.NextItem( );
                    // A null key is compared as an empty string.
                    string str = item == null ? "" : item.ToString();
                if (NamesEqual(str, name))
                {
                    RetVal = true;
                    break;
                }
            }

            return RetVal;

        }

        /// <summary>
        /// Parses a column clause. This could be a simple column, an alias, an alias with 
        /// quotes or a aggregate function that has a parameter list. It sets up the column
        /// expression's type.
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <returns>A column expression or output column.</returns>
        protected internal SqlArgument ReadColumn(SqlTokenizer tokenizer)
        {
            // ----------------------
            // This should return the token for the column.
            // Get the next token from the column.
            // ----------------------
            SqlArgument[] column = new SqlArgument[1];
            SqlToken firstToken = this.ReadColumnName(tokenizer, true, defaultAlias, column);
            SqlArgument RetVal = column[0];
            // Every column is tagged with this context's default alias, whatever table prefix it
            // was written with.
            RetVal.Alias = defaultAlias;

            // ----------------------
            // Get the delimiter or an overridden alias.
            // ----------------------
            SqlToken nextToken = tokenizer.NextToken( );
            // Only an identifier after the column is taken as an alias, and AS is optional, so
            // Sales AS s and Sales s both give the alias s.
            if (!nextToken.Equals(",") && !nextToken.Equals("FROM") && !nextToken.IsEmpty( ) && nextToken.Kind == ValueKind.Identifier)
            {
                if (nextToken.Equals("as"))
                {
                    nextToken = tokenizer.NextToken( );
                }
                RetVal.Text = nextToken.Text;
                // Steps past the alias so the current token is the delimiter that ReadColumns
                // checks.
                tokenizer.NextToken( );
            }
            return RetVal;
        }
        /// <summary>
        /// Parses a column name. It also can parse database function clauses.
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <param name="useCurrent">True to start at the current token instead of the next one.</param>
        /// <param name="alias">The alias passed on to function parsing.</param>
        /// <param name="column">This is expected to be the input and output of the function. 
        /// This will be updated with the column created.</param>
        /// <returns>The first token in the column expression.</returns>
        protected internal SqlToken ReadColumnName(SqlTokenizer tokenizer, bool useCurrent, string alias, SqlArgument[] column)
        {
            column[0] = new SqlArgument("");

            SqlToken token = useCurrent ? tokenizer.CurrentToken( ) : tokenizer.NextToken( );
            // A leading reference token is recorded in ReferencedNames and skipped.
            if (token.Kind == ValueKind.Reference)
            {

                this.ReferencedNames.Add(token.Text);
                token = tokenizer.NextToken( ); // get next token

            }
            if (token.IsEmpty( ))
            {
                throw tokenizer.CreateError(CacheErrors.i("Unexpected end of statement while parsing column name.", new object[0]));
            }
            
            SqlToken nextToken = tokenizer.PeekToken( );

            // For t.col the table part is dropped and only the column token is kept. After a table
            // prefix no function call is looked for.
            if (nextToken.Equals("."))
            {
                tokenizer.NextToken( );
                // The first token that was read was a table. Read the
                // second token.
                token = tokenizer.NextToken( );
                if (token.IsEmpty( ))
                {
                    throw tokenizer.CreateError(CacheErrors.i("Expected column name after table name, but statement ended prematurely.", new object[0]));
                }
            }
            else
            {
                SqlFunction2 function;
                if (nextToken.Equals("("))
                {
                    function = this.ReadFunction(tokenizer, alias, column);
                    column[0] = function;
                }
            }
            SqlArgument result = column[0];
            if (result is SqlFunction2)
            {
                // A function without an alias gets its key from BuildKey. EnsureUniqueAlias then
                // treats that key as an explicit alias.
                if (result.Text == null || result.Text.Length <= 0)
                {
                    result.Text = SqlFunction2.BuildKey((SqlFunction2)result);
                }
            }
            else
            {
                // A non-identifier, such as a number or string, becomes a literal column named
                // "Column" plus the current column count. With two columns already read, it is
                // Column2. The literal token is kept in Value for WriteColumns.
                if (token.Kind != ValueKind.Identifier)
                {
                    result.DefaultValue = new SqlToken("Column" + this.Columns.GetCount( ), ValueKind.Identifier);
                    result.Name = result.Text = result.DefaultValue.Text;
                    result.Value = token;
                    result.Kind = ItemKind.Literal;
                }
                else
                {
                    result.DefaultValue = token;
                    result.Name = token.Text;
                }
            }
            // Returns the column token after any table prefix, or the function name token for a
            // function.
            return token;
        }
        /// <summary>
        /// Parses the clause that begins with 'where'
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <param name="allowMissing">This will be true if it's OK for the WHERE keyword to be missing.
        /// If this is false an exception will be thrown if the next token isn't WHERE.</param>
        public void ReadWhere(SqlTokenizer tokenizer, bool allowMissing)
        {
            this.ReadWhereClause(tokenizer, allowMissing, false);
        }
        /// <summary>
        /// Parses the clause that begins with 'where'
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <param name="allowMissing">This will be true if it's OK for the WHERE keyword to be missing.
        /// If this is false an exception will be thrown if the next token isn't WHERE.</param>
        /// <param name="allowUnmatched">True to stop at a ')' that has no matching '('.</param>
        public void ReadWhereClause(SqlTokenizer tokenizer, bool allowMissing, bool allowUnmatched)
        {
            SqlToken token = tokenizer.NextToken( );
            if (token.IsEmpty( ))
            {
                // An empty statement clears any earlier condition.
                this.WhereClause = null;
                return;
            }
            if (!token.Equals("WHERE"))
            {
                // With allowMissing, a token other than WHERE is consumed and WhereClause is left
                // unchanged.
                if (!allowMissing)
                {
                    throw tokenizer.CreateError(CacheErrors.i("Expected WHERE. Found {0}", new object[] { tokenizer.CurrentToken( ) }));
                }
            }
            else
            {
                this.WhereClause = this.ParseCriteria(tokenizer, allowUnmatched);
                // Steps past the token where the criteria stopped.
                tokenizer.NextToken( );
            }
        }
        /// <summary>
        /// Parses the criteria clause. 
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <returns>A condition created from the parsed.</returns>
        protected internal SqlCondition ReadCriteria(SqlTokenizer tokenizer)
        {
            return this.ParseCriteria(tokenizer, false);
        }
        /// <summary>
        /// Parses a criteria clause.
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <param name="allowUnmatched">True to stop at a ')' that has no matching '('
        /// instead of throwing an exception.</param>
        /// <returns>A condition tree.</returns>
        protected internal SqlCondition ParseCriteria(SqlTokenizer tokenizer, bool allowUnmatched)
        {
            SqlToken token = tokenizer.PeekToken( ); // peek token
            if (token.IsEmpty( ))
            {
                throw tokenizer.CreateError(CacheErrors.i("Expected criteria after 'WHERE', but statement ended prematurely.", new object[0]));
            }
            // Two stacks. One holds the conditions read so far, the second holds the
            // operators still to be applied to them.
            GenericStack<SqlCondition> operands = new GenericStack<SqlCondition>( );
            GenericStack<ConnectorKind> operators = new GenericStack<ConnectorKind>( );
            // True after a comparison was read.
            bool flag = false;
            // A one-element array so ReadComparison can change the open-paren depth shared with
            // this loop.
            int[] array = new int[]
            {
                0
            };

            while (true)
            {
                token = tokenizer.PeekToken( ); 

                if (token.IsEmpty( ))
                {
                    break;
                }

                // Only AND, NOT, OR and parentheses are connectors here. Comparison operators such
                // as "=" come back as None and are read inside ReadComparison.
                ConnectorKind op = this.ParseOperator(token.Text);
                if (op == ConnectorKind.None)
                {
                    // Two comparisons in a row with no connector between them end the criteria.
                    // For example, in a = 1 ORDER BY x, the ORDER token stops the loop and is left
                    // for the caller.
                    if (flag)
                    {
                        break;
                    }
                    operands.Push(this.ReadComparison(tokenizer, operators, array));
                    flag = true;
                }
                else
                {
                    flag = false;
                    tokenizer.NextToken( );

                    if (op == ConnectorKind.OpenParen)
                    {
                        // The depth counts '(' not yet closed. ReadComparison also lowers it when
                        // a ')' follows a column directly.
                        array[0]++;
                        operators.Push(op);
                    }
                    else if (op == ConnectorKind.Not)
                    {
                        operators.Push(op);
                    }
                    else if (op == ConnectorKind.CloseParen)
                    {
                        array[0]--;
                        bool flag4 = false;
                        while (operators.GetCount( ) > 0)
                        {
                            ConnectorKind top = operators.Pop( );
                            if (top == ConnectorKind.OpenParen)
                            {
                                flag4 = true;
                                break;
                            }
                            this.ApplyOperator(operands, top);
                        }
                        if (!flag4)
                        {
                            // A ')' with no '(' in this call belongs to an enclosing expression.
                            // The tokenizer steps back so the caller still sees the ')'. This only
                            // happens when the tokenizer has parameters or the caller allows it;
                            // otherwise it is an error.
                            if (tokenizer.ParameterCount > 0 || allowUnmatched)
                            {
                                tokenizer.StepBack( );
                                break;
                            }
                            throw tokenizer.CreateError(CacheErrors.i("Found ')' with no matching '('.", new object[0]));
                        }
                        else if (array[0] == 0)
                        {
                            // When the outermost group closes, a NOT pushed before its '(' is
                            // applied to the whole group by negating it in place. For example, NOT
                            // (a = 1 AND b = 2) becomes a != 1 OR b != 2.
                            if (operators.GetCount( ) > 0 && operators.Peek( ) == ConnectorKind.Not)
                            {
                                operators.Pop( );
                                this.NegateCriteria(operands.Peek( ));
                            }
                            // After the outermost group closes, parsing ends unless AND, OR or an
                            // operator token follows. This lets a parenthesised WHERE stop before
                            // clauses such as GROUP.
                            token = tokenizer.PeekToken( );
                            if (!token.Equals("AND") && !token.Equals("OR") && token.Kind != ValueKind.Operator)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Pending operators are applied only while their ConnectorKind value is
                        // below the incoming one, so the enum order sets precedence. Equal values
                        // are not popped, so a run of the same connector is grouped from the
                        // right.
                        while (operators.GetCount( ) > 0)
                        {
                            ConnectorKind top = operators.Peek( );
                            if (op <= top)
                            {
                                break;
                            }
                            operators.Pop( );
                            this.ApplyOperator(operands, top);
                        }
                        operators.Push(op);
                    }
                }
            }

            while (operators.GetCount( ) > 0)
            {
                ConnectorKind top = operators.Pop( );
                // A '(' left on the stack once input is used up has no matching ')'.
                if (top == ConnectorKind.OpenParen || top == ConnectorKind.CloseParen)
                {
                    throw tokenizer.CreateError(CacheErrors.i("Found '(' with no matching ')'.", new object[0]));
                }
                this.ApplyOperator(operands, top);
            }

            // With balanced input exactly one operand remains, and it is the root of the condition
            // tree.
            SqlCondition expression = operands.Pop( );
            return expression;
        }
        /// <summary>
        /// Converts a condition into its negation by changing the operator.
        /// </summary>
        /// <param name="condition">A criteria statement to be negated.</param>
        protected internal void NegateCriteria(SqlCondition condition)
        {
            if (condition is LogicalCondition)
            {
                LogicalCondition logical = (LogicalCondition)condition;
                switch (logical.Operator)
                {
                // De Morgan: AND becomes OR and both sides are negated, so NOT (a = 1 AND b < 2)
                // gives a != 1 OR b >= 2.
                case ConnectorKind.And:
                    logical.Operator = ConnectorKind.Or;
                    this.NegateCriteria(logical.Left);
                    this.NegateCriteria(logical.Right);
                    return;
                case ConnectorKind.Or:
                    logical.Operator = ConnectorKind.And;
                    this.NegateCriteria(logical.Left);
                    this.NegateCriteria(logical.Right);
                    return;
                // Any other connector on a logical node is left as it is.
                default:
                    return;
                }
            }
            else
            {
                // Anything that is not a LogicalCondition is cast to ComparisonCondition, and the
                // cast throws for any other condition type.
                ComparisonCondition comparison = (ComparisonCondition)condition;
                if (comparison.Operator.Equals("="))
                {
                    comparison.Operator = "!=";
                    return;
                }
                if (comparison.Operator.Equals("!="))
                {
                    comparison.Operator = "=";
                    return;
                }
                if (comparison.Operator.Equals("<"))
                {
                    comparison.Operator = ">=";
                    return;
                }
                if (comparison.Operator.Equals(">"))
                {
                    comparison.Operator = "<=";
                    return;
                }
                if (comparison.Operator.Equals(">="))
                {
                    comparison.Operator = "<";
                    return;
                }
                if (comparison.Operator.Equals("<="))
                {
                    comparison.Operator = ">";
                    return;
                }
                if (comparison.Operator.Equals("IS"))
                {
                    comparison.Operator = "IS NOT";
                    return;
                }
                if (comparison.Operator.Equals("IS NOT"))
                {
                    comparison.Operator = "IS";
                    return;
                }
                // LIKE, NOT LIKE, IN, NOT IN and the empty operator of a stand-alone function
                // cannot be negated, so NOT before them throws.
                throw CacheErrors.l("SqlException", "Unable to negate the operator {0}", new object[]
                {
                    comparison.Operator
                });
            }
        }
        /// <summary>
        /// Makes a node from from two criteria expressions and an operator and 
        /// inserts it into a tree.
        /// </summary>
        /// <param name="operands">A tree.</param>
        /// <param name="op">An operator to create a node.</param>
        protected internal void ApplyOperator(GenericStack<SqlCondition> operands, ConnectorKind op)
        {
            // NOT builds no node. It flips the operand on top of the stack in place.
            if (op == ConnectorKind.Not)
            {
                this.NegateCriteria(operands.Peek( ));
                return;
            }
            // The first pop is the right operand and the second is the left, so a AND b keeps a on
            // the left.
            SqlCondition criteria = operands.Pop( );
            SqlCondition criteria2 = operands.Pop( );
            operands.Push(new LogicalCondition(op, criteria2, criteria));
        }
        /// <summary>
        /// Determines if a string is an operator.
        /// </summary>
        /// <param name="text">An input string.</param>
        /// <returns>An operator.</returns>
        protected internal ConnectorKind ParseOperator(string text)
        {
            if (StringUtil.EqualsIgnoreCase(text, "and"))
            {
                return ConnectorKind.And;
            }
            if (StringUtil.EqualsIgnoreCase(text, "not"))
            {
                return ConnectorKind.Not;
            }
            if (StringUtil.EqualsIgnoreCase(text, "or"))
            {
                return ConnectorKind.Or;
            }
            if (text.Equals("("))
            {
                return ConnectorKind.OpenParen;
            }
            if (text.Equals(")"))
            {
                return ConnectorKind.CloseParen;
            }
            return ConnectorKind.None;
        }
        /// <summary>
        /// Parses the criteria clause creating an expression. This could either be a 
        /// direct comparison or a function. 
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <param name="operators">A stack to keep track of parens.</param>
        /// <param name="depth">A history of the parens used.</param>
        /// <returns>An expression created from the parsed query statement.</returns>
        protected internal SqlCondition ReadComparison(SqlTokenizer tokenizer, GenericStack<ConnectorKind> operators, int[] depth)
        {
            // -------------------
            // Get the column
            // -------------------
            SqlArgument[] c = new SqlArgument[1];
            SqlToken first = this.ReadColumnName(tokenizer, false, defaultAlias, c);

            // -------------------
            // Get the criteria type
            // -------------------
            SqlToken op = tokenizer.PeekToken(); 
            bool isFunction = c[0] is SqlFunction2; 

            // -------------------
            // A ')' right after the column closes a '(' that was opened before it.
            // A function followed by AND or OR stands alone as a condition.
            // -------------------
            if (op.Equals(")") && depth[0] > 0 && operators.GetCount( ) > 0 && operators.Peek( ) == ConnectorKind.OpenParen)
            {
                operators.Pop( );
                depth[0]--;
                tokenizer.NextToken();
                op= tokenizer.PeekToken( );
            }
            // A function followed by AND or OR is a condition on its own. It is stored with an
            // empty operator and an empty text value.
            if ((op.Equals("AND") || op.Equals("OR")) && isFunction)
            {
                return new ComparisonCondition((SqlFunction2)c[0], "", new SqlToken("", ValueKind.Text));
            }

            // -------------------
            // Get the operator
            // -------------------
            tokenizer.NextToken( );

            // -------------------
            // Check for comparisons that have two items.
            // -------------------
            if (NamesEqual("IS", op.Text))
            {
                // -------------------
                // Check for is not. 
                // -------------------
                SqlToken peek = tokenizer.PeekToken( );
                // IS followed by NOT is merged into one IS NOT operator.
                if (NamesEqual("NOT", peek.Text))
                {
                    peek = tokenizer.NextToken( );
                    op = new SqlToken("IS NOT", ValueKind.Operator);
                }
            }
            if (NamesEqual("NOT", op.Text))
            {
                // -------------------
                // Check for 'not like'
                // -------------------
                SqlToken peek2 = tokenizer.PeekToken( );
                // NOT LIKE and NOT IN are merged the same way, so later checks see a single
                // operator text.
                if (NamesEqual("LIKE", peek2.Text))
                {
                    peek2 = tokenizer.NextToken( );
                    op = new SqlToken("NOT LIKE", ValueKind.Operator);
                }
                else if (NamesEqual("IN", peek2.Text))
                {
                    peek2 = tokenizer.NextToken( );
                    op = new SqlToken("NOT IN", ValueKind.Operator);
                }
            }
            // -------------------
            // An IN list is read either as a group of tokens or, for a subquery,
            // as text.
            // -------------------
            SqlToken nextToken = tokenizer.NextToken( );
            if (NamesEqual("IN", op.Text) || NamesEqual("NOT IN", op.Text))
            {
                if (nextToken.Equals("("))
                {
                    nextToken = tokenizer.NextToken( );
                    TextBuilder text = null;
                    TokenGroup group = null;
                    // A list that starts with SELECT is kept as text, joined with single spaces
                    // and with quoted tokens wrapped again in single quotes. Any other list
                    // becomes a token group. Either way, reading stops at the first ')' or at the
                    // end of input.
                    if (nextToken.Equals("SELECT"))
                    {
                        text = new TextBuilder( );
                    }
                    else
                    {
                        group = new TokenGroup( );
                    }
                    while (!nextToken.IsEmpty( ) && !nextToken.Equals(")"))
                    {
                        if (group != null)
                        {
                            // Commas are dropped from a value list, and each placeholder gets the
                            // next parameter number.
                            if (nextToken.Equals(SqlToken.Placeholder))
                            {
                                // Each placeholder becomes a numbered parameter.
                                group.AddToken(new SqlToken("@" + this.ParameterCounter++, ValueKind.Identifier));

                            }
                            else
                            {
                                if (!nextToken.Equals(","))
                                {
                                    group.AddToken(nextToken);
                                }
                            }
                        }
                        else
                        {
                            if (text.GetLength( ) > 0)
                            {
                                text.AppendString(" ");
                            }
                            if (nextToken.IsQuoted)
                            {
                                text.AppendString("'").AppendString(nextToken.Text).AppendString("'");
                            }
                            else
                            {
                                text.AppendString(nextToken.Text);
                            }
                            
                        }
                        nextToken = tokenizer.NextToken( );
                    } // while
                    if (group != null)
                    {
                        // The group itself becomes the right-hand token, with its text taken from
                        // the group's ToString.
                        nextToken = group;
                        nextToken.Text = group.ToString( );
                    }
                    else
                    {
                        nextToken = new SqlToken("(" + text.ToString( ) + ")", ValueKind.Text);
                    }
                }
                else
                {
                    throw CacheErrors.l("SqlException", "The [{0}] must be followed by a list of items enclosed in a parenthesis.", new object[] { op.Text });
                }
            }
            // Function conditions skip this check because their right side may be empty.
            if ((first.IsEmpty( ) || op.IsEmpty( ) || nextToken.IsEmpty( )) && !isFunction)
            {
                throw tokenizer.CreateError(CacheErrors.i("Unexpected end of statement while parsing criteria.", new object[0]));
            }
            // Placeholders share one counter with IN lists in statement order. For a IN (?, ?) AND
            // b = ?, the three placeholders become @1, @2 and @3.
            if (nextToken.Equals(SqlToken.Placeholder))
            {
                nextToken = new SqlToken("@" + this.ParameterCounter++, ValueKind.Identifier);
            }
            SqlToken nextToken3 = tokenizer.PeekToken( );
            SqlFunction2 lastFunction = null;
            // A '(' after the value means the value was a function name. ReadFunction starts from
            // that current token and uses its own column array, so c is not overwritten.
            if (nextToken3.Equals("("))
            {
                lastFunction = this.ReadFunction(tokenizer, null, new SqlArgument[1]);
            }
            if (isFunction)
            {
                if (lastFunction != null)
                {
                    return new ComparisonCondition((SqlFunction2)c[0], op.Text, lastFunction);
                }
                return new ComparisonCondition((SqlFunction2)c[0], op.Text, nextToken);
            }
            else
            {
                if (lastFunction != null)
                {
                    return new ComparisonCondition(first, op.Text, lastFunction);
                }
                return new ComparisonCondition(first, op.Text, nextToken);
            }
        }
        /// <summary>
        /// Determines if two strings are equal, ignoring case. 
        /// </summary>
        /// <param name="first">A string to be compared.</param>
        /// <param name="second">A string to be compared.</param>
        /// <returns>False if the strings are not the same.</returns>
        private static bool NamesEqual(string first, string second)
        {
            return StringUtil.EqualsIgnoreCase(first, second);
        }
        /// <summary>
        /// Parses a database function as it's used in a statement.
        /// </summary>
        /// <param name="tokenizer">The object to be parsed.</param>
        /// <param name="alias">The alias passed on to the argument columns.</param>
        /// <param name="column">This is the input and output of the function.</param>
        /// <returns>The token that this function represents.</returns>
        private SqlFunction2 ReadFunction(SqlTokenizer tokenizer, string alias, SqlArgument[] column)
        {
            // The current token must be the function name, with '(' next. The first NextToken
            // skips that '('.
            SqlFunction2 RetVal = new SqlFunction2("");
            RetVal.DefaultValue = tokenizer.CurrentToken();
            RetVal.Name = RetVal.DefaultValue.Text;
            bool flag = false;
            tokenizer.NextToken( );
            SqlToken nextToken = tokenizer.NextToken();
            bool flag2 = false;

            // DISTINCT right after the '(' is folded into the name, so COUNT(DISTINCT x) becomes a
            // function named COUNT_DISTINCT. With COUNT(DISTINCT(x)), the inner '(' is consumed
            // here and flag2 skips the token after each column argument.
            if (RetVal.Name != null && nextToken.Equals("DISTINCT"))
            {
                RetVal.Name = RetVal.Name + "_DISTINCT";
                if (tokenizer.PeekToken().Equals("("))
                {
                    flag2 = true;
                    tokenizer.NextToken();
                    nextToken= tokenizer.NextToken( );
                }
                else
                {
                    nextToken = tokenizer.NextToken( );
                }
            }
            // flag is true after a comma or an operator, meaning an argument must come next.
            // Running out of input then gives the "Expected a parameter" error.
            while (!nextToken.Equals(")"))
            {
                if (nextToken.IsEmpty( ))
                {
                    if (flag)
                    {
                        throw tokenizer.CreateError(CacheErrors.i("Unexpected end of statement. Expected a parameter.", new object[0]));
                    }
                    throw tokenizer.CreateError(CacheErrors.i("Unexpected end of statement. Expected end parenthesis.", new object[0]));

                }

                if (nextToken.IsKeyword("FROM"))
                {
                    throw tokenizer.CreateError(CacheErrors.i("Expected end parenthesis. Found {0}.", new object[] { nextToken.Text }));
                }
                // Identifiers that are not parameters are read as columns, so a nested function
                // call also becomes one argument.
                if (nextToken.Kind == ValueKind.Identifier && !nextToken.IsParameter())
                {
                    this.ReadColumnName(tokenizer, true, alias, column);
                    if (flag2)
                    {
                        tokenizer.NextToken();
                    }
                    RetVal.Arguments.Add(column[0]);
                    flag = false;
                    // CAST adds three more arguments after the value: the type token, the length
                    // and the scale. CAST(Price AS DECIMAL(10,2)) gives Price, DECIMAL, 10, 2, and
                    // CAST(Price AS INT) gives Price, INT, -1, -1. The name check ignores case.
                    if (RetVal.Name.ToUpper().Equals("CAST"))
                    {
                        tokenizer.ExpectToken("AS");

                        SqlToken dataType; 
                        dataType = tokenizer.NextToken();
                        if (dataType.Kind != ValueKind.Identifier)
                        {
                            throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]. Expected datatype.", new object[] { dataType }));
                        }
                        SqlToken length = new SqlToken("-1", ValueKind.Number);
                        SqlToken scale = new SqlToken("-1", ValueKind.Number);
                        if (tokenizer.PeekToken( ).Equals("("))
                        {
                            tokenizer.NextToken( );
                            length = tokenizer.NextToken( );
                            if (length.Kind != ValueKind.Number)
                            {
                                throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]. Expected length.", new object[] { length }));
                            }
                            if (tokenizer.PeekToken( ).Equals(","))
                            {
                                tokenizer.NextToken( );
                                scale = tokenizer.NextToken( );
                                if (scale.Kind != ValueKind.Number)
                                {
                                    throw tokenizer.CreateError(CacheErrors.i("Syntax error near [{0}]. Expected scale.", new object[] { scale }));
                                }
                            }
                            // This ')' closes only the type's length list. The loop below reads
                            // the function's own ')'.
                            tokenizer.ExpectToken(")");
                        }
                        RetVal.Arguments.Add(dataType);
                        RetVal.Arguments.Add(length);
                        RetVal.Arguments.Add(scale);
                    }
                    
                }
                else if (nextToken.IsNamed(","))
                {
                    // A comma right after another comma or an operator throws.
                    if (RetVal.Arguments.Jb( ) == 0 || flag)
                    {
                        throw tokenizer.CreateError(CacheErrors.i("Unexpected delimiter '{0}'.", new object[] { nextToken.Text }));
                    }
                    flag = true;
                }
                else
                {
                    // Other tokens, such as numbers, strings and operators, are stored raw. An
                    // operator sets flag so the token after it is accepted as its operand, as in x
                    // + 1.
                    if (RetVal.Arguments.Jb( ) > 0 && !flag)
                    {
                        throw tokenizer.CreateError(CacheErrors.i("Expected ',', found '{0}'", new object[] { nextToken.Text }));
                    }
                    RetVal.Arguments.Add(nextToken);
                    if (nextToken.Kind == ValueKind.Operator)
                    {
                        flag = true;

                    }
                    else
                    {
                        flag = false;
                    }
                }
                // The loop ends with the function's ')' as the current token, and callers continue
                // from there.
                nextToken = tokenizer.NextToken( );
            }
            return RetVal;
        }

    }
}
