/*
 * Runs an INSERT or UPSERT statement against the remote service and writes the new record Ids back
 * as output rows. J takes the shared read lock, prepares the connection and calls
 * ExecuteStatement; if the security token has expired it refreshes the connection and retries
 * once. ExecuteStatement checks the column list and picks one of three paths: a single upsert, a
 * single insert (with special operations for listmember and campaignitem), or a batch that sends
 * the inner SELECT's rows in chunks. Every path passes this object as the callback to fh, so vQ
 * fills results, and those results are read only after fh returns.
 */
using System;
using EvdeFen.Sql;

namespace alreza
{
	internal class boV : bFV, by, eV
	{
		/// <summary>
		/// Filled by vQ during each fh call; cleared before each single-row request and once before
		/// a whole batch, so a batch's results build up across all chunks.
		/// </summary>
		internal buy results = new buy();

		public string h()
		{
			bIa info = new bIa();
			info.tx("<rsb:info       desc='Executes the post method.'>");
			info.tx("<input name='*' desc='Inputs may vary for various operations.' />");
			info.tx("</rsb:info>");
			string result = info.ToString();
			return result;
		}

		/// <summary>
		/// Y must run before the lock and w(), because the logging and statement code read the
		/// state it sets up. The finally block releases the lock on every path, including a failed
		/// retry.
		/// </summary>
		public void J(bau input)
		{
			this.Y (input);
			try {
				bFV.u.V();
				if (!Cr.KY(this.b)) {
					aq.d (this.b).R (4, "[Connection: {0}] Acquired read lock", m.oE ("connectionid"));
				}
				this.w ();
				this.ExecuteStatement (input, this.o);
			} catch (rs ex) {
				// An expired token is retried exactly once, after clearing _expiredtime and
				// reconnecting with X(true); a second failure leaves through the catch unwrapped.
				// Any other rs is rethrown as a CoreException.
				if (Cr.Wv (ex.d (), "The security context token is expired or is not valid")) {
					this.e.SetConnectionProperty ("_expiredtime", "");
					this.X (true);
					this.ExecuteStatement (input, this.o);
				} else {
					throw bgM.T ("CoreException", Cr.wI (ex), new object[0]);
				}
			} finally {
				bFV.u.X ();
				if (!Cr.KY(this.b)) {
					aq.d(this.b).R(4, "[Connection: {0}] Released read lock", m.oE("connectionid"));
				}
			}
		}

		private void ExecuteStatement(bau input, boC service)
		{
			try {
				SqlStatement sstmt = this.G.GetStatement();
				SqlTable sstable = sstmt.GetTable();
				string table_schema = sstable.GetSchema();
				string table_catalog = sstable.GetCatalog();
				// Metadata for the target table, looked up by catalog, schema and name; the same
				// object is used for column validation, key lookup and body building.
				eI dInfo = new eI(uL.N (this.e, table_catalog, table_schema, sstable.GetName()));
				buo columnProps = this.GetColumnProperties(dInfo, sstmt);
				// GetColumnProperties throws on read-only or state columns, so nothing is sent if
				// any column is rejected.
				this.B (columnProps);
				if (sstmt is SqlUpsertStatement) {
					string serverversion = this.m.oE ("serverversion");
					Version parsedVersion;
					// A version that parses is compared numerically, so "9.1" passes and
					// "5.0.9690" fails; plain string ordering would put "10.0" before "6.0". Text
					// that does not parse falls back to string comparison, so an empty value also
					// fails here.
					if (Version.TryParse (serverversion, out parsedVersion) ? parsedVersion < new Version (6, 0) : serverversion.CompareTo ("6.0") < 0) {
						throw new rs ("CoreException", "Upsert queries (UPDATE-SELECT) are not supported in CRM 2011.");
					}
					SqlUpsertStatement uStmt = (SqlUpsertStatement)sstmt;
					if (uStmt.GetSelect () == null) {
						this.ExecuteUpsert (service, uStmt, dInfo, columnProps);
					} else {
						this.ExecuteBatch (service, uStmt, dInfo, columnProps);
					}
					// Upserts end here so they never reach the insert cast below; any other
					// statement type is assumed to be SqlInsertStatement.
					return;
				} else {
					SqlInsertStatement iStmt = (SqlInsertStatement)sstmt;
					if (iStmt.GetSelect () == null) {
						this.ExecuteInsert (service, iStmt, dInfo, columnProps);
					} else {
						string serverversion = this.m.oE ("serverversion");
						Version parsedVersion;
						// Unlike the upsert check, an empty serverversion is rejected explicitly
						// before any parsing.
						if (Cr.KY (serverversion) || (Version.TryParse (serverversion, out parsedVersion) ? parsedVersion < new Version (6, 0) : serverversion.CompareTo ("6.0") < 0)) {
							throw new rs ("CoreException", "Batch INSERT queries (INSERT-SELECT) are not supported in CRM 4.0 and 2011.");
						}
						this.ExecuteBatch (service, iStmt, dInfo, columnProps);
					}
				}
			} catch (rs ex) {
				// rs exceptions keep their own message; any other exception is wrapped as a
				// CoreException.
				throw;
			} catch (Exception ex) {
				throw new rs ("CoreException", bIq.q (ex));
			}
		}

		/// <summary>
		/// Writes one chunk of entities into this.m as indexed parameters. endIndex is inclusive,
		/// and the loop also stops at the array end: with 250 rows and chunks of 100, the third
		/// call covers indices 200 to 249 and sets entitycount to 50.
		/// </summary>
		private void AddBatchEntities(bCy[] entities, int startIndex, int endIndex, SqlXsertStatement sqlXsertStmt, eI dInfo, buo columnProps)
		{
			// If startIndex equals the length the loop does not run, and entitycount is set to 0.
			if (entities.Length < startIndex)
				return;
			try {
				int count = 0;
				for (int i = startIndex; i <= endIndex && i < entities.Length; ++i, ++count) {
					bCy op = entities[i];
					string table_inner_name = this.q.O (sqlXsertStmt.GetTableName ());
					// Indices are absolute positions in the whole row set, not positions within
					// the chunk; entitystartindex tells the receiver where this chunk begins.
					this.m.fA (bDh.E, table_inner_name, i);
					string body = bog.H (op, dInfo, columnProps, this.bvc);
					if (!Cr.KY(body)) {
						this.m.fA (bDh.T, body, i);
					}
					// The association text is built from the parent nodes returned by T for this
					// table; when it is empty, no association parameter is written for that row.
					string[] parentNodes = this.T (dInfo, columnProps);
					string associations = bog.c (op, dInfo, columnProps, parentNodes, this.bvc);
					if (!Cr.KY(associations)) {
						this.m.fA (bDh.hN, associations, i);
					}
				}
				this.m.Ab ("entitycount", "" + count);
				this.m.Ab ("entitystartindex", "" + startIndex);
			} catch (Exception ex) {
				throw new rs ("CoreException", bIq.q (ex));
			}
		}

		/// <summary>
		/// The body and associations are built with a null entity, so values come from the
		/// statement's own columns in columnProps. The key parameter is set only when some key
		/// column holds a literal value, which separates an update of an existing record from a
		/// create.
		/// </summary>
		private void ExecuteUpsert(boC service, SqlUpsertStatement sqlUpsertStmt, eI dInfo, buo columnProps)
		{
			string tableName = this.q.O (sqlUpsertStmt.GetTableName ());
			if (Cr.KY(tableName))
				throw bgM.T ("CoreException", "The table name was not specified.", new object[0]);
			by operation = service.tD ();
			string body;
			string keyValue;
			try {
				body = bog.H (null, dInfo, columnProps, this.bvc);
				keyValue = this.GetKeyValue (dInfo, columnProps);
				this.m.Ab ("entitycount", "1");
				this.m.Ab ("entityStartIndex", "0");
				this.m.Ab (bDh.E, tableName);
				if (!Cr.KY(keyValue)) {
					this.m.Ab (bDh.G, keyValue);
				}
				string[] parentNodes = this.T (dInfo, columnProps);
				string associations = bog.c (null, dInfo, columnProps, parentNodes, this.bvc);
				if (!Cr.KY(associations)) {
					this.m.Ab (bDh.hN, associations);
				}
				this.m.Ab (bDh.T, body);
			} catch (Exception ex) {
				throw new rs ("CoreException", bIq.q (ex));
			}
			// The request runs only after every parameter is set; each result flagged success
			// becomes one output row with its Id, and failed results produce no row.
			this.results.Clear ();
			((baI)this.bva).fh (operation, this.m, this);
			for (int i = 0; i < this.results.X (); i++) {
				bap vec = (bap)this.results.V (i);
				if (Cr.z(vec.N ("success"), false)) {
					this.bva.Pi ("Id", vec.N ("Id"));
					this.bva.oA ();
				}
			}
		}

		private void ExecuteInsert(boC service, SqlInsertStatement sqlInsertStmt, eI dInfo, buo columnProps)
		{
			string tname = sqlInsertStmt.GetTableName ();
			if (Cr.KY(tname))
				throw bgM.T ("CoreException", "The table name was not specified.", new object[0]);
			by operation = service.to ();
			string tableName = this.q.O (tname);
			this.m.Ab (bDh.E, tableName);
			try {
				if (Cr.Wv (tname, "listmember")) {
					operation = service.tc ();
					this.SetListMemberParameters (sqlInsertStmt, this.m);
				} else if (Cr.Wv (tname, "campaignitem")) {
					operation = service.tK ();
					this.SetCampaignItemParameters (sqlInsertStmt, this.m);
				} else {
					// For ordinary tables the third argument to bog.H is read from connection
					// setting bDh.h with default true, whereas the upsert and batch paths pass
					// this.bvc.
					string body = bog.H (null, dInfo, columnProps, this.e.C (bDh.h, true));
					this.m.Ab (bDh.T, body);
				}
			} catch (rs ex) {
				throw;
			} catch (Exception ex) {
				throw new rs ("CoreException", bIq.q (ex));
			}
			this.results.Clear ();
			((baI)this.bva).fh (operation, this.m, this);
			for (int i = 0; i < this.results.X (); i++) {
				bap vec = (bap)this.results.V (i);
				if (Cr.z(vec.N ("success"), false)) {
					this.bva.Pi ("Id", vec.N ("Id"));
					this.bva.oA ();
				}
			}
		}

		private void ExecuteBatch(boC service, SqlXsertStatement sqlInsertStmt, eI dInfo, buo columnProps)
		{
			string tableName = sqlInsertStmt.GetTableName ();
			// listmember and campaignitem are rejected here because their operations take one id
			// set at a time, as set by the parameter helpers below.
			if (Cr.Wv (tableName, "listmember") || Cr.Wv (tableName, "campaignitem"))
				throw bgM.T ("ExecutePostExceptions", "The table '{0}' does not support BULK operations.", new object[] {
					tableName
				});
			by operation = null;
			if (sqlInsertStmt is SqlUpsertStatement) {
				operation = service.tJ ();
			} else if (sqlInsertStmt is SqlInsertStatement) {
				operation = service.tt ();
			}
			if (operation == null) {
				throw bgM.T ("CoreException", "Batch INSERT queries (INSERT-SELECT) aren't supported in CRM 4.0 and 2011.", new object[0]);
			}
			// Worked chunking: 250 rows with batchSize 100 gives 250 % 100 = 50, which is not 0,
			// so 250 / 100 + 1 = 3 chunks; 200 rows gives exactly 2.
			int batchSize = this.U ();
			this.H ("LastResultInfo");
			SqlSelectStatement sqlSelectStmt = (SqlSelectStatement)sqlInsertStmt.GetSelect ();
			// Rows of the inner SELECT come from C using the SELECT's table name; the number of
			// rows sets how many chunks are sent.
			bCy[] thecm = this.C (sqlSelectStmt.GetTableName ());
			int innerSelectCount = thecm.Length;
			int batchCount = innerSelectCount % batchSize != 0 ? innerSelectCount / batchSize + 1 : innerSelectCount / batchSize;
			this.results.Clear ();
			for (int i = 0; i < batchCount; i++) {
				// Each chunk overwrites the entity parameters in this.m and is sent straight away,
				// so chunks go out one after another.
				this.AddBatchEntities (thecm, i * batchSize, (i + 1) * batchSize - 1, sqlInsertStmt, dInfo, columnProps);
				((baI)this.bva).fh (operation, this.m, this);
			}
			try {
				this.H (sqlSelectStmt.GetTableName ());
			} catch (Exception ex) {
				throw new rs ("", bIq.q (ex));
			}
			// Results from every chunk reach g together, only after all chunks have been sent.
			this.g (this.results);
		}

		/// <summary>
		/// Callback that fh calls once per returned item; it converts the item to the record form
		/// and keeps it for the caller to read afterwards.
		/// </summary>
		public void vQ(bCy item)
		{
			bap entity = ((bCK)item).C ();
			this.results.Add (entity);
		}

		/// <summary>
		/// Reads the list id and the member entity id from the INSERT's column values, matching on
		/// internal column names. A literal value is used first, then an expression's evaluated
		/// value; if a column appears twice, the later one wins. Both ids are required.
		/// </summary>
		private void SetListMemberParameters(SqlXsertStatement sqlInsertStmt, bCy cmProcInfo)
		{
			try {
				SqlTable table = sqlInsertStmt.GetTable ();
				string schema = table.GetSchema ();
				string catalog = table.GetCatalog ();
				eI dInfo = new eI (uL.N (this.e, catalog, schema, table.GetName ()));
				string listId = "";
				string entityId = "";
				SqlCollection<SqlColumn> columns = sqlInsertStmt.GetColumns ();
				for (int i = 0; i < columns.Size (); i++) {
					SqlColumn sqlColumn = columns.Get (i);
					string sColumn = dInfo.ff (sqlColumn.GetColumnName (), "internalcolumnname");
					if (Cr.Wv (sColumn, "entityid_id")) {
						if (sqlColumn.IsEvaluatable ()) {
							entityId = sqlColumn.EvaluateValue ().GetValueAsString ("");
						} else if (sqlColumn.GetValueExpr () != null) {
							entityId = sqlColumn.GetValueExpr ().Evaluate ().GetValueAsString ("");
						}
					} else if (Cr.Wv (sColumn, "listid_id")) {
						if (sqlColumn.IsEvaluatable ()) {
							listId = sqlColumn.EvaluateValue ().GetValueAsString ("");
						} else if (sqlColumn.GetValueExpr () != null) {
							listId = sqlColumn.GetValueExpr ().Evaluate ().GetValueAsString ("");
						}
					}
				}
				if (Cr.KY(listId))
					throw bgM.T ("AddMemberListException", "The ListId_Id is null or empty", new object[0]);
				if (Cr.KY(entityId))
					throw bgM.T ("AddMemberListExceptionn", "The EntityId is null or empty.", new object[0]);
				cmProcInfo.Ab (bDh.kW, listId);
				cmProcInfo.Ab (bDh.G, entityId);
			} catch (Exception ex) {
				throw new rs ("CoreException", bIq.q (ex));
			}
		}

		/// <summary>
		/// Like the listmember helper, but reads each column value before matching. entityid and
		/// campaignid_id are required, while entitytype may stay empty and is still written.
		/// </summary>
		private void SetCampaignItemParameters(SqlXsertStatement sqlInsertStmt, bCy cmProcInfo)
		{
			try {
				SqlTable table = sqlInsertStmt.GetTable ();
				string schema = table.GetSchema ();
				string catalog = table.GetCatalog ();
				eI dInfo = new eI (uL.N (this.e, catalog, schema, table.GetName ()));
				string entityType = "";
				string entityId = "";
				string campaignId = "";
				SqlCollection<SqlColumn> columns = sqlInsertStmt.GetColumns ();
				for (int i = 0; i < columns.Size (); i++) {
					SqlColumn sqlColumn = columns.Get (i);
					string sColumn = dInfo.ff (sqlColumn.GetColumnName (), "internalcolumnname");
					string value = "";
					if (sqlColumn.IsEvaluatable ()) {
						value = sqlColumn.Evaluate ().GetValueAsString ("");
					} else if (sqlColumn.GetValueExpr () != null) {
						value = sqlColumn.GetValueExpr ().Evaluate ().GetValueAsString ("");
					}
					if (Cr.Wv (sColumn, "entityid")) {
						entityId = value;
					} else if (Cr.Wv (sColumn, "campaignid_id")) {
						campaignId = value;
					} else if (Cr.Wv (sColumn, "entitytype")) {
						entityType = value;
					}
				}
				if (Cr.KY(entityId))
					throw bgM.T ("AddCampaignItem", "The EntityId is null or empty.", new object[0]);
				if (Cr.KY(campaignId))
					throw bgM.T ("AddCampaignItem", "The CampaignId_Id is null or empty.", new object[0]);
				cmProcInfo.Ab (bDh.G, entityId);
				cmProcInfo.Ab (bDh.L, entityType);
				cmProcInfo.Ab (bDh.U, campaignId);
			} catch (Exception ex) {
				throw new rs ("CoreException", bIq.q (ex));
			}
		}

		/// <summary>
		/// Builds the lookup of statement columns keyed by lower-case column name. It throws on the
		/// first column that is read-only without a MappingAttribute, or that maps to statecode or
		/// statescode, because the state must be changed after the record exists. The loop advances
		/// only in the else branch, which is reached on every pass that does not throw.
		/// </summary>
		private buo GetColumnProperties(eI columnInfo, SqlStatement sqlStmt)
		{
			buo hashtable = new buo ();
			SqlCollection<SqlColumn> columns = sqlStmt.GetColumns ();
			int i = 0;
			while (i < columns.Size ()) {
				SqlColumn sqlColumn = columns.Get (i);
				if (columnInfo.II(sqlColumn.GetColumnName ()) && Cr.KY(columnInfo.ff(sqlColumn.GetColumnName (), "MappingAttribute"))) {
					throw new rs ("CoreException", Cr.Wo ("Could not update the read-only column {0}.", new string[] {
						sqlColumn.GetColumnName ()
					}));
				} else {
					string sColumn = columnInfo.ff (sqlColumn.GetColumnName (), "internalcolumnname");
					if (Cr.Wv(sColumn, "statescode") || Cr.Wv(sColumn, "statecode")) {
						throw new rs ("CoreException", "The data could not be inserted: The StatusCode was specified. Update the StatusCode after the insert.");
					}
					hashtable.r (sqlColumn.GetColumnName ().ToLower (), sqlColumn);
					i++;
				}
			}
			return hashtable;
		}

		/// <summary>
		/// Returns the value of the first key column, in the enumerator's order, that has a literal
		/// non-NULL value. An expression that is not a literal, or a NULL literal, is skipped, and
		/// an empty string means no key was found.
		/// </summary>
		private string GetKeyValue(eI dInfo, buo columnProps)
		{
			string keyValue = "";
			buX enumerator = columnProps.r ();
			while (enumerator.oZ()) {
				SqlColumn sqlColumn = (SqlColumn)enumerator.oy ();
				ColumnInfo columnInfo = dInfo.I (sqlColumn.GetColumnName ());
				if (Cr.z(columnInfo.GetExtraInfo ("IsKey"), false)) {
					SqlExpression valueExpr = sqlColumn.GetValueExpr ();
					if (valueExpr != null && valueExpr is SqlValueExpression) {
						SqlValue sqlValue = valueExpr.Evaluate ();
						if (sqlValue.GetValueType () != SqlValueType.NULL) {
							keyValue = sqlValue.GetValueAsString ("");
							break;
						}
					}
				}
			}
			return keyValue;
		}
	}
}
