/*
 * Runs SQL INSERT and UPSERT statements as CRM service operations. It writes each statement's data
 * into cgv and dispatches an operation through the MxM cast of G. Oz prepares with g and Q, then
 * ExecuteStatement loads the table's metadata, validates the columns into a map and branches: an
 * UPSERT without a SELECT goes to ExecuteUpsert, an INSERT without one goes to ExecuteInsert, and
 * either with a SELECT goes to ExecuteBulk after a server-version check. Fk appends each record it
 * receives to the shared results list, which each execute path clears just before its dispatch and
 * reads afterwards.
 */
using System;

using EvdeFen.Sql;


namespace rms220i {
  internal class MzY : MLN, RY, us {

    // Results returned by the service for the current request.
    internal MsC results = new MsC();

    // Fl
    public string Fl() {
      string r = "";
      return r;
    }

    // CompareVersion
    private static int CompareVersion(string version, string minimum) {
      string[] a = version.Split('.');
      string[] b = minimum.Split('.');
      for (int i = 0; i < Math.Max(a.Length, b.Length); i++) {
        int x = 0;
        int y = 0;
        // TryParse leaves x at 0 when it fails, so a part such as "1a" counts as 0.
        if (i < a.Length) int.TryParse(a[i].Trim(), out x);
        if (i < b.Length) int.TryParse(b[i].Trim(), out y);
        if (x != y) return x.CompareTo(y);
      }
      return 0;
    }


    // Oz
    public void Oz(MxH context) {
      // g and Q run outside the try, so only a DY raised by ExecuteStatement reaches i.
      this.g(context);
      this.Q();


      try {
        this.ExecuteStatement(context, this.cgy);
      }
      catch (DY ex) {
        this.i(ex);
      }

    }
    

    // ExecuteStatement
    private void ExecuteStatement(MxH context,
        MLj operations) {
      try {
        EvdeFen.Sql.SqlStatement statement = this.cgs.GetStatement();
        EvdeFen.Sql.SqlTable table = statement.GetTable();

        string schema = table.GetSchema();
        string catalog = table.GetCatalog();

        // The table metadata is looked up through cgt, cast to a data connection, from the
        // catalog, schema and name of the statement's table; every branch below reuses it.
        bH tableInfo = new bH(
          qe.x((EvdeFen.Sql.IDataConnection)this.cgt, 
            catalog, schema, table.GetName())
        );

        // BuildColumnMap throws before anything is dispatched if a column is refused.
        MsK columns = this.BuildColumnMap(tableInfo, statement);
        this.Y(columns);

        string serverVersion;
        if (statement is EvdeFen.Sql.SqlUpsertStatement) {
          // This branch reads the version without any presence check, so an empty value splits to
          // a single "" part, counts as 0 and is refused like any version below 7.1.
          serverVersion = this.cgv.tq("_persist_serverversion");
          // The version parts are compared as numbers, so "10.0" ranks above "7.1".
          if (CompareVersion(serverVersion, "7.1") < 0) {
            throw new DY("CoreException", "Upsert queries (UPDATE-SELECT) are not supported in CRM 2011.");
          }

          // Upsert statement                
          EvdeFen.Sql.SqlUpsertStatement upsert = (EvdeFen.Sql.SqlUpsertStatement)statement;
          // A literal UPSERT is sent as one call; an UPSERT with a SELECT goes through the batched
          // path.
          if (upsert.GetSelect() == null) {
            this.ExecuteUpsert(operations, upsert, tableInfo, columns);
          }
          else {
            this.ExecuteBulk(operations, upsert, tableInfo, columns);
          }
          return;

        }  // SqlUpsertStatement

        // SqlInsertStatement ... first lets just check if its a select insert query?
        EvdeFen.Sql.SqlInsertStatement insert = (EvdeFen.Sql.SqlInsertStatement)statement;
        
        if (insert.GetSelect() == null) {
          this.ExecuteInsert(operations, insert, tableInfo, columns);
          return;
        }

        serverVersion = this.cgv.tq("_persist_serverversion");
        
        // INSERT-SELECT is checked against 6.0 only when AC.OJ does not hold for the version; for
        // example "5.0" is refused and "9.0" passes.
        if (!AC.OJ(serverVersion) && CompareVersion(serverVersion, "6.0") < 0) {
          throw new DY("CoreException", "Batch INSERT queries (INSERT-SELECT) are not supported in CRM 4.0 and 2011.");
        }

        // lets do a regular insert.
        this.ExecuteBulk(operations, insert, tableInfo, columns);

      }
      catch (DY dex) {
        // DY is caught ahead of the general catch and rethrown, so it is not wrapped inside a
        // second CoreException.
        throw dex;
      }
      catch (Exception ex) {
        // Any other exception becomes a CoreException with a message from MqD.w, keeping the
        // original as its inner exception.
        throw new DY("CoreException", MqD.w(ex), ex);
      }

    }
    

    // BuildBatch
    private void BuildBatch(MwY[] records, int startIndex, int endIndex, EvdeFen.Sql.SqlXsertStatement statement, bH tableInfo, MsK columns, bool isUpsert) {

      // lets stop if....
      if (records.Length < startIndex) {
        return;
      }

      try {

        // loop through recrords from list of said entity records and build payload.
        int count = 0;
        for ( int i = startIndex; i <= endIndex && i < records.Length; i++) {
          MwY record = records[i];

          // The key comes from the record's own fields, not from the statement columns.
          string keyValue = this.FindKeyValue(tableInfo, record);
          string tableName = this.D.f(statement.GetTableName());
          this.cgv.Ot(IHN.e, tableName, count);
          
          if (!AC.OJ(keyValue)) {
            this.cgv.Ot(IHN.t, keyValue, count);
          }

          string callString = MzI.K(record, tableName, tableInfo, columns, this.cgx, isUpsert);
          if (!AC.OJ(callString)) {
            this.cgv.Ot(IHN.Z, callString, count);
          }

          // The lookup map is rebuilt by g for each record from the same tableInfo and columns.
          Hzs<string, HNz<string>> lookups = this.g(tableInfo, columns);
          string callData = MzI.V(record, tableInfo, columns, lookups, this.cgx);
          
          if (!AC.OJ(callData)) {
            this.cgv.Ot(IHN.lV, callData, count);
          }

          // count advances for every record, even one that wrote only its entity name, so
          // positions stay contiguous.
          count++;
        }
      
        this.cgv.bt("entitycount", count + "");

      }
      catch (Exception ex) {
        throw new DY("CoreException", MqD.w(ex), ex);
      }
    }

    // ExecuteUpsert
    private void ExecuteUpsert(MLj operations, 
      EvdeFen.Sql.SqlUpsertStatement statement, 
      bH tableInfo, 
      MsK columns) {

      string tableName = this.D.f(statement.GetTableName());
      if (AC.OJ(tableName)) {
        throw IMv.H("CoreException", "The table name was not specified.");
      }

      RY operation = operations.Il();
      
      // Set the call string.
      string callString;
      try {
        // A null record is passed here, unlike the batched path, which passes each source record.
        callString = MzI.c((MwY)null, tableName, tableInfo, columns, this.cgx);
        
        // Get the primary key from the columns like Id.
        string keyValue = this.GetPrimaryKeyValue(tableInfo, columns);
        
        // Set the call string.
        this.cgv.bt("entitycount", "1");
        this.cgv.bt("entityStartIndex", "0");
        this.cgv.bt(IHN.e, tableName);
        
        if (!AC.OJ(keyValue)) {
          this.cgv.bt(IHN.t, keyValue);
        }

        Hzs<string, HNz<string>> lookups = this.g(tableInfo, columns);
        
        // Set the call string data.
        string callData = MzI.V(null, tableInfo, columns, lookups, this.cgx);
        
        if (!AC.OJ(callData)) {
          this.cgv.bt(IHN.lV, callData);
        }

        this.cgv.bt(IHN.Z, callString);         
      }
      catch (Exception ex) {
        throw new DY("CoreException", MqD.w(ex), ex);
      }

      // Clearing first means only entries stored during this dispatch are counted.
      this.results.Clear();
      ((MxM)this.G).Ob(operation, this.cgv, this);

      int affectedRows = 0;
      // The first entry whose success field fails AC.tt throws with its errormessage, so no count
      // is reported unless every entry passed.
      for ( int i = 0; i < this.results.a(); i++ ) {
        MxL result = (MxL)this.results.L(i);
        if (AC.tt(result.f("success"), false)) {
          affectedRows++;
          continue;
        }
        throw new DY("CoreException", result.f("errormessage"));
      }

      this.G.hr("@affectedrows", affectedRows + "");
      this.G.te();

      // A second pass reports the Ids, so the count row comes before all Id rows.
      for (int i = 0; i < this.results.a(); i++) {
        MxL result = (MxL)this.results.L(i);
        if (AC.tt(result.f("success"), false)) {
          this.G.hr("Id", result.f("Id"));
          this.G.te();
        }
      }

    }
    

    // ExecuteInsert
    private void ExecuteInsert(MLj operations,
      EvdeFen.Sql.SqlInsertStatement statement,
      bH tableInfo,
      MsK columns) {

      // Unlike the upsert path, the raw table name from the statement is checked and compared; D.f
      // is applied only to the value written as IHN.e.
      string tableName = statement.GetTableName();
      if (AC.OJ(tableName)) {
        throw IMv.H("CoreException", "The table name was not specified.");
      }

      RY operation = operations.It();
      
      // Set the call string.
      string entityName = this.D.f(tableName);
      // The entity name is written for all three kinds of table.
      this.cgv.bt(IHN.e, entityName);

      try {
        if (AC.tx(tableName, "listmember")) {
          operation = operations.II();
          this.SetListMemberParams(statement, this.cgv);
        }
        // Handle campaignitem table differently
        else if (AC.tx(tableName, "campaignitem")) {
          operation = operations.Ir();
          this.SetCampaignItemParams(statement, this.cgv);
        }
        else {
          // This call string gets cgt.Jv(IHN.A, true) as its last argument rather than cgx.
          string callString = MzI.c((MwY)null, entityName, tableInfo, columns, this.cgt.Jv(IHN.A, true));
          this.cgv.bt(IHN.Z, callString);
        }
        
      }
      catch (DY dex) {
        throw dex;
      }
      catch (Exception ex) {
        throw new DY("CoreException", MqD.w(ex), ex);
      }
          
      this.results.Clear();
      ((MxM)this.G).Ob(operation, this.cgv, this);
      int affectedRows = 0;
      for ( int i = 0; i < this.results.a(); i++ ) {
        MxL result = (MxL)this.results.L(i);
        if (AC.tt(result.f("success"), false)) {
          affectedRows++;
          continue;
        }
        throw new DY("CoreException", result.f("errormessage"));
      }

      this.G.hr("@affectedrows", AC.sm(affectedRows));
      this.G.te();

      for (int i = 0; i < this.results.a(); i++ ) {
        MxL result = (MxL)this.results.L(i);
        if (AC.tt(result.f("success"), false)) {
          this.G.hr("Id", result.f("Id"));
          this.G.te();
        }
      }

    }
    

    // ExecuteBulk
    private void ExecuteBulk(MLj operations,
      EvdeFen.Sql.SqlXsertStatement statement,
      bH tableInfo,
      MsK columns) {

      string tableName = statement.GetTableName();
      // These two tables are refused before any records are read.
      if (AC.tx(tableName, "listmember") || AC.tx(tableName, "campaignitem")) {
        throw IMv.H("ExecutePostExceptions", "The table '{0}' does not support BULK operations.", tableName);
      }

      RY operation = null;
      bool isUpsert = false;
      if ( statement is EvdeFen.Sql.SqlUpsertStatement ) {
        operation = operations.Iu();
        isUpsert = true;
      }
      else if ( statement is EvdeFen.Sql.SqlInsertStatement ) {
        operation = operations.Ik();
      }

      // operation stays null only when the statement is neither an upsert nor an insert.
      if (operation == null) {
        throw IMv.H("CoreException", "Batch INSERT queries (INSERT-SELECT) aren't supported in CRM 4.0 and 2011.");
      }

      int batchSize = this.N();
        
      EvdeFen.Sql.SqlSelectStatement select = (EvdeFen.Sql.SqlSelectStatement)statement.GetSelect();
      MwY[] records = this.c(select.GetTableName());

      int recordCount = records.Length;
      // Ceiling division: 250 records with a batch size of 100 give 3 batches, 200 give 2, and 0
      // records give none, so nothing is dispatched.
      int batchCount = (recordCount % batchSize != 0) 
        ? ((recordCount / batchSize) + 1) 
        : (recordCount / batchSize);

      this.results.Clear();
      for (int i = 0; i < batchCount; i++){
        // Each BuildBatch call fills cgv just before the dispatch that uses it, so the two calls
        // must stay paired inside the loop.
        this.BuildBatch(records, i * batchSize, ((i + 1) * batchSize) - 1, statement, tableInfo, columns, isUpsert);
        
        ((MxM)this.G).Ob(operation, this.cgv, this);
      }

      this.U(this.results);

    }
    

    // Fk
    public void Fk(MwY record) {
      // Stores the value returned by f on the record's Mws cast; the result loops above cast these
      // entries back to MxL. A record that is not an Mws fails the cast.
      MxL result = ((Mws)record).f();
      this.results.Add(result);
    }

    // SetListMemberParams
    private void SetListMemberParams(EvdeFen.Sql.SqlXsertStatement statement,
      MwY parameters) {
      // Reads the list and entity IDs for a listmember insert by matching the statement's columns
      // on internal names "listid_id" and "entityid_id", and writes them as IHN.lt and IHN.t. A
      // column that is not found leaves its value as an empty string, which AC.OJ then checks.
      try {
        EvdeFen.Sql.SqlTable table = statement.GetTable();

        string schema = table.GetSchema();
        string catalog = table.GetCatalog();

        bH tableInfo = new bH(
          qe.x((EvdeFen.Sql.IDataConnection)this.cgt, 
            catalog, schema, table.GetName())
        );
                
        string listId = "";
        string entityId = "";

        EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlColumn> columns = statement.GetColumns();

        for (int i = 0; i < columns.Size(); i++) {
          EvdeFen.Sql.SqlColumn column = columns.Get(i);
          
          string internalName = tableInfo.sI(column.GetColumnName(), "internalcolumnname");
          if (AC.tx(internalName, "entityid_id")) {
            // A column that can be evaluated directly is evaluated; otherwise its value expression
            // is used, and a column with neither keeps the value held so far.
            if (column.IsEvaluatable()) {
              entityId = column.EvaluateValue().GetValueAsString("");
            } else if (column.GetValueExpr() != null) {
              entityId = column.GetValueExpr().Evaluate().GetValueAsString("");
            }
            continue;
          }

          if (AC.tx(internalName, "listid_id")) {
            if (column.IsEvaluatable()) {
              listId = column.EvaluateValue().GetValueAsString("");
            } else if (column.GetValueExpr() != null) {
              listId = column.GetValueExpr().Evaluate().GetValueAsString("");
            }
          }
        }

        if (AC.OJ(listId))
        {
          throw IMv.H("AddMemberListException", "The ListId_Id is null or empty");
        }

        if (AC.OJ(entityId))
        {
          throw IMv.H("AddMemberListExceptionn", "The EntityId is null or empty.");
        }

        parameters.bt(IHN.lt, listId);  
        parameters.bt(IHN.t, entityId);
      }
      catch (Exception ex) {
        // The AddMemberList exceptions thrown above are caught here too and rewrapped as
        // CoreException.
        throw new DY("CoreException", MqD.w(ex), ex);
      }
    }
    

    // SetCampaignItemParams
    private void SetCampaignItemParams(EvdeFen.Sql.SqlXsertStatement statement,
      MwY parameters) {
      // Follows the same pattern for campaignitem, matching internal names "entityid",
      // "campaignid_id" and "entitytype" into IHN.t, IHN.W and IHN.cik. Only the entity ID and
      // campaign ID are checked; the entity type is written even when no column supplied it, as an
      // empty string.
      try
      {
        EvdeFen.Sql.SqlTable table = statement.GetTable();

        string schema = table.GetSchema();
        string catalog = table.GetCatalog();

        bH tableInfo = new bH(
          qe.x((EvdeFen.Sql.IDataConnection)this.cgt, 
            catalog, schema, table.GetName())
        );

        string entityid = "";  // EntityId
        string entitytype = "";  // EntityType
        string campaignitem_campaignid_id = "";  // CampaignId_Id

        EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlColumn> columns = statement.GetColumns();

        for (int i = 0; i < columns.Size(); i++)
        {
          EvdeFen.Sql.SqlColumn column = columns.Get(i);

          string internalName = tableInfo.sI(column.GetColumnName(), "internalcolumnname");

          string value = "";

          if (column.IsEvaluatable())
          {
            // Every column is evaluated before its name is matched, using Evaluate rather than the
            // EvaluateValue call in the listmember reader.
            value = column.Evaluate().GetValueAsString("");
          }
          else if (column.GetValueExpr() != null)
          {
            value = column.GetValueExpr().Evaluate().GetValueAsString("");
          }

          if (AC.tx(internalName, "entityid"))
          {
            entityid = value;
          }else if (AC.tx(internalName, "campaignid_id")){
            campaignitem_campaignid_id = value;
          }else if (AC.tx(internalName, "entitytype"))
          {
            entitytype = value;

          }       
        }

        if (AC.OJ(entityid))
        {
          throw IMv.H("AddCampaignItem", "The EntityId is null or empty.");
        }

        if (AC.OJ(campaignitem_campaignid_id))
        {
          throw IMv.H("AddCampaignItem", "The CampaignId_Id is null or empty.");
        }

        parameters.bt(IHN.t, entityid); // EntityId        
        parameters.bt(IHN.cik, entitytype); // EntityType        
        parameters.bt(IHN.W, campaignitem_campaignid_id); // CampaignId_Id

      }
      catch (Exception ex)
      {
        throw new DY("CoreException", MqD.w(ex), ex);
      }
    }
    

    // BuildColumnMap
    private MsK BuildColumnMap(bH tableInfo,
      EvdeFen.Sql.SqlStatement statement) {
      // Maps each statement column, under its lowercased name, to the column itself. A column is
      // refused as read-only when tableInfo.ec accepts it and AC.OJ holds for its
      // MappingAttribute. A column whose internal name is statecode or statescode is refused
      // outright.
      MsK map = new MsK();
      EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlColumn> columns = statement.GetColumns();
      
      for ( int i = 0; i < columns.Size(); i++ ) {
        EvdeFen.Sql.SqlColumn column = columns.Get(i);

        if (tableInfo.ec(column.GetColumnName()) && 
            AC.OJ(tableInfo.sI(column.GetColumnName(), "MappingAttribute"))) {
          throw new DY("CoreException", AC.kL("Could not update the read-only column {0}.", column.GetColumnName()));
        }
        string internalName = tableInfo.sI(column.GetColumnName(), "internalcolumnname");
        if (AC.tx(internalName, "statescode") || AC.tx(internalName, "statecode")) {
          throw new DY("CoreException", "The data could not be inserted: The StatusCode was specified. Update the StatusCode after the insert.");
        }
        map.a(column.GetColumnName().ToLower(), column);
      }
      
      return map;

    }
    

    // FindKeyValue
    private string FindKeyValue(bH tableInfo,
      MwY record) {
      // Scans every field name of the record and returns the value of the last one for which
      // tableInfo.ew holds, since the loop never breaks; with no match it returns null.
      string keyValue = null;
      string[] names = record.tl();
      for ( int i = 0; i < names.Length; i++ ) {
        if (tableInfo.ew(names[i])) {
          keyValue = record.tq(names[i]);
        }
      } // i
      
      return keyValue;
    }
    

    // GetPrimaryKeyValue
    private string GetPrimaryKeyValue(bH tableInfo, 
      MsK columns ) {
      // Walks the column map and returns the first key column's value whose expression is a
      // literal SqlValueExpression that is not NULL. Computed expressions and NULL literals are
      // skipped, and "" is returned if no column qualifies. With several key columns, the iterator
      // order of MsK decides which one wins.
      string keyValue = "";
      MsR iterator = columns.c();
      
      while ( iterator.kA() ) {
        EvdeFen.Sql.SqlColumn column = (EvdeFen.Sql.SqlColumn)iterator.kG();
        EvdeFen.Sql.ColumnInfo info = tableInfo.w(column.GetColumnName());
        if (info.GetIsKey()) {
          EvdeFen.Sql.SqlExpression expression = column.GetValueExpr();
          if ( expression != null && expression is EvdeFen.Sql.SqlValueExpression ) {
            EvdeFen.Sql.SqlValue value = expression.Evaluate();
            if ( value.GetValueType() != EvdeFen.Sql.SqlValueType.NULL ) {
              keyValue = value.GetValueAsString("");
              break;
            }
          }
        }
      }
      
      return keyValue;

    }
    

  } // MzY


} // rms220i
