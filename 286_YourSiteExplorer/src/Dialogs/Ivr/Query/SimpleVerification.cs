/*
 * A WinForms control for building a single-table lookup query for a call workflow: the user picks
 * a table, a column to match, a call variable to match it against, a column to return and a
 * variable to store it in. On load, a background worker fetches table and column metadata through
 * QuerySettings, then LoadComboBoxes binds the lists and LoadSettings restores any saved choice.
 * Every selection change runs UpdateRawQuery, which rebuilds the read-only SQL preview and raises
 * ButtonChange through OnQueryChanged. GetQuerySetting turns the current selections into a new
 * QuerySettings copy, and TestExecute runs the previewed SQL with the test text in place of call
 * variables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Common;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.Dialogs.Ivr.Query.Interfaces;
using CustomLookup = jaltaRen.Ivr.Workflow.Activities.Controls.CustomLookup;
using YourSiteExplorer.Properties;
using QueryFormType = jaltaRen.Ivr.Workflow.Activities.QueryFormType;

namespace YourSiteExplorer.Dialogs.Ivr.Query
{
    using Resources = YourSiteExplorer.Properties.Resources;

    /// <summary>
    /// Query editor page that keeps QuerySettings and CallVariables from the constructor as shared
    /// state for every handler below.
    /// </summary>
    public class SimpleVerification : DBBaseUserControl, IQuerySettings
    {
        /// <summary>
        /// Marquee overlay that covers the panel until the background load finishes; it is removed
        /// and disposed in the worker's completion handler.
        /// </summary>
        private LoadingStatusPanel mLoadingStatusPanel;
        /// <summary>
        /// While false, changing the where column does not reset the custom lookup combo. It stays
        /// false through loading and is set false again while a lookup applies its own selections,
        /// so those selections do not clear the lookup that made them.
        /// </summary>
        private bool m_initializeCustomLookDalsalor = false;

        #region CTOR
        /// <summary>
        /// Both column combos get their display and value members from the provider before any data
        /// is bound. That way, whatever DataTable is bound to them later, SelectedValue is the
        /// column name string.
        /// </summary>
        public SimpleVerification(QuerySettings qs, CallVariableCollection variables)
        {
            InitializeComponent();
            QuerySettings = qs;
            CallVariables = variables;

            cmbColumnNames.DisplayMember = QuerySettings.DatabaseProvider.ColumnNameField;
            cmbColumnNames.ValueMember = QuerySettings.DatabaseProvider.ColumnNameField;

            cmbDbReturnName.DisplayMember = QuerySettings.DatabaseProvider.ColumnNameField;
            cmbDbReturnName.ValueMember = QuerySettings.DatabaseProvider.ColumnNameField;
            // The loading panel is docked over the whole panel and brought to the front so that
            // the half-built combos cannot be used while metadata loads.
            mLoadingStatusPanel = new LoadingStatusPanel();
            mLoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
            this.pnlSimple.Controls.Add(mLoadingStatusPanel);
            this.mLoadingStatusPanel.Dock = DockStyle.Fill;
            this.mLoadingStatusPanel.BringToFront();
            this.mLoadingStatusPanel.BackColor = Color.Transparent;
            m_initializeCustomLookDalsalor = false;
            this.VisibleChanged += this.SimpleVerification_VisibleChanged;
        }

        /// <summary>
        /// Runs each time the control is shown or hidden, and does its work only on becoming
        /// visible.
        /// </summary>
        void SimpleVerification_VisibleChanged(object sender, EventArgs e)
        {
            if(this.Visible)
            {
                //in case the columns have been loaded after this object was constructed, load them here.
                if(ColumnNames != null)
                {
                    QuerySettings.SetColumns(ColumnNames);
                }
                // A provider that returns an empty filter string has nothing to filter by, so the
                // Apply Filter checkbox is hidden.
                if(QuerySettings.DatabaseProvider.GetFilterString() == string.Empty)
                {
                    this.cbApplyFilter.Visible = false;
                }
            }
        }
        #endregion

        #region Interface
        public string GetSqlString()
        {
            string line = txtSqlStatement.Text;
            Regex ExcludingVariableRegEx = ActivityHelper.GetVariableRegex();
            line = Regex.Replace(txtSqlStatement.Text, "@(.+?)= ", string.Empty);
            ExcludingVariableRegEx = ActivityHelper.GetSQLParameterRegEx();
            List<object> listVariables = new List<object>();
            // With dial pad matching on, the "column = '@Var'" comparison for the selected
            // variable is rewritten into a keypad-digit match. Example: "x = '@Caller'" has x as
            // group 1, and the whole match is swapped for the helper's LIKE text, or for the
            // provider's own form where LIKE is not supported.
            if (cbUseDialPad.Checked)
            {
                String DailVariable = ((CallVariable)(cboVariable.SelectedItem)).DisplayName;
                string reg = @"([^\s]+)\s*=\s*'?@" + DailVariable + @"'?";
                var matches = Regex.Match(line, reg);
                if(matches.Groups.Count > 1)
                {
                    foreach (Group m in matches.Groups[1].Captures)
                    {
                        var d = CallVariables.Find(v => v.DisplayName == DailVariable);
                        if(d != null)
                        {
                            string line_to_replace = "";
                            if (QuerySettings.DatabaseProvider.SupportsLikeSyntax())
                            {
                                // The test text is first turned into digits by StringToNumber, the
                                // same conversion shown live in lbl_TestInfo.
                                line_to_replace = m.Value + " LIKE '" + ActivityHelper.GetSQLDialPadLikeString(ActivityHelper.StringToNumber(txtTest.Text)) + @"'";
                            }
                            else
                            {
                                line_to_replace = ActivityHelper.GetLDAPSQLDialPadLikeString(m.Value, ActivityHelper.StringToNumber(txtTest.Text));
                            }
                            // Replaces the whole matched comparison (group 0), not just the column
                            // name captured in group 1.
                            line = line.Replace(matches.Groups[0].Value, line_to_replace);
                        }
                    }
                }
            }
            // Each parameter token that names a known call variable is replaced with the test text,
            // its quotes doubled as at run time. Tokens that match no call variable stay in the SQL
            // as they are.
            MatchCollection matchVariables = ExcludingVariableRegEx.Matches(line);
            foreach (Match variable in matchVariables)
            {
                var v = CallVariables.Find(d => d.DisplayName == variable.Value.Replace("@", ""));
                if (v != null)
                {
                    line = line.Replace(variable.Value, txtTest.Text.Replace("'", "''"));
                }
            }
            // Logs the final SQL at verbose level so the exact text sent by TestExecute can be
            // checked.
            Logger.Log(Level.Verbose, "SimpleVerification::GetSqlString SQL statement is {0}", new object[] { line });
            return line;
        }
        /// <summary>
        /// Returns a copy of the settings built from the controls; the stored QuerySettings is not
        /// changed. When ClearFields is set, the copy comes back untouched.
        /// </summary>
        public QuerySettings GetQuerySetting()
        {
            QuerySettings newSettings = new QuerySettings(QuerySettings);
            if(ClearFields)
            {
                return newSettings;
            }
            newSettings.ListVariables.Clear();
            newSettings.TableName = (string)cmbTableNames.SelectedValue;
            // Strips "<<...= " and "@...= " assignment prefixes so the saved statement holds only
            // the plain select.
            newSettings.SqlStatement = Regex.Replace(txtSqlStatement.Text, "<<(.+?)= ", string.Empty);
            newSettings.SqlStatement = Regex.Replace(newSettings.SqlStatement, "@(.+?)= ", string.Empty);
            // Any failure reading the lookup selection, such as no item selected, falls back to
            // None and does not abort the save.
            try
            {
                if (((CustomLookup)cmbCustomLookups.SelectedItem).Name == Resources.None)
                {
                    newSettings.PreDefinedLookUp = Resources.None;
                }
                else
                {
                    newSettings.PreDefinedLookUp = ((CustomLookup)cmbCustomLookups.SelectedItem).Name;
                }
            }
            catch (Exception)
            {
                newSettings.PreDefinedLookUp = Resources.None;
            }
            
            // The result always holds exactly one parameter mapping and one return mapping. The
            // parameter's ColumnName is "@" plus the variable's display name, matching the token
            // that GetSqlString replaces.
            newSettings.ParameterVariables.Clear();
            newSettings.ListVariables.Clear();
            VariableColumnMapping rvcm = new VariableColumnMapping
            {
                VariableRefId = ((CallVariable)cboVariable.SelectedItem).ID,
                ColumnName = string.Format("@{0}", ((CallVariable)cboVariable.SelectedItem).DisplayName),
                UseDialPadCompare = cbUseDialPad.Checked
            };
            newSettings.ParameterVariables.Add(rvcm);
            VariableColumnMapping clvcm = new VariableColumnMapping
            {
                VariableRefId = ((CallVariable)cmbVariableReturnName.SelectedItem).ID,
                ColumnName = (string)cmbDbReturnName.SelectedValue,
            };
            newSettings.WhereClauseNameField = (string)cmbColumnNames.SelectedValue;
            newSettings.ListVariables.Add(clvcm);
            newSettings.CommandType = jaltaRen.Ivr.Workflow.Activities.CommandType.Query; // lets make this a query
            // System.Data.CommandType has no member with value 0, so a default value means no
            // command type was ever set, and Text is used.
            if (newSettings.DBCommandType == default(System.Data.CommandType))
            {
                newSettings.DBCommandType = System.Data.CommandType.Text;
            }
            return newSettings;
        }


        /// <summary>
        /// Runs the test SQL and reports the first cell of the first row in green. Null, no tables
        /// or no rows are all shown as not found in red.
        /// </summary>
        public void TestExecute(Control control)
        {
            DataSet ds = QuerySettings.ExecuteQuery(GetSqlString(), QuerySettings.DatabaseProvider);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                control.Text = string.Format(Resources.ResultFound, ds.Tables[0].Rows[0].ItemArray[0]);
                control.ForeColor = Color.Green;
            }
            else
            {
                control.Text = Resources.ResultNotFound;
                control.ForeColor = Color.Red;
            }
        }
        #endregion

        #region EVENT HANDLERS
        
        /// <summary>
        /// The two built-in lookups are appended to any list already set; None is inserted at index
        /// 0 later in LoadComboBoxes.
        /// </summary>
        private void SimpleVerification_Load(object sender, EventArgs e)
        {
            #region CUSTOM LOOKUPS
            if (CustomLookups == null)
            {
                this.CustomLookups = new List<CustomLookup>();
            }
            this.CustomLookups.Add(new CustomLookup(Resources.Directory_LookUp, "tblConfig_Extension", jaltaRen.Configuration.BusinessObjects.Extension.Properties.Reporting.FieldName));
            this.CustomLookups.Add(new CustomLookup(Resources.Queue_LookUp, "tblConfig_Queue", QueueBase.Properties.Reporting.FieldName));
            #endregion
            // Clears cached column data so the worker reloads it. The worker runs off the UI
            // thread, and its completed handler runs back on it, where the combos can be touched.
            QuerySettings.SetColumnDataTableToNull();
            BackgroundWorker wLoadComboBoxes = new BackgroundWorker();
            wLoadComboBoxes.RunWorkerCompleted += workerLoadComboBoxes_RunWorkerCompleted;
            wLoadComboBoxes.DoWork += workerLoadComboBoxes_DoWork;
            wLoadComboBoxes.RunWorkerAsync();
        }

        /// <summary>
        /// For an RSSBusDatabase provider with at least one table, only the first table's columns
        /// are loaded; every other provider loads all columns at once and they are filtered per
        /// table later. Any exception sets Cancel, which the completed handler sees as Cancelled.
        /// </summary>
        private void workerLoadComboBoxes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TableNames = QuerySettings.LoadTableNames();
                if(QuerySettings.DatabaseProvider is RSSBusDatabase && TableNames.Rows.Count >= 1)
                {
                    ColumnNames = QuerySettings.LoadColumnNamesForTable((string)TableNames.Rows[0][QuerySettings.DatabaseProvider.TableNameField]);
                }
                else
                {
                    ColumnNames = QuerySettings.LoadColumnNames();
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SimpleVerfication:Error loading - workerLoadComboBoxes_DoWork " + ex);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Whether binding succeeds, fails or the load was cancelled, the loading overlay is always
        /// removed and disposed at the end.
        /// </summary>
        private void workerLoadComboBoxes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                try
                {
                    LoadComboBoxes();
                }
                catch (Exception)
                {
                    ShowErrorLoadingDialog();
                }
            }
            else
            {
                ShowErrorLoadingDialog();
            }
            pnlSimple.Controls.Remove(mLoadingStatusPanel); //Remove Loading Panel
            mLoadingStatusPanel.Dispose();
        }

        /// <summary>
        /// Sets the load failure flag before raising the change, so IsQueryValid is true and the
        /// button event carries the failure flag. The whole control is also disabled.
        /// </summary>
        private void ShowErrorLoadingDialog()
        {
            System.Windows.Forms.MessageBox.Show(Resources.ErrorLoadingData_Text, Resources.ErrorLoadingData_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.flag_SourceLoadFailure = true;
            this.Enabled = false;
            OnQueryChanged(this, EventArgs.Empty);

        }

        /// <summary>
        /// Binds every combo. Order matters: tables must be bound before the column filters read
        /// cmbTableNames.SelectedValue, and LoadSettings runs last so that saved values can be
        /// selected.
        /// </summary>
        private void LoadComboBoxes()
        {
            try
            {
                cboVariable.DataSource = CallVariables;
                cboVariable.DisplayMember = CallVariable.Properties.DisplayName.Name;
                cboVariable.ValueMember = "ID";
                // Return targets are the writable variables plus the LastQueryResult system
                // variable, sorted by Name. The list is built from a clone so this combo does not
                // share a binding with cboVariable.
                cmbVariableReturnName.DataSource = CallVariables.Clone()
                    .FindAll(c => (c.IsReadOnly == false || c.ID == SystemVariableConstants.CallVariableMapping["<<LastQueryResult>>"]))
                    .OrderBy(c => c.Name)
                    .ToList();
                cmbVariableReturnName.DisplayMember = CallVariable.Properties.DisplayName.Name;
                cmbVariableReturnName.ValueMember = "ID";
                cmbTableNames.DisplayMember = QuerySettings.DatabaseProvider.TableNameField;
                cmbTableNames.ValueMember = QuerySettings.DatabaseProvider.TableNameField;
                TableNames.DefaultView.Sort = QuerySettings.DatabaseProvider.TableNameField;
                cmbTableNames.DataSource = TableNames;
                this.CustomLookups.Insert(0, new CustomLookup(Resources.None, "", ""));
                cmbCustomLookups.DisplayMember = "Name";
                cmbCustomLookups.ValueMember = "Name";
                cmbCustomLookups.DataSource = CustomLookups;

                ColumnNames.DefaultView.Sort = QuerySettings.DatabaseProvider.ColumnNameField;
                cmbColumnNames.DataSource = ColumnNames;
                // Shows only columns of the selected table. Quotes are doubled for the DataView
                // filter syntax, so table O'Brien becomes a filter value of 'O''Brien'.
                ColumnNames.DefaultView.RowFilter = string.Format(
                    "{0} = '{1}'",
                    QuerySettings.DatabaseProvider.ColumnsTableNameField,
                    cmbTableNames.SelectedValue.ToString().Replace("'", "''"));
                // A copy gives the return column combo its own data source. Two combos bound to
                // the same table in one BindingContext would share a current position and move
                // together.
                var copy = ColumnNames.Copy();
                copy.DefaultView.Sort = QuerySettings.DatabaseProvider.ColumnNameField;
                copy.DefaultView.RowFilter = string.Format(
                    "{0} = '{1}'",
                    QuerySettings.DatabaseProvider.ColumnsTableNameField,
                    cmbTableNames.SelectedValue.ToString().Replace("'", "''"));
                cmbDbReturnName.DataSource = copy;
                
                LoadSettings();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SimpleVerfication:Error loading - workerLoadComboBoxes_RunWorkerCompleted " + ex);
                throw;
            }
            finally
            {
                pnlSimple.Controls.Remove(mLoadingStatusPanel); //Remove Loading Panel
            }
          
        }

        /// <summary>
        /// Restores saved selections when a table name exists; otherwise only the return variable
        /// defaults to LastQueryResult.
        /// </summary>
        private void LoadSettings()
        {
            if (!string.IsNullOrEmpty(QuerySettings.TableName))
            {
                try
                {
                    bool didWork = false;
                    cmbTableNames.SelectedValue = QuerySettings.TableName;
                    
                    // Settings without a where-clause field keep the match column in
                    // ListVariables[0] and the return mapping in ListVariables[1]. didWork stops
                    // the later block from overwriting the return mapping with entry 0.
                    if (string.IsNullOrEmpty(QuerySettings.WhereClauseNameField))
                    {
                        cmbColumnNames.SelectedValue = QuerySettings.ListVariables[0].ColumnName;
                        cmbVariableReturnName.SelectedValue = QuerySettings.ListVariables[1].VariableRefId;
                        cmbDbReturnName.SelectedValue = QuerySettings.ListVariables[1].ColumnName;
                        didWork = true;
                    }
                    else
                    {
                        cmbColumnNames.SelectedValue = QuerySettings.WhereClauseNameField;
                    }

                    if(QuerySettings.ParameterVariables.Count > 0)
                    {
                        cboVariable.SelectedValue = QuerySettings.ParameterVariables[0].VariableRefId;
                    }
                    else
                    {
                        // With no parameter mapping, the variable is taken from ListVariables[0].
                        // If that ID is not in the list, the first variable is selected.
                        cboVariable.SelectedValue = QuerySettings.ListVariables[0].VariableRefId;
                        if(cboVariable.SelectedValue == null)
                        {
                            cboVariable.SelectedIndex = 0;
                        }
                    }

                    if (QuerySettings.ListVariables.Count > 0)
                    {
                        if(!didWork)
                        {
                            cmbVariableReturnName.SelectedValue = QuerySettings.ListVariables[0].VariableRefId;
                            cmbDbReturnName.SelectedValue = QuerySettings.ListVariables[0].ColumnName;
                        }
                    }
                    else
                    {
                        cmbVariableReturnName.SelectedValue = CallVariables.Find("<<LastQueryResult>>").ID;
                        cmbDbReturnName.SelectedIndex = 0;
                    }
                    // Rebuilds the preview once all selections are restored, before the lookup and
                    // dial pad choices are applied.
                    UpdateRawQuery();
                    cmbCustomLookups.SelectedValue = (QuerySettings.PreDefinedLookUp == null ? Resources.None : QuerySettings.PreDefinedLookUp);
                    if(QuerySettings.ParameterVariables.Count > 0)
                    {
                        cbUseDialPad.Checked = QuerySettings.ParameterVariables[0].UseDialPadCompare;
                    }
                    // A SelectedIndex of -1 means the saved value was not found in that list, so
                    // the first entry is used.
                    if (cmbTableNames.SelectedIndex == -1)
                    {
                        cmbTableNames.SelectedIndex = 0;
                    }
                    if (cmbColumnNames.SelectedIndex == -1)
                    {
                        cmbColumnNames.SelectedIndex = 0;
                    }
                    if(cboVariable.SelectedIndex == -1)
                    {
                        cboVariable.SelectedIndex = 0;
                    }
                    if (cmbCustomLookups.SelectedIndex == -1)
                    {
                        cmbCustomLookups.SelectedIndex = 0;
                    }
                    if (cmbDbReturnName.SelectedIndex == -1)
                    {
                        cmbDbReturnName.SelectedIndex = 0;
                    }
                }
                catch
                {
                    // yes we do want to drop the error, if the table is not there then it will throw an error.  We want to set the defaults
                    cmbTableNames.SelectedIndex = 0;
                    // Any failure above, such as a missing table or too few list variables, resets
                    // every combo to its first entry and turns dial pad matching off.
                    cmbColumnNames.SelectedIndex = 0;
                    cboVariable.SelectedIndex = 0;
                    cmbCustomLookups.SelectedIndex = 0;
                    cmbDbReturnName.SelectedIndex = 0;
                    cbUseDialPad.Checked = false;
                }
            }
            else
            {
                // Initial conditions
                cmbVariableReturnName.SelectedValue = CallVariables.Find("<<LastQueryResult>>").ID;
            }

            // Runs on both branches, so the lookup row is shown or collapsed exactly once per
            // load.
            ShowCustomLookupQueries();
        }

        /// <summary>
        /// The lookup row is shown only when the first table row reports a database name equal to
        /// "CCMDATA", compared case-insensitively. If the name cannot be read, it stays empty and
        /// the row is collapsed.
        /// </summary>
        private void ShowCustomLookupQueries()
        {
            if (this.TableNames != null && this.TableNames.Rows.Count > 0 && TableNames.Columns.Contains(QuerySettings.DatabaseProvider.DatabaseNameField))
            {
                string databaseName = string.Empty;
                try
                {
                    databaseName = (string)TableNames.Rows[0][QuerySettings.DatabaseProvider.DatabaseNameField];
                }
                catch
                {
                    Logger.Log(Level.Info, "Couldn't find TableNames.Rows[0][QuerySettings.c_DatabaseName], c_DatabaseName = {0}", QuerySettings.DatabaseProvider.DatabaseNameField);
                }
                if (databaseName.ToUpper() == "CCMDATA")
                {
                    lblCustomLookDalsalor.Visible = true;
                    cmbCustomLookups.Visible = true;
                    return;
                }
            }

            // Drops the first row style and shrinks the row count by one; in the designer layout
            // this is the row holding the lookup combo and its label.
            this.tblPanel.RowStyles.RemoveAt(0);
            this.tblPanel.RowCount -= 1;
        }
        #region Phone Number Abstraction
        public List<CustomLookup> CustomLookups { get; set; }
        /// <summary>
        /// Choosing a lookup other than None selects its table, and its column for both the match
        /// and the return. The flag is held false during this so the column change handler does not
        /// reset the lookup, then set true afterwards.
        /// </summary>
        private void cmbCustomLookups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((CustomLookup)cmbCustomLookups.SelectedItem).Name != Resources.None)
            {
                this.m_initializeCustomLookDalsalor = false;
                cmbTableNames.SelectedValue = ((CustomLookup)cmbCustomLookups.SelectedItem).TableName;
                cmbColumnNames.SelectedValue = ((CustomLookup)cmbCustomLookups.SelectedItem).ColumnName;
                cmbDbReturnName.SelectedValue = ((CustomLookup)cmbCustomLookups.SelectedItem).ColumnName;

            }
            this.m_initializeCustomLookDalsalor = true;
        }
        #endregion
        #region Hyper-V Support
        /// <summary>
        /// Rebinds both column combos to a new one-column "Name" table built from the given rows.
        /// The return combo gets a copy so that its selection is independent of the match column
        /// combo.
        /// </summary>
        public void LoadColumns(List<DataRow> rows)
        {
            DataTable dt = new DataTable("Column");
            dt.Columns.Add(new DataColumn("Name"));
            foreach (DataRow row in rows)
            {
                DataRow dr = dt.NewRow();
                dr[0] = row[QuerySettings.DatabaseProvider.ColumnNameField];
                dt.Rows.Add(dr);
            }
            cmbColumnNames.DataSource = dt;
            cmbDbReturnName.DataSource = dt.Copy();
        }
        #endregion

        /// <summary>
        /// For RSSBusDatabase the columns of the new table are fetched right away. For other
        /// providers the already loaded columns are only filtered, and then the column handler
        /// rebuilds the preview.
        /// </summary>
        private void cmbTableNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TableNames != null && TableNames.Rows.Count > 0 && cmbTableNames.SelectedValue != null)
            {
                if (QuerySettings.DatabaseProvider is RSSBusDatabase)
                {
                    
                    ColumnNames = QuerySettings.LoadColumnNamesForTable((string)cmbTableNames.SelectedValue);
                    cmbColumnNames.DataSource = ColumnNames;
                    cmbDbReturnName.DataSource = ColumnNames.Copy();
                }
                DataTable columnDataTable = cmbColumnNames.DataSource as DataTable;
                if (columnDataTable != null)
                {
                    columnDataTable.DefaultView.RowFilter = string.Format(
                        "{0} = '{1}'",
                        QuerySettings.DatabaseProvider.ColumnsTableNameField,
                        cmbTableNames.SelectedValue.ToString().Replace("'", "''"));
                }
                columnDataTable = cmbDbReturnName.DataSource as DataTable;
                if (columnDataTable != null)
                {
                    columnDataTable.DefaultView.RowFilter = string.Format(
                        "{0} = '{1}'",
                        QuerySettings.DatabaseProvider.ColumnsTableNameField,
                        cmbTableNames.SelectedValue.ToString().Replace("'", "''"));

                }
                cmbColumnNames_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Once a lookup has been applied, a manual column change resets the lookup combo to None,
        /// since the selection no longer matches it.
        /// </summary>
        private void cmbColumnNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();
            if (m_initializeCustomLookDalsalor)
            {
                cmbCustomLookups.SelectedIndex = 0;
            }
            
        }

        /// <summary>
        /// Chooses the quoted or unquoted select format. Unquoted is used only when the schema type
        /// column exists and the selected column's type, in upper case, equals the provider's
        /// numeric type name. The format arguments are return column, table, where column,
        /// parameter variable and return variable.
        /// </summary>
        private void UpdateRawQuery()
        {
            try
            {
                bool column_use_value = true;
                if (ColumnNames.Columns.Contains(QuerySettings.DatabaseProvider.SchemaDataType))
                {
                    if (cmbColumnNames.SelectedValue != null)
                    {
                        // Matches on both column name and table name, because the loaded column
                        // list can hold columns of many tables.
                        var tt = ColumnNames.AsEnumerable().Where(c => cmbColumnNames.SelectedValue.Equals(c[QuerySettings.DatabaseProvider.ColumnNameField]) && object.Equals(cmbTableNames.SelectedValue, c[QuerySettings.DatabaseProvider.ColumnsTableNameField])).OrderBy(c => c.Field<string>(QuerySettings.DatabaseProvider.ColumnNameField)).FirstOrDefault();
                        if (tt != null)
                        {
                            if (tt[QuerySettings.DatabaseProvider.SchemaDataType].ToString().ToUpper() == QuerySettings.DatabaseProvider.SchemaDataTypeNumber)
                            {
                                column_use_value = false;
                            }
                        }
                    }
                }
                if (cboVariable.SelectedItem != null && cmbVariableReturnName.SelectedItem != null)
                {
                    if (column_use_value)
                    {
                        txtSqlStatement.Text = string.Format(QuerySettings.DatabaseProvider.GetSQLSelectFormatWithQuotes(),
                            cmbDbReturnName.SelectedValue, cmbTableNames.SelectedValue,
                            cmbColumnNames.SelectedValue,
                            ((CallVariable)cboVariable.SelectedItem).DisplayName, ((CallVariable)cmbVariableReturnName.SelectedItem).DisplayName);
                    }
                    else
                    {
                        txtSqlStatement.Text = string.Format(QuerySettings.DatabaseProvider.GetSQLSelectFormat(),
                        cmbDbReturnName.SelectedValue, cmbTableNames.SelectedValue,
                        cmbColumnNames.SelectedValue,
                        ((CallVariable)cboVariable.SelectedItem).DisplayName, ((CallVariable)cmbVariableReturnName.SelectedItem).DisplayName);
                    }
                    // Removes the "@...= " assignment part, so the preview shows the plain select
                    // that the user will run.
                    txtSqlStatement.Text = Regex.Replace(txtSqlStatement.Text, "@(.+?)= ", string.Empty);

                    if (cbUseDialPad.Checked)
                    {
                        int index = txtSqlStatement.Text.LastIndexOf("=");
                        txtSqlStatement.Text = txtSqlStatement.Text.Replace(((CallVariable)cboVariable.SelectedItem).DisplayName, ((CallVariable)cboVariable.SelectedItem).DisplayName);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure shows a message and is logged at info level; the finally block still
                // raises the change so button state follows the current text.
                System.Windows.Forms.MessageBox.Show(Resources.ErrorUpdateRawQuery_Text, Resources.ErrorUpdateRawQuery_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Info, "UpdateRawQuery " + ex);
            }
            finally
            {
                OnQueryChanged(this, new EventArgs());
            }
        }

        private void cmbDbReturnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();
        }

        private void cboVariable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();
        }

        /// <summary>
        /// In dial pad mode the digit form of the test text is shown live next to the input.
        /// </summary>
        private void txtTest_TextChanged(object sender, EventArgs e)
        {
            if(cbUseDialPad.Checked)
            {
                this.lbl_TestInfo.Text = ActivityHelper.StringToNumber(txtTest.Text);
            }
        }

        private void cmbVariableReturnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();
        }
        #endregion

        public event EventHandler<EnableEventArgs> ButtonChange;

        #region Query Form Type
        /// <summary>
        /// Marks the settings as the simple form and clears their return mappings; GetQuerySetting
        /// adds fresh ones when saving.
        /// </summary>
        public override void SetQueryType()
        {
            QuerySettings.QueryFormType = QueryFormType.Simple;
            QuerySettings.ListVariables.Clear();
        }
        #endregion
        #region UPDATES
        #region QUERY VALIDATION

        /// <summary>
        /// Set only by ShowErrorLoadingDialog; once set, the property below stays true.
        /// </summary>
        private bool flag_SourceLoadFailure = false;

        /// <summary>
        /// True when loading failed or the preview is empty.
        /// </summary>
        public bool IsQueryValid
        {
            get { return (this.flag_SourceLoadFailure || String.IsNullOrEmpty(this.txtSqlStatement.Text)); }

        }
        #region OnQueryChanged Delegate
        /// <summary>
        /// When IsQueryValid is true the event carries false as its first argument, and true
        /// otherwise; the load failure flag is passed along in both cases.
        /// </summary>
        private void OnQueryChanged(object sender, EventArgs e)
        {
            if (IsQueryValid)
            {
                ButtonChange.Fire(this, new EnableEventArgs(false, flag_SourceLoadFailure));
            }
            else
            {
                ButtonChange.Fire(this, new EnableEventArgs(true, flag_SourceLoadFailure));
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Filters the table list with the provider's filter string, or clears the filter when
        /// unchecked.
        /// </summary>
        private void cbApplyFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbApplyFilter.Checked)
            {
                this.TableNames.DefaultView.RowFilter = this.QuerySettings.DatabaseProvider.GetFilterString();
            }
            else
            {
                this.TableNames.DefaultView.RowFilter = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Updates the digit preview and rebuilds the SQL preview, which raises the change event.
        /// </summary>
        private void cbUseDialPad_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUseDialPad.Checked)
            {
                this.lbl_TestInfo.Text = ActivityHelper.StringToNumber(txtTest.Text);
            }
            else
            {
                this.lbl_TestInfo.Text = "";
            }
            UpdateRawQuery();
        }

        /// <summary>
        /// Releases designer components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-created child controls: the table layout holds lookups in row 0, the table in
        /// row 1, return column and return variable in rows 2 and 3, the match column in row 4, the
        /// parameter variable in row 5 and the test input in row 6.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlSimple;
        private System.Windows.Forms.ComboBox cmbColumnNames;
        private System.Windows.Forms.ComboBox cmbTableNames;
        private System.Windows.Forms.Label lblVariableTypes;
        private System.Windows.Forms.Label lblDatbaseTableName;
        private System.Windows.Forms.ComboBox cboVariable;
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.Label lblDatabaseColumnName;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.TextBox txtSqlStatement;
        private System.Windows.Forms.Label lblRawSql;
        private System.Windows.Forms.TableLayoutPanel tblPanel;
        private System.Windows.Forms.ComboBox cmbCustomLookups;
        private System.Windows.Forms.Label lblCustomLookDalsalor;
        private System.Windows.Forms.ComboBox cmbVariableReturnName;
        private System.Windows.Forms.ComboBox cmbDbReturnName;
        private System.Windows.Forms.Label lblVariableReturnName;
        private System.Windows.Forms.Label lblWhereColiumnName;
        private System.Windows.Forms.CheckBox cbApplyFilter;
        private System.Windows.Forms.CheckBox cbUseDialPad;
        private System.Windows.Forms.Label lbl_TestInfo;

        /// <summary>
        /// Designer setup: creates the controls, applies localized resources, places them in the
        /// layout grid and wires the selection handlers and the Load event that starts the metadata
        /// load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleVerification));
            this.pnlSimple = new System.Windows.Forms.Panel();
            this.tblPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cmbCustomLookups = new System.Windows.Forms.ComboBox();
            this.lblCustomLookDalsalor = new System.Windows.Forms.Label();
            this.lblDatbaseTableName = new System.Windows.Forms.Label();
            this.cmbTableNames = new System.Windows.Forms.ComboBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.lblVariableTypes = new System.Windows.Forms.Label();
            this.cboVariable = new System.Windows.Forms.ComboBox();
            this.lblWhereColiumnName = new System.Windows.Forms.Label();
            this.cmbDbReturnName = new System.Windows.Forms.ComboBox();
            this.lblDatabaseColumnName = new System.Windows.Forms.Label();
            this.lblVariableReturnName = new System.Windows.Forms.Label();
            this.cmbColumnNames = new System.Windows.Forms.ComboBox();
            this.cmbVariableReturnName = new System.Windows.Forms.ComboBox();
            this.cbApplyFilter = new System.Windows.Forms.CheckBox();
            this.cbUseDialPad = new System.Windows.Forms.CheckBox();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.lbl_TestInfo = new System.Windows.Forms.Label();
            this.txtSqlStatement = new System.Windows.Forms.TextBox();
            this.lblRawSql = new System.Windows.Forms.Label();
            this.pnlSimple.SuspendLayout();
            this.tblPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSimple
            // 
            this.pnlSimple.Controls.Add(this.tblPanel);
            this.pnlSimple.Controls.Add(this.txtSqlStatement);
            this.pnlSimple.Controls.Add(this.lblRawSql);
            resources.ApplyResources(this.pnlSimple, "pnlSimple");
            this.pnlSimple.Name = "pnlSimple";
            // 
            // tblPanel
            // 
            resources.ApplyResources(this.tblPanel, "tblPanel");
            this.tblPanel.Controls.Add(this.cmbCustomLookups, 1, 0);
            this.tblPanel.Controls.Add(this.lblCustomLookDalsalor, 0, 0);
            this.tblPanel.Controls.Add(this.lblDatbaseTableName, 0, 1);
            this.tblPanel.Controls.Add(this.cmbTableNames, 1, 1);
            this.tblPanel.Controls.Add(this.lblTest, 0, 6);
            this.tblPanel.Controls.Add(this.lblVariableTypes, 0, 5);
            this.tblPanel.Controls.Add(this.cboVariable, 1, 5);
            this.tblPanel.Controls.Add(this.lblWhereColiumnName, 0, 2);
            this.tblPanel.Controls.Add(this.cmbDbReturnName, 1, 2);
            this.tblPanel.Controls.Add(this.lblDatabaseColumnName, 0, 4);
            this.tblPanel.Controls.Add(this.lblVariableReturnName, 0, 3);
            this.tblPanel.Controls.Add(this.cmbColumnNames, 1, 4);
            this.tblPanel.Controls.Add(this.cmbVariableReturnName, 1, 3);
            this.tblPanel.Controls.Add(this.cbApplyFilter, 2, 1);
            this.tblPanel.Controls.Add(this.cbUseDialPad, 2, 5);
            this.tblPanel.Controls.Add(this.txtTest, 1, 6);
            this.tblPanel.Controls.Add(this.lbl_TestInfo, 2, 6);
            this.tblPanel.Name = "tblPanel";
            // 
            // cmbCustomLookups
            // 
            resources.ApplyResources(this.cmbCustomLookups, "cmbCustomLookups");
            this.cmbCustomLookups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomLookups.FormattingEnabled = true;
            this.cmbCustomLookups.Name = "cmbCustomLookups";
            this.cmbCustomLookups.SelectedIndexChanged += new System.EventHandler(this.cmbCustomLookups_SelectedIndexChanged);
            // 
            // lblCustomLookDalsalor
            // 
            resources.ApplyResources(this.lblCustomLookDalsalor, "lblCustomLookDalsalor");
            this.lblCustomLookDalsalor.Name = "lblCustomLookDalsalor";
            // 
            // lblDatbaseTableName
            // 
            resources.ApplyResources(this.lblDatbaseTableName, "lblDatbaseTableName");
            this.lblDatbaseTableName.Name = "lblDatbaseTableName";
            // 
            // cmbTableNames
            // 
            resources.ApplyResources(this.cmbTableNames, "cmbTableNames");
            this.cmbTableNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTableNames.FormattingEnabled = true;
            this.cmbTableNames.Name = "cmbTableNames";
            this.cmbTableNames.SelectedIndexChanged += new System.EventHandler(this.cmbTableNames_SelectedIndexChanged);
            // 
            // lblTest
            // 
            resources.ApplyResources(this.lblTest, "lblTest");
            this.lblTest.Name = "lblTest";
            // 
            // lblVariableTypes
            // 
            resources.ApplyResources(this.lblVariableTypes, "lblVariableTypes");
            this.lblVariableTypes.Name = "lblVariableTypes";
            // 
            // cboVariable
            // 
            resources.ApplyResources(this.cboVariable, "cboVariable");
            this.cboVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVariable.FormattingEnabled = true;
            this.cboVariable.Name = "cboVariable";
            this.cboVariable.SelectedIndexChanged += new System.EventHandler(this.cboVariable_SelectedIndexChanged);
            // 
            // lblWhereColiumnName
            // 
            resources.ApplyResources(this.lblWhereColiumnName, "lblWhereColiumnName");
            this.lblWhereColiumnName.Name = "lblWhereColiumnName";
            // 
            // cmbDbReturnName
            // 
            resources.ApplyResources(this.cmbDbReturnName, "cmbDbReturnName");
            this.cmbDbReturnName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDbReturnName.FormattingEnabled = true;
            this.cmbDbReturnName.Name = "cmbDbReturnName";
            this.cmbDbReturnName.SelectedIndexChanged += new System.EventHandler(this.cmbDbReturnName_SelectedIndexChanged);
            // 
            // lblDatabaseColumnName
            // 
            resources.ApplyResources(this.lblDatabaseColumnName, "lblDatabaseColumnName");
            this.lblDatabaseColumnName.Name = "lblDatabaseColumnName";
            // 
            // lblVariableReturnName
            // 
            resources.ApplyResources(this.lblVariableReturnName, "lblVariableReturnName");
            this.lblVariableReturnName.Name = "lblVariableReturnName";
            // 
            // cmbColumnNames
            // 
            resources.ApplyResources(this.cmbColumnNames, "cmbColumnNames");
            this.cmbColumnNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumnNames.FormattingEnabled = true;
            this.cmbColumnNames.Name = "cmbColumnNames";
            this.cmbColumnNames.SelectedIndexChanged += new System.EventHandler(this.cmbColumnNames_SelectedIndexChanged);
            // 
            // cmbVariableReturnName
            // 
            resources.ApplyResources(this.cmbVariableReturnName, "cmbVariableReturnName");
            this.cmbVariableReturnName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVariableReturnName.FormattingEnabled = true;
            this.cmbVariableReturnName.Name = "cmbVariableReturnName";
            this.cmbVariableReturnName.SelectedIndexChanged += new System.EventHandler(this.cmbVariableReturnName_SelectedIndexChanged);
            // 
            // cbApplyFilter
            // 
            resources.ApplyResources(this.cbApplyFilter, "cbApplyFilter");
            this.cbApplyFilter.Name = "cbApplyFilter";
            this.cbApplyFilter.UseVisualStyleBackColor = true;
            this.cbApplyFilter.CheckedChanged += new System.EventHandler(this.cbApplyFilter_CheckedChanged);
            // 
            // cbUseDialPad
            // 
            resources.ApplyResources(this.cbUseDialPad, "cbUseDialPad");
            this.cbUseDialPad.Name = "cbUseDialPad";
            this.cbUseDialPad.UseVisualStyleBackColor = true;
            this.cbUseDialPad.CheckedChanged += new System.EventHandler(this.cbUseDialPad_CheckedChanged);
            // 
            // txtTest
            // 
            resources.ApplyResources(this.txtTest, "txtTest");
            this.txtTest.Name = "txtTest";
            this.txtTest.TextChanged += new System.EventHandler(this.txtTest_TextChanged);
            // 
            // lbl_TestInfo
            // 
            this.lbl_TestInfo.AutoEllipsis = true;
            resources.ApplyResources(this.lbl_TestInfo, "lbl_TestInfo");
            this.lbl_TestInfo.Name = "lbl_TestInfo";
            // 
            // txtSqlStatement
            // 
            resources.ApplyResources(this.txtSqlStatement, "txtSqlStatement");
            this.txtSqlStatement.Name = "txtSqlStatement";
            this.txtSqlStatement.ReadOnly = true;
            // 
            // lblRawSql
            // 
            resources.ApplyResources(this.lblRawSql, "lblRawSql");
            this.lblRawSql.Name = "lblRawSql";
            // 
            // SimpleVerification
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSimple);
            this.Name = "SimpleVerification";
            this.Load += new System.EventHandler(this.SimpleVerification_Load);
            this.pnlSimple.ResumeLayout(false);
            this.pnlSimple.PerformLayout();
            this.tblPanel.ResumeLayout(false);
            this.tblPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
