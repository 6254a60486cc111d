/*
 * Runs an insights query: it checks inputs and credentials, picks one of three query
 * configurations from the table name and whether an ID or Target was given, and either fetches one
 * request or a batch over a list of targets. Paging state travels in the rows@next value, which
 * holds the remaining target list and an optional inner page token that Execute splits apart on
 * the next call. Rows arrive through AddRow while a fetch runs and are kept in Rows. BuildRows
 * later turns each row into output fields, naming them according to the chosen configuration. The
 * configuration field carries the choice from Execute to the later row-building callbacks.
 */
using System;
using EvdeFen.Sql;

namespace AdInsightsPaging
{
    class InsightsSelect : InsightsQueryBase, IOperation, IDescribable
    {
        /// <summary>
        /// Set in Execute and read later by RunProcessing and ProcessRows, which take no
        /// configuration argument of their own; 0 means a table other than insights, 1 a
        /// Target-only insights query, and 2 an insights query by ID.
        /// </summary>
        private int configuration = 0;

        #region Interface Implementations

        /// <summary>
        /// Returns the static metadata block listing this operation's inputs and outputs. Per its
        /// descriptions, Values appears only in the Target-only case and EndTime only when an ID is
        /// given.
        /// </summary>
        public string Describe()
        {
            TextBuilder sb = new TextBuilder();
            sb.Up("<rsb:info                     desc='Performs a FacebookOps operation.'>");
            sb.Up("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.Up("<input name='ID'        desc='An Id representing insight to retrieve.' />");
            sb.Up("<input name='Target'          desc='An Id representing the target you would like to retrieve insights for. This must be the Id of a Domain, an Application, or a Post made by a Page.' />");
            sb.Up("<input name='Period'    desc='Length of the period during which the insights were collected.'/> ");
            sb.Up("<input name='Fromdatetime'    desc='The earliest time for insight data to have been collected.' />");
            sb.Up("<input name='ToDateTime'      desc='The latest time for insight data to have been collected.' />");
            sb.Up("<output name='ID'            desc='The unique identifier of the insight.' other:appwizard='true' /> ");
            sb.Up("<output name='Target'              desc='An Id representing the target you would like to retrieve insights for. This must be the Id of a Domain, an Application, or a Post made by a Page.' />");
            sb.Up("<output name='Name'          desc='The name of the metric.'/> ");
            sb.Up("<output name='Period'        desc='Length of the period during which the insights were collected.'/> ");
            sb.Up("<output name='Description'   desc='Full description of the metric.'/> ");
            sb.Up("<output name='Values'         desc='Individual data points for the insight returned in an XML aggregate. Only returned when not specifying an Id.'    columnsize='5000'/> ");
            sb.Up("<output name='EndTime'        desc='The end time associated with the specific value for the insight. Only returned when specifying an Id.'/>");
            sb.Up("<output name='RowNumber'      desc='The row number of the result.'/>");
            sb.Up("<output name='Value'          desc='The value valid for the given time.'/>");
            sb.Up("<output name='Time'           desc='The most recent date this insight data is relevant for.'/>");
            sb.Up("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.Up("</rsb:info>");

            return sb.ToString();
        }

        public void Execute(OperationRequest pOp)
        {
            /* Set required bases */
            this.Configure(pOp);


            /* Add page disc properties */
            LoadColumns();

            /* Check for missing required inputs */
            for (int i = 0; i < Columns.Y(); i++)
            {
                // Each column of the loaded page is handed to RequestParams, so LoadColumns must
                // run before this loop.
                RequestParams.lq(Columns.W(i));
            }


            // Kept in a field because BuildRows copies these values onto every output row.
            ExtraParams = Request.lv();


            /* Determine whether pseudo columns are enabled */
            if (!StringUtil.UY(this.Connection.GetConnectionProperty("PseudoColumns")) && this.Connection.GetConnectionProperty("PseudoColumns").Equals("*=*"))
            {
                // Known parameters are copied only when the PseudoColumns connection property is
                // exactly "*=*"; any other non-empty value skips this step.
                InsightsQueryBase.CopyKnownParameters(ExtraParams, Request, RequestParams);
            }


            /* Perform additional preprocessing and prepare for the Request */
            ValidateAppCredentials(Request, Connection);

            // Column mapping built from the parsed statement; its keys have the form "name[kind]",
            // which ApplyConfiguration splits up.
            KeyValueMap<string, string> mapping = RequestOptions.a(this.QueryParser.GetStatement(), QueryParameters, Columns, false);
            DataList<string> targets = RequestOptions.E("target");


            // A continuation token from a previous page overrides the target list taken from the
            // statement, but only when it contains "TargetList=".
            string nPageToken = pOp.lc("rows@next");

            if (!StringUtil.UY(nPageToken) && nPageToken.IndexOf("TargetList=") > -1)
            {
                string pageToken = nPageToken;

                // For "NextPage=abc;TargetList=1,2" the inner token is read from offset 9 (the
                // length of "NextPage=") up to the first ';', giving "abc". The remainder starts
                // at 9 + 3 + 1 = 13, which is "TargetList=1,2".
                if (nPageToken.StartsWith("NextPage="))
                {
                    nPageToken = StringHelper.j(nPageToken, 9, nPageToken.IndexOf(';'));

                    pageToken = StringHelper.E(pageToken, 9 + nPageToken.Length + 1);
                }
                else
                {
                    // A TargetList token without the NextPage prefix carries no inner page token,
                    // so the batch starts each target from its first page.
                    nPageToken = "";
                }

                // Everything after the first '=' is split on commas, so "TargetList=1,2" yields
                // targets 1 and 2.
                targets = StringUtil.iV(StringUtil.u(StringHelper.E(pageToken, pageToken.IndexOf('=') + 1), true, ','));
            }


            // Must run after Target is known. It throws for the insights table when neither ID nor
            // Target is present.
            configuration = DetermineConfiguration(Request);

            /* Check for specific configurations */
            ApplyConfiguration(configuration, Connection, RequestParams, mapping, pOp);


            /* Set request agent for different object types */
            SetPageContext(configuration);



            // Any target list causes a batch request keyed on "target", which carries the mapping
            // and the inner page token. Without targets, a single fetch is made and rows are built
            // right after it.
            try
            {
                if (targets.F() > 0)
                {
                    this.RequestBatch(targets, (IDescribable)this, false, "target", mapping, nPageToken);
                }
                else
                {
                    this.ExecuteFetch((IDescribable)this);

                    /* Set rows@next */
                    ProcessRows(mapping, RequestOptions);
                }
            }
            catch (ConnectorException e)
            {
                // ConnectorException is wrapped in a new ConnectorException before leaving
                // Execute.
                throw new ConnectorException((Exception)e);
            }
        }

        /// <summary>
        /// Both callbacks ignore their arguments and build rows from the configuration chosen in
        /// Execute.
        /// </summary>
        protected internal override void RunProcessing()
        {
            BuildRows(configuration);
        }

        protected internal override void ProcessRows(KeyValueMap<string, string> pMap, ColumnResolver pResolver)
        {
            BuildRows(configuration);
        }
        #endregion

        #region Utilities (Private)

        /// <summary>
        /// When IsApp is non-empty and StringUtil.r gives true, both OAuthClientId and
        /// OAuthClientSecret must be set on the connection. A missing one stops the operation
        /// before any request is made.
        /// </summary>
        void ValidateAppCredentials(OperationRequest pH, ApiConnection pC)
        {
            /* Validate */
            if (!StringUtil.UY(pH.lc("IsApp")) && StringUtil.r(pH.lc("IsApp"), false))
            {
                if (StringUtil.UY(pC.GetConnectionProperty("OAuthClientId")) || StringUtil.UY(pC.GetConnectionProperty("OAuthClientSecret")))
                {
                    throw ExceptionFactory.M("RetrieveInsightsException", "You must be using your own Facebook App to create and retrieve App Insights. Specify the OAuthClientId and OAuthClientSecret connection properties.");
                }
            }
        }

        /// <summary>
        /// Only the insights table (matched case-insensitively) gets a non-zero result. ID takes
        /// precedence over Target, so giving both yields 2.
        /// </summary>
        int DetermineConfiguration(OperationRequest pH)
        {
            int x = 0;

            if (QueryParser.GetStatement().GetTableName().ToLower().Equals("insights"))
            {
                if (!StringUtil.UY(pH.lc("ID")))
                {
                    x = 2;
                }
                else if (!StringUtil.UY(Target))
                {
                    x = 1;
                }
                else
                {
                    throw ExceptionFactory.M("RetrieveInsightsException", "Either an Id or a target must be specified to retrieve Insights.");
                }
            }


            return x;
        }

        /// <summary>
        /// Writes request parameters for the chosen configuration, then applies the fixed-value
        /// entries of the mapping. The call site passes RequestParams as pMO, so configuration 0
        /// writing to RequestParams directly affects the same object.
        /// </summary>
        void ApplyConfiguration(int pConfiguration, ApiConnection pC, OperationOutput pMO, KeyValueMap<string, string> pMap, OperationRequest pOp)
        {
            /* Handle specific configurations */
            if (pConfiguration == 2 || pConfiguration == 1)
            {
                pMO.mJ("Target", Target);
                pMO.mJ("IsApp", "false");

                if (pConfiguration == 1)
                {
                    // The aggregate format defaults to xml; a non-empty AggregateFormat connection
                    // property replaces it in lower case.
                    string visibleFormat = "xml";

                    if (!StringUtil.UY(pC.GetConnectionProperty("AggregateFormat")))
                    {
                        visibleFormat = pC.GetConnectionProperty("AggregateFormat").ToLower();
                    }

                    // Configuration 1 queries the insights relation of the target and returns the
                    // "values" node as one aggregate output named Values.
                    pMO.mJ("RelationType", "insights");
                    pMO.mJ("AggregateFormat", visibleFormat);
                    pMO.mJ("RelativeAggregateXPaths#", "values");
                    pMO.mJ("RelativeAggregateXPathName#", "Values");
                }
            }
            else if (pConfiguration == 0)
            {
                // For other tables, insightname, period and target are taken straight from the
                // request inputs.
                RequestParams.mJ("InsightName", pOp.lc("insightname"));
                RequestParams.mJ("Period", pOp.lc("period"));
                RequestParams.mJ("Target", pOp.lc("target"));
            }


            KeyEnumerator mapKeys = pMap.o();
            while (mapKeys.lz())
            {
                string srcColName = (string)mapKeys.lg();
                string dstColName = pMap.H(srcColName);

                // Each key is split around its brackets, so "Period[=]" gives the column "Period"
                // and the kind "=". Only "=" entries are used here; all other kinds are ignored.
                string realSrcColName = StringHelper.j(srcColName, 0, srcColName.IndexOf('['));
                string colIdType = StringHelper.j(srcColName, srcColName.IndexOf('[') + 1, srcColName.IndexOf(']'));

                if (colIdType.Equals("="))
                {
                    // Overrides records the value before any lowercasing, so BuildRows later
                    // outputs the original case. Only the request parameter gets the lowercased
                    // InsightName.
                    Overrides.a(realSrcColName, dstColName);

                    if (StringHelper.Y(realSrcColName, "InsightName"))
                    {
                        dstColName = dstColName.ToLower();
                    }

                    pMO.mJ(realSrcColName, dstColName);
                }
            }
        }

        /// <summary>
        /// Configurations 0 and 2 use an insights search, while 1 uses a relation search.
        /// </summary>
        void SetPageContext(int pAgentType)
        {
            if (pAgentType == 2 || pAgentType == 0)
            {
                this.PageContext = new InsightsSearchOperation();
            }
            else if (pAgentType == 1)
            {
                PageContext = new RelationSearchOperation();
            }
            else if (PageContext == null)
            {
                PageContext = new InsightsSearchOperation();
            }
        }

        /// <summary>
        /// Each collected row becomes one output record. Fields are set on Request, and
        /// Request.lm() is called once all of them are in place. RowNumber counts from 1, and a
        /// positive RowLimit stops the loop once that many rows are produced.
        /// </summary>
        void BuildRows(int pConfiguration)
        {
            int rowIndex = 0;
            KeyValueMap<string, string> datapoints = new KeyValueMap<string, string>();
            bool removeUnderscores = StringUtil.r(Request.lc("removeunderscores"), false);
            int dpIndex = 0;
            int i = 0;

            while (i < Rows.Y())
            {
                DataRow2 row = (DataRow2)Rows.Q(i);



                //Set appwizard outputs specified in connection objects if they were not specified in the statement or pseudocolumns. 
                string[] appWizardOutputColumns = ExtraParams.lh();
                // Extra parameters from the connection are repeated on every row.
                for (int j = 0; j < appWizardOutputColumns.Length; j++)
                {
                    Request.vn(appWizardOutputColumns[j], ExtraParams.lb(appWizardOutputColumns[j]));
                }

                if (!StringUtil.UY(Target))
                {
                    Request.vn("Target", Target);
                }

                if (!StringUtil.UY(row.o("end_time")))
                {
                    // Only the first ten characters, the length of a yyyy-MM-dd date, are parsed.
                    // The result is written back in the same pattern.
                    string endTime = row.o("end_time").Substring(0, 10);
                    DateRangeParser dt = DateRangeParser.Y(endTime, "yyyy-MM-dd");
                    dt.G(-1);

                    Request.vn("EndTime", dt.eH("yyyy-MM-dd"));
                }


                if (pConfiguration == 2 || pConfiguration == 0)
                {
                    // All value_* columns of the row become data points.
                    RowCollection vCols = row.I("value_*");

                    if (vCols.Y() > 0)
                    {
                        for (int j = 0; j < vCols.Y(); j++)
                        {
                            string columnName = "";

                            if (pConfiguration == 2)
                            {
                                // The datapoints map lives for the whole call, so a source column
                                // keeps the same name on every row. For example, if value_a is
                                // seen first and value_b second, they become DataPoint1 and
                                // DataPoint2 on all rows.
                                if (datapoints.ContainsKey((string)vCols.x(j)))
                                {
                                    columnName = datapoints.H((string)vCols.x(j));
                                }
                                else
                                {
                                    dpIndex++;

                                    columnName = "DataPoint" + dpIndex;
                                    datapoints.a((string)vCols.x(j), columnName);
                                }
                            }
                            else
                            {
                                // Removes the six-character "value_" prefix, so value_page_views
                                // becomes page_views. The removeunderscores input then decides
                                // whether underscores are handled further.
                                columnName = ((string)vCols.x(j)).Substring(6);
                            }

                            if (!StringUtil.UY(columnName))
                            {
                                if (removeUnderscores)
                                {
                                    columnName = StringUtil.q(columnName, "_", "");
                                }

                                Request.vn(columnName, row.o((string)vCols.x(j)));
                            }
                        }
                    }
                    else if (pConfiguration == 2 && row.W("value") == 1)
                    {
                        // An ID query whose row has no value_* columns but a single value column
                        // still produces DataPoint1.
                        Request.vn("DataPoint1", row.o("value"));
                    }

                    if (pConfiguration == 0)
                    {
                        if (row.W("time") == 1)
                        {
                            Request.vn("Time", row.o("time"));
                        }

                        if (row.W("value") == 1)
                        {
                            Request.vn("Value", row.o("value"));
                        }
                    }
                }
                else if (pConfiguration == 1 && row.W("values") == 1)
                {
                    Request.vn("Values", row.o("values"));
                }



                // ID, Name, Period and Description are copied only for the two insights
                // configurations.
                if (pConfiguration == 1 || pConfiguration == 2)
                {
                    if (row.W("id") == 1)
                    {
                        Request.vn("ID", row.o("ID"));
                    }

                    if (row.W("Name") == 1)
                    {
                        Request.vn("Name", row.o("Name"));
                    }

                    if (row.W("Period") == 1)
                    {
                        Request.vn("Period", row.o("Period"));
                    }

                    if (row.W("Description") == 1)
                    {
                        Request.vn("Description", row.o("Description"));
                    }
                }

                // Fixed mapping values are written after the row's own fields and are applied the
                // same way to every row.
                KeyEnumerator overrideKeys = Overrides.o();
                while (overrideKeys.lz())
                {
                    string key = (string)overrideKeys.lg();
                    Request.vn(key, Overrides.H(key));
                }


                rowIndex++;
                Request.vn("RowNumber", "" + rowIndex);

                // A Nextpage value starting with "TargetList=" is exposed as rows@next. Execute
                // parses that value on the following call to resume the batch.
                string npage = row.o("Nextpage");
                if (!StringUtil.UY(npage) && npage.StartsWith("TargetList="))
                {
                    Request.vn("rows@next", npage);
                }

                Request.lm();

                // The limit is checked after the row is finished, so the row that reaches RowLimit
                // is still output.
                if (rowIndex >= RowLimit && RowLimit > 0)
                {
                    break;
                }

                i++;
            }
        }
        #endregion

        #region ParserCallback impl
        /// <summary>
        /// Parser callback that stores each parsed record in Rows, where BuildRows reads it later.
        /// </summary>
        public void AddRow(OperationOutput pO)
        {
            DataRow2 o = ((RecordAdapter)(object)pO).L();
            Rows.Add((object)o);
        }
        #endregion
    }
}
