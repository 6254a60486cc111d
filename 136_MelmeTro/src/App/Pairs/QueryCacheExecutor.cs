/*
 * Sends one parsed SQL command to one of several execution paths and returns a QueryResult. The
 * paths are a batch of sync blocks, a cache or temporary database connection, local in-memory
 * evaluation, or the query engine. Execute picks batch or single. ExecuteSingle rewrites some
 * commands, then sets CurrentCommand and the per-command trackers on the shared Database, and
 * Dispatch chooses a path from ExecutionPhase, the command's parts and database settings. Cache
 * loads go through ExecuteTransactional. It streams engine rows into a cache table and can open or
 * end named transactions held in a static table shared by every instance. Engine and Database must
 * be set before Execute, since ExecuteSingle dereferences both.
 */
using System;
using System.Data;
namespace App.Pairs
{
	/// <summary>
	/// Each ExecuteSingle call overwrites CurrentCommand, RowCounts[0] and useCacheConnection, so
	/// these fields describe only the command that ran last.
	/// </summary>
	internal class QueryCacheExecutor
	{
		/// <summary>
		/// Set by ExecuteSingle and read by Dispatch and its helpers in place of a parameter;
		/// ExecuteInMemory replaces it with a re-parsed copy.
		/// </summary>
		public SqlCommand CurrentCommand;
		public QueryEngine Engine;
		public CacheDatabase Database;
		/// <summary>
		/// Passed to Dispatch as the behavior value. 2 is logged as schema only, makes
		/// ExecuteInMemory skip reading rows, and keeps the CacheProvider path out through the
		/// (behavior &amp; 2) test.
		/// </summary>
		public int ExecutionMode;
		public AttributeList<QueryParameter> Parameters = new AttributeList<QueryParameter>();
		/// <summary>
		/// Any value other than 1 sends Dispatch straight to the ou connection or ExecuteSelect,
		/// and stops ExecuteSingle from swapping the result for an EmptyResult.
		/// </summary>
		public int ExecutionPhase = 1;
		/// <summary>
		/// One-element array used as an out value for the affected-row count. ExecuteSingle resets
		/// it to -1, Dispatch sets it to 0 at once, and the paths that change rows store their
		/// count in it.
		/// </summary>
		public int[] RowCounts = new int[]{-1};
		/// <summary>
		/// True when Database.ou was non-null when ExecuteSingle started; it makes Dispatch run the
		/// command on ou instead of oo.
		/// </summary>
		private bool useCacheConnection = false;
		public QueryCacheExecutor()
		{
		}
		/// <summary>
		/// Three-way choice: a non-null qH() takes the batch path, otherwise a non-null x() returns
		/// an EmptyResult without touching the engine, otherwise the command runs alone.
		/// </summary>
		public QueryResult Execute(SqlCommand command)
		{
			QueryResult result;
			if (command.qH() != null)
			{
				result = this.ExecuteBatch(command.qH());
			}
			else
			{
				if (command.x() != null)
				{
					result = new EmptyResult();
				}
				else
				{
					result = this.ExecuteSingle(command);
				}
			}
			return result;
		}
		private QueryResult ExecuteSingle(SqlCommand command)
		{
			// Collects one log line that is written both on success, with the elapsed time, and on
			// failure, with the error text.
			InfoBuilder info = new InfoBuilder();
			info.qB("Executed query: [" + command.S() + "].");
			if (this.ExecutionMode == 2)
			{
				info.qB(" Mode: [Schema Only].");
			}
			// When aee is null, a command whose upper-cased text starts with EXEC is rebuilt from
			// its own text through SqlCommand.W before running.
			if (command.aee == null)
			{
				string text = command.S().ToUpper();
				if (text.StartsWith("EXEC") || text.StartsWith("EXECUTE"))
				{
					command = SqlCommand.W(command.S());
				}
			}
			if (command.V() != null && command.V().aeg != null)
			{
				// Holds only when the select has exactly one column and that column's q is "*".
				bool flag = command.V().aco.jj() == 1 && command.V().aco.qB(0).q.Equals("*");
				if (flag)
				{
					// The rewrite to aeg's text happens only if acr is null or acr.L(Database.sh)
					// returns a bool; acr is copied onto aeg first so the rebuilt command keeps
					// it.
					if (command.V().acr == null || command.V().acr.L(this.Database.sh) is bool)
					{
						command.V().aeg.acr = command.V().acr;
						command = SqlCommand.W(command.V().aeg.A());
					}
				}
			}
			QueryResult result = null;
			long num = Clock.qf();
			try
			{
				// Validation runs before any field or tracker changes, so a rejected command
				// leaves the previous command's state in place.
				this.ValidateCommand(command);
				this.useCacheConnection = (this.Database.ou != null);
				this.CurrentCommand = command;
				this.Engine.q(this.CurrentCommand);
				this.RowCounts[0] = -1;
				// These three Database objects are replaced before dispatch, so code that reads
				// them during execution sees this command and the shared Parameters list.
				this.Database.ri = new QueryContext2(this.CurrentCommand, this.Parameters, this.Database);
				this.Database.rl = new ResultTracker(this.CurrentCommand, this.Parameters);
				this.Database.rm = new SchemaTracker(this.CurrentCommand, this.Parameters);
				if (this.Engine.M())
				{
					this.Database.r(this.CurrentCommand);
				}
				result = this.Dispatch(this.ExecutionMode, this.RowCounts);
				// The engine result is closed and replaced with EmptyResult(RowCounts[0]) only
				// when all five hold. The command must return no rows, the phase must be 1, qq()
				// must be null, Database.qI() and jB() must not both be true, and ou must be
				// absent.
				if (!this.ReturnsRows(this.CurrentCommand) && this.ExecutionPhase == 1 && this.CurrentCommand.qq() == null && !(this.Database.qI() && this.Database.jB()) && this.Database.ou == null)
				{
					result.I();
					result = new EmptyResult(this.RowCounts[0]);
				}
				this.Database.qH(result);
			}
			catch (Exception ex)
			{
				// On failure the log line gets the error text and is written before the rethrow,
				// so no Success entry is logged for that command.
				info.qB("Error: ").qB(ApiHelper.jk(ex));
				this.Log(info.jq());
				throw ex;
			}
			long num2 = Clock.qf();
			info.qB(" Success: (").qB(num2 - num).qB(" ms)");
			this.Log(info.jq());
			return result;
		}
		private QueryResult ExecuteBatch(SqlBatch batch)
		{
			// BatchParser splits the batch text into sync statements; more than one statement
			// needs Database.qY() to return true, otherwise the whole batch fails before any
			// statement runs.
			BatchParser parser = new BatchParser(batch.S());
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			int num = 1;
			SyncStatement[] array = parser.r();
			if (array.Length > 1 && !this.Database.qY())
			{
				throw new Exception("Multiple sync blocks were detected but EnableMultipleSyncs setting was false.");
			}
			SyncStatement[] array2 = array;
			// Statements run one by one, and a failure does not stop the loop. With three blocks
			// where the second fails, "Sync[2]: ..." is recorded, the third still runs, and one
			// "Updategrams Error:" exception carrying every recorded message is thrown afterwards.
			// Results of successful statements are discarded.
			for (int i = 0; i < array2.Length; i++)
			{
				SyncStatement statement = array2[i];
				try
				{
					// A statement whose r() is 0 is skipped but still advances the 1-based
					// counter. An r() above 1 is recorded as "Transaction is not supported." for
					// that block. Otherwise only B(0) is executed.
					if (statement.r() > 0)
					{
						if (statement.r() > 1)
						{
							throw new Exception("Transaction is not supported.");
						}
						this.ExecuteSingle(SqlCommand.W(statement.B(0).r()));
					}
				}
				catch (Exception ex)
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.Append(System.Environment.NewLine);
					}
					stringBuilder.Append("Sync[" + num + "]: " + ApiHelper.jk(ex));
				}
				num++;
			}
			if (stringBuilder.Length > 0)
			{
				throw new Exception("Updategrams Error: " + stringBuilder.ToString());
			}
			return new EmptyResult();
		}
		private void Log(string message)
		{
			this.Database.Y(message, 1);
		}
		/// <summary>
		/// Two checks. First, a select with any acv entries needs the IsJoinSupport setting,
		/// otherwise it fails with error 402. Second, when G(), f() or D() is non-null, the
		/// target's metadata item named acq + "." + CacheNaming.pq is read. If its info:methods
		/// attribute is "get", ignoring case, the command is refused.
		/// </summary>
		private void ValidateCommand(SqlCommand command)
		{
			if (command.V() != null && command.V().acv.jj() > 0 && !GlobalSettings.Config.k("IsJoinSupport"))
			{
				throw ErrorFactory.q(402);
			}
			if (command.G() != null || command.f() != null || command.D() != null)
			{
				string text = "";
				try
				{
					string acq = command.aee.acq;
					string text2 = acq + "." + CacheNaming.pq;
					string text3 = ApiHelper.o(this.Database.M(), text2);
					// The item is read only when ApiHelper.qS or Database.qB().LV accepts the
					// name; otherwise text stays empty and the check passes.
					if (ApiHelper.qS(text3) || this.Database.qB().LV(text2))
					{
						MelmeTro.RSBItem item = this.Database.W(text2, true).qB(0);
						text = item.GetAttr("info:methods");
					}
				}
				catch (Exception)
				{
				}
				if (text != null && text.Length > 0 && "get".Equals(text.ToLower()))
				{
					throw new Exception("Unable to update a view.");
				}
			}
		}
		/// <summary>
		/// A true Y clears the static CacheDatabase.re and resets Database.rg, then returns without
		/// looking at aef; otherwise only a positive aef is passed to CacheRegistry.n.
		/// </summary>
		private void ApplyUpdateOptions(UpdateOptions options)
		{
			if (options.Y)
			{
				CacheDatabase.re.Clear();
				this.Database.rg = null;
				return;
			}
			if (options.aef > 0)
			{
				CacheRegistry.n(options.aef);
			}
		}
		private QueryResult Dispatch(int behavior, int[] counts)
		{
			// The count starts at 0, so the paths that set no count report zero rows.
			counts[0] = 0;
			AttributeList<QueryParameter> parameters = this.Parameters;
			// Outside phase 1, or when qq() is non-null, the raw command text goes to ou if it
			// exists. Cache-only mode without ou raises error 450, and anything else uses
			// ExecuteSelect.
			if (this.ExecutionPhase != 1 || this.CurrentCommand.qq() != null)
			{
				if (this.Database.ou != null)
				{
					// BehaviorMapper.H turns the int behavior into a CommandBehavior; KeyInfo is
					// always added on top.
					CommandBehavior commandBehavior = BehaviorMapper.H(behavior) | CommandBehavior.KeyInfo;
					System.Data.IDataReader dataReader = this.Database.ou.n(this.CurrentCommand.S(), commandBehavior, parameters);
					return new CachedReader(this.Database.ou, dataReader);
				}
				if (this.UseCacheOnly())
				{
					throw ErrorFactory.q(450);
				}
				return this.ExecuteSelect(behavior, parameters, counts);
			}
			// From here the first matching part of the command decides the path: qn(), then qp(),
			// then qI(), then qY(), then a sys_ table, then the connection checks.
			if (this.CurrentCommand.qn() != null)
			{
				return this.ExecuteSchemaQuery();
			}
			if (this.CurrentCommand.qp() != null)
			{
				return this.ExecuteCacheSelect(behavior, parameters, counts);
			}
			if (this.CurrentCommand.qI() != null)
			{
				// In cache-only mode the qI() refresh is not run and an empty result is returned.
				if (this.UseCacheOnly())
				{
					return new EmptyResult();
				}
				return this.ExecuteCacheRefresh();
			}
			else
			{
				if (this.CurrentCommand.qY() != null)
				{
					this.ApplyUpdateOptions(this.CurrentCommand.qY());
					counts[0] = 0;
					return new EmptyResult();
				}
				if (QueryCacheExecutor.IsSystemTable(this.CurrentCommand))
				{
					return this.ExecuteSystemQuery();
				}
				if (this.UseCacheOnly() || this.useCacheConnection)
				{
					// oo is the default target; ou replaces it whenever it was present at the
					// start of ExecuteSingle.
					CacheConnection connection = this.Database.oo;
					if (this.useCacheConnection)
					{
						connection = this.Database.ou;
					}
					// When Database.jB() is true or ou is in use, the command runs directly on the
					// connection, which is opened first.
					if (this.Database.jB() || this.useCacheConnection)
					{
						connection.qr();
						string text = this.CurrentCommand.S();
						SqlCommand parsed = null;
						// If Database.jL() is true, the text is re-parsed and translated by
						// connection.f; any failure silently keeps the original text and leaves
						// parsed null.
						if (this.Database.jL())
						{
							try
							{
								parsed = SqlCommand.r(text, true);
								text = connection.f(parsed);
							}
							catch (Exception)
							{
							}
						}
						// SqlCommand.M on the original text decides between returning a reader and
						// running a non-query whose affected count is stored.
						if (SqlCommand.M(this.CurrentCommand.S()))
						{
							CommandBehavior commandBehavior = BehaviorMapper.H(behavior) | CommandBehavior.KeyInfo;
							System.Data.IDataReader dataReader = connection.q(text, commandBehavior, parameters);
							if (this.useCacheConnection && parsed != null)
							{
								// Only with ou and a successfully parsed command does the reader
								// get the extra value from ou.q.
								return new CachedReader(connection, dataReader, this.Database.ou.q(parsed, dataReader, parameters));
							}
							return new CachedReader(connection, dataReader);
						}
						else
						{
							counts[0] = connection.C(text, parameters);
							return new EmptyResult(counts[0]);
						}
					}
					else
					{
						// Cache-only mode with jB() false: a non-null k() does nothing, a command
						// that returns no rows fails with 450, and a row-returning one is renamed
						// to its cache table and read from oo.
						if (this.CurrentCommand.k() != null)
						{
							counts[0] = 0;
							return new EmptyResult();
						}
						if (!this.ReturnsRows(this.CurrentCommand))
						{
							throw ErrorFactory.q(450);
						}
						SqlCommand cacheCommand = this.ToCacheCommand(this.CurrentCommand);
						return this.ExecuteInCache(cacheCommand, behavior, parameters, counts);
					}
				}
				else
				{
					// Normal mode tries cached table names, then temp table names, then a non-null
					// k(), before falling through to the engine.
					if (this.IsCachedTable(this.CurrentCommand))
					{
						return this.ExecuteInCache(this.CurrentCommand, behavior, parameters, counts);
					}
					if (this.IsTempTable(this.CurrentCommand))
					{
						return this.ExecuteInTemp(this.CurrentCommand, behavior, parameters, counts);
					}
					if (this.CurrentCommand.k() != null)
					{
						return this.ExecuteCacheCommand(this.CurrentCommand, parameters, counts);
					}
					QueryResult result = null;
					CacheProvider provider = this.Database.ov;
					bool flag = false;
					// The CacheProvider ov is tried first only when it exists, cache-only mode is
					// off, behavior bit 2 is clear, and the command is a select with no acv
					// entries.
					if (provider != null && !this.Database.qI() && (behavior & 2) == 0 && this.CurrentCommand.V() != null && this.CurrentCommand.V().acv.jj() <= 0)
					{
						result = provider.I(this);
						flag = true;
					}
					if (result == null)
					{
						QueryContext2 context = this.Database.ri;
						// When the provider was tried but returned null, the query context's L is
						// called before the normal select runs.
						if (flag && context != null)
						{
							context.L();
						}
						result = this.ExecuteSelect(behavior, parameters, counts);
					}
					// Auto-cache wraps first and auto-index wraps that, so the index wrapper is
					// outermost; the AutoIndex setting must equal "true", ignoring case.
					if (this.IsAutoCacheEnabled())
					{
						result = this.WrapWithAutoCache(this.Database.oo, result);
					}
					if (this.Database.H("AutoIndex") != null && this.Database.H("AutoIndex").ToLower().Equals("true"))
					{
						result = this.WrapWithAutoIndex(result);
					}
					return result;
				}
			}
		}
		private QueryResult ExecuteSelect(int behavior, AttributeList<QueryParameter> parameters, int[] counts)
		{
			QueryResult result;
			if (!this.RequiresLocalEvaluation())
			{
				result = this.Engine.Y(behavior, parameters, counts);
			}
			else
			{
				result = this.ExecuteInMemory(behavior, parameters, counts);
			}
			return result;
		}
		/// <summary>
		/// Copies the needed source tables into a local database and runs the query there. The
		/// database is a file at Database.jW(), or ":memory:" when that is empty. The rows and
		/// copied tables are wrapped in a CachedResult, and the local connection is closed in the
		/// finally block even on failure.
		/// </summary>
		private QueryResult ExecuteInMemory(int behavior, AttributeList<QueryParameter> parameters, int[] counts)
		{
			CacheConnection connection = null;
			QueryResult result;
			try
			{
				QuerySelect select = this.CurrentCommand.V();
				KeyedCache<string, AttributeList<MelmeTro.RSBItem>> tables = new KeyedCache<string, AttributeList<MelmeTro.RSBItem>>();
				string location = this.Database.jW();
				if (location == null || location.Length <= 0)
				{
					location = ":memory:";
				}
				connection = new CacheConnection(ProviderType.Y, "data source=file:" + location);
				connection.afy = this.Database;
				connection.qr();
				// LoadTables changes acq on the command's own select object to the local copy
				// names before the command text is regenerated below.
				this.LoadTables(connection, (SelectSpec)select, tables);
				string text;
				try
				{
					// If re-parsing or dialect translation throws, the untranslated qO() text of
					// whichever command CurrentCommand then holds is used.
					this.CurrentCommand = SqlCommand.W(this.CurrentCommand.qO());
					text = SqlDialect.aep.C(this.CurrentCommand, true);
				}
				catch (Exception)
				{
					text = this.CurrentCommand.qO();
				}
				AttributeList<MelmeTro.RSBItem> rows = new AttributeList<MelmeTro.RSBItem>();
				// With behavior 2 no query is run, so the CachedResult carries an empty row list
				// but still has the tables and the select.
				if (behavior != 2)
				{
					CommandBehavior commandBehavior = BehaviorMapper.H(behavior);
					System.Data.IDataReader reader = connection.q(text, commandBehavior, parameters);
					rows = CacheNaming.qB(reader);
				}
				result = new CachedResult(rows, tables, (SelectSpec)this.CurrentCommand.V(), this.Database, true);
			}
			finally
			{
				if (connection != null)
				{
					connection.qA();
				}
			}
			return result;
		}
		/// <summary>
		/// Returns false unless Database.jr() is true and the command has a select. If the
		/// CacheOptions.Y setting (default true) is off, any acr, act or acv entry forces local
		/// evaluation. Otherwise local evaluation is needed when acu has entries, or when any
		/// column is an aggregate that is not a pseudo column.
		/// </summary>
		private bool RequiresLocalEvaluation()
		{
			bool flag = false;
			if (!this.Database.jr())
			{
				return false;
			}
			if (this.CurrentCommand.V() == null)
			{
				return false;
			}
			bool flag2 = GlobalSettings.Config.H(CacheOptions.Y, true);
			QuerySelect select = this.CurrentCommand.V();
			if (!flag2 && (select.acr != null || select.act.jj() > 0 || select.acv.jj() > 0))
			{
				return true;
			}
			string[] array = GlobalSettings.PseudoColumns;
			// A null PseudoColumns setting is treated as an empty list, so every aggregate column
			// counts.
			if (array == null)
			{
				array = new string[0];
			}
			flag = (this.CurrentCommand.V().acu.jj() > 0);
			if (!flag)
			{
				using (ColumnIterator<SelectColumn> enumerator = this.CurrentCommand.V().aco.jY())
				{
					while (enumerator.MoveNext())
					{
						SelectColumn current = enumerator.Current;
						if (this.IsAggregate(current) && !this.IsPseudoColumn(current, array))
						{
							flag = true;
							break;
						}
					}
				}
			}
			return flag;
		}
		/// <summary>
		/// Matches when the column's q equals one of the names after both are upper-cased.
		/// </summary>
		private bool IsPseudoColumn(SelectColumn column, string[] names)
		{
			string[] array = names;
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				if (column.q.ToUpper().Equals(text.ToUpper()))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Only AggregateExpression columns qualify, and only when their q, upper-cased, is SUM,
		/// AVG, MIN, MAX, COUNT or TOTAL.
		/// </summary>
		private bool IsAggregate(SelectColumn column)
		{
			if (column is AggregateExpression)
			{
				string a = ((AggregateExpression)column).q.ToUpper();
				return a.Equals("SUM") || a.Equals("AVG") || a.Equals("MIN") || a.Equals("MAX") || a.Equals("COUNT") || a.Equals("TOTAL");
			}
			return false;
		}
		/// <summary>
		/// Fills the local connection with one "CACHE [local] WITH TRUNCATE SELECT * FROM [source]"
		/// per table, run through ExecuteTransactional without registering. This is done for the
		/// main table and then for each acv entry. Each local name, lower-cased, is mapped in
		/// tables to database.qj(source). Any failure is rethrown as "Unable to load the requested
		/// data."
		/// </summary>
		private void LoadTables(CacheConnection connection, SelectSpec select, KeyedCache<string, AttributeList<MelmeTro.RSBItem>> tables)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			CacheDatabase database = this.Database;
			try
			{
				AttributeList<QueryParameter> parameters = new AttributeList<QueryParameter>();
				string text = this.GetCacheTableName(select.acq);
				tables.qS(text.ToLower(), database.qj(select.acq));
				stringBuilder.Append("CACHE [").Append(text).Append("] WITH TRUNCATE SELECT * FROM [").Append(select.acq).Append("] ");
				// A WHERE clause, written by acr.U in the aep dialect, limits the copy only for a
				// single-table select; with acv entries every table is copied whole.
				if (select.acv.jj() <= 0 && select.acr != null)
				{
					stringBuilder.Append(" WHERE ");
					select.acr.U(stringBuilder, SqlDialect.aep.qr());
				}
				this.ExecuteTransactional(connection, SqlCommand.W(stringBuilder.ToString()), parameters, new int[1], false);
				// The rename comes after the copy, so the CACHE statement still reads from the
				// original table name.
				select.acq = text;
				if (select.acv.jj() > 0)
				{
					using (ColumnIterator<CacheTableSpec> enumerator = select.acv.jY())
					{
						while (enumerator.MoveNext())
						{
							CacheTableSpec current = enumerator.Current;
							text = this.GetCacheTableName(current.q);
							tables.qS(text.ToLower(), database.qj(current.q));
							// The builder is reused for each table by resetting its length.
							stringBuilder.Length = 0;
							stringBuilder.Append("CACHE [").Append(text).Append("] WITH TRUNCATE SELECT * FROM [").Append(current.q).Append("]");
							this.ExecuteTransactional(connection, SqlCommand.W(stringBuilder.ToString()), parameters, new int[1], false);
							current.q = text;
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Unable to load the requested data. Detail: " + ApiHelper.jk(ex));
			}
		}
		/// <summary>
		/// Wraps the result so each streamed row is also added to an index. This happens only when
		/// the IndexLocation setting is non-empty, a select exists, and either CacheNaming.L
		/// accepts the query or the CacheDatabase.pa setting is true. Otherwise the result is
		/// returned unchanged.
		/// </summary>
		private QueryResult WrapWithAutoIndex(QueryResult result)
		{
			QueryCacheExecutor.IndexCallbacks callbacks = new QueryCacheExecutor.IndexCallbacks();
			callbacks.Owner = this;
			callbacks.Index = null;
			if (!ApiHelper.jI(this.Database.H("IndexLocation")))
			{
				callbacks.Index = new IndexLocation(this.Database.H("IndexLocation"), this.Database.H("Location"));
			}
			QuerySelect select = this.CurrentCommand.V();
			if (callbacks.Index != null && select != null)
			{
				string text = CacheNaming.O(select.acq);
				TableCacheInfo info = new TableCacheInfo(this.CurrentCommand, this.Database);
				bool flag = CacheNaming.L(info);
				bool asBool = MelmeTro.RSBUtils.GetAsBool(this.Database.H(CacheDatabase.pa));
				if (flag || asBool)
				{
					// The index is started before wrapping; if building the wrapper throws, the
					// index is ended with false and the unwrapped result is returned.
					callbacks.Index.Y(text, info);
					try
					{
						result = new CacheWrapper(result, new System.Action<ICachedRow>(callbacks.AddRowToIndex), new System.Action<bool>(callbacks.CompleteIndex));
					}
					catch (Exception)
					{
						callbacks.Index.Y(false);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Wraps the result so every row read by the caller is also written to a cache table on
		/// connection. The target flags come from connection.qM(). The table is registered with
		/// Database, passed to x when the qC() flag is set, and set up with Target.Y. A null
		/// connection or a non-select returns the result unchanged.
		/// </summary>
		internal QueryResult WrapWithAutoCache(CacheConnection connection, QueryResult result)
		{
			QuerySelect select = this.CurrentCommand.V();
			if (connection == null || select == null)
			{
				return result;
			}
			QueryCacheExecutor.AutoCacheWriter writer = new QueryCacheExecutor.AutoCacheWriter();
			writer.Target = connection;
			writer.Owner = this;
			QueryCacheExecutor.CompletionHandler handler = new QueryCacheExecutor.CompletionHandler();
			handler.Writer = writer;
			bool flag = false;
			handler.TableName = CacheNaming.O(select.acq);
			TableCacheInfo info = new TableCacheInfo(this.CurrentCommand, this.Database);
			flag = CacheNaming.L(info);
			bool asBool = MelmeTro.RSBUtils.GetAsBool(this.Database.H(CacheDatabase.pa));
			bool flag2 = writer.Target.qM().qA();
			bool flag3 = writer.Target.qM().qC();
			bool flag4 = writer.Target.qM().qW();
			bool flag5 = writer.Target.qM().qr();
			// Unlike the auto-index wrapper, a query that CacheNaming.L rejects without the pa
			// setting is an error (500), not a pass-through.
			if (flag || asBool)
			{
				this.Database.Y(handler.TableName, info, flag2);
				if (flag3)
				{
					writer.Target.x(handler.TableName);
				}
				writer.Target.Y(handler.TableName, info, flag5, flag4, this.Database);
				try
				{
					result = new CacheWrapper(result, new System.Action<ICachedRow>(writer.WriteRow), new System.Action<bool>(handler.OnFinished));
				}
				catch (Exception)
				{
					this.Database.q(handler.TableName, false);
					writer.Target.A(false);
				}
			}
			else
			{
				throw ErrorFactory.Y(500, "The auto-cache can only be used for queries that cache all columns (not a projection). To cache partially, please also set CachePartial=True.");
			}
			return result;
		}
		private bool IsAutoCacheEnabled()
		{
			bool result = this.Database.jU();
			return result;
		}
		/// <summary>
		/// Needs oo configured. A command whose aee is not a CacheQuery does nothing. A null adh
		/// with both W() and A() false is invalid. A null adh or a QuerySelect goes to
		/// ExecuteTransactional, a ProjectionExpression goes to ExecuteCachedQuery, and any other
		/// adh type is refused. Both calls register the table with Database.
		/// </summary>
		private QueryResult ExecuteCacheCommand(SqlCommand command, AttributeList<QueryParameter> parameters, int[] counts)
		{
			CacheConnection cache = this.Database.oo;
			if (cache == null)
			{
				throw new Exception("Cannot execute command from cache if it has not been configured.");
			}
			if (!(command.aee is CacheQuery))
			{
				return new EmptyResult();
			}
			CacheQuery cacheQuery = (CacheQuery)command.aee;
			if (cacheQuery.adh == null && !cacheQuery.W() && !cacheQuery.A())
			{
				throw new Exception("Invalid query [" + command.S() + "].");
			}
			if (cacheQuery.adh == null || cacheQuery.adh is QuerySelect)
			{
				return this.ExecuteTransactional(cache, command, parameters, counts, true);
			}
			if (cacheQuery.adh is ProjectionExpression)
			{
				return this.ExecuteCachedQuery(cache, command, parameters, counts, true);
			}
			throw new Exception("Not supported cache query: " + cacheQuery.adh.A());
		}
		/// <summary>
		/// Runs adh through the engine with behavior 0 under a temporary QueryContext2, which the
		/// finally block restores along with closing the result. If connection.t(acq) is false,
		/// nothing is written. Success reports true to connection.A, and to Database when register
		/// is set; failure reports false to both and rethrows.
		/// </summary>
		public QueryResult ExecuteCachedQuery(CacheConnection connection, SqlCommand command, AttributeList<QueryParameter> parameters, int[] counts, bool register)
		{
			counts[0] = 0;
			CacheQuery cacheQuery = (CacheQuery)command.aee;
			SqlCommand parsedSql = SqlCommand.r(cacheQuery.adh);
			string acq = cacheQuery.acq;
			this.Engine.q(parsedSql);
			QueryContext2 previous = this.Database.ri;
			this.Database.ri = new QueryContext2(parsedSql, parameters, this.Database);
			int num = 0;
			QueryResult result = null;
			try
			{
				// The engine runs before the t(acq) check, so a rejected table still costs one
				// query, and that result is closed in finally.
				result = this.Engine.Y(num, parameters, counts);
				if (!connection.t(acq))
				{
					return new EmptyResult();
				}
				TableCacheInfo info = new TableCacheInfo(parsedSql, this.Database);
				bool flag = cacheQuery.n || connection.qM().qr();
				bool flag2 = cacheQuery.p || connection.qM().qW();
				connection.Y(acq, info, flag, flag2, register ? this.Database : null);
				if (register)
				{
					this.Database.Y(acq, info, false);
				}
				int num2 = 0;
				// The result itself is cast to ICachedRow after each p(), so the row passed on is
				// the result's current position.
				while (result.p())
				{
					connection.V((ICachedRow)result);
					// Only rows after which connection.qS() is positive are counted into
					// counts[0].
					if (connection.qS() > 0)
					{
						num2++;
					}
				}
				connection.A(true);
				if (register)
				{
					this.Database.q(acq, true);
				}
				counts[0] = num2;
			}
			catch (Exception ex)
			{
				connection.A(false);
				if (register)
				{
					this.Database.q(acq, false);
				}
				throw ex;
			}
			finally
			{
				this.Database.ri = previous;
				if (result != null)
				{
					result.I();
				}
			}
			return new EmptyResult();
		}
		/// <summary>
		/// Handles named transactions first, keyed by adg upper-cased, so "t1" and "T1" are the
		/// same. H opens a new connection from Database.jC() and stores it. O and adf each end the
		/// stored connection through a different qC() call, close it and remove it. Otherwise it
		/// runs adh through the engine and streams every row into acq on the connection.
		/// </summary>
		public QueryResult ExecuteTransactional(CacheConnection connection, SqlCommand command, AttributeList<QueryParameter> parameters, int[] counts, bool register)
		{
			counts[0] = 0;
			CacheQuery cacheQuery = (CacheQuery)command.aee;
			// H, O or adf without a non-empty adg is rejected before anything changes.
			if ((cacheQuery.H || cacheQuery.O || cacheQuery.adf) && (cacheQuery.adg == null || cacheQuery.adg.Length <= 0))
			{
				throw new Exception("The transaction id was missing.");
			}
			if (cacheQuery.adg != null && cacheQuery.adg.Length > 0)
			{
				if (cacheQuery.H)
				{
					// Opening an id that is already in OpenTransactions fails, so one id maps to
					// one connection at a time.
					if (QueryCacheExecutor.OpenTransactions.ContainsKey(cacheQuery.adg.ToUpper()))
					{
						throw new Exception("Transaction [" + cacheQuery.adg + "] already open.");
					}
					CacheConnection transaction = this.Database.jC();
					QueryCacheExecutor.OpenTransactions.qS(cacheQuery.adg.ToUpper(), transaction);
					transaction.agi = true;
					transaction.qr();
					transaction.qC().A(false);
					return new EmptyResult();
				}
				else
				{
					// With an id but none of H, O or adf, the stored connection replaces the
					// argument and the caching below runs inside that open transaction.
					connection = QueryCacheExecutor.OpenTransactions.qB(cacheQuery.adg.ToUpper());
					if (connection == null)
					{
						throw new Exception("The transaction [" + cacheQuery.adg + "] does not exist.");
					}
					if (cacheQuery.O)
					{
						connection.qC().qA();
						connection.qA();
						QueryCacheExecutor.OpenTransactions.qL(cacheQuery.adg.ToUpper());
						return new EmptyResult();
					}
					if (cacheQuery.adf)
					{
						connection.qC().qC();
						connection.qA();
						QueryCacheExecutor.OpenTransactions.qL(cacheQuery.adg.ToUpper());
						return new EmptyResult();
					}
				}
			}
			// A non-empty adi triggers connection.D(acq, adi), and the rest of the load then
			// targets adi as the table name.
			if (cacheQuery.adi != null && cacheQuery.adi.Length > 0)
			{
				connection.D(cacheQuery.acq, cacheQuery.adi);
				cacheQuery.acq = cacheQuery.adi;
			}
			if (cacheQuery.adh == null)
			{
				return new EmptyResult();
			}
			SqlCommand parsedSql = SqlCommand.r(cacheQuery.adh);
			string acq = cacheQuery.acq;
			this.Engine.q(parsedSql);
			QueryContext2 previous = this.Database.ri;
			this.Database.ri = new QueryContext2(parsedSql, parameters, this.Database);
			// The q flag passes behavior 2 to the engine; otherwise 0.
			int num = 0;
			if (cacheQuery.q)
			{
				num = 2;
			}
			QueryResult result = this.Engine.Y(num, parameters, counts);
			TableCacheInfo info = new TableCacheInfo(parsedSql, this.Database);
			CacheFlags flags = connection.qM();
			// Each option is on when the query sets it or the connection default from qM() does;
			// the query can turn options on but never off.
			bool flag = cacheQuery.Y || flags.qA();
			bool flag2 = cacheQuery.j || flags.qC();
			bool flag3 = cacheQuery.p || flags.qW();
			bool flag4 = cacheQuery.n || flags.qr();
			bool flag5 = cacheQuery.I || flags.qx();
			int num2 = 0;
			try
			{
				// Order: register with Database, call x when flag2 is set, set up the table with
				// flag4 and flag3, then call qt when flag is set. In the row loop flag picks E
				// over k.
				if (register)
				{
					this.Database.Y(acq, info, flag);
				}
				if (flag2)
				{
					connection.x(acq);
				}
				connection.Y(acq, info, flag4, flag3, register ? this.Database : null);
				if (flag)
				{
					connection.qt();
				}
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				while (result.p())
				{
					try
					{
						if (flag)
						{
							connection.E((ICachedRow)result);
						}
						else
						{
							connection.k((ICachedRow)result);
						}
					}
					catch (Exception ex)
					{
						if (!flag5)
						{
							throw ex;
						}
						stringBuilder.Append("Failed to cache row [").Append(num2 + 1).Append("] ").Append(ApiHelper.jk(ex)).Append(System.Environment.NewLine);
					}
					num2++;
				}
				if (stringBuilder.Length > 0)
				{
					throw new Exception(stringBuilder.ToString());
				}
				// On success Database is told before connection.A(true), and counts[0] is the
				// number of rows read.
				if (register)
				{
					this.Database.q(acq, true);
				}
				connection.A(true);
				counts[0] = num2;
			}
			catch (Exception ex2)
			{
				if (register)
				{
					this.Database.q(acq, false);
				}
				connection.A(false);
				Exception ex3 = ex2;
				// With p set and rows already processed, the count is added to the message. A
				// failure on row 41 without flag5 gives "... Cache update affected: 40."
				if (num2 > 0 && cacheQuery.p)
				{
					ex3 = new Exception(string.Concat(new object[]
					{
						ApiHelper.jk(ex2),
						" Cache update affected: ",
						num2,
						"."
					}));
				}
				this.Database.Y("Cache failed: " + ApiHelper.jk(ex3), 1);
				throw ex3;
			}
			finally
			{
				// The previous query context is restored and the engine result closed on both
				// success and failure.
				this.Database.ri = previous;
				result.I();
			}
			return new EmptyResult();
		}
		/// <summary>
		/// False when aee is null; otherwise CacheNaming.n decides from the target table name.
		/// </summary>
		private bool IsCachedTable(SqlCommand command)
		{
			if (command.aee == null)
			{
				return false;
			}
			return CacheNaming.n(command.aee.acq);
		}
		/// <summary>
		/// False when aee is null; otherwise CacheNaming.p decides from the target table name.
		/// </summary>
		private bool IsTempTable(SqlCommand command)
		{
			if (command.aee == null)
			{
				return false;
			}
			return CacheNaming.p(command.aee.acq);
		}
		/// <summary>
		/// Runs against oo, which must be configured, with useTempDatabase false, so no table is
		/// created on demand.
		/// </summary>
		private QueryResult ExecuteInCache(SqlCommand command, int behavior, AttributeList<QueryParameter> parameters, int[] counts)
		{
			CacheConnection cache = this.Database.oo;
			if (cache == null)
			{
				throw new Exception("Cannot execute command from cache if it has not been configured.");
			}
			return this.ExecuteInTempDatabase(cache, command, behavior, parameters, counts, false);
		}
		/// <summary>
		/// Prefers Database.os and falls back to Database.qk() when it is null.
		/// </summary>
		private QueryResult ExecuteInTemp(SqlCommand command, int behavior, AttributeList<QueryParameter> parameters, int[] counts)
		{
			CacheConnection connection = this.Database.os;
			if (connection == null)
			{
				connection = this.Database.qk();
			}
			return this.ExecuteInTempDatabase(connection, command, behavior, parameters, counts, true);
		}
		/// <summary>
		/// Renames aee.acq in place to its cache table name and translates the regenerated text
		/// with connection.f before opening the connection. A row-returning command gets a reader
		/// that keeps the connection, and any other command stores its affected count and then
		/// calls qW(). Failures log the executed text, call qW() and are rethrown through
		/// ErrorFactory.n.
		/// </summary>
		public QueryResult ExecuteInTempDatabase(CacheConnection connection, SqlCommand command, int behavior, AttributeList<QueryParameter> parameters, int[] counts, bool useTempDatabase)
		{
			counts[0] = 0;
			string text = this.GetCacheTableName(command.aee.acq);
			command.aee.acq = text;
			string text2 = connection.f(SqlCommand.W(command.qO()));
			connection.qr();
			try
			{
				// A missing table is created only for the temp database and only when G() is
				// non-null.
				if (useTempDatabase && command.G() != null && !connection.t(text))
				{
					// With CacheOptions.j set, a CREATE TABLE is built from G()'s columns. A
					// column whose kind is ColumnKind.adz becomes double and every other column
					// becomes text. Columns Name and Price, with Price of kind adz, give "(Name
					// text, Price double)" with quoted names.
					if (GlobalSettings.Config.k(CacheOptions.j))
					{
						System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
						SqlQuoter quoter = connection.qC();
						stringBuilder.Append("CREATE TABLE ").Append(quoter.f(text)).Append(" (");
						bool flag = true;
						using (ColumnIterator<SelectColumn> enumerator = command.G().aco.jY())
						{
							while (enumerator.MoveNext())
							{
								SelectColumn current = enumerator.Current;
								if (!flag)
								{
									stringBuilder.Append(", ");
								}
								string columnName = current.q;
								string columnType = current.adl.Y == ColumnKind.adz ? "double" : "text";
								stringBuilder.Append(quoter.f(columnName)).Append(" ").Append(columnType);
								flag = false;
							}
						}
						stringBuilder.Append(")");
						connection.C(stringBuilder.ToString(), new AttributeList<QueryParameter>());
					}
					else
					{
						// Otherwise the table is created by a CACHE SCHEMA ONLY statement run
						// through ExecuteTransactional without registering; a failure there is
						// logged and reported as a temp database error.
						string text3 = "CACHE SCHEMA ONLY SELECT * FROM [" + text + "]";
						try
						{
							this.ExecuteTransactional(connection, SqlCommand.W(text3), new AttributeList<QueryParameter>(), new int[1], false);
						}
						catch (Exception ex)
						{
							this.Database.Y("Executed query: " + text3 + ". ", 1);
							this.Database.Y("Temp database failed: " + ApiHelper.jk(ex) + ".", 1);
							throw new Exception("Unable to create the table in temp database. Detail: " + ApiHelper.jk(ex));
						}
					}
				}
				if (this.ReturnsRows(command))
				{
					CommandBehavior commandBehavior = BehaviorMapper.H(behavior) | CommandBehavior.KeyInfo;
					System.Data.IDataReader reader = connection.q(text2, commandBehavior, parameters);
					return new CachedReader(connection, reader);
				}
				counts[0] = connection.C(text2, parameters);
				connection.qW();
			}
			catch (Exception ex2)
			{
				this.Database.Y("Executed query: " + text2 + ". ", 1);
				string prefix = useTempDatabase ? "Temp database failed: " : "Cache failed: ";
				this.Database.Y(prefix + ApiHelper.jk(ex2) + ".", 1);
				connection.qW();
				throw ErrorFactory.n(ex2);
			}
			return new EmptyResult();
		}
		/// <summary>
		/// A command already naming a cached table is returned as is. Otherwise a text command's
		/// select spec is copied, its table is mapped through CacheNaming.H, and a new command is
		/// built from it.
		/// </summary>
		private SqlCommand ToCacheCommand(SqlCommand command)
		{
			if (this.IsCachedTable(command))
			{
				return command;
			}
			if (this.CurrentCommand.aee == null)
			{
				throw new Exception("Trying to execute non text command in cache.");
			}
			SelectSpec spec = this.CurrentCommand.aee.W();
			spec.acq = CacheNaming.H(spec.acq);
			return SqlCommand.r(spec);
		}
		/// <summary>
		/// Uses oo when auto-cache is on, otherwise a new CacheConnection from Database.E() and
		/// V(). When Database.qL() is above 10, afx is set to false. The connection is stored in
		/// Database.op before a "CACHE WITH TRUNCATE" of qI().Y runs without registering, so a
		/// later ExecuteCacheSelect outside cache-only and auto-cache modes reads from it.
		/// </summary>
		private QueryResult ExecuteCacheRefresh()
		{
			CacheConnection connection = null;
			if (this.IsAutoCacheEnabled())
			{
				connection = this.Database.oo;
			}
			else
			{
				connection = new CacheConnection(this.Database.E(), this.Database.V());
			}
			connection.afy = this.Database;
			if (this.Database.qL() > 10)
			{
				connection.afx = false;
			}
			this.Database.op = connection;
			SqlCommand command = SqlCommand.W("CACHE WITH TRUNCATE " + this.CurrentCommand.qI().Y);
			int[] counts = new int[1];
			return this.ExecuteTransactional(connection, command, (this.Parameters != null) ? this.Parameters : new AttributeList<QueryParameter>(), counts, false);
		}
		/// <summary>
		/// Reads qp().Y with KeyInfo from oo in cache-only or auto-cache mode, otherwise from op.
		/// The reader is returned with its connection. Database.L(acq) runs in between, and its
		/// errors are ignored.
		/// </summary>
		private QueryResult ExecuteCacheSelect(int behavior, AttributeList<QueryParameter> parameters, int[] counts)
		{
			CacheConnection connection = null;
			if (this.UseCacheOnly() || this.IsAutoCacheEnabled())
			{
				connection = this.Database.oo;
			}
			else
			{
				connection = this.Database.op;
			}
			try
			{
				connection.qr();
				string acq = this.CurrentCommand.qp().acq;
				System.Data.IDataReader reader = connection.q(this.CurrentCommand.qp().Y, CommandBehavior.KeyInfo, this.Parameters);
				try
				{
					this.Database.L(acq);
				}
				catch (Exception)
				{
				}
				return new CachedReader(connection, reader);
			}
			catch (Exception ex)
			{
				connection.qW();
				throw ErrorFactory.n(ex);
			}
		}
		private bool UseCacheOnly()
		{
			bool result = this.Database.qI();
			return result;
		}
		/// <summary>
		/// Runs qn().Y on Database.oq with default behavior after jI() and jH(), and returns a
		/// reader with n(false) set.
		/// </summary>
		private QueryResult ExecuteSchemaQuery()
		{
			this.Database.jI();
			CacheConnection connection = this.Database.oq;
			try
			{
				connection.qr();
				this.Database.jH();
				if (connection != null)
				{
					System.Data.IDataReader dataReader = connection.q(this.CurrentCommand.qn().Y, CommandBehavior.Default, this.Parameters);
					CachedReader reader = new CachedReader(connection, dataReader);
					reader.n(false);
					return reader;
				}
			}
			catch (Exception ex)
			{
				string[] array = new string[]
				{
					"asys_tables",
					"asys_tablecolumns",
					"asys_procedures",
					"asys_procedureparameters",
					"asys_constraints",
					"asys_constraintcolumns"
				};
				// On failure each of the six asys_ tables is passed to x on its own, and an error
				// on one does not stop the rest, before qW() runs and the wrapped error is thrown.
				for (int i = 0; i < array.Length; i++)
				{
					try
					{
						connection.x(array[i]);
					}
					catch (Exception)
					{
					}
				}
				connection.qW();
				throw ErrorFactory.n(ex);
			}
			return new EmptyResult();
		}
		/// <summary>
		/// With the ParseSql setting off, every command counts as row-returning; otherwise it is
		/// row-returning only when V(), z(), qn() or qp() is non-null.
		/// </summary>
		private bool ReturnsRows(SqlCommand command)
		{
			if (!GlobalSettings.Config.H("ParseSql", true))
			{
				return true;
			}
			return command.V() != null || command.z() != null || command.qn() != null || command.qp() != null;
		}
		private string GetCacheTableName(string table)
		{
			string result = CacheNaming.O(table);
			return result;
		}
		private QueryResult ExecuteSystemQuery()
		{
			QueryResult result = this.Database.qj(this.CurrentCommand, this.Parameters);
			return result;
		}
		/// <summary>
		/// True only for a select whose table name starts with "sys_", ignoring case, so
		/// "SYS_Users" matches.
		/// </summary>
		public static bool IsSystemTable(SqlCommand command)
		{
			if (command.V() != null)
			{
				string text = command.V().acq.ToLower();
				return text.StartsWith("sys_");
			}
			return false;
		}
		/// <summary>
		/// Static and shared by every executor. Ids are upper-cased, entries are added when a
		/// transaction opens and removed when O or adf ends it.
		/// </summary>
		private static KeyedCache<string, CacheConnection> OpenTransactions = new KeyedCache<string, CacheConnection>();
		/// <summary>
		/// Holds the index and owner for the two delegates given to CacheWrapper. Each row is added
		/// with Owner.Database.sd.r(), and completion passes the wrapper's success flag to the
		/// index.
		/// </summary>
		private sealed class IndexCallbacks
		{
			public IndexLocation Index;
			public QueryCacheExecutor Owner;
			public void AddRowToIndex(ICachedRow row)
			{
				this.Index.q(row, this.Owner.Database.sd.r());
			}
			public void CompleteIndex(bool success)
			{
				this.Index.Y(success);
			}
		}
		/// <summary>
		/// WriteRow writes through Target.k, the same call ExecuteTransactional uses when its flag
		/// option is off.
		/// </summary>
		private sealed class AutoCacheWriter
		{
			public QueryCacheExecutor Owner;
			public CacheConnection Target;
			public void WriteRow(ICachedRow row)
			{
				this.Target.k(row);
			}
		}
		private sealed class CompletionHandler
		{
			public QueryCacheExecutor.AutoCacheWriter Writer;
			public string TableName;
			/// <summary>
			/// Reports the same result to Database before the target, in the same order as the
			/// success path of ExecuteTransactional.
			/// </summary>
			public void OnFinished(bool success)
			{
				this.Writer.Owner.Database.q(this.TableName, success);
				this.Writer.Target.A(success);
			}
		}
	}
}
