/*
 * Opens and reads the rows of one table in a join by pushing a query down to a data source, and
 * also tracks its read position and paging. OpenResultSet picks a statement and a trace message
 * from the table's kind (pivot, nested join, table-valued function or sub-query). It then sends
 * select and union statements to ExecuteParameterizedQuery and everything else to
 * ExecutePushedQuery. ExecutePushedQuery either short-circuits with an empty, function or
 * metadata-only result, or runs the composed query as horizontal slices, a vertical slice or a
 * single command. FillRow only yields rows after PositionAtStart or a successful GetRowsInNextPage
 * has set the shared isPositioned flag.
 */
using System;
using System.Collections.Generic;

using EvdeFen.Sql;

namespace App.Reporting.Requests {
  /// <summary>
  /// Behavior value 2, which the trace text in this class labels schema-only, is passed along to
  /// mean that only metadata is wanted.
  /// </summary>
  internal class PushdownReader : ResultSetReaderBase<IResultSet> {
    private IDataAccess dataAccess;
    private QueryExecutor executor;
    /// <summary>
    /// Picks the executor's own data access over the injected one for the final pushed query, and
    /// is passed to every query composition.
    /// </summary>
    private bool isLeftSemi;
    /// <summary>
    /// Read once from the executor's options, defaulting to false, and handed to every RowValue
    /// built by FillRow.
    /// </summary>
    private bool useRsbTime;
    /// <summary>
    /// Set by PositionAtStart and GetRowsInNextPage and cleared by FillRow once the result set runs
    /// out, so FillRow returns null until the reader is positioned again.
    /// </summary>
    private bool isPositioned = false;

    internal PushdownReader(IDataAccess dataAccess, QueryExecutor executor, SqlTable table, JoinType joinType, ReadContext context) : base(table, joinType, context) {
      this.dataAccess = dataAccess;
      this.executor = executor;
      this.isLeftSemi = joinType == JoinType.LEFT_SEMI;
      useRsbTime = executor.Vl().fi(DbOptions.UseRSBTime, false);
    }

    protected override ColumnInfo[] ReadMetadata(IResultSet resultSet, ExecutionContext context) {
      ColumnInfo[] metadata = resultSet.GetMetadata();
      return metadata;
    }

    protected override void CloseReader(IResultSet resultSet) {
      bool isNull = resultSet == null;
      if (!isNull) {
        resultSet.Close();
      }
    }

    /// <summary>
    /// Branches are tested in a fixed order (pivot, then nested join, then function-value table,
    /// then plain sub-query), so a pivoted table is never treated as a nested join. The message
    /// stays empty unless QueryTrace.byq is on.
    /// </summary>
    protected override IResultSet OpenResultSet(ExecutionContext context, SqlTable table, ColumnInfo[] metadata, RowBuffer row, int behavior) {
      string message = QueryTrace.byq ? ("Composing query to push into '" + dataAccess + "'") : "";
      bool pushJoin = false;
      SqlQueryStatement statement = null;
      ComposedQuery composed;
      // Pivot case: the composed first select is rewritten by context.fh with the source column
      // names. If fh returns null, statement is null and execution falls through to
      // ExecutePushedQuery.
      bool skip = table.GetPivot() == null;
      if (!skip) {
        composed = context.MY(this.isLeftSemi, table, new QueryParameterCollection(), executor.Vl());
        statement = composed.Jl()[0].GetSelect();
        string[] columnNames = GetPivotColumnNames(statement.GetColumns(), table, context, metadata, row);
        statement = context.fh(statement, table, columnNames);
        skip = statement == null || !QueryTrace.byq;
        if (!skip) {
          message = ("*** Construct and execute internal " + (table.GetPivot().GetType() == PIVOTType.PIVOT ? "pivot" : "unpivot") + " query ***\n\t" + statement);
        }
      } else {
        skip = table.GetNestedJoin() == null;
        if (!skip) {
          string name = table.GetName();
          // Only a non-empty name starting with the "mj1234567890" prefix is pushed as a join.
          // That case leaves statement null so ExecutePushedQuery handles it, while other nested
          // joins get a composed select.
          skip = (StringHelper2.P(name) || !name.StartsWith("mj1234567890"));
          if (!skip) {
            pushJoin = true;
          } else {
            composed = context.MY(this.isLeftSemi, table, new QueryParameterCollection(), executor.Vl());
            statement = composed.Jl()[0].GetSelect();
          }
          // Only the message is chosen here, so the join kind does not depend on tracing.
          skip = !QueryTrace.byq;
          if (!skip) {
            message = (pushJoin ? "*** Pushing join ***" : "*** Executing nested join ***");
          }
        } else {
          // Function-value tables set no statement and always go through ExecutePushedQuery.
          skip = !table.IsFunctionValueTable();
          if (!skip) {
            skip = !QueryTrace.byq;
            if (!skip) {
              message = "*** Executing TVF-query ***";
            }
          } else {
            statement = table.GetQuery();
            skip = statement == null;
            if (!skip) {
              skip = !QueryTrace.byq;
              if (!skip) {
                  message = ("*** Executing sub-query ***\n\t" + statement);
              }
              // Only when schema-only was not already requested: context.Qr runs first, then a
              // true context.QY switches this call to behavior 2.
              skip = behavior == 2;
              if (!skip) {
                context.Qr(table);
                skip = !context.QY(table);
                if (!skip) {
                  behavior = 2;
                  skip = !QueryTrace.byq;
                  if (!skip) {
                      message = ("*** Executing sub-query (schema-only detected) ***\n\t" + statement);
                  }
                }
              }
            }
          }
        }
      }
      IResultSet result = null;
      System.Exception error = null;
      try {
        QueryTrace.y(message);
        // Only SqlSelectStatement, SqlSelectUnionStatement and UnionStatementBuilder statements
        // are executed with their own parameters. A null or other statement goes through the
        // composed, pushed path.
        result = statement != null && (statement is SqlSelectStatement || statement is SqlSelectUnionStatement || statement is UnionStatementBuilder) ? ExecuteParameterizedQuery(statement, row, behavior, context) : ExecutePushedQuery(table, context, behavior);
      }
      catch (System.Exception ex) {
        error = ex;
        // The exception is rethrown unchanged; it is caught only so the finally block can pass it
        // to QueryTrace.m together with the (then null) result.
        throw;
      }
      finally {
        QueryTrace.m(error, result);
      }
      IResultSet opened = result;
      return opened;
    }

    /// <summary>
    /// Returns null unless the column list has a wildcard; PIVOT always counts as having one.
    /// Otherwise it returns one name per source column, in source order, using the alias when
    /// present and the column name otherwise.
    /// </summary>
    private string[] GetPivotColumnNames(SqlCollection<SqlColumn> columns, SqlTable table, ExecutionContext context, ColumnInfo[] metadata, RowBuffer row) {
      bool hasWildcard = table.GetPivot().GetType() == PIVOTType.PIVOT;
      bool flag = hasWildcard;
      if (!flag) {
        SqlCollectionEnum<SqlColumn> enumerator = columns.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            SqlColumn column = enumerator.Current;
            // UNPIVOT scans the select list and stops at the first SqlWildcardColumn or column
            // whose name passes the helper check against "*".
            flag = (column is SqlWildcardColumn || StringHelper2.c(column.GetColumnName(), "*"));
            if (flag) {
              hasWildcard = true;
              break;
            }
          }
        }
        finally {
          flag = enumerator == null;
          if (!flag) {
            ((IDisposable) enumerator).Dispose();
          }
        }
      }
      ColumnInfo[] sourceColumns = null;
      flag = !hasWildcard;
      if (!flag) {
        // A source table's columns come straight from the metadata provider. Anything else is
        // reopened as a copy whose last constructor argument is null, with behavior 2, just to
        // read its metadata.
        flag = !table.IsSourceTable();
        if (!flag) {
          sourceColumns = executor.Vl().GetColumns(table.GetCatalog(), table.GetSchema(), table.GetName());
        } else {
          SqlTable pivotSource = new SqlTable(table.GetCatalog(), table.GetSchema(), table.GetName(), table.GetAlias(), table.GetJoin(), table.GetNestedJoin(), table.GetQuery(), table.GetTableValueFunction(), table.GetCrossApply(), null);
          IResultSet sourceResult = this.OpenResultSet(context, pivotSource, metadata, row, 2);
          sourceColumns = sourceResult.GetMetadata();
        }
      }
      flag = !(sourceColumns == null);
      if (!flag) {
        return null;
      }
      string[] names = new string[sourceColumns.Length];
      HashSet<string> seen = new HashSet<string>();
      for (int index = 0; index < sourceColumns.Length; index ++) {
        ColumnInfo info = sourceColumns[index];
        string name = StringHelper2.P(info.GetColumnAlias()) ? info.GetColumnName() : info.GetColumnAlias();
        // Duplicates are detected case-insensitively, so "Amount" and "AMOUNT" collide. The
        // duplicate is still stored after ColumnNameHelper.j is called with a table named by the
        // pivot alias.
        string key = name.ToLower();
        flag = seen.Contains(key);
        if (flag) {
          ColumnNameHelper.j(name, new SqlTable(table.GetPivot().GetAlias()));
        }
        seen.Add(key);
        names[index] = name;
      }
      return names;
    }

    /// <summary>
    /// The checks run in order, and each may return early: empty-result check, table-value
    /// function, metadata-only request, horizontal slices, vertical slice, executor-run command,
    /// server function, then plain pushed execution.
    /// </summary>
    private IResultSet ExecutePushedQuery(SqlTable table, ExecutionContext context, int behavior) {
      bool skip = !EmptyResultCheck.B(table);
      if (!skip) {
        return EmptyResultCheck.g();
      }

      skip = !TableValueFunctions.E(table);
      if (!skip) {
        return TableValueFunctions.s(table.GetTableValueFunction());
      }

      MetadataProvider provider = executor.Vl();
      QueryParameterCollection parameters = new QueryParameterCollection();
      ComposedQuery composed = context.MY(this.isLeftSemi, table, parameters, provider);
      SqlParser[] parsers = composed.Jl();

      // When context.QY says an empty result is expected, a source table returns provider metadata
      // without running any query. Other tables keep executing, but with behavior forced to 2.
      skip = !context.QY(table);
      if (!skip) {
        skip = !table.IsSourceTable();
        if (!skip) {
          skip = !QueryTrace.byq;
          if (!skip) {
            string message = parsers.Length > 1 ? "!!! Sliced pushed query suppressed because the empty resultset is expected. Metadata request only !!!" : ("!!! Pushed query suppressed because the empty resultset is expected. Metadata request only !!! -> \n\t" + parsers[0].GetSelect());
            QueryTrace.W(message);
          }
          ColumnInfo[] columns = provider.GetColumns(table.GetCatalog(), table.GetSchema(), table.GetName());
          // The provider columns are converted with InfoUtilities.ConvertToMetaInfos before
          // wrapping, and the wrapper drops pseudo columns.
          IResultSet metadataOnly = CreateMetadataResultSet((ColumnInfo[]) InfoUtilities.ConvertToMetaInfos(columns));
          return metadataOnly;
        }

        behavior = 2;
        skip = !QueryTrace.byq;
        if (!skip) {
          string message = ("!!! Pushed query assigned with CCmdBehavior.SCHEMA_ONLY because the empty resultset is expected !!! -> \n\t" + parsers[0].GetSelect());
          QueryTrace.W(message);
        }
      }
      // Parameters are narrowed to those the first select references. With several slices, the
      // other slices are not consulted for this filtering.
      skip = parsers[0].GetSelect() == null;
      if (!skip) {
        parameters = FilterParameters(parameters, parsers[0].GetSelect());
      }
      // Computed before slicing so every later execution path gets the same choice between the
      // executor and a data access.
      bool useExecutor = context.QX(table) || composed.JZ();
      // More than one parser means a sliced query. Every slice's select is added to one
      // SliceCollector and run as a union result.
      skip = parsers.Length <= 1;
      if (!skip) {
        UnionStatementBuilder union = new SliceCollector();
        skip = !QueryTrace.byq;
        if (!skip) {
          QueryTrace.W("*** Sliced! Composing united resultset with ");
        }
        for (int index = 0; index < parsers.Length; index ++) {
          SqlParser slice = parsers[index];
          skip = !QueryTrace.byq;
          if (!skip) {
            Console.Out.WriteLine("\t\tslice (" + index + ") >>> " + slice.GetStatement());
          }
          union.v(slice.GetSelect());
        }
        return ExecuteSlices(union, parameters, behavior, context, useExecutor);
      }

      // Vertical slicing is only tried for non-schema-only requests, and only when the sliceable
      // lookup returns a SliceableStatement whose F() is true.
      skip = behavior == 2;
      if (!skip) {
        object sliceable = context.Jr().Nh().m((ISqlCloneable) table);
        skip = !(sliceable is SliceableStatement) || !((SliceableStatement) sliceable).F();
        if (!skip) {
          UnionStatementBuilder vertical = new VerticalSliceBuilder(((SliceableStatement) sliceable).q());
          vertical.v(parsers[0].GetSelect());
          skip = !QueryTrace.byq;
          if (!skip) {
            QueryTrace.W(("*** Slicing the pushed query vertically *** -> \n\t" + parsers[0].GetSelect()));
          }
          IResultSet sliced = this.ExecuteVerticalSlice(vertical, parameters, behavior, context, useExecutor);
          skip = sliced == null;
          if (!skip) {
            return sliced;
          }
          // A null vertical result is not fatal. This warning is written whether or not tracing is
          // on, and the single pushed command below runs instead.
          QueryTrace.W(("*** (Warning!) Slicing the pushed query vertically did not succeed *** -> \n\t" + parsers[0].GetSelect()));
        }
      }
      ProviderCommand command = executor.fX(context.Jr().NU(), parsers[0], context.Jr().NG());
      skip = !QueryTrace.byq;
      if (!skip) {
        SqlQueryStatement select = parsers[0].GetSelect();
        string text = select == null ? parsers[0].GetOriginal() : select.ToString();
        QueryTrace.W(("*** Pushed query " + (behavior == 2 ? "(schema only) " : "") + "*** -> \n\t" + text));
      }
      // The command goes to executor.Vw before either execution path, so both the executor and the
      // data-access path see it.
      executor.Vw(command);
      skip = !useExecutor;
      if (!skip) {
        IResultSet executed = executor.ExecuteQuery(command, parameters, behavior);
        return executed;
      }

      // Left-semi joins run through the executor's VZ() access, all other joins through the
      // injected data access.
      IDataAccess access = this.isLeftSemi ? executor.VZ() : dataAccess;
      skip = !table.IsFunctionValueTable();
      if (!skip) {
        // For function-value tables, ColumnNameHelper.y selects pass-through mode. Otherwise,
        // unless provider.fp returns true, a ServerFunctionExecutor may run it.
        skip = !ColumnNameHelper.y(table);
        if (!skip) {
          command.SetQueryPassThrough(true);
        } else {
          skip = provider.fp("", false);
          if (!skip) {
            skip = !ServerFunctionExecutor.v(table);
            if (!skip) {
              ServerFunctionExecutor functionExecutor = new ServerFunctionExecutor(provider, provider.fZ());
              IResultSet functionResult = functionExecutor.ExecuteQuery(command, parameters, behavior);
              return functionResult;
            }

            // The function name must match an entry of the ServerSideFunctions option. A null list
            // or no match throws, so unsupported functions fail before any query is sent.
            string[] functions = provider.fw(DbOptions.ServerSideFunctions, null);
            bool supported = false;
            for (int index = 0; functions != null && index < functions.Length && !supported; index ++) {
              string function = functions[index];
              supported = StringHelper2.c(table.GetName(), function);
            }

            skip = supported;
            if (!skip) {
              throw new Exception("Table value function [" + table.GetName() + "] is not supported");
            }
          }
        }
      }

      QueryTrace.P(parameters, "Pushed parameters: ");
      IResultSet pushed = access.ExecuteQuery(command, parameters, behavior);
      return pushed;
    }

    /// <summary>
    /// The result follows the order of the statement's parameter list. Each parameter expression
    /// takes the first collection entry with a matching name, unmatched expressions add nothing,
    /// and collection entries never referenced are dropped.
    /// </summary>
    private QueryParameterCollection FilterParameters(QueryParameterCollection parameters, SqlQueryStatement statement) {
      QueryParameterCollection filtered = new QueryParameterCollection();
      SqlCollection<SqlValueExpression> expressions = statement.GetParameterList();
      SqlCollectionEnum<SqlValueExpression> expressionEnumerator = expressions.GetEnumerator();
      bool flag;
      try {
        while (expressionEnumerator.MoveNext()) {
          SqlValueExpression expression = expressionEnumerator.Current;
          flag = expression.IsParameter();
          if (!flag) {
            continue;
          }

          SqlCollectionEnum<QueryParameter> parameterEnumerator = parameters.GetEnumerator();
          try {
            while (parameterEnumerator.MoveNext()) {
              QueryParameter parameter = parameterEnumerator.Current;
              flag = StringHelper2.c(parameter.GetName(), expression.GetParameterName());
              if (!flag) {
                continue;
              }

              // The break keeps one entry per expression even if several parameters share the
              // name. An expression repeated in the list adds its match again.
              filtered.Add(parameter);
              break;
            }
          }
          finally {
            flag = parameterEnumerator == null;
            if (!flag) {
              ((IDisposable) parameterEnumerator).Dispose();
            }
          }
        }
      }
      finally {
        flag = expressionEnumerator == null;
        if (!flag) {
          ((IDisposable) expressionEnumerator).Dispose();
        }
      }
      QueryParameterCollection result = filtered;
      return result;
    }

    private IResultSet CreateMetadataResultSet(ColumnInfo[] columns) {
      IResultSet result = new MetadataResultSet(columns);
      return result;
    }

    /// <summary>
    /// R() is called on the union result before it is handed back, so the caller receives it
    /// already prepared.
    /// </summary>
    private IResultSet ExecuteSlices(UnionStatementBuilder union, QueryParameterCollection parameters, int behavior, ExecutionContext context, bool useExecutor) {
      UnionResultSet unionResult = new UnionResultSet(union.D(), dataAccess, executor, parameters, behavior, context, useExecutor);
      unionResult.R();
      IResultSet result = unionResult;
      return result;
    }

    /// <summary>
    /// A null return tells ExecutePushedQuery that vertical slicing failed and the single-command
    /// path should be used.
    /// </summary>
    private IResultSet ExecuteVerticalSlice(UnionStatementBuilder union, QueryParameterCollection parameters, int behavior, ExecutionContext context, bool useExecutor) {
      ProviderCommand command = executor.fX(context.Jr().NU(), new SqlParser(union), null);
      IResultSet result = context.Jr().Nh().R(command, parameters, behavior, executor, executor.Vl());
      return result;
    }

    /// <summary>
    /// Returns null when context.QT has no cursor for the statement; otherwise the cursor is first
    /// set up with the execution context.
    /// </summary>
    private StatementCursor OpenCursor(SqlQueryStatement statement, ExecutionContext context) {
      StatementCursor cursor = context.QT(statement);
      StatementCursor result;
      bool isNull = cursor == null;
      if (!isNull) {
        cursor.Jp(context);
      }

      result = cursor;
      return result;
    }

    /// <summary>
    /// Same as OpenCursor, but the cursor is set up with the current row through JM instead of the
    /// context.
    /// </summary>
    private StatementCursor OpenCursorForRow(SqlQueryStatement statement, ExecutionContext context, RowBuffer row) {
      StatementCursor cursor = context.QT(statement);
      StatementCursor result;
      bool isNull = cursor == null;
      if (!isNull) {
        cursor.JM(row);
      }

      result = cursor;
      return result;
    }

    protected bool IsRsbTimeEnabled() {
      bool enabled = useRsbTime;
      return enabled;
    }

    /// <summary>
    /// Unlike FilterParameters, every entry of the statement's parameter list becomes a parameter,
    /// carrying its own name, data type and value.
    /// </summary>
    protected IResultSet ExecuteParameterizedQuery(SqlQueryStatement statement, RowBuffer row, int behavior, ExecutionContext context) {
      QueryParameterCollection parameters = new QueryParameterCollection();
      SqlCollectionEnum<SqlValueExpression> enumerator = statement.GetParameterList().GetEnumerator();
      try {
        while (enumerator.MoveNext()) {
          SqlValueExpression expression = enumerator.Current;

          QueryParameter parameter = new QueryParameter(expression.GetParameterName(), expression.GetParameterDataType(), expression.GetParameterValue());
          parameters.Add(parameter);
        }
      }
      finally {
        bool isNull = enumerator == null;
        if (!isNull) {
          ((IDisposable) enumerator).Dispose();
        }
      }
      ProviderCommand command = executor.fX(context.Jr().NU(), new SqlParser(statement), null);
      bool useCursor = false;
      // When Ia() is true, a cursor is opened from the row when one is given and from the context
      // otherwise. The cursor is attached only if found, but useCursor becomes true either way.
      bool skip = !Ia();
      if (!skip) {
        StatementCursor cursor = row == null ? OpenCursor(statement, context) : this.OpenCursorForRow(statement, context, row);
        skip = cursor == null;
        if (!skip) {
          command.Vi(cursor);
        }
        useCursor = true;
      } else {
        skip = !(statement is MockedStatement);
        if (!skip) {
          // A MockedStatement whose g() is false skips the executor and runs directly on the
          // injected data access with behavior 0. The requested behavior is ignored on that path.
          skip = ((MockedStatement) statement).g();
          if (!skip) {
            skip = !QueryTrace.byq;
            if (!skip) {
              QueryTrace.W(("*** Part of the mocked query pushed directly to provider  -> \n\t" + statement));
            }
            IResultSet direct = dataAccess.ExecuteQuery(command, parameters, 0);
            return direct;
          }
          useCursor = true;
        }
      }
      // All other cases, including mocked statements whose g() is true, go through executor.MX
      // with the cursor choice.
      IResultSet executed = executor.MX(command, parameters, behavior, useCursor);
      IResultSet result = executed;
      return result;
    }

    /// <summary>
    /// Moves to SeekPositions.bzr and enables FillRow, which reads nothing until this or a page
    /// change has run.
    /// </summary>
    protected override void PositionAtStart(IResultSet resultSet) {
      resultSet.Absolute(SeekPositions.bzr);
      this.isPositioned = true;
    }

    /// <summary>
    /// Returns null and clears the positioned state when there is no result set, the reader is not
    /// positioned, or Next() finds no more rows. Otherwise it appends one RowValue per metadata
    /// column to the given row.
    /// </summary>
    protected override RowBuffer FillRow(IResultSet resultSet, RowBuffer row) {
      bool hasRow = resultSet != null && this.isPositioned && resultSet.Next();
      RowBuffer result;
      if (!hasRow) {
        this.isPositioned = false;
        result = null;
      } else {
        ColumnInfo[] metadata = resultSet.GetMetadata();
        for (int index = 0; index < metadata.Length; index ++) {
          row.Qk(new RowValue(resultSet.GetValue(index), metadata[index].GetDataType(), useRsbTime));
        }

        result = row;
      }

      return result;
    }

    /// <summary>
    /// The result set must implement IPageResult, or the cast throws InvalidCastException. Returns
    /// the current page's row count, or -1 when the index cannot be set to -1.
    /// </summary>
    protected override int GetRowsInPage2(IResultSet resultSet) {
      bool failed = !((IPageResult) resultSet).SetIndexWithinPage(-1);
      int rows;
      if (!failed) {
        rows = ((IPageResult) resultSet).GetRowsInPage();
      } else {
        rows = -1;
      }

      return rows;
    }

    protected override int GetRowsInNextPage(IResultSet resultSet) {
      // Short-circuits: if NextPage fails, the index is not reset. Only when both succeed does the
      // reader become positioned again, so FillRow reads the new page.
      bool failed = !((IPageResult) resultSet).NextPage() || !((IPageResult) resultSet).SetIndexWithinPage(-1);
      int rows;
      if (!failed) {
        this.isPositioned = true;
        rows = ((IPageResult) resultSet).GetRowsInPage();
      } else {
        rows = -1;
      }

      return rows;
    }

    protected override void RegisterNextPageWatcher(IResultSet resultSet, INextPageWatcher watcher) {
      resultSet.AddNextPageWatcher(watcher);
    }

    #region Nested Types
    /// <summary>
    /// Result set with columns but no rows: movement returns false, values are null, rows affected
    /// is 0, and Close and watcher registration do nothing.
    /// </summary>
    private sealed class MetadataResultSet : IResultSet {
      private ColumnInfo[] columns;

      public MetadataResultSet(ColumnInfo[] metadata) {
        columns = metadata;
        // A null array becomes an empty one. Otherwise columns whose "IsPseudoColumn" extra info
        // passes the helper check against "true" are left out.
        bool flag = !(metadata == null);
        if (!flag) {
          columns = new EvdeFen.Sql.ColumnInfo[0];
        } else {
          ColumnList<ColumnInfo> visible = new ColumnList<ColumnInfo>();
          ColumnInfo[] source = metadata;
          for (int index = 0; index < source.Length; index ++) {
            ColumnInfo column = source[index];
            flag = !StringHelper2.c(column.GetExtraInfo("IsPseudoColumn"), "true");
            if (!flag) {
              continue;
            }

            visible.Add(column);
          }

          // The original array is kept unless something was removed. For example, 5 columns with 1
          // pseudo column gives a new 4-element array.
          flag = visible.kT() >= columns.Length;
          if (!flag) {
            columns = visible.j(typeof(ColumnInfo));
          }
        }
      }

      public bool Previous() {
        bool result = false;
        return result;
      }

      public bool Next() {
        bool result = false;
        return result;
      }

      public bool Absolute(int position) {
        bool result = false;
        return result;
      }

      public void Close() {
      }

      public ColumnInfo[] GetMetadata() {
        ColumnInfo[] result = columns;
        return result;
      }

      public object GetValue(int index) {
        object result = null;
        return result;
      }

      public object GetValue(int index, int option) {
        object result = null;
        return result;
      }

      public int GetColumnCount() {
        int count = columns.Length;
        return count;
      }

      public int GetRowsAffected() {
        int count = 0;
        return count;
      }

      public void AddNextPageWatcher(INextPageWatcher watcher) {
      }
    }
    #endregion
  }
}
