/*
 * Turns a parsed SQL SELECT into text pieces for a query request: q gives the select list, r gives
 * the ORDER BY list, and F gives a Criteria XML block for the WHERE clause. All three read
 * per-column metadata from tables, keyed by the lower-cased valid name of the statement's main
 * table, and take source names and types from ff. F starts a recursive walk in which the
 * expression BuildFilter dispatches on node type. The SqlCondition overload of BuildFilter writes
 * a FilterOperator and a Filters element around both operands, and each leaf goes through
 * AppendCondition and GetXmlType into one ConditionExpression element. Everything is appended to
 * one shared builder in walk order, so the XML nesting follows the tree of the WHERE clause.
 */
using CData.Sql;

namespace alreza
{
    internal class boD
    {
        /// <summary>
        /// Builds the select list from the statement's columns. It keeps only columns that have no
        /// table, or whose table matches the main table under Cr.Wv, and drops the columns of any
        /// other table. A null statement yields "". For SELECT *, Name FROM account the result is
        /// "*," followed by Name's SourceColumnName from the account metadata.
        /// </summary>
        public static string q(SqlQueryStatement statement, Lw<string, eI> tables)
        {
            if (statement == null)
            {
                return "";
            }
            SqlTable table = statement.GetTable();
            buy columnNames = new buy();
            SqlCollection<SqlColumn> columns = statement.GetColumns();
            for (int index = 0; index < columns.Size(); index++)
            {
                SqlColumn column = columns.Get(index);
                SqlTable columnTable = column.GetTable();
                // A wildcard is written as a bare "*" whether it came unqualified or qualified
                // with the main table, so both forms produce the same text.
                if (column is SqlWildcardColumn)
                {
                    if (columnTable == null)
                    {
                        columnNames.Add("*");
                    }
                    else if (Cr.Wv(columnTable.GetValidName(), table.GetValidName()))
                    {
                        columnNames.Add("*");
                    }
                }
                else if (columnTable == null)
                {
                    // The metadata lookup uses the lower-cased table name, so the entries in
                    // tables must be stored under lower-case keys for the lookup to find them.
                    string sourceName = tables.k(table.GetValidName().ToLower()).ff(column.GetColumnName(), "SourceColumnName");
                    columnNames.Add(sourceName);
                }
                else if (Cr.Wv(columnTable.GetValidName(), table.GetValidName()))
                {
                    string sourceName = tables.k(table.GetValidName().ToLower()).ff(column.GetColumnName(), "SourceColumnName");
                    columnNames.Add(sourceName);
                }
            }
            bIa builder = new bIa();
            buX enumerator = columnNames.H();
            while (enumerator.oZ())
            {
                string name = (string)enumerator.oy();
                // The builder.M() == 0 test singles out the first name, which is written with no
                // leading comma, while every later name gets one, so names a, b and c give
                // "a,b,c".
                if (builder.M() == 0)
                {
                    builder.tx(name);
                }
                else
                {
                    builder.tx(",").tx(name);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Produces the Criteria element for the WHERE clause. convertValues is true here, so each
        /// leaf value passes the statuscode check and bFV.L. nested is false, so a lone top-level
        /// condition is written as bare Conditions with no FilterExpression wrapper. If GetCriteria
        /// gives null, no branch of BuildFilter matches and the element wraps empty text.
        /// </summary>
        public static string F(SqlQueryStatement statement, Lw<string, eI> tables)
        {
            bIa builder = new bIa();

            boD.BuildFilter(builder, (SqlExpression)statement.GetCriteria(), tables, statement.GetTable(), true, false);

            string format = "        <a:Criteria xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" >\n{0}        </a:Criteria>\n";

            return Cr.Wo(format, builder.ToString());
        }

        /// <summary>
        /// Builds the ORDER BY text from source column names, each followed by " asc" or " desc"
        /// and separated by commas. ORDER BY Name, CreatedOn DESC gives "&lt;Name source&gt;
        /// asc,&lt;CreatedOn source&gt; desc". Specs whose resolved column fails metadata.r are
        /// skipped, and a query with no ORDER BY gives "".
        /// </summary>
        public static string r(SqlQueryStatement statement, Lw<string, eI> tables)
        {
            SqlTable table = statement.GetTable();
            bIa builder = new bIa();
            eI metadata = tables.k(table.GetValidName().ToLower());
            SqlCollection<SqlOrderSpec> orderBy = statement.GetOrderBy();
            for (int index = 0; index < orderBy.Size(); index++)
            {
                SqlOrderSpec spec = orderBy.Get(index);
                string columnName = spec.GetResolvedColumnName();
                if (metadata.r(columnName))
                {
                    string sourceName = metadata.ff(columnName, "SourceColumnName");
                    if (builder.M() > 0)
                    {
                        builder.tx(",").tx(sourceName).tx(spec.GetOrder().Equals(SortOrder.Asc) ? " asc" : " desc");
                    }
                    else
                    {
                        builder.tx(sourceName).tx(spec.GetOrder().Equals(SortOrder.Asc) ? " asc" : " desc");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Dispatches one WHERE node: a SqlCondition goes to the logical overload, while
        /// SqlConditionNot and SqlCriteria become leaf conditions. Any other node kind appends
        /// nothing. Output goes into builder, and the returned string is the builder's whole text
        /// so far, not only this node's part.
        /// </summary>
        private static string BuildFilter(bIa builder, SqlExpression expression, Lw<string, eI> tables, SqlTable table, bool convertValues, bool nested)
        {
            if (expression is SqlCondition)
            {
                SqlCondition condition = (SqlCondition)expression;
                // This five-argument call, with a SqlCondition-typed variable and table placed
                // before tables, resolves to the logical overload rather than to this method.
                boD.BuildFilter(builder, condition, table, tables, convertValues);
            }
            else if (expression is SqlConditionNot)
            {
                // Under NOT the operator is inverted before mapping. For example NOT a >= 5
                // becomes LessThan here, NOT a = 5 becomes NotEqual, and NOT a
                // IS NULL becomes NotNull. An operator outside this list leaves op empty.
                SqlConditionNot notCondition = (SqlConditionNot)expression;
                // The negated node must be a single SqlCriteria; a negated AND or OR fails this
                // cast with InvalidCastException.
                SqlCriteria criteria = (SqlCriteria)notCondition.GetCondition();
                string operatorName = criteria.GetOperatorAsString().ToUpper();
                string op = "";
                if (operatorName.Equals("="))
                    op = "NotEqual";
                else if (operatorName.Equals(">="))
                    op = "LessThan";
                else if (operatorName.Equals("<>") || operatorName.Equals("!="))
                    op = "Equal";
                else if (operatorName.Equals("<="))
                    op = "GreaterThan";
                else if (operatorName.Equals("<"))
                    op = "GreaterEqual";
                else if (operatorName.Equals(">"))
                    op = "LessEqual";
                else if (operatorName.Equals("LIKE"))
                    op = "NotLike";
                else if (operatorName.Equals("NOT LIKE"))
                    op = "Like";
                else if (operatorName.Equals("IS"))
                    op = "NotNull";
                else if (operatorName.Equals("IS NOT"))
                    op = "Null";
                // The column comes from the left side, or from the right when the left is not a
                // column, so 5 = Name still finds Name. The value is read only from the right
                // side, so in that form val stays "".
                string column = "";
                if (criteria.GetLeft() is SqlGeneralColumn)
                    column = ((SqlGeneralColumn)criteria.GetLeft()).GetColumnName();
                if (Cr.KY(column) && criteria.GetRight() is SqlGeneralColumn)
                    column = ((SqlGeneralColumn)criteria.GetRight()).GetColumnName();
                eI metadata = tables.k(table.GetValidName().ToLower());
                // A column rejected by metadata.r appends nothing for this node. Inside an AND or
                // OR, the enclosing Filters element is still written, so it can end up holding one
                // operand or none.
                if (!metadata.r(column))
                    return "";

                string val = "";
                if (criteria.GetRight() is SqlValueExpression)
                {
                    SqlValueExpression sqlValueExpression = (SqlValueExpression)criteria.GetRight();
                    // The literal is turned into its string form here; conversion to the column's
                    // type happens later, in AppendCondition.
                    val = sqlValueExpression.Evaluate().GetValueAsString(null);
                }

                string valStr = metadata.ff(column, "Values");
                string combineKey = metadata.ff(column, "ExtraCombineKey");
                string columnName = metadata.ff(column, "sourcecolumnname");
                string sourceType = metadata.ff(column, "datasourcedatatype");

                // This branch is taken when ExtraCombineKey is not empty. The value is split on a
                // separator into exactly two parts, which are emitted as two conditions: the
                // source column and the extraCombineKey column. With any other part count nothing
                // is emitted.
                if (!Cr.KY(combineKey))
                {
                    // Worked case: a value whose split gives parts A and B yields two conditions
                    // with the same operator. The first compares the source column with A, typed
                    // by datasourcedatatype; the second compares the extraCombineKey column with
                    // B, typed by extraCombineType.
                    string[] parts = Cr.Wg(val, bFV.buz);
                    if (parts.Length == 2)
                    {
                        string firstVal = parts[0];
                        string sType = metadata.ff(column, "datasourcedatatype");
                        boD.AppendCondition(builder, columnName, op, firstVal, sType, valStr, convertValues, nested);
                        string secondVal = parts[1];
                        string secondKey = metadata.ff(column, "extraCombineKey");
                        string secondType = metadata.ff(column, "extraCombineType");
                        boD.AppendCondition(builder, secondKey, op, secondVal, secondType, valStr, convertValues, nested);
                    }
                }
                else
                {
                    boD.AppendCondition(builder, columnName, op, val, sourceType, valStr, convertValues, nested);
                }
            }
            else if (expression is SqlCriteria)
            {
                // The column, value and combine-key handling match the NOT branch; only the
                // operator table differs, and it is not inverted. CONTAINS maps here but has no
                // entry in the NOT table, so NOT CONTAINS reaches AppendCondition with an empty
                // op.
                SqlCriteria criteria = (SqlCriteria)expression;
                string operatorName = criteria.GetOperatorAsString().ToUpper();
                string op = "";
                if (operatorName.Equals("="))
                    op = "Equal";
                else if (operatorName.Equals(">="))
                    op = "GreaterEqual";
                else if (operatorName.Equals("<>") || operatorName.Equals("!="))
                    op = "NotEqual";
                else if (operatorName.Equals("<="))
                    op = "LessEqual";
                else if (operatorName.Equals("<"))
                    op = "LessThan";
                else if (operatorName.Equals(">"))
                    op = "GreaterThan";
                else if (operatorName.Equals("IS"))
                    op = "Null";
                else if (operatorName.Equals("IS NOT"))
                    op = "NotNull";
                else if (operatorName.Equals("CONTAINS"))
                    op = "Contains";
                else if (operatorName.Equals("LIKE"))
                    op = "Like";
                else if (operatorName.Equals("NOT LIKE"))
                    op = "NotLike";
                string column = "";
                if (criteria.GetLeft() is SqlGeneralColumn)
                    column = ((SqlGeneralColumn)criteria.GetLeft()).GetColumnName();
                if (Cr.KY(column) && criteria.GetRight() is SqlGeneralColumn)
                    column = ((SqlGeneralColumn)criteria.GetRight()).GetColumnName();
                eI metadata = tables.k(table.GetValidName().ToLower());
                if (!metadata.r(column))
                    return "";

                string val = "";
                if (criteria.GetRight() is SqlValueExpression)
                {
                    SqlValueExpression sqlValueExpression = (SqlValueExpression)criteria.GetRight();
                    val = sqlValueExpression.Evaluate().GetValueAsString(null);
                }

                string valStr = metadata.ff(column, "Values");
                string combineKey = metadata.ff(column, "ExtraCombineKey");
                string columnName = metadata.ff(column, "sourcecolumnname");
                string sourceType = metadata.ff(column, "datasourcedatatype");

                if (!Cr.KY(combineKey))
                {
                    string[] parts = Cr.Wg(val, bFV.buz);
                    if (parts.Length == 2)
                    {
                        string firstVal = parts[0];
                        string sType = metadata.ff(column, "datasourcedatatype");
                        boD.AppendCondition(builder, columnName, op, firstVal, sType, valStr, convertValues, nested);
                        string secondVal = parts[1];
                        string secondKey = metadata.ff(column, "extraCombineKey");
                        string secondType = metadata.ff(column, "extraCombineType");
                        boD.AppendCondition(builder, secondKey, op, secondVal, secondType, valStr, convertValues, nested);
                    }
                }
                else
                {
                    boD.AppendCondition(builder, columnName, op, val, sourceType, valStr, convertValues, nested);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Writes one ConditionExpression for a single attribute, operator and value. With
        /// convertValues, a statuscode data type is rejected before anything is appended, and the
        /// value is converted by bFV.L using the attribute, data type and Values string. GetXmlType
        /// then supplies the attribute, type, namespace and value for format slots 0, 2, 3 and 4,
        /// with op in slot 1.
        /// </summary>
        private static void AppendCondition(bIa builder, string attribute, string op, string value, string dataType, string values, bool convertValues, bool nested)
        {
            if (convertValues)
            {
                if (Cr.Wv(dataType, "statuscode"))
                {
                    throw bgM.T("CoreException", "Specifying the StatusCode field in the WHERE clause is not supported.");
                }
                value = bFV.L(attribute, dataType, value, values, null);
            }
            string[] typeInfo = boD.GetXmlType(attribute, dataType, value);

            // The operands of an AND or OR (nested true) get their own FilterExpression wrapper,
            // so each one is a separate entry inside Filters, while a top-level leaf is written as
            // plain Conditions. The value is placed into the element text as it stands.
            string format = nested ? "            <b:FilterExpression>\n              <a:Conditions>\n                <a:ConditionExpression>\n                  <a:AttributeName>{0}</a:AttributeName>\n                  <a:Operator>{1}</a:Operator>\n                  <a:Values xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">\n                    <b:anyType i:type=\"c:{2}\" xmlns:c=\"{3}\">{4}</b:anyType>\n                  </a:Values>\n                </a:ConditionExpression>\n              </a:Conditions>\n            </b:FilterExpression>\n" : "            <a:Conditions>\n              <a:ConditionExpression>\n                <a:AttributeName>{0}</a:AttributeName>\n                <a:Operator>{1}</a:Operator>\n                <a:Values xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">\n                  <b:anyType i:type=\"c:{2}\" xmlns:c=\"{3}\">{4}</b:anyType>\n                </a:Values>\n              </a:ConditionExpression>\n            </a:Conditions>\n";

            builder.tx(Cr.Wo(format, typeInfo[0], op, typeInfo[1], typeInfo[2], typeInfo[3]));
        }

        /// <summary>
        /// Writes the FilterOperator element for AND or OR; any other operator writes nothing, and
        /// the Filters element that follows is still emitted.
        /// </summary>
        private static void AppendLogicalOperator(bIa builder, SqlLogicalOperator logicalOperator)
        {
            if (logicalOperator.Equals(SqlLogicalOperator.And))
            {
                builder.tx("          <b:FilterOperator>And</b:FilterOperator>\n");
            }
            else if (logicalOperator.Equals(SqlLogicalOperator.Or))
            {
                builder.tx("          <b:FilterOperator>Or</b:FilterOperator>\n");
            }
        }

        /// <summary>
        /// Handles AND and OR by writing the operator element first and then both operands,
        /// recursively and with nested true, inside one Filters element. For a = 1 AND b = 2 the
        /// output is FilterOperator And, then Filters holding two FilterExpression blocks. For (a =
        /// 1 OR b = 2) AND c = 3, the OR's own operator and Filters sit inside the outer Filters,
        /// so any depth of nesting is mirrored.
        /// </summary>
        private static void BuildFilter(bIa builder, SqlCondition condition, SqlTable table, Lw<string, eI> tables, bool convertValues)
        {
            boD.AppendLogicalOperator(builder, condition.GetLogicOp());
            builder.tx("          <b:Filters>\n");
            boD.BuildFilter(builder, condition.GetLeft(), tables, table, convertValues, true);
            boD.BuildFilter(builder, condition.GetRight(), tables, table, convertValues, true);
            builder.tx("          </b:Filters>\n");
        }

        /// <summary>
        /// Maps a column's data type, compared lower-cased, to an xsi type name and its namespace,
        /// and returns them with the attribute and value in the order AppendCondition indexes.
        /// integer, picklist, state and status become int, money becomes decimal, memo becomes
        /// string and bigint becomes long, all in the XML Schema namespace. lookup, owner,
        /// customer, guid and uniqueidentifier become guid in the serialization namespace.
        /// </summary>
        private static string[] GetXmlType(string name, string dataType, string value)
        {
            string xmlType = dataType.ToLower();
            string ns = "";
            string xmlValue = value;
            string attribute = name;
            if (xmlType.Equals("bigint"))
            {
                xmlType = "long";
                ns = "http://www.w3.org/2001/XMLSchema";
            }
            else if (xmlType.Equals("boolean"))
            {
                // Only boolean rewrites the value, so True becomes true, the lower-case form that
                // XML Schema booleans use.
                xmlValue = xmlValue.ToLower();
                ns = "http://www.w3.org/2001/XMLSchema";
            }
            else
            {
                // calendarrules, entityname, managedproperty, partylist and virtual leave ns as
                // "", just as an unlisted type does, so they all take the same Cr.KY(ns) path
                // below.
                if (xmlType.Equals("calendarrules"))
                {
                    ns = "";
                }
                else if (xmlType.Equals("datetime"))
                {
                    ns = "http://www.w3.org/2001/XMLSchema";
                    xmlType = "dateTime";
                }
                else if (xmlType.Equals("decimal"))
                {
                    ns = "http://www.w3.org/2001/XMLSchema";
                }
                else if (xmlType.Equals("double"))
                {
                    ns = "http://www.w3.org/2001/XMLSchema";
                }
                else if (xmlType.Equals("entityname"))
                {
                    ns = "";
                }
                else if (xmlType.Equals("integer"))
                {
                    xmlType = "int";
                    ns = "http://www.w3.org/2001/XMLSchema";
                }
                else if (xmlType.Equals("lookup") || xmlType.Equals("owner") || xmlType.Equals("customer"))
                {
                    xmlType = "guid";
                    ns = "http://schemas.microsoft.com/2003/10/Serialization/";
                }
                else if (xmlType.Equals("managedproperty"))
                {
                    ns = "";
                }
                else if (xmlType.Equals("memo"))
                {
                    ns = "http://www.w3.org/2001/XMLSchema";
                    xmlType = "string";
                }
                else if (xmlType.Equals("money"))
                {
                    ns = "http://www.w3.org/2001/XMLSchema";
                    xmlType = "decimal";
                }
                else if (xmlType.Equals("partylist"))
                {
                    ns = "";
                }
                else if (xmlType.Equals("picklist"))
                {
                    xmlType = "int";
                    ns = "http://www.w3.org/2001/XMLSchema";
                }
                else if (xmlType.Equals("state"))
                {
                    xmlType = "int";
                    ns = "http://www.w3.org/2001/XMLSchema";
                }
                else if (xmlType.Equals("status"))
                {
                    xmlType = "int";
                    ns = "http://www.w3.org/2001/XMLSchema";
                }
                else if (xmlType.Equals("string"))
                {
                    ns = "http://www.w3.org/2001/XMLSchema";
                }
                else if (xmlType.Equals("guid") || xmlType.Equals("uniqueidentifier"))
                {
                    xmlType = "guid";
                    ns = "http://schemas.microsoft.com/2003/10/Serialization/";
                }
                else if (xmlType.Equals("virtual"))
                {
                    ns = "";
                }
            }
            // The message names the data type as it was passed in, before lower-casing.
            if (Cr.KY(ns))
                throw bgM.T("QueryItemImplException", "The data type {0} is not currently supported.", dataType);
            return new string[4]
            {
            attribute,
            xmlType,
            ns,
            xmlValue
            };
        }
    }
}
