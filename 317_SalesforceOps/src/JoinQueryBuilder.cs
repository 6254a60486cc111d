/*
 * Produces the text pieces of a Salesforce query (select list, WHERE criteria, ORDER BY, GROUP BY,
 * main table, deleted-record time range and the list of columns an update sets to null) for
 * callers that ask for each piece by key through TranslateField. The first key request for a
 * SELECT pulls relationship hints and join ON comparisons out of the WHERE tree. It then checks
 * each joined table against the main table's metadata and classes the join as child-to-parent,
 * reached through a dotted relationship path, or parent-to-child, reached through a nested
 * subquery. ParseColumn then rewrites column references into relationship-qualified names plus
 * "target=source" entries of a field map. Results such as the select list are cached in instance
 * fields, so one instance serves one statement, and FieldMapKey depends on the select list having
 * been built.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Security;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SalesforceOps
{
    internal class JoinQueryBuilder : QueryTranslatorBase
    {
        /// <summary>
        /// Each of these key strings is a name callers pass to TranslateField to request one piece;
        /// GetValue compares them case-insensitively.
        /// </summary>
        public static string CriteriaKey = "SFCriteria";
        public static string MainTableKey = "SFMainTable";
        public static string OrderByKey = "SFOrderBy";
        public static string FieldsKey = "SFFields";
        public static string FieldMapKey = "SFFieldMap";
        public static string SubQueryKey = "SFSubQR";
        public static string GetDeletedStartKey = "SFGetDeletedStart";
        public static string GetDeletedEndKey = "SFGetDeletedEnd";
        public static string GroupByKey = "GroupBy";
        public static string IsUpsertKey = "IsUpsert";
        public static string NullUpdatesKey = "NullUpdates";
        public static string JoinRightTableKey = "SFJoinRightTable";
        public static string JoinOnRightKey = "SFJoinOnRight";
        public static string JoinTypeKey = "SFJoinType";
        /// <summary>
        /// Left operands that mark a WHERE comparison as a relationship hint rather than a filter.
        /// ExtractRelationshipHints removes such comparisons, and FindJoinInfo reads the value
        /// stored under the first entry, where ParentToChild forces the parent-to-child search.
        /// </summary>
        public static string[] RelationshipKeys = { "SFRealtionshipType", "SOQL" };
        /// <summary>
        /// Maps table names (keys) to the aliases written in the query (values), copied from the
        /// SELECT on first use; ResolveTableName searches it in reverse to turn an alias back into
        /// a table name.
        /// </summary>
        private LookupTable<string, string> tableAliases;
        /// <summary>
        /// Semicolon-separated "target=source" entries, one per selected column of a join query,
        /// built alongside fields by the FieldsKey branch; stays null until that branch runs.
        /// </summary>
        private string fieldMap = null;
        /// <summary>
        /// Cached select list; once set, later FieldsKey requests return it without rebuilding.
        /// </summary>
        private string fields = null;
        /// <summary>
        /// One entry per joined table, added by ValidateJoins in the order of the statement's
        /// joins; ParseColumn scans all of them to qualify a column.
        /// </summary>
        private ItemList<JoinInfo> joins = new ItemList<JoinInfo>();
        /// <summary>
        /// Hint values keyed by the left operand text of the hint comparison, filled by
        /// ExtractRelationshipHints.
        /// </summary>
        private LookupTable<string,string> relationshipHints = new LookupTable<string,string>();
        private bool isJoinQuery = false;
        /// <summary>
        /// Number of parent-to-child joins. ValidateJoins throws when it exceeds one, and any value
        /// above zero switches criteria and field building to the subquery form.
        /// </summary>
        private int parentToChildCount = 0;
        /// <summary>
        /// Table and child relationship name of the parent-to-child join; the relationship name
        /// forms the subquery's FROM path and is returned for SubQueryKey.
        /// </summary>
        private string childTableName = "";
        private string childRelationship = "";
        private string mainTable = "";
        /// <summary>
        /// WHERE tree left after relationship hints or join conditions are removed, or the deleted
        /// query's criteria; the criteria-producing branches read this rather than the statement's
        /// own tree.
        /// </summary>
        private Criteria queryCriteria = null;
        /// <summary>
        /// Guards the one-time setup in GetValue, so hint extraction, join-condition removal and
        /// join validation run once per instance.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Start and end timestamps for a deleted-records query, filled lazily by
        /// ParseDeletedRange.
        /// </summary>
        private string deletedStart = null;
        private string deletedEnd = null;

        public JoinQueryBuilder() { }

        /// <summary>
        /// Extends the base key list with nine of this class's keys; OrderByKey, IsUpsertKey and
        /// the three join keys are not among those added here.
        /// </summary>
        public override ItemList<string> GetSpecialKeys()
        {
            ItemList<string> cmd = base.GetSpecialKeys();
            cmd.Add(CriteriaKey);
            cmd.Add(MainTableKey);
            cmd.Add(FieldsKey);
            cmd.Add(FieldMapKey);
            cmd.Add(SubQueryKey);
            cmd.Add(GetDeletedStartKey);
            cmd.Add(GetDeletedEndKey);
            cmd.Add(GroupByKey);
            cmd.Add(NullUpdatesKey);
            return cmd;
        }

        /// <summary>
        /// Asks GetValue first and falls back to the base translation when it returns null or an
        /// empty string, so an unknown key, or a known key whose piece is empty, reaches the base
        /// class.
        /// </summary>
        public override string TranslateField(string name, QueryContext context)
        {
            string cmd = this.GetValue(name, context);
            if (cmd == null || cmd.Length == 0)
            {
                cmd = base.TranslateField(name, context);
            }
            return cmd;
        }

        /// <summary>
        /// Splits a list-valued column property into parts and returns an empty array when the
        /// property is absent, so callers can index and count without null checks.
        /// </summary>
        private string[] GetListProperty(ColumnMetadata column, string property)
        {
            string[] cmd = new string[] { };
            if (column.GetProperty(property) != null)
            {
                cmd = SalesforceUtils.SplitList(column.GetProperty(property), false);
            }
            return cmd;
        }

        /* determines if the passed in left and right tables have a join relationship and if so return the relationship info */
        private JoinInfo FindJoinInfo(QueryContext context, string leftTable, string rightTable)
        {
            // Classes the relationship by checking in order: a reference column of the left table
            // pointing at the right table (child-to-parent), then the left table's child-table
            // list (parent-to-child), and finally whether the link exists only in the opposite
            // direction. That last case sets HasReverseJoin, so ValidateJoins can name it in its
            // error. A table joined to itself is rejected before any metadata is read.
            if (StringUtil.EqualsIgnoreCase(leftTable, rightTable))
            {
                throw new OperationException("InvalidJoin", "Self-join queries are not supported.");
            }
            JoinInfo cmd = new JoinInfo();
            cmd.HasRelationship = false;
            cmd.LeftTable = leftTable;
            cmd.RightTable = rightTable;
            // Table-level lists such as childtables and RelationshipNames are read from the first
            // column entry of each table's metadata.
            ColumnMetadata dataObject1 = context.TableMetadata.Get(leftTable.ToLower()).Get(0);
            ColumnMetadata dataObject2 = context.TableMetadata.Get(rightTable.ToLower()).Get(0);
            string[] childTableNames1 = GetListProperty(dataObject1, "childtables");
            string[] childTableNames2 = GetListProperty(dataObject2, "childtables");
            string[] relatedFields1 = GetListProperty(dataObject1, "childtableRelatedFields");
            string[] relatedFields2 = GetListProperty(dataObject2, "childtableRelatedFields");
            string[] relationships1 = GetListProperty(dataObject1, "RelationshipNames");
            string[] relationships2 = GetListProperty(dataObject2, "RelationshipNames");
            // A null hint means no preference; only the value ParentToChild changes the search
            // below.
            string relationshipType = relationshipHints.Get(JoinQueryBuilder.RelationshipKeys[0]);
            // The child-table list and the relationship-name list are read by matching index, so
            // their lengths must agree for each table.
            if (childTableNames1.Length != relationships1.Length || childTableNames2.Length != relationships2.Length)
            {
                throw new OperationException("InternalError", "Unable to get the child tables and the relationship necessary to execute a join query.");
            }

            string leftRelFields = "";
            string rightRelFields = "";
            string leftTableField = "";
            string rightTableField = "";
            // Only the first join whose Condition has been attached is used. RemoveJoinConditions
            // attaches the ON comparison to the TableReference, so this must run after it.
            if (context.Statement != null && context.Statement.GetSelect() != null)
            {
                SelectStatement cmd1 = context.Statement.GetSelect();
                ComparisonCondition cmd2;
                foreach (TableReference node in cmd1.Joins)
                {
                    if (node.Condition != null)
                    {
                        // The cast relies on a stored condition being a comparison, which holds
                        // for conditions attached by IsJoinCondition.
                        cmd2 = (ComparisonCondition)node.Condition;
                        leftRelFields = cmd2.Left.Value;
                        rightRelFields = cmd2.Right.Value;
                        break;
                    }
                }
            }

            // Works out which side of the ON comparison belongs to the left table by resolving
            // each side's alias. For "o.AccountId = a.Id" with Opportunity aliased as o and
            // leftTable Opportunity, leftTableField becomes AccountId and rightTableField Id. If
            // neither side resolves to the left table, both fields stay empty.
            if (!leftRelFields.Equals(""))
            {
                string[] splitvals = SalesforceUtils.Split(leftRelFields, ".");
                string[] rightvals = SalesforceUtils.Split(rightRelFields, ".");
                if (ResolveTableName(splitvals[0],tableAliases).Equals(leftTable))
                {
                    leftTableField = splitvals[1];
                    rightTableField = rightvals[1];
                }
                else if (ResolveTableName(rightvals[0],tableAliases).Equals(leftTable))
                {
                    leftTableField = rightvals[1];
                    rightTableField = splitvals[1];
                }
            }

            // Child-to-parent search takes the first column of the left table whose referenceto
            // property contains the right table name, ignoring case. When the ON clause named a
            // left column, only that column qualifies. Because the test is a substring test, a
            // reference to a longer name that contains the right table's name also matches.
            foreach (ColumnMetadata dataObject in context.TableMetadata.Get(leftTable.ToLower()))
            {
                string refTable = dataObject.GetProperty("referenceto");
                if ((!leftTableField.Equals("") && !StringUtil.EqualsIgnoreCase(leftTableField, dataObject.GetProperty("columnname"))) || SalesforceUtils.IsNullOrEmpty(refTable) || !refTable.ToLower().Contains(rightTable.ToLower()))
                {
                    continue;
                }

                cmd.RelationshipName = dataObject.GetProperty("relationshipName");
                cmd.HasRelationship = true;
                cmd.IsParentToChild = false;
                break;
            }

            // Runs the parent-to-child search when no reference column was found or the hint asks
            // for ParentToChild; the first child-table entry equal to the right table with a
            // non-blank relationship name wins. If this scan finds nothing, HasRelationship keeps
            // the value set by the reference scan.
            if (!(cmd.RelationshipName != null && (relationshipType == null || !StringUtil.EqualsIgnoreCase(relationshipType, "ParentToChild"))))
            {
                //null out this value. This relationship is not aligned with user specified inpuit
                cmd.RelationshipName = null;
                for (int loopcounter = 0; loopcounter < childTableNames1.Length; loopcounter++)
                {
                    string childTable = childTableNames1[loopcounter].Trim();
                    if (StringUtil.EqualsIgnoreCase(childTable, rightTable) && !relationships1[loopcounter].Trim().Equals(""))
                    {
                        cmd.ChildRelationshipName = relationships1[loopcounter].Trim();
                        cmd.HasRelationship = true;
                        cmd.IsParentToChild = true;
                        break;
                    }
                }
            }

            //check relationships between left table and right tables
            if (!cmd.HasRelationship && !rightTableField.Equals(""))
            {
                //check child table names in left table to find one equal to right table. Extract relationship name from right table that references this column
                for (int loopcounter = 0; loopcounter < relatedFields1.Length; loopcounter++)
                {
                    // Reached only when no relationship was found and the ON clause named a right
                    // column. A related-field entry equal to that column, paired with the right
                    // table at the same index, plus that column existing on the right table, marks
                    // HasReverseJoin while HasRelationship stays false.
                    if (rightTableField.Equals(relatedFields1[loopcounter]) && StringUtil.EqualsIgnoreCase(rightTable, childTableNames1[loopcounter]))
                    {
                        foreach (ColumnMetadata dataObject in context.TableMetadata.Get(rightTable.ToLower()))
                        {
                            if (StringUtil.EqualsIgnoreCase(rightTableField, dataObject.GetProperty("columnname")))
                            {
                                cmd.HasRelationship = false;
                                cmd.HasReverseJoin = true; //relationship exists from right table to left table
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            return cmd;
        }

        private ColumnRef ParseColumn(string column)
        {
            // Defaults to the expression form that prefixes child-to-parent targets with the
            // relationship name.
            return ParseColumn(column, false);
        }

        /// <summary>
        /// Splits "Table.Column", resolves the table through aliases and fills the parts from
        /// whichever join mentions that table. The loop does not stop, so a later matching join
        /// overwrites an earlier one, and a table in no join leaves QualifiedName and Expression
        /// null. With main table Contact, Contact.Email gives "Contact.Email" and
        /// "Email=Contact_Email". With Contact joined to Account, aliased a, through relationship
        /// Account, a.Name gives "Contact.Account.Name" and "Account_Name=Account_Name".
        /// </summary>
        private ColumnRef ParseColumn(string column, bool plainExpression)
        {
            string[] splitVal = SplitColumn(column);
            string nodeTable = ResolveTableName(splitVal[0],tableAliases);
            ColumnRef cmd = new ColumnRef();
            cmd.TableName = nodeTable;
            cmd.ColumnName = splitVal[1];

            foreach (JoinInfo dataObject in joins)
            {
                if (StringUtil.EqualsIgnoreCase(nodeTable, dataObject.LeftTable))
                {
                    cmd.QualifiedName = dataObject.LeftTable + "." + splitVal[1];
                    cmd.Expression = splitVal[1] + "=" + dataObject.LeftTable + "_" + splitVal[1];
                    cmd.UsesAlias = true;
                }
                if (StringUtil.EqualsIgnoreCase(nodeTable, dataObject.RightTable))
                {
                    // Parent-to-child columns stay table-qualified for the nested subquery, and
                    // their map target names the child relationship's records, e.g.
                    // Contacts_records_LastName=Contact_LastName; UsesAlias false marks them as
                    // belonging to the subquery.
                    if (dataObject.IsParentToChild)
                    {
                        cmd.QualifiedName = dataObject.RightTable + "." + splitVal[1];
                        cmd.Expression = dataObject.ChildRelationshipName + "_records_" + splitVal[1] + "=" + dataObject.RightTable + "_" + splitVal[1];
                        cmd.UsesAlias = false;
                    }
                    else
                    {
                        // Child-to-parent columns are reached through the relationship path on the
                        // main table; plainExpression drops the relationship prefix from the
                        // target, which the GROUP BY mapping in the FieldsKey branch uses.
                        cmd.QualifiedName = dataObject.LeftTable + "." + dataObject.RelationshipName + "." + splitVal[1];
                        if (plainExpression)
                        {
                            cmd.Expression = splitVal[1] + "=" + dataObject.RightTable + "_" + splitVal[1];
                        }
                        else
                        {
                            cmd.Expression = dataObject.RelationshipName + "_" + splitVal[1] + "=" + dataObject.RightTable + "_" + splitVal[1];
                        }
                        cmd.UsesAlias = true;
                    }
                }
            }
            return cmd;
        }

        /// <summary>
        /// Requires the main table to be the left side of every join, and refuses the query if any
        /// joined table has no relationship from the main table. Parent-to-child joins are counted
        /// and remembered, and the check for more than one happens only after all joins have been
        /// added.
        /// </summary>
        private void ValidateJoins(QueryContext context)
        {
            foreach (TableReference node in context.Statement.GetSelect().Joins)
            {
                // Each join is classed against the main table, not against the table joined before
                // it.
                JoinInfo joinInfo = this.FindJoinInfo(context, mainTable, node.TableName);
                if (!joinInfo.HasRelationship)
                {
                    string cube = "";
                    if (joinInfo.HasReverseJoin)
                    {
                        cube = " It is possible that there is a relationship from '" + joinInfo.RightTable + "' to '" + joinInfo.LeftTable + ".";
                    }
                    throw new OperationException("InvalidJoin", "Salesforce allows you to join based on a relationship between tables. There is no valid relationship from table " + joinInfo.LeftTable + " to " + joinInfo.RightTable + " for the join condition specified in the query." + cube);
                }
                else
                {
                    if (joinInfo.IsParentToChild)
                    {
                        parentToChildCount++;
                        childTableName = joinInfo.RightTable;
                        childRelationship = joinInfo.ChildRelationshipName;
                    }
                    joins.Add(joinInfo);
                }
            }

            if (parentToChildCount > 1)
            {
                throw new OperationException("InvalidJoin", "Joins between more than two tables are not supported when a parent-to-child relationship is included.");
            }
        }

        /// <summary>
        /// Dispatches on the requested key and returns the piece's text, or an empty string for a
        /// key it does not handle. Shared state is built on first use: relationship hints and join
        /// conditions are pulled out of the WHERE tree and joins are validated once per instance.
        /// The select list and field map are cached after the first FieldsKey request.
        /// </summary>
        private string GetValue(string name, QueryContext context)
        {
            ItemList<ColumnMetadata> dataFieldsCmd = context.Columns;

            if (context.Statement != null && context.Statement.GetSelect() != null)
            {
                // Order matters here. Hints must be extracted before ValidateJoins because
                // FindJoinInfo reads relationshipHints. RemoveJoinConditions must also run before
                // ValidateJoins, because it attaches each ON comparison to its TableReference,
                // which FindJoinInfo reads.
                if (!initialized)
                {
                    queryCriteria = ExtractRelationshipHints(context.Statement.GetSelect().Criteria);
                    mainTable = context.Statement.GetSelect().TableName;
                    tableAliases = context.Statement.GetSelect().TableAliases;
                    if (context.Statement.GetSelect().Joins.Count()>0)
                    {
                        isJoinQuery = true;
                        Criteria newCriteria = context.Statement.GetSelect().Criteria;
                        // For join queries the stored criteria are rebuilt from the statement's
                        // own criteria, dropping the comparisons that IsJoinCondition recognises.
                        queryCriteria = RemoveJoinConditions(newCriteria, context.TableMetadata, context.Statement.GetSelect().Joins);
                        ValidateJoins(context);
                    }
                    initialized = true;
                }
            }
            else if (context.Statement != null && context.Statement.GetDeletedQuery() != null)
            {
                // A deleted-records query sets the table and criteria again on every call, outside
                // the initialized guard.
                mainTable = context.Statement.GetDeletedQuery().TableName;
                queryCriteria = context.Statement.GetDeletedQuery().Criteria;
            }
            // The three join keys answer only when there is exactly one join; with none or several
            // they return an empty string.
            if (StringUtil.EqualsIgnoreCase(name, JoinRightTableKey))
            {
                if (context.Statement.GetSelect() != null && context.Statement.GetSelect().Joins.Count() == 1)
                {
                    TableReference node = context.Statement.GetSelect().Joins.Get(0);
                    return node.TableName;
                }
                return "";
            }
            else if (StringUtil.EqualsIgnoreCase(name, JoinTypeKey))
            {
                if (context.Statement.GetSelect() != null && context.Statement.GetSelect().Joins.Count() == 1)
                {
                    TableReference node = context.Statement.GetSelect().Joins.Get(0);
                    return node.JoinType;
                }
                return "";
            }
            else if (StringUtil.EqualsIgnoreCase(name, JoinOnRightKey))
            {
                string value = "";
                if (context.Statement.GetSelect() != null && context.Statement.GetSelect().Joins.Count() == 1)
                {
                    TableReference node = context.Statement.GetSelect().Joins.Get(0);
                    // When no condition has been attached yet, RemoveJoinConditions is called only
                    // to store the ON comparison on the TableReference; the tree it returns is
                    // discarded.
                    if (node.Condition == null)
                    {
                        RemoveJoinConditions(context.Statement.GetSelect().Criteria, context.TableMetadata, context.Statement.GetSelect().Joins);
                    }
                    if (node.Condition != null && node.Condition is ComparisonCondition)
                    {
                        ComparisonCondition cmd = (ComparisonCondition)node.Condition;
                        string cmd2 = cmd.Left.Value;
                        string cmd3 = cmd.Right.Value;
                        string cmd4 = context.Statement.GetSelect().TableName;
                        // Chooses the side of the ON comparison whose text does not begin with the
                        // main table name, then resolves its table part. For
                        // "Opportunity.AccountId = a.Id" with main table Opportunity this picks
                        // a.Id, which is returned as Account.Id when Account is aliased as a.
                        if (cmd2.ToLower().StartsWith(cmd4.ToLower()))
                        {
                            value = cmd3;
                        }
                        else
                        {
                            value = cmd2;
                        }
                        string[] splitVal = SalesforceUtils.Split(value, ".");
                        if (splitVal.Length > 1)
                        {
                            // With several dots only the last two segments are kept, so any
                            // leading qualifier is dropped.
                            string cmd6 = ResolveTableName(splitVal[splitVal.Length - 2], context.Statement.GetSelect().TableAliases);
                            value = cmd6 + "." + splitVal[splitVal.Length - 1];
                        }
                        else
                        {
                            throw new OperationException("InvalidColumn", "Unexpected column name " + value + " in the join criteria.");
                        }
                    }
                }
                return value;
            }
            else if (StringUtil.EqualsIgnoreCase(name, CriteriaKey))
            {
                System.Text.StringBuilder cmd = new System.Text.StringBuilder();
                Criteria criteriaToUse = queryCriteria;
                if (context.Statement.GetSelect() != null && context.Statement.GetSelect().Criteria != null)
                {
                    // With a parent-to-child join, the outer WHERE takes only the branches for the
                    // main table and the other joined tables, joined by AND. The child table's
                    // branch goes into the subquery built under FieldsKey. FilterByTable throws if
                    // an OR mixes tables.
                    if (isJoinQuery && parentToChildCount>0)
                    {
                        AliasFilter joinInfo = FilterByTable(mainTable, queryCriteria);
                        if (joinInfo != null)
                        {
                            AppendCriteria(context, joinInfo.Criteria, cmd, context.Parameters, dataFieldsCmd, context.Statement.GetSelect().Fields);
                        }
                        foreach (TableReference node in context.Statement.GetSelect().Joins)
                        {
                            string value = node.TableName;
                            if (StringUtil.EqualsIgnoreCase(value, childTableName))
                            {
                                continue;
                            }
                            joinInfo = FilterByTable(value, queryCriteria);
                            if (joinInfo != null)
                            {
                                if (cmd.Length > 0)
                                {
                                    cmd.Append(" AND ");
                                }
                                AppendCriteria(context, joinInfo.Criteria, cmd, context.Parameters, dataFieldsCmd, context.Statement.GetSelect().Fields);
                            }
                        }
                    }
                    else
                    {
                        AppendCriteria(context, criteriaToUse, cmd, context.Parameters, dataFieldsCmd, context.Statement.GetSelect().Fields); 
                    }
                }
                string value2 = cmd.ToString();
                // AppendCriteria always starts its output with an opening parenthesis, and the
                // text is cut with StringUtil.Substring from index 1 to Length-1 before returning.
                // Output of two characters or fewer is returned unchanged.
                if (value2.Length > 2)
                {
                    value2 = StringUtil.Substring(value2, 1, value2.Length - 1);
                }
                return value2;
            }
            else if (context.Statement.GetDeletedQuery() != null)
            {
                if (StringUtil.EqualsIgnoreCase(name, GetDeletedStartKey))
                {
                    if (deletedStart == null || deletedStart.Equals(""))
                    {
                        ParseDeletedRange(queryCriteria, context.Parameters, dataFieldsCmd);
                    }
                    return deletedStart;
                }
                else if (StringUtil.EqualsIgnoreCase(name, GetDeletedEndKey))
                {
                    if (deletedEnd == null || deletedEnd.Equals(""))
                    {
                        ParseDeletedRange(queryCriteria, context.Parameters, dataFieldsCmd);
                    }
                    return deletedEnd;
                }
            }

            // Produces a comma-separated list, qualifying each column through ParseColumn in join
            // queries.
            if (StringUtil.EqualsIgnoreCase(name, GroupByKey))
            {
                string nodeValue = "";
                if (context.Statement.GetSelect() != null && context.Statement.GetSelect().GroupBy != null)
                {
                    for (int loopcounter = 0; loopcounter < context.Statement.GetSelect().GroupBy.Count(); loopcounter++)
                    {
                        string groupByColumn = context.Statement.GetSelect().GroupBy.Get(loopcounter).Value;
                        if (isJoinQuery)
                        {
                            groupByColumn = ParseColumn(groupByColumn).QualifiedName;
                        }
                        if (nodeValue.Equals(""))
                        {
                            nodeValue += groupByColumn;
                        }
                        else
                        {
                            nodeValue += ", " + groupByColumn;
                        }
                    }
                }
                return nodeValue;
            }
            else if (StringUtil.EqualsIgnoreCase(name, OrderByKey))
            {
                // The outer ORDER BY keeps only columns of the outer query; child columns of a
                // parent-to-child join are sorted inside the subquery instead.
                return this.BuildOrderBy(context, true);
            }
            else if (StringUtil.EqualsIgnoreCase(name, SubQueryKey))
            {
                return childRelationship;
            }
            else if (StringUtil.EqualsIgnoreCase(name, FieldMapKey))
            {
                // FieldMapKey has no builder of its own: while the field map is null, a FieldsKey
                // request is made so that it fills fieldMap.
                if (fieldMap == null)
                {
                    //need to process the fields to build a candidate fieldMap
                    this.GetValue(FieldsKey, context);
                }
                return fieldMap;
            }
            else if (StringUtil.EqualsIgnoreCase(name, FieldsKey))
            {
                if (fields != null)
                {
                    return fields;
                }
                else
                {
                    // Builds the select list in one pass over the fields. Constants are skipped,
                    // and functions are either written out or broken into their argument columns.
                    // Columns are qualified and deduplicated case-insensitively, and in
                    // parent-to-child joins child-table columns are collected for a subquery
                    // instead of the outer list. Each join-query column also adds one
                    // "target=source" entry to fieldMap.
                    fieldMap = "";
                    ElementPathStack cmd2 = new ElementPathStack();
                    if (context.Statement.GetSelect().Fields != null)
                    {
                        ItemList<string> cmd3 = new ItemList<string>();
                        StringSet allCmd = new StringSet();

                        foreach (SelectField node in context.Statement.GetSelect().Fields)
                        {
                            if (node.Kind == FieldKind.Constant)
                            {
                                continue;
                            }
                            else if (node.Kind == FieldKind.Function)
                            {
                                FunctionField node1 = (FunctionField)node;
                                // A function the dialect cannot run is not sent; its argument
                                // columns are selected instead, so the values are still fetched.
                                if (context.Dialect.Functions.IsSupported(node1))
                                {
                                    this.AppendFunction(context, node1, cmd2);
                                }
                                else
                                {
                                    AddFunctionArguments((FunctionField)node, cmd2, allCmd, cmd3);
                                }
                            }
                            else
                            {
                                ColumnRef parseInfo = new ColumnRef();
                                parseInfo.QualifiedName = node.Name;
                                if (isJoinQuery)
                                {
                                    parseInfo = ParseColumn(node.Name);
                                }
                                // Duplicates are detected by qualified name in lower case, so
                                // Contact.Email and contact.email are selected once.
                                if (allCmd.Contains(parseInfo.QualifiedName.ToLower()))
                                { //duplicate, neglect it
                                    continue;
                                }
                                allCmd.Add(parseInfo.QualifiedName.ToLower());

                                if (isJoinQuery)
                                {
                                    if (fieldMap.Length > 0)
                                    {
                                        fieldMap += ";";
                                    }
                                    fieldMap += parseInfo.Expression;
                                    if (parentToChildCount > 0 && parseInfo.QualifiedName.ToLower().StartsWith(childTableName.ToLower() + "."))
                                    { //this is the aliascolumn which is needed for join processing with parent-to-child relationship
                                        cmd3.Add(parseInfo.QualifiedName);
                                        continue;
                                    }
                                }

                                if (cmd2.Length() > 0)
                                {
                                    cmd2.Append(",");
                                }
                                cmd2.Append(parseInfo.QualifiedName);

                                // In a grouped join query, a field with a prefix gets an alias
                                // made of the prefix and the column name, e.g. " a_Name" for
                                // prefix a and column Name.
                                if (context.Statement.GetSelect().GroupBy != null && context.Statement.GetSelect().GroupBy.Count() > 0 && !SalesforceUtils.IsNullOrEmpty(node.Prefix) && isJoinQuery)
                                {
                                    cmd2.Append(" " + node.Prefix + "_" + parseInfo.ColumnName);
                                }
                            }
                        }

                        // The right-hand column of the ON clause is added when not already
                        // selected, so the joined key value comes back even if the query did not
                        // list it. This uses the lowercased JoinOnRightKey text and so only
                        // applies with exactly one join.
                        string criteria = TranslateField(JoinQueryBuilder.JoinOnRightKey, context).ToLower();
                        if (criteria.Length>0 && context.Statement.GetSelect() != null && context.Statement.GetSelect().Joins.Count()>0)
                        {
                            ColumnRef splitCriteria = ParseColumn(criteria);
                            if (!allCmd.Contains(splitCriteria.QualifiedName.ToLower()))
                            {
                                fieldMap = fieldMap + ";" + splitCriteria.Expression;
                                if (parentToChildCount > 0 && splitCriteria.QualifiedName.ToLower().StartsWith(childTableName.ToLower() + "."))
                                { //this is the aliascolumn which is needed for join processing with parent-to-child relationship
                                    cmd3.Add(splitCriteria.QualifiedName);
                                }
                                else
                                {
                                    cmd2.Append(",").Append(splitCriteria.QualifiedName);
                                }
                            }
                        }

                        // The check covers only the outer list, so the query is refused when every
                        // selected column belongs to the child table or every field is a constant.
                        if (cmd2.Length() == 0)
                        {
                            throw new OperationException("InvalidJoin", "You must select at least one column from each of the join tables. No column from " + mainTable + " was selected.");
                        }
                        else
                        {
                            // The subquery takes the form " ( SELECT cols FROM
                            // Main.ChildRelationship WHERE ... ORDER BY ... ) ". With Account as
                            // main table and relationship Contacts it reads ( SELECT
                            // Contact.LastName FROM Account.Contacts ). Only the child table's
                            // criteria branch and the order-by columns without UsesAlias go
                            // inside.
                            if (parentToChildCount > 0)
                            {
                                //a parent child relationship exists, need to construct a subquery that joins the two tables
                                if (cmd3.Count() > 0)
                                {
                                    if (cmd2.Length() > 0)
                                    {
                                        cmd2.Append(",");
                                    }
                                    cmd2.Append(" ( SELECT ");
                                    //add the list of fields
                                    int cmtr = 0;
                                    foreach (string var in cmd3)
                                    {
                                        if (cmtr++ != 0)
                                        {
                                            cmd2.Append(", ");
                                        }
                                        cmd2.Append(var);
                                    }

                                    cmd2.Append(" FROM " + mainTable + "." + childRelationship);
                                    AliasFilter joinInfo = FilterByTable(childTableName, queryCriteria);
                                    System.Text.StringBuilder cmd4 = new System.Text.StringBuilder();
                                    if (joinInfo != null)
                                    {
                                        AppendCriteria(context, joinInfo.Criteria, cmd4, context.Parameters, dataFieldsCmd, context.Statement.GetSelect().Fields);
                                    }
                                    string criteria2 = cmd4.ToString();
                                    // Same trimming as the CriteriaKey branch, applied to the
                                    // child table's criteria branch.
                                    if (criteria2.Length > 2)
                                    {
                                        criteria2 = StringUtil.Substring(criteria2, 1, criteria2.Length - 1);
                                        cmd2.Append(" WHERE " + criteria2);
                                    }
                                    string order = BuildOrderBy(context, false);
                                    if (!order.Equals(""))
                                    {
                                        cmd2.Append(" ORDER BY " + order);
                                    }
                                    cmd2.Append(" ) ");
                                }
                            }
                        }

                        // Grouping is refused with a parent-to-child join, even after the subquery
                        // has been built. For child-to-parent joins, each GROUP BY column adds a
                        // map entry in plain form, e.g. Name=Account_Name.
                        if (isJoinQuery && context.Statement.GetSelect().GroupBy != null && context.Statement.GetSelect().GroupBy.Count() > 0)
                        {
                            if (parentToChildCount > 0) 
                            {
                                throw new OperationException("InvalidQuery", "GROUP BY clause cannot be used with parent-to-child relationship (join) queries. Switch the order of tables in your query to use the child-to-parent relationship.");
                            }
                            for (int loopcounter = 0; loopcounter < context.Statement.GetSelect().GroupBy.Count(); loopcounter++)
                            {
                                string value = context.Statement.GetSelect().GroupBy.Get(loopcounter).Value;
                                ColumnRef parseInfo = ParseColumn(value, true);
                                if (this.fieldMap.Length > 0)
                                {
                                    this.fieldMap += ";";
                                }
                                this.fieldMap += parseInfo.Expression;
                            }
                        }
                    }

                    // A statement without a field list selects "*".
                    if (cmd2.Length() == 0)
                    {
                        cmd2.Append("*");
                    }
                    this.fields = cmd2.Build();
                    return fields;
                }
            }
            else if (StringUtil.EqualsIgnoreCase(name, IsUpsertKey))
            {
                // Reports whether the statement is an upsert as the literal text true or false.
                if (context.Statement.GetUpsert() != null)
                {
                    return "true";
                }
                return "false";
            }
            else if (StringUtil.EqualsIgnoreCase(name, NullUpdatesKey))
            {
                // attach list of columns that should be nullfied to remote table
                ElementPathStack cmd = new ElementPathStack(200);
                // Collects, comma-separated, the UPDATE SET columns whose new value is missing,
                // the NULL constant, or a parameter that is unbound or bound to null.
                if (context.Statement.GetUpdate() != null)
                {
                    SelectClause setClause = context.Statement.GetUpdate();
                    foreach (SelectField item in setClause.Fields)
                    {
                        bool isColumnNull = false;
                        if (item.Expression == null || item.Expression.Equals(ConstantValue.Null))
                        {
                            isColumnNull = true;
                        }
                        else if (item.Expression.IsParameter())
                        {
                            ColumnData cmd2 = ColumnNameUtils.FindParameter(context.Parameters, item.Expression.Value);
                            if (cmd2 == null || cmd2.Value == null)
                            {
                                isColumnNull = true;
                            }
                        }
                        if (isColumnNull)
                        {
                            if (cmd.Length() > 0)
                            {
                                cmd.Append(",");
                            }
                            cmd.Append(item.Name);
                        }
                    }
                }
                return cmd.Build();
            }
            else if (StringUtil.EqualsIgnoreCase(name, JoinQueryBuilder.MainTableKey))
            {
                return mainTable;
            }
            // Unknown keys return empty, which TranslateField takes as the signal to ask the base
            // class.
            return "";
        }

        /// <summary>
        /// Selects the argument columns of an unsupported function, descending into nested
        /// functions. It applies the same dedupe, field-map and child-column rules as plain
        /// columns, but lowercases argument names before parsing.
        /// </summary>
        private void AddFunctionArguments(FunctionField function, ElementPathStack builder, StringSet seen, ItemList<string> childColumns)
        {
            foreach (SelectField node in function.GetArguments())
            {
                if (node is FunctionField)
                {
                    AddFunctionArguments((FunctionField)node, builder, seen, childColumns);
                    continue;
                }

                string value = node.Name.ToLower();
                ColumnRef parseInfo = new ColumnRef();
                parseInfo.QualifiedName = value;
                if (isJoinQuery)
                {
                    parseInfo = ParseColumn(value);
                }
                if (seen.Contains(parseInfo.QualifiedName.ToLower()))
                { //duplicate, neglect it
                    continue;
                }
                seen.Add(parseInfo.QualifiedName.ToLower());

                if (isJoinQuery)
                {
                    if (fieldMap.Length > 0)
                    {
                        fieldMap += ";";
                    }
                    fieldMap += parseInfo.Expression;
                    if (parentToChildCount>0 && parseInfo.QualifiedName.ToLower().StartsWith(childTableName.ToLower() + "."))
                    { //this is the aliascolumn which is needed for join processing with parent-to-child relationship
                        childColumns.Add(parseInfo.QualifiedName);
                        continue;
                    }
                }

                if (builder.Length() > 0)
                {
                    builder.Append(",");
                }
                builder.Append(parseInfo.QualifiedName);
            }
        }

        /// <summary>
        /// In a join, forParent chooses which ORDER BY columns are kept. The outer query keeps
        /// columns with UsesAlias set (main table and child-to-parent), and the subquery keeps
        /// those without it (parent-to-child child columns). Outside joins every column is kept as
        /// written. Ascending maps to ASC and any other direction to DESC.
        /// </summary>
        private string BuildOrderBy(QueryContext context, bool forParent)
        {
            System.Text.StringBuilder cmd = new System.Text.StringBuilder();
            if (context.Statement.OrderBy != null && context.Statement.OrderBy.Items != null)
            {
                ItemList<OrderByItem> orderItems = context.Statement.OrderBy.Items;
                foreach (OrderByItem node in orderItems)
                {
                    string cmd2 = node.Column;
                    if (isJoinQuery)
                    {
                        ColumnRef cmd3 = ParseColumn(cmd2);
                        // The column is dropped when UsesAlias differs from forParent.
                        // Contact.LastName in an Account-to-Contact parent-to-child join has
                        // UsesAlias false, so it is dropped from the outer list and kept for the
                        // subquery.
                        if ((!cmd3.UsesAlias || !forParent) && (cmd3.UsesAlias || forParent))
                        {
                            cmd2 = ""; //Salesforce cannot sort a relationship orderby applied to child objects as part of a parent-to-child join
                        }
                        else
                        {
                            cmd2 = cmd3.QualifiedName;
                        }
                    }
                    if (!cmd2.Equals(""))
                    {
                        if (cmd.Length > 0)
                        {
                            cmd.Append(", ");
                        }

                        cmd.Append(cmd2);
                        cmd.Append(" " + (node.Direction == SortDirection.Ascending ? "ASC" : "DESC")); //sfquery support is ASC, not asc
                    }
                }
            }
            return cmd.ToString();
        }

        /// <summary>
        /// Writes one function call into the select list, preceded by a comma when the list is not
        /// empty and followed by its alias when the dialect asks for one.
        /// </summary>
        private void AppendFunction(QueryContext context, FunctionField function, ElementPathStack builder)
        {
            if (builder.Length() > 0)
            {
                builder.Append(",");
            }
            // COUNT is rewritten on the statement's own function object: an Id argument is added
            // when there are none, and a single * argument is renamed to Id, so later readers of
            // the statement see the change.
            if ("COUNT".Equals(function.Name.ToUpper()))
            { //count is a special case. Insert any field name other than '*'. There can be only one field in the argument list
                if (function.Arguments.Count()==0)
                {
                    function.Arguments.Add(new SelectField("Id"));
                }
                else if (function.Arguments.Count() == 1 && function.Arguments.Get(0) is SelectField)
                {
                    SelectField cmd = (SelectField)function.Arguments.Get(0);
                    if ("*".Equals(cmd.Name))
                    {
                        cmd.Name = "Id";
                    }
                }
            }
            bool cmd2 = true;
            string functionName = function.Name;
            // MINDATE is sent as MIN.
            if (StringUtil.EqualsIgnoreCase(functionName, "MINDATE"))
            {
                builder.Append("MIN(");
            }
            else
            {
                builder.Append(functionName + "(");
            }
            foreach (SelectField node in function.GetArguments())
            {
                if (node is FunctionField)
                {
                    builder.Append(((FunctionField)node).Name + "(");
                    AppendFunction(context, (FunctionField)node, builder);
                    builder.Append(")");
                    continue;
                }
                if (!cmd2)
                {
                    builder.Append(",");
                }
                else
                {
                    cmd2 = false;
                }
                string value = node.Name;
                int dotIndex = value.IndexOf(".");
                // In a join only dotted arguments are qualified; a bare name such as Id is written
                // unchanged.
                if (isJoinQuery && dotIndex > 0)
                {
                    value = ParseColumn(value).QualifiedName;
                }
                builder.Append(value);
            }
            // The alias is computed before the closing parenthesis is written, but appended only
            // when NeedsAlias is true.
            string return1 = ColumnNameUtils.GetAlias(function);
            builder.Append(") ");
            if (context.Dialect.Functions.NeedsAlias(function))
            {
                builder.Append(return1);
            }
        }

        /// <summary>
        /// Keeps only the part of a WHERE tree whose comparisons name the given table on their left
        /// side. Every non-null result carries that same table in TableAlias, so the alias checks
        /// below amount to null checks. For table Contact, "Account.Name = 'x' AND Contact.Email =
        /// 'y'" yields Contact.Email = 'y', while the same pair joined by OR throws.
        /// </summary>
        private AliasFilter FilterByTable(string table, Criteria condition)
        {
            if (condition==null)
            {
                return null;
            }

            //if any field in the tree belongs to the table, only the branch of the tree for that table is returned. Else null is returned.
            AliasFilter cmd = new AliasFilter();
            cmd.TableAlias = table;
            if (condition is LogicalCondition)
            {
                LogicalCondition cmd2 = (LogicalCondition)condition;
                AliasFilter cmd3 = FilterByTable(table, cmd2.Left);
                AliasFilter cmd4 = FilterByTable(table, cmd2.Right);
                // Under AND, branches for other tables are dropped, and when both branches survive
                // they are recombined with AND.
                if (cmd2.Operator == LogicalOperator.AND)
                {
                    if (cmd3 == null || !cmd3.TableAlias.Equals(table))
                    {
                        if (cmd4 != null && cmd4.TableAlias.Equals(table))
                        {
                            cmd = cmd4;
                        }
                        else
                        {
                            cmd = null;
                        }
                    }
                    else if (cmd4 == null || !cmd4.TableAlias.Equals(table))
                    {
                        cmd = cmd3;
                    }
                    else
                    {
                        cmd.Criteria = new LogicalCondition(LogicalOperator.AND, cmd3.Criteria, cmd4.Criteria);
                    }
                }
                else if (cmd2.Operator == LogicalOperator.OR)
                {
                    // Under OR, either both sides belong to the table or neither does; a mixed
                    // pair cannot be split across queries.
                    if (cmd3 == null && cmd4 == null)
                    {
                        cmd = null;
                    }
                    else if (cmd3 == null || cmd4 == null)
                    {
                        throw new OperationException("InvalidJoinCriteria", "You cannot use the OR operator between conditions of two different tables.");
                    }
                    else
                    {
                        cmd.Criteria = new LogicalCondition(LogicalOperator.OR, cmd3.Criteria, cmd4.Criteria);
                    }
                }
            }
            else
            {
                // A leaf is kept when ReferencesTable matches its left operand, and dropped
                // otherwise.
                ComparisonCondition node = (ComparisonCondition)condition;
                if (ReferencesTable(table, node, tableAliases))
                {
                    cmd.Criteria = node.Clone();
                }
                else
                {
                    cmd = null;
                }
            }
            return cmd;
        }

        /// <summary>
        /// Drops join comparisons from AND chains, collapsing an AND node when one side disappears;
        /// a tree made only of join comparisons yields null. Any non-AND logical node is returned
        /// whole, so a join comparison under OR stays in the criteria. As a side effect,
        /// IsJoinCondition stores each recognised comparison on the matching TableReference.
        /// </summary>
        private Criteria RemoveJoinConditions(Criteria condition, LookupTable<string,ItemList<ColumnMetadata>> metadata, ItemList<TableReference> joinTables)
        {
            if (condition == null)
            {
                return null;
            }
            if (condition is LogicalCondition)
            {
                LogicalCondition cmd = (LogicalCondition)condition;
                if (cmd.Operator == LogicalOperator.AND)
                {
                    Criteria cmd2 = RemoveJoinConditions(cmd.Left, metadata, joinTables);
                    Criteria cmd3 = RemoveJoinConditions(cmd.Right, metadata, joinTables);
                    if (cmd2 == null)
                    {
                        return cmd3;
                    }
                    else if (cmd3 == null)
                    {
                        return cmd2;
                    }
                    else
                    {
                        return new LogicalCondition(LogicalOperator.AND, cmd2, cmd3);
                    }
                }
                else
                {
                    return condition.Clone();
                }
            }
            else
            {
                ComparisonCondition node = (ComparisonCondition)condition;
                if (IsJoinCondition(node, metadata, tableAliases, joinTables))
                {
                    return null;
                }
                else
                {
                    return node.Clone();
                }
            }
        }

        /// <summary>
        /// Works like RemoveJoinConditions, but removes comparisons whose left operand is one of
        /// RelationshipKeys and records their right-hand value in relationshipHints. Hints are only
        /// found along AND chains.
        /// </summary>
        private Criteria ExtractRelationshipHints(Criteria condition)
        {
            if (condition == null)
            {
                return null;
            }
            if (condition is LogicalCondition)
            {
                LogicalCondition cmd = (LogicalCondition)condition;
                if (cmd.Operator == LogicalOperator.AND)
                {
                    Criteria cmd2 = this.ExtractRelationshipHints(cmd.Left);
                    Criteria cmd3 = this.ExtractRelationshipHints(cmd.Right);
                    if (cmd2 == null)
                    {
                        return cmd3;
                    }
                    else if (cmd3 == null)
                    {
                        return cmd2;
                    }
                    else
                    {
                        return new LogicalCondition(LogicalOperator.AND, cmd2, cmd3);
                    }
                }
                else
                {
                    return condition.Clone();
                }
            }
            else
            {
                ComparisonCondition node = (ComparisonCondition)condition;
                string value = node.Left.Value;
                // The loop returns the leaf once the last key fails to match. A match stores the
                // hint and falls through to return null, which removes the comparison.
                for (int loopcounter = 0; loopcounter < RelationshipKeys.Length; loopcounter++)
                {
                    if (StringUtil.EqualsIgnoreCase(value, RelationshipKeys[loopcounter]))
                    {
                        relationshipHints.Put(value, node.Right.Value); //pick the potential candidates
                        break;
                    }
                    else if (loopcounter == (RelationshipKeys.Length - 1))
                    {
                        return node.Clone();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Splits on dots. Join queries demand exactly two parts, such as Contact.Email, while
        /// other queries accept any split; a null column yields an empty array.
        /// </summary>
        private string[] SplitColumn(string column)
        {
            string[] cmd = new string[] { };
            if (column != null)
            {
                cmd = SalesforceUtils.SplitIdentifier(column, true, ".");
            }
            if (cmd.Length != 2 && isJoinQuery)
            {
                throw new OperationException("InvalidJoinColumn", "Column references in join queries should be of the form (Table|Alias).ColumnName. The name " + column + " is incorrect.");
            }
            return cmd;
        }

        //return cleaned table name identifier to match what was sent to salesforce in the gettables call 
        private static string ResolveTableName(string table, LookupTable<string, string> aliases)
        {
            // A name that is not an alias, such as a table written without one, is returned as
            // given. When several tables share an alias, the first key the enumerator yields wins.
            string value = table;
            KeyEnumerator keys = aliases.Keys();
            while (keys.MoveNext())
            {
                string key = (string)keys.Key();
                string cmd = aliases.Get(key);
                if (StringUtil.EqualsIgnoreCase(cmd,table))
                {
                    return key;
                }
            }
            return value;
        }

        /* returns true if the left operand of the condition contains a reference to the given table */
        private static bool ReferencesTable(string table, ComparisonCondition condition, LookupTable<string, string> aliases)
        {
            // Only the part before the first dot is compared, after alias resolution; an operand
            // without a dot, or starting with one, never matches.
            bool cmd = false;

            string oper = condition.Operator.ToUpper();
            string val = condition.Left.Value;
            int tableSepIndex = val.IndexOf(".");
            if (tableSepIndex > 0)
            {
                string tableName = StringUtil.Substring(val, 0, tableSepIndex);
                string cleanName = ResolveTableName(tableName,aliases);
                if (StringUtil.EqualsIgnoreCase(cleanName, table))
                {
                    cmd = true;
                }
            }
            return cmd;
        }

        /* this function checks if join operator = is used between two columns from different tables. If found, the column references are
         * deleted from the SOQL query. The SF join mechanism will create the necessary clause to accommodate the join
         */
        private static bool IsJoinCondition(ComparisonCondition condition, LookupTable<string, ItemList<ColumnMetadata>> metadata, LookupTable<string, string> aliases, ItemList<TableReference> joinTables)
        {
            // Recognises "=" comparisons with table-qualified columns on both sides, where both
            // tables are in metadata and at least one is a joined table; which columns are
            // compared is not checked. The right operand is cut down to its last two segments,
            // e.g. "x.Account.Id" becomes "Account.Id", while the left operand is split at its
            // first dot.
            bool cmd = false;
            string oper = condition.Operator.ToUpper();
            if (oper.Equals("="))
            {
                if (!condition.Right.IsParameter()) //slightly more efficient to have right ref be a string rather than an int
                {
                    string val2 = condition.Right.Value;
                    int firstDotIndex = val2.IndexOf(".");
                    int lastDotIndex = val2.LastIndexOf(".");
                    if (firstDotIndex != -1 && lastDotIndex != -1)
                    {
                        while (firstDotIndex != lastDotIndex) //may be table-schema-fiels
                        {
                            val2 = StringUtil.Substring(val2, firstDotIndex + 1);
                            firstDotIndex = val2.IndexOf(".");
                            lastDotIndex = val2.LastIndexOf(".");
                        }
                    }
                    string val1 = condition.Left.Value;
                    int tableSep1 = val1.IndexOf(".");
                    int tableSep2 = val2.IndexOf(".");
                    if (tableSep1 > 0 && tableSep2 > 0)
                    {
                        string table1 = StringUtil.Substring(val1, 0, tableSep1);
                        string table2 = StringUtil.Substring(val2, 0, tableSep2);
                        
                        string column1 = StringUtil.Substring(val1, tableSep1 + 1);
                        string column2 = StringUtil.Substring(val2, tableSep2 + 1);
                        string cleanName1 = ResolveTableName(table1,aliases) ; //table name as sent to the sssfql driver and stored in localCriteria
                        string cleanName2 = ResolveTableName(table2,aliases);
                        //lookup the rowMetadata of these tables
                        ItemList<ColumnMetadata> list1 = metadata.Get(cleanName1.ToLower());
                        ItemList<ColumnMetadata> list2 = metadata.Get(cleanName2.ToLower());
                        // Metadata keys are lowercase table names; a side naming an unknown table
                        // leaves the comparison as an ordinary filter.
                        if (list1 != null && list2 != null)
                        {
                            //check if the table is in the left/mainFile list of tables
                            foreach (TableReference existing in joinTables)
                            {
                                // The table comparison here is case-sensitive. The condition is
                                // stored on every join reference that matches either side, so when
                                // both tables are joined tables, both references receive it.
                                if (cleanName1.Equals(existing.TableName) || cleanName2.Equals(existing.TableName))
                                {
                                    existing.Condition = condition; //save this criteria object that was used to join the tables
                                    cmd = true;
                                }
                            }
                        }
                    }
                }
            }
            return cmd;
        }

        /// <summary>
        /// Writes a WHERE tree as SOQL text, wrapping each logical node as "(left OP right)" and
        /// each comparison as "(column op value)". A leaf's column is first mapped from a select
        /// alias to its field name and qualified in join queries. Its value is formatted by the
        /// column's metadata type, with bound parameters replacing placeholders.
        /// </summary>
        private void AppendCriteria(QueryContext context, Criteria condition, System.Text.StringBuilder builder, ItemList<ColumnData> parameters, ItemList<ColumnMetadata> columns, ItemList<SelectField> selectFields)
        {
            if (condition == null)
            {
                return;
            }

            if (condition is LogicalCondition)
            {
                LogicalCondition cmd = (LogicalCondition)condition;
                builder.Append("(");
                this.AppendCriteria(context, cmd.Left, builder, parameters, columns, selectFields);
                builder.Append(" ");
                switch (cmd.Operator)
                {
                    case LogicalOperator.AND:
                        builder.Append("AND ");
                        break;

                    case LogicalOperator.OR:
                        builder.Append("OR ");
                        break;

                    default:
                        break;
                }
                this.AppendCriteria(context, cmd.Right, builder, parameters, columns, selectFields);
                builder.Append(")");
            }
            else
            {
                ComparisonCondition node = (ComparisonCondition)condition;
                string columnName = node.Left.Value;
                // Alias matching is case-sensitive and skips function fields; if several fields
                // share the alias, the last one wins.
                foreach (SelectField node1 in selectFields)
                {
                    if (node1.Kind == FieldKind.Function)
                    {
                        continue;
                    }

                    if (node1.Alias.Equals(columnName))
                    {
                        columnName = node1.Name;
                    }
                }
                //substitute fieldNodePair if it exists
                ColumnRef columnInfo = null;
                if (isJoinQuery)
                {
                    columnInfo = ParseColumn(columnName);
                    string cmd5 = columnInfo.TableName;
                    columnName = columnInfo.QualifiedName;
                    // In joins the type lookup switches to the metadata of the column's own table,
                    // replacing the list passed in.
                    columns = context.TableMetadata.Get(cmd5.ToLower());
                }
                //No spaces
                builder.Append("(");
                string operator1 = node.Operator.ToUpper();
                // NOT LIKE is written as NOT column LIKE value, and IS and IS NOT become = null
                // and != null with no right operand.
                if (operator1.Equals("NOT LIKE"))
                {
                    operator1 = "LIKE";
                    builder.Append("NOT ");
                }
                builder.Append(columnName);
                if (operator1.Equals("IS"))
                {
                    builder.Append(" = null ");
                }
                else if (operator1.Equals("IS NOT"))
                {
                    builder.Append(" != null ");
                }
                else
                {
                    builder.Append(" ").Append(operator1).Append(" ");
                    //find the datatype of the node
                    string type = "string";
                    string strType = "string";
                    string typeLookUp = columnName;
                    if (columnInfo != null)
                    {
                        typeLookUp = columnInfo.ColumnName; //after extraction of the fieldname from Table1_fieldName
                    }
                    foreach (ColumnMetadata dataField in columns)
                    {
                        if (dataField.GetProperty(ColumnFormatter.ColumnNameKey) != null && NameComparer.Matches(dataField.GetProperty(ColumnFormatter.ColumnNameKey),typeLookUp))
                        {
                            strType = dataField.GetProperty("int_dstype").ToLower();//for downcasting
                            type = dataField.GetProperty(ColumnFormatter.DataTypeKey);
                            break;
                        }
                    }
                    type = type.ToLower();
                    strType = strType.ToLower();
                    string value = node.Right.Value;
                    bool isBoundValue = false;
                    // A bound non-null parameter replaces the placeholder text and marks the value
                    // as bound, which later allows quoting through FormatBoundValue. An unbound or
                    // null parameter leaves the placeholder text in place.
                    if (node.Right.IsParameter() && parameters!=null)
                    {
                        ColumnData cmd2 = ColumnNameUtils.FindParameter(parameters, node.Right.Value);
                        if (cmd2 != null && cmd2.Value != null)
                        {
                            value = cmd2.Value.ToString();
                            isBoundValue = true;
                        }
                    }

                    //Handle IN and NOT IN operators here
                    bool isInorNotInClause = false;
                    if (StringUtil.EqualsIgnoreCase(operator1, "IN") || StringUtil.EqualsIgnoreCase(operator1, "NOT IN"))
                    {
                        isInorNotInClause = true;
                        // For IN lists each parameter must be bound, or the query fails. Null
                        // bindings are removed from a copy of the list, numbers are written bare
                        // and other values are wrapped in single quotes. Then every non-empty
                        // value has its backslashes doubled and its single quotes prefixed by a
                        // backslash.
                        if (node.Right is ParameterList)
                        {
                            ParameterList clone = new ParameterList((ParameterList)node.Right);

                            //Handle constant params for IN and NOT IN operators here
                            for (int loopcounter = 0; loopcounter < clone.Count(); loopcounter++)
                            {
                                ConstantValue parameter = clone.Get(loopcounter);
                                if (parameter.IsParameter())
                                {
                                    ColumnData cmd3 = ColumnNameUtils.FindParameter(parameters, parameter.Value);
                                    if (cmd3 == null)
                                    {
                                        throw new OperationException("SFSQL", "Unable to bind the parameter '" + parameter.Value + "'.");
                                    }
                                    if (cmd3.Value == null)
                                    {
                                        clone.Remove(parameter);
                                    }
                                    else
                                    {
                                        //make it float without quotes and leave the rest to the rule engine
                                        if (ColumnNameUtils.IsNumber(cmd3.Value))
                                        {
                                            parameter.Value = cmd3.Value.ToString();
                                        }
                                        else
                                        {
                                            parameter.Value = "'" + cmd3.Value.ToString() + "'";
                                        }
                                    }
                                }
                                if (!SalesforceUtils.IsNullOrEmpty(parameter.Value))
                                {
                                    parameter.Value = parameter.Value.Replace("\\", "\\\\").Replace("'", "\\'");
                                }
                            }
                            value = clone.ToString();
                        }
                    }
                    //no space between quotes, no spaces at any value hwere except between quotes in string values
                    if (type.Equals("string"))
                    {
                        //the right operand is converted by the driver into quotes text anyway
                        if (isInorNotInClause)
                        {
                            builder.Append(value);
                        }
                        else
                        {
                            // An empty string value becomes two single quotes. Otherwise
                            // backslashes are doubled before ValueFormatter formats the text, and
                            // each pair of single quotes in its output is replaced by a
                            // backslash-escaped quote.
                            if (SalesforceUtils.IsNullOrEmpty(value))
                            {
                                builder.Append("''");
                            }
                            else //the value can be a number in case of CONTAINS function
                            {
                                builder.Append(ValueFormatter.Format(new ConstantValue(value.Replace("\\", "\\\\"), ValueKind.String)).Replace("''", "\\'"));
                            }
                        }
                    }
                    else if (strType.EndsWith("datetime") || strType.EndsWith("date"))
                    {
                        // Dates reject IN lists. A value DateParser accepts is reformatted: the
                        // full timestamp format for datetime columns and yyyy-MM-dd for date
                        // columns. A parse failure is swallowed, so the value is written as given,
                        // or through FormatBoundValue if bound.
                        if (isInorNotInClause)
                        {
                            throw new OperationException("SFSQL", "The IN and NOT IN operators are supported with only string and number columns.");
                        }
                        string newValue = "";
                        try
                        {
                            DateParser myTime = DateParser.Parse(value, false, true);
                            if (strType.EndsWith("datetime"))
                            {
                                newValue = myTime.Format("");
                            }
                            else if (strType.EndsWith("date"))
                            {
                                newValue = myTime.Format("yyyy-MM-dd");
                            }
                        }
                        catch (System.Exception)
                        {
                            //ignore silently
                        }
                        if (!newValue.Equals(""))
                        {
                            value = newValue;
                        }
                        else if (isBoundValue)
                        {
                            value = FormatBoundValue(value);
                        }
                        builder.Append(value);
                    }
                    else if (type.Equals("boolean"))
                    { //no escape needed
                        if (isInorNotInClause)
                        {
                            throw new OperationException("SFSQL", "The IN and NOT IN operators are supported with only string and number columns.");
                        }
                        // Boolean values go through SalesforceUtils.FormatBoolean and likewise
                        // reject IN lists.
                        builder.Append(SalesforceUtils.FormatBoolean(value, false));
                    }
                    else
                    {
                        // Other types, such as numbers, are written as given, except that a bound
                        // single value passes through FormatBoundValue.
                        if (isBoundValue && !isInorNotInClause)
                        {
                            value = FormatBoundValue(value);
                        }
                        builder.Append(value);
                    }
                }
                builder.Append(")");
            }
        }

        /* a bound value that is not a single literal token is written as a quoted string */
        private static string FormatBoundValue(string value)
        {
            // Allows letters, digits and the characters _ . : + -. For example, 12.5 is returned
            // bare, while New York, which contains a space, goes through ValueFormatter with the
            // same escaping as string columns.
            foreach (char c in value)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != ':' && c != '+' && c != '-')
                {
                    return ValueFormatter.Format(new ConstantValue(value.Replace("\\", "\\\\"), ValueKind.String)).Replace("''", "\\'");
                }
            }
            return value;
        }

        /* this function identifies the time value for DeletedSince(start, end) calls on SF.Only GT, GE, LT and LE comparison with system
         * modstamp are supported. The rest combinations are invalid
         */
        private void ParseDeletedRange(Criteria condition, ItemList<ColumnData> parameters, ItemList<ColumnMetadata> columns)
        {
            // Accepts only AND chains of SystemModstamp comparisons using <, <=, > or >=; any OR
            // or other comparison throws. Upper bounds set deletedEnd and lower bounds set
            // deletedStart, and a later comparison in the same direction overwrites an earlier
            // one. A value DateParser rejects is stored as an empty string.
            if (condition==null)
            {
                return;
            }

            if (condition is LogicalCondition)
            {
                LogicalCondition cmd = (LogicalCondition)condition;
                this.ParseDeletedRange(cmd.Left, parameters, columns);
                // The left branch is walked before the operator is checked, so errors inside it
                // are raised first.
                switch (cmd.Operator)
                {
                    case LogicalOperator.AND:
                        break;
                    case LogicalOperator.OR:
                        throw new OperationException("InvalidGetDeletedQuery", "The GetDeleted query should be of the form: GETDELETED FROM TABLE WHERE SystemModstamp > DateTime and SystemModstamp < DateTime;");
                }
                this.ParseDeletedRange(cmd.Right, parameters, columns);
            }
            else
            {
                ComparisonCondition node = (ComparisonCondition)condition;
                string fieldName = node.Left.Value;
                string oper = node.Operator.ToUpper();
                string value = node.Right.Value;

                if (StringUtil.EqualsIgnoreCase(fieldName, "SystemModstamp") && (oper.Equals("<") || oper.Equals(">") || oper.Equals("<=") || oper.Equals(">=")))
                {
                    //substitute runtime parameter
                    if (node.Right.IsParameter() && parameters!=null)
                    {
                        ColumnData cmd2 = ColumnNameUtils.FindParameter(parameters, node.Right.Value);
                        if (cmd2 != null && cmd2.Value != null)
                        {
                            value = cmd2.Value.ToString();
                        }
                    }
                    string newValue = "";
                    try
                    {
                        DateParser myTime = DateParser.Parse(value, false, true);
                        newValue = myTime.Format("");
                    }
                    catch (System.Exception)
                    {
                        //ignore silently
                    }
                    if (oper.Equals("<") || oper.Equals("<="))
                    {
                        deletedEnd = newValue;
                    }
                    if (oper.Equals(">") || oper.Equals(">="))
                    {
                        deletedStart = newValue;
                    }
                }
                else
                {
                    throw new OperationException("InvalidGetDeletedQuery", "The GetDeleted query should be of the form: GETDELETED FROM TABLE WHERE SystemModstamp > DateTime and SystemModstamp < DateTime;");
                }
            }
        }

        /// <summary>
        /// Result of FindJoinInfo for one pair of main table and joined table.
        /// </summary>
        internal sealed class JoinInfo
        {
            public string LeftTable;
            public string RightTable;
            /// <summary>
            /// Set only for parent-to-child joins; names the path the subquery selects from.
            /// </summary>
            public string ChildRelationshipName;
            /// <summary>
            /// Set for child-to-parent joins; forms the dotted path and the map prefix in
            /// ParseColumn.
            /// </summary>
            public string RelationshipName;
            public bool IsParentToChild = false;
            public bool HasRelationship = false;
            /// <summary>
            /// True when a link exists only from the joined table to the main table; used only to
            /// word the error.
            /// </summary>
            public bool HasReverseJoin = false;
        }

        /// <summary>
        /// A column as ParseColumn rewrote it.
        /// </summary>
        internal sealed class ColumnRef
        {
            /// <summary>
            /// Text used in the select, criteria, GROUP BY and ORDER BY lists.
            /// </summary>
            public string QualifiedName;
            /// <summary>
            /// Field-map entry of the form target=source.
            /// </summary>
            public string Expression;
            public string TableName;
            public string ColumnName;
            /// <summary>
            /// True for columns of the outer query, false for child columns inside a
            /// parent-to-child subquery; BuildOrderBy relies on this split.
            /// </summary>
            public bool UsesAlias;
        }

        /// <summary>
        /// Branch of a WHERE tree chosen by FilterByTable, together with the table it was chosen
        /// for.
        /// </summary>
        internal sealed class AliasFilter
        {
            public Criteria Criteria;
            public string TableAlias;
        }
    }
}
