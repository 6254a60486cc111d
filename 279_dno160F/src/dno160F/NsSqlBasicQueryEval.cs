/*
 * Decides how much of a SQL SELECT the connection can run itself and reports it as None, Partial
 * or Complete. CanExecute first rules out subquery sources and downgrades grouping, ordering and
 * DISTINCT to Partial. It then looks up table metadata through gh for the main table and each
 * joined table, registering each under its alias with an NpD evaluator bound to the stored
 * connection. Only if nothing has downgraded the result does the evaluator give the final verdict.
 * CanExecute reads the connection stored by SetConnection.
 */
using EvdeFen.Sql;
using System;

namespace dno160F
{
    class NsSqlBasicQueryEvalResult : IQueryEvaluationResult
    {
        /// <summary>
        /// Set by CanExecute and handed back by GetResultInfo; the other two members of this result
        /// return null.
        /// </summary>
        public ResultInfo Result;
        public SQLQuery GetExecutableQuery()
        {
            SQLQuery query = null;
            return query;
        }

        public ResultInfo GetResultInfo()
        {
            ResultInfo resultInfo = this.Result;
            return resultInfo;
        }

        public LX<object> GetUnsupportedElements()
        {
            LX<object> result = null;
            return result;
        }
    }
    class NsSqlBasicQueryEval : IQueryEvaluation
    {
        DX connection;
        public IQueryEvaluationResult CanExecute(SQLQuery query)
        {
            NsSqlBasicQueryEvalResult b = new NsSqlBasicQueryEvalResult();
            b.Result = ResultInfo.Complete;
            // A null query, or one without a SELECT part, gets None before the statement is read.
            if (query == null || query.GetQuery().GetSelect() == null)
            {
                b.Result = ResultInfo.None;
                return b;
            }
            SqlQueryStatement statement = query.GetQuery().GetSelect();
            // A subquery as the FROM source gives None. Otherwise the first of GROUP BY, ORDER BY
            // or DISTINCT found gives Partial, and the later checks are skipped.
            if (statement.GetTable().GetQuery() != null)
            {
                b.Result = ResultInfo.None;
            }
            else
            {
                if (statement.GetGroupBy().Size() > 0)
                {
                    b.Result = ResultInfo.Partial;
                }
                else if (statement.GetOrderBy().Size() > 0)
                {
                    b.Result = ResultInfo.Partial;
                }
                else if (statement.IsDistinct())
                {
                    b.Result = ResultInfo.Partial;
                }
            }
            NpD evaluator = new NpD();
            evaluator.r(connection);
            // Metadata lookups run only while the result is still Complete, so rejected queries
            // cost no connection calls.
            if (b.Result == ResultInfo.Complete)
            {
                try
                {
                    if (statement.IsJoinQuery())
                    {
                        evaluator.b(statement.GetTable().GetAlias(), gh.d(connection, null, null, statement.GetTableName(), true, true));
                        evaluator.r(statement.GetTable().GetAlias(), gh.D(connection, statement.GetTableName()));
                        SqlCollectionEnum<SqlJoin> enumerator = statement.GetJoins().GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                SqlJoin current = enumerator.Current;
                                // A subquery inside a join gives Partial and stops registering the
                                // remaining joins; the evaluator is then never consulted.
                                if (current.GetTable().GetQuery() != null)
                                {
                                    b.Result = ResultInfo.Partial;
                                    break;
                                }
                                TableInfo tableInfo = gh.d(connection, null, null, current.GetTableName(), true, true);
                                evaluator.b(current.GetTable().GetAlias().ToLower(), tableInfo);
                                evaluator.r(current.GetTable().GetAlias(), gh.D(connection, current.GetTableName()));
                            }
                        }
                        finally
                        {
                            if (enumerator != null)
                            {
                                ((IDisposable)enumerator).Dispose();
                            }
                        }
                    }
                    else
                    {
                        TableInfo tableInfo = gh.d(connection, null, null, statement.GetTableName(), true, true);
                        // A table with no namespace URI metadata gives Partial. A query with a
                        // WHERE clause on a table whose search name is "GetAll" gives None.
                        if (tableInfo.GetExtraInfo("other:namespaceuri") == null)
                        {
                            b.Result = ResultInfo.Partial;
                        }
                        else if (statement.GetCriteria() != null && hy.ua(tableInfo.GetExtraInfo("other:searchname")) == false && tableInfo.GetExtraInfo("other:searchname").Equals("GetAll"))
                        {
                            b.Result = ResultInfo.None;
                        }
                        evaluator.b(statement.GetTable().GetAlias().ToLower(), tableInfo);
                        evaluator.r(statement.GetTable().GetAlias(), gh.D(connection, statement.GetTableName()));
                    }
                }
                catch (Exception ex)
                {
                    // Login-credential and concurrent-session failures are rethrown to the caller.
                    // Any other lookup failure just marks the query as None.
                    string message = hy.Fu(ex);
                    if (message.Contains("INVALID_LOGIN_CREDENTIALS") || message.Contains("WS_CONCUR_SESSION_DISALLWD"))
                    {
                        throw;
                    }
                    b.Result = ResultInfo.None;
                }
            }
            if (b.Result == ResultInfo.Complete)
            {
                // Reached only when every check above passed; the evaluator, now holding all
                // tables by alias, makes the final decision.
                b.Result = evaluator.Y(statement);
            }
            return b;
        }

        public IDataConnection GetConnection()
        {
            return connection;
        }

        public void SetConnection(IDataConnection value)
        {
            // The value must actually be a DX: the cast throws InvalidCastException for any other
            // IDataConnection type.
            connection = (DX)(object)value;
        }
    }

}
