/*
 * Builds column metadata for a table by combining two runs. A table description supplies the key
 * schema and the declared attribute definitions, and a DynamoDbColumnsCommand run, limited by
 * RowScanDepth, supplies the attributes found in items. Entries collected through AddItem land in
 * items, which Execute clears before each run. Attributes are tracked as name_type strings.
 * BuildColumns sorts declared and discovered names separately, emits key columns first and then
 * the rest, and tags each column with a unique name plus internal name, type and key kind, which
 * the select and update commands read back.
 */
using System;

namespace DynamoDbConnector
{
    class DescribeTableCommand : DynamoBatchOperation, IConnector, ICommandHandler
    {
        private int rowLimit;
        private NodeList items;
        private NodeList keyColumns;
        private string hashKey;
        private string rangeKey;

        public DescribeTableCommand()
        {
            rowLimit = -1;
            items = new NodeList();
            keyColumns = new NodeList();
            hashKey = "";
            rangeKey = "";
        }

        /// <summary>
        /// SelectItemsCommand and UpdateItemCommand read these same tag names to map the emitted
        /// column names back to the internal attribute name and type.
        /// </summary>
        public static string AttributeNameTag = "other:internalname";
        public static string AttributeTypeTag = "other:internaltype";
        public static string KeyTypeTag = "other:keytype";

        public void Execute(ConnectorContext context)
        {
            Initialize(context);

            LanguageService language = (LanguageService)context.Qw("language.service");
            ColumnInfo connection = language.QU("_connection");

            items.Clear();

            context.G(new DescribeTableCommand2(), resultSet, this);
            // Only the first collected entry is used, as the table description.
            ColumnInfo table = (ColumnInfo)items.l(0);

            // Key schema entries set hashKey and rangeKey; any key type text other than HASH or
            // RANGE leaves both unchanged.
            for (int i = 0; i < table.LL("keyschema_attributename"); i++)
            {
                string attributename = table.Lo("keyschema_attributename", i);
                string keytype = table.Lo("keyschema_keytype", i);
                if (keytype.Equals("HASH"))
                    hashKey = attributename;
                else if (keytype.Equals("RANGE"))
                    rangeKey = attributename;
            }

            for (int i = 0; i < table.LL("attributedefinitions_attributename"); i++)
            {
                // Declared attributes are recorded as name_type, so id with type S becomes id_S,
                // the same form later compared with the discovered columns.
                keyColumns.Add(table.Lo("attributedefinitions_attributename", i) + "_" + table.Lo("attributedefinitions_attributetype", i));
            }

            // Scan depth defaults to 50 and is replaced only by a positive RowScanDepth; 0 or a
            // negative value keeps 50.
            int scandepth = 50;
            if (!ApiHelper.yP(connection.LQ("RowScanDepth")))
            {
                int tmp = ApiHelper.yc(connection.LQ("RowScanDepth"));
                if (tmp > 0)
                    scandepth = tmp;
            }

            /* Execute a subscan */
            resultSet.Lm("limit", "" + scandepth);
            // Emptied again so that BuildColumns sees only entries from the column run, not the
            // table description.
            items.Clear();
            context.G(new DynamoDbColumnsCommand(), resultSet, this);

            /* Parse resulting metadata */
            BuildColumns(context);
        }

        /// <summary>
        /// Emits one metadata row per column, all declared attributes first and then discovered
        /// attributes not already declared, each group in sorted order; usedNames spans both loops,
        /// so a discovered name cannot reuse a key column's name.
        /// </summary>
        public void BuildColumns(ConnectorContext context)
        {
            NodeList otherColumns = new NodeList();
            NodeList usedNames = new NodeList();

            for (int i = 0; i < items.b(); i++)
            {
                ColumnInfo info = (ColumnInfo)items.l(i);
                String columnname = info.LQ("amz:columnname");
                String columntype = info.LQ("amz:type");
                // A discovered name_type already in keyColumns is skipped, so each declared
                // attribute is emitted once, as a key column.
                if (!keyColumns.Contains(columnname + "_" + columntype))
                    otherColumns.Add(columnname + "_" + columntype);
            }

            keyColumns = SortList(keyColumns);
            otherColumns = SortList(otherColumns);

            for (int i = 0; i < keyColumns.b(); i++)
            {
                string columnname = (string)keyColumns.R(i);
                // The offset arithmetic reduces to the last underscore's index for the name and
                // that index plus one for the type; for price_N these are 5 and 6, so attribute
                // names that contain underscores still split at the final one.
                String attributename = StringUtil.P(columnname, 0, columnname.Length - (columnname.Length - columnname.LastIndexOf("_")));
                string attributetype = StringUtil.v(columnname, columnname.Length - (columnname.Length - columnname.LastIndexOf("_") - 1));

                String inName = attributename;
                // inName keeps the raw attribute name for AttributeNameTag, while attributename
                // may gain a numeric suffix to be unique as a column name.
                attributename = MakeUniqueName(usedNames, attributename);
                usedNames.Add(ApiHelper.yh(attributename.ToLower()));
                context.QT("ColumnName", attributename);
                context.QT(AttributeNameTag, inName);
                context.QT("IsKey", "true");
                // A declared attribute that is neither the hash nor the range key is tagged
                // Secondary.
                if (inName.Equals(hashKey))
                    context.QT(KeyTypeTag, "HASH");
                else if (inName.Equals(rangeKey))
                    context.QT(KeyTypeTag, "RANGE");
                else
                    context.QT(KeyTypeTag, "Secondary");

                context.QT("ColumnSize", "2000");
                context.QT("NumericScale", "0");

                // An "n" or "N" maps to double; any other type text maps to string.
                if (attributetype.Equals("n", StringComparison.OrdinalIgnoreCase))
                    context.QT("SystemDataType", "double");
                else
                    context.QT("SystemDataType", "string");

                context.QT(AttributeTypeTag, attributetype);

                // Key columns are emitted as non-nullable, while the second loop marks discovered
                // columns nullable.
                context.QT("IsNullable", "false");
                context.QT("IsReadOnly", "false");
                context.QT("Description", "The primary key column " + attributename + ".");

                context.LF();
            }

            for (int i = 0; i < otherColumns.b(); i++)
            {
                String columnname = (string)otherColumns.R(i);
                String attributename = StringUtil.P(columnname, 0, columnname.Length - (columnname.Length - columnname.LastIndexOf("_")));
                string attributetype = StringUtil.v(columnname, columnname.Length - (columnname.Length - columnname.LastIndexOf("_") - 1));

                String inName = attributename;
                attributename = MakeUniqueName(usedNames, attributename);
                usedNames.Add(attributename.ToLower());
                context.QT("ColumnName", attributename);
                context.QT(AttributeNameTag, inName);
                context.QT("IsKey", "false");
                context.QT("ColumnSize", "2000");
                context.QT("NumericScale", "0");
                context.QT("IsDBGenerated", "false");

                if (attributetype.Equals("n", StringComparison.OrdinalIgnoreCase))
                    context.QT("SystemDataType", "double");
                else
                    context.QT("SystemDataType", "string");

                context.QT(AttributeTypeTag, attributetype);

                context.QT("IsNullable", "true");
                context.QT("IsReadOnly", "false");
                context.QT("Description", "The column " + attributename + ".");

                context.LF();
            }
        }

        /// <summary>
        /// If the lowercased name is already used, numbers from 2 upward are tried until one is
        /// free; with id and id2 taken, Id becomes Id3, and the result always passes through
        /// ApiHelper.yh.
        /// </summary>
        private string MakeUniqueName(NodeList usedNames, string name)
        {
            if (usedNames.Contains(ApiHelper.yh(name.ToLower())))
            {
                int i;
                // The loop body is empty on purpose: only the counter advances until the Contains
                // check fails.
                for (i = 2; usedNames.Contains(ApiHelper.yh(name.ToLower()) + i); i++) ;
                name = name + i;
            }

            return ApiHelper.yh(name);
        }

        /// <summary>
        /// Insertion sort by string.CompareTo: each entry is handed to sorted.k with the index of
        /// the first entry that compares greater, or appended when none does, so equal entries keep
        /// their input order and duplicates are kept.
        /// </summary>
        private NodeList SortList(NodeList source)
        {
            NodeList sorted = new NodeList();

            for (int i = 0; i < source.b(); i++)
            {
                string column = (string)source.R(i);
                bool addbefore = false;
                for (int j = 0; j < sorted.b(); j++)
                {
                    string col = (string)sorted.R(j);
                    if (column.CompareTo(col) < 0)
                    {
                        sorted.k(column, j);
                        addbefore = true;
                        break;
                    }
                }
                if (!addbefore)
                    sorted.Add(column);
            }

            return sorted;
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
            items.Add(item);
        }

    }
}
