/*
 * Windows Forms control for building a single-table lookup query: the user picks a table, a column
 * to match on, a call variable supplying the match value, a column to return and a variable to
 * receive it. On Load a BackgroundWorker fetches table and column schema through QuerySettings,
 * then the completion handler binds the combo boxes and restores any saved settings. Every
 * relevant selection change goes through UpdateRawQuery, which rebuilds the read-only SQL text and
 * then raises ButtonChange via OnQueryChanged. GetSqlString substitutes the test text for
 * variables so TestExecute can run the query, and GetQuerySetting copies the chosen mappings into
 * a new QuerySettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Workflow.Activities;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Controls.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Workflow.Telephony;
using QuerySettings = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings;
using Resource = jaltaRen.Ivr.Workflow.Activities.Properties.Resource;
using VariableColumnMapping = global::Elderix.Routing.Workflow.Common.VariableColumnMapping;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    public partial class SimpleVerification : DBBaseUserControl, IQuerySettings
    {
        #region Delegates

        /// <summary>
        /// Raised only from OnQueryChanged, after each SQL rebuild and after a load failure; the
        /// second EnableEventArgs argument carries flag_SourceLoadFailure.
        /// </summary>
        public event EventHandler<EnableEventArgs> ButtonChange;

        #endregion

        #region Properties

        public bool IsQueryValid
        {
            // True when the schema load failed or the generated SQL text is empty, false
            // otherwise; OnQueryChanged turns true into an EnableEventArgs whose first argument is
            // false.
            get { return (flag_SourceLoadFailure == true ? true : String.IsNullOrEmpty(txtSqlStatement.Text)); }
        }

        /// <summary>
        /// May be set by the host before Load; Load creates it when null and appends the extension
        /// and queue lookups, and LoadComboBoxes later inserts the None entry at index 0.
        /// </summary>
        public List<CustomLookup> CustomLookups { get; set; }

        #endregion

        #region : Events Handlers :

        #region SimpleVerification_VisibleChanged

        /// <summary>
        /// Subscribed in the constructor. ColumnNames stays null until the background load has
        /// finished, hence the null check before pushing it into QuerySettings.
        /// </summary>
        private void SimpleVerification_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (this.ColumnNames != null)
                {
                    this.QuerySettings.SetColumns(this.ColumnNames);
                }

                // The filter checkbox is only offered when the provider supplies a table-name
                // filter string.
                if (this.QuerySettings.DatabaseProvider.GetFilterString() == String.Empty)
                {
                    this.cbApplyFilter.Visible = false;
                }
            }
        }

        #endregion

        #endregion

        #region Implementation Of Interfaces

        #region IQuerySettings

        /// <summary>
        /// Produces an executable statement from the displayed SQL: strips the assignment prefix,
        /// optionally rewrites the dial-pad comparison, then replaces each known variable parameter
        /// with the test text.
        /// </summary>
        public string GetSqlString()
        {
            string returnVal = txtSqlStatement.Text;
            Regex variableRegex = TelephonyActivityHelper.GetVariableRegex();
            // Lazily removes from an "@" to the first "= ", so "@Result= SELECT Name ..." becomes
            // "SELECT Name ...".
            returnVal = Regex.Replace(txtSqlStatement.Text, "@(.+?)= ", String.Empty);
            variableRegex = TelephonyActivityHelper.GetSQLParameterRegEx();


            // Dial-pad mode converts the test text with StringToNumber and compares by pattern
            // instead of equality.
            if (this.cbUseDialPad.Checked)
            {
                string DailVariable = (this.cboVariable.SelectedItem as CallVariable).DisplayName;
                // For display name Caller, "WHERE Ext = '@Caller'" matches with group 1 capturing
                // "Ext", and the whole match is later replaced.
                string oldStatement = @"([^\s]+)\s*=\s*'?@" + DailVariable + "'?";

                Match mc = Regex.Match(returnVal, oldStatement);
                if (mc.Groups.Count > 1)
                {
                    foreach (Capture item in mc.Groups[1].Captures)
                    {
                        CallVariable variable = CallVariables.Find(d => d.DisplayName == DailVariable);
                        if (variable != null)
                        {
                            string modifiedStatement;
                            // Providers with LIKE support get "column LIKE 'pattern'"; others get
                            // the provider-specific clause built from the column name and
                            // converted digits.
                            if (this.QuerySettings.DatabaseProvider.SupportsLikeSyntax())
                            {
                                modifiedStatement = item.Value + " LIKE " + "'" + TelephonyActivityHelper.GetSQLDialPadLikeString(TelephonyActivityHelper.StringToNumber(this.txtTest.Text)) + "'";
                            }
                            else
                            {
                                modifiedStatement = TelephonyActivityHelper.GetLDAPSQLDialPadLikeString(item.Value, TelephonyActivityHelper.StringToNumber(this.txtTest.Text));
                            }
                            returnVal = returnVal.Replace(mc.Groups[0].Value, modifiedStatement);
                        }
                    }
                }
            }


            // Only parameters whose name without "@" equals a call variable's display name are
            // replaced; quotes in the test text are doubled, so O'Neil becomes O''Neil.
            MatchCollection matchCollection = variableRegex.Matches(returnVal);
            foreach (Match match in matchCollection)
            {
                CallVariable variable = CallVariables.Find(d => d.DisplayName == match.Value.Replace("@", ""));
                if (variable != null)
                {
                    returnVal = returnVal.Replace(match.Value, txtTest.Text.Replace("'", "''"));
                }
            }
            
            Logger.Log(Level.Debug, "SimpleVerification::GetSqlString SQL statement is {0}", returnVal);
            return returnVal;
        }

        /// <summary>
        /// Builds a copy of the current settings filled from the controls; the combo boxes must
        /// already hold selections, because the CallVariable casts below are dereferenced directly.
        /// </summary>
        public QuerySettings GetQuerySetting()
        {
            var returnVal = new QuerySettings(this.QuerySettings);
            // With ClearFields set, the copy is returned without reading any control.
            if (ClearFields)
            {
                return returnVal;
            }

            returnVal.ListVariables.Clear();
            returnVal.TableName = (String) cmbTableNames.SelectedValue;
            // Both the "<<...= " and the "@...= " prefixes are removed, leaving only the statement
            // itself.
            returnVal.SqlStatement = Regex.Replace(txtSqlStatement.Text, "<<(.+?)= ", String.Empty);
            returnVal.SqlStatement = Regex.Replace(returnVal.SqlStatement, "@(.+?)= ", String.Empty);

            // With no selected lookup the "as" cast yields null and reading Name throws, so the
            // catch falls back to None.
            try
            {
                returnVal.PreDefinedLookUp = 
                    (cmbCustomLookups.SelectedItem as CustomLookup).Name == Resource.None 
                    ? Resource.None 
                    : (cmbCustomLookups.SelectedItem as CustomLookup).Name;
            }
            catch (Exception)
            {
                returnVal.PreDefinedLookUp = Resource.None;
            }

            returnVal.ParameterVariables.Clear();
            returnVal.ListVariables.Clear();
            // The where-clause mapping stores the parameter name as "@" plus the variable's
            // display name, together with the dial-pad choice.
            var variableForWhereClause = new VariableColumnMapping()
                                             {
                                                 VariableRefId = (cboVariable.SelectedItem as CallVariable).ID,
                                                 ColumnName = String.Format("@{0}",
                                                                        (cboVariable.SelectedItem as CallVariable)
                                                                            .
                                                                            DisplayName),
                                                 UseDialPadCompare = this.cbUseDialPad.Checked
                                             };


            returnVal.ParameterVariables.Add(variableForWhereClause);

            // The return mapping pairs the receiving variable with the selected return column.
            var variableForReturn = new VariableColumnMapping()
                                        {
                                            VariableRefId = (cmbVariableReturnName.SelectedItem as CallVariable).ID,
                                            ColumnName = (String) cmbDbReturnName.SelectedValue
                                        };

            returnVal.WhereClauseNameField = (String) cmbColumnNames.SelectedValue;
            returnVal.ListVariables.Add(variableForReturn);

            return returnVal;
        }

        /// <summary>
        /// Runs the GetSqlString result against the configured provider and reports on the given
        /// control: the first cell of the first row in green, otherwise the not-found text in red.
        /// </summary>
        public void TestExecute(Control control)
        {
            string strSqlStatement = GetSqlString();

            DataSet dataRet = QuerySettings.ExecuteQuery(strSqlStatement, this.QuerySettings.DatabaseProvider);
            if (dataRet != null)
            {
                // A null DataSet, no tables or an empty first table all fall through to the
                // not-found result.
                if (dataRet.Tables.Count > 0 && dataRet.Tables[0].Rows.Count > 0)
                {
                    control.Text = String.Format(Resource.ResultFound, dataRet.Tables[0].Rows[0].ItemArray[0]);
                    control.ForeColor = Color.Green;
                    return;
                }
            }

            control.Text = Resource.ResultNotFound;
            control.ForeColor = Color.Red;
        }

        #endregion

        #endregion

        #region : Private :

        #region Variables And Declarations

        /// <summary>
        /// Marquee overlay that covers pnlSimple while the schema loads; it is removed when loading
        /// completes.
        /// </summary>
        LoadingStatusPanel mLoadingStatusPanel;
        /// <summary>
        /// Gates cmbColumnNames_SelectedIndexChanged from resetting the lookup selection; false
        /// until a lookup selection change has been handled.
        /// </summary>
        private Boolean m_initializeCustomLookDalsalor;
        /// <summary>
        /// Set by ShowErrorLoadingDialog and not reset in this control; it forces IsQueryValid to
        /// true.
        /// </summary>
        bool flag_SourceLoadFailure = false;

        #endregion

        #region : Constructor :

        /// <summary>
        /// InitializeComponent must run first because the lines below configure controls it
        /// creates.
        /// </summary>
        public SimpleVerification(QuerySettings qs, CallVariableCollection variables)
        {
            this.InitializeComponent();
            this.QuerySettings = qs;
            this.CallVariables = variables;
            // Both column combos read the schema's Column_Name field for display and value,
            // matching the Column_Name lookups in UpdateRawQuery.
            this.cmbColumnNames.DisplayMember = "Column_Name";
            this.cmbColumnNames.ValueMember = "Column_Name";
            this.cmbDbReturnName.DisplayMember = "Column_Name";
            this.cmbDbReturnName.ValueMember = "Column_Name";

            // Docked to fill and brought to front so it sits over the table layout until the
            // worker finishes.
            this.mLoadingStatusPanel = new LoadingStatusPanel();
            this.mLoadingStatusPanel.ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pnlSimple.Controls.Add(this.mLoadingStatusPanel);
            this.mLoadingStatusPanel.Dock = DockStyle.Fill;
            this.mLoadingStatusPanel.BringToFront();
            this.mLoadingStatusPanel.BackColor = Color.Transparent;

            m_initializeCustomLookDalsalor = false;
            this.VisibleChanged += new EventHandler(SimpleVerification_VisibleChanged);
        }

        #endregion

        #region : Supporting Methods :

        /// <summary>
        /// Registers the two built-in lookups, then starts loading schema off the UI thread; the
        /// combos stay unbound until the worker completes.
        /// </summary>
        private void SimpleVerification_Load(object sender, EventArgs e)
        {
            if (CustomLookups == null)
            {
                CustomLookups = new List<CustomLookup>();
            }

            CustomLookups.Add(
                new CustomLookup(
                    Resource.Directory_LookUp,
                    "tblConfig_Extension",
                    jaltaRen.Configuration.BusinessObjects.Extension.Properties.Reporting.FieldName));

            CustomLookups.Add(
                new CustomLookup(
                    Resource.Queue_LookUp,
                    "tblConfig_Queue",
                    jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Reporting.FieldName));

            // Clears any cached column data before the worker reloads it.
            this.QuerySettings.SetColumnDataTableToNull();
            var loadComboBoxesWorker = new BackgroundWorker();
            loadComboBoxesWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerLoadComboBoxes_RunWorkerCompleted);
            loadComboBoxesWorker.DoWork += new DoWorkEventHandler(workerLoadComboBoxes_DoWork);
            loadComboBoxesWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so it only fills TableNames and ColumnNames and touches no
        /// controls.
        /// </summary>
        private void workerLoadComboBoxes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            { 
                TableNames = this.QuerySettings.LoadTableNames();
                ColumnNames = this.QuerySettings.LoadColumnNames();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SimpleVerfication:Error loading - workerLoadComboBoxes_DoWork " + ex);
                // Setting Cancel makes the completion handler see Cancelled and show the error
                // dialog.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs after DoWork; both a cancelled load and an exception while binding end in the same
        /// error dialog.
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

            // Removes the overlay on every path, including the error paths.
            this.pnlSimple.Controls.Remove(this.mLoadingStatusPanel);
        }

        /// <summary>
        /// After the user acknowledges the message, the control is disabled and OnQueryChanged
        /// reports the failure through ButtonChange.
        /// </summary>
        private void ShowErrorLoadingDialog()
        {
            MessageBox.Show(
                Resource.ErrorLoadingData_Text,
                Resource.ErrorLoadingData_Caption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            this.flag_SourceLoadFailure = true;
            Enabled = false;
            this.OnQueryChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Binds every combo box to the loaded data, then restores the saved selections through
        /// LoadSettings; exceptions are logged and rethrown to the completion handler.
        /// </summary>
        private void LoadComboBoxes()
        {
            try
            {
                cboVariable.DataSource = CallVariables;
                cboVariable.DisplayMember = CallVariable.Properties.DisplayName.Name;
                cboVariable.ValueMember = "ID";
                // Return targets are drawn from a clone of the variables: only writable ones plus
                // the last-query-result system variable, sorted by Name.
                this.cmbVariableReturnName.DataSource =
                    this.CallVariables
                    .Clone()
                    .FindAll(c => c.IsReadOnly == false 
                        || c.ID == SystemVariableConstants.CallVariableMapping["<<LastQueryResult>>"])
                    .OrderBy(c => c.Name)
                    .ToList();
                this.cmbVariableReturnName.DisplayMember = CallVariable.Properties.DisplayName.Name;
                this.cmbVariableReturnName.ValueMember = "ID";
                this.cmbTableNames.DisplayMember = "Table_Name";
                this.cmbTableNames.ValueMember = "Table_Name";
                TableNames.DefaultView.Sort = "Table_Name";
                this.cmbTableNames.DataSource = TableNames;
                // None goes to index 0, which the SelectedIndex = 0 resets elsewhere rely on to
                // mean no lookup.
                this.CustomLookups.Insert(0, new CustomLookup(Resource.None, "", ""));
                this.cmbCustomLookups.DisplayMember = "Name";
                this.cmbCustomLookups.ValueMember = "Name";
                this.cmbCustomLookups.DataSource = this.CustomLookups;
                ColumnNames.DefaultView.Sort = "Column_Name";
                this.cmbColumnNames.DataSource = ColumnNames;
                // Shows only the selected table's columns; for table Queue the filter is
                // "Table_Name = 'Queue'".
                ColumnNames.DefaultView.RowFilter = String.Format("{0} = '{1}'", "Table_Name", this.cmbTableNames.SelectedValue);

                // The return-column combo gets its own copy so its selection and filter move
                // independently of cmbColumnNames.
                var tbl = ColumnNames.Copy();
                tbl.DefaultView.Sort = "Column_Name";
                tbl.DefaultView.RowFilter = String.Format("{0} = '{1}'", "Table_Name", this.cmbTableNames.SelectedValue);
                this.cmbDbReturnName.DataSource = tbl;
                LoadSettings();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SimpleVerfication:Error loading - workerLoadComboBoxes_RunWorkerCompleted " + ex);
                throw; 
            }
            finally
            {
                // Runs whether or not binding succeeded, so the overlay never stays over the
                // controls.
                this.pnlSimple.Controls.Remove(this.mLoadingStatusPanel);
            }
        }

        /// <summary>
        /// Restores saved choices when a table name was stored; any failure while restoring puts
        /// every combo back at its first entry.
        /// </summary>
        private void LoadSettings()
        {
            if (!String.IsNullOrEmpty(this.QuerySettings.TableName))
            {
                try
                {
                    // The table is selected first so the column list is filtered to that table
                    // before the saved column is chosen.
                    cmbTableNames.SelectedValue = this.QuerySettings.TableName;
                    cmbColumnNames.SelectedValue = this.QuerySettings.WhereClauseNameField;

                    if (this.QuerySettings.ParameterVariables.Count > 0)
                    {
                        cboVariable.SelectedValue = this.QuerySettings.ParameterVariables[0].VariableRefId;
                    }
                    else
                    {
                        cboVariable.SelectedIndex = 0;
                    }

                    if (this.QuerySettings.ListVariables.Count > 0)
                    {
                        cmbVariableReturnName.SelectedValue = this.QuerySettings.ListVariables[0].VariableRefId;
                        cmbDbReturnName.SelectedValue = this.QuerySettings.ListVariables[0].ColumnName;
                    }
                    else
                    {
                        // Without a saved return mapping, the result goes to the last-query-result
                        // variable.
                        cmbVariableReturnName.SelectedValue = this.CallVariables.Find("<<LastQueryResult>>").ID;
                        cmbDbReturnName.SelectedIndex = 0;
                    }

                    // The SQL text is rebuilt before the lookup and dial-pad choices are restored.
                    UpdateRawQuery();

                    cmbCustomLookups.SelectedValue = 
                        this.QuerySettings.PreDefinedLookUp == null
                        ? Resource.None
                        : this.QuerySettings.PreDefinedLookUp;

                    if (this.QuerySettings.ParameterVariables.Count > 0)
                    {
                        // Changing this checkbox raises cbUseDialPad_CheckedChanged, which
                        // rebuilds the SQL again.
                        this.cbUseDialPad.Checked = this.QuerySettings.ParameterVariables[0].UseDialPadCompare;
                    }
                }
                catch
                {
                    cmbTableNames.SelectedIndex = 0;
                    cmbColumnNames.SelectedIndex = 0;
                    cboVariable.SelectedIndex = 0;
                    cmbCustomLookups.SelectedIndex = 0;
                    cmbDbReturnName.SelectedIndex = 0;
                    this.cbUseDialPad.Checked = false;
                }
            }
            else
            {
                // A new query defaults its return variable to the last-query-result variable.
                cmbVariableReturnName.SelectedValue = this.CallVariables.Find("<<LastQueryResult>>").ID;
            }

            ShowCustomLookupQueries();
        }

        /// <summary>
        /// Keeps the custom-lookup row only when the schema's first table row has a TABLE_CAT of
        /// "CCMDATA" in any case; otherwise the layout's first row, which holds the lookup label
        /// and combo, is removed.
        /// </summary>
        private void ShowCustomLookupQueries()
        {
            if (TableNames != null && TableNames.Rows.Count > 0)
            {
                if (TableNames.Columns.Contains("TABLE_CAT"))
                {
                    string catalog = (string)TableNames.Rows[0]["TABLE_CAT"];
                    if (catalog.ToUpper() == "CCMDATA")
                    {
                        this.lblCustomLookDalsalor.Visible = true;
                        this.cmbCustomLookups.Visible = true;
                    }
                    else
                    {
                        // The row style is removed and the row count reduced together so the
                        // remaining rows move up one place.
                        this.tblPanel.RowStyles.RemoveAt(0);
                        this.tblPanel.RowCount = this.tblPanel.RowCount - 1;
                    }
                }
                else
                {
                    this.tblPanel.RowStyles.RemoveAt(0);
                    this.tblPanel.RowCount = this.tblPanel.RowCount - 1;
                }
            }
            else
            {
                this.tblPanel.RowStyles.RemoveAt(0);
                this.tblPanel.RowCount = this.tblPanel.RowCount - 1;
            }
        }

        /// <summary>
        /// Choosing a lookup fills in its table and column; choosing None leaves the current
        /// selections.
        /// </summary>
        private void cmbCustomLookups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((cmbCustomLookups.SelectedItem as CustomLookup).Name != Resource.None)
            {
                // Cleared while the combos change so cmbColumnNames_SelectedIndexChanged does not
                // reset the lookup back to None.
                m_initializeCustomLookDalsalor = false;
                cmbTableNames.SelectedValue = (cmbCustomLookups.SelectedItem as CustomLookup).TableName;
                cmbColumnNames.SelectedValue = (cmbCustomLookups.SelectedItem as CustomLookup).ColumnName;
                cmbDbReturnName.SelectedValue = (cmbCustomLookups.SelectedItem as CustomLookup).ColumnName;
            }

            m_initializeCustomLookDalsalor = true;
        }

        /// <summary>
        /// Replaces both column sources with a single-column table built from the given rows; the
        /// return combo gets a copy so the two do not share a data source.
        /// </summary>
        public void LoadColumns(List<DataRow> rows)
        {
            var dataTable = new DataTable("Column");
            dataTable.Columns.Add(new DataColumn("Name"));
            foreach (DataRow srcRow in rows)
            {
                DataRow tempRow = dataTable.NewRow();
                tempRow[0] = srcRow["Column_Name"];
                dataTable.Rows.Add(tempRow);
            }

            this.cmbColumnNames.DataSource = dataTable;
            this.cmbDbReturnName.DataSource = dataTable.Copy();
        }

        /// <summary>
        /// Refilters both column lists to the new table, then rebuilds the query as if the column
        /// changed.
        /// </summary>
        private void cmbTableNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TableNames != null && TableNames.Rows.Count > 0)
            {
                var dataSource = this.cmbColumnNames.DataSource as DataTable;
                if (dataSource != null)
                {
                    // The "as" cast skips filtering when the column combo is not bound to a
                    // DataTable.
                    dataSource.DefaultView.RowFilter = String.Format("{0} = '{1}'", "Table_Name", cmbTableNames.SelectedValue);
                }

                dataSource = this.cmbDbReturnName.DataSource as DataTable;
                if (dataSource != null)
                {
                    dataSource.DefaultView.RowFilter = String.Format("{0} = '{1}'", "Table_Name", cmbTableNames.SelectedValue);
                }

                // Needed because filtering can change the visible columns without this combo's own
                // event being reported.
                cmbColumnNames_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// After a manual column change, the lookup selection returns to None so it no longer
        /// describes the query.
        /// </summary>
        private void cmbColumnNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();

            if (m_initializeCustomLookDalsalor)
            {
                this.cmbCustomLookups.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the displayed SQL from the current selections, choosing the quoted or unquoted
        /// format from the where-column's data type; errors show a message and are logged.
        /// </summary>
        private void UpdateRawQuery()
        {
            try
            {
                bool appendQuotes = true;

                // Quoting can only be decided when the schema carries the provider's data-type
                // column and a where-column is selected; otherwise the value is quoted.
                if (ColumnNames.Columns.Contains(this.QuerySettings.DatabaseProvider.SchemaDataType) &&
                    cmbColumnNames.SelectedValue != null)
                {
                    var drSelectedRow = ColumnNames.AsEnumerable()
                                        .Where(c => cmbColumnNames.SelectedValue.Equals(c["Column_Name"]) && Object.Equals(cmbTableNames.SelectedValue, c["Table_Name"]))
                                        .OrderBy(c => c.Field<String>("Column_Name")).FirstOrDefault();

                    // A column whose type, upper-cased, equals the provider's number type is
                    // compared without quotes.
                    if (drSelectedRow != null &&
                        drSelectedRow[this.QuerySettings.DatabaseProvider.SchemaDataType].ToString().ToUpper() ==
                        this.QuerySettings.DatabaseProvider.SchemaDataTypeNumber)
                    {
                        appendQuotes = false;
                    }
                }

                // Both variable combos must have selections; otherwise the existing SQL text is
                // left unchanged.
                if (cboVariable.SelectedItem != null && cmbVariableReturnName.SelectedItem != null)
                {
                    if (appendQuotes)
                    {
                        // Format arguments: {0} return column, {1} table, {2} where-column, {3}
                        // parameter variable name, {4} return variable name.
                        txtSqlStatement.Text =
                            String.Format(this.QuerySettings.DatabaseProvider.GetSQLSelectFormatWithQuotes(),
                                          cmbDbReturnName.SelectedValue,
                                          cmbTableNames.SelectedValue,
                                          cmbColumnNames.SelectedValue,
                                          (cboVariable.SelectedItem as CallVariable).DisplayName,
                                          (cmbVariableReturnName.SelectedItem as CallVariable).DisplayName);
                    }
                    else
                    {
                        txtSqlStatement.Text =
                            String.Format(this.QuerySettings.DatabaseProvider.GetSQLSelectFormat(),
                                          cmbDbReturnName.SelectedValue,
                                          cmbTableNames.SelectedValue,
                                          cmbColumnNames.SelectedValue,
                                          (cboVariable.SelectedItem as CallVariable).DisplayName,
                                          (cmbVariableReturnName.SelectedItem as CallVariable).DisplayName);
                    }

                    // Hides the assignment prefix produced by the format, the same pattern
                    // GetSqlString strips.
                    txtSqlStatement.Text = Regex.Replace(txtSqlStatement.Text, "@(.+?)= ", String.Empty);
                    if (this.cbUseDialPad.Checked)
                    {
                        txtSqlStatement.Text = txtSqlStatement.Text.Replace((cboVariable.SelectedItem as CallVariable).DisplayName,
                            (cboVariable.SelectedItem as CallVariable).DisplayName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    Resource.ErrorUpdateRawQuery_Text,
                    Resource.ErrorUpdateRawQuery_Caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                Logger.Log(Level.Warn, "UpdateRawQuery " + ex);
            }
            finally
            {
                // Runs on success and failure alike, so listeners always learn the new state of
                // the SQL text.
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
        /// In dial-pad mode, lbl_TestInfo shows what StringToNumber makes of the test text.
        /// </summary>
        private void txtTest_TextChanged(object sender, EventArgs e)
        {
            if (this.cbUseDialPad.Checked)
            {
                this.lbl_TestInfo.Text = TelephonyActivityHelper.StringToNumber(this.txtTest.Text);
            }
        }

        private void cmbVariableReturnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();
        }

        #endregion

        /// <summary>
        /// Marks the settings as a simple query and clears the return mappings, which
        /// GetQuerySetting fills again.
        /// </summary>
        public override void SetQueryType()
        {
            this.QuerySettings.QueryFormType = QueryFormType.Simple;
            this.QuerySettings.ListVariables.Clear();
        }

        /// <summary>
        /// Applies the provider's filter to the table list, or clears it to show every table.
        /// </summary>
        private void cbApplyFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbApplyFilter.Checked)
            {
                TableNames.DefaultView.RowFilter = this.QuerySettings.DatabaseProvider.GetFilterString();
            }
            else
            {
                TableNames.DefaultView.RowFilter = String.Empty;
            }
        }

        /// <summary>
        /// Updates the conversion preview and rebuilds the SQL for the new comparison mode.
        /// </summary>
        private void cbUseDialPad_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbUseDialPad.Checked)
            {
                this.lbl_TestInfo.Text = TelephonyActivityHelper.StringToNumber(this.txtTest.Text);
            }
            else
            {
                this.lbl_TestInfo.Text = "";
            }

            UpdateRawQuery();
        }

        /// <summary>
        /// Translates IsQueryValid into a ButtonChange event: when it is true the first argument is
        /// false, otherwise true.
        /// </summary>
        private void OnQueryChanged(object sender, EventArgs e)
        {
            if (this.IsQueryValid)
            {
                EventsHelper.Fire(ButtonChange, this, new EnableEventArgs(false, flag_SourceLoadFailure));
            }
            else
            {
                EventsHelper.Fire(ButtonChange, this, new EnableEventArgs(true, flag_SourceLoadFailure));
            }
        }
        #endregion
    }
}
