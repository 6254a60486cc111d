/*
 * Updates a DynamoDB item. A QueryOperation run first supplies column entries from which columnMap
 * is built. Each key column that has a value on resultSet is passed to resultSet.Lm as a
 * key_name#, key_valuetype# and key_value# triple. DynamoDBUpdate and DynamoDBUpdateFilter are
 * wrapped as the AttributeUpdates and Expected JSON members before UpdateItemProcedure runs.
 * WriteRows then turns each returned item into one row by the same rules as the select command,
 * without paging tokens.
 */
using System;

namespace DynamoDbConnector
{
    class UpdateItemCommand : DynamoBatchOperation, IConnector, ICommandHandler
    {
        private int limit;
        private int offset;
        private NodeList items;
        private NodeList extraItems;
        private ConnectionInfo columnMap;

        public UpdateItemCommand()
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

            LanguageService language = (LanguageService)context.Qw("language.service");
            ColumnInfo connection = language.QU("_connection");
            ColumnInfo query = language.QU("_query");

            base.resultSet.Lm("query:table", context.Qc("table"));
            base.resultSet.Lm("connectionobject", connection.LQ("connectionobject"));
            // Cleared so that only this run's column entries feed the mapping loop below.
            this.items.Clear();

            context.G(new QueryOperation(), base.resultSet, this);

            string updates = query.LQ("DynamoDBUpdate");
            if (!ApiHelper.yP(updates))
            {
                // AttributeUpdates and Expected are DynamoDB UpdateItem request members; the
                // caller's text goes inside the braces unchanged.
                updates = "  \"AttributeUpdates\": {\r\n" + updates + "\r\n  }";
                base.resultSet.Lm("attributeupdates", updates);
            }

            for (int i = 0; i < this.items.b(); i++)
            {
                ColumnInfo info = (ColumnInfo)this.items.R(i);
                String inName = info.LQ(DescribeTableCommand.AttributeNameTag);
                String inType = info.LQ(DescribeTableCommand.AttributeTypeTag);
                Boolean keys = ApiHelper.O(info.LQ("IsKey"), false);
                String columnname = info.LQ("ColumnName");

                // Columns tagged with an internal name use it and its stored type; untagged key
                // columns derive the type from SystemDataType instead.
                if (!ApiHelper.yP(inName))
                {
                    columnMap.q(inName + "_" + inType, columnname);
                }
                else if (keys)
                {
                    string dataType = info.LQ("SystemDataType").ToLower();
                    // The comparison runs on lowercased text, so Int or BIGINT give N, boolean
                    // gives B, and anything else, such as string or datetime, gives S.
                    if (dataType.Equals("int") || dataType.Equals("integer") || dataType.Equals("double") || dataType.Equals("long") || dataType.Equals("float") || dataType.Equals("decimal") || dataType.Equals("short") || dataType.Equals("bigint"))
                        inType = "N";
                    else if (dataType.Equals("boolean"))
                        inType = "B";
                    else
                        inType = "S";

                    // The column name is used as the attribute name for an untagged key.
                    inName = columnname;
                }

                // A triple is added only when the column is a key and resultSet.LQ(columnname) is
                // not null; non-key columns with values and keys without one are both skipped.
                if (base.resultSet.LQ(columnname) != null && keys)
                {
                    base.resultSet.Lm("key_name#", inName);
                    base.resultSet.Lm("key_valuetype#", inType);
                    base.resultSet.Lm("key_value#", base.resultSet.LQ(columnname));
                }
            }

            String expected = query.LQ("DynamoDBUpdateFilter");
            if (!ApiHelper.yP(expected))
            {
                expected = "  \"Expected\": {\r\n" + expected + "\r\n  }";
                base.resultSet.Lm("expected", expected);
            }

            base.resultSet.Lm("tablename", context.Qc("table"));
            // Cleared again so that WriteRows sees only what is collected during the
            // UpdateItemProcedure run.
            this.items.Clear();
            context.G(new UpdateItemProcedure(), base.resultSet, this);

            WriteRows(context);
        }

        /// <summary>
        /// Builds one output row per collected item from its paired amz:columnname and
        /// amz:columnvalue entries, by the same mapping and merging rules as the select command but
        /// with no rows@next token.
        /// </summary>
        private void WriteRows(ConnectorContext context)
        {
            for (int i = 0; i < this.items.b(); i++)
            {
                ColumnInfo item = (ColumnInfo)this.items.R(i);
                ConnectionInfo row = new ConnectionInfo();

                int j = item.LL("amz:columnname");
                for (int jj = 0; jj < j; jj++)
                {
                    String column = item.Lo("amz:columnname", jj);
                    String coltype = StringUtil.v(column, column.Length - (column.Length - column.LastIndexOf("_") - 1));
                    string columnv = item.Lo("amz:columnvalue", jj);

                    string columnn = (string)this.columnMap.P((object)column);

                    if (columnn == null)
                    {
                        // With an empty columnMap, the name comes from the text before the last
                        // underscore; with a non-empty map, unmapped columns are skipped.
                        if (this.columnMap.P() == 0)
                            columnn = StringUtil.P(column, 0, column.LastIndexOf('_'));
                        else
                            continue;
                    }

                    if (row.ContainsKey(columnn))
                    {
                        // Repeated BS, NS or SS values extend the bracketed list, and a repeat of
                        // any other type throws an Update Exception.
                        if (coltype.Equals("BS") || coltype.Equals("NS") || coltype.Equals("SS"))
                        {
                            String col = (String)row.P(columnn);
                            col = StringUtil.P(col, 0, col.Length - 1) + ", " + ApiHelper.yL(columnv) + "]";
                            row.q(columnn, col);
                        }
                        else
                            throw ExceptionFactory.j("Update Exception", "Multiple values returned for a single-value column.");
                    }
                    else
                    {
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
