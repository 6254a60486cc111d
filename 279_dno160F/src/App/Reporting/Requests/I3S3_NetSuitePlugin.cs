/*
 * Runs paged SuiteQL queries over HTTP and builds the table and column schema that those queries
 * are checked against. SuiteQLQueryExecutor plans and rewrites the SQL on the first call. On later
 * calls it replays the saved query text at a stored offset and queues the next page.
 * SuiteQLResponseHandler sends one JSON request, feeds the decoded body to PagingJsonParser and
 * turns service errors into connector exceptions. ColumnSchemaLoader and TableSchemaLoader merge
 * local "_internal.rsd" metadata with customfield, customlist and customrecordtype query results.
 * Paging everywhere steps by 1000 rows and stops when the response's hasMore is false or its count
 * is zero.
 */
using System;

using System.CodeDom;

using EvdeFen.Sql;
using EvdeFen.Sql.CoreProtocol;

namespace App.Reporting.Requests
{
  class SuiteQLQueryExecutor : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
  {
    /// <summary>
    /// Paths into the parsed JSON error body that hold the error detail and error code; each has a
    /// fallback path as its second entry.
    /// </summary>
    public static string[] ErrorDetailPaths = new string[] { "/json/o:errorDetails/[1]/detail", "/json/title" };
    public static string[] ErrorCodePaths = new string[] { "/json/o:errorDetails/[1]/o:errorCode", "/json/o:errorCode" };

    /// <summary>
    /// Rows already counted against the query LIMIT; on a later page it is seeded from the distance
    /// between the page's offset and the query OFFSET.
    /// </summary>
    private int rowCount = 0;
    /// <summary>
    /// The query LIMIT, where zero means no limit; HandleRecord stops emitting rows once rowCount
    /// reaches it.
    /// </summary>
    private int limit = 0;
    private OffsetExceptionState offsetException = null;

    public string GetLabel()
    {
      string label = "";

      return label;
    }

    /// <summary>
    /// The first call has no "rows@next" value, so it plans and rewrites the query and hands the
    /// first page to PageQueryPlanner. Each later call receives a next-page value made of query
    /// text, offset and flag, joined by "_evdefen_separator_". It sends that query at that offset
    /// and may queue one more page.
    /// </summary>
    public virtual void ExecuteQuery(IRequestContext context)
    {
      y(context);

      // The request is refused with an OAuth error when TextUtil.yn flags the oauthaccesstoken
      // property.
      if (TextUtil.yn(b.GetConnectionProperty("oauthaccesstoken")))
      {
        throw new ConnectorException("OAuth", "SuiteQL requires OAuth authentication.");
      }

      string nextPage = context.SO("rows@next");

      SessionStateStore stateStore = (SessionStateStore)context.Sr("statestore");

      int pageSize = b.fM(b.GetConnectionProperty(ConnectionKeys.cxn), 1000);

      // A page size outside 1 to 1000 is replaced by 1000.
      if (pageSize <= 0 || pageSize > 1000)
      {
        pageSize = 1000;
      }

      int startOffset = 0;

      if (!string.IsNullOrEmpty(nextPage))
      {
        // Part 1 of the next-page value is the row offset to resume from.
        startOffset = TextUtil.yH(TextUtil.Aw(nextPage, "_evdefen_separator_")[1]);
      }

      int queryOffset = 0;

      if (cuf.GetSelect() != null)
      {
        if (cuf.GetSelect().GetOffset() > 0)
        {
          if (startOffset == 0)
          {
            startOffset = cuf.GetSelect().GetOffset();
          }

          queryOffset = cuf.GetSelect().GetOffset();
        }
        if (cuf.GetSelect().GetLimit() > 0)
        {
          limit = cuf.GetSelect().GetLimit();
        }
      }

      // A nonzero OFFSET smaller than the page size shrinks the page. Example: OFFSET 250 with a
      // page size of 1000 gives pages of 250.
      if (queryOffset != 0 && queryOffset < pageSize)
      {
        pageSize = queryOffset;
      }

      // Example: OFFSET 250 with a next page at offset 500 sets rowCount to 250, the rows already
      // passed within the query's own window.
      if (startOffset > queryOffset)
      {
        rowCount = startOffset - queryOffset;
      }

      if (string.IsNullOrEmpty(nextPage))
      {

        CatalogInfo catalog = new CatalogInfo();

        // Label bypass applies only when the ConnectionKeys.SI check fails and the LabelBypass
        // check passes. Only then is the real catalog loaded; otherwise an empty CatalogInfo is
        // passed to the modifier.
        bool bypassLabels = !b.fp(ConnectionKeys.SI, true) && b.fp("LabelBypass", false);

        if (bypassLabels)
        {
          catalog = b.c(b.GetCatalogName(), b.GetSchemaName(), null);
        }

        ColumnInfoList columns = new ColumnInfoList();

        EvdeFen.Sql.SqlTable table = cuf.GetSelect().GetTable();

        // Walks the main table and then each joined table in turn, collecting columns for every
        // table name.
        while (table != null)
        {
          columns.m(AttributeFormatter.I(b, table.GetName()));

          if (table.HasJoin())
          {
            table = table.GetJoin().GetTable();
          }
          else
          {
            table = null;
          }
        }

        NameMap<string, string> properties = new NameMap<string, string>();

        properties.L(ConnectionKeys.SU, b.GetConnectionProperty(ConnectionKeys.SU));
        properties.L(ConnectionKeys.SE, b.GetConnectionProperty(ConnectionKeys.SE));
        properties.L(ConnectionKeys.Sx, b.GetConnectionProperty(ConnectionKeys.Sx));

        EvdeFen.Sql.SqlColumn wildcardColumn = PageQueryPlanner.P(cuf, columns, limit, startOffset);

        EvdeFen.Sql.SqlParser parser = ConnectionHelper.CU(cuf);

        // The wildcard column and the query parameters are set before Modify runs, so the rewrite
        // sees both.
        SuiteQlSqlModifier modifier = new SuiteQlSqlModifier(catalog, columns, bypassLabels, properties, cue);
        modifier.SetWildcardColumn(wildcardColumn);
        modifier.SetParameters((EvdeFen.Sql.QueryParameterCollection)context.Sr("parameters"));
        modifier.Modify(parser);

        PageQueryPlanner planner = new PageQueryPlanner(b, (IPageProvider)context.Sr("pageprovider"));
        planner.u(bypassLabels);
        planner.J(parser, new PageQueryPlanner.PageRowHandler(cue, A, b), wildcardColumn, limit, startOffset, pageSize);
      }
      else
      {
        // Part 0 is the saved query text, part 1 the offset and part 2 the flag that allows
        // queuing another page.
        string[] parts = TextUtil.Aw(nextPage, "_evdefen_separator_");

        string queryText = parts[0];

        string buffer = new RequestUrl("/json/q", queryText, FormatLookup<UrlFormat>.akf, false).ToString();

        ConnectionHelper.wT(A, b, buffer);

        A.kU("url", ConnectionHelper.wY(b.GetConnectionProperty(ConnectionKeys.D), pageSize, TextUtil.yH(parts[1])));

        SuiteQLResponseHandler handler = new SuiteQLResponseHandler();


        // Once an out-of-bounds offset has been recorded in the session state store, later pages
        // sharing that store skip the request.
        if (stateStore.dY("offsetExceptionItem") == null)
        {
          try
          {
            q(handler, context, A, this);
          }
          catch (ConnectorException e)
          {
            // Only this exact service message marks the offset as out of range. A 500 response is
            // rethrown as ServiceException unless it already is one, and any other error is
            // rethrown unchanged.
            if (TextUtil.sH(e).Contains("The specified query parameter 'offset' is out of bounds."))
            {
              offsetException = new OffsetExceptionState();
              stateStore.wN("offsetExceptionItem", offsetException);
            }
            else if (!(e is ServiceException) && TextUtil.sH(e).Contains("500 Internal Server Error."))
            {
              throw new ServiceException(e);
            }
            else
            {
              throw e;
            }
          }
        }

        if (TextUtil.yx(parts[2], true))
        {
          IPageProvider pageProvider = (IPageProvider)context.Sr("pageprovider");

          // A next page is queued only for a full page with more rows reported that is still
          // inside LIMIT plus OFFSET. Example: OFFSET 250, LIMIT 100 and a page of 250 give 500 <
          // 350, which is false, so nothing is queued.
          if (handler.HasMore() && handler.GetCount() == pageSize && (limit == 0 || startOffset + pageSize < limit + queryOffset))
          {
            // The next page resumes at the offset just past this one, the response offset plus its
            // row count.
            pageProvider.MT(ConnectionHelper.wl(queryText, handler.GetOffset() + handler.GetCount(), true));
          }
        }
      }
    }

    protected override void OnStart(IRequestContext context)
    {
    }

    /// <summary>
    /// Rows beyond the LIMIT are dropped silently, and rowCount counts only the rows that are
    /// emitted.
    /// </summary>
    public virtual void HandleRecord(IResultRow row)
    {
      if (limit == 0 || rowCount < limit)
      {
        cue.Sl().Ub(true);
        cue.Sl().Uk(row.UQ());
        cue.Sl().UQ(row.UJ());
        cue.UM();

        rowCount += 1;
      }
    }
  }

  /// <summary>
  /// Empty marker stored under "offsetExceptionItem" to record that the service rejected a page
  /// offset.
  /// </summary>
  sealed class OffsetExceptionState : ItemBase
  {
    public void Reset()
    {
    }
  }


  /// <summary>
  /// Handles a single request: SendRequest must run first, because it creates the parser that
  /// GetCount, GetOffset and HasMore read.
  /// </summary>
  class SuiteQLResponseHandler : ICustomerQueryRunner, IResponseListener, IResponseSink, ITextSink
  {
    private int statusCode = 0;
    /// <summary>
    /// Holds the first error seen, from a status report or from decoding the body; SendRequest
    /// throws it after the send returns.
    /// </summary>
    public Exception Error = null;
    private ResponseDecoder decoder = null;
    private PagingJsonParser parser = null;

    public string GetLabel()
    {
      string label = "";

      return label;
    }

    /// <summary>
    /// Posts the "postdata" body as JSON to the URL built from the context. Response bytes go
    /// through a UTF-8 ResponseDecoder back into OnCharData and on to PagingJsonParser.
    /// </summary>
    public void SendRequest(IRequestContext context)
    {
      HttpRequest request = new HttpRequest(context.SX());
      HttpSender sender = new HttpSender(request);
      sender.R((IResponseListener)this);

      sender.l(context.SO("postdata"));

      string url  = context.SO("");

      request.R(ConnectionHelper.wX(context, context.SX(), url));
      request.vm("application/json");
      request.D("NONE");

      parser = new PagingJsonParser(context);
      parser.j(true);

      parser.y(context.SO("repeatpath"));

      KeyIndex keyIndex = (KeyIndex)context.Sr("keyindex");

      if (keyIndex != null)
      {
        // When a key index has been gathered, it is handed to the parser.
        parser.g(keyIndex);
      }

      decoder = new ResponseDecoder("utf-8", this);

      try
      {
        sender.t(url);
      }
      catch(ConnectorException e)
      {
        // Record search errors become QueryException, and "Unknown identifier" gets a hint about
        // identifiers and role permissions. Every other connector error is rethrown.
        if (TextUtil.sH(e).Contains("Search error occurred: Record '"))
        {
          throw new QueryException(e.r());
        }
        else if (TextUtil.sH(e).Contains("Unknown identifier"))
        {
          throw new ConnectorException("BAD_REQUEST", TextUtil.sH(e) + " This error may be thrown either due to an invalid identifier, or because of incorrect permissions. If you are confident the query is correct, check your permissions for the role associated with this connection.");
        }
        throw e;
      }

      // Errors captured by the callbacks during the send surface here as an HttpException.
      if (Error != null)
      {
        throw new ConnectorException("HttpException", TextUtil.sH(Error), Error);
      }
    }

    public int GetCount()
    {
      return parser.TotalCount;
    }

    public int GetOffset()
    {
      return parser.Offset;
    }

    public bool HasMore()
    {
      return parser.HasMore;
    }

    public void OnResponseStart(int code, string message) { }

    public void OnErrorStatus(int code, string message)
    {
      // Only the first nonzero error code is kept; later ones and code 0 are ignored.
      if (Error == null && code != 0)
      {
        Error = new ConnectorException("" + code, message);
      }
    }

    public void OnNotice(int code, string message, string detail) { }

    public void OnFlags(string name, bool[] flags) { }

    public void OnSchemaField(string name, string type, string size, string scale, string precision, bool nullable) { }

    public void OnStatusCode(string version, int code, string reason)
    {
      statusCode = code;
    }

    public void OnDataChunk(int kind, long position, int length, byte[] data)
    {
      // Only kind 1 chunks are decoded, and none after an error. A decoder failure is stored in
      // Error instead of escaping the callback.
      if (kind == 1 && Error == null)
      {
        try
        {
          decoder.v(data, 0, data.Length);
        }
        catch (Exception e)
        {
          Error = e;
        }
      }
    }

    public void OnNamedValue(string name, int code, string value) { }

    public void OnProgress(int percent) { }

    public void OnMessage(int code, string message) { }

    public void OnHeader(string name, string value)
    {
      // The response Content-Type is passed to the parser; the match is case-sensitive.
      if (name.Equals("Content-Type"))
      {
        parser.MJ(value);
      }
    }

    public void OnBinaryPart(byte[] data, string name, string contentType, string fileName, bool[] flags) { }

    public void OnText(string text) { }

    public void OnRetry(int attempt) { }

    public void OnCharData(char[] buffer, int offset, int count)
    {
      // Bodies of 400 and 403 responses are not parsed as results.
      if (statusCode != 400 && statusCode != 403)
      {
        parser.r(buffer, offset, count);
      }
    }
  }

  class ColumnSchemaLoader : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo, ISchemaSink
  {
    /// <summary>
    /// Extra-info key under which a column's script id is stored when column names come from
    /// labels.
    /// </summary>
    public static string InternalIdKey = "other:internalid";

    private string tableName = null;
    private string recordTypeName = null;

    /// <summary>
    /// Set by FetchCustomFields, so that HandleField reads customization rows (label, fieldtype,
    /// appliesto..., storevalue) instead of customfield rows.
    /// </summary>
    private bool isCustomizationRequest = false;
    private bool useScriptIds = true;
    /// <summary>
    /// True only while LoadKeyIndex pages through the table; in that state HandleField captures the
    /// key index and emits no columns.
    /// </summary>
    private bool isLoadingKeys = false;
    private KeyIndex keyIndex = null;
    /// <summary>
    /// Lowercased column names already used, passed to ConnectionHelper.H when names are built from
    /// descriptions.
    /// </summary>
    private NameMap<string, string> columnNames = new NameMap<string, string>();
    /// <summary>
    /// Row budget for LoadKeyIndex, cut by 1000 per fetched page and capped at 100000.
    /// </summary>
    private int remaining;
    private int offset = 0;
    private RecordFetcher fetcher = null;
    private SuiteQLResponseHandler pageHandler = null;

    public string GetLabel()
    {
      string label = "";

      return label;
    }

    protected override void OnStart(IRequestContext context)
    {
    }

    /// <summary>
    /// Emits the columns for context "tablename". Local metadata columns come first, when a
    /// "_internal.rsd" definition exists. Custom fields follow, found by a customfield query or,
    /// for ENTITY and EVENT types, through FetchCustomFields.
    /// </summary>
    public void BuildColumnSchema(IRequestContext context)
    {
      y(context);

      string customFieldType = null;
      string recordType      = null;
      bool hasTokenSecret    = !TextUtil.yn(b.GetConnectionProperty("oauthaccesstokensecret"));
      bool includeCustomFields = b.fp(ConnectionKeys.cxk, true);

      if (!b.fp(ConnectionKeys.SI, true) && b.fp("LabelBypass", false))
      {
        useScriptIds = false;
      }

      try
      {
        MetadataClient metadata = new MetadataClient(b, null);

        Object definition = metadata.v(context.SO("tablename") + "_internal.rsd");

        if (definition != null)
        {
          LoadKeyIndex(context);
          ColumnList<IResultRow> rows = metadata.K(metadata.v(context.SO("tablename") + "_internal.rsd"));

          IItemCursor<IResultRow> cursor = rows.o();

          try
          {
            // In the metadata rows, the row that fails the "other:isinternal" check carries
            // table-level data: custom field type, record type and name. The other rows carry a
            // data type and become columns.
            while (cursor.MoveNext())
            {
              IResultRow row = cursor.get_Current();

              if (!TextUtil.yn(row.UM("other:isinternal")))
              {
                customFieldType = row.UM("other:customfieldtype");
                recordType = row.UM("other:recordtype");
                tableName = row.UM("info:name");

                // Three table names have a different record type name, which HandleField later
                // uses to build the "appliesto" column name.
                if (tableName.Equals("calendarevent"))
                {
                  recordTypeName = "event";
                }
                else if (tableName.Equals("supportcase"))
                {
                  recordTypeName = "case";
                }
                else if (tableName.Equals("searchcampaign"))
                {
                  recordTypeName = "campaign";
                }
                else
                {
                  recordTypeName = tableName;
                }
              }
              else
              {
                if (!TextUtil.yn(row.UM("info:datatype")))
                {
                  string columnName = row.UM("info:name");

                  // With a key index present, columns whose lowercased name is not in it are left
                  // out.
                  if (keyIndex != null && !keyIndex.ContainsKey(columnName.ToLower()))
                  {
                    continue;
                  }

                  if (b.fM(ConnectionKeys.SS, 1000) == 0 && TextUtil.yp(columnName, "amountlinked") && TextUtil.yp(tableName, "transactionLine"))
                  {
                    continue;
                  }

                  AddColumnFromMetadata(tableName, row.UM("info:name"), row.UM("info:description"), row.UM("other:internaltype"), row.UM("info:datatype"), row.UM("info:scale"), row.UM("info:precision"), row.UM("info:columnsize"), TextUtil.yx(row.UM("info:iskey"), false));
                }
              }
            }
          }
          finally
          {
            if (cursor != null)
            {
              ((IDisposable)cursor).Dispose();
            }
          }
        }
      }
      catch (Exception) { }

      string buffer = "";
      bool isCustomList = false;

      if (TextUtil.yn(customFieldType))
      {
        // Custom lists and records: custom fields are looked up by the table's internal id as
        // record type.
        EvdeFen.Sql.TableInfo tableInfo = AttributeFormatter.c((EvdeFen.Sql.IDataConnection)b, context.SO("tablename"), true);

        string scriptId = tableInfo.GetExtraInfo(TableSchemaLoader.ScriptIdKey);

        tableName = tableInfo.GetTableName();

        buffer = "{\"q\":" + TextUtil.Ao("SELECT fieldvaluetype, name, scriptid FROM customfield WHERE isstored='T' AND recordtype=" + tableInfo.GetExtraInfo(TableSchemaLoader.InternalIdKey)) + "}";

        // A custom list gets the fixed custom record columns and no customfield query.
        if (TextUtil.Ih(scriptId, "customlist", true))
        {
          AddCustomRecordColumns(tableName);
          isCustomList = true;
        }
        else
        {
          AddStandardColumns(tableName);
        }
      }
      else
      {
        if (!includeCustomFields)
        {
          return;
        }

        // ENTITY and EVENT fields come from the customization request, and only when the token
        // secret check passes; otherwise they are skipped.
        if ((customFieldType.Equals("ENTITY") || customFieldType.Equals("EVENT")) && hasTokenSecret)
        {
          FetchCustomFields(customFieldType);
          return;
        }

        if (customFieldType.Equals("ENTITY") || customFieldType.Equals("EVENT"))
        {
          return;
        }

        buffer = "{\"q\":" + TextUtil.Ao("SELECT fieldvaluetype, name, scriptid FROM customfield WHERE isstored='T' AND fieldtype='" + customFieldType + "'" + (TextUtil.yn(recordType) ? "" : " AND recordtype=" + recordType)) + "}";
      }

      // Pages through the customfield query 1000 rows at a time. HandleField reads the scriptid,
      // name and fieldvaluetype columns this query selects.
      if (!isCustomList)
      {
        ConnectionHelper.wT(A, b, buffer);
        int pageSize = 1000;
        int pageOffset = 0;

        bool hasMore = true;
        while (hasMore)
        {
          A.kU("url", ConnectionHelper.wY(b.GetConnectionProperty(ConnectionKeys.D), pageSize, pageOffset));

          SuiteQLResponseHandler handler = new SuiteQLResponseHandler();
          q(handler, context, A, this);

          if (handler.HasMore() && handler.GetCount() > 0)
          {
            pageOffset = pageOffset + 1000;
          }
          else
          {
            hasMore = false;
          }
        }
      }
    }

    /// <summary>
    /// Runs "SELECT * FROM" the table with isLoadingKeys set, so that HandleField keeps the first
    /// row's key index. The loop ends when FetchNextPage drives remaining to zero or below. It also
    /// ends when the error count from fetcher.I equals the ConnectionKeys.Sw value, which falls
    /// back to 4. Example: remaining 2500 allows three pages, since 2500, 1500 and 500 are all
    /// above zero. Any exception, wrapped or not, is swallowed by the outer catch, and
    /// isLoadingKeys is cleared afterward.
    /// </summary>
    private void LoadKeyIndex(IRequestContext context)
    {
      EvdeFen.Sql.IDataConnection connection = (EvdeFen.Sql.IDataConnection)context.Sr("connection");
      this.fetcher = new RecordFetcher(connection, (ISchemaSink)this);

      remaining = b.fM(ConnectionKeys.SS, 1000);

      pageHandler = new SuiteQLResponseHandler();

      if (remaining > 100000)
      {
        remaining = 100000;
      }

      string query = null;

      query = "{\"q\":" + TextUtil.Ao("SELECT * FROM " + context.SO("tablename")) + " }";

      ConnectionHelper.wT(A, b, query);

      int pageSize = 1000;

      try
      {
        A.kU("url", ConnectionHelper.wY(b.GetConnectionProperty(ConnectionKeys.D), 1000, 0));

        isLoadingKeys = true;
        while (remaining > 0)
        {
          A.kU("url", ConnectionHelper.wY(b.GetConnectionProperty(ConnectionKeys.D), pageSize, offset));

          // After the first page has yielded a key index, it is placed in the context as
          // "keyindex", where SendRequest passes it to the parser.
          if (keyIndex != null)
          {
            context.bY("keyindex", keyIndex);
          }

          try
          {
            fetcher.dT();

            ColumnList<ServiceException> errors = fetcher.I();

            if (errors.kT() == b.fM(ConnectionKeys.Sw, 4))
            {
              break;
            }
          }
          catch (ServiceException e)
          {
            throw new WrappedException(TextUtil.sH(e));
          }
          catch (Exception e)
          {
            throw new WrappedException(e);
          }
        }
      }
      catch (Exception) { }

      isLoadingKeys = false;
    }

    public void AddStandardColumns(string table)
    {
      AddColumn(table, "externalid", "The external id of the record.", "Integer Number", true, null);
      AddColumn(table, "id", "The id of the record.", "Integer Number", true, null);
      AddColumn(table, "name", "Name of the record.", "string", false, null);
      AddColumn(table, "created", "The created date.", "Date/Time", false, null);
      AddColumn(table, "lastmodified", "The last modified date.", "Date/Time", false, null);
      AddColumn(table, "isinactive", "Indicates if the record is inactive.", "Check Box", false, null);
      AddColumn(table, "owner", "The owner id of the record.", "Integer Number", false, null);
    }

    public void AddCustomRecordColumns(string table)
    {
      AddColumn(table, "externalid", "The external id of the record.", "Integer Number", true, null);
      AddColumn(table, "id", "The id of the record.", "Integer Number", true, null);
      AddColumn(table, "isinactive", "Indicates if the record is inactive.", "Check Box", false, null);
      AddColumn(table, "name", "Name of the record.", "string", false, null);
      AddColumn(table, "recordid", "The owner id of the record.", "Integer Number", false, null);
      AddColumn(table, "scriptid", "The script id of the record.", "string", false, null);
    }

    /// <summary>
    /// Field types in the list, in label or underscore form, never become columns. When column
    /// names come from labels, the name is replaced by ConnectionHelper.H applied to columnNames
    /// and the description, unless the scriptId check matches.
    /// </summary>
    public void AddColumn(string table, string name, string description, string fieldType, bool isKey, string scriptId)
    {
      if (TextUtil.yp("Document", fieldType)
        || TextUtil.yp("_document", fieldType)
        || TextUtil.yp("Help", fieldType)
        || TextUtil.yp("_help", fieldType)
        || TextUtil.yp("Image", fieldType)
        || TextUtil.yp("_image", fieldType)
        || TextUtil.yp("Inline HTML", fieldType)
        || TextUtil.yp("_inlineHTML", fieldType)
        || TextUtil.yp("Long Text", fieldType)
        || TextUtil.yp("_longText", fieldType)
        || TextUtil.yp("Password", fieldType)
        || TextUtil.yp("_password", fieldType)
        || TextUtil.yp("Rich Text", fieldType)
        || TextUtil.yp("_richText", fieldType)
        || TextUtil.yp("Time Of Day", fieldType)
        || TextUtil.yp("_timeOfDay", fieldType))
      {
        return;
      }

      if (!useScriptIds && TextUtil.yn(scriptId))
      {
        columnNames.L(name.ToLower(), "");
      }
      else if (!useScriptIds)
      {
        name = ConnectionHelper.H(columnNames, description);
      }

      string dataType = MapFieldType(fieldType);

      cue.ba("BaseCatalogName", b.GetCatalogName());
      cue.ba("BaseSchemaName", b.GetSchemaName());
      cue.ba("IsKey", isKey ? "true" : "false");
      cue.ba("TableName", table);
      cue.ba("ColumnName", name);

      if (!useScriptIds && !TextUtil.yn(scriptId))
      {
        cue.ba(ColumnSchemaLoader.InternalIdKey, scriptId);
      }

      cue.ba("Description", description);
      cue.ba("SystemDataType", dataType);

      // Example: a Currency field maps to decimal with precision 17 and scale 5, and Decimal
      // Number gets 20 and 9. The DefaultDecimalPrecision and DefaultDecimalScale properties then
      // override either value when set.
      if (TextUtil.yp("Currency", fieldType))
      {
        cue.ba("NumericPrecision", "17");
        cue.ba("NumericScale", "5");
      }
      else if (TextUtil.yp("Decimal Number", fieldType))
      {
        cue.ba("NumericPrecision", "20");
        cue.ba("NumericScale", "9");
      }

      if (TextUtil.yp(dataType, "decimal"))
      {
        if (!string.IsNullOrEmpty(b.GetConnectionProperty("DefaultDecimalPrecision")))
        {
          cue.ba("NumericPrecision", b.GetConnectionProperty("DefaultDecimalPrecision"));
        }

        if (!string.IsNullOrEmpty(b.GetConnectionProperty("DefaultDecimalScale")))
        {
          cue.ba("NumericScale", b.GetConnectionProperty("DefaultDecimalScale"));
        }
      }

      cue.UM();
    }
    /// <summary>
    /// Metadata precision and scale are used as given. The Decimal Number defaults of 20 and 9
    /// apply only when no column size is present, and they can still be overridden by the
    /// connection's default decimal properties.
    /// </summary>
    public void AddColumnFromMetadata(string table, string name, string description, string internalType, string dataType, string scale, string precision, string columnSize, bool isKey)
    {
      if (!useScriptIds)
      {
        columnNames.L(name.ToLower(), "");
      }

      cue.ba("BaseCatalogName", b.GetCatalogName());
      cue.ba("BaseSchemaName", b.GetSchemaName());
      cue.ba("IsKey", isKey ? "true" : "false");
      cue.ba("TableName", table);
      cue.ba("ColumnName", name);
      cue.ba("Description", description);
      cue.ba("SystemDataType", dataType);

      if (!string.IsNullOrEmpty(scale))
      {
        cue.ba("NumericScale", scale);

      }

      if (!string.IsNullOrEmpty(precision))
      {
        cue.ba("NumericPrecision", precision);
      }

      if (!string.IsNullOrEmpty(columnSize))
      {
        cue.ba("ColumnSize", columnSize);
      }
      else if (TextUtil.yp("Decimal Number", internalType))
      {
        cue.ba("NumericPrecision", "20");
        cue.ba("NumericScale", "9");
      }

      // For a datetime internal type, that type replaces the declared SystemDataType.
      if (TextUtil.yp("datetime", internalType))
      {
        cue.ba("SystemDataType", internalType);
      }

      if (TextUtil.yp(dataType, "decimal"))
      {
        if (!TextUtil.yn(b.GetConnectionProperty("DefaultDecimalPrecision")))
        {
          cue.ba("NumericPrecision", b.GetConnectionProperty("DefaultDecimalPrecision"));
        }

        if (!TextUtil.yn(b.GetConnectionProperty("DefaultDecimalScale")))
        {
          cue.ba("NumericScale", b.GetConnectionProperty("DefaultDecimalScale"));
        }
      }

      cue.UM();
    }

    /// <summary>
    /// Example: for a customization request with recordTypeName "event", a row is used only when
    /// its "appliestoevent" and "storevalue" values pass TextUtil.yx. The lowercased scriptid
    /// becomes the column name.
    /// </summary>
    public void HandleField(IResultRow row)
    {
      if (isLoadingKeys)
      {
        if (keyIndex == null)
        {
          keyIndex = (KeyIndex)row.UQ();
        }

        return;
      }

      if (!isCustomizationRequest)
      {
        AddColumn(tableName, row.UM("scriptid").ToLower(), row.UM("name"), row.UM("fieldvaluetype"), false, row.UM("scriptid"));
      }
      else
      {
        if (TextUtil.yx(row.UM("appliesto" + recordTypeName), false))
        {
          if (TextUtil.yx(row.UM("storevalue"), false))
          {
            AddColumn(tableName, row.UM("scriptid").ToLower(), row.UM("label"), row.UM("fieldtype"), false, row.UM("scriptid"));
          }
        }
      }
    }

    /// <summary>
    /// Maps a field type, in label or underscore form, to a system type; any other type, or none,
    /// stays "string".
    /// </summary>
    public string MapFieldType(string fieldType)
    {
      string dataType = "string";

      if (TextUtil.yp(fieldType, "Check Box") || TextUtil.yp(fieldType, "_checkBox"))
      {
        dataType = "boolean";
      }
      else if (TextUtil.yp(fieldType, "Currency") || TextUtil.yp(fieldType, "_currency") || TextUtil.yp(fieldType, "Decimal Number") || TextUtil.yp(fieldType, "_decimalNumber"))
      {
        dataType = "decimal";
      }
      else if (TextUtil.yp(fieldType, "Date") || TextUtil.yp(fieldType, "_date"))
      {
        dataType = "date";
      }
      else if (TextUtil.yp(fieldType, "Integer Number") || TextUtil.yp(fieldType, "_integerNumber") || TextUtil.yp(fieldType, "List/Record") || TextUtil.yp(fieldType, "_listRecord"))
      {
        dataType = "long";
      }
      else if (TextUtil.yp(fieldType, "Percent") || TextUtil.yp(fieldType, "_percent"))
      {
        dataType = "double";
      }
      else if (TextUtil.yp(fieldType, "Date/Time") || TextUtil.yp(fieldType, "_datetime"))
      {
        dataType = "datetime";
      }

      return dataType;
    }

    /// <summary>
    /// Maps ENTITY to entityCustomField and everything else to crmCustomField. The account property
    /// is turned into a host name by lowercasing it and replacing underscores with hyphens, so
    /// "ABC_SB1" becomes "abc-sb1". The request then runs through CustomFieldRequest.
    /// </summary>
    public void FetchCustomFields(string customizationType)
    {
      if (customizationType.Equals("ENTITY"))
      {
        customizationType = "entityCustomField";
      }
      else
      {
        customizationType = "crmCustomField";
      }

      string account = this.b.GetConnectionProperty(ConnectionKeys.D);

      if (!string.IsNullOrEmpty(account))
      {
        account = account.ToLower().Replace('_', '-');
      }

      this.isCustomizationRequest = true;

      A.kU("customizationtype", customizationType);
      A.kU("includeinactives", "false");
      A.kU("webservicesurl", "https://" + account + ".suitetalk.api.netsuite.com");

      q(new CustomFieldRequest(), this.cue, this.A, this);
    }
    /// <summary>
    /// Fetches one key-loading page at the current offset. A nonempty page with more rows steps
    /// offset forward by 1000 and remaining down by 1000; anything else sets remaining to zero.
    /// </summary>
    public void FetchNextPage()
    {
      q(pageHandler, this.cue, this.A, this);

      if (pageHandler.HasMore() && pageHandler.GetCount() > 0)
      {
        offset += 1000;
        remaining -= 1000;
      }
      else
      {
        remaining = 0;
      }
    }

    public ColumnList<IResultRow> GetRecordCursor()
    {
      ColumnList<IResultRow> cursor = null;

      return cursor;
    }
  }

  /// <summary>
  /// Lists tables: one view per local "_internal.rsd" definition, plus active custom lists and
  /// custom record types queried from the service.
  /// </summary>
  class TableSchemaLoader : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
  {
    public static string ScriptIdKey = "other:scriptid";
    public static string InternalIdKey = "other:internalid";

    /// <summary>
    /// Cleared by the ConnectionKeys.SI and LabelBypass test; then HandleTableRecord names tables
    /// through ConnectionHelper.H instead of by script id.
    /// </summary>
    bool useScriptIds = true;
    /// <summary>
    /// Names already produced, shared with WriteTable so that ConnectionHelper.H can see earlier
    /// names.
    /// </summary>
    NameMap<string, string> tableNames = new NameMap<string, string>();

    public string GetLabel()
    {
      string label = "";

      return label;
    }

    protected override void OnStart(IRequestContext context)
    {
    }

    public void LoadTableSchemas(IRequestContext context)
    {
      y(context);

      // Stops at once when the context row passes IsTableType.
      if (IsTableType(context.SX()))
        return;

      if (!b.fp(ConnectionKeys.SI, true) && b.fp("LabelBypass", false))
      {
        useScriptIds = false;
      }

      string[] timeCheckColumns = TextUtil.Aw(TextUtil.yQ(ConfigHelper.H.GetConfigAsString(EvdeFen.Sql.DbOptions.ReplicationTimeCheckColumns, "")), ",");

      MetadataClient metadata = new MetadataClient(b, null);

      try
      {
        ColumnList<IResultRow> files = metadata.s();

        bool hasTimeCheckColumn = false;

        // With hidesynctables on, a definition is listed only if one of its column names,
        // lowercased, is in the replication time-check column list.
        bool hideSyncTables = b.fp("hidesynctables", false);

        IItemCursor<IResultRow> fileCursor = files.o();

        try
        {
          while (fileCursor.MoveNext())
          {
            IResultRow file = fileCursor.get_Current();

            string fileName = file.UM("rsb:filename").ToLower();

            if (fileName.EndsWith("_internal.rsd"))
            {
              if (hideSyncTables)
              {
                ColumnList<IResultRow> columns = metadata.K(metadata.v(fileName));

                IItemCursor<IResultRow> columnCursor = columns.o();

                try
                {
                  while (columnCursor.MoveNext())
                  {
                    IResultRow column = columnCursor.get_Current();

                    if (!TextUtil.yn(column.UM("info:name")) && TextUtil.yl(timeCheckColumns, column.UM("info:name").ToLower()))
                    {
                      hasTimeCheckColumn = true;
                      break;
                    }
                  }
                }
                finally
                {
                  if (columnCursor != null)
                  {
                    ((IDisposable)columnCursor).Dispose();
                  }
                }
              }

              // The display name is the first nonblank "info:name" in the definition; if there is
              // none, the file name is used.
              ColumnList<IResultRow> definitions = metadata.K(metadata.v(fileName));

              string displayName = null;

              IItemCursor<IResultRow> nameCursor = definitions.o();

              try
              {
                while (nameCursor.MoveNext())
                {
                  IResultRow definition = nameCursor.get_Current();

                  if (!TextUtil.yn(definition.UM("info:name")))
                  {
                    displayName = definition.UM("info:name");
                    break;
                  }
                }
              }
              finally
              {
                if (nameCursor != null)
                {
                  ((IDisposable)nameCursor).Dispose();
                }
              }

              // Strips the 13-character "_internal.rsd" suffix, so "account_internal.rsd" becomes
              // "account".
              fileName = fileName.Remove(fileName.Length - 13);

              displayName = displayName != null ? displayName : fileName;

              if (hasTimeCheckColumn || !hideSyncTables)
              {
                WriteTable(b, cue, false, displayName, "The " + displayName + " table.", null, null, tableNames);
                hasTimeCheckColumn = false;
              }
            }

            // Every file name is recorded, trimmed only for "_internal.rsd" files, including files
            // that were hidden or are not definitions.
            tableNames.L(fileName, "");
          }
        }
        finally
        {
          if (fileCursor != null)
          {
            ((IDisposable)fileCursor).Dispose();
          }
        }
      }
      catch (Exception) { }

      // QUERY TABLES

      string query = "";

      // Custom lists are queried only when ConnectionKeys.B is on, with false as its fallback;
      // custom record types are queried unless ConnectionKeys.cxl is off.
      if (b.fp(ConnectionKeys.B, false))
      {
        query = "{\"q\":" + TextUtil.Ao("SELECT internalid, name, description, scriptid FROM customlist WHERE isinactive = 'F' ORDER BY name ASC") + "}";
        RunPagedQuery(context, query);
      }

      if (b.fp(ConnectionKeys.cxl, true))
      {
        query = "{\"q\":" + TextUtil.Ao("SELECT internalid, name, description, scriptid FROM customrecordtype WHERE isinactive = 'F' ORDER BY name ASC") + "}";
        RunPagedQuery(context, query);
      }
    }

    /// <summary>
    /// Pages through the query 1000 rows at a time until a page reports no more rows or returns
    /// none; each row reaches HandleTableRecord.
    /// </summary>
    private void RunPagedQuery(IRequestContext context, string query)
    {
      ConnectionHelper.wT(A, b, query);
      int pageSize = 1000;
      int pageOffset = 0;

      bool hasMore = true;
      while (hasMore)
      {
        A.kU("url", ConnectionHelper.wY(b.GetConnectionProperty(ConnectionKeys.D), pageSize, pageOffset));

        SuiteQLResponseHandler handler = new SuiteQLResponseHandler();
        q(handler, context, A, this);

        if (handler.HasMore() && handler.GetCount() > 0)
        {
          pageOffset = pageOffset + 1000;
        }
        else
        {
          hasMore = false;
        }
      }
    }

    public static bool IsTableType(IResultRow row)
    {
      bool isTable;

      // A row counts as a table only when both the Uf check on "tabletype" gives 1 and its value
      // matches "TABLE".
      if (row.Uf("tabletype") == 1 && TextUtil.yp("TABLE", row.UM("tabletype")))
      {
        isTable = true;
      }
      else
      {
        isTable = false;
      }

      return isTable;
    }

    public void HandleTableRecord(IResultRow row)
    {
      WriteTable(b, cue, useScriptIds, row.UM("name"), row.UM("description"), row.UM("scriptid"), row.UM("internalid"), tableNames);
    }

    /// <summary>
    /// Every entry is written as a VIEW. The table name is the script id when useScriptId is set;
    /// otherwise it comes from ConnectionHelper.H applied to the names seen so far. The script id
    /// extra info is written only when the scriptId check fails.
    /// </summary>
    private static void WriteTable(EvdeFen.Sql.IDataConnection connection, IRequestContext writer, bool useScriptId, string name, string description, string scriptId, string internalId, NameMap<string, string> names)
    {
      writer.ba("BaseCatalogName", connection.GetCatalogName());
      writer.ba("BaseSchemaName", connection.GetSchemaName());

      if (useScriptId)
      {
        writer.ba("TableName", scriptId);
      }
      else
      {
        writer.ba("TableName", ConnectionHelper.H(names, name));
      }

      if (!TextUtil.yn(scriptId))
      {
        writer.ba(TableSchemaLoader.ScriptIdKey, scriptId);
      }

      writer.ba("TableType", "VIEW");
      writer.ba("Description", description);
      writer.ba(TableSchemaLoader.InternalIdKey, internalId);

      writer.UM();
    }
  }


  /// <summary>
  /// Reads the paging fields (count, offset, totalResults, hasMore, links) of a query response
  /// while base parsing continues.
  /// </summary>
  class PagingJsonParser : JsonParserBase
  {
    public int TotalCount = 0;
    public int Offset = 0;
    public int TotalResults = 0;
    public string NextPageUrl = null;
    public bool HasMore = false;
    /// <summary>
    /// Set by a "last" link rel, so that the next links href is taken as NextPageUrl.
    /// </summary>
    private bool lastLinkPending = false;

    public PagingJsonParser(IRequestContext context)
      : base(context)
    {
    }

    /// <summary>
    /// Each value is matched on its current JSON path. A conversion failure leaves the field
    /// unchanged, and the value is still passed to the base parser.
    /// </summary>
    public override void ParseValue(string value)
    {
      string path = ale.ToString();

      try
      {
        string rel;

        if (path.Equals("/json/count"))
        {
          TotalCount = TextUtil.yj(value, TotalCount);
        }
        else if (path.Equals("/json/offset"))
        {
          Offset = TextUtil.yj(value, Offset);
        }
        else if (path.Equals("/json/totalResults"))
        {
          TotalResults = TextUtil.yj(value, TotalResults);
        }
        else if (path.Equals("/json/hasMore"))
        {
          HasMore = TextUtil.yx(value, HasMore);
        }
        else if (path.Equals("/json/links/rel"))
        {
          rel = "";
          rel = TextUtil.yk(value, rel);
          // The comparison text includes the quote characters. Only the href right after a
          // matching rel is kept, and the flag is then cleared.
          if (TextUtil.yp(rel, "\"last\""))
          {
            lastLinkPending = true;
          }
        }
        else if (path.Equals("/json/links/href") && lastLinkPending)
        {
          NextPageUrl = TextUtil.yk(value, NextPageUrl);

          lastLinkPending = false;
        }
      }
      catch (Exception) { }

      base.ParseValue(value);
    }
  }
}
