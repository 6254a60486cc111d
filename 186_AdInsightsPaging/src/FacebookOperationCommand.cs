/*
 * Runs one query operation against a social and advertising graph service and feeds the rows it
 * gets back to this object through AddRecord. ExecuteRequest drives everything in a fixed order.
 * It reads paging state, turns the SQL criteria into request parameters, checks the inputs, picks
 * a page reader and per-relation settings, and then sends either a batch over several targets or a
 * single fetch. The private Configure methods and ValidateBreakdowns change RequestParams,
 * PageContext, Target and Overrides. They rely on ParseCriteria having run first and on
 * pendingTargets and nextPageToken, which persist across calls on this instance.
 */
using System;
using System.Data.Common;
using CData.Sql;

namespace AdInsightsPaging
{
  class FacebookOperationCommand : InsightsQueryBase, IOperation, IDescribable
  {
    /// <summary>
    /// Builds the rsb:info metadata block that names the operation's inputs and outputs. The only
    /// required input is 'operationname'; the '*' entries declare that any other inputs and outputs
    /// may appear.
    /// </summary>
    public string GetDescription()
    {
      TextBuilder sb = new TextBuilder();

      sb.Up("<rsb:info                     desc='Performs a FacebookOps operation.'>");
      sb.Up("<input name='operationname'   desc='The name of the FacebookOps operation being performed.' required='true' />");
      sb.Up("<input name='*'               desc='Inputs may vary for various operations.' />");
      sb.Up("<output name='id'             desc='Id of the returned entity.' />");
      sb.Up("<output name='*'              desc='Entities may be returned with many values.' />");
      sb.Up("</rsb:info>");

      string strInfo = sb.ToString();
      return strInfo;
    }

    public void ExecuteRequest(OperationRequest rsbArgs)
    {
      // Configure must run first, because every later step reads Connection, Request,
      // RequestParams or the parsed statement.
      base.Configure(rsbArgs);
      string authAsPage;
      SqlStatement stmt;

      // The access-token helper is called with RequestParams only when the first helper call on
      // the connection allows it, so any token parameters are present before the paging and
      // criteria steps add theirs.
      if (AccessTokenHelper.I(this.Connection))
      {
        AccessTokenHelper.M(this.Request, this.Connection, base.RequestParams);
      }

      // Paging state is read here, before pendingTargets is tested further down. A continuation
      // that carries a TargetList therefore keeps its remaining targets instead of having them
      // rebuilt from the criteria.
      ApplyNextPage(base.RequestParams);
      authAsPage = Connection.GetConnectionProperty("AuthenticateAsPage");

      // Columns must be loaded before the loop below and before ParseCriteria and
      // SetAggregatePaths, since all of them walk this.Columns.
      base.LoadColumns();

      stmt = this.QueryParser.GetStatement();

      for (int i8 = 0; i8 < this.Columns.Y(); i8++)
      {
        base.RequestParams.lq(this.Columns.W(i8));
      }

      // A 'defaultid' input is passed to RequestParams under "ID". ParseCriteria runs later and
      // passes an id = criterion under the same name afterwards.
      if (!StringUtil.UY(rsbArgs.lc("defaultid")))
      {
        base.RequestParams.mJ("ID", rsbArgs.lc("defaultid"));
      }

      base.ExtraParams = this.Request.lv();

      // Known parameters are copied from the request only when the PseudoColumns property is the
      // exact text "*=*". Any other non-blank value skips the copy.
      if (!StringUtil.UY(this.Connection.GetConnectionProperty("PseudoColumns")) && this.Connection.GetConnectionProperty("PseudoColumns").Equals("*=*"))
      {
        InsightsQueryBase.CopyKnownParameters(base.ExtraParams, this.Request, base.RequestParams);
      }

      // ParseCriteria already assigns Target and SearchTerms from the criteria. These two checks
      // read the same keys again from the returned map so that both values are settled before
      // ValidateInputs tests Target.
      KeyValueMap<string, string> columns = ParseCriteria();
      if (columns.ContainsKey("target[=]"))
      {
        this.Target = columns.H("target[=]");
      }
      if (columns.ContainsKey("searchterms[=]"))
      {
        base.SearchTerms = columns.H("searchterms[=]");
      }
      ValidateInputs();
      ApplyCommonParameters();
      // GetTargets runs only when ApplyNextPage left no target list. A fresh query builds its list
      // from the target (or groupid) criterion, while a continuation reuses the remaining list.
      if (this.pendingTargets == null)
      {
        this.pendingTargets = GetTargets(stmt.GetTableName(), this.RequestOptions);
      }
      // ConfigureRelation runs after ApplyCommonParameters. Any Target or Type that a relation
      // method passes, such as the "me" default, therefore comes after the common values.
      ConfigureRelation(authAsPage, columns, this.pendingTargets);
      ApplySubRepeatPath(rsbArgs, columns, base.RequestParams, this.RequestOptions);
      SetAggregatePaths();

      // The row limit is applied here unless the statement has criteria and the connection's
      // "supportenhancedsql" setting (default true) is on. A positive RowLimit is passed as text
      // under "Limit", so a limit of 50 is passed as "50".
      if (!((stmt.GetCriteria() != null) && this.Connection.d("supportenhancedsql", true)))
      {
        ApplyRowLimit();
        if (this.RowLimit > 0)
        {
          base.RequestParams.mJ("Limit", (this.RowLimit) + "");
        }
      }

      // This runs after the row-limit step. When Pagesize is set, its value is the later one
      // passed under "Limit", so a Pagesize of 100 follows a row limit of 50.
      if (!StringUtil.UY(this.Connection.GetConnectionProperty("Pagesize")))
      {
        base.RequestParams.mJ("Limit", this.Connection.o("Pagesize", 0) + "");
      }

      try
      {
        // A target list with entries sends one batched request through RequestBatch. It uses the
        // key from GetTargetKey and the page token that ApplyNextPage saved. With no entries, a
        // single fetch runs and its rows are processed with the parsed criteria.
        if (this.pendingTargets.F() > 0)
        {
          this.RequestBatch(this.pendingTargets, this, true, this.GetTargetKey(stmt.GetTableName()), columns, this.nextPageToken);
        }
        else
        {
          this.ExecuteFetch(this);
          this.ProcessRows(columns, this.RequestOptions);
        }
      }
      catch (ConnectorException e)
      {
        // A ConnectorException raised while fetching is rethrown wrapped in a new
        // ConnectorException, so callers catch the same exception type.
        throw new ConnectorException((Exception)e);
      }

    }

    /// <summary>
    /// Reads the 'rows@next' continuation from the request and returns true only when one is
    /// present. A continuation that contains "TargetList=" fills nextPageToken and pendingTargets.
    /// Any other continuation is passed on as "URL".
    /// </summary>
    protected internal bool ApplyNextPage(OperationOutput rsbResponse)
    {
      bool hasNext = false;

      if (!StringUtil.UY(this.Request.lc("rows@next")))
      {
        string nextUrl = this.Request.lc("rows@next");

        if (!StringUtil.UY(nextUrl) && nextUrl.IndexOf("TargetList=") > -1)
        {
          // Only the text before the first '|' is kept. A '|' at index 0 is ignored, because the
          // test requires an index greater than 0.
          if (nextUrl.IndexOf('|') > 0)
          {
            nextUrl = StringHelper.j(nextUrl, 0, nextUrl.IndexOf('|'));
          }
          // The page token starts at index 9, the length of "NextPage=", and ends at the first
          // ';'. The next offset, 9 plus the token length plus 1, also steps past that ';', so the
          // TargetList part comes next.
          if (nextUrl.StartsWith("NextPage="))
          {
            this.nextPageToken = StringHelper.j(nextUrl, 9, nextUrl.IndexOf(';'));
            nextUrl = StringHelper.E(nextUrl, 9 + this.nextPageToken.Length + 1);
          }

          // The remaining targets are taken from the text after the first '=' and split on commas
          // into the list that ExecuteRequest later sends as a batch.
          this.pendingTargets = StringUtil.iV(StringUtil.u(StringHelper.E(nextUrl, nextUrl.IndexOf('=') + 1), true, ','));
        }
        else
        {
          // This is a plain continuation: the element at index 0 of the '|' split is passed under
          // "URL".
          rsbResponse.mJ("URL", StringUtil.dT(nextUrl, "|")[0]);
        }

        hasNext = true;
      }

      return hasNext;
    }

    /// <summary>
    /// Chooses the criterion column whose values become batch targets. It is "groupid" for the
    /// groupmemberships table (compared in lower case, so any casing matches) and "target" for
    /// every other table. GetTargetKey has to name the same column.
    /// </summary>
    private static DataList<string> GetTargets(string tableName, ColumnResolver handler)
    {
      DataList<string> targets;

      if (!StringUtil.UY(tableName) && tableName.ToLower().Equals("groupmemberships"))
      {
        targets = handler.E("groupid");
      }
      else
      {
        targets = handler.E("target");
      }

      return targets;
    }

    /// <summary>
    /// Expands a SubRepeatPath input that refers to a column through "col.&lt;name&gt;". The column
    /// name starts four characters after "col.", the length of that prefix, and stops before the
    /// next '/' when there is one.
    /// </summary>
    private static void ApplySubRepeatPath(OperationRequest rsbArgs, KeyValueMap<string, string> columns, OperationOutput rsbRequest, ColumnResolver handler)
    {
      string path = rsbArgs.lc("SubRepeatPath");
      if (!StringUtil.UY(path) && path.IndexOf("col.") > -1)
      {
        string col = StringHelper.E(path, path.IndexOf("col.") + 4);

        if (col.IndexOf('/') > 0)
        {
          col = StringHelper.j(col, 0, col.IndexOf('/'));
        }

        DataList<string> vals = handler.E(col);
        // When the column has several criterion values, one indexed SubRepeatPath is passed per
        // value (index i). In each one, "col.<name>" is replaced by the snake-case form of that
        // value.
        if (vals.F() > 0)
        {
          for (int i = 0; i < vals.F(); i++)
          {
            string val = vals.mJ(i);
            string sub_path = InsightsQueryBase.ToSnakeCase(val);

            string fPath = path.Replace("col." + col, sub_path);

            rsbRequest.cb("SubRepeatPath", fPath, i);
          }
        }
        else
        {
          // When there are no list values, the single value comes from ResolveParameter, which
          // looks in the parsed criteria and the request inputs. The path is rewritten once and
          // passed as a single SubRepeatPath.
          string sub_path = InsightsQueryBase.ToSnakeCase(InsightsQueryBase.ResolveParameter(col, columns, rsbArgs.lD()));
          path = path.Replace("col." + col, sub_path);

          rsbRequest.mJ("SubRepeatPath", path);
        }
      }
    }

    /// <summary>
    /// Returns the key RequestBatch uses for each target: "groupid" for GroupMemberships and
    /// "target" otherwise. Keep it in step with GetTargets, which reads targets from the same
    /// columns.
    /// </summary>
    private string GetTargetKey(string tableName)
    {
      string targetKey = "target";

      if (StringUtil.u(tableName, "GroupMemberships"))
      {
        targetKey = "groupid";
      }

      return targetKey;
    }

    /// <summary>
    /// Checks the preconditions shared by every relation. The access-token check comes first, so a
    /// missing token is reported even when a target is also missing. A target is demanded only when
    /// the 'targetrequired' input is exactly "true", compared case-sensitively.
    /// </summary>
    private void ValidateInputs()
    {
      string targetRequired = "";
      if (!StringUtil.UY(this.Request.lc("targetrequired")))
      {
        targetRequired = this.Request.lc("targetrequired");
      }

      if (StringUtil.UY(AccessTokenHelper.M(Connection)))
      {
        throw ExceptionFactory.M("OperationException", "The OAuth Access Token must be specified to perform this operation.", new object[0]);
      }

      if (("true".Equals(targetRequired) && StringUtil.UY(this.Target)))
      {
        throw ExceptionFactory.M("OperationException", "A target must be specified to perform this operation.", new object[0]);
      }
    }

    /// <summary>
    /// Turns the statement's criteria into a map keyed "name[op]", for example "target[=]" or
    /// "updatedtime[&gt;=]". Each key is split at its '[' and ']' to get the column name and the
    /// operator. The map is returned because the Configure methods test the same keys later.
    /// </summary>
    private KeyValueMap<string, string> ParseCriteria()
    {
      KeyValueMap<string, string> columns = this.RequestOptions.a(this.QueryParser.GetStatement(), this.QueryParameters, this.Columns, false);

      for (KeyEnumerator it = columns.o(); it.lz(); )
      {
        string col = (string)it.lg();
        string val = columns.H(col);

        string name = StringHelper.j(col, 0, col.IndexOf('['));
        string op = StringHelper.j(col, col.IndexOf('[') + 1, col.IndexOf(']'));

        // The four time columns share one pair of parameters. A lower bound (> or >=) is passed as
        // "Fromdatetime" and an upper bound (< or <=) as "ToDateTime", so a range such as
        // starttime >= a AND starttime < b sets both.
        if ((name.Equals("updatedtime") || name.Equals("createdtime") || name.Equals("starttime") || name.Equals("endtime")))
        {
          string key = "";
          if (op.Equals(">") || op.Equals(">="))
          {
            key = "Fromdatetime";
          }
          else if (op.Equals("<") || op.Equals("<="))
          {
            key = "ToDateTime";
          }
          base.RequestParams.mJ(key, val);
        }
        else if (name.Equals("id") && op.Equals("="))
        {
          base.RequestParams.mJ("ID", val);
        }
        else if (name.Equals("target") && op.Equals("="))
        {
          this.Target = val;
        }
        else if (name.Equals("searchterms") && op.Equals("="))
        {
          base.SearchTerms = val;
        }
      }

      // The Fields list is built from the selected columns together with the parsed criteria and
      // the request inputs.
      base.RequestParams.mJ("Fields", this.RequestOptions.g(this.QueryParser.GetStatement(), this.Columns, columns, this.Request.lD()));

      return columns;
    }

    /// <summary>
    /// Records the table name and the connectionobject property in the request's extra output.
    /// Columns that declare an aggregate XPath are then passed to RequestParams.
    /// </summary>
    private void SetAggregatePaths()
    {
      OperationOutput aggregate = this.Request.lv();

      aggregate.mJ("query:table", this.QueryParser.GetStatement().GetTableName());
      aggregate.mJ("connectionobject", this.Connection.GetConnectionProperty("connectionobject"));

      for (int i = 0; i < this.Columns.Y(); i++)
      {
        // The XPath and its internal column name are passed back to back. This keeps each
        // '#'-suffixed path in the same position as its name across repeated columns.
        if (!StringUtil.UY(this.Columns.cv(i, "other:aggregatexpath")))
        {
          base.RequestParams.mJ("RelativeAggregateXPaths#", this.Columns.cv(i, "other:aggregatexpath"));
          base.RequestParams.mJ("RelativeAggregateXPathName#", this.Columns.cv(i, "other:internalcolumnname"));
        }
      }
    }

    /// <summary>
    /// Passes SearchTerms and Target only when they are set. The aggregate format defaults to
    /// "xml", and a connection value is lower-cased, so "JSON" becomes "json".
    /// </summary>
    private void ApplyCommonParameters()
    {
      if (!StringUtil.UY(base.SearchTerms))
      {
        base.RequestParams.mJ("SearchTerms", base.SearchTerms);
      }
      if (!StringUtil.UY(this.Target))
      {
        base.RequestParams.mJ("Target", this.Target);
      }

      string format = "xml";
      if (!StringUtil.UY(this.Connection.GetConnectionProperty("AggregateFormat")))
      {
        format = this.Connection.GetConnectionProperty("AggregateFormat").ToLower();
      }

      base.RequestParams.mJ("AggregateFormat", format);
    }

    /// <summary>
    /// Sets the default page reader, then lets the relation-specific method adjust parameters or
    /// replace that reader. The default is SingleResultReader for the "facebookSearch" operation
    /// and RelationSearchOperation for any other. A RelationType that matches no branch keeps the
    /// default and adds nothing.
    /// </summary>
    private void ConfigureRelation(string authAsPage, KeyValueMap<string, string> columns, DataList<string> targets)
    {
      string RelationType = "";
      if (!StringUtil.UY(this.Request.lc("RelationType")))
      {
        RelationType = this.Request.lc("RelationType");
      }

      if (!StringUtil.UY(this.Request.lc("operationname")) && this.Request.lc("operationname").Equals("facebookSearch"))
      {
        this.PageContext = new SingleResultReader();
      }
      else
      {
        this.PageContext = new RelationSearchOperation();
      }

      if (RelationType.Equals("adaccounts"))
      {
        ConfigureAdAccounts(columns);
      }
      else if (RelationType.Equals("adcreatives"))
      {
        ConfigureAdCreatives(columns);
      }
      else if (RelationType.Equals("adreportruns"))
      {
        ConfigureAdReportRuns(columns);
      }
      else if (RelationType.Equals("adreportschedules"))
      {
        ConfigureAdReportSchedules(columns);
      }
      else if (RelationType.Equals("ads"))
      {
        ConfigureAds(columns);
      }
      else if (RelationType.Equals("adsets"))
      {
        ConfigureAdSets(columns);
      }
      else if (RelationType.Equals("campaigns"))
      {
        ConfigureCampaigns(columns);
      }
      else if (RelationType.Equals("comments"))
      {
        ConfigureComments(columns);
      }
      else if (RelationType.Equals("events"))
      {
        ConfigureEvents(columns);
      }
      else if (RelationType.Equals("feed"))
      {
        ConfigureFeed(columns);
      }
      else if (RelationType.Equals("groups"))
      {
        ConfigureGroups(columns);
      }
      else if (RelationType.Equals("inbox"))
      {
        ConfigureInbox(columns);
      }
      else if (RelationType.Equals("insights"))
      {
        // The insights relation splits on the table name. Tables whose lower-cased name starts
        // with "adinsights" go to ConfigureAdInsights; any other insights table goes to
        // ConfigureInsights.
        if (this.QueryParser.GetStatement().GetTableName().ToLower().StartsWith("adinsights"))
        {
          ConfigureAdInsights(columns);
        }
        else
        {
          ConfigureInsights(columns);
        }
      }
      else if (RelationType.Equals("leads"))
      {
        ConfigureLeads(columns);
      }
      else if (RelationType.Equals("likes"))
      {
        ConfigureLikes(columns);
      }
      else if (RelationType.Equals("members"))
      {
        ConfigureMembers(columns, targets);
      }
      else if (RelationType.Equals("messages"))
      {
        ConfigureMessages(columns);
      }
      else if (RelationType.Equals("newsfeed"))
      {
        ConfigureNewsFeed(authAsPage, columns);
      }
      else if (RelationType.Equals("outbox"))
      {
        ConfigureOutbox(columns);
      }
      else if (RelationType.Equals("pages"))
      {
        ConfigurePages(columns);
      }
      else if (RelationType.Equals("photos"))
      {
        ConfigurePhotos(columns);
      }
      else if (RelationType.Equals("places"))
      {
        ConfigurePlaces(columns);
      }
      else if (RelationType.Equals("posts"))
      {
        ConfigurePosts(columns);
      }
      else if (RelationType.Equals("stats"))
      {
        ConfigureStats(columns);
      }
      else if (RelationType.Equals("users"))
      {
        ConfigureUsers(columns);
      }
    }

    /// <summary>
    /// An id = criterion means one entity is fetched, so the single-result reader replaces the
    /// relation reader. Without it, the default reader and parameters stay as they are.
    /// </summary>
    private void ConfigureAdAccounts(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
    }

    /// <summary>
    /// An id criterion selects the single-result reader. Without an id, a Target is required,
    /// otherwise the operation fails before any request is sent.
    /// </summary>
    private void ConfigureAdCreatives(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "acreatives");
      }
    }

    private void ConfigureAdSets(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "adsets");
      }
    }

    /// <summary>
    /// Precedence is id first, then a ScheduledReportId criterion, then an existing Target. A
    /// ScheduledReportId also becomes Target. With none of the three, the call throws.
    /// </summary>
    private void ConfigureAdReportRuns(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (columns.ContainsKey("scheduledreportid[=]"))
      {
        this.Target = columns.H("scheduledreportid[=]");
        base.RequestParams.mJ("target", this.Target);
      }
      else if (!StringUtil.UY(this.Target))
      {
        base.RequestParams.mJ("target", this.Target);
      }
      else
      {
        throw ExceptionFactory.M("OperationException", "You must specify a ScheduledReportId to retrieve scheduled report runs.", new object[0]);
      }
    }

    /// <summary>
    /// An id selects the single-result reader. Otherwise the Target, expected to be the ad account,
    /// is passed as "target", and a missing Target throws.
    /// </summary>
    private void ConfigureAdReportSchedules(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (!StringUtil.UY(this.Target))
      {
        base.RequestParams.mJ("target", this.Target);
      }
      else
      {
        throw ExceptionFactory.M("OperationException", "You must specify an AdAccountId to retrieve scheduled reports.", new object[0]);
      }
    }

    /// <summary>
    /// Besides the id or target rule, an updatedtime lower bound (&gt; or &gt;=) is also passed as
    /// "UpdatedSince". ParseCriteria has already passed the same value as "Fromdatetime".
    /// </summary>
    private void ConfigureAds(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "ads");
      }

      for (KeyEnumerator it = columns.o(); it.lz(); )
      {
        string col = (string)it.lg();
        string val = columns.H(col);

        string name = StringHelper.j(col, 0, col.IndexOf('['));
        string op = StringHelper.j(col, col.IndexOf('[') + 1, col.IndexOf(']'));

        if (name.Equals("updatedtime") && (op.Equals(">") || op.Equals(">=")))
        {
          base.RequestParams.mJ("UpdatedSince", val);
        }
      }
    }

    /// <summary>
    /// Ad insights always need a Target and always use AdInsightsOperation. The selected breakdown
    /// columns are joined into a comma list, checked against the allowed combinations, and then
    /// passed with the date range and the other options.
    /// </summary>
    private void ConfigureAdInsights(KeyValueMap<string, string> columns)
    {
      if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "A target must be specified to perform this operation.", "reportstats");
      }

      this.PageContext = new AdInsightsOperation();

      string[] cols = StringUtil.I(this.RequestOptions.P(this.QueryParser.GetStatement(), this.Columns).ToLower(), true, ",");
      DataList<string> breakdown_cols = new DataList<string>();
      string BreakdownString = "";

      // Only the first name is added without a comma, so the columns age and gender give
      // "age,gender".
      foreach (string s in cols)
      {
        breakdown_cols.Add(s);

        if (BreakdownString.Length > 0)
        {
          BreakdownString += "," + s;
        }
        else
        {
          BreakdownString += s;
        }
      }

      ValidateBreakdowns(breakdown_cols, columns);

      string datestart = "", dateend = "";
      // For the start, a strict > bound takes precedence over >= when both are present. For the
      // end, < takes precedence over <=.
      if (columns.ContainsKey("datestart[>]"))
      {
        datestart = columns.H("datestart[>]");
      }
      else if (columns.ContainsKey("datestart[>=]"))
      {
        datestart = columns.H("datestart[>=]");
      }

      if (columns.ContainsKey("dateend[<]"))
      {
        dateend = columns.H("dateend[<]");
      }
      else if (columns.ContainsKey("dateend[<=]"))
      {
        dateend = columns.H("dateend[<=]");
      }

      // An explicit start date takes precedence over a datepreset criterion. With no end date, the
      // end comes from DateRangeParser.F() instead. Both ends are formatted as yyyy-MM-dd inside a
      // since/until object. Any parse or format failure is rethrown as a ConnectorException.
      if (!StringUtil.UY(datestart))
      {
        try
        {
          DateRangeParser init_date = new DateRangeParser();
          DateRangeParser date_as_start = init_date.P(datestart, false, true);
          DateRangeParser date_as_end = StringUtil.UY(dateend) ? DateRangeParser.F() : init_date.P(dateend, false, true);

          string TimeInterval = "{'since':'" + date_as_start.eH("yyyy-MM-dd") + "', 'until':'" + date_as_end.eH("yyyy-MM-dd") + "'}";

          base.RequestParams.mJ("TimeInterval", TimeInterval);
        }
        catch (Exception ex)
        {
          throw new ConnectorException(StringUtil.li(ex));
        }
      }
      else if (columns.ContainsKey("datepreset[=]"))
      {
        base.RequestParams.mJ("DatePreset", columns.H("datepreset[=]"));
      }

      // Two extra URL fragments built from the statement are concatenated into one string.
      // ConfigureLeads passes its own ExtraUrlParameters value instead.
      string ExtraUrlParameters = "";
      ExtraUrlParameters += this.RequestOptions.T(this.QueryParser.GetStatement(), this.Columns);
      ExtraUrlParameters += this.RequestOptions.H(this.QueryParser.GetStatement(), this.QueryParameters, this.Columns);

      base.RequestParams.mJ("Breakdowns", BreakdownString);
      base.RequestParams.mJ("ExtraUrlParameters", ExtraUrlParameters);

      if (columns.ContainsKey("timeincrement[=]"))
      {
        base.RequestParams.mJ("TimeIncrement", columns.H("timeincrement[=]"));
      }

      if (columns.ContainsKey("level[=]"))
      {
        base.RequestParams.mJ("Level", columns.H("level[=]"));
      }

      if (columns.ContainsKey("actionattributionwindows[=]"))
      {
        base.RequestParams.mJ("ActionAttributionWindows", columns.H("actionattributionwindows[=]"));
      }
    }

    /// <summary>
    /// Accepts the breakdown selection only if it matches one of the listed combinations. Each
    /// branch pairs a size check with Contains tests, so every allowed set must be matched exactly
    /// rather than as a subset. If the selection passes, the date preset, time increment, level,
    /// attribution windows and action collection criteria are recorded in Overrides.
    /// </summary>
    private void ValidateBreakdowns(DataList<string> breakdown_cols, KeyValueMap<string, string> columns)
    {
      bool validBreakdownColumnSet = false;
      if (breakdown_cols.F() == 0)
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("action_type"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("action_target_id"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("action_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("age"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("country"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("device_platform"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("frequency_value"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("gender"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("hourly_stats_aggregated_by_advertiser_time_zone"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("hourly_stats_aggregated_by_audience_time_zone"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("region"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("placement"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("place_page_id"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("publisher_platform"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 1 && breakdown_cols.Contains("product_id"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("action_device") && breakdown_cols.Contains("placement"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 3 && breakdown_cols.Contains("action_device") && breakdown_cols.Contains("placement") && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("action_device") && breakdown_cols.Contains("publisher_platform"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 3 && breakdown_cols.Contains("action_device") && breakdown_cols.Contains("publisher_platform") && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 3 && breakdown_cols.Contains("action_device") && breakdown_cols.Contains("publisher_platform") && breakdown_cols.Contains("platform_position"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 4 && breakdown_cols.Contains("action_device") && breakdown_cols.Contains("publisher_platform") && breakdown_cols.Contains("platform_position") && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("age") && breakdown_cols.Contains("gender"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("placement") && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("publisher_platform") && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("publisher_platform") && breakdown_cols.Contains("platform_position"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 3 && breakdown_cols.Contains("publisher_platform") && breakdown_cols.Contains("platform_position") && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("action_carousel_card_id") && breakdown_cols.Contains("placement"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 3 && breakdown_cols.Contains("action_carousel_card_id") && breakdown_cols.Contains("placement") && breakdown_cols.Contains("impression_device"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("action_carousel_card_id") && breakdown_cols.Contains("country"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("action_carousel_card_id") && breakdown_cols.Contains("age"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 2 && breakdown_cols.Contains("action_carousel_card_id") && breakdown_cols.Contains("gender"))
      {
        validBreakdownColumnSet = true;
      }
      else if (breakdown_cols.F() == 3 && breakdown_cols.Contains("action_carousel_card_id") && breakdown_cols.Contains("age") && breakdown_cols.Contains("gender"))
      {
        validBreakdownColumnSet = true;
      }

      // This throws only after every branch has failed. A new allowed combination needs its own
      // branch above this check, with both its size and its Contains tests.
      if (!validBreakdownColumnSet)
      {
        throw ExceptionFactory.M("OperationException", "Only certain breakdown columns may be selected togther. To see a list of the breakdowns that may be selected at the same time, see: https://developers.facebook.com/docs/marketing-api/insights/breakdowns/", new object[0]);
      }

      // These criteria are copied into Overrides only after the breakdowns pass, so an invalid
      // selection records none of them.
      if (columns.ContainsKey("datepreset[=]"))
      {
        this.Overrides.a("datepreset", columns.H("datepreset[=]"));
      }
      if (columns.ContainsKey("timeincrement[=]"))
      {
        this.Overrides.a("timeincrement", columns.H("timeincrement[=]"));
      }
      if (columns.ContainsKey("level[=]"))
      {
        this.Overrides.a("level", columns.H("level[=]"));
      }
      if (columns.ContainsKey("actionattributionwindows[=]"))
      {
        this.Overrides.a("ActionAttributionWindows", columns.H("actionattributionwindows[=]"));
      }
      if (columns.ContainsKey("actioncollection[=]"))
      {
        this.Overrides.a("ActionCollection", columns.H("actioncollection[=]"));
      }
    }

    private void ConfigureCampaigns(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "campaigns");
      }
    }

    private void ConfigureComments(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "comments");
      }
    }

    /// <summary>
    /// An id or search terms make the request a typed lookup of "events" through the single-result
    /// reader. With neither and no Target, a valid access token is required, and the Target
    /// defaults to "me".
    /// </summary>
    private void ConfigureEvents(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]") || !StringUtil.UY(base.SearchTerms))
      {
        base.RequestParams.mJ("Type", "events");
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        if (StringUtil.UY(AccessTokenHelper.M(this.Connection)))
        {
          throw ExceptionFactory.M("OperationException", "Either an Id, Target, or SearchTerms must be specified or an access token must be set in the connection string to retrieve {0}.", "events");
        }

        base.RequestParams.mJ("Target", "me");
      }
    }

    /// <summary>
    /// When a Target is given it is used as is. Otherwise the call needs an access token and falls
    /// back to "me".
    /// </summary>
    private void ConfigureFeed(KeyValueMap<string, string> columns)
    {
      if (!StringUtil.UY(this.Target))
      {
        return;
      }

      if (StringUtil.UY(AccessTokenHelper.M(this.Connection)))
      {
        throw ExceptionFactory.M("OperationException", "Either a target must be specified or an access token must be set in the connection string to retrieve {0}.", new object[0]);
      }

      base.RequestParams.mJ("Target", "me");
    }

    /// <summary>
    /// Same rule as ConfigureEvents, with the type "groups".
    /// </summary>
    private void ConfigureGroups(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]") || !StringUtil.UY(base.SearchTerms))
      {
        base.RequestParams.mJ("Type", "groups");
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        if (StringUtil.UY(AccessTokenHelper.M(this.Connection)))
        {
          throw ExceptionFactory.M("OperationException", "Either an Id, Target, or SearchTerms must be specified or an access token must be set in the connection string to retrieve {0}.", "groups");
        }

        base.RequestParams.mJ("Target", "me");
      }
    }

    private void ConfigureInbox(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
    }

    /// <summary>
    /// An id switches to InsightsSearchOperation, not the single-result reader. Without an id, a
    /// Target is required.
    /// </summary>
    private void ConfigureInsights(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new InsightsSearchOperation();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "insights");
      }
    }

    /// <summary>
    /// Besides the id or target rule, createdtime bounds are turned into URL fragments. A lower
    /// bound adds "&amp;start_time=" and an upper bound adds "&amp;end_time=", so a range with both
    /// gives "&amp;start_time=…&amp;end_time=…". The result replaces ExtraUrlParameters.
    /// </summary>
    private void ConfigureLeads(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "leads");
      }

      string filter = "";

      // The criteria are read again here from the statement through RequestOptions rather than
      // from the columns argument.
      KeyValueMap<string, string> columns_raw = this.RequestOptions.a(this.QueryParser.GetStatement(), this.QueryParameters, this.Columns, false);

      for (KeyEnumerator it = columns_raw.o(); it.lz(); )
      {
        string col = (string)it.lg();
        string val = columns_raw.H(col);

        string name = StringHelper.j(col, 0, col.IndexOf('['));
        string op = StringHelper.j(col, col.IndexOf('[') + 1, col.IndexOf(']'));

        if (StringHelper.Y(name, "createdtime"))
        {
          if (op.Equals(">") || op.Equals(">="))
          {
            filter += "&start_time=" + StringUtil.Y(val, null).ii();
          }
          if (op.Equals("<") || op.Equals("<="))
          {
            filter += "&end_time=" + StringUtil.Y(val, null).ii();
          }
        }
      }

      base.RequestParams.mJ("ExtraUrlParameters", filter);
    }

    /// <summary>
    /// Same rule as ConfigureFeed: an explicit Target is kept, and otherwise an access token is
    /// required and "me" is used.
    /// </summary>
    private void ConfigureLikes(KeyValueMap<string, string> columns)
    {
      if (!StringUtil.UY(this.Target))
      {
        return;
      }

      if (StringUtil.UY(AccessTokenHelper.M(this.Connection)))
      {
        throw ExceptionFactory.M("OperationException", "Either a target must be specified or an access token must be set in the connection string to retrieve {0}.", new object[0]);
      }

      base.RequestParams.mJ("Target", "me");
    }

    /// <summary>
    /// A groupid criterion replaces any Target. The call throws only when there is no Target and no
    /// batch targets (null, or F() of 0), because a target list is still sent as a batch.
    /// </summary>
    private void ConfigureMembers(KeyValueMap<string, string> columns, DataList<string> targets)
    {
      if (columns.ContainsKey("groupid[=]"))
      {
        this.Target = columns.H("groupid[=]");
      }

      if (!StringUtil.UY(this.Target))
      {
        base.RequestParams.mJ("target", this.Target);
      }
      else if (targets == null || targets.F() == 0)
      {
        throw ExceptionFactory.M("OperationException", "A GroupId must be specified to retrieve data from GroupMemberships.", new object[0]);
      }

      // The groupid override is recorded even when Target is blank, as happens when the group ids
      // come from the batch list.
      this.Overrides.a("groupid", this.Target);
    }

    private void ConfigureMessages(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "messages");
      }
    }

    /// <summary>
    /// When the AuthenticateAsPage connection property is blank, nothing is changed. When it is
    /// set, the relation is switched to "feed".
    /// </summary>
    private void ConfigureNewsFeed(string authAsPage, KeyValueMap<string, string> columns)
    {
      if (StringUtil.UY(authAsPage))
      {
        return;
      }

      base.RequestParams.mJ("RelationType", "feed");
    }

    private void ConfigureOutbox(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
    }

    /// <summary>
    /// Pages are always typed "pages", and the first matching branch wins. A parentid without an id
    /// reads the brand children of that parent. An id without search terms is passed as "ID".
    /// Search terms keep the search. With neither a target criterion nor a Target, the caller's own
    /// accounts are listed.
    /// </summary>
    private void ConfigurePages(KeyValueMap<string, string> columns)
    {
      base.RequestParams.mJ("Type", "pages");

      if (columns.ContainsKey("parentid[=]") && !columns.ContainsKey("id[=]"))
      {
        base.RequestParams.mJ("Target", columns.H("parentid[=]"));
        base.RequestParams.mJ("RelationType", "global_brand_children");
        this.PageContext = new RelationSearchOperation();
      }
      else if (columns.ContainsKey("id[=]") && StringUtil.UY(base.SearchTerms))
      {
        base.RequestParams.mJ("ID", columns.H("id[=]"));
      }
      else if (columns.ContainsKey("searchterms[=]") && !StringUtil.UY(base.SearchTerms))
      {
        return;
      }
      else if (!columns.Contains("target[=]") && StringUtil.UY(this.Target))
      {
        base.RequestParams.mJ("RelationType", "accounts");
        this.PageContext = new RelationSearchOperation();
      }
    }

    /// <summary>
    /// Always uses the relation reader. With no Target it lists uploaded photos; with a Target it
    /// lists that target's photos.
    /// </summary>
    private void ConfigurePhotos(KeyValueMap<string, string> columns)
    {
      this.PageContext = new RelationSearchOperation();
      if (StringUtil.UY(this.Target))
      {
        base.RequestParams.mJ("RelationType", "photos/uploaded");
      }
      else
      {
        base.RequestParams.mJ("Target", this.Target);
        base.RequestParams.mJ("RelationType", "photos");
      }
    }

    /// <summary>
    /// Places are looked up with the type "pages". The id is passed only when no search terms are
    /// set, so a search takes precedence over an id.
    /// </summary>
    private void ConfigurePlaces(KeyValueMap<string, string> columns)
    {
      base.RequestParams.mJ("Type", "pages");
      if (columns.ContainsKey("id[=]") && StringUtil.UY(base.SearchTerms))
      {
        base.RequestParams.mJ("ID", columns.H("id[=]"));
      }
    }

    private void ConfigureStats(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or a target must be specified to retrieve {0}.", "stats");
      }
    }

    /// <summary>
    /// An id selects the single-result reader with the type "users". Without an id or Target, the
    /// call needs an access token and defaults Target to "me".
    /// </summary>
    private void ConfigurePosts(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]"))
      {
        base.RequestParams.mJ("Type", "users");
        this.PageContext = new SingleResultReader();
      }
      else if (StringUtil.UY(this.Target))
      {
        if (StringUtil.UY(AccessTokenHelper.M(this.Connection)))
        {
          throw ExceptionFactory.M("OperationException", "Either an Id, Target, or SearchTerms must be specified or an access token must be set in the connection string to retrieve {0}.", "users");
        }

        base.RequestParams.mJ("Target", "me");
      }
    }

    /// <summary>
    /// An id or search terms pass the type "users". Otherwise a valid access token is required and
    /// "me" is passed as "ID". Unlike the other relations, Target is not checked here.
    /// </summary>
    private void ConfigureUsers(KeyValueMap<string, string> columns)
    {
      if (columns.ContainsKey("id[=]") || !StringUtil.UY(base.SearchTerms))
      {
        base.RequestParams.mJ("Type", "users");
      }
      else if (StringUtil.UY(AccessTokenHelper.M(this.Connection)))
      {
        throw ExceptionFactory.M("OperationException", "Either an Id or SearchTerms must be specified or an access token must be set in the connection string to retrieve {0}.", "users");
      }
      else
      {
        base.RequestParams.mJ("ID", "me");
      }
    }

    /// <summary>
    /// Collects each row produced by the fetch into Rows. The argument must be a RecordAdapter, or
    /// the cast throws InvalidCastException.
    /// </summary>
    public void AddRecord(OperationOutput rsbRow)
    {
      DataRow2 row = ((RecordAdapter)rsbRow).L();
      this.Rows.Add(row);
    }

    /// <summary>
    /// Targets still to be requested. ApplyNextPage fills this from a continuation's TargetList,
    /// and otherwise ExecuteRequest fills it from GetTargets. A non-empty list selects the batch
    /// path.
    /// </summary>
    private DataList<string> pendingTargets = null;
    /// <summary>
    /// Token cut from the "NextPage=" prefix of a continuation and handed to RequestBatch. It stays
    /// null on a first request.
    /// </summary>
    private string nextPageToken = null;
  }
}
