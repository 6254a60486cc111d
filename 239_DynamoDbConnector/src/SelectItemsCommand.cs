/*
 * Runs a select against a DynamoDB table. A QueryOperation run first yields column entries whose
 * internal name and type tags build columnMap. The query's DynamoDBSelect, DynamoDBWhere, limit
 * and rows@next settings are then turned into request JSON fragments on resultSet, and either a
 * scan or a key-condition query runs. WriteRows regroups each returned item's name_type values
 * into one row under the mapped column names and adds a rows@next token that carries the running
 * offset and LastEvaluatedKey for paging.
 */
using System;

namespace DynamoDbConnector
{
    class SelectItemsCommand : DynamoBatchOperation, IConnector, ICommandHandler
    {
        private int limit;
        private int offset;
        private NodeList items;
        private NodeList extraItems;
        private ConnectionInfo columnMap;

        public SelectItemsCommand()
        {
            limit = -1;
            offset = 0;
            items = new NodeList();
            extraItems = new NodeList();
            columnMap = new ConnectionInfo();
        }

        public void Execute(ConnectorContext context)
        {
            Initialize(context);
            // Scan is the default; only a non-empty DynamoDBWhere together with
            // DynamoDBFilterOnlyKeys set to true switches to DynamoQuery.
            IConnector command = new DynamoScan();

            LanguageService language = (LanguageService)context.Qw("language.service");
            ColumnInfo connection = language.QU("_connection");
            ColumnInfo query = language.QU("_query");

            resultSet.Lm("query:table", context.Qc("table"));
            resultSet.Lm("connectionobject", connection.LQ("connectionobject"));

            items.Clear();

            context.G(new QueryOperation(), this.resultSet, this);

            for (int i = 0; i < items.b(); i++)
            {
                ColumnInfo info = (ColumnInfo)items.R(i);
                String inName = info.LQ(DescribeTableCommand.AttributeNameTag);
                String inType = info.LQ(DescribeTableCommand.AttributeTypeTag);
                String columnname = info.LQ("ColumnName");


                // Entries without an internal name are left out of columnMap; the key is
                // name_type, the same form WriteRows looks up from amz:columnname.
                if (!ApiHelper.yP(inName))
                    columnMap.q(inName + "_" + inType, columnname);
            }

            string selects = query.LQ("DynamoDBSelect");
            if (!ApiHelper.yP(selects))
            {
                // The select list is wrapped in brackets to form a JSON array, so "a","b" becomes
                // ["a","b"].
                selects = "[" + selects + "]";
                resultSet.Lm("attributestoget", selects);
            }

            string where = query.LQ("DynamoDBWhere");
            if (!ApiHelper.yP(where))
            {
                bool keysonly = ApiHelper.O(query.LQ("DynamoDBFilterOnlyKeys"), false);
                // KeyConditions is the DynamoDB Query request member and ScanFilter is the Scan
                // member; the caller's condition text goes inside the braces unchanged.
                if (keysonly)
                {
                    command = new DynamoQuery();
                    where = "  \"KeyConditions\": {\r\n" + where + "\r\n  }";
                    resultSet.Lm("keyconditions", where);
                }
                else
                {
                    command = new DynamoScan();
                    where = "  \"ScanFilter\": {\r\n" + where + "\r\n  }";
                    resultSet.Lm("scanfilter", where);
                }
            }

            if (!ApiHelper.yP(query.LQ("limit")))
                this.limit = ApiHelper.yc(query.LQ("limit"));

            if (!ApiHelper.yP(resultSet.LQ("rows@next")))
            {
                string rown = resultSet.LQ("rows@next");
                // A token such as 40|{...} sets offset from the text before the first |, and
                // everything from the first { on is sent as ExclusiveStartKey.
                this.offset = ApiHelper.yc(StringUtil.P(rown, 0, rown.IndexOf("|")));
                rown = StringUtil.v(rown, rown.IndexOf("{"));
                rown = "  \"ExclusiveStartKey\": " + rown;
                resultSet.Lm("exclusivestartkey", rown);
            }

            resultSet.Lm("tablename", context.Qc("table"));
            items.Clear();
            if (this.limit > 0)
            {
                // With limit 100 and offset 40, the request asks for 60 more items; if offset
                // reaches or passes limit, limit drops to 0 or below and nothing is run or
                // written.
                if (this.offset > 0)
                    this.limit = this.limit - this.offset;

                if (this.limit > 0)
                {
                    this.resultSet.Lm("limit", "" + this.limit);
                    context.G(command, this.resultSet, this);
                    WriteRows(context);
                }
            }
            else
            {
                // Without a positive limit, the command runs with no limit value set by this
                // method.
                context.G(command, this.resultSet, this);
                WriteRows(context);
            }
        }

        /// <summary>
        /// Turns each collected item into one output row; each amz:columnname entry is a name_type
        /// string paired by index with amz:columnvalue.
        /// </summary>
        private void WriteRows(ConnectorContext context)
        {
            for (int i = 0; i < items.b(); i++)
            {
                ColumnInfo item = (ColumnInfo)items.R(i);
                ConnectionInfo row = new ConnectionInfo();

                int j = item.LL("amz:columnname");
                for (int jj = 0; jj < j; jj++)
                {
                    String column = item.Lo("amz:columnname", jj);
                    String coltype = StringUtil.v(column, column.Length - (column.Length - column.LastIndexOf('_') - 1));
                    string columnv = item.Lo("amz:columnvalue", jj);

                    string columnn = (string)this.columnMap.P((object)column);

                    // When columnMap is empty, every column uses the text before its last
                    // underscore as its name; otherwise columns missing from the map are dropped.
                    if (columnn == null)
                    {
                        if (this.columnMap.P() == 0)
                            columnn = StringUtil.P(column, 0, column.LastIndexOf('_'));
                        else
                            continue;
                    }

                    if (row.ContainsKey(columnn))
                    {
                        // Set types merge repeated values into one bracketed list: if ApiHelper.yL
                        // gives x and then y, the cell goes from [x] to [x, y]; a repeat of any
                        // other type throws.
                        if (coltype.Equals("BS") || coltype.Equals("NS") || coltype.Equals("SS"))
                        {
                            String col = (String)row.P(columnn);
                            col = StringUtil.P(col, 0, col.Length - 1) + ", " + ApiHelper.yL(columnv) + "]";
                            row.q(columnn, col);
                        }
                        else
                            throw ExceptionFactory.j("Select Exception", "Multiple values returned for a single-value column.");
                    }
                    else
                    {
                        // Scalar types B, N and S keep the raw value, while any other type is
                        // wrapped in brackets.
                        if (coltype.Equals("B") || coltype.Equals("N") || coltype.Equals("S"))
                            row.q(columnn, columnv);
                        else
                            row.q(columnn, "[" + ApiHelper.yL(columnv) + "]");
                    }
                }

                PropertyEnumerator names = row.y();
                while (names.LB())
                {
                    string columnn = (String)names.Lc();
                    string colValue = (string)row.P(columnn);
                    context.QT(ApiHelper.yh(columnn), colValue);
                }

                // The token is written only while the limit is not yet reached; with limit 60
                // after the offset, i = 59 gets none, but i = 9 with offset 40 writes 50|key.
                if (!ApiHelper.yP(item.LQ("LastEvaluatedKey")))
                {
                    if (!(this.limit >= 1 && this.limit <= i + 1))
                        context.QT("rows@next", "" + (this.offset + i + 1) + "|" + item.LQ("LastEvaluatedKey"));
                }

                context.LF();
            }
        }

        public string GetDescription()
        {
            JsonBuffer info = new JsonBuffer();

            info.Lh("<rsb:info                     desc='Executes a stored procedure.'>");
            info.Lh("<input name='*'               desc='Inputs may vary for various operations.' />");
            info.Lh("<output name='tablename'           desc='Displayed table name.' />");
            info.Lh("<output name='internaltablename'   desc='Internal table name.' />");
            info.Lh("<output name='basetemplate'        desc='Base template for the table.' />");
            info.Lh("</rsb:info>");

            string result = info.ToString();
            return result;
        }

        public void AddItem(ColumnInfo item)
        {
            this.items.Add(item);
        }
        
    }
}
