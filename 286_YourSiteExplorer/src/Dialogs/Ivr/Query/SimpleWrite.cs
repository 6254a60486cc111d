/*
 * Builds a single-table Insert, Update or Delete statement from a write-type choice, a table, a
 * grid that pairs each column with a call variable or value, and a WHERE column, operator and
 * variable. On load the write types are listed, then a BackgroundWorker fetches table and column
 * metadata off the UI thread. Its completion handler binds the combos, sets up the grid and
 * restores any saved settings. Changes to the write type, the WHERE controls and the grid reach
 * UpdateRawQuery, which rewrites the read-only SQL text and raises ButtonChange. GetQuerySetting
 * turns the same selections into a copy of the QuerySettings, and GetSqlString substitutes known
 * parameters so TestExecute can check syntax.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using YourSiteExplorer.Dialogs.Ivr.Query.Interfaces;
using YourSiteExplorer.Properties;
using Level = jaltaRen.Framework.Common.Logging.Level;
using QueryFormType = jaltaRen.Ivr.Workflow.Activities.QueryFormType;

#endregion

namespace YourSiteExplorer.Dialogs.Ivr.Query
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// TableNames, ColumnNames, QuerySettings, CallVariables and ClearFields are inherited.
    /// TableNames and ColumnNames are filled by the background worker and must be set before
    /// cmbTableNames is bound, because its change handler reads ColumnNames.
    /// </summary>
    public class SimpleWrite : DBBaseUserControl, IQuerySettings
    {
        /// <summary>
        /// Marquee overlay added in the constructor and removed in the finally block of the
        /// worker's completion handler, so it goes away whether loading succeeded, was cancelled or
        /// threw.
        /// </summary>
        private LoadingStatusPanel mLoadingStatusPanel;
        /// <summary>
        /// Name of the grid column that holds, per table column, either a call variable ID as a
        /// Guid string or a plain value. cmbTableNames_SelectedIndexChanged adds it empty (DBNull)
        /// to each freshly loaded column table.
        /// </summary>
        private const string c_VariableID = "VariableID";
        /// <summary>
        /// Name of the column holding table column names, in the table bound to both the grid and
        /// cmbWhereFrom.
        /// </summary>
        private const string c_ColumnName = "ColumnName";

        // Sometimes the service is down, don't throw error message to the Update Query window
        private bool flag_SourceLoadFailure = false;

        private IContainer components;
        private Panel pnlSimple;
        private TextBox txtSqlStatement;
        private Label lblRawSql;
        private ComboBox cmbWriteType;
        private Label lblWrite;
        private Label lblTableName;
        private ComboBox cmbTableNames;
        private Label label1;
        private GroupingFilteredList GridColumn;
        private Panel pnlWhere;
        private ComboBox cmbOperator;
        private ComboBox cmbWhereVariable;
        private ComboBox cmbWhereFrom;
        private Label lblWhere;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Inserts the empty call variable at index 0 of the collection and renames it to the
        /// NotAssigned text, so the WHERE combo and the grid cells offer an unassigned choice.
        /// GetWhereClause and GetColumnNameValue recognise that entry by this display name and
        /// leave it out of the SQL. The loading overlay is docked over the whole panel until the
        /// metadata load finishes.
        /// </summary>
        public SimpleWrite(QuerySettings qs, CallVariableCollection variables)
        {
            InitializeComponent();
            QuerySettings = qs;
            CallVariables = variables;
            CallVariables.Insert(0, CallVariable.EmpyCallVariable);
            CallVariables[0].DisplayName = Resources.NotAssigned;
            mLoadingStatusPanel = new LoadingStatusPanel();
            pnlSimple.Controls.Add(mLoadingStatusPanel);
            mLoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
            mLoadingStatusPanel.Dock = DockStyle.Fill;
            mLoadingStatusPanel.BringToFront();
            mLoadingStatusPanel.BackColor = Color.Transparent;
            cmbWhereFrom.DisplayMember = c_ColumnName;
            cmbWhereFrom.ValueMember = c_ColumnName;
            cmbWhereVariable.DisplayMember = CallVariable.Properties.DisplayName.Name;
            cmbWhereVariable.ValueMember = "ID";
            cmbOperator.SelectedIndex = 0;
        }

        /// <summary>
        /// True when the source failed to load or no statement has been built yet. OnQueryChanged
        /// turns true into ButtonChange with false, and false into ButtonChange with true.
        /// </summary>
        public bool IsQueryValid
        {
            get { return flag_SourceLoadFailure || string.IsNullOrEmpty(txtSqlStatement.Text); }
        }

        #region IQuerySettings Members

        public string GetSqlString()
        {
            var retSqlStmt = txtSqlStatement.Text;
            var regex = ActivityHelper.GetSQLParameterRegEx();
            var matches = regex.Matches(retSqlStmt);
            foreach (Match item in matches)
            {
                var callVar =
                    CallVariables.Find(d => d.DisplayName == item.Value.Replace("@", ""));
                if (callVar != null)
                    retSqlStmt = retSqlStmt.Replace(item.Value, "1");
            }

            Logger.Log(Level.Debug, "SimpleWrite::GetSqlString SQL statement is {0}", retSqlStmt);
            return retSqlStmt;
        }

        public event EventHandler<EnableEventArgs> ButtonChange;

        /// <summary>
        /// Works on a copy, so the settings held by the control are not changed. When ClearFields
        /// is set, the copy is returned as it is. The grid pairs are taken without brackets, so
        /// ListVariables stores bare column names, whereas the SQL text uses bracketed ones.
        /// </summary>
        public QuerySettings GetQuerySetting()
        {
            var qs = new QuerySettings(QuerySettings);

            if (ClearFields) return qs;

            qs.DBCommandType = CommandType.Text;
            qs.TableName = (string) cmbTableNames.SelectedValue;
            qs.SqlStatement = txtSqlStatement.Text;
            qs.ListVariables.Clear();
            var pairs = GetColumnNameValue().ToList();
            qs.ListVariables.Clear();
            qs.ParameterVariables.Clear();

            // The write type comes from the statement text, not from cmbWriteType. For Update and
            // Delete the WHERE column and its value are appended as the last pair. A selected call
            // variable gives "@Name", while typed text is taken without an "@".
            if (GetWriteType(qs.SqlStatement) != Resources.Insert)
            {
                string whereValue = string.Empty;
                if (cmbWhereVariable.SelectedItem is CallVariable)
                {
                    whereValue = "@" + ((CallVariable) cmbWhereVariable.SelectedItem).DisplayName;
                }
                else
                {
                    whereValue = cmbWhereVariable.Text;
                }

                object tableValue = (cmbWhereFrom.SelectedItem as DataRowView)[c_ColumnName];
                string tableValueString = string.Empty;

                if (tableValue != null)
                {
                    tableValueString = tableValue.ToString();
                }

                pairs.Add(new KeyValuePair<string, string>(tableValueString, whereValue));

            }
            // Each pair adds one entry to ParameterVariables and one to ListVariables at the same
            // position, so the two lists stay parallel. The variable lookup strips "@" and single
            // quotes, so a quoted value such as "'@Caller'" still resolves. In that case both
            // entries get the variable ID and the parameter entry is rewritten to "@Caller". A
            // value that names no variable keeps its text and gets no ID.
            foreach (var pair in pairs)
            {
                var columnVariable = new VariableColumnMapping();
                var paramVariable = new VariableColumnMapping();
                columnVariable.ColumnName = pair.Key;
                paramVariable.ColumnName = pair.Value;

                // Populate the Variable ref ID for the Variables
                var callVar =
                    CallVariables.Find(c => c.DisplayName == pair.Value.Replace("@", "").Replace("'", ""));
                if (callVar != null)
                {
                    columnVariable.VariableRefId = callVar.ID;
                    paramVariable.VariableRefId = callVar.ID;
                    paramVariable.ColumnName = "@" + callVar.DisplayName;
                }
                qs.ParameterVariables.Add(paramVariable);
                qs.ListVariables.Add(columnVariable);
            }

            return qs;
        }

        /// <summary>
        /// Checks the substituted statement against the current database provider and reports the
        /// result in the given control as the valid or invalid resource text, in green or red.
        /// </summary>
        public void TestExecute(Control control)
        {
            var valid = QuerySettings.CheckSyntax(QuerySettings.DatabaseProvider, GetSqlString());
            if (valid)
            {
                control.Text = Resources.SyntaxValid;
                control.ForeColor = Color.Green;
            }
            else
            {
                control.Text = Resources.SyntaxInValid;
                control.ForeColor = Color.Red;
            }
        }

        #endregion

        /// <summary>
        /// Amazon providers are offered only Insert and Update. Any index change raised by binding
        /// the write types reaches UpdateRawQuery, which returns early while cmbTableNames is still
        /// empty. Its finally block still refreshes the button state. The metadata load then runs
        /// on a BackgroundWorker so the dialog stays responsive while the overlay spins.
        /// </summary>
        private void SimpleWrite_Load(object sender, EventArgs e)
        {
            var types = new List<string> { Resources.Delete, Resources.Insert, Resources.Update };

            if (QuerySettings.DatabaseProvider.DatabaseType == DatabaseType.Amazon)
            {
                types.Remove(Resources.Delete);
            }

            cmbWriteType.DataSource = types;
            var workerLoadComboBoxes = new BackgroundWorker();
            workerLoadComboBoxes.RunWorkerCompleted += workerLoadComboBoxes_RunWorkerCompleted;
            workerLoadComboBoxes.DoWork += workerLoadComboBoxes_DoWork;
            workerLoadComboBoxes.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread and only fills TableNames and ColumnNames. For RSSBusDatabase,
        /// columns are listed per table, so only the first table's columns are fetched here, and
        /// the others are fetched when a table is chosen. Other providers return the columns of
        /// every table in one call. On any exception the error is logged and e.Cancel is set, which
        /// the completion handler receives as Cancelled.
        /// </summary>
        private void workerLoadComboBoxes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TableNames = QuerySettings.LoadTableNames();

                if (QuerySettings.DatabaseProvider is RSSBusDatabase &&
                    TableNames.Rows.Count >= 1)
                    ColumnNames =
                        QuerySettings.LoadColumnNamesForTable((string) TableNames.Rows[0][
                            QuerySettings.DatabaseProvider.
                                TableNameField]);
                else
                    ColumnNames = QuerySettings.LoadColumnNames();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SimpleVerfication:Error loading - workerLoadComboBoxes_DoWork " + ex);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// On success, binding cmbTableNames raises its change handler, which fills the grid and
        /// cmbWhereFrom with the first table's columns. GridSetUp then configures the grid, and
        /// LoadSettings restores a saved query on top. On cancellation the user is told,
        /// flag_SourceLoadFailure makes IsQueryValid true and the whole control is disabled.
        /// Exceptions here are only logged.
        /// </summary>
        private void workerLoadComboBoxes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!e.Cancelled)
                {
                    this.cmbTableNames.DisplayMember =
                        QuerySettings.DatabaseProvider.TableNameField;
                    cmbTableNames.ValueMember = QuerySettings.DatabaseProvider.TableNameField;
                    TableNames.DefaultView.Sort = QuerySettings.DatabaseProvider.TableNameField;
                    cmbTableNames.DataSource = TableNames;
                    cmbWhereVariable.DataSource = CallVariables;
                    GridSetUp();
                    LoadSettings();
                }
                else
                {
                    MessageBox.Show(Resources.ErrorLoadingData_Text, Resources.ErrorLoadingData_Caption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    flag_SourceLoadFailure = true;
                    Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SimpleWrite:Error loading - workerLoadComboBoxes_RunWorkerCompleted " + ex);
            }
            finally
            {
                pnlSimple.Controls.Remove(mLoadingStatusPanel);
            }
        }

        /// <summary>
        /// Does nothing for a new query with no saved table. The table is selected before the saved
        /// SQL is written back, because selecting it rebuilds the grid and can regenerate the text.
        /// Each saved ListVariables entry then puts its VariableRefId into the grid row of the same
        /// column name. Only the first entry per column is used, and the entry that GetWhereItem
        /// identifies as the WHERE condition is skipped. Any failure, such as a saved column that
        /// is not in the current table (the row lookup gives null), falls to the catch, which
        /// selects the first table.
        /// </summary>
        private void LoadSettings()
        {
            if (!string.IsNullOrEmpty(QuerySettings.TableName))
                try
                {
                    cmbWriteType.SelectedItem = GetWriteType(QuerySettings.SqlStatement);
                    cmbTableNames.SelectedValue = QuerySettings.TableName;
                    txtSqlStatement.Text = QuerySettings.SqlStatement;
                    var data = GridColumn.Grid.DataSource as DataTable;
                    var list = new List<string>();

                    var whereItem = GetWhereItem();

                    foreach (var item in QuerySettings.ListVariables)
                    {
                        if (!list.Contains(item.ColumnName) && item != whereItem)
                        {
                            list.Add(item.ColumnName);
                            var l = data.AsEnumerable().Cast<DataRow>().
                                Where(c => c[c_ColumnName].Equals(item.ColumnName)).FirstOrDefault();

                            l[c_VariableID] = item.VariableRefId;
                        }
                    }

                    GridColumn.Grid.DataSource = data;
                    SetWhereParametersColumn(QuerySettings.SqlStatement);
                }
                catch
                {
                    cmbTableNames.SelectedIndex = 0;
                }
        }

        private VariableColumnMapping GetWhereItem()
        {
            var match = Regex.Match(QuerySettings.SqlStatement, "Where (.+?)(<>|<=|=|<|>=|>)+(.*)");
            var whereVariable = match.Groups[3].Value.Trim().Replace("'", string.Empty).Replace("@", "");
            var whereColumn = match.Groups[1].Value.Trim().Replace("@", "").Replace("[", "").Replace("]", "");
            var vcm = QuerySettings.ListVariables
                .Where(
                    x =>
                    x.ColumnName == whereColumn &&
                    CallVariables.Find(c => c.ID == new Guid(x.VariableRefId.ToString())).DisplayName ==
                    whereVariable).FirstOrDefault();

            return vcm;
        }

        /// <summary>
        /// Restores the WHERE controls from the statement with the same pattern as GetWhereItem. A
        /// value naming a known call variable selects it. Any other value, such as a predefined
        /// name, clears the selection and is shown as typed text without "@", which GetWhereClause
        /// adds back. The operator is set both by text and by item so the dropdown shows it.
        /// </summary>
        private void SetWhereParametersColumn(string sqlStatement)
        {
            var match = Regex.Match(sqlStatement, "Where (.+?)(<>|<=|=|<|>=|>)+(.*)");
            if (match.Groups.Count > 1)
            {
                var name = match.Groups[3].Value.Trim().Replace("'", string.Empty).Replace("@", "");
                var variable = CallVariables.Find(c => c.DisplayName == name);
                if (variable != null)
                {
                    cmbWhereVariable.SelectedItem = variable;
                }
                else
                {
                    cmbWhereVariable.SelectedItem = null;
                    cmbWhereVariable.Text = name;
                }
                cmbWhereFrom.Text = match.Groups[1].Value.Trim().Replace("@", "").Replace("[", "").Replace("]", "");
                cmbOperator.Text = match.Groups[2].Value;
                cmbOperator.SelectedItem = match.Groups[2].Value;
            }
        }

        private string GetWriteType(string sqlStatement)
        {
            // The write type is read from the statement text: a leading "Delete" wins, then a
            // leading "Insert", and anything else counts as Update. The match is case-sensitive,
            // so it depends on the casing UpdateRawQuery uses.
            if (sqlStatement.Trim().StartsWith("Delete"))
                return Resources.Delete;
            if (sqlStatement.Trim().StartsWith("Insert"))
                return Resources.Insert;
            return Resources.Update;
        }

        /// <summary>
        /// ColumnNames names the owning table either in TableNameField or in ColumnsTableNameField,
        /// so the one that exists is used for filtering. The selected table's rows, sorted by
        /// column name, are converted by LoadColumns and given an empty VariableID column. The same
        /// DataTable is then bound to the grid and to cmbWhereFrom, so the WHERE column choices are
        /// the table's columns. Switching tables therefore discards any values assigned in the
        /// grid.
        /// </summary>
        private void cmbTableNames_SelectedIndexChanged(object sender, EventArgs e)
        {
                string tableNameFormat = QuerySettings.DatabaseProvider.TableNameField;
                // This is a workaround for Moduo Remote Sql database.
                if (!ColumnNames.Columns.Contains(tableNameFormat))
                {
                    tableNameFormat = QuerySettings.DatabaseProvider.ColumnsTableNameField;
                }

                if (TableNames != null && TableNames.Rows.Count > 0)
                {
                    // Remote Sql does not list all the columns names in one query, therefore we need to load it by Table name here
                    if (QuerySettings.DatabaseProvider is RSSBusDatabase)
                    {
                        ColumnNames = QuerySettings.LoadColumnNamesForTable((string)cmbTableNames.SelectedValue);
                    }

                    var data = ColumnNames.AsEnumerable().Where(
                        c => cmbTableNames.SelectedValue.Equals(c[tableNameFormat])).OrderBy(c => c.Field<string>(QuerySettings.DatabaseProvider.ColumnNameField));

                    var table = LoadColumns(data.ToList());
                    table.Columns.Add(new DataColumn(c_VariableID));
                    GridColumn.Grid.DataSource = table;
                    cmbWhereFrom.DataSource = table;
                }
        }

        private void UpdateRawQuery()
        {
            try
            {
                if (cmbTableNames.Items.Count == 0) return;

                var sqlTemplate = new StringBuilder();
                var pairs = GetColumnNameValue("[", "]");
                if ((string) cmbWriteType.SelectedValue == Resources.Insert)
                {
                    GridColumn.Enabled = true;
                    sqlTemplate.Append(
                        string.Format("Insert into [{0}] ({1}) values({2})", cmbTableNames.SelectedValue,
                                      string.Join(",", pairs.Keys.ToList().ToArray()),
                                      string.Format("{0}", string.Join(",", pairs.Values.ToList().ToArray()))));
                    pnlWhere.Visible = false;
                }
                else if ((string) cmbWriteType.SelectedValue == Resources.Update)
                {
                    GridColumn.Enabled = true;
                    sqlTemplate.Append(string.Format("Update [{0}] set", cmbTableNames.SelectedValue));
                    foreach (var key in pairs.Keys)
                    {
                        sqlTemplate.Append(string.Format(" {0} = {1},", key, pairs[key]));
                    }

                    // Strips the trailing comma of the last assignment. With no assigned columns
                    // nothing is removed, and the text reads "Update [T] set Where ...".
                    if (pairs.Keys.Count > 0)
                    {
                        sqlTemplate = sqlTemplate.Remove(sqlTemplate.Length - 1, 1);
                    }

                    sqlTemplate.Append(GetWhereClause());
                    pnlWhere.Visible = true;
                }
                else if ((string) cmbWriteType.SelectedValue == Resources.Delete)
                {
                    GridColumn.Enabled = false;
                    sqlTemplate.Append(string.Format("Delete from [{0}] ", cmbTableNames.SelectedValue));
                    sqlTemplate.Append(GetWhereClause());
                    pnlWhere.Visible = true;
                }
                txtSqlStatement.Text = sqlTemplate.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ErrorUpdateRawQuery_Text, Resources.ErrorUpdateRawQuery_Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Fatal, "UpdateRawQuery " + ex);
            }
            finally
            {
                OnQueryChanged(this, new EventArgs());
            }
        }

        private string GetWhereClause()
        {
            string whereValue = string.Empty;

            // In case the variable is a predfined such as OriginalCallerID that does not exist in Variable Collection
            if (cmbWhereVariable.SelectedItem is CallVariable selectedVariable &&
                selectedVariable.DisplayName != Resources.NotAssigned)
            {
                whereValue = "@" + selectedVariable.DisplayName;
            }

            whereValue = cmbWhereVariable.SelectedItem is CallVariable
                             ? whereValue : "@" + cmbWhereVariable.Text;
            object tableValue = (cmbWhereFrom.SelectedItem as DataRowView)[c_ColumnName];
            if (tableValue != null && IsQuotesNeeded(tableValue.ToString()))
            {
                whereValue = string.Format("'{0}'", whereValue);
            }

            return string.Format(" Where [{0}] {1} {2}", tableValue, cmbOperator.SelectedItem, whereValue);
        }

        /// <summary>
        /// Returns false only when the metadata has a data-type column and the first metadata row
        /// for this column in the selected table has an upper-cased type equal to the provider's
        /// SchemaDataTypeNumber. A column that is missing from the metadata, or metadata without
        /// types, gets quotes. Callers store the result in a variable named isNumber, so true there
        /// means quote.
        /// </summary>
        private bool IsQuotesNeeded(string columnName)
        {
            if (ColumnNames.Columns.Contains(QuerySettings.DatabaseProvider.SchemaDataType))
            {
                string tableNameFormat = ColumnNames.Columns.Contains(QuerySettings.DatabaseProvider.TableNameField)
                    ? QuerySettings.DatabaseProvider.TableNameField : QuerySettings.DatabaseProvider.ColumnsTableNameField;
                var query =
                ColumnNames.AsEnumerable().Where(
                    c => columnName.Equals(c[QuerySettings.DatabaseProvider.ColumnNameField]) && object.Equals(cmbTableNames.SelectedValue, c[tableNameFormat])).OrderBy(c => c.Field<string>(QuerySettings.DatabaseProvider.ColumnNameField));

                if (query.FirstOrDefault() != null &&
               query.FirstOrDefault()[QuerySettings.DatabaseProvider.
                     SchemaDataType].ToString().ToUpper() == QuerySettings.DatabaseProvider.
                     SchemaDataTypeNumber)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Bare column names as keys, as stored in ListVariables by GetQuerySetting.
        /// </summary>
        private Dictionary<string, string> GetColumnNameValue()
        {
            return GetColumnNameValue("", "");
        }

        /// <summary>
        /// Generate the Dictionary of Column Name and its Variable.
        /// The returned Key has 'front' and 'end' around the Column Name.
        /// </summary>
        /// <param name="front"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetColumnNameValue(string front, string end)
        {
            var d = new Dictionary<string, string>();
            // Each grid record adds at most one entry. A Guid value is resolved to "@Name", and
            // unknown variables or the NotAssigned entry are dropped. A non-Guid value is used as
            // literal text. An empty or DBNull cell leaves the column out. Either kind of value is
            // wrapped in single quotes when IsQuotesNeeded returns true, for example "@Caller"
            // becomes "'@Caller'" and abc becomes "'abc'". Dictionary.Add throws if the same
            // column name appears twice.
            foreach (var table in GridColumn.Grid.Table.Records)
            {
                var varID = ((table.GetData() as DataRowView)[c_VariableID] == DBNull.Value)
                                ? string.Empty
                                : (table.GetData() as DataRowView)[c_VariableID];
                StringBuilder sb = new StringBuilder();
                sb.Append((string)(table.GetData() as DataRowView)[c_ColumnName]);


                var isNumber = IsQuotesNeeded(sb.ToString());

                // Column has a variable assigned to it 
                if (jaltaRen.Framework.Common.Utils.Helper.IsGuid(varID.ToString()))
                {
                    var cv =
                       CallVariables.Find(c => c.ID == new Guid(varID.ToString()));
                    if (cv != null && cv.DisplayName != Resources.NotAssigned)
                    {
                        string cvDisplayName = string.Format("@{0}", cv.DisplayName);
                        if (isNumber)
                        {
                            cvDisplayName = string.Format("'{0}'", cvDisplayName);
                        }

                        d.Add(string.Format("{0}{1}{2}", front, sb.ToString(), end),
                              cvDisplayName);
                    }
                }
                // The column does not have a variable assigned to it
                else if (!string.IsNullOrEmpty(varID.ToString()))
                {
                    if (isNumber)
                    {
                        varID = string.Format("'{0}'", varID.ToString());
                    }

                    d.Add(string.Format("{0}{1}{2}", front, sb.ToString(), end), varID.ToString());

                }
            }
            return d;
        }

        /// <summary>
        /// Shared handler for the write type, operator, WHERE column and WHERE variable combos. The
        /// variable combo also routes TextChanged here, so typing a name rebuilds the SQL on each
        /// keystroke.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();
        }

        /// <summary>
        /// Defines the two grid columns: column names read-only at width 100, and the value column
        /// as an exclusive dropdown over CallVariables showing display names and storing IDs. List
        /// changes in the grid then rebuild the SQL through Grid_SourceListListChanged. EndUpdate
        /// sits in finally so painting resumes even if setup throws. This runs only from the
        /// successful load path, so each handler is subscribed once there.
        /// </summary>
        private void GridSetUp()
        {
            try
            {
                GridColumn.Grid.BeginUpdate();
                GridColumn.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.One;
                GridColumn.Grid.Table.TableDescriptor.Columns.Clear();
                GridColumn.setColumnDescriptor(c_ColumnName, c_ColumnName, Resources.ColumnName, "", 100);
                GridColumn.setColumnDescriptor(c_VariableID, c_VariableID, Resources.Value, "", 250);
                GridColumn.Grid.TableDescriptor.Columns[c_ColumnName].ReadOnly = true;
                GridColumn.Grid.TableDescriptor.Columns[c_VariableID].ReadOnly = false;

                GridColumn.Grid.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.DataSource =
                    CallVariables;

                GridColumn.Grid.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.CellType =
                    "ComboBox";
                GridColumn.Grid.Table.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.
                    DisplayMember = CallVariable.Properties.DisplayName.Name;
                GridColumn.Grid.Table.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.
                    ValueMember = "ID";

                GridColumn.Grid.Table.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.
                    DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;

                GridColumn.Grid.SourceListListChanged += Grid_SourceListListChanged;
                GridColumn.Grid.QueryCellStyleInfo += Grid_QueryCellStyleInfo;

                GridColumn.AllowDragAndDropFromAnyCell = false;
                GridColumn.ShowCheckBoxesForEachRecord = false;
                GridColumn.Grid.TableDescriptor.AllowEdit = true;
                GridColumn.Grid.TableOptions.AllowDropDownCell = true;
                GridColumn.Grid.AllowDrop = false;
            }
            finally
            {
                GridColumn.Grid.EndUpdate(true);
            }
        }

        private void Grid_QueryCellStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            if (e.TableCellIdentity != null && e.TableCellIdentity.Column != null &&
                e.TableCellIdentity.Column.Name == c_VariableID)
            {
                var row = e.TableCellIdentity.DisplayElement.GetRecord();
                if (row != null && (((row.GetData() as DataRowView)[c_VariableID] != DBNull.Value))) {

                    var refId = (row.GetData() as DataRowView)[c_VariableID];

                    if (Guid.TryParse(refId.ToString(), out Guid refGuid))
                    {
                        var variable = CallVariable.GetByID(refGuid);
                        if (variable != null)
                        {
                            e.Style.Text = "@" + variable.DisplayName;
                        }
                        else
                        {
                            e.Style.Text = (string)(row.GetData() as DataRowView)[c_VariableID];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any edit to the grid's bound rows, such as picking a variable in a value cell, rebuilds
        /// the SQL.
        /// </summary>
        private void Grid_SourceListListChanged(object sender, Syncfusion.Grouping.TableListChangedEventArgs e)
        {
            UpdateRawQuery();
        }

        /// <summary>
        /// Marks the settings as produced by this simple write form.
        /// </summary>
        public override void SetQueryType()
        {
            QuerySettings.QueryFormType = QueryFormType.SimpleWrite;
        }

        /// <summary>
        /// Enables the dialog button only when a statement has been built and the load did not
        /// fail, using the inverted sense of IsQueryValid.
        /// </summary>
        private void OnQueryChanged(object sender, EventArgs e)
        {
            if (IsQueryValid)
                EventsHelper.Fire(ButtonChange, this, new EnableEventArgs(false));
            else
                EventsHelper.Fire(ButtonChange, this, new EnableEventArgs(true));
        }

        /// <summary>
        /// Standard designer disposal of the component container, followed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the table combo to its own handler, the other combos to
        /// OnSelectedIndexChanged and Load to SimpleWrite_Load. The operator list comes from
        /// resources, and the SQL box is read-only, so the statement is produced only by
        /// UpdateRawQuery. cmbWhereVariable keeps the default DropDown style, which allows typed
        /// names that are not in the list.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(SimpleWrite));
            pnlSimple = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblWrite = new Label();
            lblTableName = new Label();
            cmbTableNames = new ComboBox();
            cmbWriteType = new ComboBox();
            pnlWhere = new Panel();
            cmbOperator = new ComboBox();
            cmbWhereVariable = new ComboBox();
            cmbWhereFrom = new ComboBox();
            lblWhere = new Label();
            label1 = new Label();
            GridColumn = new GroupingFilteredList();
            txtSqlStatement = new TextBox();
            lblRawSql = new Label();
            pnlSimple.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            pnlWhere.SuspendLayout();
            SuspendLayout();
            // 
            // pnlSimple
            // 
            pnlSimple.Controls.Add(tableLayoutPanel1);
            pnlSimple.Controls.Add(pnlWhere);
            pnlSimple.Controls.Add(label1);
            pnlSimple.Controls.Add(GridColumn);
            pnlSimple.Controls.Add(txtSqlStatement);
            pnlSimple.Controls.Add(lblRawSql);
            resources.ApplyResources(pnlSimple, "pnlSimple");
            pnlSimple.Name = "pnlSimple";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(lblWrite, 0, 0);
            tableLayoutPanel1.Controls.Add(lblTableName, 0, 1);
            tableLayoutPanel1.Controls.Add(cmbTableNames, 1, 1);
            tableLayoutPanel1.Controls.Add(cmbWriteType, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblWrite
            // 
            resources.ApplyResources(lblWrite, "lblWrite");
            lblWrite.Name = "lblWrite";
            // 
            // lblTableName
            // 
            resources.ApplyResources(lblTableName, "lblTableName");
            lblTableName.Name = "lblTableName";
            // 
            // cmbTableNames
            // 
            resources.ApplyResources(cmbTableNames, "cmbTableNames");
            cmbTableNames.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTableNames.FormattingEnabled = true;
            cmbTableNames.Name = "cmbTableNames";
            cmbTableNames.SelectedIndexChanged += cmbTableNames_SelectedIndexChanged;
            // 
            // cmbWriteType
            // 
            resources.ApplyResources(cmbWriteType, "cmbWriteType");
            cmbWriteType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbWriteType.FormattingEnabled = true;
            cmbWriteType.Name = "cmbWriteType";
            cmbWriteType.SelectedIndexChanged += OnSelectedIndexChanged;
            // 
            // pnlWhere
            // 
            pnlWhere.Controls.Add(cmbOperator);
            pnlWhere.Controls.Add(cmbWhereVariable);
            pnlWhere.Controls.Add(cmbWhereFrom);
            pnlWhere.Controls.Add(lblWhere);
            resources.ApplyResources(pnlWhere, "pnlWhere");
            pnlWhere.Name = "pnlWhere";
            // 
            // cmbOperator
            // 
            cmbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOperator.FormattingEnabled = true;
            cmbOperator.Items.AddRange(new object[]
                                           {
                                               resources.GetString("cmbOperator.Items"),
                                               resources.GetString("cmbOperator.Items1"),
                                               resources.GetString("cmbOperator.Items2"),
                                               resources.GetString("cmbOperator.Items3"),
                                               resources.GetString("cmbOperator.Items4"),
                                               resources.GetString("cmbOperator.Items5")
                                           });
            resources.ApplyResources(cmbOperator, "cmbOperator");
            cmbOperator.Name = "cmbOperator";
            cmbOperator.SelectedIndexChanged += OnSelectedIndexChanged;
            // 
            // cmbWhereVariable
            // 
            cmbWhereVariable.FormattingEnabled = true;
            resources.ApplyResources(cmbWhereVariable, "cmbWhereVariable");
            cmbWhereVariable.Name = "cmbWhereVariable";
            cmbWhereVariable.SelectedIndexChanged += OnSelectedIndexChanged;
            cmbWhereVariable.SelectedValueChanged += OnSelectedIndexChanged;
            cmbWhereVariable.TextChanged += OnSelectedIndexChanged;
            // 
            // cmbWhereFrom
            // 
            cmbWhereFrom.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbWhereFrom.FormattingEnabled = true;
            resources.ApplyResources(cmbWhereFrom, "cmbWhereFrom");
            cmbWhereFrom.Name = "cmbWhereFrom";
            cmbWhereFrom.SelectedIndexChanged += OnSelectedIndexChanged;
            // 
            // lblWhere
            // 
            resources.ApplyResources(lblWhere, "lblWhere");
            lblWhere.Name = "lblWhere";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // GridColumn
            // 
            GridColumn.AllwaysDisableDeleteButton = false;
            GridColumn.EnableAddButton = true;
            GridColumn.EnableGroupButton = true;
            GridColumn.EnableUngroupButton = true;
            GridColumn.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            GridColumn.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + Resources.Items;
            GridColumn.GroupByNothingText = "";
            GridColumn.IsInSelectAllCheckboxToggle = false;
            resources.ApplyResources(GridColumn, "GridColumn");
            GridColumn.Name = "GridColumn";
            GridColumn.ShowAddButton = false;
            GridColumn.ShowDeleteButton = false;
            GridColumn.ShowExportButton = false;
            GridColumn.ShowGroupByToolBar = false;
            GridColumn.ShowImportButton = false;
            GridColumn.ShowQuickSetup = false;
            GridColumn.ShowSearchToolBar = false;
            GridColumn.ShowToolStripTopContainer = false;
            // 
            // txtSqlStatement
            // 
            resources.ApplyResources(txtSqlStatement, "txtSqlStatement");
            txtSqlStatement.Name = "txtSqlStatement";
            txtSqlStatement.ReadOnly = true;
            // 
            // lblRawSql
            // 
            resources.ApplyResources(lblRawSql, "lblRawSql");
            lblRawSql.Name = "lblRawSql";
            // 
            // SimpleWrite
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlSimple);
            Name = "SimpleWrite";
            Load += SimpleWrite_Load;
            pnlSimple.ResumeLayout(false);
            pnlSimple.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            pnlWhere.ResumeLayout(false);
            pnlWhere.PerformLayout();
            ResumeLayout(false);
        }
    }
}
