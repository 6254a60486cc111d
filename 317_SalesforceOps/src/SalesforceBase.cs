/*
 * Prepares row writes for Salesforce operations along one of three paths, chosen per call. The
 * bulk-job path packs rows from a staging query into XML chunks and submits each chunk as a batch
 * of one job. The per-batch path sends rows as indexed request properties in groups of at most
 * 200. The single-row path builds one row from the command inputs. BulkOperationBase holds the
 * shared state: Initialize must run first to set ActiveContext and Request, and Results is filled
 * only by the collector passed to each query or operation, which AddRowOperation implements by
 * appending each received record; each step clears Results before its call so it reads only that
 * call's rows, while ConnectionHelper copies connection and session settings into the request.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SalesforceOps
{
    /// <summary>
    /// Base for write commands: turns the rows returned by a staging SELECT into calls of the
    /// mapped operation commands. It also holds the context, request properties and result list
    /// that those calls share.
    /// </summary>
    internal class BulkOperationBase
    {
        /// <summary>
        /// Filled by the IResultCollector passed to RunQuery and RunOperation. Methods here clear
        /// it before a call and read it afterwards, so its content is valid only until the next
        /// call.
        /// </summary>
        protected internal NodeList Results = new NodeList();
        /// <summary>
        /// Set by Initialize and null until then, so Initialize must run before any other instance
        /// method.
        /// </summary>
        protected internal CommandContext ActiveContext = null;
        /// <summary>
        /// One property set reused for every operation call of a command. Per-row keys are removed
        /// and rewritten group by group rather than the whole set being rebuilt.
        /// </summary>
        protected internal ConnectionProperties Request = null;
        /// <summary>
        /// Default and upper bound for rows per XML chunk in RunBulkJob. A batchsize connection
        /// value replaces it only when strictly between 0 and this value.
        /// </summary>
        public static int MaxBatchSize = 5000;
        /// <summary>
        /// Used by the single-row path of AddRowOperation for xsd:date columns.
        /// </summary>
        public static string DateFormat = "yyyy-MM-dd";
        /// <summary>
        /// Used for xsd:dateTime columns; zzz appends the UTC offset with a colon, such as +02:00.
        /// </summary>
        public static string DateTimeFormat = "yyyy-MM-dd'T'HH:mm:sszzz";

        /// <summary>
        /// Must be called first: binds the context, makes a fresh property set and fills it through
        /// ConnectionHelper, which may also log in and cache a session.
        /// </summary>
        protected internal void Initialize(CommandContext context)
        {
            this.ActiveContext = context;
            this.Request = context.NewProperties();
            ConnectionHelper.PopulateConnectionParams(context, this.Request);
        }

        /// <summary>
        /// Maps an operation name to a new command instance by exact, case-sensitive match. An
        /// unmapped name throws ParseFailure instead of returning null. SubmitRows and
        /// AddRowOperation call this once per send, so each send gets a fresh command.
        /// </summary>
        public static ICommand CreateOperation(string operationName)
        {
            ICommand nxVar = null;
            if (operationName.Equals("salesforceQuery"))
            {
                nxVar = new SalesforceQueryOperation();
            }
            else
            {
                if (operationName.Equals("salesforceQueryMore"))
                {
                    nxVar = new SalesforceQueryMoreOperation();
                }
                else
                {
                    if (operationName.Equals("salesforceUpdateRow"))
                    {
                        nxVar = new UpdateOperation();
                    }
                    else
                    {
                        if (operationName.Equals("salesforceDeleteRow"))
                        {
                            nxVar = new DeleteOperation();
                        }
                        else
                        {
                            if (operationName.Equals("salesforceAddRow"))
                            {
                                nxVar = new AddOperation();
                            }
                            else
                            {
                                if (operationName.Equals("salesforceUpdateRow"))
                                {
                                    nxVar = new UpdateOperation();
                                }
                                else
                                {
                                    if (operationName.Equals("salesforceUpsertRow"))
                                    {
                                        nxVar = new UpsertOperation();
                                    }
                                    else
                                    {
                                        if (operationName.Equals("salesforceDeleteRow"))
                                        {
                                            nxVar = new DeleteOperation();
                                        }
                                        else
                                        {
                                            if (operationName.Equals("salesforceGetCustomReport"))
                                            {
                                                nxVar = new GetCustomReportOperation();
                                            }
                                            else
                                            {
                                                throw new ParseFailure("operation", "The operation [" + operationName + "] has not been mapped.");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return nxVar;
        }

        /// <summary>
        /// Per-batch path: looks up the staging SELECT for the operation in the _query properties
        /// and hands it to SubmitRows. It returns false when the operation is not one of the four
        /// or its statement is empty, which tells AddRowOperation to fall back to the single-row
        /// path.
        /// </summary>
        public bool ExecuteBulk(string operation, IResultCollector collector)
        {
            bool flag = false;
            // Staging statements and the target table name live in the _query properties of the
            // language service.
            LanguageService ee = (LanguageService)this.ActiveContext.GetService("language.service");
            ConnectionProperties bc = ee.GetProperties("_query");
            
            if (operation.Equals("salesforceUpdateRow"))
            {
                string updateSelect = bc.Get("UPDATESELECT");
                if (!ConnectionUtils.IsEmpty(updateSelect))
                {
                    this.SubmitRows(updateSelect, "update", operation, collector);
                    flag = true;
                }

            }
            else
            {
               
                if (operation.Equals("salesforceDeleteRow"))
                {
                    string deleteSelect = bc.Get("DELETESELECT");
                    if (!ConnectionUtils.IsEmpty(deleteSelect))
                    {
                        this.SubmitRows(deleteSelect, "delete", operation, collector);
                        flag = true;
                    }
                }
                else
                {
                    
                    if (operation.Equals("salesforceAddRow"))
                    {
                        string insertSelect = bc.Get("INSERTSELECT");
                        if (!ConnectionUtils.IsEmpty(insertSelect))
                        {
                            // An insert whose SELECT mentions [externalidcolumn], in any letter
                            // case, is run as an upsert so that column can serve as the match key.
                            if (insertSelect.ToLower().Contains("[externalidcolumn]"))
                            {
                                operation = "salesforceUpsertRow";
                                this.SubmitRows(insertSelect, "upsert", operation, collector);
                            }
                            else
                            {
                                this.SubmitRows(insertSelect, "insert", operation, collector);
                            }
                            flag = true;
                        }

                    }
                    else
                    {
                        if (operation.Equals("salesforceUpsertRow"))
                        {
                            string insertSelect = bc.Get("INSERTSELECT");
                            if (ConnectionUtils.IsEmpty(insertSelect))
                            {
                                // UPSERTSELECT is read only when INSERTSELECT is empty; if both
                                // are empty nothing is submitted and false is returned.
                                insertSelect = bc.Get("UPSERTSELECT");
                            }
                            if (!ConnectionUtils.IsEmpty(insertSelect))
                            {
                                this.SubmitRows(insertSelect, "upsert", operation, collector);
                                flag = true;
                            }
                        }
                    }
                }
            }
            return flag;
        }
        
        /// <summary>
        /// Runs the staging query, then sends its rows to the mapped operation in groups. Each
        /// group's values go into Request as indexed keys, followed by one operation call per
        /// group. Responses collect in Results for the caller to read afterwards.
        /// </summary>
        public void SubmitRows(string query, string action, string operation, IResultCollector collector)
        {
            string str = "";
            // The query must contain ' FROM ' (case-sensitive, with spaces) after its first
            // character. For 'SELECT * FROM T#TEMP' the index is 8, and the text from 14 on gives
            // 'T#TEMP'.
            if (query.IndexOf(" FROM ") > 0)
            {
                str = StringUtil.Substring(query, query.IndexOf(" FROM ") + 6);
            }
            if (str.Equals(""))
            {
                throw new ConfigurationException("Unable to determine the name of the temporary table used to perform the bulk operation!");
            }
            LanguageService ee = (LanguageService)this.ActiveContext.GetService("language.service");
            ConnectionProperties bc = ee.GetProperties("_query");
            // Column types are read before Results is cleared below, because ReadTableMetadata
            // takes its rows out of Results.
            NodeDictionary ph = this.ReadTableMetadata(bc.Get("table"), collector);
            ConnectionProperties bc2 = this.ActiveContext.NewProperties();
            bc2.Set("query", query);
            bc2.Set("connection", "");
            // Cleared so Results holds only the staging rows returned through the collector.
            this.Results.Clear();
            ((CommandRunner)this.ActiveContext).RunQuery(new QueryRequest(), bc2, collector, null);
            // AllOrNone and batchsize are read from the shared _connection properties, not from
            // Request.
            ConnectionProperties bc3 = ee.GetProperties("_connection");
            bool flag = false;
            if (!ConnectionUtils.IsEmpty(bc3.Get("allornone")))
            {
                flag = ConnectionUtils.ToBoolean(bc3.Get("allornone"), false);
                // With AllOrNone on, more than 200 staging rows are refused before anything is
                // sent.
                if (flag && (this.Results.Size() > 200))
                {
                    throw new ConfigurationException("The AllOrNone connection property cannot be used when " + action + "ing more than 200 records at a time. Please set AllOrNone to false.");
                }
            }
            // Group size is 200 by default. batchsize is honoured only from 1 to 199, so 50 gives
            // groups of 50 while 500 or 0 leaves 200.
            int num = 200;
            if (!ConnectionUtils.IsEmpty(bc3.Get("batchsize")))
            {
                int num2 = ConnectionUtils.ToInt(bc3.Get("batchsize"));
                if ((num2 > 0) && (num2 < 200))
                {
                    num = num2;
                }
            }
            // Copies the staging rows out so Results can be cleared and reused for the operation
            // responses.
            NodeList pw = new NodeList();
            for (int i = 0; i < this.Results.Size(); i++)
            {
                pw.Add(this.Results.GetItem(i));
            }
            int num4 = 0;
            this.Results.Clear();
            // AllOrNone also decides whether the operation raises service errors; it is written as
            // lower-case true or false.
            this.Request.Set("throwsoaperrors", Convert.ToString(flag).ToLower());
            if (pw.Size() > 0)
            {
                ResultRecord sZVar = (ResultRecord)pw.GetNode(0);
                // Column names come from the first row and are reused for every row.
                NodeList pw2 = sZVar.GetNames("*");
                for (int j = 0; j < pw.Size(); j++)
                {
                    ResultRecord sZVar2 = (ResultRecord)pw.GetNode(j);
                    // At the start of each group, the new:* and id#* entries left by the previous
                    // group are removed before the group is rebuilt.
                    if (num4 == 0)
                    {
                        this.Request.Remove("new:*");
                        this.Request.Remove("id#*");
                    }
                    for (int k = 0; k < pw2.Size(); k++)
                    {
                        string str2 = (string)pw2.GetItem(k);
                        string str3 = sZVar2.GetValue(str2);
                        // Non-empty values of datetime or date columns are reparsed: datetime uses
                        // the formatter's default pattern and date uses yyyy-MM-dd. Columns
                        // missing from the metadata pass through unchanged.
                        if (!ConnectionUtils.IsEmpty(str3))
                        {
                            ColumnInfo column = (ColumnInfo)ph.Get(str2.ToLower());
                            if (column != null)
                            {
                                if (column.DataType.Equals("datetime"))
                                {
                                    DateFormatter parsedDate = DateFormatter.Parse(str3, false, true);
                                    str3 = parsedDate.Format("");
                                }
                                else 
                                {
                                    if (column.DataType.Equals("date"))
                                    {
                                        DateFormatter parsedDate = DateFormatter.Parse(str3, false, true);
                                        str3 = parsedDate.Format("yyyy-MM-dd");
                                    }
                                }
                            }
                        }
                        // For update and delete, the id column goes to the indexed id key rather
                        // than new:id, which the count check below relies on.
                        if ((action.Equals("update") || action.Equals("delete")) && str2.Equals("id"))
                        {
                            this.Request.SetIndexed("id", str3, num4);
                        }
                        else
                        {
                            // For upsert, externalidcolumn is written as a single key that is not
                            // indexed, once for each row.
                            if (action.Equals("upsert") && str2.Equals("externalidcolumn"))
                            {
                                this.Request.Set("externalidcolumn", str3);
                            }
                            else
                            {
                                // Every other column is sent as new:<name> at the row's index
                                // within the group. An empty string also sets null:<name>, so an
                                // empty Phone at index 3 sets both new:Phone and null:Phone for
                                // index 3.
                                this.Request.SetIndexed("new:" + str2, str3, num4);
                                if ((str3 != null) && str3.Equals(""))
                                {
                                    this.Request.SetIndexed("null:" + str2, "true", num4);
                                }
                            }
                        }
                    }
                    num4++;
                    // A full group is sent here. For example, 450 rows in groups of 200 send at
                    // rows 200 and 400, leaving 50 for the tail block below.
                    if (num4 == num)
                    {
                        this.Request.Set("connectionobject", ConnectionHelper.GetConnectionObject(this.ActiveContext));
                        // For update and delete, every row in the group must have supplied an id.
                        // Otherwise the command stops with IdNotFound before this group is sent,
                        // though earlier groups have already run.
                        if ((action.Equals("update") || action.Equals("delete")) && (this.Request.CountOf("id") != num4))
                        {
                            throw new ParseFailure("IdNotFound", "The Id column was not specified for all the rows to be updated or deleted.");
                        }
                        ((CommandRunner)this.ActiveContext).RunOperation(CreateOperation(operation), this.Request, collector);
                        num4 = 0;
                    }
                }
                // Sends the final partial group, with the same id check.
                if (num4 > 0)
                {
                    this.Request.Set("connectionobject", ConnectionHelper.GetConnectionObject(this.ActiveContext));
                    if ((action.Equals("update") || action.Equals("delete")) && (this.Request.CountOf("id") != num4))
                    {
                        throw new ParseFailure("IdNotFound", "The Id column was not specified for all the rows to be updated or deleted.");
                    }
                    ((CommandRunner)this.ActiveContext).RunOperation(CreateOperation(operation), this.Request, collector);
                    num4 = 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds the LastResultInfo#TEMP table and inserts one row per result record, holding
        /// the id, success flag, error status code and error message. A null value becomes empty
        /// text between the quotes, because string concatenation treats null as empty.
        /// </summary>
        public void LogResults(NodeList results)
        {
            ConnectionProperties bc = this.ActiveContext.NewProperties();
            bc.Set("query", "DROP TABLE IF EXISTS LastResultInfo#TEMP");
            bc.Set("connection", "");
            ((CommandRunner)this.ActiveContext).RunQuery(new SqlCommandRequest(), bc, null, null);
            bc.Set("query", "CREATE TABLE IF NOT EXISTS LastResultInfo#TEMP (Id String(30), Success Boolean, ErrorStatusCode Integer, ErrorMessage String(2000))");
            bc.Set("connection", "");
            ((CommandRunner)this.ActiveContext).RunQuery(new SqlCommandRequest(), bc, null, null);
            for (int i = 0; i < results.Size(); i++)
            {
                ResultRecord sZVar = (ResultRecord)results.GetNode(i);
                string id = sZVar.GetValue("id");
                bool success = ConnectionUtils.ToBoolean(sZVar.GetValue("success"), false);
                string errorStatusCode = sZVar.GetValue("errors_statuscode");
                string errorMessage = sZVar.GetValue("errors_message");
                // success is the C# bool text, True or False, placed in quotes.
                bc.Set("query", "INSERT INTO LastResultInfo#TEMP (Id, Success, ErrorStatusCode, ErrorMessage) VALUES ('" + QuoteSql(id) + "', '" + success + "', '" + QuoteSql(errorStatusCode) + "', '" + QuoteSql(errorMessage) + "')");
                bc.Set("connection", "");
                ((CommandRunner)this.ActiveContext).RunQuery(new SqlCommandRequest(), bc, null, null);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal, so O'Neil becomes
        /// O''Neil. null is returned as null.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Bulk-job path: picks the staging SELECT and action the way ExecuteBulk does and turns
        /// its rows into XML chunks of at most the batch size. It creates one job, sends one batch
        /// per chunk, records the batch and job ids in Info#TEMP and finally drops the staging
        /// table. It returns true whenever a statement was found, even if that statement returned
        /// no rows.
        /// </summary>
        protected internal bool RunBulkJob(string operation, IResultCollector collector)
        {
            bool flag = false;
            LanguageService ee = (LanguageService)this.ActiveContext.GetService("language.service");
            ConnectionProperties bc = ee.GetProperties("_query");
            string str = "";
            string str2 = "";
            if (operation.Equals("salesforceUpdateRow"))
            {
                str2 = "update";
                str = bc.Get("UPDATESELECT");
            }
            else
            {
                if (operation.Equals("salesforceDeleteRow"))
                {
                    str2 = "delete";
                    str = bc.Get("DELETESELECT");
                }
                else
                {
                    if (operation.Equals("salesforceAddRow"))
                    {
                        str2 = "insert";
                        str = bc.Get("INSERTSELECT");
                        // As in ExecuteBulk, an [externalidcolumn] placeholder turns the insert
                        // into an upsert.
                        if (str.ToLower().Contains("[externalidcolumn]"))
                        {
                            str2 = "upsert";
                        }
                    }
                    else
                    {
                        if (operation.Equals("salesforceUpsertRow"))
                        {
                            str2 = "upsert";
                            str = bc.Get("INSERTSELECT");
                            if (ConnectionUtils.IsEmpty(str))
                            {
                                str = bc.Get("UPSERTSELECT");
                            }
                        }
                    }
                }
            }
            if ((str != null) && (str.Length > 0))
            {
                ConnectionProperties bc2 = ee.GetProperties("_connection");
                // Chunk size defaults to MaxBatchSize. batchsize counts only from 1 to
                // MaxBatchSize minus 1, so 1000 gives chunks of 1000 while 9000 leaves 5000.
                int num = BulkOperationBase.MaxBatchSize;
                if (!ConnectionUtils.IsEmpty(bc2.Get("batchsize")))
                {
                    int num2 = ConnectionUtils.ToInt(bc2.Get("batchsize"));
                    if ((num2 > 0) && (num2 < BulkOperationBase.MaxBatchSize))
                    {
                        num = num2;
                    }
                }
                flag = true;
                string str3 = "";
                // The table name after FROM is kept here, because that table is dropped at the
                // end.
                if (str.IndexOf(" FROM ") > 0)
                {
                    str3 = StringUtil.Substring(str, str.IndexOf(" FROM ") + 6);
                }
                if (str3.Equals(""))
                {
                    throw new ConfigurationException("Unable to determine the name of the temporary table used to perform the bulk operation!");
                }
                string objectName = bc.Get("table");
                string externalIdColumnValue = "";
                // Upsert matches on id unless a row supplies an externalidcolumn value below.
                if (str2.Equals("upsert"))
                {
                    externalIdColumnValue = "id";
                }
                StringBuilder sb = new StringBuilder();
                NodeList aggregates = new NodeList();
                NodeDictionary changed_cols = this.ReadTableMetadata(objectName, collector);
                ConnectionProperties q = this.ActiveContext.NewProperties();
                q.Set("query", str);
                q.Set("connection", "");
                this.Results.Clear();
                ((CommandRunner)this.ActiveContext).RunQuery(new QueryRequest(), q, collector, null);
                // With no staging rows, no chunks are built, but the job is still created below.
                if (this.Results.Size() > 0)
                {
                    int num3 = 0;
                    ResultRecord sZVar = (ResultRecord)this.Results.GetNode(0);
                    NodeList pw2 = sZVar.GetNames("*");
                    // Each chunk is one document shaped
                    // <Object><Row><Col>value</Col>...</Row>...</Object>.
                    sb.Append("<" + objectName + ">");
                    for (int j = 0; j < this.Results.Size(); j++)
                    {
                        num3++;
                        ResultRecord sZVar2 = (ResultRecord)this.Results.GetNode(j);
                        for (int k = 0; k < pw2.Size(); k++)
                        {
                            string str5 = (string)pw2.GetItem(k);
                            // The <Row> tag opens on the first column, even when that column is
                            // externalidcolumn and is skipped.
                            if (k == 0)
                            {
                                sb.Append("<Row>");
                            }
                            string str6 = sZVar2.GetValue(str5);
                            if (!ConnectionUtils.IsEmpty(str6))
                            {
                                ColumnInfo column = (ColumnInfo)changed_cols.Get(str5.ToLower());
                                if (column != null)
                                {
                                    if (column.DataType.Equals("datetime"))
                                    {
                                        DateFormatter parsedDate = DateFormatter.Parse(str6, false, true);
                                        str6 = parsedDate.Format("");
                                    }
                                    else
                                    {
                                        if (column.DataType.Equals("date"))
                                        {
                                            DateFormatter parsedDate = DateFormatter.Parse(str6, false, true);
                                            str6 = parsedDate.Format("yyyy-MM-dd");
                                        }
                                    }
                                }
                            }
                            // externalidcolumn is not written into the row. Its value becomes the
                            // job's ExternalIdColumn, and each row read overwrites it.
                            if (str5.ToLower().Equals("externalidcolumn"))
                            {
                                externalIdColumnValue = str6;
                                continue;
                            }
                            // Null values are left out of the row; non-null values are
                            // XML-encoded.
                            if (str6 != null)
                            {
                                sb.Append("<" + str5 + ">" + ConnectionUtils.XmlEncode(str6) + "</" + str5 + ">");
                            }
                        }
                        sb.Append("</Row>");
                        // When a chunk fills, it is closed and stored and a new one is opened. For
                        // example, 12000 rows at 5000 give chunks of 5000, 5000 and 2000.
                        if (num3 == num)
                        {
                            sb.Append("</" + objectName + ">");
                            aggregates.Add(sb.ToString());
                            sb.Remove(0, sb.Length);
                            sb.Append("<" + objectName + ">");
                            num3 = 0;
                        }
                    }
                    // A chunk holding only its opening tag is not stored. This happens when the
                    // row count is an exact multiple of the chunk size.
                    if (!sb.ToString().Equals("<" + objectName + ">"))
                    {
                        sb.Append("</" + objectName + ">");
                        aggregates.Add(sb.ToString());
                    }
                }
                // The job is created even when there are no rows. Getting no result back from that
                // call throws.
                this.Request.Set("ObjectName", objectName);
                this.Request.Set("Action", str2);
                this.Request.Set("ConcurrencyMode", "Parallel");
                this.Request.Set("ExternalIdColumn", externalIdColumnValue);
                this.Results.Clear();
                ((CommandRunner)this.ActiveContext).RunOperation(new CreateJobRequest(), this.Request, collector);
                if (this.Results.Size() == 0)
                {
                    throw new ConfigurationException("Unable to create a job for the batch!");
                }
                // The job id comes from the first result of the create-job call.
                string str8 = ((ResultRecord)this.Results.GetItem(0)).GetValue("id");
                if (aggregates.Size() > 0)
                {
                    this.Results.Clear();
                    NodeList pw3 = new NodeList();
                    for (int i = 0; i < aggregates.Size(); i++)
                    {
                        // Each chunk is sent as its own batch under the job id.
                        this.Request.Set("id", str8);
                        this.Request.Set("aggregate", (string)aggregates.GetItem(i));
                        ((CommandRunner)this.ActiveContext).RunOperation(new CreateBatchRequest(), this.Request, collector);
                        string str9 = ((ResultRecord)this.Results.GetItem(0)).GetValue("id");
                        pw3.Add(str9);
                    }
                    // jobid and batchid are left on Request; batchid is read from the first
                    // collected result.
                    this.Request.Set("jobid", str8);
                    this.Request.Set("batchid", ((ResultRecord)this.Results.GetItem(0)).GetValue("id"));
                    q.Set("query", "DROP TABLE IF EXISTS LastResultInfo#TEMP");
                    q.Set("connection", "");
                    ((CommandRunner)this.ActiveContext).RunQuery(new SqlCommandRequest(), q, null, null);
                    q.Set("query", "CREATE TABLE IF NOT EXISTS Info#TEMP (BatchId String(30), JobId String(30), TableName String(255))");
                    q.Set("connection", "");
                    this.Results.Clear();
                    ((CommandRunner)this.ActiveContext).RunQuery(new SqlCommandRequest(), q, null, null);
                    // Info#TEMP gets one row per submitted batch, holding the job id and the
                    // object name.
                    for (int i = 0; i < pw3.Size(); i++)
                    {
                        string str10 = (string)pw3.GetItem(i);
                        q.Set("query", "INSERT INTO Info#TEMP (BatchId, JobId, TableName) VALUES ('" + QuoteSql(str10) + "', '" + QuoteSql(str8) + "', '" + QuoteSql(objectName) + "')");
                        q.Set("connection", "");
                        this.Results.Clear();
                        ((CommandRunner)this.ActiveContext).RunQuery(new SqlCommandRequest(), q, collector, null);
                    }
                }
                // The staging table named after FROM is dropped whether or not any chunk was sent.
                q.Set("query", "DROP TABLE " + str3);
                q.Set("connection", "");
                this.Results.Clear();
                ((CommandRunner)this.ActiveContext).RunQuery(new SqlCommandRequest(), q, collector, null);
            }
            return flag;
        }

        /// <summary>
        /// Describes the table through DescribeTableRequest and returns its columns keyed by
        /// lower-cased name, so callers look them up with ToLower(). The rows are read from Results
        /// as the collector appended them, and Results is not cleared first, so callers clear it
        /// before running their next step.
        /// </summary>
        protected internal NodeDictionary ReadTableMetadata(string tableName, IResultCollector collector)
        {
            NodeDictionary ph = new NodeDictionary();
            LanguageService ee = (LanguageService)this.ActiveContext.GetService("language.service");
            ConnectionProperties bc = ee.GetProperties("_connection");
            ConnectionProperties bc2 = this.ActiveContext.NewProperties();
            bc2.Set("query:table", tableName);
            bc2.Set("sysresults", "TRUE");
            bc2.Set("connectionobject", bc.Get("connectionobject"));
            ((CommandRunner)this.ActiveContext).RunOperation(new DescribeTableRequest(), bc2, collector);
            for (int i = 0; i < this.Results.Size(); i++)
            {
                ResultRecord sZVar = (ResultRecord)this.Results.GetItem(i);
                ColumnInfo zs = new ColumnInfo();
                zs.Name = sZVar.GetValue("columnname");
                zs.DataType = sZVar.GetValue("systemdatatype");
                zs.IsKey = ConnectionUtils.ToBoolean(sZVar.GetValue("iskey"), false);
                zs.IsReadOnly = ConnectionUtils.ToBoolean(sZVar.GetValue("isreadonly"), false);
                ph.Put(zs.Name.ToLower(), zs);
            }
            NodeDictionary ph2 = ph;
            return ph2;
        }
        
        /// <summary>
        /// Pushes each given row to the command output: its values are copied into the current
        /// output record and PushOutput emits it, once per row.
        /// </summary>
        public void CopyRowsBack(NodeList rows)
        {
            for (int i = 0; i < rows.Size(); i++)
            {
                ResultRecord sZVar = (ResultRecord)rows.GetNode(i);
                ResultRecord sZVar2 = ((ResultWrapper)this.ActiveContext.GetOutput()).GetRecord();
                sZVar2.SetValues(sZVar.GetValues());
                this.ActiveContext.PushOutput();
            }
        }
    }

    /// <summary>
    /// Column metadata built by ReadTableMetadata. DataType holds the system data type and is
    /// compared against datetime and date when rows are formatted.
    /// </summary>
    internal sealed class ColumnInfo
    {
        public string Name = "";
        public string DataType = "";
        public bool IsKey = false;
        public bool IsReadOnly = false;
    }

    //Class AddRow
    internal class AddRowOperation : BulkOperationBase, ICommand, IResultCollector
    {
        /// <summary>
        /// Add-row command: sets the object name and decides between insert and upsert. It then
        /// tries the bulk-job path when usebulkapi is true, or the per-batch path otherwise. When
        /// the chosen path found no staging statement, it builds one row from the command inputs
        /// and runs the operation once. Per-batch results go to LogResults; anything else goes to
        /// WriteFirstResult.
        /// </summary>
        public void Execute(CommandContext context)
        {
            base.Initialize(context);
            string operation = "salesforceAddRow";
            LanguageService ee = (LanguageService)this.ActiveContext.GetService("language.service");
            ConnectionProperties bc = ee.GetProperties("_connection");
            ConnectionProperties bc2 = ee.GetProperties("_query");
            this.Request.Set("objectname", bc2.Get("table"));
            // A supplied externalidcolumn input forces an upsert on that column. Otherwise an
            // IsUpsert value of true forces an upsert on id.
            if (!ConnectionUtils.IsEmpty(context.GetInput("externalidcolumn")))
            {
                this.Request.Set("externalidcolumn", context.GetInput("externalidcolumn"));
                operation = "salesforceUpsertRow";
            }
            else if (bc2.Get("IsUpsert").Equals("true"))
                {
                    this.Request.Set("externalidcolumn", "id");
                    operation = "salesforceUpsertRow";
                }
            bool flag = false;
            bool flag2 = false;
            bool flag3 = ConnectionUtils.ToBoolean(bc.Get("usebulkapi"), false);
            if (flag3)
            {
                flag = this.RunBulkJob(operation, this);
            }
            else
            {
                flag2 = this.ExecuteBulk(operation, this);
            }
            // Single-row path, taken only when the chosen path reported no staging statement.
            if (!((flag || flag2)))
            {
                ConnectionProperties bc3 = context.NewProperties();
                ConnectionUtils.CopyProperties(bc, bc3, false);
                bc3.Set("query:table", bc2.Get("table"));
                bc3.Set("connectionobject", bc.Get("connectionobject"));
                // Cleared so the describe rows are the only content read below.
                this.Results.Clear();
                ((CommandRunner)this.ActiveContext).RunOperation(new DescribeTableRequest(), bc3, this);
                for (int i = 0; i < this.Results.Size(); i++)
                {
                    ResultRecord sZVar = (ResultRecord)this.Results.GetItem(i);
                    // Pseudo and read-only columns are skipped, except the external id column
                    // during an upsert, which is kept so records can be matched.
                    if ((ConnectionUtils.ToBoolean(sZVar.GetValue("IsPseudoColumn"), false) || ConnectionUtils.ToBoolean(sZVar.GetValue("IsReadOnly"), false)) && 
                        !(((operation.Equals("salesforceUpsertRow") && this.Request.Get("externalidcolumn").ToLower().Equals(sZVar.GetValue("columnname").ToLower())))))
                    {
                        continue;
                    }
                    string columnName = sZVar.GetValue("columnName");
                    string str3 = sZVar.GetValue("int_dstype");
                    // Only columns with a non-null input are sent; an absent input leaves the
                    // column out.
                    if (context.GetInput(columnName) != null)
                    {
                        string str4 = context.GetInput(columnName);
                        // xsd:dateTime inputs are reformatted with DateTimeFormat and xsd:date
                        // inputs with DateFormat; other types are sent as given.
                        if ((str3.Equals("xsd:date") || str3.Equals("xsd:dateTime")))
                        {
                            DateFormatter parsedDate = DateFormatter.Parse(str4, false, true);
                            if (str3.EndsWith("xsd:dateTime"))
                            {
                                str4 = parsedDate.Format(BulkOperationBase.DateTimeFormat);
                            }
                            else
                            {
                                if (str3.EndsWith("xsd:date"))
                                {
                                    str4 = parsedDate.Format(BulkOperationBase.DateFormat);
                                }
                            }
                        }
                        this.Request.Set("new:" + columnName, str4);
                    }
                }
                this.Request.Set("connectionobject", ConnectionHelper.GetConnectionObject(context));
                // Cleared so WriteFirstResult sees only this call's responses.
                this.Results.Clear();
                ((CommandRunner)this.ActiveContext).RunOperation(BulkOperationBase.CreateOperation(operation), this.Request, this);
            }
            // Per-batch results are logged to a table; any other outcome writes only the first
            // result as output.
            if (flag2)
            {
                this.LogResults(this.Results);
            }
            else
            {
                this.WriteFirstResult(this.Results);
            }
        }

        /// <summary>
        /// Returns the command's info markup, which describes its wildcard input and its id output.
        /// </summary>
        public string GetDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<rsb:info                     desc='Adds a new entity or set of entities to a given table.'>");
            builder.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
            builder.Append("<output name='id'             desc='Id of the inserted entity.' />");
            builder.Append("<output name='*'              desc='Entities may be returned with additional values.' />");
            builder.Append("</rsb:info>");
            return builder.ToString();
        }

        /// <summary>
        /// Collector callback: every row from a query or operation this command runs is appended to
        /// Results, which is how the base methods receive data.
        /// </summary>
        public void ReceiveRow(ConnectionProperties row)
        {
            ResultRecord sZVar = ((ResultWrapper)row).GetRecord();
            this.Results.Add(sZVar);
        }

        /// <summary>
        /// Outputs the first result's id and success value as one pushed row; nothing is pushed
        /// when there are no results.
        /// </summary>
        private void WriteFirstResult(NodeList results)
        {
            if (results.Size() > 0)
            {
                ResultRecord sZVar = (ResultRecord)results.GetNode(0);
                this.ActiveContext.SetOutput("id", sZVar.GetValue("id"));
                this.ActiveContext.SetOutput("successs", sZVar.GetValue("sf:success"));
                this.ActiveContext.PushOutput();
            }
        }
    }
    /// <summary>
    /// Static helpers over the _connection properties shared through the language service.
    /// </summary>
    internal class ConnectionHelper
    {
        /// <summary>
        /// Copies each non-empty connection setting into the request properties, often under a new
        /// key, and ensures a session. When no session is cached or the cached one has expired, and
        /// a user is set without initiateOAuth, it logs in and caches the session id, server and
        /// expiry back into _connection for later calls.
        /// </summary>
        public static void PopulateConnectionParams(CommandContext context, ConnectionProperties properties)
        {
            LanguageService ee = (LanguageService)context.GetService("language.service");
            ConnectionProperties bc = ee.GetProperties("_connection");
            if (!ConnectionUtils.IsEmpty(bc.Get("user")))
            {
                properties.Set("user", bc.Get("user"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("password")))
            {
                properties.Set("password", bc.Get("password"));
            }
            // securitytoken takes priority over accesstoken; both are sent as accesstoken.
            if (!ConnectionUtils.IsEmpty(bc.Get("securitytoken")))
            {
                properties.Set("accesstoken", bc.Get("securitytoken"));
            }
            else if (!ConnectionUtils.IsEmpty(bc.Get("accesstoken")))
            {
                properties.Set("accesstoken", bc.Get("accesstoken"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("allornone")))
            {
                properties.Set("allornone", bc.Get("allornone"));
            }
            string str = "https://www.salesforce.com/services/Soap/c/29.0";
            if (!ConnectionUtils.IsEmpty(bc.Get("loginurl")))
            {
                str = bc.Get("loginurl");
            }
            // flag is true when usesandbox is unset or false, so only an explicit true changes the
            // login URL.
            bool flag = ConnectionUtils.IsEmpty(bc.Get("usesandbox")) || !ConnectionUtils.ToBoolean(bc.Get("usesandbox"), false);
            if (!flag)
            {
                // For a sandbox, the host between :// and /services/ is replaced by the test host
                // while the scheme and the path from /services/ on are kept. A URL without that
                // shape falls back to the fixed sandbox default.
                if (((str.IndexOf("://") > 0) && (str.ToLower().IndexOf("/services/") > str.IndexOf("://"))))
                {
                    str = StringUtil.Substring(str, 0, str.IndexOf("://") + 3) + "test.salesforce.com" + StringUtil.Substring(str, str.ToLower().IndexOf("/services/"));
                }
                else
                {
                    str = "https://test.salesforce.com/services/Soap/c/29.0";
                }
            }
            properties.Set("loginurl", str);
            if (!ConnectionUtils.IsEmpty(bc.Get("SSLCert")))
            {
                properties.Set("SSLCert", bc.Get("SSLCert"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("logfile")))
            {
                properties.Set("Logfile", bc.Get("logfile"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("verbosity")))
            {
                properties.Set("verbosity", bc.Get("verbosity"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("FirewallServer")))
            {
                properties.Set("firewall_server", bc.Get("FirewallServer"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("FirewallType")))
            {
                properties.Set("firewall_type", bc.Get("FirewallType").ToUpper());
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("FirewallUser")))
            {
                properties.Set("firewall_user", bc.Get("FirewallUser"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("FirewallPassword")))
            {
                properties.Set("firewall_password", bc.Get("FirewallPassword"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("FirewallPort")))
            {
                properties.Set("firewall_port", bc.Get("FirewallPort"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("ProxyAutoDetect")))
            {
                properties.Set("proxy_auto", bc.Get("ProxyAutoDetect").ToUpper());
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("ProxyAuthScheme")))
            {
                properties.Set("proxy_authscheme", bc.Get("ProxyAuthScheme").ToUpper());
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("ProxySSLType")))
            {
                properties.Set("proxy_ssltype", bc.Get("ProxySSLType"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("ProxyServer")))
            {
                properties.Set("proxy_server", bc.Get("ProxyServer"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("ProxyUser")))
            {
                properties.Set("proxy_user", bc.Get("ProxyUser"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("ProxyPassword")))
            {
                properties.Set("proxy_password", bc.Get("ProxyPassword"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("ProxyPort")))
            {
                properties.Set("proxy_port", bc.Get("ProxyPort"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("Timeout")))
            {
                properties.Set("timeout", bc.Get("Timeout"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("InternalConfig")))
            {
                properties.Set("internalconfig", bc.Get("InternalConfig"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("UseManagedSecurityAPI")))
            {
                properties.Set("usemanagedsecurityapi", bc.Get("usemanagedsecurityapi"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("")))
            {
                properties.Set("__httptestfile", bc.Get(""));
            }
            // Session state: -1 means none, and 1 means a cached session and server both exist. An
            // expiry stamp overrides this value below.
            int num = -1;
            if (((!ConnectionUtils.IsEmpty(bc.Get("_sfsession")) && !ConnectionUtils.IsEmpty(bc.Get("_sfserver")))))
            {
                num = 1;
            }
            // The session timeout passed to the login defaults to 10 and takes sessiontimeout only
            // when it is numeric.
            int num2 = 10;
            if (!ConnectionUtils.IsEmpty(bc.Get("sessiontimeout")) && ConnectionUtils.IsNumeric(bc.Get("sessiontimeout")))
            {
                num2 = ConnectionUtils.ToInt(bc.Get("sessiontimeout"));
            }
            // _sessiontimeout holds DateTime ticks, and a non-numeric stamp makes Int64.Parse
            // throw. CompareTo against now is positive only while the stamp lies in the future, so
            // an equal or past stamp drops num below 1 and triggers a new login.
            if (!ConnectionUtils.IsEmpty(bc.Get("_sessiontimeout")))
            {
                DateTime now = new DateTime();
                string s = bc.Get("_sessiontimeout");
                DateTime time2 = new DateTime(Int64.Parse(s));
                now = DateTime.Now;
                num = time2.CompareTo(now);
            }
            // A new session is captured only for a user login without initiateOAuth. The captured
            // values are written back to _connection so later commands reuse them.
            if (((num < 1) && (!ConnectionUtils.IsEmpty(bc.Get("user")) && !ConnectionUtils.ToBoolean(bc.Get("initiateOAuth"), false))))
            {
                SessionCapture session = new SessionCapture();
                session.CaptureSession(context, properties, num2);
                bc.Set("_sfsession", session.SessionId);
                bc.Set("_sfserver", session.ServerUrl);
                bc.Set("_sessiontimeout", session.SessionTimestamp);
            }
            // Cached session values are set first, so the OAuth values that follow override
            // sessionid and serverurl when present.
            if (!ConnectionUtils.IsEmpty(bc.Get("_sfsession")))
            {
                properties.Set("sessionid", bc.Get("_sfsession"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("_sfserver")))
            {
                properties.Set("serverurl", bc.Get("_sfserver"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("oauthaccesstoken")))
            {
                properties.Set("sessionid", bc.Get("oauthaccesstoken"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("oauthserverurl")))
            {
                properties.Set("serverurl", bc.Get("oauthserverurl"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("oauthrefreshtoken")))
            {
                properties.Set("refresh_token", bc.Get("oauthrefreshtoken"));
            }
            // The client id and the client secret are each set under two keys.
            if (!ConnectionUtils.IsEmpty(bc.Get("oauthclientid")))
            {
                properties.Set("consumer_key", bc.Get("oauthclientid"));
                properties.Set("oauth_client_id", bc.Get("oauthclientid"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("oauthclientsecret")))
            {
                properties.Set("consumer_secret", bc.Get("oauthclientsecret"));
                properties.Set("oauth_client_secret", bc.Get("oauthclientsecret"));
            }
            if (!ConnectionUtils.IsEmpty(bc.Get("callbackurl")))
            {
                properties.Set("callbackurl", bc.Get("callbackurl"));
            }
        }

        /// <summary>
        /// Returns the connectionobject from the shared _connection properties. SubmitRows and
        /// AddRowOperation put it on the request before each operation call.
        /// </summary>
        public static string GetConnectionObject(CommandContext context)
        {
            LanguageService ee = (LanguageService)context.GetService("language.service");
            ConnectionProperties bc = ee.GetProperties("_connection");
            string str = bc.Get("connectionobject");
            return str;
        }
    }
}
