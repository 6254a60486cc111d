/*
 * Turns parsed SQL statements into property sets for a remote service and registers the operation
 * types that do it. Each operation's h method starts with G(context), fills the shared bgv
 * collection with keys such as "query", "new:<column>" or "objectname", and then either hands bgv
 * to the context or runs a request through yv, passing itself as the callback. Results come back
 * one item at a time through nj, which collects them in bgu or writes them back to the context.
 * SalesforceOps holds the static table that maps operation names to these classes, along with the
 * option settings.
 */
using System; 
using System.Data.Common;
using System.Text.RegularExpressions;
  
namespace rfo160R {
  /// <summary>
  /// Builds a SELECT text from the parsed statement and passes it, with the paging and alias
  /// settings, to context.nl.
  /// </summary>
  internal class SelectOp : Dgc, DS, Pe {
    /// <summary>
    /// Set at the start of h and used by nj for each returned item, so h must run before any item
    /// arrives.
    /// </summary>
    private DDX dataContext;
    /// <summary>
    /// Returns an empty string, unlike UpdateOp and the upload operations, which return an rsb:info
    /// block.
    /// </summary>
    public string j() {
      string metadata = "";
      return metadata;
    }
    public void h(DDX context) {
      this.dataContext = context;
      G(context);
      Yl functionResolver = (Yl)((Bg)bgx).GetFunctionResolver();
      string sQuery = R.R(functionResolver, bgw.GetStatement());
      string soql = context.by("SOQL");
      string tableName = bgw.GetStatement().GetTableName();

      // The two inner-join flags are read only for joins and otherwise keep their default of
      // false.
      isJoin = N();
      if (isJoin) {
        isP2cInnerJoin = R.a();
        isC2pInnerJoin = R.J();
      }

      // The value from R.R is used only for this "*" test. A join with "*" is rejected. Otherwise
      // every column from o(tableName) is listed, joined with ", ", so columns Id and Name give
      // "Id, Name".
      if (sQuery.Equals("*")) {
        if (isJoin) {
          throw new iB("salesforceadops.select:invalid_join", "Invalid join query: You must explicitly specify the columns for a join query.");
        }
        //Special: expand the columns explicitly when all columns are requested.
        sQuery = "";
        EvdeFen.Sql.ColumnInfo[] columns = o(tableName);
        foreach (EvdeFen.Sql.ColumnInfo col in columns) {
          String colName = col.GetColumnName();
          if (sQuery.Length > 0) {
            sQuery += ", ";
          }
          sQuery += colName;
        }
      } 
      else {
        // When the columns are listed explicitly, the select list comes from R.Y() and the R.R
        // value is dropped.
        sQuery = R.Y();
      }

      // Fetched once for both branches. It is logged here and sent as "aliasmapping" only when the
      // iu.Up check on it is false.
      String aliasMap_ = R.s();

      if (isJoin) {
        // IsJoin is stored as a lowercase literal, while the "" + bool concatenations below use C#
        // bool formatting and give "True" or "False".
        bgv.gd("IsJoin", "true");
        bgv.gd("IsP2cInnerJoin", "" + isP2cInnerJoin);
        bgv.gd("IsC2pInnerJoin", "" + isC2pInnerJoin); 

        String joinTables = R.x();
        bgv.gd("JoinTables", joinTables);
        ((Bg)bgx).I("Parsing State: JoinRelations='" + joinTables + "'" +
                                "AliasMap='" + aliasMap_ + "'" +
                                "IsP2cInnerJoin='" + isP2cInnerJoin + "'" +
                                "IsC2pInnerJoin='" + isC2pInnerJoin + "'", 4);
      }
      else {
        ((Bg)bgx).I("Parsing State: AliasMap='" + aliasMap_ + "'", 4);
        bgv.gd("IsJoin", "false");
      }

      String basicQuery = "SELECT " + sQuery + " FROM " + tableName;

      // With no SOQL value, clauses are added in a fixed order (WHERE, GROUP BY, HAVING, ORDER BY,
      // LIMIT, OFFSET), and any clause that is null or empty is skipped. For example, where "Name
      // = 'a'" and limit "10" give "SELECT Id, Name FROM Account WHERE Name = 'a' LIMIT 10".
      if (soql == null || soql.Equals(""))
      {
        String _where = R.H();
        String _order = R.k();
        String _group = R.C();
        String _having = R.B();
        String _limit = o();
        String _offset = z();  
        
        if (_where != null && !_where.Equals("")) {
          basicQuery = basicQuery + " WHERE " + _where;
        }
        if (_group != null && !_group.Equals("")) {
          basicQuery = basicQuery + " GROUP BY " + _group;
        }
        if (_having != null && !_having.Equals("")) {
          basicQuery = basicQuery + " HAVING " + _having;
        }
        if (_order != null && !_order.Equals("")) {
          basicQuery = basicQuery + " ORDER BY " + _order;
        }
        if (_limit != null && !_limit.Equals("")) {
          basicQuery = basicQuery + " LIMIT " + _limit;
        }
        // Offset is tested through iu.f, with 0 as the second argument, instead of by emptiness.
        // When iu.f yields 0, no OFFSET clause is added.
        if (iu.f(_offset, 0) != 0) {
          basicQuery = basicQuery + " OFFSET " + _offset;
        }
      }
      else
      {
        // A SOQL value replaces all the clause building: its raw text follows the FROM table
        // unchanged.
        basicQuery = basicQuery + " " + soql;
      }

      // The batch size is fixed at 2000 for every query built here.
      bgv.gd("batchsize", "2000");
      bgv.gd("query", basicQuery);
      if (!iu.Up(aliasMap_)) {
        bgv.gd("aliasmapping", aliasMap_);
      }

      String objectname = "salesforceQuery";
      // A "rows@next" value on the context continues an earlier result. It is passed as
      // "querylocator" and switches the call from salesforceQuery to salesforceQueryMore.
      if (context.by("rows@next") != null) {
        bgv.gd("querylocator", context.by("rows@next"));
        objectname = "salesforceQueryMore";
      }
      context.nl(V(objectname), bgv);
	  }
    /// <summary>
    /// Calls bg on the context saved in h once for each returned item.
    /// </summary>
    public void nj(Diu item) {
      this.dataContext.bg();
    }
    private bool isJoin { get; set; } = false;
    private bool isP2cInnerJoin { get; set; } = false;
    private bool isC2pInnerJoin { get; set; } = false;
  }
  /// <summary>
  /// Clears any earlier results and runs a Dwe request over bgv, with itself as the callback. Its
  /// nj ignores every item.
  /// </summary>
  internal class TestConnectionOp : Dgc, DS, Pe {
    public void h(DDX context) {
      G(context);

      bgu.Clear();
      ((DDa)(context)).yv(new Dwe(), bgv, this);
    }
    public string j() {
      String osXML = "";
      return osXML;
    }
    public void nj(Diu item) {
    }
  }
  /// <summary>
  /// Sends changed column values for one row. Depending on the "usebulkapi" setting and the helper
  /// results, it may instead end in a delete path.
  /// </summary>
  internal class UpdateOp : Dgc, DS, Pe {
    public void h(DDX context) {
      G(context);

      bgv.gd("objectname", bgw.GetStatement().GetTableName());
      bool isDelete = false;
      bool isDoDelete = false;

      // The "usebulkapi" property, defaulting to false, chooses between e(this) and
      // N("salesforceUpdateRow", this). A true result from either one skips the row-by-row update
      // below.
      bool isBatched = iu.H(bgx.GetConnectionProperty("usebulkapi"), false);
      if(isBatched) {
        isDelete = this.e(this);
      }
      else {
        isDoDelete = this.N("salesforceUpdateRow", this);
      }

      String tableName = bgw.GetStatement().GetTableName();
      if (!isDelete && !isDoDelete) {
        Diu EopInput = context.bn();
        Dgw.J(context, EopInput);
        EopInput.gd("query:table", tableName);
        EopInput.gd("connectionobject", bgx.GetConnectionProperty("connectionobject"));

        // The SQL is lowered here so the whole-word column search below can compare it against the
        // lowered column names.
        string sql = this.R.B(bgw.GetStatement());
        // Column names and the SQL are both lowered so the name match below works regardless
        // of case.
        sql = sql.ToLower();
        EvdeFen.Sql.ColumnInfo[] columns = o(tableName);
        foreach (EvdeFen.Sql.ColumnInfo columnInfo in columns) {
          // Columns marked IsPseudoColumn (default false) or read-only are never sent.
          if(iu.H(columnInfo.GetExtraInfo("IsPseudoColumn"), false) || columnInfo.GetIsReadonly()) {
            continue;            
          }

          String columnName = columnInfo.GetColumnName().ToLower();         
          // A column with a value in y is sent as "new:<name>". A column without a value that
          // still appears in the SQL as a whole word is sent as empty with "null:<name>" set to
          // "true". The lookarounds exclude word characters and hyphens, so "name" matches in
          // "name = null" but not in "firstname" or "name-x".
          if (y.by(columnName) != null) {
            string value = o(columnInfo, y.by(columnName));
            bgv.gd("new:" + columnName, value);
          } else if (Regex.IsMatch(sql, "(?<![\\w-])" + Regex.Escape(columnName) + "(?![\\w-])")) {
            //if we do have the columnName but we don't have a bind parameter, then it must have been set to null
            bgv.gd("new:" + columnName, "");
            bgv.gd("null:" + columnName, "true");
          }
        }

        // s() runs after the column values are collected and before the id and connectionobject
        // keys are set.
        s();

        bgv.gd("id", y.by("id"));

        bgv.gd("connectionobject", C);
        
        ((DDa)(context)).yv(new Dnf(), bgv, this);
      }
      // When isDoDelete is false, ReadUpdateResult runs. That covers the batched path and the case
      // where isDelete is true, as well as the normal update.
      if (isDoDelete) {
        N(bgu);
      }
      else {
        ReadUpdateResult(bgu);
      }
    }
    public string j() {
      DHJ sb = new DHJ();
      sb.wt("<rsb:info                     desc='Updates an entity or set of entities on a given table.'>");
      sb.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      sb.wt("<output name='id'             desc='Id of the updated entity.' />");
      sb.wt("<output name='*'              desc='Entities may be returned with additional values.' />");
      sb.wt("</rsb:info>");
      String Metadata = sb.ToString();
      return Metadata;
    }
	  /// <summary>
	  /// Each returned item's N() value is appended to bgu, and ReadUpdateResult reads from that
	  /// list.
	  /// </summary>
	  public void nj(Diu item) {
      Dfl oTTInputParams = ((DiT)item).N();
      bgu.Add(oTTInputParams);
	  }
    /// <summary>
    /// Reads only the first collected result and copies its id and sf:success into y, under "id"
    /// and "successs" as spelled, followed by a single bg call. An empty result list writes
    /// nothing.
    /// </summary>
    private void ReadUpdateResult(DBu TTOutput) {
      if (TTOutput.L() > 0) {
        Dfl TTParams = (Dfl)TTOutput.e(0);
        y.nA("id", TTParams.i("id"));
        y.nA("successs", TTParams.i("sf:success"));
        y.bg();
      }
    }
  }
  internal class UploadAttachmentOp : Dgc, DS, Pe {
    /// <summary>
    /// isBatch chooses how nj handles items, isFirst makes sure the batch request is sent only
    /// once, and ids collects each returned id followed by a comma.
    /// </summary>
    private bool isBatch = false;
    private bool isFirst = false;
    private String ids = "";
    public void h(DDX context) {
      G(context);
      //Check if we can batch this request:
      if (context.bj("objectid") > 1 || context.bj("folderpath") > 0 || context.bj("fullpath") > 1) {
        isBatch = true;

        ((DDa)(context)).yv(new Dgo(), context.bj(), this);
        if (!iu.Up(ids)) {
          String[] idSet = iu.Rx(ids, ",");
          foreach (String id in idSet) {
            context.nA("id", id);
            context.bg();
          }
        }
      }
      else {
        String base64Data;
        String fileName;

        //Linear INSERT operation:
        if (!iu.Up(context.by("base64data")) && !iu.Up(context.by("filename"))) {
          base64Data = context.by("base64data");
          fileName = context.by("filename");
        }
        else {
          if (iu.Up(context.by("fullpath"))) {
            throw new ie("You must specify either the Base64Data and the FileName or the FullPath to the file.");
          }

          //Does the file exist?
          String fileLocation = context.by("fullpath");
          DBQ fileHelper = new DBQ(fileLocation);
          
          if (!fileHelper.s()) {
            throw new ie("Could not locate the file specified in the FullPath.");
          }

          if (iu.Up(context.by("filename"))) {
            // The start index is one past the last backslash, so "C:\docs\a.pdf" starts at
            // "a.pdf". With no backslash, LastIndexOf gives -1 and the start is 0.
            fileName = DHR.k(fileLocation, fileLocation.LastIndexOf('\\') + 1, fileLocation.Length);
          }
          else {
            fileName = context.by("filename");
          }
          byte[] blob = iu.a(context, fileLocation);
          base64Data = iu.Ug(blob);
        }
        String contentType = Dgo.k(fileName);

        //Is this a part of a batch operation?
        if (!iu.Up(context.by("isBatchUpload")) && iu.RR(context.by("isBatchUpload"), "true")) {
          context.nA("objectid", context.by("objectid"));
          context.nA("filename", fileName);
          context.nA("body", base64Data);
          context.nA("contenttype", contentType);
          context.bg();
        }
        else {
          //Pass the request thru -- Since we just need to perform a simple add:
          bgv.gd("objectname", "Attachment");
          bgv.gd("new:parentid", context.by("objectid"));
          bgv.gd("datatype:parentid", "String");

          bgv.gd("new:name", fileName);
          bgv.gd("datatype:name", "String");

          bgv.gd("new:body", base64Data);
          bgv.gd("datatype:body", "String");

          bgv.gd("new:contenttype", contentType);
          bgv.gd("datatype:contenttype", "String");
          ((DDa)(context)).yv(new DJn(), bgv, this);

          Dfl oOutputData = (Dfl)bgu.H(0);
          context.nA("id", oOutputData.i("id"));
          context.bg();
          bgu.Clear();
        }
      }
    }
    /// <summary>
    /// Outside a batch, replies are stored for h to read. In a batch, the first item's
    /// XMLBatchContent triggers one DJn request through y, and every item's id is added to ids.
    /// </summary>
    public void nj(Diu item) {
      if (!isBatch) {
        Dfl oTTInputParams = ((DiT)item).N();
        bgu.Add(oTTInputParams);
      }
      else {
        if (!isFirst) {
          isFirst = true;
          bgv.gd("timeout", "0");
          bgv.gd("objectname", "Attachment");
          bgv.gd("XMLBatchContent", item.bA("XMLBatchContent"));
          ((DDa)(y)).yv(new DJn(), bgv, this);
        }
        //Iterate thru the array:
        ids += item.bA("id") + ",";
      }
    }
    /// <summary>
    /// Returns the same rsb:info text as UploadDocumentOp.
    /// </summary>
    public string j() {
      DHJ sb = new DHJ();
      sb.wt("<rsb:info                     desc='Perform a TwitterOps operation.'>");
      sb.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      sb.wt("<output name='id'             desc='Id of the returned entity.' />");
      sb.wt("<output name='*'              desc='Entities may be returned with many values.' />");
      sb.wt("</rsb:info>");
      String Metadata = sb.ToString();
      return Metadata;
    }
  }
  /// <summary>
  /// Follows UploadAttachmentOp but keys on folderid and name, and writes batch ids through
  /// OutputIds.
  /// </summary>
  internal class UploadDocumentOp : Dgc, DS, Pe {
    private bool isBatch = false;
    private bool isFirst = false;

    private String ids = "";
    public void h(DDX context) {
      G(context);

      //Check if we can batch this request:
      if (context.bj("folderid") > 1 || context.bj("folderpath") > 0){
        isBatch = true;

        ((DDa)(context)).yv(new Dgg(), context.bj(), this);
        this.OutputIds(context, ids, "id");
      } else {
        String base64Data;
        String fileName;

        if (!iu.Up(context.by("base64data")) && !iu.Up(context.by("name"))) {
          base64Data = context.by("base64data");
          fileName = context.by("name");
        }
        else {
          if (iu.Up(context.by("fullpath"))) {
            throw new ie("You must specify either the Base64Data and the FileName or the FullPath to the file.");
          }

          //Does the file exist?
          String fileLocation = context.by("fullpath");
          DBQ fileHelper = new DBQ(fileLocation);

          if (!fileHelper.s()) {
            throw new ie("Could not locate the file specified in the FullPath.");
          }

          if (iu.Up(context.by("name"))) {
            fileName = DHR.k(fileLocation, fileLocation.LastIndexOf('\\') + 1, fileLocation.Length);
          }
          else {
            fileName = context.by("name");
          }
          byte[] blob = iu.a(context, fileLocation);
          base64Data = iu.Ug(blob);
        }
      
        String contentType = Dgo.k(fileName);

        //Is this a part of a batch operation?
        if (!iu.Up(context.by("isBatchUpload")) && iu.H(context.by("isBatchUpload"), true)) {
          context.nA("folderid", context.by("folderid"));
          context.nA("name", fileName);
          context.nA("body", base64Data);
          context.nA("contenttype", contentType);
          context.bg();
        }
        else {
          //Pass the request thru -- Since we just need to perform a simple add:
          bgv.gd("timeout", "0");

          bgv.gd("objectname", "Document");
          bgv.gd("new:folderid", context.by("folderid"));
          bgv.gd("datatype:folderid", "String");

          bgv.gd("new:name", fileName);
          bgv.gd("datatype:name", "String");

          bgv.gd("new:body", base64Data);
          bgv.gd("datatype:body", "String");

          bgv.gd("new:contenttype", contentType);
          bgv.gd("datatype:contenttype", "String");
          ((DDa)(context)).yv(new DJn(), bgv, this);

          Dfl oOutputData = (Dfl)bgu.H(0);
          context.nA("id", oOutputData.i("id"));
          context.bg();
          bgu.Clear();
        }
      }
    }

    /// <summary>
    /// Does nothing when ids fails the iu.Up check. Otherwise each value split from ids on "," is
    /// written under identCol, followed by a bg call.
    /// </summary>
    private void OutputIds(DDX context, String ids, String identCol)
    {
      if (!iu.Up(ids))
      {
        String[] idSet = iu.Rx(ids, ",");
        foreach(String id in idSet) {
          context.nA(identCol, id);
          context.bg();
        }
      }
    }
    public void nj(Diu item) {
      if (!isBatch) {
        Dfl oTTInputParams = ((DiT)item).N();
        bgu.Add(oTTInputParams);
      }
      else {
        if (!isFirst) {
          isFirst = true;
          bgv.gd("timeout", "0");
          bgv.gd("objectname", "Document");
          bgv.gd("XMLBatchContent", item.bA("XMLBatchContent"));
          ((DDa)(y)).yv(new DJn(), bgv, this);
        }
        //Iterate thru the array:
        ids += item.bA("id") + ",";
      }
    }
    public string j() {
      DHJ sb = new DHJ();
      sb.wt("<rsb:info                     desc='Perform a TwitterOps operation.'>");
      sb.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      sb.wt("<output name='id'             desc='Id of the returned entity.' />");
      sb.wt("<output name='*'              desc='Entities may be returned with many values.' />");
      sb.wt("</rsb:info>");
      String Metadata = sb.ToString();
      return Metadata;
    }
  }
}
namespace rfo160R
{
  /// <summary>
  /// Holds the description of one join relation. Every field starts as null or false.
  /// </summary>
  internal sealed class JoinRelationInfo {
    public string ParentTable = null;
    public string ChildTable = null;
    public string RelationshipName = null;
    public string ParentAlias = null;
    public string ChildAlias = null;
    public string JoinCondition = null;
    public bool IsInnerJoin = false;
    public bool IsParentToChild = false;
  }
  /// <summary>
  /// Holds the naming of one table within a join. Every field starts as null.
  /// </summary>
  internal sealed class JoinTableInfo
  {
    public string TableName = null;
    public string Alias = null;
    public string RelationshipName = null;
    public string ParentName = null;
    public string ColumnPrefix = null;
  }
  /// <summary>
  /// Pairs a parsed condition node with its text. Text starts as null.
  /// </summary>
  internal sealed class ConditionInfo
  {
    public EvdeFen.Sql.SqlConditionNode Condition;
    public string Text { get; set;} = null;
  }
  /// <summary>
  /// Holds the static operation registry and option settings. Field initializers run before the
  /// static constructor body, so Options and Operations already exist when it fills them.
  /// </summary>
  internal class SalesforceOps {
    public static System.String[] ScriptResources = new string[] { "CreateReportSchema.RSB" };
    /// <summary>
    /// Maps each operation name, exactly as written in the static constructor, to its class.
    /// CustomOperations stays null.
    /// </summary>
    public static uv<string, System.Type> Operations = new uv<string, System.Type>();
    public static uv<string, System.Type> CustomOperations = null;
    /// <summary>
    /// Each layer is built around the previous one, starting with cw over null. The Pw instance
    /// that is returned sits outermost.
    /// </summary>
    public static EvdeFen.Sql.IDataAccess CreateDataAccess(PS connection) {      
      EvdeFen.Sql.IDataAccess innermost = new cw(null);
      EvdeFen.Sql.IDataAccess second = new co(innermost);
      EvdeFen.Sql.IDataAccess third = new Yf(second);
      EvdeFen.Sql.IDataAccess outermost = new Pw(third);

      return outermost;
    }    
    public static EvdeFen.Sql.DbOptionBuilder Options = new EvdeFen.Sql.DbOptionBuilder();
    /// <summary>
    /// These function names are passed to Options as ServerSideFunctions. MINDATE is also set as
    /// the replication min function.
    /// </summary>
    public static System.String[] ServerSideFunctions = new System.String[] {"CONVERTCURRENCY","CALENDAR_MONTH","CALENDAR_QUARTER","CALENDAR_YEAR","DAY_IN_MONTH","DAY_IN_WEEK","DAY_IN_YEAR","DAY_ONLY","FISCAL_MONTH","FISCAL_QUARTER","FISCAL_YEAR","HOUR_IN_DAY","WEEK_IN_MONTH","WEEK_IN_YEAR","SUM","AVG","MIN","MINDATE","MAX","COUNT","COUNT_DISTINCT" };
    static SalesforceOps() {
      Options.Config(EvdeFen.Sql.DbOptions.IsJoinSupport, true);
      Options.Config(EvdeFen.Sql.DbOptions.IsBulkModeSupport, true);
      Options.Config(EvdeFen.Sql.DbOptions.PseudoColumns, "SOQL,ExternalIdColumn,Type,SFRealtionshipType");
      Options.Config(EvdeFen.Sql.DbOptions.UseOAuth, "*");
      Options.Config(EvdeFen.Sql.DbOptions.XAuthProperties, "User,Password");
      // Gives two date patterns that differ only in the zone part: a literal Z, or a zzz offset.
      Options.Config(EvdeFen.Sql.DbOptions.BrokenDateFormat, new string[] { "yyyy-MM-dd\'T\'HH:mm:ss.fffZ", "yyyy-MM-dd\'T\'HH:mm:ss.fffzzz" });
      Options.Config(EvdeFen.Sql.DbOptions.SupportsDateLiterals, true);
      Options.Config(EvdeFen.Sql.DbOptions.ReplicationTimeCheckColumn, "SystemModstamp,LastModifiedDate,CreatedDate,LoginTime");
      Options.Config(EvdeFen.Sql.DbOptions.ReplicationSupportDeleted, true);
      // Lists the tables excluded from deleted-record retrieval during replication.
      Options.Config(EvdeFen.Sql.DbOptions.ReplicationSkipGetDeleted, "AccountHistory,AccountPartner,AccountShare,ApexLog,ApexTestResult,AppMenuItem,AssetHistory,AssignmentRule,AsyncApexJob,AuraDefinition,AuraDefinitionBundle,AuthConfigProviders,AuthProvider,AuthSession,CampaignShare,CaseHistory,CaseShare,CaseStatus,ChatterActivity,ClientBrowser,CollaborationGroup,CollaborationGroupMember,Community,ContactHistory,ContactShare,ContentDistribution,ContentDistributionView,ContentDocument,ContentDocumentHistory,ContentVersion,ContentVersionHistory,ContentWorkspace,ContractHistory,ContractStatus,CronJobDetail,CronTrigger,CustomBrand,CustomBrandAsset,Dashboard,DashboardComponent,DocumentAttachmentMap,DuplicateRule,EntityDefinition,EntitySubscription,EventLogFile,FeedComment,FeedPollChoice,FeedPollVote,FieldDefinition,FieldPermissions,FlowInterviewShare,ForecastShare,MatchingRule,LeadHistory,LeadShare,LeadStatus,ListView,ListViewChartInstance,LoginHistory,LoginIp,MacroHistory,MacroShare,NewsFeed,OauthToken,ObjectPermissions,OpportunityFieldHistory,OpportunityPartner,OpportunityShare,OpportunityStage,OrderHistory,OrderItemHistory,OrderShare,PackageLicense,PartnerRole,PermissionSet,PermissionSetAssignment,PermissionSetLicense,PlatformAction,Pricebook2History,ProcessDefinition,ProcessInstance,ProcessInstanceStep,ProcessInstanceWorkitem,ProcessNode,Product2History,Report,RecentlyViewed,SamlSsoConfig,SetupAuditTrail,SetupEntityAccess,SiteHistory,SolutionHistory,SolutionStatus,StreamingChannelShare,TaskPriority,TaskStatus,ThirdPartyAccountLink,UserLicense,UserLogin,UserProvisioningRequestShare,UserRecordAccess,UserShare");
      Options.Config(EvdeFen.Sql.DbOptions.ReplicationMinFunction, "MINDATE");

      Options.Config(EvdeFen.Sql.DbOptions.ExpandAsteriskColumn, true);
      Options.Config(EvdeFen.Sql.DbOptions.ServerSideFunctions, ServerSideFunctions);

      Options.Config(EvdeFen.Sql.DbOptions.ADOOpsTableAliasAsPrefix, true);
      Options.Config(EvdeFen.Sql.DbOptions.NormalizationOptions, EvdeFen.Sql.NormalizationOption.AddToDefaultNormalizations("RightJoin,-CriteriaWithSubQuery"));
      Options.Config(EvdeFen.Sql.DbOptions.SupportsAccessMultipleIdSelect, true);


      Options.Config(EvdeFen.Sql.DbOptions.SupportDDL, true);
      // Lookups must use these keys as spelled, including "DOWNLOADTTACHMENT".
      Operations.R("MELMETRO.SALESFORCEADOOPS.CREATETABLE", typeof(Dga));
      Operations.R("MELMETRO.SALESFORCEADOOPS.ALTERTABLE", typeof(Dge));
      Operations.R("MELMETRO.SALESFORCEADOOPS.DROPTABLE", typeof(Dgm));
      Operations.R("MELMETRO.SALESFORCEADOOPS.EXECUTEOPERATION", typeof(DJv));
      Operations.R("MELMETRO.SALESFORCEADOOPS.CREATESCHEMA", typeof(DgX));
      Operations.R("MELMETRO.SALESFORCEADOOPS.LISTCOLUMNS", typeof(DJf));
      Operations.R("MELMETRO.SALESFORCEADOOPS.TESTCONNECTION", typeof(TestConnectionOp));
      Operations.R("MELMETRO.SALESFORCEADOOPS.SELECT", typeof(SelectOp));
      Operations.R("MELMETRO.SALESFORCEADOOPS.ADD", typeof(DgR));
      Operations.R("MELMETRO.SALESFORCEADOOPS.UPDATE", typeof(UpdateOp));
      Operations.R("MELMETRO.SALESFORCEADOOPS.GETDELETED", typeof(DJD));
      Operations.R("MELMETRO.SALESFORCEADOOPS.DELETE", typeof(DgQ));
      Operations.R("MELMETRO.SALESFORCEADOOPS.LISTTABLES", typeof(DJi));
      Operations.R("MELMETRO.SALESFORCEADOOPS.UPLOADATTACHMENT", typeof(UploadAttachmentOp));
      Operations.R("MELMETRO.SALESFORCEADOOPS.UPLOADDOCUMENT", typeof(UploadDocumentOp));
      Operations.R("MELMETRO.SALESFORCEADOOPS.DOWNLOADTTACHMENT", typeof(Dgu));
      Operations.R("MELMETRO.SALESFORCEADOOPS.DOWNLOADDOCUMENT", typeof(DgT));
      Operations.R("MELMETRO.SALESFORCEADOOPS.QUERYBATCH", typeof(DJl));
      Operations.R("MELMETRO.SALESFORCEADOOPS.CREATEREPORTSCHEMA", typeof(Dgn));
      Operations.R("MELMETRO.SALESFORCEADOOPS.CLOSECONNECTION", typeof(DgJ));
    }
  }
}
