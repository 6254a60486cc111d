using System;
using System.Data;
using EvdeFen.Sql;

namespace App.DataAccess {

	/// <summary>Class that represents the sync process for one table.</summary>
	internal class TableReplicator   {
		protected internal QueryCommand executor;
		protected internal ReplicationHost session;
		protected internal CacheContext context;
		protected internal string trackingColumn, cacheTableName;
		protected internal EvdeFen.Sql.SqlTable cacheTable;
		protected internal string syncTableName, minFunction;
		protected internal TextBuilder selectList;
		protected internal EvdeFen.Sql.SqlParser parser;
 		protected internal EvdeFen.Sql.SqlCacheStatement cacheConfig;
		protected internal bool replicateDeleted=false, skipDeleted=false;
		protected internal int maxAge=0, unitMinutes=0;
		internal ItemList<string> skipTables=new ItemList<string>();
		internal ItemList<string> primaryKeyColumns=new ItemList<string>();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="conn">The connection being used for the sync.</param>
		/// <param name="syncTask">The task being run.</param>
		/// <param name="psr">The parser being used to read the statement.</param>
		internal TableReplicator(ReplicationHost conn,QueryCommand syncTask,EvdeFen.Sql.SqlParser psr){
			this.session=conn;
			this.executor=syncTask;
			HostSettings db=conn.gM();
			this.parser=psr;
			this.context=db.D();
			this.context.apb=conn;
			this.cacheConfig=(psr.GetReplicate()==null)?psr.GetCache():psr.GetReplicate();
			this.cacheTableName=(this.cacheConfig.GetCacheStatement()==null)?this.cacheConfig.GetTableName():this.cacheConfig.GetCacheStatement().GetTableName();
			this.syncTableName=TableReplicator.GetCacheTableName(this.context, this.cacheConfig.GetTableName(), "");
			this.cacheTable=new EvdeFen.Sql.SqlTable(this.cacheConfig.GetTable().GetCatalog(),this.cacheConfig.GetTable().GetSchema(),this.cacheTableName,this.syncTableName);
			this.trackingColumn=TableReplicator.GetTimeCheckColumn(conn,this.cacheTableName);
			this.skipDeleted=(this.cacheConfig.GetSkipDeleted()||db.Vt().K());

			this.replicateDeleted=ConfigAccess.A.GetConfigAsBoolean(EvdeFen.Sql.DbOptions.ReplicationSupportDeleted,false);
			if(this.replicateDeleted && !this.skipDeleted){
				string skip=ConfigAccess.A.GetConfigAsString(EvdeFen.Sql.DbOptions.ReplicationSkipGetDeleted);
				if(!StringUtil.Sc(skip)){
					foreach(string s in StringUtil.Qy(skip,',')) this.skipTables.Add(s.ToLower());
				}
			}

			this.minFunction=ConfigAccess.A.GetConfigAsString(EvdeFen.Sql.DbOptions.ReplicationMinFunction,null);

			// The unit is matched by prefix, so "min" and "mon" need three letters to tell minutes
			// from months. An unrecognised unit leaves unitMinutes at 0, which makes maxAge 0 and
			// turns off time slicing.
			string ql=db.Vt().ml().ToLower();
			if(ql.StartsWith("min")) this.unitMinutes=1;
			if(ql.StartsWith("h")) this.unitMinutes=60;
			if(ql.StartsWith("d")) this.unitMinutes=60*24;
			if(ql.StartsWith("w")) this.unitMinutes=10080;
			if(ql.StartsWith("mon")) this.unitMinutes=43200;
			if(ql.StartsWith("y")) this.unitMinutes=525600;
			this.maxAge=db.Vt().mx();
			// maxAge is stored in minutes. For example, a value of 3 with unit "hours" gives 3*60
			// = 180.
			this.maxAge*=this.unitMinutes;
			this.selectList=this.BuildSelectList(this.context.c().i(),this.context.c().z());
		}

		private EvdeFen.Sql.IResultSet ExecuteStatement(ItemList<EvdeFen.Sql.QueryParameter> parameters,string sql,bool keepAlive){
			QueryCommand syncTask=new CommandFactory().M(this.session,1,sql);
			// Statements run under a cooperative sync id carry that id, so other agents can see
			// the shared run.
			if(!StringUtil.Sc(this.activeSyncGuid) && syncTask is ISqlTextTarget) ((ISqlTextTarget)syncTask).q(this.activeSyncGuid);
			syncTask.B().gM().P(keepAlive);
			// Auto-caching is turned off for these statements so they are not cached again on
			// their own.
			if(syncTask is QueryProcessorBase) ((QueryProcessorBase)syncTask).SetAutoCache(false);
			EvdeFen.Sql.IResultSet r=syncTask.ud(parameters);
			return r;
		}

		/// <summary>
		/// Method to check if the table exists.
		/// </summary>
		/// <returns>True if the table exists, false otherwise.</returns>
		public bool CacheTableExists(){
			return this.context.GN(cacheTable);
		}

		/// <summary>
		/// Method to get the number of records in the cache.
		/// </summary>
		/// <returns>A count of the records.</returns>
		public int CountCacheRows(){
			IDataReader reader=null;
			int count=0;
			TextBuilder w=new TextBuilder();
			long startTime=Clock.P();
			try{
				this.context.i();
				DbProvider qf=this.context.f().CC();
				string st="SELECT COUNT(" + this.trackingColumn + ") AS Count FROM " + this.context.f().wY(this.cacheTable);

				st=qf.BuildSql(SqlParser.Parse(st));
				w.wv("Executed cache query: "+st);
				reader=context.e(st,CommandBehavior.Default,null,3);
				while(reader.Read()){
					int ok=reader.GetOrdinal("Count");
					if(!reader.IsDBNull(ok)){
						object res=reader.GetValue(ok);
						count=Convert.ToInt32(res);
					}
				}
			}catch(Exception e){
				w.wv("Error: "+StringUtil.hK(e));
				this.session.x(w.ToString(),0);
				throw;
			}finally{
				try{
					this.context.X();
				}catch(Exception){}
				if(reader!=null) try{
					reader.Close();
				}catch(Exception){}
			}
			long asdf=Clock.P();
			w.wv(" Success: ");
			w.wv("(").wv(asdf-startTime).wv(" ms)");
			this.session.x(w.ToString(),1);
			return count;
		}

		/// <summary>
		/// Method to get the max LastModTime from the cache.
		/// </summary>
		/// <returns>The maximum datetime from the table.</returns>
		public SyncTimestamp GetLastModifiedTime(){
			// A tracking column of "*" means no usable time column was found, so there is no
			// incremental cut-off and the caller copies the whole table.
			if(TextUtil.c(trackingColumn,"*")) return null;
			IDataReader reader=null;
			TextBuilder w=new TextBuilder();
			SyncTimestamp dt=null;
			long startTime=Clock.P();
			try{
				this.context.i();
				DbProvider qf=this.context.f().CC();
				// The tracking table's LastModTime is checked first. MAX over the cache's tracking
				// column is only a fallback for when no status row exists yet.
				string st="SELECT LastModTime AS Max FROM "+this.context.f().wY(new EvdeFen.Sql.SqlTable(cacheTable.GetCatalog(),cacheTable.GetSchema(),"EVDEFEN_SYNC_STATUS"))+"WHERE TableName='"+syncTableName.Replace("'","''")+"'";

				st=qf.BuildSql(SqlParser.Parse(st));
				w.wv(MessageFormatter.h("Executing cache query: [{0}]",st));
				reader=context.e(st,CommandBehavior.Default,null,3);
				while(reader.Read()){
					int ok=reader.GetOrdinal("Max");
					if(!reader.IsDBNull(ok)){
						object res=reader.GetValue(ok);
						dt=new SyncTimestamp((DateTime)reader["Max"]);
					}
				}
				if(dt==null){
					st=qf.BuildSql(SqlParser.Parse("SELECT MAX("+NameQuoter.h(this.context.f(),trackingColumn)+") AS Max FROM "+this.context.f().wY(cacheTable)));
					w.wv(" ").wv(MessageFormatter.h("Executed cache query: [{0}]",st));
					reader.Close();
					reader=context.e(st,CommandBehavior.Default,null,3);
					while(reader.Read()){
						int ok=reader.GetOrdinal("Max");
						if(!reader.IsDBNull(ok)){
							object res=reader.GetValue(ok);
							dt=SyncTimestamp.A(StringUtil.Sh(res));
						}
					}
				}
			}catch(Exception e){
				if(w.V()>0) w.wv(" ");
				w.wv(MessageFormatter.h("Error: {0}",StringUtil.hK(e)));
				this.session.x(w.ToString(),0);
				throw;
			}finally{
				try{
					this.context.X();
				}catch(Exception){}
				if(reader!=null) try{
					reader.Close();
				}catch(Exception){}
			}
			long asdf=Clock.P();
			w.wv(" ").wv(MessageFormatter.h("Success: ({0} ms).",asdf-startTime));
			this.session.x(w.ToString(),1);
			// Moves the cut-off back by 5 of the units GetNextBound uses for maxAge (minutes), so
			// rows changed just before the last run are fetched again. The strict ">" in
			// ReplicateRows would otherwise skip rows that share the boundary time.
			if(dt!=null) dt.P(-5);
			return dt;
		}

		/// <summary>
		/// Method to get the minimum value of a table to check for deleted records.
		/// </summary>
		/// <returns>The minimum value of the table.</returns>
		public SyncTimestamp GetMinColumnValue(){
			if(TextUtil.c(trackingColumn,"*")) return null;
			string st="SELECT "+this.minFunction+"("+this.trackingColumn+") AS Min FROM "+this.context.f().wJ(cacheTableName);
			EvdeFen.Sql.IResultSet reader=null;
			try{
				reader=this.ExecuteStatement(null,st,false);
				if(reader.GetColumnCount()==1) while(reader.Next()) return SyncTimestamp.A(reader.GetValue(0)+"");
			}catch(Exception){
			}finally{
				if(reader!=null) try{
					reader.Close();
				}catch(Exception){}
			}
			return null;
		}

		/// <summary>
		/// Method to handle the deleted portion of the query.
		/// </summary>
		/// <param name="minMod">The minimum time to use to get deleted records after.</param>
		/// <returns>The number of records affected.</returns>
		public int ReplicateDeletedRows(SyncTimestamp minMod){
			// Tables listed in ReplicationSkipGetDeleted are compared in lower case, matching how
			// the constructor stored them.
			if(this.skipTables.V()>0 && this.skipTables.Contains(cacheTableName.ToLower())) return 0;
			if(minMod==null) return 0;
			// An empty cache has nothing that could have been deleted, so the GETDELETED round
			// trip is skipped.
			if(this.CountCacheRows()<=0) return 0;
			SyncTimestamp newVal=new SyncTimestamp(minMod.sL()), now=SyncTimestamp.L();
			// Limits how far back the deleted-row check reaches. The check starts at the later of
			// minMod and this shifted current time.
			now.L(-28);
			if(newVal.QQ(now)<0) newVal=now;
			string st="CACHE "+this.context.f().wY(cacheTable)+" GETDELETED FROM ["+cacheTableName+"] WHERE "+this.context.f().CC().FormatIdentifier(trackingColumn)+" >= '"+newVal.ToString()+"'";
			EvdeFen.Sql.IResultSet reader=null;
			int deleted=0;
			try{
				reader=this.ExecuteStatement(null,st,false);
				deleted=reader.GetRowsAffected();
			}catch(Exception er){
				// A failure is rethrown unless the connection sets ReplicateIgnoreDeletedErrors.
				// In that case the run continues with 0 deleted and a warning is logged.
				if(!StringUtil.QQ(this.session.GetConnectionProperty("ReplicateIgnoreDeletedErrors"),false)) throw er;
				this.session.x(MessageFormatter.h("Warning: ReplicateIgnoreDeletedErrors is set to true, an error occured in GETDELETED but was ignored."),1);
			}finally{
				if(reader!=null) try{
					reader.Close();
				}catch(Exception){}
			}
			return deleted;
		}

		/// <summary>
		/// Method to sync a range of records in batches of columns.
		/// </summary>
		/// <param name="min">The minimum value to use in the range.</param>
		/// <param name="max">The maximum value to use in the range.</param>
		/// <param name="isMax">Denotes if we are selecting based on < or <=.</param>
		/// <param name="keepAlive">Denotes if we are to pass the keep_alive option to keep connection open.</param>
		/// <returns>The number of records affected.</returns>
		public int ReplicateColumnBatches(SyncTimestamp min,SyncTimestamp max,bool isMax,bool keepAlive){
			EvdeFen.Sql.IResultSet reader=this.ExecuteStatement(null,"CACHE ["+syncTableName+"] SCHEMA ONLY  SELECT * FROM ["+cacheTableName+"]",keepAlive);
			reader.Close();
			int maxColumns=126;
			int olds=0;
			string keys="";
			int keyCount=0;
			EvdeFen.Sql.ColumnInfo[] columns=this.session.GetColumns(null,null,cacheTableName);
			ItemList<EvdeFen.Sql.ColumnInfo> others=new ItemList<EvdeFen.Sql.ColumnInfo>();
			for(int i=0;i<columns.Length;i++){
				if(columns[i].GetIsKey()){
					if(keys.Length>0) keys+=",";
					keys+=NameQuoter.h(this.context.f(),columns[i].GetColumnName());
					keyCount++;
				}
				others.Add(columns[i]);
			}
			// Without key columns, rows from separate column batches cannot be matched. A table
			// too wide for a single batch is therefore rejected.
			if(keyCount==0 && columns.Length>maxColumns) throw new Exception("This table cannot be replicated");
			for(int i=0;i<others.V();){
				string pseudo=others.Gs(i).GetExtraInfo("ISPSEUDOCOLUMN");
				// Keys are added separately to every batch. Pseudo columns are left out of the
				// batches.
				if(others.Gs(i).GetIsKey() || (!StringUtil.Sc(pseudo) && pseudo.ToLower().Equals("true"))) others.RemoveAt(i);
				else i++;
			}
			ItemList<string> batches=new ItemList<string>();
			TextBuilder batch=new TextBuilder();
			for(int i=0;i<others.V();i++){
				if(batch.V()>0) batch.wv(",");
				batch.wv(NameQuoter.h(this.context.f(),others.Gs(i).GetColumnName()));
				// A batch closes after the column where i+1 is a multiple of (maxColumns -
				// keyCount). With 126 and 2 keys, the first batch holds indices 0..123 and the
				// next closes at 247. The last column always closes the final batch.
				int mod=(i+1)%(maxColumns-keyCount);
				if(mod==0 || i==others.V()-1){
					batches.Add(batch.ToString());
					batch.n(0);
				}
			}
			// When every column is a key or pseudo column, one batch holding only the keys is
			// still run.
			if(others.V()==0) batches.Add("");
			foreach(string batchColumns in batches){
				selectList=new TextBuilder();
				selectList.wv(keys);
				if(selectList.V()>0 && batchColumns.Length>0) selectList.wv(",");
				selectList.wv(batchColumns);
				// Each batch replaces selectList, and only the last batch's row count is returned.
				olds=this.ReplicateRows(min,max,isMax,true);
			}
			return olds;
		}

		/// <summary>
		/// Method to sync a range of records.
		/// </summary>
		/// <param name="min">The minimum value to use in the range.</param>
		/// <param name="max">The maximum value to use in the range.</param>
		/// <param name="isMax">Denotes if we are selecting based on < or <=.</param>
		/// <param name="keepAlive">Denotes if we are to pass the keep_alive option to keep connection open.</param>
		/// <returns>The number of records affected.</returns>
		public int ReplicateRows(SyncTimestamp min,SyncTimestamp max,bool isMax,bool keepAlive){
			string st="";
			EvdeFen.Sql.IResultSet reader=null;
			int olds=-1;
			st="CACHE";
			if(this.context.c().mF()) st+=" TEMP";
			st+=" "+this.context.f().B(cacheTable, true);
			st+=" SELECT "+selectList+" FROM ["+cacheTableName+"]";
			ItemList<EvdeFen.Sql.QueryParameter> param=null;
			// With no bounds the whole table is copied. With only one bound, that bound is always
			// bound as @p1.
			if(!(min==null && max==null)){
				bool c=session.D("convertdatetimetogmt",false);
				param=new ItemList<EvdeFen.Sql.QueryParameter>();
				st+=" WHERE ";
				if(min!=null){
					if(isMax) st+=context.f().CC().FormatIdentifier(trackingColumn)+" >= @p1";
					else st+=context.f().CC().FormatIdentifier(trackingColumn)+" > @p1";
					// With convertdatetimetogmt set, the bound is passed through t() before
					// binding.
					param.Add(new EvdeFen.Sql.QueryParameter("@p1",System.Data.DbType.DateTime,(c?min.t():min)));
				}
				if(min!=null && max!=null) st+=" AND ";
				if(max!=null){
					string ival="@p2";
					if(min==null) ival="@p1";
					st+=context.f().CC().FormatIdentifier(trackingColumn)+" <= "+ival;
					param.Add(new EvdeFen.Sql.QueryParameter(ival,System.Data.DbType.DateTime,(c?max.t():max)));
				}
			}
			//Now send the select and inset the data into the cache.
			reader=this.ExecuteStatement(param,st,keepAlive);
			try {
				olds=reader.GetRowsAffected();
			}finally {
				reader.Close();
			}
			return olds;
		}

		/// <summary>
		/// Method to create the cache table only.
		/// </summary>
		private void CreateCacheSchema(){
			string st="CACHE "+this.context.f().B(cacheTable, true);
			// KEEP SCHEMA is requested on the cache statement, and otherwise used as the default.
			// ALTER SCHEMA applies when requested on the cache statement or when U() is set.
			if(parser.GetCache()!=null && parser.GetCache().GetKeepSchema()) st+=" KEEP SCHEMA";
			else if(parser.GetCache()!=null && parser.GetCache().GetAlterSchema() || this.context.c().U()) st+=" ALTER SCHEMA";
			else st+=" KEEP SCHEMA";
			st+=" SCHEMA ONLY";
			if(context.c().t()) st+=" DROP EXISTING";
			if(context.c().g()) st+=" WITH TRUNCATE";
			st+=" SELECT "+selectList+" FROM ["+cacheTableName+"]";
			this.ExecuteStatement(null,st,false);
		}
		private string activeSyncGuid=null;

		/// <summary>
		/// Method to perform the synchronization and return a result set to the client.
		/// </summary>
		/// <param name="syncGuid">A Guid used for cooperative syncs between multiple agents.</param>
		/// <returns>A result set containing the details of the operation.</returns>
		public ReplicateResult Replicate(string syncGuid){
			this.activeSyncGuid=syncGuid;
			SyncTimestamp curTime=SyncTimestamp.L();
			SyncTimestamp last=null;
			try{
				this.session.x(MessageFormatter.h("Executed query: [{0}].",this.parser.GetOriginal()),2);

				SyncTimestamp maxDate=null;
				SyncTimestamp minDate=null;

				bool exists=this.CacheTableExists();
				bool first=ShouldIgnoreIntervals(exists,this.cacheTableName);
				int deleted=0;
				bool isMin=false;

				// The cache schema is created or altered before the column and cut-off lookups
				// that follow.
				CreateCacheSchema();

				// When the schema step drops or truncates the cache, the table counts as new. Its
				// old cut-off and deleted-row handling are then not used.
				if((this.session.gM().Vt().t() || this.session.gM().Vt().g()) && exists){
					ReplicationLogger hh=new ReplicationLogger(this.context.f());
					hh.f(this.cacheTable);
					hh.O();
					exists=false;
				}

				ColumnChecker cols=this.session.h(null,null,this.cacheTableName);

				for(int i=0;i<cols.B();i++) if(cols.pp(i)) this.primaryKeyColumns.Add(cols.K(i));

				if(!TextUtil.c(this.trackingColumn,"*")){
					this.ValidatePrimaryKeys();
					// Get the cut-off time for syncing.
					if(exists) maxDate=this.GetLastModifiedTime();
					// ReplicateStartDate is only consulted when there is no prior cut-off and
					// intervals are not ignored. A value that cannot be parsed stops the run.
					if(!first && maxDate==null){
						string minModValue=this.session.GetConnectionProperty("ReplicateStartDate");
						if (!StringUtil.Sc(minModValue)) {
							try{
								maxDate=SyncTimestamp.A(minModValue);
							}catch(Exception){
								throw ReplicationErrors.b("ReplicationException","Failed to parse ReplicateStartDate.");
							}
						}
					}

					// The minimum-function lookup is the last fallback. When it is used, the first
					// slice must include that minimum value, so isMin is set.
					if(!first && maxDate==null && !StringUtil.Sc(this.minFunction)){
						maxDate=this.GetMinColumnValue();
						isMin=true;
					}

					minDate=GetNextBound(maxDate);
					// The deleted-row pass only runs against an existing cache and uses the same
					// cut-off as the incremental copy.
					if(this.replicateDeleted && !this.skipDeleted && exists){
						deleted=this.ReplicateDeletedRows(maxDate);
					}
				}

				int newR=0,rows=0;
				if(!StringUtil.Sc(this.activeSyncGuid))
					QueryTextScope.K(this.activeSyncGuid,true);
				// Each pass copies one time slice, from maxDate up to minDate. A null minDate is
				// the last, open-ended slice and ends the loop.
				while(true){
					// Get the records from the table and insert them into the cache.
					if(maxDate!=null) last=new SyncTimestamp(maxDate.sL());
					if(this.context.f().CC() is LegacyDialect) newR=this.ReplicateColumnBatches(maxDate,minDate,isMin,true);
					else newR=this.ReplicateRows(maxDate,minDate,isMin,true);
					// Only the first slice uses ">=". That slice starts from the table's own
					// minimum value, which must itself be included.
					if(isMin) isMin=false;
					// A negative count from the copy stops the loop without being added to the
					// total.
					if(newR<0) break;
					rows+=newR;
					// Progress is logged after every slice, so an interrupted run still records
					// how far it got.
					this.LogStatus("",minDate==null?curTime:minDate,curTime,rows);
					if(minDate==null) break;
					// An empty slice widens the window by one more interval without moving the
					// lower bound. This way a gap in the data does not end the sync early.
					if(newR==0) minDate=GetNextBound(minDate);
					else{
						maxDate=new SyncTimestamp(minDate.sL());
						minDate=GetNextBound(maxDate);
					}
				}

				SyncTimestamp done=SyncTimestamp.L();

				TextBuilder sb=new TextBuilder();
				sb.wv(MessageFormatter.h("Executed query: [{0}].  Success: {1} rows deleted {2}  rows inserted/updated ({3} ms).",this.parser.GetOriginal(),deleted,rows,StringUtil.x(done.sL(),curTime.sL(),"millisecond")));
				this.session.x(sb.ToString(),1);

				ReplicateSummary end=new ReplicateSummary(null,rows);
				return end;
			}catch(Exception e){
				// When the condition holds, the error row records the next bound after the last
				// slice that was started. Otherwise no start time is recorded.
				if(this.session.gM().e.apc != null && !this.session.gM().e.apc.M && !this.session.gM().e.apc.K){
					SyncTimestamp tempT=GetNextBound(last);
					last=tempT==null?last:tempT;
				}else last=null;
				this.LogStatus(StringUtil.hK(e),last,curTime,-1);
				if(this.session.gM().e.apc != null){
					this.session.gM().e.apc.W();
					this.session.gM().e.apc=null;
				}
				throw;
			}finally{
				if(this.activeSyncGuid!=null) QueryTextScope.K(this.activeSyncGuid,false);
			}
			
		}

		private void LogStatus(string errorMes,SyncTimestamp minDate,SyncTimestamp curDate,int rows){
			ReplicationLogger lc=new ReplicationLogger(this.context.f());
			string succDesc="";
			string detail="";
			if(StringUtil.Sc(errorMes)){
				succDesc="S";
				detail="Records affected: "+rows;
			}else{
				succDesc="E";
				detail=errorMes;
			}
			lc.P(new ReplicationLogger.OR(cacheTable,minDate,curDate,succDesc,detail));
			lc.O();
		}

		/// <summary>
		/// Method to properly escape the cache tablename.
		/// </summary>
		/// <param name="context">The database.</param>
		/// <param name="cacheTable">The name of the cache table.</param>
		/// <param name="postfix">The postfix such as " AS [Some Table]".</param>
		/// <returns>Tablename that is well formed.</returns>
		public static string GetCacheTableName(CacheContext context,string cacheTable,string postfix){
			string replicateTable=BuildLimitedName(context.f().CC(),context.c().z(),cacheTable,postfix);
			return replicateTable;
		}

		/// <summary>
		/// Method to fix the possibly too long replicate table name.
		/// </summary>
		/// <param name="f">The database.</param>
		/// <param name="length">The length to check.</param>
		/// <param name="cache">The cache table.</param>
		/// <param name="postfix">The postfix to append.</param>
		/// <returns>Fixed tablename.</returns>
		public static string BuildLimitedName(DbProvider f,int length,string cache,string postfix){
			string computedReplicateTable=cache+postfix;
			string replicateTable=computedReplicateTable;
			// Only for AccessDialect is the name cut so that name plus postfix fits within length.
			// For example, length 8, "Orders_History" and an empty postfix give "Orders_H".
			if(f is AccessDialect && length>0 && computedReplicateTable.Length>=length){
				replicateTable=TextUtil.m(cache,0,length-postfix.Length)+postfix;
			}
			return replicateTable;
		}

		/// <summary>
		/// Method to calculate the minimum date based on the ReplicateMinInterval.
		/// </summary>
		/// <param name="minD">The original minimum.</param>
		/// <returns>The new maximum.</returns>
		private SyncTimestamp GetNextBound(SyncTimestamp minD){
			SyncTimestamp newMax=null;
			if(maxAge>0 && minD!=null) {
				newMax=new SyncTimestamp(minD.sL());
				newMax.P(maxAge);
				// A bound is returned only while it is still before the current time. Otherwise
				// null signals the final, open-ended slice.
				if(newMax.QQ(SyncTimestamp.L())<0) return newMax;
			}
			return null;
		}

		/// <summary>
		/// Method to pull the configured columns of a table.
		/// </summary>
		/// <param name="tbl">The table to look up.</param>
		/// <param name="exclude">The configured list of tables and columns.</param>
		/// <returns>Array of columns configured for the table.</returns>
		public static string[] GetConfiguredColumns(string tbl,string exclude){
			if(StringUtil.Sc(exclude)) return null;
			string[] tables=TextUtil.S(exclude,";");
			foreach(string item in tables) {
				// The setting has the form "table=col1,col2;table2=col3". The table name is
				// compared without regard to case.
				string t=TextUtil.S(item,"=")[0];
				string c=TextUtil.S(item,"=")[1];
				if(t.ToLower().Equals(tbl.ToLower()))
					return TextUtil.S(c,",");
			}
			// An empty array means the table is not listed; null means the setting is empty.
			// Either way the result is "*".
			return new string[0];
		}

		/// <summary>
		/// Method to pull the check columns.
		/// </summary>
		/// <param name="check">The columsn to use to check.</param>
		/// <returns>The list of columns.</returns>
		public static string[] SplitConfigList(string check){
			return StringUtil.Sc(check)?new string[0]:StringUtil.B(check,true,',');
		}

		/// <summary>
		/// Method to get a valid time check column to use.
		/// </summary>
		/// <param name="f">The columns of the table.</param>
		/// <param name="cols">The candidate columns.</param>
		/// <returns>The column from the table to use as the last mod.</returns>
		public static string SelectTimeCheckColumn(ColumnChecker f,string[] cols) {
			string tcol = "*";
			if (cols!=null) {
				foreach(string col in cols) {
					// The first candidate that exists in the table wins, so list order is the
					// priority order.
					if (f.n(col)) tcol=col;
					if (!tcol.Equals("*")) break;
				}
			}
			return tcol;
		}

		/// <summary>
		/// Method to get a valid time check column to use.
		/// </summary>
		/// <param name="conn">The connection being used for the sync.</param>
		/// <param name="table">The table to check.</param>
		/// <returns>The column from the table to use as the last mod.</returns>
		public static string GetTimeCheckColumn(ReplicationHost conn, string table){
			string tables=ConfigAccess.A.GetConfigAsString(EvdeFen.Sql.DbOptions.ReplicationTimeCheckTables);
			string[] cols=null;
			if(!StringUtil.Sc(tables)) cols=GetConfiguredColumns(table,tables);
			else cols=SplitConfigList(ConfigAccess.A.GetConfigAsString(EvdeFen.Sql.DbOptions.ReplicationTimeCheckColumn));
			return SelectTimeCheckColumn(conn.h(null,null,table),cols);
		}

		private void ValidatePrimaryKeys(){
			string st=this.selectList.ToString().ToLower();
			if(!st.Equals("*")){
				// A key counts as selected if its name appears anywhere in the select text,
				// compared in lower case.
				foreach(string pk in this.primaryKeyColumns) if(!st.Contains(pk.ToLower())) throw new ReplicationException("ReplicationException","You must SELECT the primary key '"+pk+"' to replicate this table.");
			}
		}

		/// <summary>
		/// Method to get the column list from a prepared statement.
		/// </summary>
		/// <param name="retOrfCols">True to create orphan columns, false otherwise.</param>
		/// <param name="length">The maximum length of a column name.
		/// This defaults to the database-specified max.
		/// We pass -1 if we do not want to limit the length.</param>
		/// <returns>The prepared SELECT statement.</returns>
		private TextBuilder BuildSelectList(bool retOrfCols,int length){
			TextBuilder buf=new TextBuilder();
			ExcludedList<string> ecols=parser.GetReplicate()==null?null:parser.GetReplicate().GetTableExcludedColumns();
			// With no length limit, no orphan columns and no exclusions, "*" is used instead of a
			// column list.
			if(length==-1 && !retOrfCols && (ecols==null || ecols.V()==0)) return new TextBuilder("*");
			else return TableReplicator.BuildColumnList(this.GetColumnInfos(this.cacheConfig.GetCacheStatement()),retOrfCols,length,this.cacheConfig.GetCacheStatement()==null,ecols);
		}

		private EvdeFen.Sql.ColumnInfo[] GetColumnInfos(EvdeFen.Sql.SqlStatement s){
			// A "*" or missing column list falls back to the table's real columns.
			if(s==null || s.GetColumns().Get(0).GetColumnName().Equals("*"))
				return this.session.h(null,null,cacheTableName).V();
			else {
				EvdeFen.Sql.ColumnInfo[] arr=new EvdeFen.Sql.ColumnInfo[s.GetColumns().Size()];
				int i=0;
				foreach(EvdeFen.Sql.SqlColumn c in s.GetColumns()) arr[i++]=new EvdeFen.Sql.ColumnInfo(c.GetColumnName(),c.GetAlias());
				return arr;
			}
		}

		/// <summary>
		/// Method to build the list of columns which aren't excluded.
		/// </summary>
		/// <param name="colInfos">The columns to include.</param>
		/// <param name="addOrfCols">Flag to create orphan columns.</param>
		/// <param name="length">The length to check.</param>
		/// <param name="isCache">Denotes if brackets in names are escaped.</param>
		/// <param name="excludedCols">The columns to leave out.</param>
		/// <returns>The comma separated list of columns.</returns>
		public static TextBuilder BuildColumnList(EvdeFen.Sql.ColumnInfo[] colInfos, bool addOrfCols, int length, bool isCache, ExcludedList<string> excludedCols) {
			TextBuilder ret = new TextBuilder();
			ItemList<string> seenCols=new ItemList<string>();

			foreach(EvdeFen.Sql.ColumnInfo colInfo in colInfos) {
				bool skip = false;
				if(excludedCols != null) {
					// Exclusions are compared without regard to case.
					foreach(string exCol in excludedCols) if (exCol.ToLower().Equals(colInfo.GetColumnName().ToLower())) skip = true;
				}
				if(!skip) {
					if (ret.V()!=0) ret.wv(",");
					ret.wv(BuildColumnExpression(colInfo,addOrfCols,length,seenCols,isCache));
				}
			}

			return ret;
		}

		public bool ShouldIgnoreIntervals(bool hasCache, string table) {
			if(hasCache) return false;

			string check=table.ToLower();
			bool found=false;

			string[] ss=ConfigAccess.A.GetConfigAsStringArray(EvdeFen.Sql.DbOptions.IgnoreIntervalsOnInitialReplicate);
			if(ss!=null) foreach(string s in ss) if(s.ToLower().Equals(check)) found=true;
			return found;
		}

		/// <summary>
		/// Method to ensure that the columns are not too long.  This is mainly for VistaDB.
		/// </summary>
		/// <param name="colInfo">The column info to check.</param>
		/// <param name="addOrfCols">Flag to create orphan columns.</param>
		/// <param name="length">The length to check.</param>
		/// <param name="seenCols">The columns we have already seen.</param>
		/// <param name="isCache">Denotes if brackets in names are escaped.</param>
		/// <returns>The name of the column to return.</returns>
		public static TextBuilder BuildColumnExpression(EvdeFen.Sql.ColumnInfo colInfo,bool addOrfCols,int length,ItemList<string> seenCols,bool isCache) {
			TextBuilder name=new TextBuilder();

			string realName=colInfo.GetColumnName();
			string orfedName=colInfo.GetColumnAlias();

			// Without orphan columns, vowels are stripped from the alias. For example, "Amount"
			// becomes "mnt".
			if(!addOrfCols) foreach(string vwl in vowels) orfedName=orfedName.Replace(vwl,"");

			int seenCount=0;
			string findMe=orfedName;
			// Duplicate detection compares the truncated form, because two long names can collide
			// only after truncation.
			if(length!=-1 && orfedName.Length>length) findMe=TextUtil.m(orfedName, 0, length);
			foreach(string seen in seenCols) if(findMe.ToLower().Equals(seen.ToLower())) seenCount++;
			seenCols.Add(findMe);

			// Room is left for the numeric suffix. For example, with length 6, a second "Column"
			// is cut to "Colum" and then becomes "Colum1".
			if(length!=-1 && (orfedName.Length+(seenCount+"").Length>length)) orfedName=TextUtil.m(orfedName, 0, length-(seenCount+"").Length);

			if(seenCount>0){
				orfedName+=seenCount;
			}

			if(isCache) {
				orfedName=orfedName.Replace("[", "\\[");
				orfedName=orfedName.Replace("]", "\\]");
				realName=realName.Replace("[", "\\[");
				realName=realName.Replace("]", "\\]");
			}

			name.wv(DbProvider.SqliteCsharp.FormatIdentifierUpper(realName));
			// An alias is written only when the final name differs from the real name, ignoring
			// case.
			if(!realName.ToLower().Equals(orfedName.ToLower())){
				name.wv(" AS ").wv(DbProvider.SqliteCsharp.FormatIdentifierUpper(orfedName));
			}

			return name;
		}

		private static string[] vowels=new string[]{"a","e","i","o","u","y","A","E","I","O","U","Y"};
	}
}
