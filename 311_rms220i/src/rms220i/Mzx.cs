/*
 * Carries out an SQL UPDATE against the table described by bH, choosing one of several request
 * paths. S refuses the listmember and campaignitem tables and non-UPDATE statements, then
 * ExecuteUpdateRequestExceptions sorts the SET columns into properties and returns a state
 * request, an owner request or null. S routes by that result to UpdateState, UpdateOwner or
 * UpdateRecord. When the statement has a SELECT source, S routes to ExecuteBatchUpdate, which
 * fills cgv one page at a time through SetStateEntities, SetOwnerEntities or SetUpdateEntities.
 * Each request is sent through Ob on G with this object, and Fk appends results to b, which each
 * path clears and then reads.
 */
using System;
using EvdeFen.Sql;

namespace rms220i
{
	/// <summary>
	/// Provides methods for performing UPDATE operations.
	/// </summary>
	class Mzx : MLN, RY, us
	{
		public string Fl()
		{
			string result = "";
			return result;
		}

		public void Oz(MxH input)
		{
			this.g(input);

			this.Q();

			// S turns every exception other than DY into a DY, so failures inside S reach i here.
			try
			{
				this.S(input, this.cgy);
			}
			catch (DY ex)
			{
				i(ex);
			}
		}

		/// <summary>
		/// Performs an update.
		/// </summary>
		public void S(MxH input, MLj context)
		{
			try
			{
                SqlStatement sqlStatement = this.cgs.GetStatement();
                SqlTable schemaTable = sqlStatement.GetTable();
                // These names are refused before the statement type is checked, so even a
                // non-UPDATE statement on them throws.
                if (AC.tx(schemaTable.GetName(), "listmember"))
                {
                    throw IMv.H("CoreException", "The ListMember table does not support the update operation");
                }

                if (AC.tx(schemaTable.GetName(), "campaignitem"))
                {
                    throw IMv.H("CoreException", "The CampaignItem table does not support the update operation.");
                }

                SqlUpdateStatement updateStatement = null;
                MsK properties = new MsK();
                RY request = null;
                if (sqlStatement is SqlUpdateStatement)
                {
                    updateStatement = (SqlUpdateStatement)sqlStatement;
                }
                else
                {
                    // A statement that is not an UPDATE returns with nothing sent and no output
                    // rows.
                    return;
                }

                string schema = schemaTable.GetSchema();
                string catalog = schemaTable.GetCatalog();
                // The bH built from catalog, schema and table name supplies the key, read-only and
                // attribute lookups used by every path below.
                bH table = new bH(qe.x(cgt, catalog, schema, schemaTable.GetName()));
                // Must run before the branches: it validates the SET columns, fills properties
                // keyed by lower-cased column name, and picks the request type.
                request = ExecuteUpdateRequestExceptions(context, table, updateStatement, properties);
                this.Y(properties);
                // ItD and MLF are only created for statements without a SELECT; IIg and IIH are
                // matched as types of the batch requests that the context returns.
                if (request is ItD)
                {
                    this.UpdateState(request, updateStatement, table, properties);
                }
                else if (request is MLF)
                {
                    this.UpdateOwner(request, updateStatement, table, properties);
                }
                else if (request is IIg)
                {
                    string serverVersion = this.cgv.tq("_persist_serverversion");

                    // The version is compared as a version number against "6.0", and an empty
                    // version passes, so "10.0" is accepted.
                    Version parsedVersion;
                    // Example: "5.0" parses and is below 6.0, so this throws; a string that does
                    // not parse as a Version, such as "v5", is compared as text with "6.0"
                    // instead.
                    if (!AC.OJ(serverVersion) && (Version.TryParse(serverVersion, out parsedVersion) ? parsedVersion < new Version(6, 0) : serverVersion.CompareTo("6.0") < 0))
                    {
                        throw new DY("CoreException", "Batch UPDATE queries (UPDATE-SELECT) are not supported in CRM 4.0 and 2011.");
                    }

                    this.ExecuteBatchUpdate(request, updateStatement, updateStatement.GetSelect(), table, properties);
                }
                else if (request is IIH)
                {
                    string serverVersion = this.cgv.tq("_persist_serverversion");

                    Version parsedVersion;
                    if (!AC.OJ(serverVersion) && (Version.TryParse(serverVersion, out parsedVersion) ? parsedVersion < new Version(6, 0) : serverVersion.CompareTo("6.0") < 0))
                    {
                        throw new DY("CoreException", "Batch UPDATE queries (UPDATE-SELECT) are not supported in CRM 4.0 and 2011.");
                    }

                    this.ExecuteBatchUpdate(request, updateStatement, updateStatement.GetSelect(), table, properties);
                }
                else
                {
                    // A null request means only ordinary columns were set: without a SELECT the
                    // single record is updated with context.Iq(), with one the batch uses
                    // context.ID().
                    if (updateStatement.GetSelect() == null)
                    {
                        this.UpdateRecord(context.Iq(), updateStatement, table, properties);
                    }
                    else
                    {
                        string serverVersion = this.cgv.tq("_persist_serverversion");

                        Version parsedVersion;
                        if (!AC.OJ(serverVersion) && (Version.TryParse(serverVersion, out parsedVersion) ? parsedVersion < new Version(6, 0) : serverVersion.CompareTo("6.0") < 0))
                        {
                            throw new DY("CoreException", "Batch UPDATE queries (UPDATE-SELECT) are not supported in CRM 4.0 and 2011.");
                        }

                        this.ExecuteBatchUpdate(context.ID(), updateStatement, updateStatement.GetSelect(), table, properties);
                    }
                }
            }
			catch (DY ex)
			{
				// DY is rethrown unchanged; any other exception becomes a DY carrying the MqD.w
				// text and the original as inner exception.
				throw;
			}
			catch (Exception ex)
			{
				throw new DY("CoreException", MqD.w(ex), ex);
			}
		}

        private void UpdateRecord(RY request, SqlUpdateStatement sqlUpdate, bH table, MsK properties)
        {
            string tableName = sqlUpdate.GetTableName();
            if (AC.tx(tableName, "listmember"))
            {
                throw IMv.H("CoreException", "The ListMember table does not support the update operation");
            }

            if (AC.tx(tableName, "campaignitem"))
            {
                throw IMv.H("CoreException", "The CampaignItem table does not support the update operation.");
            }

            // The WHERE clause must be a single SqlCriteria comparison; any other condition shape
            // fails with the missing-Id message.
            SqlConditionNode criteria = sqlUpdate.GetCriteria();

            if (!(criteria is SqlCriteria))
            {
                throw IMv.H("CoreException", "The Id must be specified in an update.");
            }

            try
            {
                SqlCriteria whereCriteria = (SqlCriteria)criteria;

                string columnName = "";
                string columnValue = "";

                // A left side that is not a plain column leaves columnName empty, which fails the
                // key check below; a right side that is not a value expression leaves columnValue
                // as an empty string.
                if (whereCriteria.GetLeft() is SqlGeneralColumn)
                {
                    columnName = ((SqlGeneralColumn)whereCriteria.GetLeft()).GetColumnName();
                }

                if (whereCriteria.GetRight() is SqlValueExpression)
                {
                    SqlValueExpression expr = (SqlValueExpression)whereCriteria.GetRight();
                    columnValue = expr.Evaluate().GetValueAsString(null);
                }

                // Only a WHERE on a column that bH marks as key is accepted, for example Id =
                // '...' when Id is the key column.
                if (!table.N(columnName) || !table.w(columnName).GetIsKey())
                {
                    throw IMv.H("CoreException", "The Id must be specified in an update.");
                }

                string internalTableName = this.D.f(tableName);

                this.cgv.bt(IHN.e, internalTableName);
                this.cgv.bt(IHN.AU, columnValue);

                // MzI.c receives a null row here, whereas the batch path passes each selected row.
                string xml = MzI.c(null, internalTableName, table, properties,
                    this.cgt.Jv(IHN.A, true));
                this.cgv.bt(IHN.Z, xml);

                // b is shared across calls, so it is cleared to count only this request's results.
                this.b.Clear();
                ((MxM)G).Ob(request, this.cgv, this);

                // The first result without success true throws its errormessage, so a failure
                // writes no output rows at all.
                int success = 0;
                for (int i = 0; i < this.b.a(); i++)
                {
                    MxL result = (MxL)this.b.L(i);

                    if (AC.tt(result.f("success"), false))
                    {
                        success++;
                    }
                    else
                    {
                        throw new DY("CoreException", result.f("errormessage"));
                    }
                }

                // Output is one @affectedrows row, then one Id row per result, each repeating the
                // Id value stored in cgv.
                this.G.hr("@affectedrows", "" + success);
                this.G.te();

                for (int i = 0; i < this.b.a(); i++)
                {
                    MxL result = (MxL)this.b.L(i);

                    this.G.hr("Id", this.cgv.tq("Id"));
                    this.G.te();
                }
            }
            catch (DY ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DY("CoreException", MqD.w(ex), ex);
            }
        }

        private void UpdateOwner(RY request, SqlUpdateStatement sqlUpdate, bH table, MsK properties)
        {
            string recipientId = null;
            string senderId = null;

            SqlConditionNode criteria = sqlUpdate.GetCriteria();

            if (!(criteria is SqlCriteria))
            {
                throw IMv.H("CoreException", "The Id must be specified in an update.");
            }

            try
            {
                SqlCriteria whereCriteria = (SqlCriteria)criteria;

                string columnName = "";
                string columnValue = "";

                if (whereCriteria.GetLeft() is SqlGeneralColumn)
                {
                    columnName = ((SqlGeneralColumn)whereCriteria.GetLeft()).GetColumnName();
                }

                if (whereCriteria.GetRight() is SqlValueExpression)
                {
                    SqlValueExpression expr = (SqlValueExpression)whereCriteria.GetRight();
                    columnValue = expr.Evaluate().GetValueAsString(null);
                }

                if (!table.N(columnName) || !table.w(columnName).GetIsKey())
                {
                    throw IMv.H("CoreException", "The Id must be specified in an update.");
                }

                // Unlike UpdateRecord, the table name is stored under "table" as written in the
                // statement, without mapping through D.f.
                this.cgv.bt("table", sqlUpdate.GetTableName());
                this.cgv.bt(IHN.AU, columnValue);

                // Owner columns whose referencename is id supply senderId and those with
                // logicalname supply recipientId; a later match overwrites an earlier one.
                MsR enm = properties.B();
                while (enm.kA())
                {
                    string sk = (string)enm.kG();

                    string datasourceDataType = table.sI(sk, "datasourcedatatype");
                    string internalColumnName = table.sI(sk, "internalcolumnname");

                    if (AC.tx(datasourceDataType, "owner"))
                    {
                        string referenceName = table.sI(sk, "referencename");
                        if (AC.tx(referenceName, "id"))
                        {
                            SqlColumn column = (SqlColumn)properties.i(sk);
                            // A self-evaluating column gives its value with a null default;
                            // otherwise its value expression is evaluated with an empty default;
                            // with neither, the id stays null.
                            if (column.IsEvaluatable())
                            {
                                senderId = column.Evaluate().GetValueAsString(null);
                            }
                            else if (column.GetValueExpr() != null)
                            {
                                senderId = column.GetValueExpr().Evaluate().GetValueAsString("");
                            }
                        }
                        else if (AC.tx(referenceName, "logicalname"))
                        {
                            SqlColumn column = (SqlColumn)properties.i(sk);
                            if (column.IsEvaluatable())
                            {
                                recipientId = column.Evaluate().GetValueAsString(null);
                            }
                            else if (column.GetValueExpr() != null)
                            {
                                recipientId = column.GetValueExpr().Evaluate().GetValueAsString("");
                            }
                        }
                    }
                }

                // Both ids are stored only when both are non-empty; otherwise the request goes out
                // without them.
                if (!AC.OJ(senderId) && !AC.OJ(recipientId))
                {
                    this.cgv.bt(IHN.Am, senderId);
                    this.cgv.bt(IHN.AO, recipientId);
                }

                this.b.Clear();
                ((MxM)G).Ob(request, this.cgv, this);

                int success = 0;
                for (int i = 0; i < this.b.a(); i++)
                {
                    MxL result = (MxL)this.b.L(i);

                    if (AC.tt(result.f("success"), false))
                    {
                        success++;
                    }
                    else
                    {
                        throw new DY("CoreException", result.f("errormessage"));
                    }
                }

                this.G.hr("@affectedrows", "" + success);
                this.G.te();

                for (int i = 0; i < this.b.a(); i++)
                {
                    MxL result = (MxL)this.b.L(i);

                    this.G.hr("Id", this.cgv.tq("Id"));
                    this.G.te();
                }
            }
            catch (DY ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DY("CoreException", MqD.w(ex), ex);
            }
        }

        private void UpdateState(RY request, SqlUpdateStatement sqlUpdate, bH table, MsK properties)
        {
            SqlTable st = sqlUpdate.GetTable();

            SqlConditionNode criteria = sqlUpdate.GetCriteria();

            if (!(criteria is SqlCriteria))
            {
                throw IMv.H("CoreException", "The Id must be specified in an update.");
            }

            try
            {
                SqlCriteria whereCriteria = (SqlCriteria)criteria;

                string columnName = "";
                string columnValue = "";

                if (whereCriteria.GetLeft() is SqlGeneralColumn)
                {
                    columnName = ((SqlGeneralColumn)whereCriteria.GetLeft()).GetColumnName();
                }

                if (whereCriteria.GetRight() is SqlValueExpression)
                {
                    SqlValueExpression expr = (SqlValueExpression)whereCriteria.GetRight();
                    columnValue = expr.Evaluate().GetValueAsString(null);
                }

                if (!table.N(columnName) || !table.w(columnName).GetIsKey())
                {
                    throw IMv.H("CoreException", "The Id must be specified in an update.");
                }

				this.cgv.bt(IHN.AU, columnValue);
				// Here the table name comes from GetValidName and is mapped through D.f.
				this.cgv.bt("table", this.D.f(st.GetValidName()));

				MsR enm = properties.B();
				while (enm.kA())
				{
					string sk = (string)enm.kG();

                    string internalColumnName = table.sI(sk, "internalcolumnname");
                    // Only statecode and statuscode columns are copied into cgv, under their
                    // internal names; an empty value is skipped.
                    if (AC.tx(internalColumnName, "statecode") || AC.tx(internalColumnName, "statuscode"))
                    {
                        string columnValueSK = "";
                        SqlColumn column = (SqlColumn)properties.i(sk);
                        if (column.IsEvaluatable())
                        {
                            columnValueSK = column.Evaluate().GetValueAsString(null);
                        }
                        else if (column.GetValueExpr() != null)
                        {
                            columnValueSK = column.GetValueExpr().Evaluate().GetValueAsString("");
                        }

                        if (!AC.OJ(columnValueSK))
                        {
                            this.cgv.bt(internalColumnName, columnValueSK);
                        }
                    }
				}

                this.b.Clear();
                ((MxM)G).Ob(request, this.cgv, this);

                int success = 0;
                for (int i = 0; i < this.b.a(); i++)
                {
                    MxL result = (MxL)this.b.L(i);

                    if (AC.tt(result.f("success"), false))
                    {
                        success++;
                    }
                    else
                    {
                        throw new DY("CoreException", result.f("errormessage"));
                    }
                }

                this.G.hr("@affectedrows", "" + success);
                this.G.te();

                for (int i = 0; i < this.b.a(); i++)
                {
                    MxL result = (MxL)this.b.L(i);

                    // Unlike UpdateRecord and UpdateOwner, each Id row here takes its Id from the
                    // result itself.
                    this.G.hr("Id", result.f("Id"));
                    this.G.te();
                }
            }
            catch (DY ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DY("CoreException", MqD.w(ex), ex);
            }
        }

        private void ExecuteBatchUpdate(RY request, SqlUpdateStatement updateStatement, SqlQueryStatement seStatement, bH table, MsK properties)
        {
            string fromTableName = updateStatement.GetTableName();
            if (AC.tx(fromTableName, "listmember") || AC.tx(fromTableName, "campaignitem"))
            {
                throw IMv.H("ExecutePostExceptions", "The table '{0}' does not support BULK operations.", fromTableName);
            }

            // pageSize comes from N; each page becomes one Ob call.
            int pageSize = this.N();

            MwY[] results = this.c(seStatement.GetTableName());
            // Example: 250 rows with pageSize 100 give 250 % 100 = 50, so 250 / 100 + 1 = 3 pages
            // covering indexes 0–99, 100–199 and 200–299, the last clipped to 249 by the page
            // builders; 200 rows give exactly 2 pages and 0 rows give none.
            int length = results.Length;
            //calculate the total page count.
            int totalPageCount = (length % pageSize != 0) ? length / pageSize + 1 : length / pageSize;
            //Get the Primary key
            string primaryKey = "";
            // Only the SET columns in properties are searched; the first one bH marks as key is
            // used, and if none is, primaryKey stays empty and is passed on as such.
            MsR enm = properties.B();
            while (enm.kA())
            {
                string sk = (string)enm.kG();
                if (table.N(sk) && table.w(sk).GetIsKey())
                {
                    primaryKey = sk;
                    break;
                }
            }

            // b is cleared once before all pages, so it gathers the results of every page and U
            // receives them together.
            this.b.Clear();
            for (int page = 0; page < totalPageCount; page++)
            {
                // The request type picks the page builder, which writes the current page into the
                // shared cgv just before its Ob call.
                if (request is IIg)
                {
                    this.SetStateEntities(results, page * pageSize, (page + 1) * pageSize - 1, primaryKey, updateStatement, table, properties);
                    ((MxM)G).Ob(request, this.cgv, this);
                }
                else if (request is IIH)
                {
                    this.SetOwnerEntities(results, page * pageSize, (page + 1) * pageSize - 1, updateStatement, table);
                    ((MxM)G).Ob(request, this.cgv, this);
                }
                else
                {
                    // Ordinary-column batches, including the context.ID() request passed from S,
                    // go through SetUpdateEntities.
                    this.SetUpdateEntities(results, page * pageSize, (page + 1) * pageSize - 1, primaryKey, updateStatement, table, properties);
                    ((MxM)G).Ob(request, this.cgv, this);
                }
            }

            this.U(this.b);
        }

        /// <summary>
        /// Sets the entity XML of one page of rows for the batch UPDATE.
        /// </summary>
        private void SetUpdateEntities(MwY[] results, int startIndex, int endIndex, string primaryKey, SqlUpdateStatement updateStatement, bH table, MsK properties)
        {
            // startIndex equal to results.Length passes this check, but the loop then adds nothing
            // and entitycount becomes 0.
            if (results.Length < startIndex)
            {
                return;
            }

            try
            {
                int bodyIndex = 0;
                // bodyIndex restarts at 0 on each page, so slots are page-relative: with pageSize
                // 100, row 150 goes into slot 50.
                for (int i = startIndex; i <= endIndex && i < results.Length; i++)
                {
                    MwY valueObject = results[i];

                    string primaryKeyValue = valueObject.tq(primaryKey);
                    string tableName = updateStatement.GetTableName();
                    string internalTableName = this.D.f(tableName);
                    // MzI.c receives each selected row here, where UpdateRecord passes null.
                    string xml = MzI.c(valueObject, internalTableName, table, properties,
                        this.cgt.Jv(IHN.A, true));
                    cgv.Ot(IHN.AU, primaryKeyValue, bodyIndex);
                    cgv.Ot(IHN.Z, xml, bodyIndex);
                    cgv.Ot(IHN.e, internalTableName, bodyIndex);
                    bodyIndex++;
                }
                // entitycount is the number of slots filled on this page, fewer than pageSize on a
                // short last page.
                this.cgv.bt("entitycount", "" + bodyIndex);
            }
            catch (Exception ex)
            {
                throw new DY("CoreException", MqD.w(ex), ex);
            }
        }

        private void SetOwnerEntities(MwY[] results, int startIndex, int endIndex, SqlUpdateStatement updateStatement, bH table)
        {
            if (results.Length < startIndex)
            {
                return;
            }

            string senderId = null;
            string receipientId = null;
            SqlCollection<SqlColumn> columns = updateStatement.GetColumns();

            // The SET columns are scanned for owner-typed ones, keeping the names of the id and
            // logicalname columns to read from each selected row.
            for (int a = 0; a < columns.Size(); a++)
            {
                string sk = columns.Get(a).GetColumnName();
                string datasourceDataType = table.sI(sk, "datasourcedatatype");
                if (!AC.tx(datasourceDataType, "owner"))
                {
                    continue;
                }

                string referenceName = table.sI(sk, "referencename");

                if (AC.tx(referenceName, "id"))
                {
                    senderId = sk;
                }
                else if (AC.tx(referenceName, "logicalname"))
                {
                    receipientId = sk;
                }
            }

            int bodyIndex = 0;
            string fromTable = this.D.f(updateStatement.GetTableName());

            // Slots here use the absolute row index i rather than bodyIndex, and entitystartindex
            // records where the page begins: the second page with pageSize 100 fills slots 100–199
            // and stores 100.
            for (int i = startIndex; i <= endIndex && i < results.Length; i++)
            {
                MwY valueObject = results[i];

                cgv.Ot(IHN.e, fromTable, i);
                cgv.Ot(IHN.t, valueObject.tq("Id"), i);
                cgv.Ot(IHN.Am, valueObject.tq(senderId), i);
                cgv.Ot(IHN.AO, valueObject.tq(receipientId), i);
                bodyIndex++;
            }

            cgv.bt("entitycount", "" + bodyIndex);
            cgv.bt("entitystartindex", "" + startIndex);
        }

        /// <summary>
        /// Sets the state and status XML of one page of rows for the batch UPDATE.
        /// </summary>
        private void SetStateEntities(MwY[] results, int startIndex, int endIndex, string primaryKey, SqlUpdateStatement updateStatement, bH table, MsK properties)
        {
            if (results.Length < startIndex)
            {
                return;
            }

            // The IHN.A flag is read once per page, not once per row.
            bool convertValues = this.cgt.Jv(IHN.A, true);

            int bodyIndex = 0;
            for (int i = startIndex; i <= endIndex && i < results.Length; i++)
            {
                MwY valueObject = results[i];

                string primaryKeyValue = valueObject.tq(primaryKey);
                string tableName = updateStatement.GetTableName();
                string internalTableName = this.D.f(tableName);
                string recordState = valueObject.tq(IHN.VQ);
                string recordStatus = valueObject.tq(IHN.Vg);
                string recordStatusValue = valueObject.tq(IHN.VX);
                // Rows lacking a state or a status value are skipped without taking a slot, so
                // entitycount counts only rows that have both.
                if (AC.OJ(recordState) || AC.OJ(recordStatusValue))
                {
                    continue;
                }

                // When the flag is on, MLN.w converts state and status values using each column's
                // Values metadata; recordStatus from IHN.Vg is passed to MzI.g unconverted.
                if (convertValues)
                {
                    recordState = MLN.w(IHN.VQ, "State", recordState, table.sI(IHN.VQ, "Values"), null);
                    recordStatusValue = MLN.w
                        (IHN.VX, "Status", recordStatusValue, table.sI(IHN.VX, "Values"), null);
                }

                string xml = MzI.g(internalTableName, primaryKeyValue, recordState, recordStatusValue, recordStatus);

                cgv.Ot(IHN.Z, xml, bodyIndex);

                bodyIndex++;
            }

            cgv.bt("entitycount", "" + bodyIndex);
            cgv.bt("entitystartindex", "" + startIndex);
        }

        public void Fk(MwY input)
        {
            // The cast requires an Mws; any other MwY type throws InvalidCastException here.
            MxL result = ((Mws)input).f();
            this.b.Add(result);
        }

        /// <summary>
        /// Shared result list for every path; each single-record method clears it before its
        /// request, and ExecuteBatchUpdate clears it once for all pages.
        /// </summary>
        internal MsC b = new MsC();

        private RY ExecuteUpdateRequestExceptions(MLj context, bH table, SqlUpdateStatement updateStatement, MsK properties)
		{
			bool ownerflag = false;//OwnerId column
			bool statusflag = false;//StatusCode column
			bool columnflag = false;//other columns
		
			SqlCollection<SqlColumn> columns = updateStatement.GetColumns();
			for (int i = 0; i < columns.Size(); i++)
			{
				SqlColumn column = columns.Get(i);

				// A read-only column, as bH.ec reports it, aborts the whole statement before any
				// classification.
				if (table.ec(column.GetColumnName()))
				{
					throw new DY("CoreException", AC.kL("Could not update the read-only column {0}.", new string[] { column.GetColumnName() }));
				}

				string datasourceDataType = table.sI(column.GetColumnName(), "datasourcedatatype");
				string internalColumnName = table.sI(column.GetColumnName(), "internalcolumnname"); 
				// Columns are classified in order: state or status first, then owner, then, with a
				// SELECT, columns for which bH.ew is true are stored without setting a flag; every
				// other column sets columnflag.
				if (AC.tx(internalColumnName, "statecode")
                    || AC.tx(internalColumnName, "statuscode"))
				{
					statusflag = true;
				}
				else if (AC.tx(datasourceDataType, "owner"))
				{
					ownerflag = true;
				}
				else if (updateStatement.GetSelect() != null && table.ew(column.GetColumnName()))
				{
					// Columns that bH.ew accepts under a SELECT still go into properties but leave
					// columnflag false, so they may accompany state or owner columns.
					properties.a(column.GetColumnName().ToLower(), column);
					continue;
				}
				else
				{
					columnflag = true;
				}
				properties.a(column.GetColumnName().ToLower(), column);
			}

			//if columnflag equals true, it does represent that we want to update a standard column
			if (columnflag)
			{
				// Example: SET name = 'x' plus an owner-typed column sets columnflag and ownerflag
				// and throws; state and owner columns together without others pass this check.
				if (statusflag)
				{
					throw IMv.H("CoreException", "You cannot include any other fields when updating StateCode and StatusCode.");
				}
				if (ownerflag)
				{
					throw IMv.H("CoreException", "You cannot include any other fields when updating OwnerId.");
				}
			}

			// Without a SELECT, a single-record request is created. With a SELECT, the context
			// supplies the batch request, and its type decides which page builder Mzx uses.
			if (statusflag)
			{
				// When state and owner columns are mixed, the state request wins because
				// statusflag is tested first.
				return updateStatement.GetSelect() == null ? new ItD() : context.rb();
			}
            else if (ownerflag)
			{
				return updateStatement.GetSelect() == null ? new MLF() : context.rn();
			}
			else
			{
                // Null tells S that only ordinary columns were set.
                return null;
			}
		}
	}
}
