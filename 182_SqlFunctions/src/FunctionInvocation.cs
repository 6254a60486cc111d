using System;

namespace SqlFunctions
{
    /// <summary>
    /// A function call bound to its function definition.
    /// </summary>
    internal class FunctionInvocation
    {
        #region Fields

        protected internal SqlFunction2 Call;

        protected internal FunctionRegistry Registry;

        protected internal FunctionDefinition Definition;

        protected internal string SourceName;

        protected internal ItemList<ColumnInfo2> Columns = null;

        #endregion Fields 

        #region Constructors

        private FunctionInvocation()
        {
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Creates a function invocation for the specified call.
        /// </summary>
        /// <param name="call">
        /// The function call.
        /// </param>
        /// <param name="registry">
        /// The function registry.
        /// </param>
        /// <param name="sourceName">
        /// The table this value belongs to.
        /// </param>
        /// <param name="columns">
        /// The column metadata if it is present, null otherwise.
        /// </param>
        /// <returns>
        /// The function invocation.
        /// </returns>
        public static FunctionInvocation Create(SqlFunction2 call, FunctionRegistry registry, string sourceName, ItemList<ColumnInfo2> columns)
        {
            // Validate runs before Columns is set, so it must not depend on column metadata; a
            // failed check throws and no invocation is returned.
            FunctionInvocation invocation = new FunctionInvocation();
            invocation.Registry = registry;
            invocation.Call = call;
            // Definition may be null for an unknown name; Validate turns that into an "Unknown
            // function" error instead of deferring the failure to evaluation.
            invocation.Definition = registry.GetFunction(call);
            invocation.SourceName = sourceName;
            invocation.Validate();
            invocation.Columns = columns;
            return invocation;
        }

        /// <returns>
        /// The definition of the called function.
        /// </returns>
        public FunctionDefinition GetDefinition()
        {
            return this.Definition;
        }

        /// <summary>
        /// Checks that the function exists and that the number of arguments is allowed.
        /// </summary>
        private void Validate()
        {
            FunctionDefinition definition = Definition;
            if (definition == null)
            {
                // The error shows the called name as written in the query, not the upper-cased
                // lookup key.
                throw CacheErrors.l("sql:function", "Unknown function: {0}", new object[] { this.Call.l });
            }
            // Upper bound is checked first, so a call that is both too long and too short cannot
            // occur; only one message is ever raised.
            if (this.Call.Arguments.ItemCount() > definition.MaxArgs)
            {
                throw new ScriptException("sql:function",
                  "Function '"
                  + this.Call.l
                  +
                  "' accepts at most "
                  + definition.MaxArgs
                  + " arguments.");
            }
            // MinArgs defaults to zero when a definition never sets it, so this check then never
            // fires.
            if (this.Call.Arguments.ItemCount() < definition.MinArgs)
            {
                throw new ScriptException("sql:function",
                  "Function '"
                  + this.Call.l
                  +
                  "' accepts at least "
                  + definition.MinArgs
                  + " arguments.");
            }
        }

        /// <summary>
        /// Evaluates the function call on the specified row.
        /// </summary>
        /// <param name="row">
        /// The row, or null.
        /// </param>
        /// <returns>
        /// The value of the function call.
        /// </returns>
        public string Render(ColumnInfo2 row)
        {
            return this.EvaluateCall(this, row);
        }

        /// <summary>
        /// Evaluates the function call value.
        /// </summary>
        /// <param name="invocation">
        /// The function call value to evaluate.
        /// </param>
        /// <param name="row">
        /// The Data Row to evaluate the function call on.
        /// </param>
        /// <returns>
        /// The value of the function call evaluated on the specified data instance.
        /// </returns>
        private string EvaluateCall(FunctionInvocation invocation, ColumnInfo2 row)
        {
            // Returns null instead of throwing so a half-built invocation renders as a missing
            // value.
            if (invocation == null || invocation.Registry == null)
            {
                return null;
            }

            SqlFunction2 call = invocation.Call;

            FunctionDefinition definition = invocation.Definition;
            if (definition == null)
            {
                return null;
            }

            ItemList<string> values = new ItemList<string>();

            // Arguments that are none of the three handled kinds add no value, so later arguments
            // shift down one position.
            for (int index = 0; index < call.Arguments.ItemCount(); index++)
            {
                Object argument = call.Arguments.GetItem(index);
                if (argument is SqlFunction2)
                {
                    // Nested calls are re-created through Create, so each inner call is validated
                    // on every evaluation and an unknown or badly sized inner call throws here.
                    values.Add(this.EvaluateCall(FunctionInvocation.Create((SqlFunction2)argument, invocation.Registry, invocation.SourceName, invocation.Columns), row));
                }
                else if (argument is SqlArgument)
                {
                    SqlArgument column = (SqlArgument)argument;
                    string name = column.Name;
                    // Only the last dotted segment is the column name; for "t.Sessions" the lookup
                    // uses "Sessions".
                    string[] parts = name.Split('.');
                    if (parts.Length > 0)
                    {
                        name = this.ResolveColumnName(parts[parts.Length - 1], Columns);
                        if (column.Alias != null && !column.Alias.Equals(""))
                        {
                            // Aliased columns are stored under "alias_column", for example alias
                            // "a" and column "Sessions" gives "a_Sessions".
                            name = column.Alias + '_' + name;
                        }
                    }
                    // With no row, as in Translate, every column argument evaluates to null while
                    // literals and nested calls still produce values.
                    values.Add(row == null ? null : row.lZ(name));
                }
                else if (argument is SqlToken)
                {
                    values.Add(((SqlToken)argument).Text);
                }
            }

            // The split below matters: definitions receive the first value as "arguments" and the
            // rest as "extraArguments".
            if (values.Jn() == 0)
            {
                return definition.Evaluate(row, call, null, new string[0]);
            }
            else if (definition.Name.Equals("EXPR"))
            {
                // EXPR gets all values as extra arguments and no primary argument, unlike every
                // other function.
                return definition.Evaluate(row, call, null, values.Jw(typeof(string)));
            }
            else if (values.Jn() == 1)
            {
                // A single value goes in as the primary argument with an empty extra array, never
                // a null one.
                return definition.Evaluate(row, call, values.Jw(typeof(string)), new string[0]);
            }

            // For values ("a","b","c") this passes ["a"] as the first argument and ["b","c"] as
            // the rest.
            string[] firstArgument = new string[1];
            firstArgument[0] = values.JY(0);
            string[] remainingArguments = new string[values.Jn() - 1];
            SystemHelper.CopyArray(values.Jw(typeof(string)), 1, remainingArguments, 0, remainingArguments.Length);
            return definition.Evaluate(row, call, firstArgument, remainingArguments);
        }

        /// <summary>
        /// Returns the internal name of a column when internal names are in use.
        /// </summary>
        /// <param name="name">
        /// The column name.
        /// </param>
        /// <param name="columns">
        /// The column metadata.
        /// </param>
        /// <returns>
        /// The name to look the value up by.
        /// </returns>
        private string ResolveColumnName(string name, ItemList<ColumnInfo2> columns)
        {
            string result = name;

            // Mapping only happens when the UseInternalName setting is on and metadata was
            // supplied; otherwise the query name is used unchanged.
            if (ConnectorSetup.ConnectionSettings.s("UseInternalName") && columns != null)
            {
                try
                {
                    EntryEnumerator<ColumnInfo2> enumerator = columns.JX();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            ColumnInfo2 column = enumerator.get_Current();
                            // The first column whose name matches ignoring case wins; later
                            // duplicates are not considered.
                            if (ConversionHelper.EqualsIgnoreCase(name, MetadataBuilder.GetColumnName(column)))
                            {
                                result = column.lZ("InternalColumnName");
                                // A column with no internal name falls back to the name from the
                                // query.
                                if (result == null || result.Length <= 0)
                                {
                                    result = name;
                                }
                                break;
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator != null) ((IDisposable)enumerator).Dispose();
                    }
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        #endregion Methods 
    }
}
