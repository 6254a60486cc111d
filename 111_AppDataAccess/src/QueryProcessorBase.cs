/*
 * Chooses where a query's rows come from. OpenResultSet returns an empty paged result that carries
 * only column metadata for schema-only requests. Otherwise it tries the cache store first. On a
 * miss it uses a one-row placeholder for table-less selects, ReplicateTable when CacheDisabled is
 * set, or the subclass's FetchResult. WrapWithCache registers a fetched result with a cache
 * context and wraps it in a proxy.
 */
namespace App.DataAccess
{
	using System;
	using IResultSet = EvdeFen.Sql.IResultSet;
	using SqlColumn = EvdeFen.Sql.SqlColumn;
	using SqlColumnMeta = EvdeFen.Sql.SqlColumnMeta;
	using SqlParser = EvdeFen.Sql.SqlParser;
	using SqlSelectStatement = EvdeFen.Sql.SqlSelectStatement;
	using SqlTable = EvdeFen.Sql.SqlTable;
	using StatementType = EvdeFen.Sql.StatementType;

	internal abstract class QueryProcessorBase : QueryCommand
	{

		/// <summary>
		/// When false, OpenResultSet never reads the cache store, and SelectQueryProcessor skips
		/// its own auto-cache handling.
		/// </summary>
		protected internal bool AutoCache = true;

		/// <summary>
		/// Set by SelectQueryProcessor.ConfigureAutoCache; when true and no cache read succeeded,
		/// rows come from ReplicateTable instead of FetchResult.
		/// </summary>
		protected internal bool CacheDisabled = false;

		protected internal abstract IResultSet FetchResult();

		public void SetAutoCache(bool enabled)
		{
			AutoCache = enabled;
		}
		/// <summary>
		/// The null test comes first so r() is never invoked on a missing this.h.
		/// </summary>
		protected internal override void ValidateConnection()
		{
			if (null == this.h)
			{
				throw ry.uk(240);
			}
			if (this.h.r() == false)
			{
				throw ry.uk(201);
			}
		}

		protected internal override IResultSet OpenResultSet()
		{
			IResultSet ret = null;

			// No query is executed on this path; only the statement from GetStatementParser, with
			// its column metadata, is handed on.
			if (PJ.j(this.s) && false == ConfigAccess.A.GetConfigAsBoolean(EvdeFen.Sql.DbOptions.SupportSchemaOnlyQuery, false))
			{
				SqlParser parser = GetStatementParser();
				ret = new PagedResultSet(new ItemList<ResultRow>(), parser.GetStatement(), this.h, this);
			}
			else
			{
				bool cached = false;
				if (AutoCache && CanUseCache()) // Auto Cache bound data
				{
					// A store failure is logged and swallowed, so cached stays false and the live
					// paths below still produce a result.
					try
					{
						ret = ReadFromStore();
						cached = true;
					}
					catch (Exception ex)
					{
						this.h.x(MessageFormatter.h("Cache failed: {0}", StringUtil.hK(ex)), 1);
					}
				}

				if (cached == false)
				{
					// Unless table-less queries are supported, a SELECT whose table name is the
					// empty string gets one synthetic row with column X set to "X".
					if (false == ConfigAccess.A.GetConfigAsBoolean(EvdeFen.Sql.DbOptions.SupportNoTableQuery, false) && this.P.GetSelect() != null && this.P.GetSelect().GetTableName().Equals(""))
					{
						ItemList<ResultRow> list = new ItemList<ResultRow>();
						ResultRow dict = cL.n();
						dict.Gs("X", "X");
						list.Add(dict);
						SqlParser parser = ExpandSelect("Disable");
						ret = new PagedResultSet(list, parser.GetStatement(), this.h, this);
					}
					else if (CacheDisabled)
					{
						ret = ReplicateTable();
					}
					else
					{
						ret = FetchResult();
					}
				}
			}
			return ret;
		}

		protected QueryProcessorBase()
		{
		}

		/// <summary>
		/// Acts only when there is a context and a select that names a table; otherwise the result
		/// is returned untouched.
		/// </summary>
		protected internal IResultSet WrapWithCache(CacheContext cacheContext, IResultSet result)
		{

			if (null != cacheContext && this.P.GetSelect() != null && !StringUtil.Sc(this.P.GetSelect().GetTableName()))
			{
				string tableName = Jv.c(this.P.GetSelect().GetTableName());

				SqlSelectStatement statement = new SqlSelectStatement((EvdeFen.Sql.IDialect)null);
				SqlParser replaceParser = dK.L(this.P, this);

				statement.SetColumns((EvdeFen.Sql.SqlCollection<SqlColumn>)replaceParser.GetSelect().GetColumns().Clone());
				statement.SetTable(new SqlTable(tableName));
				

				
				SqlParser parser = new SqlParser(null, statement, StatementType.SELECT);
				
				EvdeFen.Sql.ColumnInfo[] columns = result.GetMetadata();
				// Metadata is matched to columns by position, so the expanded column list needs at
				// least as many entries as the result's metadata.
				for (int i = 0; i < columns.Length; i++)
				{
					SqlColumn column = parser.GetSelect().GetColumns().Get(i);
					SqlColumnMeta meta = new SqlColumnMeta(columns[i]);
					column.SetMetadata(meta);
				}

				bool enableWrite = cacheContext.c().t();
				bool enableUpdate = cacheContext.c().V();
				bool enableDelete = cacheContext.c().U();


				if (enableWrite)
				{
					cacheContext.GT(new SqlTable(tableName));
				}
				
				cacheContext.h(new SqlTable(tableName), parser.GetStatement(), columns, enableDelete, enableUpdate, null);

				// If building the proxy throws, ax(false) is called and the unwrapped result is
				// returned.
				try
				{
					result = new ProxyResultSet(result, new System.Action<IResultSet>(k => cacheContext.GH(k)), new System.Action<bool>(b => cacheContext.ax(b)));
				}
				catch (Exception)
				{
					cacheContext.ax(false);
				}
			}
			return result;
		}

		protected internal IResultSet ReplicateTable()
		{
			EvdeFen.Sql.SqlTable _tableInfo = P.GetSelect().GetTable();
			string[] parms = new string[] {
				_tableInfo.GetAlias(),
				_tableInfo.GetName()
			};
			string query = "REPLICATE [{0}] SELECT * FROM [{1}]";

			EvdeFen.Sql.SqlParser select4 = EvdeFen.Sql.SqlParser.Parse(StringUtil.Qe(query, parms));
			TableReplicator provider2 = new TableReplicator(this.h, this, select4);

			// Check for cache hit
			SyncTimestamp cache = provider2.GetLastModifiedTime();
			// The replica is refreshed when it has no last-modified time or when D(cache, 3)
			// exceeds 300 plus the CacheTolerance value; either way the rows are then read through
			// Pv.
			if (null == cache || SyncTimestamp.L().D(cache, 3) > 300 + this.h.P("CacheTolerance", 600))
			{
				provider2.Replicate(QueryTextScope.S(this, SyncTimestamp.L()));
			}

			Pv provider3 = new Pv();
			provider3.e(this.h, this.P, 1);
			IResultSet result = provider3.OpenResultSet();
			return result;
		}

		
		protected internal IResultSet ReadFromStore()
		{
			
			HostSettings provider = this.h.gM();
			dy cacheProvider = provider.ajn;
			IResultSet result = cacheProvider.i(this);
			return result;
		}

		protected internal SqlParser GetStatementParser()
		{
			SqlParser result = ExpandSelect(null);
			return result;
		}

		/// <summary>
		/// Metadata is attached only when the original statement's first column lacks it; with no
		/// ajx an empty-named table still lets the visitor run.
		/// </summary>
		protected internal SqlParser ExpandSelect(string mode)
		{
			us();
			SqlParser parser = this.P;
			
			EvdeFen.Sql.SqlCollection<SqlColumn> columns = this.P.GetStatement().GetColumns();
			
			if(null != this.P.GetSelect() && this.P.GetSelect().IsAsteriskQuery())
			{
				parser = dK.L(this.P, this);
			}

			if (columns.Size() > 0 && columns.Get(0).GetMetadata() == null)
			{
				SqlTable tableInfo = ajx;
				if (null == tableInfo)
				{
					tableInfo = new SqlTable("");
				}
				if (null != tableInfo && null != tableInfo.GetName())
				{
					bX _recording = new bX(this.h);
					_recording.E(mode);
					_recording.E(this.P, k);
					JP metadataProvider = new JP(this.h, _recording, tableInfo.GetCatalog(), tableInfo.GetSchema(), tableInfo.GetName(), k);
					parser.GetStatement().Accept(metadataProvider);
				}
			}

			return parser;
		}

		protected internal bool CanUseCache()
		{
			bool offline = this.h.D("offline");
			HostSettings xConnection = this.h.gM(); // Auto Cache
			bool hasCache = xConnection.ajn != null;
			// A store must exist, the "offline" flag must be off, PJ.j(this.s) must be false and
			// the select must have no joins.
			bool ret = hasCache && !offline && (PJ.j(this.s) == false) && this.P.GetSelect().GetJoins().Size() <= 0;
			return ret;
		}
	}

}
