/*
 * Generates schema files with a .rsd extension that describe a view over a plain table, a SQL
 * select, or a saved query looked up by name, and also defines connection variants. MLq.Oz drives
 * the schema path: Run picks the source, one of the CreateFrom methods gathers columns and fetch
 * XML, BuildViewSchema renders the text, and WriteSchema saves it and reports Success on the
 * input. The saved-query path sends a request whose rows come back through Fk into the instance's
 * shared buffer, so GetSavedQuery must run before the description it records is read. MLj and its
 * three subclasses map request kinds to operation objects and derive a base url and organization;
 * MLo and MLu are small holders.
 */
namespace rms220i {
  using System;

  /// <summary>
  /// Oz sets up and dispatches the schema creation; Fk is the row receiver used while a saved query
  /// is being looked up.
  /// </summary>
  internal class MLq : MLN, RY, us {
    /// <summary>
    /// Buffer that Fk fills; GetSavedQuery clears it before sending its request and reads it
    /// afterwards, so it only holds rows from the most recent lookup.
    /// </summary>
    private MsC rows = new MsC();

    /// <summary>
    /// Set by GetSavedQuery from the last returned record and read by CreateFromFetchXml and
    /// CreateFromColumnSet as the fallback description, so it only means something after
    /// GetSavedQuery has run within the same Run call.
    /// </summary>
    private string savedQueryDescription = null;

    public MLq() {
    }

    public string Fl() {
      string result = null;
      return result;
    }

    /// <summary>
    /// Prepares state with g and Q, tags the connection found under the input key 'connection' with
    /// the operation name, then runs. DY exceptions from Run are handed to i instead of
    /// propagating; other exception types are not caught here.
    /// </summary>
    public void Oz(MxH input) {
      this.g(input);
      Q();
      Cj connection = (Cj) input.tt("connection");
      connection.c(bj.w, "CreateSchema");
      Q("CreateSchema", bj.bby);
      try {
        Run(input);
      }
      catch (DY ex) {
        this.i(ex);
      }
    }

    /// <summary>
    /// Receives each row delivered by the request sent in GetSavedQuery; the row is cast through
    /// object to Mws, so a row of any other type throws InvalidCastException.
    /// </summary>
    public void Fk(MwY row) {
      MxL record = ((Mws) ((object) row)).f();
      this.rows.Add((object) record);
    }

    /// <summary>
    /// Chooses the source. When AC.OJ holds for Query, TableName is looked up as a saved query; a
    /// Query beginning with '&lt;fetch' is taken verbatim as fetch XML; any other text must parse
    /// as SQL, and a parse failure is wrapped in DY with the original exception kept as the inner
    /// exception.
    /// </summary>
    private void Run(MxH input) {
      string tableName = input.th("TableName");
      string query = input.th("Query");
      string[] savedQuery = null;
      EvdeFen.Sql.SqlParser parser = null;
      if (AC.OJ(query)) {
        savedQuery = GetSavedQuery(tableName, input);
      } else if (query.StartsWith("<fetch")) {
        savedQuery = new string[1];
        savedQuery[0] = query;
      } else {
        try {
          parser = EvdeFen.Sql.SqlParser.Parse(query);
        } catch (System.Exception ex) {
          throw new DY("CreateSchema", AC.Fr(ex), ex);
        }
      }

      // Reached only when the saved-query lookup returned null; the name is then tried as a plain
      // table before an error is raised.
      if (savedQuery == null && parser == null) {
        HFD tableInfo = cgt.U((string) null, (string) null, tableName);
        if (tableInfo.N(tableName)) {
          CreateFromTable(tableName, input);
        } else {
          string[] args = new string[1];
          args[0] = tableName;
          throw new DY("CreateSchema", AC.kL("There's no pre-defined query for '{0}'", args));
        }
      } else if (parser != null) {
        CreateFromSql(tableName, parser, input);
      } else {
        CreateFromSavedQuery(savedQuery, input);
      }
    }

    /// <summary>
    /// Builds the schema by treating the name as a full-table select, so all of the table's columns
    /// are written rather than a chosen subset.
    /// </summary>
    private void CreateFromTable(string tableName, MxH input) {
      string outputFolder = input.th("OutputFolder");
      if (AC.OJ(outputFolder)) {
        outputFolder = cgt.Vo();
      }

      // Closing brackets are doubled so the name stays a single bracketed identifier: a name a]b
      // becomes select * from [a]]b].
      string sql = "select * from [" + tableName.Replace("]", "]]") + "]";
      Hzs<string, bH> tables = null;
      EvdeFen.Sql.SqlParser parser = EvdeFen.Sql.SqlParser.Parse(sql);
      EvdeFen.Sql.SqlSelectStatement select = (EvdeFen.Sql.SqlSelectStatement) parser.GetSelect();
      try {
        tables = cgt.OJ(select);
      } catch (System.Exception ex) {
        throw new DY("CreateSchema", AC.Fr(ex), ex);
      }

      HNz<EvdeFen.Sql.ColumnInfo> columns = new HNz<EvdeFen.Sql.ColumnInfo>();
      // Lookups into tables here and in CreateFromSql both lower-case the name, so the keys are
      // expected in lower case.
      AddColumns(tables.H(tableName.ToLower()), columns);
      // The same select is also turned into fetch XML, which is stored inside the schema next to
      // the column list.
      string fetchXml = cgz.j(select, tables, cgt.GetFunctionResolver((string) null), cgx);
      string description = input.th("Description");
      string schemaFile = AC.c(outputFolder, tableName + ".rsd");
      string schema = BuildViewSchema(tableName, description, columns, fetchXml);
      WriteSchema(schemaFile, schema, input);
    }

    /// <summary>
    /// A one-element array is fetch XML; a two-element array is a column set plus its entity type
    /// code. Any other length writes nothing and returns without an error.
    /// </summary>
    private void CreateFromSavedQuery(string[] savedQuery, MxH input) {
      if (savedQuery.Length == 1) {
        CreateFromFetchXml(savedQuery[0], input);
      } else if (savedQuery.Length == 2) {
        CreateFromColumnSet(savedQuery[0], savedQuery[1], input);
      }
    }

    /// <summary>
    /// Parses the fetch XML into selected attributes grouped by entity, resolves each entity's
    /// table and keeps only those attributes as columns. An entity that cgt.P cannot supply aborts
    /// with a message naming the entity and the saved query.
    /// </summary>
    private void CreateFromFetchXml(string fetchXml, MxH input) {
      Hzs<string, MsC> attributesByEntity = new Hzs<string, MsC>();
      MLN.B(fetchXml, attributesByEntity);
      HNz<EvdeFen.Sql.ColumnInfo> columns = new HNz<EvdeFen.Sql.ColumnInfo>();
      MsR entities = attributesByEntity.a();
      while (entities.kA()) {
        bH table = null;
        string entity = (string) entities.kG();
        try {
          table = cgt.P((string) null, (string) null, entity);
        } catch (DY ex) {
          string[] args = new string[2];
          args[0] = entity;
          args[1] = input.th("TableName");
          throw new DY("CreateSchema", AC.kL("Missed the entity '{0}' for saved query '{1}'", args), ex);
        }

        AddSelectedColumns(attributesByEntity.H(entity), table, columns);
      }

      string description = input.th("Description");
      // A Description given on the input wins; otherwise the description recorded by GetSavedQuery
      // is used.
      if (AC.OJ(description)) {
        description = this.savedQueryDescription;
      }

      string tableName = input.th("TableName");
      string outputFolder = input.th("OutputFolder");
      if (AC.OJ(outputFolder)) {
        outputFolder = cgt.Vo();
      }

      // The schema is built with the name exactly as given; only the file name formed below sees
      // the character changes.
      string schema = BuildViewSchema(tableName, description, columns, fetchXml);
      if (tableName.Contains(":")) {
        tableName = AC.hF(tableName, ":", "");
      }

      if (tableName.Contains("/")) {
        tableName = AC.hF(tableName, "/", " ");
      }

      string schemaFile = AC.c(outputFolder, tableName + ".rsd");
      WriteSchema(schemaFile, schema, input);
    }

    /// <summary>
    /// Only SELECT statements are accepted; anything else is rejected with a message that echoes
    /// the original SQL text.
    /// </summary>
    private void CreateFromSql(string tableName, EvdeFen.Sql.SqlParser parser, MxH input) {
      EvdeFen.Sql.SqlQueryStatement query = parser.GetSelect();
      if (!(query != null && (object) query is EvdeFen.Sql.SqlSelectStatement)) {
        string[] args = new string[1];
        args[0] = parser.GetOriginal();
        throw new DY("CreateSchema", AC.kL("Couldn't create schema from sql '{0}'.", args));
      }

      Hzs<string, bH> tables = null;
      EvdeFen.Sql.SqlSelectStatement select = (EvdeFen.Sql.SqlSelectStatement) parser.GetSelect();
      try {
        tables = cgt.OJ(select);
      } catch (System.Exception ex) {
        throw new DY("CreateSchema", AC.Fr(ex), ex);
      }

      // Columns without a table qualifier are attributed to this table name.
      string defaultTable = select.GetTableName();
      Hzs<string, MsC> selectedByTable = new Hzs<string, MsC>();
      EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlColumn> selectColumns = select.GetColumns();
      // Groups the selected columns by lower-cased table name, storing for each the value table.sI
      // gives under 'SourceColumnName', which is the same extra-info key AddSelectedColumns
      // matches on. For select x, u.y from t join u, x is filed under t and y under u.
      for (int index = 0; index < selectColumns.Size(); index++) {
        EvdeFen.Sql.SqlColumn column = selectColumns.Get(index);
        string columnTable = column.GetTableName();
        if (AC.OJ(columnTable)) {
          columnTable = defaultTable;
        }

        bH table = tables.H(columnTable.ToLower());
        // The first column seen for a table creates its list and later ones append to it, so the
        // order within a table follows the select list.
        if (selectedByTable.ContainsKey((object) columnTable.ToLower())) {
          MsC selected = selectedByTable.H(columnTable.ToLower());
          selected.Add((object) table.sI(column.GetColumnName(), "SourceColumnName"));
        } else {
          MsC selected = new MsC();
          selected.Add((object) table.sI(column.GetColumnName(), "SourceColumnName"));
          selectedByTable.d(columnTable.ToLower(), selected);
        }
      }

      // Columns are emitted table by table in the order tables enumerates its keys, skipping
      // tables that contributed no selected column. With several tables the output order can
      // therefore differ from the select list.
      MsR tableKeys = tables.a();
      HNz<EvdeFen.Sql.ColumnInfo> columns = new HNz<EvdeFen.Sql.ColumnInfo>();
      while (tableKeys.kA()) {
        string key = (string) tableKeys.kG();
        if (selectedByTable.ContainsKey((object) key)) {
          MsC selected = selectedByTable.H(key);
          bH table = tables.H(key);
          AddSelectedColumns(selected, table, columns);
        }
      }

      // Fetch XML is derived from the whole statement, independent of the column filtering above.
      string fetchXml = cgz.j(select, tables, cgt.GetFunctionResolver((string) null), cgx);
      string outputFolder = input.th("OutputFolder");
      if (AC.OJ(outputFolder)) {
        outputFolder = cgt.Vo();
      }

      string description = input.th("Description");
      string schemaFile = AC.c(outputFolder, tableName + ".rsd");
      string schema = BuildViewSchema(tableName, description, columns, fetchXml);
      WriteSchema(schemaFile, schema, input);
    }

    /// <summary>
    /// Runs the saved-query lookup, turns it into fetch XML and sends it through input.Ob with this
    /// object as the row receiver. The result holds one element with the saved fetch XML, two
    /// elements with column set XML and returned type code, or is null when AC.OJ holds for both.
    /// Fetch XML takes precedence when both are present.
    /// </summary>
    private string[] GetSavedQuery(string queryName, MxH input) {
      EvdeFen.Sql.SqlSelectStatement select = QuerySavedQuery(queryName);
      Hzs<string, bH> tables;
      try {
        tables = cgt.OJ(select);
      } catch (System.Exception ex) {
        throw new DY("CreateSchema", AC.Fr(ex), ex);
      }

      string fetchXml = cgz.j(select, tables, cgt.GetFunctionResolver((string) null), cgx);
      MwY request = input.tr();
      request.tv(cgv);
      request.bt("FetchXml", fetchXml);
      // Clearing first keeps rows from an earlier lookup on this instance out of this one.
      this.rows.Clear();
      input.Ob(cgy.IA(), request, (us) this);
      string savedFetchXml = null;
      string columnSetXml = null;
      string returnedTypeCode = null;
      // If several records arrive, each overwrites the previous values, so the last record
      // decides; the lookup itself asks for a single row.
      for (int index = 0; index < this.rows.a(); index++) {
        MxL record = (MxL) this.rows.L(index);
        savedFetchXml = record.f("");
        columnSetXml = record.f("ColumnSetXml");
        returnedTypeCode = record.f("ReturnedTypeCode");
        this.savedQueryDescription = record.f("Description");
      }

      string[] result;
      string[] args;
      if (!AC.OJ(savedFetchXml)) {
        if (!AC.OJ(cgw)) {
          DA log = DA.f(cgw);
          args = new string[3];
          args[0] = cgt.VU();
          args[1] = queryName;
          args[2] = savedFetchXml;
          log.m(5, "[Connection {0}] retrieved saved query '{1}' with fetchxml '{2}'.", args);
        }

        result = new string[1];
        result[0] = savedFetchXml;
      } else if (!AC.OJ(columnSetXml)) {
        if (!AC.OJ(cgw)) {
          DA log = DA.f(cgw);
          args = new string[4];
          args[0] = cgt.VU();
          args[1] = queryName;
          args[2] = columnSetXml;
          args[3] = returnedTypeCode;
          log.m(5, "[Connection {0}] retrieved saved query '{1}' with column set '{2}', entity type code '{3}'.", args);
        }

        result = new string[2];
        result[0] = columnSetXml;
        result[1] = returnedTypeCode;
      } else {
        if (!AC.OJ(cgw)) {
          DA log = DA.f(cgw);
          args = new string[4];
          args[0] = cgt.VU();
          args[1] = queryName;
          args[2] = columnSetXml;
          args[3] = returnedTypeCode;
          log.m(5, "[Connection {0}] retrieved saved query '{1}' with null response.", args);
        }

        result = null;
      }

      return result;
    }

    /// <summary>
    /// Expands a column set into fetch XML for the entity named by the returned type code, then
    /// writes a schema whose columns are the column set's attributes as found on that entity's
    /// table.
    /// </summary>
    private void CreateFromColumnSet(string columnSetXml, string entityName, MxH input) {
      string tableName = input.th("TableName");
      string[] args;
      // Rejects the saved query when AC.tx matches the type code against 'none' or when AC.OJ
      // holds for the column set.
      if (!(!AC.tx(entityName, "none") && !AC.OJ(columnSetXml))) {
        args = new string[1];
        args[0] = tableName;
        throw new DY("CreateSchema", AC.kL("Missed the entity from the saved query '{0}', because there's no defined entity type.", args));
      }

      MsC attributes = new MsC();
      MsC linkEntities = new MsC();
      MsC linkAttributes = new MsC();
      // MLN.R splits the column set into plain attributes, link entities with their attributes,
      // and the remaining text, which becomes the filter.
      string remaining = MLN.R(columnSetXml, attributes, linkEntities, linkAttributes);
      MCx body = new MCx();
      string attributeXml = MLN.B(attributes);
      string linkEntityXml = MLN.a(linkEntities, linkAttributes);
      string filterXml = MLN.E(remaining);
      // Attribute XML goes first unconditionally; link-entity and filter fragments follow only
      // when AC.OJ is false for them, keeping the body in attribute, link, filter order.
      body.kC(attributeXml);
      if (!AC.OJ(linkEntityXml)) {
        body.kC(linkEntityXml);
      }

      if (!AC.OJ(filterXml)) {
        body.kC(filterXml);
      }

      // {0} receives the entity name and {1} the assembled body, giving a fetch document with a
      // single entity element.
      string template = "<fetch version=\"1.0\" output-format=\"xml-platform\" mapping=\"logical\" distinct=\"false\">\r\n<entity name=\"{0}\">\r\n{1}</entity>\r\n</fetch>\r\n";
      args = new string[2];
      args[0] = entityName;
      args[1] = body.ToString();
      string fetchXml = AC.kL(template, args);
      string description = input.th("Description");
      if (AC.OJ(description)) {
        description = this.savedQueryDescription;
      }

      string outputFolder = input.th("OutputFolder");
      if (AC.OJ(outputFolder)) {
        outputFolder = cgt.Vo();
      }

      // Unlike CreateFromFetchXml, the altered name here is also the one the schema itself is
      // built with, because BuildViewSchema runs after this step.
      if (tableName.Contains(":")) {
        tableName = AC.hF(tableName, ":", "");
      }

      if (tableName.Contains("/")) {
        tableName = AC.hF(tableName, "/", " ");
      }

      string schemaFile = AC.c(outputFolder, tableName + ".rsd");
      // A missing table, or one whose U() is zero, is rejected with a message naming the entity
      // and the adjusted table name.
      bH table = cgt.P((string) null, (string) null, entityName);
      if (!(table != null && table.U() > 0)) {
        args = new string[2];
        args[0] = entityName;
        args[1] = tableName;
        throw new DY("CreateSchema", AC.kL("Missed the entity '{0}' for saved query '{1}'", args));
      }

      HNz<EvdeFen.Sql.ColumnInfo> columns = new HNz<EvdeFen.Sql.ColumnInfo>();
      // Only the plain attributes feed the column list; link-entity attributes appear in the fetch
      // XML but not as schema columns.
      AddSelectedColumns(attributes, table, columns);
      string schema = BuildViewSchema(tableName, description, columns, fetchXml);
      WriteSchema(schemaFile, schema, input);
    }

    /// <summary>
    /// Reports the outcome on the input as Success, plus SchemaFile on success, and calls te on
    /// both paths before returning or rethrowing. Failures are rethrown as DY tagged
    /// 'CoreException' with the original exception kept as the inner one.
    /// </summary>
    private static void WriteSchema(string schemaFile, string schema, MxH input) {
      try {
        Kq.S(input, schema, schemaFile, 2);
      } catch (System.Exception ex) {
        input.hr("Success", "false");
        input.te();
        throw new DY("CoreException", AC.Fr(ex), ex);
      }

      input.hr("Success", "true");
      input.hr("SchemaFile", schemaFile);
      input.te();
    }

    /// <summary>
    /// Copies the column at each index below table.U() into the output list, rebuilding each
    /// ColumnInfo with the same properties but a fresh extra-info map that exposes five source keys
    /// under an 'other:' prefix, with absent values stored as empty strings.
    /// </summary>
    private static void AddColumns(bH table, HNz<EvdeFen.Sql.ColumnInfo> columns) {
      for (int index = 0; index < table.U(); index++) {
        EvdeFen.Sql.ColumnInfo column = table.c(index);
        Hzs<string, string> extraInfo = new Hzs<string, string>();
        extraInfo.d("other:values", column.GetExtraInfo("values") ?? "");
        extraInfo.d("other:crmdisplayname", column.GetExtraInfo("crmdisplayname") ?? "");
        extraInfo.d("other:datasourcedatatype", column.GetExtraInfo("datasourcedatatype") ?? "");
        extraInfo.d("other:extracombinekey", column.GetExtraInfo("extracombinekey") ?? "");
        extraInfo.d("other:extracombinetype", column.GetExtraInfo("extracombinetype") ?? "");
        // Key columns get the internal name 'Id' and also carry their source column name; other
        // columns carry only their own internal name.
        if (column.GetIsKey()) {
          extraInfo.d("other:internalcolumnname", "Id");
          extraInfo.d("other:sourcecolumnname", column.GetExtraInfo("sourcecolumnname") ?? "");
        } else {
          extraInfo.d("other:internalcolumnname", column.GetExtraInfo("internalcolumnname") ?? "");
        }

        // All other properties are passed through as read, so the copy differs from the source
        // column only in its extra info.
        columns.Add(new EvdeFen.Sql.ColumnInfo(column.GetOrdinal(), column.GetCatalogName(), column.GetSchemaName(), column.GetTableName(), column.GetTableAlias(), column.GetColumnName(), column.GetColumnAlias(), column.GetDataType(), column.GetBinaryDataType(), column.GetColumnSize(), column.GetPrecision(), column.GetScale(), column.GetIsDbGenerated(), column.GetIsOwnedByDB(), column.GetIsHidden(), column.GetIsNullable(), column.GetIsReadonly(), column.GetIsKey(), column.GetIsAutoIncrement(), column.GetDescription(), column.GetReference(), (System.Collections.Hashtable) extraInfo));
      }
    }

    /// <summary>
    /// Adds the table's columns whose 'SourceColumnName' appears in selected, in the order of
    /// selected. One source name can map to several column names, and each of them is emitted; a
    /// name with no match is skipped, and a name repeated in selected is emitted again. Example:
    /// selected [b, a] with columns X (source a), Y (source b), Z (source a) yields Y, X, Z.
    /// </summary>
    private static void AddSelectedColumns(MsC selected, bH table, HNz<EvdeFen.Sql.ColumnInfo> columns) {
      Hzs<string, MsC> namesBySource = new Hzs<string, MsC>();
      // First pass indexes the table's column names by source name, so the second pass needs no
      // scan per selected entry.
      for (int index = 0; index < table.U(); index++) {
        EvdeFen.Sql.ColumnInfo column = table.E(index);
        string sourceColumn = column.GetExtraInfo("SourceColumnName");
        if (namesBySource.ContainsKey((object) sourceColumn)) {
          MsC names = namesBySource.H(sourceColumn);
          names.Add((object) column.GetColumnName());
        } else {
          MsC names = new MsC();
          names.Add((object) column.GetColumnName());
          namesBySource.d(sourceColumn, names);
        }
      }

      for (int index = 0; index < selected.a(); index++) {
        string sourceColumn = (string) selected.L(index);
        if (!namesBySource.ContainsKey((object) sourceColumn)) {
          continue;
        }

        MsC names = namesBySource.H(sourceColumn);
        for (int nameIndex = 0; nameIndex < names.a(); nameIndex++) {
          string columnName = (string) names.L(nameIndex);
          EvdeFen.Sql.ColumnInfo column = table.w(columnName);
          Hzs<string, string> extraInfo = new Hzs<string, string>();
          extraInfo.d("other:values", column.GetExtraInfo("values") ?? "");
          extraInfo.d("other:crmdisplayname", column.GetExtraInfo("crmdisplayname") ?? "");
          extraInfo.d("other:datasourcedatatype", column.GetExtraInfo("datasourcedatatype") ?? "");
          extraInfo.d("other:extracombinekey", column.GetExtraInfo("extracombinekey") ?? "");
          extraInfo.d("other:extracombinetype", column.GetExtraInfo("extracombinetype") ?? "");
          // Mirrors the extra-info rewrite in AddColumns; a change to the copied keys has to be
          // made in both places to keep the table path and the selected-column paths consistent.
          if (column.GetIsKey()) {
            extraInfo.d("other:internalcolumnname", "Id");
            extraInfo.d("other:sourcecolumnname", column.GetExtraInfo("sourcecolumnname") ?? "");
          } else {
            extraInfo.d("other:internalcolumnname", column.GetExtraInfo("internalcolumnname") ?? "");
          }

          columns.Add(new EvdeFen.Sql.ColumnInfo(column.GetOrdinal(), column.GetCatalogName(), column.GetSchemaName(), column.GetTableName(), column.GetTableAlias(), column.GetColumnName(), column.GetColumnAlias(), column.GetDataType(), column.GetBinaryDataType(), column.GetColumnSize(), column.GetPrecision(), column.GetScale(), column.GetIsDbGenerated(), column.GetIsOwnedByDB(), column.GetIsHidden(), column.GetIsNullable(), column.GetIsReadonly(), column.GetIsKey(), column.GetIsAutoIncrement(), column.GetDescription(), column.GetReference(), (System.Collections.Hashtable) extraInfo));
        }
      }
    }

    /// <summary>
    /// Wraps the columns in a table description of type 'VIEW' that carries the description,
    /// attaches the fetch XML, passed through AC.OA, as the 'fetchxml' property, and has qe.t
    /// render the schema text with 'dynamicscrmadoExecuteSelect' passed along.
    /// </summary>
    private string BuildViewSchema(string tableName, string description, HNz<EvdeFen.Sql.ColumnInfo> columns, string fetchXml) {
      EvdeFen.Sql.TableInfo table = new EvdeFen.Sql.TableInfo((string) null, (string) null, tableName, "VIEW", (System.Type) null, description, false, (string[]) null);
      EvdeFen.Sql.ColumnInfo[] columnArray = columns.T();
      MwY properties = HNw.K();
      properties.bt("fetchxml", AC.OA(fetchXml));
      string schema = qe.t(table, columnArray, properties, "dynamicscrmadoExecuteSelect", (string[]) null, (string[]) null, (string) null, (string) null, false);
      return schema;
    }

    /// <summary>
    /// Builds a one-row select against SavedQuery filtered by name. The UseDisplayNames setting,
    /// false by default, switches to bracketed display-style column names; both forms request the
    /// same four fields in the same order. qe.x receives the parsed statement and parameters, and
    /// any failure is wrapped in DY.
    /// </summary>
    private EvdeFen.Sql.SqlSelectStatement QuerySavedQuery(string queryName) {
      EvdeFen.Sql.SqlParser parser = null;
      EvdeFen.Sql.SqlSelectStatement select = null;
      bool useDisplayNames = cgt.Jv("UseDisplayNames", false);
      string sql;
      if (useDisplayNames) {
        sql = "SELECT [Fetch XML], [Column Set XML], [Description], [Returned Type] FROM [SavedQuery] WHERE [Name] = @1 LIMIT 1";
        parser = EvdeFen.Sql.SqlParser.Parse(sql);
      } else {
        sql = "select [FetchXml], [ColumnSetXml], [Description], [ReturnedTypeCode] from [SavedQuery] where Name = @1 Limit 1";
        parser = EvdeFen.Sql.SqlParser.Parse(sql);
      }

      EvdeFen.Sql.QueryParameterCollection parameters = new EvdeFen.Sql.QueryParameterCollection();
      // The query name is bound as parameter @1 rather than spliced into the SQL text, so quotes
      // inside the name need no escaping.
      parameters.Add(new EvdeFen.Sql.QueryParameter("@1", 16, (object) queryName));
      try {
        qe.x(parser, parameters, (EvdeFen.Sql.SourceDataTimeFormats) null);
        select = (EvdeFen.Sql.SqlSelectStatement) parser.GetSelect();
      } catch (System.Exception ex) {
        throw new DY("CreateSchema", AC.Fr(ex), ex);
      }

      return select;
    }
  }

  /// <summary>
  /// Base for connection variants: stores organization and url, offers static helpers that derive
  /// the organization and base url, and requires each variant to supply operation objects, a type
  /// value, a flag and a url.
  /// </summary>
  internal abstract class MLj {
    /// <summary>
    /// Organization as given to the constructor; when AC.OJ holds for it, c falls back to the
    /// organization found in the url.
    /// </summary>
    protected internal string x;
    /// <summary>
    /// Url as given; rC passes it to both c and f.
    /// </summary>
    protected internal string H;

    protected internal MLj(string organization, string url) {
      this.x = organization;
      this.H = url;
    }

    protected internal static string f(string organization, string url) {
      string baseUrl = "";
      string scheme = "";
      // The single trailing slash is cut first, so the length passed is url.Length - 1.
      if (url.EndsWith("/")) {
        url = MCp.j(url, 0, url.Length - 1);
      }

      if (url.StartsWith("http://")) {
        scheme = "http://";
      } else if (url.StartsWith("https://")) {
        scheme = "https://";
      } else {
        throw IMv.H("CoreException", "The Url must begin with 'http://' or 'https://'.", new object[0]);
      }

      if (!AC.OJ(scheme)) {
        string rest = MCp.Y(url, scheme.Length);
        if (rest.IndexOf("/") != -1) {
          baseUrl = scheme + MCp.j(rest, 0, rest.IndexOf("/"));
        } else {
          baseUrl = scheme + rest;
        }
      }

      if (!AC.OJ(organization)) {
        if (!baseUrl.ToLower().EndsWith(organization.ToLower())) {
          baseUrl = baseUrl + "/" + organization;
        }
      }

      return baseUrl;
    }

    /// <summary>
    /// Returns the organization to use, taking the second slash-separated segment after the scheme
    /// as the url's organization. Without an explicit organization that segment is returned when
    /// present; with one, a non-empty segment that MCp.T does not match throws, and otherwise the
    /// explicit organization is returned. Example: h/org1/x yields org1 when no organization is
    /// passed.
    /// </summary>
    protected internal static string c(string url, string organization) {
      string path = "";
      if (url.ToLower().StartsWith("http://")) {
        path = MCp.Y(url, 7);
      } else if (url.ToLower().StartsWith("https://")) {
        path = MCp.Y(url, 8);
      }

      string[] parts = MCp.w(path, "/");
      string urlOrganization = "";
      if (parts.Length >= 2) {
        urlOrganization = parts[1];
      }

      if (AC.OJ(organization)) {
        if (!AC.OJ(urlOrganization)) {
          return urlOrganization;
        }
      } else {
        if (!(AC.OJ(urlOrganization) || MCp.T(organization, urlOrganization))) {
          object[] args = new object[1];
          args[0] = url;
          throw IMv.H("CoreException", "The specified organization name does not match the organization name in the URL {0}", args);
        }
      }

      return organization;
    }

    /// <summary>
    /// Each variant returns the operation object for a given request kind; the overrides shown
    /// build a new instance on every call.
    /// </summary>
    public abstract RY Ib();

    public abstract RY In();

    public abstract RY IG();

    public abstract RY IA();

    public abstract RY IC();

    public abstract RY It();

    public abstract RY Ik();

    public abstract RY II();

    public abstract RY Ir();

    public abstract RY Ie();

    public abstract RY IX();

    public abstract RY Ip();

    public abstract RY Iq();

    public abstract RY ID();

    public abstract RY Il();

    public abstract RY Iu();

    public abstract RY Iv();

    public abstract RY Im();

    public abstract RY Iz();

    public abstract RY rW();

    public abstract RY rJ();

    public abstract RY rs();

    public abstract RY rO();

    public abstract RY rF();

    public abstract RY ry();

    public abstract RY rh();

    public abstract RY rb();

    public abstract RY rn();

    public abstract RY rG();

    public abstract RY rA();

    public abstract string rC();

    public abstract MLv rt();

    public abstract RY rk();

    public abstract bool rI();

    /// <summary>
    /// Default validity check: settings must hold an expiry value under IHN.lh, and the text
    /// formatted from DC.B() must not sort after it. The two are compared as strings, which follows
    /// time order when the stored value uses the same fixed-width, year-first layout.
    /// </summary>
    public virtual bool bv(MwY settings, string name) {
      bool valid = true;
      string expires = settings.tq(IHN.lh);
      string now = DC.B().Jk("yyyy-MM-dd'T'HH:mm:ss") + "Z";
      // Equal strings still count as valid, since only a strictly greater current value fails.
      if (AC.OJ(expires) || now.CompareTo(expires) > 0) {
        valid = false;
      }

      return valid;
    }
  }

  /// <summary>
  /// Variant whose validity also needs a value under IHN.AP; it reports type 1, returns false from
  /// rI and null from rk.
  /// </summary>
  internal sealed class MLe : MLj {
    public MLe(string organization, string url) : base(organization, url) { }

    /// <summary>
    /// The base expiry check runs first and runs on every call; the token check is combined with it
    /// afterwards.
    /// </summary>
    public override bool bv(MwY settings, string name) {
      bool valid = true;
      string token = settings.tq(IHN.AP);
      if (AC.OJ(token)) {
        valid = false;
      }

      return base.bv(settings, name) && valid;
    }

    public override RY Ib() {
      RY operation = new IMo();
      return operation;
    }

    public override RY In() {
      RY operation = new IMC();
      return operation;
    }

    public override RY IG() {
      RY operation = new IMe();
      return operation;
    }

    /// <summary>
    /// IA and IC both produce IHL, so the two request kinds share one implementation in this
    /// variant.
    /// </summary>
    public override RY IA() {
      RY operation = new IHL();
      return operation;
    }

    public override RY IC() {
      RY operation = new IHL();
      return operation;
    }

    public override RY It() {
      RY operation = new ItF();
      return operation;
    }

    public override RY Ik() {
      RY operation = new IML();
      return operation;
    }

    public override RY II() {
      RY operation = new ItC();
      return operation;
    }

    public override RY Ir() {
      RY operation = new Itw();
      return operation;
    }

    public override RY Ie() {
      RY operation = new IHw();
      return operation;
    }

    public override RY IX() {
      RY operation = new IIb();
      return operation;
    }

    public override RY Ip() {
      RY operation = new IIj();
      return operation;
    }

    public override RY Iq() {
      RY operation = new Ipp();
      return operation;
    }

    public override RY ID() {
      RY operation = new IIN();
      return operation;
    }

    public override RY Il() {
      RY operation = new IpF();
      return operation;
    }

    public override RY Iu() {
      RY operation = new IIs();
      return operation;
    }

    public override RY Iv() {
      RY operation = new IID();
      return operation;
    }

    public override RY Im() {
      RY operation = new IDz();
      return operation;
    }

    public override RY Iz() {
      RY operation = new ItR();
      return operation;
    }

    public override RY rW() {
      RY operation = new IHC();
      return operation;
    }

    public override RY rJ() {
      RY operation = new IHo();
      return operation;
    }

    public override RY rs() {
      RY operation = new IMp();
      return operation;
    }

    public override RY rO() {
      RY operation = new IHH();
      return operation;
    }

    public override RY rF() {
      RY operation = new IMw();
      return operation;
    }

    public override RY ry() {
      RY operation = new IpM();
      return operation;
    }

    public override RY rh() {
      RY operation = new IHF();
      return operation;
    }

    public override RY rb() {
      RY operation = new IIg();
      return operation;
    }

    public override RY rn() {
      RY operation = new IIH();
      return operation;
    }

    public override RY rG() {
      RY operation = new ItL();
      return operation;
    }

    public override RY rA() {
      RY operation = new IMM();
      return operation;
    }

    public override MLv rt() {
      MLv type = (MLv) 1;
      return type;
    }

    public override RY rk() {
      RY operation = null;
      return operation;
    }

    public override bool rI() {
      bool value = false;
      return value;
    }

    public override string rC() {
      // Resolves the organization from H and x with c, then builds the base url from that and H; c
      // throws when x conflicts with the url's organization.
      string url = MLj.f(MLj.c(this.H, this.x), this.H);
      return url;
    }
  }

  /// <summary>
  /// Variant that requires three settings values, returns true from rI and supplies an operation
  /// for rk.
  /// </summary>
  internal sealed class MLR : MLj {
    public MLR(string organization, string url) : base(organization, url) { }

    /// <summary>
    /// Its own checks run first; because of &amp;&amp;, the base expiry check is skipped as soon as
    /// AC.OJ holds for any of the three values.
    /// </summary>
    public override bool bv(MwY settings, string name) {
      bool valid = true;
      string token = settings.tq(IHN.AP);
      string secondToken = settings.tq(IHN.AW);
      string thirdToken = settings.tq(IHN.AY);
      if (AC.OJ(token) || AC.OJ(secondToken) || AC.OJ(thirdToken)) {
        valid = false;
      }

      return valid && base.bv(settings, name);
    }

    public override RY Ib() {
      RY operation = new IMu();
      return operation;
    }

    public override RY In() {
      RY operation = new IMq();
      return operation;
    }

    public override RY IG() {
      RY operation = new IMR();
      return operation;
    }

    /// <summary>
    /// IA and IC both produce IHz here.
    /// </summary>
    public override RY IA() {
      RY operation = new IHz();
      return operation;
    }

    public override RY IC() {
      RY operation = new IHz();
      return operation;
    }

    public override RY It() {
      RY operation = new Itx();
      return operation;
    }

    public override RY Ik() {
      RY operation = new IMz();
      return operation;
    }

    public override RY II() {
      RY operation = new Itq();
      return operation;
    }

    public override RY Ir() {
      RY operation = new ItY();
      return operation;
    }

    public override RY Ie() {
      RY operation = new IHY();
      return operation;
    }

    public override RY IX() {
      RY operation = new IIo();
      return operation;
    }

    public override RY Ip() {
      RY operation = new IIe();
      return operation;
    }

    public override RY Iq() {
      RY operation = new IpA();
      return operation;
    }

    public override RY ID() {
      RY operation = new IIF();
      return operation;
    }

    public override RY Il() {
      RY operation = new Ipx();
      return operation;
    }

    public override RY Iu() {
      RY operation = new IIC();
      return operation;
    }

    public override RY Iv() {
      RY operation = new IIp();
      return operation;
    }

    public override RY Im() {
      RY operation = new Ipt();
      return operation;
    }

    public override RY Iz() {
      RY operation = new Itb();
      return operation;
    }

    public override RY rW() {
      RY operation = new IHq();
      return operation;
    }

    public override RY rJ() {
      RY operation = new IHu();
      return operation;
    }

    public override RY rk() {
      RY operation = new IMF();
      return operation;
    }

    public override RY rs() {
      RY operation = new IMA();
      return operation;
    }

    public override RY rO() {
      RY operation = new IHM();
      return operation;
    }

    public override RY rF() {
      RY operation = new IMY();
      return operation;
    }

    public override RY ry() {
      RY operation = new IpI();
      return operation;
    }

    public override RY rh() {
      RY operation = new IHx();
      return operation;
    }

    public override RY rb() {
      RY operation = new IIw();
      return operation;
    }

    public override RY rn() {
      RY operation = new IIM();
      return operation;
    }

    public override RY rG() {
      RY operation = new Itz();
      return operation;
    }

    public override RY rA() {
      RY operation = new IMI();
      return operation;
    }

    public override MLv rt() {
      MLv type = (MLv) 1;
      return type;
    }

    public override bool rI() {
      bool value = true;
      return value;
    }

    public override string rC() {
      string url = MLj.f(MLj.c(this.H, this.x), this.H);
      return url;
    }
  }

  /// <summary>
  /// Variant that reports type 2 and builds its url without any organization handling.
  /// </summary>
  internal sealed class MLb : MLj {
    public MLb(string organization, string url) : base(organization, url) { }

    public override bool bv(MwY settings, string name) {
      bool valid = true;
      string token = settings.tq(IHN.AP);
      if (AC.OJ(token)) {
        valid = false;
      }

      return base.bv(settings, name) && valid;
    }

    public override RY Ib() {
      RY operation = new IMK();
      return operation;
    }

    public override RY In() {
      RY operation = new IMj();
      return operation;
    }

    public override RY IG() {
      RY operation = new IMb();
      return operation;
    }

    /// <summary>
    /// IA and IC both produce IMt here.
    /// </summary>
    public override RY IA() {
      RY operation = new IMt();
      return operation;
    }

    public override RY IC() {
      RY operation = new IMt();
      return operation;
    }

    public override RY It() {
      RY operation = new Itg();
      return operation;
    }

    public override RY Ik() {
      RY operation = new IIt();
      return operation;
    }

    public override RY II() {
      RY operation = new Itj();
      return operation;
    }

    public override RY Ir() {
      RY operation = new Its();
      return operation;
    }

    public override RY Ie() {
      RY operation = new IHs();
      return operation;
    }

    public override RY IX() {
      RY operation = new IIu();
      return operation;
    }

    public override RY Ip() {
      RY operation = new IIR();
      return operation;
    }

    public override RY Iq() {
      RY operation = new IpN();
      return operation;
    }

    public override RY ID() {
      RY operation = new IIx();
      return operation;
    }

    public override RY Il() {
      RY operation = new Ipg();
      return operation;
    }

    public override RY Iu() {
      RY operation = new IIq();
      return operation;
    }

    public override RY Iv() {
      RY operation = new IIA();
      return operation;
    }

    public override RY Im() {
      RY operation = new IpH();
      return operation;
    }

    public override RY Iz() {
      RY operation = new Ito();
      return operation;
    }

    public override RY rW() {
      RY operation = new IHj();
      return operation;
    }

    public override RY rJ() {
      RY operation = new IHK();
      return operation;
    }

    public override RY rk() {
      RY operation = new IMx();
      return operation;
    }

    /// <summary>
    /// rs produces IMA, the same type MLR uses for it.
    /// </summary>
    public override RY rs() {
      RY operation = new IMA();
      return operation;
    }

    public override RY rO() {
      RY operation = new IHI();
      return operation;
    }

    public override RY rF() {
      RY operation = new IMs();
      return operation;
    }

    public override RY ry() {
      RY operation = new IpD();
      return operation;
    }

    public override RY rh() {
      RY operation = new IHg();
      return operation;
    }

    public override RY rb() {
      RY operation = new IIY();
      return operation;
    }

    public override RY rn() {
      RY operation = new III();
      return operation;
    }

    public override RY rG() {
      RY operation = new IHt();
      return operation;
    }

    public override RY rA() {
      RY operation = new IMD();
      return operation;
    }

    public override MLv rt() {
      MLv type = (MLv) 2;
      return type;
    }

    public override bool rI() {
      bool value = false;
      return value;
    }

    /// <summary>
    /// Passes null as the organization and never calls c, so x is not consulted and no organization
    /// conflict check takes place.
    /// </summary>
    public override string rC() {
      string url = MLj.f(null, this.H);
      return url;
    }
  }

  /// <summary>
  /// Receiver that keeps only the latest row passed to Fk; each call replaces t, so after a
  /// delivery of several rows t holds the last one.
  /// </summary>
  internal sealed class MLo : us {
    public MwY t;

    public MLo() {
    }

    public void Fk(MwY row) {
      this.t = row;
    }
  }

  /// <summary>
  /// Holds a name, a target and one or more values; the string overload wraps its single value in a
  /// one-element array so both constructors leave d as an array.
  /// </summary>
  internal class MLu {
    public readonly string V;

    public readonly string t;

    public readonly string[] d;

    public MLu(string name, string target, string[] values) {
      this.V = name;
      this.t = target;
      this.d = values;
    }

    public MLu(string name, string target, string value) {
      this.V = name;
      this.t = target;
      string[] values = new string[1];
      values[0] = value;
      this.d = values;
    }
  }
}
