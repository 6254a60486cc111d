/*
 * Forms one node in a chain of data-access nodes that turns parsed SQL into scripted requests,
 * runs them with retries, and wraps the returned rows in result sets with column schemas and
 * paging state. Each node links to the next node it was built with and becomes that node's parent,
 * so SetConnection and PrepareQuery flow down the chain while FindQueryCommand climbs through
 * GetParent to the nearest QueryCommand. Queries enter through ExecuteIteratorQuery, which either
 * fetches all rows via ExecuteQueryInternal and ExecuteWithRetries or, with the IteratorMode
 * option on, hands off to ExecuteStandardQuery and a PageResultCache. BuildResultSet or
 * BuildResultSetFromContext then work out the columns. The request session, paging state, schema
 * registry and precision and ignored-type settings are kept per node and filled in lazily on first
 * use.
 */
using System;
namespace App.DataAccess
{
	using EvdeFen.Sql;
	using System.Collections;
	internal abstract class DataAccessNodeBase : IDataAccess, IDataNode, IQueryEvaluation
	{
		/// <summary>
		/// The abstract members cover transaction control, metadata lookup, query execution and
		/// connection lifetime; each concrete node type implements them itself.
		/// </summary>
		public abstract bool GetAutoCommit();
		public abstract void SetAutoCommit(bool autoCommit);
		public abstract void BeginTransaction();
		public abstract void CommitTransaction();
		public abstract void RollbackTransaction();
		public abstract int GetIsolationLevel();
		public abstract void SetIsolationLevel(int level);
		public abstract string[] GetCatalogs();
		public abstract SchemaInfo[] GetSchemas(string catalogName);
		public abstract TableInfo[] GetTables(string catalogName, string schemaName);
		public abstract TableInfo[] GetViews(string catalogName, string schemaName);
		public abstract ColumnInfo[] GetColumns(string catalogName, string schemaName, string tableName);
		public abstract SpInfo[] GetProcedures(string catalogName, string schemaName);
		public abstract SpParameterInfo[] GetProcedureParameters(string catalogName, string schemaName, string procedureName);
		public abstract IResultSet ExecuteQuery(SQLQuery query, ItemList<QueryParameter> parameters, int behavior);
		public abstract void TestConnection();
		public abstract void Connect();
		public abstract void Disconnect();
		/// <summary>
		/// Paging state from the last non-iterator fetch. CreateNextPage sets it when the last row
		/// carries a new "rows@next" token and clears it when not; ClearPagingState clears it, and
		/// so does BuildResultSet when PJ.j(behavior) holds.
		/// </summary>
		PagingState nextPage=null;
		/// <summary>
		/// -1 means the "maxprecision" connection property has not been read yet. After the first
		/// ResolvePrecision call it holds the parsed value, or 0 when the property is absent or
		/// empty, and the property is not read again.
		/// </summary>
		int maxPrecision=-1;
		/// <summary>
		/// Lowercased type names from the "ignoretypes" property, built once by FilterIgnoredTypes.
		/// Null means not yet built; an empty list means nothing is ignored.
		/// </summary>
		ItemList<string> ignoredTypes=null;
		/// <summary>
		/// Next node in the chain; null on the last node, where PrepareQuery returns null.
		/// </summary>
		protected internal IDataAccess nextAccess;
		/// <summary>
		/// Set by the node that was built with this one as its next node (see the constructor);
		/// FindQueryCommand climbs these links.
		/// </summary>
		protected internal IDataNode parentNode;
		/// <summary>
		/// Assigned in SetConnection by a cast. Most methods dereference it without a null check,
		/// so SetConnection must run before any query, metadata or path method.
		/// </summary>
		protected internal ReplicationHost connection;
		/// <summary>
		/// Created on first use by CreateSession inside ExecuteWithRetries or ExecuteRequest, then
		/// reused for every later request of this node. SetRequestContext and the Load and
		/// CreatePending helpers assume it exists.
		/// </summary>
		private RequestSession requestSession;
		//---------------------------------------------------------------------------
		internal static gW GenerateSchemaFiles=new gW(1, "GenerateSchemaFiles");
		protected internal DataAccessNodeBase(IDataAccess next)
		{ 
			// Linking both ways lets settings flow down through nextAccess and lookups climb back
			// up through GetParent. A null next makes this node the end of the chain.
			nextAccess=next;
			if(nextAccess!=null)
				nextAccess.SetParent(this);
		}
		//---------------------------------------------------------------------------
		public void SetParent(IDataNode parent)
		{ 
			// Called by the constructor of the node that precedes this one; a later call replaces
			// the parent.
			parentNode=parent;
		}
		//---------------------------------------------------------------------------
		public IDataNode GetParent()
		{ 
			IDataNode parent=parentNode;
			return parent;
		}
		//---------------------------------------------------------------------------
		public virtual void SetConnection(IDataConnection connection)
		{ 
			// The cast throws InvalidCastException for any connection that is not a
			// ReplicationHost. The same connection object is then passed on to the next node.
			this.connection=(ReplicationHost)connection;
			if(nextAccess!=null)
				nextAccess.SetConnection(connection);
		}
		//---------------------------------------------------------------------------
		public DbOption GetDbOption()
		{ 
			// Reads options from the connection, so SetConnection must have run first.
			// BuildResultSet uses it to learn the schema mode of the results.
			return connection.gA();
		}
		//---------------------------------------------------------------------------
		public IDataAccess GetNext()
		{ 
			IDataAccess next=nextAccess;
			return next;
		}
		//---------------------------------------------------------------------------
		public virtual IResultSet PrepareQuery(SQLQuery query)
		{ 
			IResultSet result;
			// Preparation is delegated down the chain; the last node returns null unless a
			// subclass overrides this method.
			if(nextAccess!=null)
			{
				result=nextAccess.PrepareQuery(query);
			}
			else
				result=null;
			return result;
		}
		//---------------------------------------------------------------------------
		private SchemaRegistry schemaRegistry=null;
		//---------------------------------------------------------------------------
		public ItemList<ResultRow> ExecuteInfoQuery(string name, bool useScript)
		{
			// Adds the "@info" header set to "1" and turns the name into a path through
			// ResolveMetadataPath. Execute mode 1 makes PrepareRequest send POST as
			// @x-http-method. Because the mode is Get rather than Default, the path may take the
			// database-lookup route in ExecuteWithRetries.
			RequestParams headers=new RequestParams();
			headers.c("@info", "1");
			string db=ResolveMetadataPath(name, useScript);
			ItemList<ResultRow> responses=ExecuteRaw(db, headers, 1, PageFetchMode.Get);
			return responses;
		}
		//---------------------------------------------------------------------------
		public ItemList<ResultRow> ExecuteInfoCommand(string reference)
		{
			// Same as ExecuteInfoQuery, except the reference is used as given, without
			// ResolveMetadataPath adding a base path or extension.
			RequestParams headers=new RequestParams();
			headers.c("@info", "1");
			ItemList<ResultRow> responses=ExecuteRaw(reference, headers, 1, PageFetchMode.Get);
			return responses;
		}
		//---------------------------------------------------------------------------
		public IQueryEvaluationResult CanExecute(SQLQuery query)
		{ 
			// CanExecute and GetConnection are answered by the object returned by connection.gC(),
			// not by this node or the chain.
			IQueryEvaluation conn=connection.gC();
			IQueryEvaluationResult result=conn.CanExecute(query);
			return result;
		}
		//---------------------------------------------------------------------------
		public IDataConnection GetConnection()
		{ 
			IQueryEvaluation conn=connection.gC();
			IDataConnection result=conn.GetConnection();
			return result;
		}
		//---------------------------------------------------------------------------
		internal protected string ResolveMetadataPath(string name, bool useScript)
		{ 
			string result;
			// A name that already contains a dot is only combined with the base from
			// connection.gl(). Otherwise ".rsd" is added when useScript is true and ".rsb" when it
			// is false, so "Users" with useScript true becomes CombinePath(base, "Users") plus
			// ".rsd".
			if(name.IndexOf('.')>=0)
			{
				result=CombinePath(connection.gl(), name);
			}
			else
				result=CombinePath(connection.gl(), name)+(useScript?".rsd":".rsb");
			return result;
		}
		//---------------------------------------------------------------------------
		internal protected void ClearPagingState()
		{ 
			// Without this call, a state left by an earlier fetch stays in nextPage.
			// BuildResultSet then attaches it, and later queries whose mode never calls
			// CreateNextPage use it for their statistics.
			this.nextPage=null; 
		}
		//---------------------------------------------------------------------------
		internal protected static string ResolveTableName(SqlParser sql, int behavior)
		{ 
			string name;
			// Behavior 4 takes the procedure name of a callable, then the table name of an EXEC
			// statement, and otherwise the third token of the original SQL text. Other behaviors
			// use the parsed statement's table. Fewer than three tokens, or no statement, give an
			// empty string.
			if(behavior==4)
			{
				if(sql.GetCallable()!=null)
				{
					name=sql.GetCallable().GetSPName();
				}
				else if(sql.GetExec()!=null)
				{
					name=sql.GetExec().GetTableName();
				}
				else
				{
					WX stok=new WX(sql.GetOriginal());
					string[] tokens=sT.Y(stok);
					if(tokens.Length>=3)
					{
						name=tokens[2];
					}
					else
						name="";
				}
			}
			else if(sql.GetStatement()!=null)
			{
				name=sql.GetStatement().GetTableName();
			}
			else
				name="";
			return name;
		}
		//---------------------------------------------------------------------------
		internal protected string ResolvePrecision(string length, string type)
		{ 
			// A non-numeric length makes int.Parse throw. The empty catch then keeps the length
			// unchanged, though the maxprecision step below can still replace it.
			string result=length;
			try
			{
				int len=0;
				if(length!=null&&length.Length>0)
				{
					len=int.Parse(result);
				}
				// A missing, empty or non-positive length on a type matched by TextUtil.c with
				// "string" is replaced by connection.gh() as text.
				if(len<=0&&TextUtil.c(type, "string"))
				{
					result=(""+connection.gh());
				}
			}
			catch(Exception)
			{ 
			}
			// The property is read only on the first call. Setting maxPrecision to 0 before
			// parsing means an empty property is cached as 0, which turns off the override below.
			if(maxPrecision==-1)
			{ 
				string maxprecision=connection.GetConnectionProperty("maxprecision");
				maxPrecision=0;
				if(maxprecision!=null&&!maxprecision.Equals(""))
				{
					try
					{ 
						maxPrecision=UvP.X(maxprecision);
					}
					catch(Exception)
					{ 
						throw ReplicationErrors.b("InvalidConnectionProperty", "Incorrect value for the connection property Max Precision. It requires an integer. The following value was provided: {0}.", maxprecision);
					}
				}
			}
			// With maxprecision 18, a "Double" column of length "10" returns "18". String and
			// other types keep the result from above.
			if(maxPrecision>0)
			{ 
				type=type.ToLower(); 
				if(type.Equals("decimal")||type.Equals("double")||type.Equals("float"))
				{
					result=""+maxPrecision;
				}
			}
			return result; 
		}
		//---------------------------------------------------------------------------
		internal protected string FilterIgnoredTypes(string type)
		{
			// The list is built on the first call only, so later changes to "ignoretypes" have no
			// effect on this node. A value that fails to split raises InvalidConnectionProperty
			// showing the lowercased value.
			string result=type;
			if(ignoredTypes==null)
			{
				ignoredTypes=new ItemList<string>();
				string ignoreTypes=connection.GetConnectionProperty("ignoretypes");
				if(ignoreTypes!=null&&!ignoreTypes.Equals(""))
				{
					ignoreTypes=ignoreTypes.ToLower();
					try
					{
						string[] tokens=StringUtil.Qy(ignoreTypes, ',');
						for(int i=0; i<tokens.Length; i++)
							ignoredTypes.Add(tokens[i]);
					}
					catch(Exception)
					{
						throw ReplicationErrors.b("InvalidConnectionProperty", "Incorrect value for the connection property Ignore Types. It must be a comma-separated string of types. The following value was provided: [{0}].", ignoreTypes);
					}
				}
			}
			// A "*" entry turns every type into "string". Otherwise the lowercased type must match
			// an entry, so with "int" listed, "INT" becomes "string". A null type always ends as
			// "string".
			if(ignoredTypes.V()>0)
			{
				if(ignoredTypes.Contains("*")||(type!=null&&ignoredTypes.Contains(type.ToLower())))
				{
					result="string";
				}
			}
			if(result==null)
				result="string";
			return result;
		}
		//---------------------------------------------------------------------------
		protected internal SchemaRegistry GetCurrentSchema()
		{ 
			// Resolved once and cached for this node. When the SupportsMultipleSchemas option is
			// off, or StringUtil.Sc holds for the connection's schema name, a fixed fallback
			// provider name is used instead of the connection's.
			if(schemaRegistry==null)
			{
				string schemaName;
				if(!ConfigAccess.A.GetConfigAsBoolean(DbOptions.SupportsMultipleSchemas))
					schemaName="Twitter";
				else
				{
					schemaName=connection.GetSchemaName();
					if(StringUtil.Sc(schemaName))
						schemaName="Twitter";
				}
				schemaRegistry=SchemaRegistry.ForProvider(schemaName);
			}
			return schemaRegistry; 
		}
		//---------------------------------------------------------------------------
		protected internal IResultSet ExecuteIteratorQuery(SQLQuery query, ItemList<QueryParameter> parameters, int behavior, string reference, RequestParams headers)
		{ 
			// With IteratorMode on, the whole call goes to ExecuteStandardQuery. The rest of this
			// method fetches all rows at once through ExecuteQueryInternal.
			bool iteratorMode=ConfigAccess.A.GetConfigAsBoolean(DbOptions.IteratorMode, false);
			if(iteratorMode)
			{
				return ExecuteStandardQuery(query, parameters, behavior, reference, headers);
			}
			// executeMode picks the request method in PrepareRequest: 0 is GET for selects and
			// other statements, 1 is POST for INSERT or UPSERT, 2 is MERGE for UPDATE, 3 is DELETE
			// and 4 is GETDELETED. Command type 4 and stored procedures always stay at 0.
			int executeMode=0;
			int cmdType=query.GetCommandType();
			SqlParser sql=query.GetQuery();
			if(cmdType!=4&&!sql.IsStoredProcedure())
			{
				if(sql.GetStatementType()==StatementType.UPDATE)
					executeMode=2;
				else if(sql.GetStatementType()==StatementType.INSERT||sql.GetStatementType()==StatementType.UPSERT)
					executeMode=1;
				else if(sql.GetStatementType()==StatementType.DELETE)
					executeMode=3; 
				else if(sql.GetStatementType()==StatementType.GETDELETED)
					executeMode=4; 
			}
			// Found before the fetch so that its r value can stand in for the start time in the
			// statistics below.
			QueryCommand root=FindQueryCommand();
			long time=Clock.P();
			ItemList<ResultRow> responses=ExecuteQueryInternal(query, parameters, behavior, reference, headers, executeMode, PageFetchMode.Execute, true);
			// Only read modes 0 and 4 look for a next-page token, taken from the last row. Write
			// statements leave nextPage as it was.
			if(responses.V()>0&&(executeMode==0||executeMode==4))
			{
				ResultRow response=responses.Gs(responses.V()-1);
				CreateNextPage(response, headers, reference, query, parameters, Clock.P());
			}
			// When PJ.i(behavior) holds and several rows came back, only the first row is passed
			// on.
			if(PJ.i(behavior)&&responses.V()>1)
			{
				ItemList<ResultRow> newResponses=new ItemList<ResultRow>();
				newResponses.Add(responses.Gs(0));
				responses=newResponses;
			}
			ReplicateResult result=BuildResultSet(root, sql, cmdType, behavior, responses);
			// The pager gets the same headers object into which CreateNextPage may already have
			// written a "rows@next" value.
			result.SetBaseQuery(CreatePager(headers, reference, query, parameters));
			// Statistics go to OptionsParser.n. Without a next page they get the parsed SQL, plus
			// the QueryCommand's r value as the time when one exists. With a next page they get
			// nextPage.P() and the local start time.
			if(nextPage==null)
			{
				if(root!=null)
					time=root.r;
				OptionsParser.n(connection, sql, 0, result.GetRowCount(), time);
			}
			else
				OptionsParser.n(connection, nextPage.P(), result.GetRowCount(), time); 
			return result;
		}
		//---------------------------------------------------------------------------
		protected virtual IResultSet ExecuteStandardQuery(SQLQuery query, ItemList<QueryParameter> parameters, int behavior, string reference, RequestParams headers)
		{
			// Uses the same mode selection as ExecuteIteratorQuery, but the rows come from a
			// PageResultCache started here rather than from one ExecuteQueryInternal call.
			int executeMode=0;
			int cmdType=query.GetCommandType();
			SqlParser sql=query.GetQuery();
			if(cmdType!=4&&!sql.IsStoredProcedure())
			{
				if(sql.GetStatementType()==StatementType.UPDATE)
					executeMode=2;
				else if(sql.GetStatementType()==StatementType.INSERT||sql.GetStatementType()==StatementType.UPSERT)
					executeMode=1;
				else if(sql.GetStatementType()==StatementType.DELETE)
					executeMode=3; 
				else if(sql.GetStatementType()==StatementType.GETDELETED)
					executeMode=4; 
			}
			QueryCommand root=FindQueryCommand();
			// StartFetch is called before any rows or counts are read from the cache.
			PageResultCache ri=new PageResultCache(this, query, parameters, reference, headers, executeMode, behavior);
			ri.StartFetch();
			// Query passthrough applies only to command type 1 with the QueryPassthrough
			// connection property on. It sets the cache to include schema data.
			bool queryPassthrough=(cmdType==1)&&StringUtil.QQ(connection.GetConnectionProperty("QueryPassthrough"), false);
			if(queryPassthrough)
			{ 
				ri.SetIncludeSchema(true);
			}
			int length=ri.GetRowCount(); 
			// When PJ.i(behavior) holds and the cache has more than one row, the cache is replaced
			// by one built over just the first row.
			if(PJ.i(behavior)&&length>1)
			{
				ItemList<ResultRow> newResponses=new ItemList<ResultRow>();
				newResponses.Add(ri.TakeRows().Gs(0));
				ri=new PageResultCache(newResponses); 
			}
			ReplicateResult result=BuildResultSetFromContext(root, sql, cmdType, behavior, ri); 
			result.SetBaseQuery(CreatePager(headers, reference, query, parameters)); 
			// Timing and the next-page token come from the cache rather than from nextPage, so
			// this path never reads or changes the node's paging field.
			long time=ri.GetLastFetchTicks();
			// When StringUtil.Sc holds for the token, the statistics get the parsed SQL, plus the
			// QueryCommand's r value as the time if one exists. Otherwise they get the token.
			if(StringUtil.Sc(ri.GetNextToken()))
			{
				if(root!=null)
					time=root.r;
				OptionsParser.n(connection, sql, 0, result.GetRowCount(), time);
			}
			else
				OptionsParser.n(connection, ri.GetNextToken(), result.GetRowCount(), time); 
			return result;
		}
		//---------------------------------------------------------------------------
		protected internal string ResolveCatalog(string catalogName)
		{ 
			// Returns null when connection.D reports the ReturnCatalog option off, with true as
			// its default argument. Otherwise a null name falls back to the connection's catalog.
			if(!connection.D("ReturnCatalog", true))
				return null;
			else
			{
				if(catalogName==null)
					catalogName=connection.GetCatalogName();
				return catalogName;
			}
		}
		//---------------------------------------------------------------------------
		protected internal string ResolveSchema(string schemaName)
		{ 
			// Same rule as ResolveCatalog, driven by ReturnSchema and the connection's schema
			// name.
			if(!connection.D("ReturnSchema", true))
				return null;
			else
			{
				if(schemaName==null)
					schemaName=connection.GetSchemaName();
				return schemaName;
			}
		}
		//---------------------------------------------------------------------------
		protected internal PagingState CreateNextPage(ResultRow lastResponse, RequestParams headers, string reference, SQLQuery query, ItemList<QueryParameter> parameters, long time)
		{ 
			// A token equal to the current one clears the paging state instead of replacing it, so
			// a repeated "rows@next" value ends paging instead of requesting the same page again.
			// A new token is also written into the shared headers, so the next request built from
			// them carries it.
			string newNextToken=lastResponse.Hk("rows@next");
			if(newNextToken!=null&&!newNextToken.Equals("")&&(nextPage==null||!newNextToken.Equals(nextPage.P())))
			{ 
				headers.c("rows@next", newNextToken);
				nextPage=new PagingState(this, query.GetQuery(), parameters, reference, headers, newNextToken, time, query.GetQueryId()); 
			}
			else
				nextPage=null;
			return nextPage;
		}
		//---------------------------------------------------------------------------
		protected internal PagingState CreatePager(RequestParams headers, string reference, SQLQuery query, ItemList<QueryParameter> parameters)
		{
			// Builds a pager with a null token and time 0, unlike the states created by
			// CreateNextPage.
			PagingState result=new PagingState(this, query.GetQuery(), parameters, reference, headers, null, 0, query.GetQueryId());
			return result;
		}
		//---------------------------------------------------------------------------
		private ColumnChecker BuildProcedureColumns(String catalogName, String schemaName, String tableName, ItemList<ResultRow> responses)
		{ 
			// Procedure columns first come from the connection's metadata for the procedure. Only
			// entries whose n(i) equals 4 are kept, with catalog and schema set to null when
			// ReturnCatalog or ReturnSchema is off.
			ch columnInfo=connection.j(catalogName, schemaName, tableName);
			ItemList<ColumnInfo> columns=new ItemList<ColumnInfo>();
			string catalogValue, schemaValue;
			int pos;
			ItemList<string> names=new ItemList<string>();
			for(int i=0; i<columnInfo.B(); i++)
			{ 
				if(columnInfo.n(i)==4)
				{
					catalogValue=columnInfo.B(i);
					schemaValue=columnInfo.t(i);
					if(!connection.D("ReturnCatalog", true))
						catalogValue=null;
					if(!connection.D("ReturnSchema", true))
						schemaValue=null;
					String columnName=columnInfo.D(i);
					String columnLabel=columnInfo.P(i);
					int size=columnInfo.X(i);
					pos=columnInfo.L(i);
					string type=Jv.h(columnInfo.c(i));
					columns.Add(Jv.r(catalogValue, schemaValue, columnName, columnLabel, ""+size, pos, type, false, true, null, "", "", "", false, null, false));
					names.Add(columnLabel);
				}
			}
			// The catalog and schema for the columns taken from responses follow the same rules as
			// ResolveCatalog and ResolveSchema.
			if(!connection.D("ReturnCatalog", true))
				catalogValue=null;
			else
			{
				catalogValue=catalogName;
				if(catalogValue==null)
					catalogValue=connection.GetCatalogName();
			}
			if(!connection.D("ReturnSchema", true))
				schemaValue=null;
			else
			{
				schemaValue=schemaName;
				if(schemaValue==null)
					schemaValue=connection.GetSchemaName();
			}
			// Columns taken from responses are numbered from 0 again, independent of the positions
			// read from metadata.
			pos=0;
			Hashtable previous=null;
			// When the first row is a RowData whose HF() holds, previous is set and every name
			// counts once below.
			if(responses!=null&&responses.V()>0&&((RowData)responses.Gs(0)).HF())
			{
				previous=((RowData)responses.Gs(0)).HJ();
			}
			foreach(ResultRow response in responses)
			{ 
				string[] names2=response.Ho();
				foreach(string name in names2)
				{
					// plural comes from response.HI(name) unless previous is set. When
					// connection.f() holds it is cut to 0 or 1, and a name counted 0 adds no
					// column.
					int plural=(previous==null?response.HI(name):1);
					if(connection.f())
					{
						plural=(plural>0?1:0);
					}
					// A name "tag" counted 3 times yields "tag#", then "tag#1", "tag#2" and
					// "tag#3", all strings of size 2000. A name counted once keeps its own name.
					if(plural>1)
					{ 
						string name2=name+"#";
						if(!ContainsName(names, name2))
						{
							columns.Add(Jv.r(catalogValue, schemaValue, tableName, name2, "2000", pos++, "string", false, true, null, "", "", "", false, null, false)); 
							names.Add(name2);
						}
					}
					for(int i=0; i<plural; i++)
					{ 
						string name2;
						if(plural>1)
						{
							name2=name+"#"+StringUtil.Sj(i+1);
						}
						else
							name2=name;
						// The "rows@next" name is skipped. Names already present, including
						// metadata column labels, are added only once, compared with
						// StringUtil.Qh.
						if(!StringUtil.Qh(name2, "rows@next"))
						if(!ContainsName(names, name2))
						{ 
							columns.Add(Jv.r(catalogValue, schemaValue, tableName, name2, "2000", pos++, "string", false, true, null, "", "", "", false, null, false)); 
							names.Add(name2);
						}
					}
				}
			}
			return new ColumnChecker(columns.K(typeof(ColumnInfo))); 
		}
		//---------------------------------------------------------------------------
		protected internal ReplicateResult BuildResultSet(QueryCommand listener, SqlParser sql, int cmdType, int behavior, ItemList<ResultRow> responses)
		{ 
			// The table comes from the parsed statement. For behavior 4 without a statement it
			// comes from the third token of the original text. Failing both, a placeholder table
			// named "DUMMY" is used.
			SqlTable table=null;
			if(sql.GetStatement()!=null)
			{ 
				table=sql.GetStatement().GetTable();
			}
			else if(behavior==4)
			{
				WX stok=new WX(sql.GetOriginal());
				string[] tokens=sT.Y(stok);
				if(tokens.Length>=3)
				{
					table=new SqlTable(tokens[2]);
				}
			}
			if(table==null)
				table=new SqlTable("DUMMY"); 
			bool queryPassthrough=(cmdType==1)&&StringUtil.QQ(connection.GetConnectionProperty("QueryPassthrough"), false);
			// Without passthrough, EXEC, a callable or a missing statement counts as a procedure.
			// Selects, GETDELETED, XML queries, procedures and passthrough take the row-set
			// branch; all other statements go to the non-query branch below.
			bool isProcedure=!queryPassthrough&&(sql.GetExec()!=null||sql.GetCallable()!=null||sql.GetStatement()==null);
			if(sql.GetSelect()!=null||sql.GetGetDeleted()!=null||sql.GetXml()!=null||isProcedure||queryPassthrough)
			{ 
				ISqlQueryVisitor visitor=null;
				// Under passthrough, or when StringUtil.Sc is false for the configured mode, the
				// first row decides. An "@isschema" row switches passthrough to "FullSchema" and
				// otherwise leaves the mode as it was; a first row without it sets the mode to
				// null.
				string schemaType=GetDbOption().GetResultsIncludeSchema();
				if(!StringUtil.Sc(schemaType)||queryPassthrough)
				{
					if(IsSchemaResponse(responses))
					{
						if(queryPassthrough)
						{
							schemaType="FullSchema";
						}
					}
				else
					schemaType=null;
				}
				// When StringUtil.Sc holds for the mode, columns come from metadata. Procedures
				// build them from the procedure and its rows, and a procedure with no columns
				// returns a ReplicateSummary of 0 rows.
				if(StringUtil.Sc(schemaType))
				{ 
					SqlParser originalSql=sql;
					LookupTable<string,ColumnChecker> tableMap;
					if(isProcedure)
					{
						ColumnChecker columns=BuildProcedureColumns(table.GetCatalog(), table.GetSchema(), table.GetName(), responses);
						if(columns.B()==0)
						{
							return new ReplicateSummary(0);
						}
						tableMap=new LookupTable<string,ColumnChecker>();
						tableMap.S(table.GetName().ToLower(), columns);
						sql=JP.X(columns, table.GetName(), false);
					}
					else
					{
						tableMap=connection.O(sql.GetStatement());
						// A SELECT * query is passed through dK.b together with the table map.
						if(sql.GetSelect()!=null&&sql.GetSelect().IsAsteriskQuery())
						{
							sql=dK.b(sql, tableMap, null);
						}
						else if(sql.GetGetDeleted()!=null)
						{
							// For GETDELETED, each entry that StringUtil.B returns for the first
							// row's "DELETEBY" value is bracketed and joined with ", ". Entries Id
							// and Name on table Items give "SELECT [Id], [Name] FROM [Items]".
							TextBuilder tb=new TextBuilder();
							if(responses.V()>0)
							{
								string deleteBy=responses.Gs(0).Hk("DELETEBY");
								if(!StringUtil.Sc(deleteBy))
								{
									string[] deleteBys=StringUtil.B(deleteBy, true, ',');
									for(int i=0; i<deleteBys.Length; i++)
									{ 
										string name=deleteBys[i];
										if(tb.V()>0)
											tb.wv(", ");
										tb.wv("[").wv(name).wv("]"); 
									}
								}
							}
							string tableName=table.GetName();
							// Without a DELETEBY list, JP.X builds the query from the table's
							// entry in the table map.
							if(tb.V()>0)
							{
								sql=SqlParser.Parse("SELECT "+tb.ToString()+" FROM ["+tableName+"]");
							}
							else
								sql=JP.X(tableMap.S(tableName.ToLower()), tableName, true, sql.GetStatement());
						}
					}
					// The binder gets the query as it was before any rewrite, while the visitor
					// below is applied to the rewritten one.
					bX bind=new bX(connection); 
					bind.E(originalSql, null);
					visitor=new JP(connection, bind, table.GetCatalog(), table.GetSchema(), table.GetName(), tableMap);
				}
				else if(TextUtil.c(schemaType, "FullSchema"))
				{ 
					// In "FullSchema" mode the rows are replaced by the visitor's S() result, and
					// the query is rebuilt with JP.X from its c() result. "ColumnsOnly" replaces
					// the rows but keeps the query.
					visitor=new dz(connection, table.GetName(), responses);
					responses=((dz)visitor).S();
					sql=JP.X(((dz)visitor).c(), table.GetName(), false, sql.GetStatement());
				}
				else if(TextUtil.c(schemaType, "ColumnsOnly"))
				{ 
					visitor=new dz(connection, table.GetName(), responses);
					responses=((dz)visitor).S();
				}
				else
				{
					// Any other mode value ends in a "Keyword not supported" error.
					throw new ReplicationException("", ReplicationErrors.D("Keyword not supported: '{0}'", schemaType));
				}
				if(sql.GetSelect()!=null)
				{ 
					sql.GetSelect().Accept(visitor);
				}
				// When PJ.j(behavior) holds, the rows and the paging state are dropped after the
				// schema work. The result then carries columns but no rows and no next page.
				if(PJ.j(behavior))
				{
					responses=new ItemList<ResultRow>();
					nextPage=null;
				} 
				// Two global options set how column names are built for joins; they default to
				// false and true.
				bool appendFullNames=ConfigAccess.A.GetConfigAsBoolean(DbOptions.ADOOpsFullColumnNameForJoins, false);
				bool prependTableAlias=ConfigAccess.A.GetConfigAsBoolean(DbOptions.ADOOpsTableAliasAsPrefix, true);
				PagedResultSet result=new PagedResultSet(responses, sql.GetStatement(), connection, listener, -1, PJ.c(behavior), appendFullNames, prependTableAlias); 
				// A next page left by the fetch is attached to the result set.
				if(nextPage!=null)
				{
					result.SetCurrentQuery(nextPage);
				}
				return result;
			}
			else
			{
				// Non-query branch: rows defaults to 1. A first row with "@isnonquery" sets it
				// from StringUtil.Z over "affectedrows", with 1 as the fallback argument. JP.m
				// turns that row into a statement whose columns a JP visitor resolves. With no
				// rows, a ReplicateSummary of 1 row is returned.
				int rows=1;
				if(responses.V()>0)
				{
					ResultRow response0=responses.Gs(0);
					if(response0.Hk("@isnonquery")!=null)
					{
						rows=StringUtil.Z(response0.Hk("affectedrows"), 1);
					}
					sql=JP.m(response0, table.GetName());
					LookupTable<string,ColumnChecker> tableMap=connection.O(sql.GetStatement());
					JP visitor=new JP(connection, null, table.GetCatalog(), table.GetSchema(), table.GetName(), tableMap);
					sql.GetStatement().Accept(visitor);
					return new PagedResultSet(responses, sql.GetStatement(), connection, listener, rows, PJ.c(behavior), false, true);
				}
				return new ReplicateSummary(rows);
			}
		}
		//---------------------------------------------------------------------------
		protected internal ReplicateResult BuildResultSetFromContext(QueryCommand listener, SqlParser sql, int cmdType, int behavior, PageResultCache responses)
		{ 
			// Follows the same flow as BuildResultSet, but rows come from a PageResultCache.
			// Schema data is detected from its GetColumns() instead of an "@isschema" row, the dz
			// visitors take those columns, and the node's nextPage is neither read nor changed.
			SqlTable table=null;
			if(sql.GetStatement()!=null)
			{ 
				table=sql.GetStatement().GetTable();
			}
			else if(behavior==4)
			{
				// As in BuildResultSet, the third token of the original SQL text is used as the
				// table name.
				WX stok=new WX(sql.GetOriginal());
				string[] tokens=sT.Y(stok);
				if(tokens.Length>=3)
				{
					table=new SqlTable(tokens[2]);
				}
			}
			if(table==null)
				table=new SqlTable("DUMMY"); 
			// The cache's current rows feed the metadata steps, while the cache itself is what
			// goes to PagedResultSet.
			ItemList<ResultRow> responses2=responses.GetCurrentRows();
			bool queryPassthrough=(cmdType==1)&&StringUtil.QQ(connection.GetConnectionProperty("QueryPassthrough"), false);
			bool isProcedure=!queryPassthrough&&(sql.GetExec()!=null||sql.GetCallable()!=null||sql.GetStatement()==null);
			if(sql.GetSelect()!=null||sql.GetGetDeleted()!=null||sql.GetXml()!=null||isProcedure||queryPassthrough)
			{ 
				ISqlQueryVisitor visitor=null;
				string schemaType=GetDbOption().GetResultsIncludeSchema();
				if(!StringUtil.Sc(schemaType)||queryPassthrough)
				{
					// Under passthrough, or when StringUtil.Sc is false for the mode, columns in
					// the cache switch passthrough to "FullSchema". A cache without columns sets
					// the mode to null.
					if(responses.GetColumns()!=null&&responses.GetColumns().B()>0)
					{
						if(queryPassthrough)
						{
							schemaType="FullSchema";
						}
					}
				else
					schemaType=null;
				}
				if(StringUtil.Sc(schemaType))
				{ 
					SqlParser originalSql=sql;
					LookupTable<string,ColumnChecker> tableMap;
					if(isProcedure)
					{
						ColumnChecker columns=BuildProcedureColumns(table.GetCatalog(), table.GetSchema(), table.GetName(), responses2);
						if(columns.B()==0)
						{
							return new ReplicateSummary(0);
						}
						tableMap=new LookupTable<string,ColumnChecker>();
						tableMap.S(table.GetName().ToLower(), columns);
						sql=JP.X(columns, table.GetName(), false);
					}
					else
					{
						tableMap=connection.O(sql.GetStatement());
						if(sql.GetSelect()!=null&&sql.GetSelect().IsAsteriskQuery())
						{
							sql=dK.b(sql, tableMap, null);
						}
						else if(sql.GetGetDeleted()!=null)
						{
							TextBuilder tb=new TextBuilder();
							if(responses2.V()>0)
							{
								string deleteBy=responses2.Gs(0).Hk("DELETEBY");
								if(!StringUtil.Sc(deleteBy))
								{
									string[] deleteBys=StringUtil.B(deleteBy, true, ',');
									for(int i=0; i<deleteBys.Length; i++)
									{ 
										string name=deleteBys[i];
										if(tb.V()>0)
											tb.wv(", ");
										tb.wv("[").wv(name).wv("]"); 
									}
								}
							}
							string tableName=table.GetName();
							if(tb.V()>0)
							{
								sql=SqlParser.Parse("SELECT "+tb.ToString()+" FROM ["+tableName+"]");
							}
							else
								sql=JP.X(tableMap.S(tableName.ToLower()), tableName, true, sql.GetStatement());
						}
					}
					bX bind=new bX(connection); 
					bind.E(originalSql, null);
					visitor=new JP(connection, bind, table.GetCatalog(), table.GetSchema(), table.GetName(), tableMap);
				}
				else if(TextUtil.c(schemaType, "FullSchema"))
				{ 
					visitor=new dz(table.GetName(), responses2, responses.GetColumns());
					sql=JP.X(((dz)visitor).c(), table.GetName(), false, sql.GetStatement());
				}
				else if(TextUtil.c(schemaType, "ColumnsOnly"))
				{ 
					visitor=new dz(table.GetName(), responses2, responses.GetColumns());
				}
				else
				{
					throw new ReplicationException("", ReplicationErrors.D("Keyword not supported: '{0}'", schemaType));
				}
				if(sql.GetSelect()!=null)
				{ 
					sql.GetSelect().Accept(visitor);
				}
				// Replacing the cache with an empty one drops the rows but keeps the columns
				// worked out above.
				if(PJ.j(behavior))
				{
					responses=new PageResultCache(new ItemList<ResultRow>());
				} 
				bool appendFullNames=ConfigAccess.A.GetConfigAsBoolean(DbOptions.ADOOpsFullColumnNameForJoins, false);
				bool prependTableAlias=ConfigAccess.A.GetConfigAsBoolean(DbOptions.ADOOpsTableAliasAsPrefix, true);
				ReplicateResult result=new PagedResultSet(responses, sql.GetStatement(), connection, listener, -1, PJ.c(behavior), appendFullNames, prependTableAlias); 
				return result;
			}
			else
			{
				// Non-query results take the affected-row count and the statement from the first
				// cached row, as BuildResultSet does.
				int rows=1;
				if(responses2.V()>0)
				{
					ResultRow response0=responses2.Gs(0);
					if(response0.Hk("@isnonquery")!=null)
					{
						rows=StringUtil.Z(response0.Hk("affectedrows"), 1);
					}
					sql=JP.m(response0, table.GetName());
					LookupTable<string,ColumnChecker> tableMap=connection.O(sql.GetStatement());
					JP visitor=new JP(connection, null, table.GetCatalog(), table.GetSchema(), table.GetName(), tableMap);
					sql.GetStatement().Accept(visitor);
					return new PagedResultSet(responses, sql.GetStatement(), connection, listener, rows, PJ.c(behavior), false, true);
				}
				return new ReplicateSummary(rows);
			} 
		}
		//---------------------------------------------------------------------------
		internal protected static string CombinePath(string server, string referenceValue)
		{ 
			string result;
			// One trailing "/" and then a trailing "db.rsc" are cut from the base. A reference
			// starting with "/" is appended directly, so "base/" and "/Users.rsd" give
			// "base/Users.rsd". Otherwise StringUtil.Sc on the trimmed base chooses between
			// inserting "/" and returning the reference alone.
			if(server.EndsWith("/"))
			{ 
				server=TextUtil.m(server, 0, server.Length-1);
			} 
			if(server.EndsWith("db.rsc"))
			{ 
				server=TextUtil.m(server, 0, server.Length-"db.rsc".Length);
			} 
			if(referenceValue.StartsWith("/"))
			{ 
				result=server+referenceValue;
			}
			else if(!StringUtil.Sc(server))
			{
				result=server+"/"+referenceValue;
			}
			else
				result=referenceValue;
			return result;
		}
		//---------------------------------------------------------------------------
		protected internal static string FormatDecimalSpec(string minValue, string maxValue, string type)
		{ 
			// Both bounds must be non-empty. Missing bounds, and types other than decimal, double
			// and float, give null. Values that fail UvP.X raise an InvalidConnectionProperty
			// error.
			if(maxValue==null||maxValue.Equals("")||minValue==null||minValue.Equals(""))
			{ 
				return null;
			}
			type=type.ToLower(); 
			if(type.Equals("decimal")||type.Equals("double")||type.Equals("float"))
			{ 
				try
				{ 
					int bigValue=UvP.X(maxValue);
					int smallValue=UvP.X(minValue);
					// The returned value is the min value only when max is greater
					// than min. With max "10" and min "4" the result is "4"; when max is not
					// greater than min, max itself is returned.
					if(bigValue>smallValue)
					{
						return smallValue+"";
					}
					return maxValue??"";
				}
				catch(Exception)
				{
					throw ReplicationErrors.b("InvalidConnectionProperty", "Invalid schema configuration: The scale and size (precision) must be numeric.");
				}
			}
			return null; 
		}
		//---------------------------------------------------------------------------
		static bT CreateBrowser()
		{ 
			// Each new session gets its own browser object from be.D().
			bT browser=be.D();
			return browser;
		}
		//---------------------------------------------------------------------------
		protected virtual ItemList<ResultRow> ExecuteQueryInternal(SQLQuery query, ItemList<QueryParameter> parameters, int behavior, string reference, RequestParams headers, int executeMode, PageFetchMode method, bool useCache)
		{ 
			IApiOperation xresponse=null;
			// When caching is allowed and ConfigAccess.d has an entry for the reference, that
			// entry, converted by XPs.U, runs as an IApiOperation in place of the reference
			// string.
			if(useCache&&ConfigAccess.d!=null&&ConfigAccess.d.ContainsKey(reference))
			{
				xresponse=(IApiOperation)XPs.U(ConfigAccess.d.S(reference));
			} 
			ItemList<ResultRow> responses;
			if(xresponse==null)
			{
				responses=ExecuteWithRetries(query, parameters, behavior, reference, headers, executeMode, method);
			}
			else
				responses=ExecuteWithRetries(query, parameters, behavior, xresponse, headers, executeMode, method);
			return responses;
		}
		//---------------------------------------------------------------------------
		protected internal ItemList<ResultRow> ExecuteRaw(string reference, RequestParams headers, int executeMode, PageFetchMode method)
		{ 
			// Raw calls carry no query or parameters and behavior 0, so SetRequestContext stores
			// nulls and an empty query id.
			ItemList<ResultRow> responses=ExecuteWithRetries(null, null, 0, reference, headers, executeMode, method);
			return responses; 
		}
		//---------------------------------------------------------------------------
		protected internal ItemList<ResultRow> ExecuteWithRetries(SQLQuery query, ItemList<QueryParameter> parameters, int behavior, Object reference, RequestParams headers, int executeMode, PageFetchMode method)
		{ 
			// In IteratorMode a PageResultCache performs the fetch and all its rows are taken at
			// once, skipping the retry loop here.
			bool iteratorMode=ConfigAccess.A.GetConfigAsBoolean(DbOptions.IteratorMode, false);
			if(iteratorMode)
			{
				PageResultCache ri=new PageResultCache(this, query, parameters, reference, headers, executeMode, behavior);
				ri.StartFetch();
				ItemList<ResultRow> result=ri.TakeRows();
				return result;
			}
			else
			{
				SqlParser sql=query==null?null:query.GetQuery();
				if(headers==null)
					headers=new RequestParams();
				// The session is created on first use. On reuse, and before each retry,
				// requestSession.c() is called instead.
				if(requestSession==null)
				{
					CreateSession();
				}
				else
				{ 
					requestSession.c();
				} 
				vK responses=new vK();
				gT exception=null;
				// A property for which StringUtil.Sc holds counts as unset (-1); otherwise
				// StringUtil.Z reads it with -1 as the fallback. An unset value lets
				// GetRetryWaitTime and GetMaxAttempts fall back to the global option, then to 2000
				// and 4.
				int retryWaitTime=(StringUtil.Sc(connection.GetConnectionProperty("RetryWaitTime")))?-1:StringUtil.Z(connection.GetConnectionProperty("RetryWaitTime"), -1);
				int maximumRequestRetries=(StringUtil.Sc(connection.GetConnectionProperty("MaximumRequestRetries")))?-1:StringUtil.Z(connection.GetConnectionProperty("MaximumRequestRetries"), -1);
				int waitTime=GetRetryWaitTime(retryWaitTime);
				int attempts=GetMaxAttempts(maximumRequestRetries);
				// With the defaults, a request that always fails runs 4 attempts: no wait before
				// the first, then waits of 2000, 4000 and 8000 before the next three, and then the
				// last error is thrown.
				for(int j=0; j<attempts; j++)
				{ 
					try
					{ 
						if(j>0)
						{ 
							System.Threading.Thread.Sleep(waitTime);
							requestSession.c();
							connection.x(MessageFormatter.h("Retrying the request attempt number [{0}] after finding error: {1}", j, StringUtil.hK(exception)), 4); 
						}
						// The request context and the @x-http-method header are set again on every
						// attempt, after the session has been reset.
						PrepareRequest(query, parameters, sql, behavior, headers, executeMode, responses);
						// An IApiOperation reference runs directly. A string reference is loaded
						// as a script when the mode is Default or StringUtil.q holds for it.
						// Otherwise it is looked up as a database reference, and then as a script
						// in the current schema registry.
						if(reference is IApiOperation)
						{
							requestSession.Y((IApiOperation)reference);
						}
						else
						{ 
							string URI=(string)reference;
							if(method==PageFetchMode.Default||StringUtil.q(URI))
							{ 
								LoadScript(URI);
							}
							else
							{ 
								string dbName=connection.g(connection.gl(), false);
								string tokenname=StringUtil.A(requestSession.f(), URI);
								string UID=StringUtil.f(requestSession.f(), URI);
								String databaseRef=StringUtil.m(dbName, tokenname);
								if(!StringUtil.q(databaseRef))
								{ 
									LoadScript(databaseRef);
								}
								else
								{ 
									string value=GetCurrentSchema().FindScript(tokenname);
									// When StringUtil.Sc holds for the script found, the error is
									// only logged at level 2 with any catalog prefix, e.g.
									// "Invalid object name 'Sales.Users'.". An empty row list is
									// then returned at once, with no retry and no exception.
									if(StringUtil.Sc(value))
									{ 
										String nameUid=UID;
										String catalog=connection.gv();
										if(catalog!=null&&catalog.Length>0)
										{ 
											nameUid=catalog+"."+nameUid;
										}
										connection.x(MessageFormatter.h("Invalid object name '{0}'.", nameUid), 2);
										return new ItemList<ResultRow>(); 						
									}
									else
										LoadScriptText(value, tokenname, dbName);
								}
							}
						}
						// Clearing exception marks success, so nothing is thrown after the loop.
						exception=null;
						break;
					}
					catch(gT ex)
					{ 
						exception=ex;
						// Only the first failure may replace the attempt count and the wait time,
						// with the exception's j() and t() values, and only when the matching
						// connection property was unset. Each failure after the first doubles the
						// wait.
						if(j==0)
						{ 
							if(maximumRequestRetries==-1&&ex.j()>-1)
								attempts=ex.j();
							if(retryWaitTime==-1&&ex.t()>-1)
								waitTime=ex.t();
						}
						if(j>0)
							waitTime=waitTime*2;
					}
				}
				if(exception!=null)
					throw exception;
				// The rows are returned through h() on the vK object that PrepareRequest handed to
				// the session.
				return responses.h(); 
			}
		}
		//---------------------------------------------------------------------------
		private int GetRetryWaitTime(int configured)
		{ 
			// An explicit connection value of 0 or more wins, then the global RetryWaitTime option
			// when it is 0 or more, then 2000 milliseconds as passed to Thread.Sleep.
			int value=-1;
			if(configured>-1)
			{ 
				value=configured;
			}
			else if(ConfigAccess.A.GetConfigAsInteger(DbOptions.RetryWaitTime)>-1)
			{
				value=ConfigAccess.A.GetConfigAsInteger(DbOptions.RetryWaitTime);
			}
			else
				value=2000; 
			return value;
		}
		//---------------------------------------------------------------------------
		private int GetMaxAttempts(int configured)
		{ 
			// Same precedence for the attempt count, with a default of 4. Any result of 0 or less
			// becomes 1, so at least one attempt is always made.
			int value=-1;
			if(configured>-1)
			{ 
				value=configured;
			}
			else if(ConfigAccess.A.GetConfigAsInteger(DbOptions.MaximumRequestRetries)>-1)
			{
				value=ConfigAccess.A.GetConfigAsInteger(DbOptions.MaximumRequestRetries);
			}
			else
				value=4; 
			if(value<=0)
				value=1;
			return value;
		}
		//---------------------------------------------------------------------------
		private void PrepareRequest(SQLQuery query, ItemList<QueryParameter> parameters, SqlParser sql, int behavior, RequestParams headers, int executionStatementType, vK httpResponseCodes)
		{ 
			// Runs on every attempt, so the context values and the method header match the current
			// query each time.
			SetRequestContext(connection, sql, parameters, behavior, (query==null?"":query.GetQueryId())); 
			// ExecuteWithRetries passes a collector here; ExecuteRequest passes null.
			if(httpResponseCodes!=null)
			{
				requestSession.O(httpResponseCodes);
			}
			// An execute mode outside 0 to 4 adds no @x-http-method header and leaves any value
			// already in headers.
			switch(executionStatementType)
			{
				case 0:
					headers.c("@x-http-method", "GET");
					break;
				case 1:
					headers.c("@x-http-method", "POST");
					break;
				case 2:
					headers.c("@x-http-method", "MERGE");
					break;
				case 3:
					headers.c("@x-http-method", "DELETE");
					break;
				case 4:
					headers.c("@x-http-method", "GETDELETED");
					break;
			}
			requestSession.q(headers); 
		}
		//---------------------------------------------------------------------------
		internal PendingQuery ExecuteRequest(SQLQuery query, ItemList<QueryParameter> parameters, int behavior, Object reference, RequestParams headers, int executionStatementType, PageFetchMode method, PageCallback callback)
		{ 
			// Builds a PendingQuery instead of collecting rows, using the same session handling,
			// reference resolution and retry rules as ExecuteWithRetries.
			SqlParser sql=query==null?null:query.GetQuery();
			if(headers==null)
				headers=new RequestParams();
			if(requestSession==null)
			{
				CreateSession();
			}
			else
			{ 
				requestSession.c();
			} 
			PendingQuery result=null;
			gT exception=null;
			// The semaphore is taken once before the loop, not on each attempt.
			PageResultCache.AcquireSemaphore(connection, headers);
			int retryWaitTime=(StringUtil.Sc(connection.GetConnectionProperty("RetryWaitTime")))?-1:StringUtil.Z(connection.GetConnectionProperty("RetryWaitTime"), -1);
			int maximumRequestRetries=(StringUtil.Sc(connection.GetConnectionProperty("MaximumRequestRetries")))?-1:StringUtil.Z(connection.GetConnectionProperty("MaximumRequestRetries"), -1);
			int waitTime=GetRetryWaitTime(retryWaitTime);
			int attempts=GetMaxAttempts(maximumRequestRetries);
			for(int j=0; j<attempts; j++)
			{ 
				try
				{ 
					if(j>0)
					{ 
						System.Threading.Thread.Sleep(waitTime);
						connection.x(MessageFormatter.h("Retrying the request attempt number [{0}] after finding error: {1}", j, StringUtil.hK(exception)), 4);
						requestSession.c();
					}
					PrepareRequest(query, parameters, sql, behavior, headers, executionStatementType, null);
					if(reference is IApiOperation)
					{
						result=CreatePendingQuery((IApiOperation)reference, headers, callback);
					}
					else
					{ 
						string URI=(string)reference;
						if(method==PageFetchMode.Default||StringUtil.q(URI))
						{ 
							result=CreatePendingQuery(URI, headers, callback);
						}
						else
						{ 
							string dbName=connection.g(connection.gl(), false);
							string tokenname=StringUtil.A(requestSession.f(), URI);
							string UID=StringUtil.f(requestSession.f(), URI);
							String databaseRef=StringUtil.m(dbName, tokenname);
							if(!StringUtil.q(databaseRef))
							{ 
								result=CreatePendingDatabaseQuery(databaseRef, headers);
							}
							else
							{ 
								string value=GetCurrentSchema().FindScript(tokenname);
								if(StringUtil.Sc(value))
								{ 
									String nameUid=UID;
									String catalog=connection.gv();
									if(catalog!=null&&catalog.Length>0)
									{ 
										nameUid=catalog+"."+nameUid;
									}
									// Here an unknown object gives a null result rather than the
									// empty list that ExecuteWithRetries returns.
									connection.x(MessageFormatter.h("Invalid object name '{0}'.", nameUid), 2);
									return null; 						
								}
								else
									result=CreatePendingScriptQuery(value, tokenname, dbName, headers, callback);
							}
						}
					}
					exception=null;
					break;
				}
				catch(gT ex)
				{ 
					exception=ex;
					if(j==0)
					{ 
						if(maximumRequestRetries==-1&&ex.j()>-1)
							attempts=ex.j();
						if(retryWaitTime==-1&&ex.t()>-1)
							waitTime=ex.t();
					}
					if(j>0)
						waitTime=waitTime*2;
				}
			}
			if(exception!=null)
				throw exception;
			if(result!=null)
			{
				result.A(1);
				result.U(-1);
			}
			return result; 
		}
		//---------------------------------------------------------------------------
		void CreateSession()
		{ 
			// libPath stays null when there is no location, nothing is found, or any step throws,
			// since the catch is empty.
			String libPath=null;
			try
			{
				String location=StringUtil.L(connection.gI());
				if(!StringUtil.Sc(location))
				{ 
					string location2=StringUtil.m(location, "bin");
					// The location itself is used when StringUtil.X with "*.dll" returns entries
					// for it. Otherwise its "bin" folder is used if StringUtil.D accepts it and X
					// returns entries there.
					if(StringUtil.X(location,"*.dll").Length!=0)
					{
						libPath=location;
					}
					else if(StringUtil.D(location2)&&StringUtil.X(location2,"*.dll").Length!=0)
					{
						libPath=location2; 
					}
				}
			}
			catch(Exception)
			{
			}
			requestSession=new RequestSession(null, libPath, CreateBrowser());
		}
		//---------------------------------------------------------------------------
		void SetRequestContext(ReplicationHost connection, SqlParser query, ItemList<QueryParameter> parameters, int behavior, string queryId)
		{ 
			((XXy)requestSession.f()).P().w.I=true;
			((XXy)requestSession.f()).P().w.atd=true;
			// The context receives the query, parameters, behavior, connection and query id under
			// fixed names, plus the nearest QueryCommand as "statement" when the chain has one.
			requestSession.f().ae("query", query);
			requestSession.f().ae("parameters", parameters);
			requestSession.f().ae("behavior", behavior);
			requestSession.f().ae("connection", connection);
			requestSession.f().ae("queryid", queryId);
			requestSession.i(new rm(connection), new dP(query, parameters, behavior)); 
			IDataNode root=FindQueryCommand();
			if(root!=null)
			{
				requestSession.f().ae("statement", root);
			} 
		}
		//---------------------------------------------------------------------------
		void LoadScript(string URI)
		{ 
			// Hands the script path to the session's context through HG.
			ApiContext context=requestSession.f();
			((XXy)context).HG(URI);
		}
		//---------------------------------------------------------------------------
		void LoadScriptText(string value, string tokenname, string dbName)
		{
			// Used for script text found in the schema registry: dbName, tokenname and the text go
			// to database.B, and Hs is then called with the context info.
			ApiContext context=requestSession.f();
			RowEventArgs info=((XXy)context).P();
			Xgq database=new Xgq(null);
			info.ge().K=true;
			info.ge().i=connection.gI();
			database.B(dbName, tokenname, value, null, null);
			database.Hs(info);
		}
		//---------------------------------------------------------------------------
		PendingQuery CreatePendingQuery(Object response, RequestParams headers, PageCallback callback)
		{ 
			XXy client=(XXy)requestSession.f();
			PendingQuery result=PendingQuery.i(client, response, null, headers, callback, true);
			return result;
		}
		//---------------------------------------------------------------------------
		PendingQuery CreatePendingScriptQuery(string value, string tokenname, string dbName, RequestParams headers, PageCallback callback)
		{ 
			// Prepares the script text as LoadScriptText does, but passes it to a PendingQuery
			// instead of calling Hs.
			XXy client=(XXy)requestSession.f();
			RowEventArgs info=client.P();
			Xgq database=new Xgq(null);
			info.ge().K=true;
			info.ge().i=connection.gI();
			database.B(dbName, tokenname, value, null, null);
			PendingQuery result=PendingQuery.i(client, database, null, headers, callback, true);
			return result;
		}
		//---------------------------------------------------------------------------
		PendingQuery CreatePendingDatabaseQuery(string database, RequestParams headers)
		{ 
			// Same setup for a database reference, but no callback is passed to the pending query.
			XXy client=(XXy)requestSession.f();
			RowEventArgs info=client.P();
			Xgq dbClient=new Xgq(database);
			info.ge().K=true;
			info.ge().i=connection.gI();
			dbClient.h();
			PendingQuery result=PendingQuery.i(client, dbClient, null, headers, null, true);
			return result;
		}
		//---------------------------------------------------------------------------
		bool ContainsName(ItemList<string> names, string name)
		{ 
			// A linear scan compared with StringUtil.Qh, the same check used to skip "rows@next".
			foreach(string name2 in names)
			{ 
				if(StringUtil.Qh(name2, name))
				{ 
					return true;
				} 				
			}
			return false;
		}
		/// <summary>
		/// Starts at this node's parent, so the node itself is never returned. The result is null
		/// when no ancestor is a QueryCommand.
		/// </summary>
		QueryCommand FindQueryCommand()
		{ 
			IDataNode parent=this;
			while(parent.GetParent()!=null)
			{ 
				parent=parent.GetParent();
				if(parent is QueryCommand)
				{ 
					return (QueryCommand)parent;
				}
			}
			return null;
		}
		//---------------------------------------------------------------------------
		bool IsSchemaResponse(ItemList<ResultRow> responses)
		{ 
			// True only when the first row has an "@isschema" value. A ReplicationException from
			// the lookup counts as false.
			if(responses!=null&&responses.V()>0)
			{
				ResultRow metadata=responses.Gs(0);
				try
				{ 
					if(metadata.Hk("@isschema")!=null)
						return true;
				}
				catch(ReplicationException)
				{
				}
	
			}
			return false;
		}
	}
}
