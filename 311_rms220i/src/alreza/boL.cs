/*
 * Runs a SQL UPDATE through one of three paths chosen from the statement. J brackets the work
 * between u.V() and u.X() with logging. On the expired-token error, J resets the _expiredtime
 * connection property, calls base.X(true) and runs F one more time. F rejects two tables, ignores
 * anything but an UPDATE and loads the table metadata. It then uses CheckColumns to fill values
 * and choose between a state change, a single-row update by key, or a batched update over the rows
 * of an UPDATE-SELECT. Each path passes its parameters through m.Ab or m.fA and then calls fh on
 * bva; results appended by vQ collect in X, which UpdateSingle turns into output values and
 * UpdateFromSelect passes to g.
 */
using System;
using CData.Sql;


namespace alreza
{
    internal class boL : bFV, by, eV
    {
        /// <summary>
        /// Holds the result objects that vQ appends. Each update path clears it before its fh call
        /// or calls, so what is read afterwards comes only from the current operation.
        /// </summary>
        internal buy X = new buy();

        /// <summary>
        /// Returns a fixed info block describing the operation and a wildcard input; it reads no
        /// state.
        /// </summary>
        public string h()
        {
            bIa builder = new bIa();

            builder.tx("<rsb:info       desc='Executes the merge method.'>");

            builder.tx("<input name='*' desc='Inputs may vary for various operations.' />");

            builder.tx("</rsb:info>");

            String info = builder.ToString();
            return info;
        }

        public void J(bau input)
        {
            // Y(input) runs before the try, so if it throws, neither u.V() nor the finally block
            // is reached.
            Y(input);

            try
            {
                u.V();

                if (!Cr.KY(b))
                {
                    aq.d(b).R(4, "[Connection: {0}] Acquired read lock", m.oE("connectionid"));
                }
                w();
                F(input, o);
            }
            catch (rs ex)
            {
                //如果失败，则需要重新获取令牌
                if (Cr.Wv(ex.d(), "The security context token is expired or is not valid"))
                {
                    // Reached only for an rs whose d() text matches the expired-token message. The
                    // retry of F runs inside the catch, so it happens at most once, and a second
                    // failure of any kind leaves J without the CoreException wrapping below.
                    base.e.SetConnectionProperty("_expiredtime", "");
                    base.X(true);
                    F(input, o);
                }
                else
                {
                    throw bgM.T("CoreException", Cr.wI(ex));
                }
            }
            finally
            {
                // Runs whether F succeeds, is retried or throws, so u.X() follows every path
                // through the try.
                u.X();

                if (!Cr.KY(b))
                {
                    aq.d(b).R(4, "[Connection: {0}] Released read lock", m.oE("connectionid"));
                }
            }
        }

        /// <summary>
        /// Routes an UPDATE to one path. If CheckColumns returns an operation (a
        /// statecode/statuscode change), it goes to UpdateState; with no SELECT, to UpdateSingle
        /// using operations.ti(); otherwise, after a server version check, to UpdateFromSelect
        /// using operations.tE(). An rs passes through as it is, and any other exception becomes an
        /// rs CoreException with text from bIq.q.
        /// </summary>
        public void F(bau input, boC operations)
        {
            try
            {
                SqlStatement statement = base.G.GetStatement();
                SqlTable table = statement.GetTable();

                // These checks use GetName; UpdateSingle and UpdateFromSelect repeat them against
                // GetTableName.
                if (Cr.Wv(table.GetName(), "listmember"))
                {
                    throw bgM.T("CoreException", "The ListMember table does not support the update operation");
                }

                if (Cr.Wv(table.GetName(), "campaignitem"))
                {
                    throw bgM.T("CoreException", "The CampaignItem table does not support the update operation.");
                }

                SqlUpdateStatement update = null;
                if (statement is SqlUpdateStatement)
                {
                    update = (SqlUpdateStatement)statement;
                }
                else
                {
                    // Any other statement kind returns silently with no output written.
                    return;
                }

                buo values = new buo();
                string schema = table.GetSchema();
                string catalog = table.GetCatalog();
                eI metadata = new eI(uL.N(base.e, catalog, schema, table.GetName()));

                by stateOperation = CheckColumns(operations, metadata, update, values);
                // B(values) runs after CheckColumns has filled values and before any path reads
                // them.
                B(values);

                if (stateOperation != null)
                {
                    UpdateState(stateOperation, update, metadata, values);
                }
                else if (update.GetSelect() == null)
                {
                    UpdateSingle(operations.ti(), update, metadata, values);
                }
                else
                {
                    String serverVersion = m.oE("serverversion");
                    // The check compares versions as numbers. For example "5.0" is less than
                    // "6.0", so it is rejected, and "10.0" is not. An empty version skips the check.
                    Version parsedVersion;
                    if (!Cr.KY(serverVersion) && (Version.TryParse(serverVersion, out parsedVersion) ? parsedVersion < new Version(6, 0) : serverVersion.CompareTo("6.0") < 0))
                    {
                        throw new rs("CoreException", "Batch UPDATE queries (UPDATE-SELECT) are not supported in CRM 4.0 and 2011.");
                    }

                    UpdateFromSelect(operations.tE(), update, update.GetSelect(), metadata, values);
                }
            }
            catch (rs ex)
            {
                throw ex;
            }
            catch (Exception exception)
            {
                throw new rs("CoreException", bIq.q(exception));
            }
        }

        /// <summary>
        /// Updates one record named by a WHERE of the form key-column = value. The WHERE must be a
        /// single SqlCriteria whose left side is a column that metadata marks as key; an AND or OR,
        /// or a non-key column, throws. The quoted table name, the id value and the entity XML that
        /// bog.H builds from values go through m.Ab before fh runs. Each result in X then leads to
        /// either an Id output or errorcode and errormessage outputs on bva.
        /// </summary>
        private void UpdateSingle(by operation, SqlUpdateStatement update, eI metadata, buo values)
        {
            String tableName = update.GetTableName();

            if (Cr.Wv(tableName, "listmember"))
            {
                throw bgM.T("CoreException", "The ListMember table does not support the update operation");
            }

            if (Cr.Wv(tableName, "campaignitem"))
            {
                throw bgM.T("CoreExceptin", "The CampaignItem table does not support the update operation.");
            }

            SqlConditionNode criteriaNode = update.GetCriteria();

            //此处要求必须有ID
            if (!(criteriaNode is SqlCriteria))
            {
                throw bgM.T("CoreException", "The Id must be specified in an update.");
            }

            try
            {
                SqlCriteria criteria = (SqlCriteria)criteriaNode;
                String id = "";
                String idValue = "";
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    id = ((SqlGeneralColumn)criteria.GetLeft()).GetColumnName();
                }

                // When the right side is not a literal, idValue stays "" and is passed on as it
                // stands.
                if (criteria.GetRight() is SqlValueExpression)
                {
                    SqlValueExpression valueExpression = (SqlValueExpression)criteria.GetRight();
                    idValue = valueExpression.Evaluate().GetValueAsString(null);
                }

                // The || short-circuits, so metadata.I(id) is only called for a column that
                // metadata.r accepts.
                if (!metadata.r(id) || !metadata.I(id).GetIsKey())
                {
                    throw bgM.T("CoreException", "The Id must be specified in an update.");
                }

                m.Ab(bDh.E, q.O(tableName));
                m.Ab(bDh.hj, idValue);

                String entityXml = bog.H(null, metadata, values, base.e.C(bDh.h, true));
                m.Ab(bDh.T, entityXml);

                // Clearing X right before the fh call means the loop below sees only results
                // appended after this point.
                X.Clear();
                ((baI)bva).fh(operation, m, this);

                for (int index = 0; index < X.X(); index++)
                {
                    bap result = (bap)X.V(index);
                    bool success = Cr.z(result.N("success"), false);

                    if (success)
                    {
                        // On success, the Id reported is read back through m.oE, not taken from
                        // the result object.
                        bva.Pi("Id", m.oE("Id"));
                    }
                    else
                    {
                        bva.Pi("errorcode", result.N("errorcode"));
                        bva.Pi("errormessage", result.N("errormessage"));
                    }
                }
            }
            catch (rs ex)
            {
                throw ex;
            }
            catch (Exception exception)
            {
                throw new rs("CoreException", bIq.q(exception));
            }
        }

        /// <summary>
        /// Changes a record's state. It applies the same key check as UpdateSingle, then passes the
        /// id value and the quoted table name through m.Ab. Only entries of values whose
        /// internalcolumnname is statecode or statuscode are then passed on, under that internal
        /// name. A column's value comes from Evaluate when it is evaluatable, otherwise from its
        /// value expression. Nothing is read back from X after fh.
        /// </summary>
        private void UpdateState(by operation, SqlUpdateStatement update, eI metadata, buo values)
        {
            SqlTable table = update.GetTable();
            SqlConditionNode criteriaNode = update.GetCriteria();

            //必须指定 ID
            if (!(criteriaNode is SqlCriteria))
            {
                throw bgM.T("CoreException", "The Id must be specified in an update.");
            }

            try
            {
                SqlCriteria criteria = (SqlCriteria)criteriaNode;
                String id = "";
                String idValue = "";
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    id = ((SqlGeneralColumn)criteria.GetLeft()).GetColumnName();
                }

                if (criteria.GetRight() is SqlValueExpression)
                {
                    SqlValueExpression valueExpression = (SqlValueExpression)criteria.GetRight();
                    idValue = valueExpression.Evaluate().GetValueAsString(null);
                }

                if (!metadata.r(id) || !metadata.I(id).GetIsKey())
                {
                    throw bgM.T("CoreException", "The Id must be specified in an update.");
                }

                m.Ab(bDh.hj, idValue);
                m.Ab("table", q.O(table.GetValidName()));

                buX keys = values.j();

                while (keys.oZ())
                {
                    String key = (String)keys.oy();
                    String internalName = metadata.ff(key, "internalcolumnname");

                    // The keys are the lower-cased column names that CheckColumns stored, and
                    // their internal names become the names passed to m.Ab, so a column mapped to
                    // statecode is sent as statecode.
                    if (!Cr.Wv(internalName, "statecode") && !Cr.Wv(internalName, "statuscode"))
                    {
                        continue;
                    }

                    String value = "";
                    SqlColumn column = (SqlColumn)values.H(key);

                    if (column.IsEvaluatable())
                    {
                        value = column.Evaluate().GetValueAsString(null);
                    }
                    else if (column.GetValueExpr() != null)
                    {
                        value = column.GetValueExpr().Evaluate().GetValueAsString("");
                    }

                    if (!Cr.KY(value))
                    {
                        m.Ab(internalName, value);
                    }
                }

                X.Clear();
                ((baI)bva).fh(operation, m, this);
            }
            catch (rs ex)
            {
                throw ex;
            }
            catch (Exception exception)
            {
                throw new rs("CoreException", bIq.q(exception));
            }
        }

        /// <summary>
        /// Runs the UPDATE for the rows of the SELECT's result, in batches of U() rows with one fh
        /// call per batch. The key column is the first entry of values that metadata marks as key,
        /// and AddBatchEntities uses it to read each row's id. X is cleared once before the loop,
        /// so results from all batches accumulate and reach g(X) together, after H is called with
        /// the SELECT's table name.
        /// </summary>
        private void UpdateFromSelect(by operation, SqlUpdateStatement update, SqlQueryStatement select, eI metadata, buo values)
        {
            String tableName = update.GetTableName();
            if (Cr.Wv(tableName, "listmember") || Cr.Wv(tableName, "campaignitem"))
            {
                throw bgM.T("ExecutePostExceptions", "The table '{0}' does not support BULK operations.", tableName);
            }

            int batchSize = U();
            H("LastResultInfo");
            bCy[] rows = C(select.GetTableName());
            int rowCount = rows.Length;
            // This is ceiling division: 250 rows with batchSize 100 give 2 + 1 = 3 batches, 200
            // rows give 2, and 0 rows give 0, so fh is never called. A batchSize of 0 makes the %
            // throw DivideByZeroException.
            int batchCount = rowCount % batchSize != 0 ? rowCount / batchSize + 1 : rowCount / batchSize;
            String keyColumn = "";
            buX keys = values.j();

            while (keys.oZ())
            {
                String key = (String)keys.oy();
                if (metadata.r(key) && metadata.I(key).GetIsKey())
                {
                    keyColumn = key;
                    break;
                }
            }

            X.Clear();

            for (int batch = 0; batch < batchCount; batch++)
            {
                // Batch b covers indexes b*batchSize through (b+1)*batchSize-1. For 250 rows and
                // size 100, the last call gets 200 to 299, and AddBatchEntities stops at row 249.
                AddBatchEntities(rows, batch * batchSize, (batch + 1) * batchSize - 1, keyColumn, update, metadata, values);
                ((baI)bva).fh(operation, m, this);
            }

            try
            {
                H(select.GetTableName());
            }
            catch (Exception exception)
            {
                throw new rs("", bIq.q(exception));
            }

            g(X);
        }

        /// <summary>
        /// Passes the rows from start to end, clipped to the array, through m.fA under their
        /// absolute row index, then sets entitycount and entitystartindex through m.Ab. For
        /// example, start 200 and end 299 with 250 rows writes indexes 200 to 249 with count 50. A
        /// start equal to rows.Length passes the early return, writes no rows and sets count 0.
        /// </summary>
        private void AddBatchEntities(bCy[] rows, int start, int end, String keyColumn, SqlUpdateStatement update, eI metadata, buo values)
        {
            if (rows.Length < start)
            {
                return;
            }

            try
            {
                int count = 0;
                int index = start;

                while (index <= end && index < rows.Length)
                {
                    bCy row = rows[index];
                    String id = row.oE(keyColumn);
                    String entityXml = bog.H(row, metadata, values, base.e.C(bDh.h, true));
                    String tableName = update.GetTableName();
                    String quotedName = q.O(tableName);

                    m.fA(bDh.hj, id, index);
                    m.fA(bDh.T, entityXml, index);
                    m.fA(bDh.E, quotedName, index);

                    count++;
                    index++;
                }

                m.Ab("entitycount", "" + count);
                m.Ab("entitystartindex", "" + start);
            }
            catch (Exception exception)
            {
                throw new rs("CoreException", bIq.q(exception));
            }
        }

        /// <summary>
        /// Turns the row handed in into a bap through the cast to bCK and C(), and appends it to X;
        /// the cast goes through object and throws InvalidCastException if the row is not a bCK.
        /// </summary>
        public void vQ(bCy row)
        {
            bap result = ((bCK)(object)row).C();
            X.Add(result);
        }

        /// <summary>
        /// Validates the SET columns and stores each one in values under its lower-cased name. A
        /// column for which metadata.II is true throws the read-only error before any state rule is
        /// checked. Columns whose internal name is statecode or statuscode must come as a pair, on
        /// their own and outside an UPDATE-SELECT; in that case a new bpe is returned for
        /// UpdateState, otherwise null. SET statecode=1, statuscode=2 returns a bpe, while SET
        /// statecode=1, name='x' fails the other-fields rule first.
        /// </summary>
        private by CheckColumns(boC operations, eI metadata, SqlUpdateStatement update, buo values)
        {
            bool hasState = false;
            bool hasOther = false;
            bool hasStateCode = false;
            bool hasStatusCode = false;

            SqlCollection<SqlColumn> columns = update.GetColumns();
            for (int index = 0; index < columns.Size(); index++)
            {
                SqlColumn column = columns.Get(index);
                if (metadata.II(column.GetColumnName()))
                {
                    throw new rs("CoreException", Cr.Wo("Could not update the read-only column {0}.", column.GetColumnName()));
                }

                String internalName = metadata.ff(column.GetColumnName(), "internalcolumnname");
                if (!Cr.Wv(internalName, "statecode") && !Cr.Wv(internalName, "statuscode"))
                {
                    hasOther = true;
                }
                else
                {
                    hasState = true;
                    if (Cr.Wv(internalName, "statecode"))
                    {
                        hasStateCode = true;
                    }
                    else if (Cr.Wv(internalName, "statuscode"))
                    {
                        hasStatusCode = true;
                    }
                }

                values.r(column.GetColumnName().ToLower(), column);
            }

            if (hasState)
            {
                if (update.GetSelect() != null)
                {
                    throw bgM.T("CoreException", "The bulk operation could not be executed: The StateCode was specified. StateCode and StatusCode are not supported in bulk opertaions. Update the StateCode after you insert/update the data.");
                }

                if (hasOther)
                {
                    throw bgM.T("CoreException", "You cannot include any other fields when updating StateCode and StatusCode.");
                }

                // Because hasState means at least one flag is set, this test rejects exactly the
                // case where one of statecode and statuscode is missing.
                if ((hasStateCode || hasStatusCode) && !(hasStateCode && hasStatusCode))
                {
                    throw bgM.T("CoreException", "Both the StateCode and StatusCode are required to update the object's state.");
                }
            }

            return hasState ? new bpe() : null;
        }
    }
}
