/*
 * A WinForms control that builds a single Delete, Insert or Update statement for one table, maps
 * the table's columns to call variables, and hands the result back as QuerySettings. The
 * constructor stores the settings and variables and covers the panel with a loading indicator. On
 * load, a background worker reads the table and column schema. When it finishes, the combos and
 * grid are bound and any saved settings are restored. After that, every change to a combo or to
 * the grid runs UpdateRawQuery, which rewrites the read-only statement text and then raises
 * ButtonChange through OnQueryChanged. GetQuerySetting turns the grid mappings and the where pair
 * into ListVariables and ParameterVariables.
 */
namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using jaltaRen.Ivr.Workflow.Activities.Controls.Interfaces;

    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.CustomControls;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Utils;
    using jaltaRen.Ivr.Workflow.Activities.Properties;
    using QuerySettings = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings;
    using VariableColumnMapping = global::Elderix.Routing.Workflow.Common.VariableColumnMapping;

    public partial class SimpleWrite : DBBaseUserControl, IQuerySettings
    {
        /// <summary>
        /// Column in the grid's data table that holds the mapped value: either a call variable ID
        /// or literal text typed for that column.
        /// </summary>
        private const string c_VariableID = "VariableID";
        /// <summary>
        /// Column of the per-table data table holding the schema column name; both the grid and
        /// cmbWhereFrom read rows by it.
        /// </summary>
        private const string c_ColumnName = "ColumnName";

        #region Private Fields

        // Create an instance of your loading control to use in your component
        private LoadingStatusPanel mLoadingStatusPanel;

        /// <summary>
        /// Set when the schema load fails; it makes IsQueryValid true for the rest of the control's
        /// life.
        /// </summary>
        private bool flag_SourceLoadFailure = false;

        #endregion

        #region Constructors

        /// <remarks>
        /// QuerySettings is included here for reference
        /// You could pass in database connection information instead, or anything else that might be required
        /// </remarks>
        public SimpleWrite(QuerySettings qs, CallVariableCollection variables)
        {
            // Must run first, because every statement below uses controls that the designer
            // creates.
            InitializeComponent();
            QuerySettings = qs;
            this.CallVariables = variables;
            // The blank variable goes at position 0 of CallVariables, so it becomes the first
            // choice in the where-variable combo and in the grid's dropdown.
            this.CallVariables.Insert(0, CallVariable.EmpyCallVariable);
            // GetWhereClause and GetColumnNameValue compare against this NotAssigned text to treat
            // a choice as no variable.
            this.CallVariables[0].DisplayName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NotAssigned;

            #region Fields Initiailizations

            //Create an instance of your loading control & reference it
            mLoadingStatusPanel = new LoadingStatusPanel();

            //Add and remove loader as required
            pnlSimple.Controls.Add(mLoadingStatusPanel);

            //This is optional
            mLoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
            // Filling pnlSimple and sitting in front hides the inputs until
            // workerLoadComboBoxes_RunWorkerCompleted removes the panel.
            mLoadingStatusPanel.Dock = DockStyle.Fill;
            mLoadingStatusPanel.BringToFront();
            mLoadingStatusPanel.BackColor = System.Drawing.Color.Transparent;
            // cmbWhereFrom is later bound to the same column table as the grid, so its items are
            // DataRowViews keyed by ColumnName.
            this.cmbWhereFrom.DisplayMember = c_ColumnName;
            this.cmbWhereFrom.ValueMember = c_ColumnName;
            this.cmbWhereVariable.DisplayMember = CallVariable.Properties.DisplayName.Name;
            // GetWhereClause and GetQuerySetting read SelectedItem or Text from this combo, not
            // SelectedValue.
            this.cmbWhereVariable.ValueMember = "ID";
            // This fires OnSelectedIndexChanged, but UpdateRawQuery returns at once because
            // cmbTableNames has no items yet; its finally block still calls OnQueryChanged.
            this.cmbOperator.SelectedIndex = 0;
            #endregion
        }

        #endregion

        /// <summary>
        /// Gets sql string to be executed
        /// </summary>
        /// <returns></returns>
        public string GetSqlString()
        {
            // Returns the displayed statement exactly as UpdateRawQuery or LoadSettings last wrote
            // it.
            Logger.Log(Level.Info, "SimpleWrite::GetSqlString SQL statement is {0}",txtSqlStatement.Text);
            return txtSqlStatement.Text;
        }

        /// <summary>
        /// Gets the query setting.
        /// </summary>
        /// <returns></returns>
        public QuerySettings GetQuerySetting()
        {
            // Works on a copy of the stored settings; when ClearFields is set, the copy is
            // returned without reading any controls.
            var qs = new QuerySettings(this.QuerySettings);
            if (ClearFields)
                return qs;
            // SelectedValue holds the table name string, because cmbTableNames uses Table_Name as
            // its ValueMember.
            qs.TableName = (string)cmbTableNames.SelectedValue;
            qs.SqlStatement = this.txtSqlStatement.Text;
            qs.ListVariables.Clear();
            // Pairs built without delimiters: the key is the bare column name, and the value is
            // "@Name" or literal text, wrapped in single quotes when the column needs them.
            var pairs = GetColumnNameValue().ToList();
            qs.ListVariables.Clear();
            qs.ParameterVariables.Clear();
            string variableName=string.Empty;
            // A chosen CallVariable becomes "@DisplayName"; text the user typed is used as it
            // stands.
            if (cmbWhereVariable.SelectedItem is CallVariable)
                variableName = "@" + (cmbWhereVariable.SelectedItem as CallVariable).DisplayName;
            else
                variableName = cmbWhereVariable.Text;
            // Requires a row to be selected in cmbWhereFrom, because the result of the as-cast is
            // indexed directly.
            var columnValue = (cmbWhereFrom.SelectedItem as DataRowView)[c_ColumnName];
            string columnName = string.Empty;
            if (columnValue != null)
                columnName = columnValue.ToString();
            // The where pair is added last, after all the grid pairs.
            pairs.Add(new KeyValuePair<string, string>(columnName, variableName));
            foreach (var pair in pairs)
            {
                // Two mappings are made per pair: parameter keeps the column name for
                // ListVariables, and parameter1 takes the value text as its ColumnName for
                // ParameterVariables.
                var parameter = new VariableColumnMapping();
                var parameter1 = new VariableColumnMapping();
                parameter.ColumnName = pair.Key;
                parameter1.ColumnName = pair.Value;
                // Removing "@" and single quotes lets "'@Caller'" match a variable whose
                // DisplayName is Caller. On a match, both mappings get its ID and parameter1's
                // name becomes "@Caller" without quotes. A literal such as "'5'" finds no variable
                // and keeps its text.
                var variable = CallVariables.Find(c => c.DisplayName == pair.Value.Replace("@", "").Replace("'", ""));
                if (variable != null)
                {
                    parameter.VariableRefId = variable.ID;
                    parameter1.VariableRefId = variable.ID;
                    parameter1.ColumnName = "@" + variable.DisplayName;
                }
                qs.ParameterVariables.Add(parameter1);
                qs.ListVariables.Add(parameter);
            }
            return qs;
        }

        /// <summary>
        /// Tests execute.
        /// </summary>
        /// <param name="control">The control.</param>
        public void TestExecute(Control control)
        {
            // Only the syntax of the displayed statement is checked against the provider; nothing
            // is executed.
            var status = QuerySettings.CheckSyntax(QuerySettings.DatabaseProvider, GetSqlString());
            if (status)
            {
                control.Text = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.SyntaxValid;
                control.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                control.Text = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.SyntaxInValid;
                control.ForeColor = System.Drawing.Color.Red;
            }
        }

        #region Control Methods

        /// <remarks>
        /// Load method required as part of BaseUserControl
        /// This is invoked when form is loaded and good place to call base.Load(sender, e)
        /// </remarks>
        private void SimpleWrite_Load(object sender, EventArgs e)
        {
            // UpdateRawQuery compares the selected value with these same resource strings to
            // decide which statement to build.
            List<string> writeTypes = new List<string> { jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Delete, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Insert, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Update };

            // Delete is not offered for the DynamicsCRM provider.
            if (QuerySettings.DatabaseProvider.DatabaseType == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.DynamicsCRM)
            {
                writeTypes.Remove(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Delete);
            }

            // Binding selects the first write type and triggers UpdateRawQuery, which returns
            // early because no tables are loaded yet.
            cmbWriteType.DataSource = writeTypes;
            // The schema is read off the UI thread; BackgroundWorker raises RunWorkerCompleted on
            // the thread that started it, where the controls may be touched.
            var worker = new BackgroundWorker();
            worker.RunWorkerCompleted += workerLoadComboBoxes_RunWorkerCompleted;
            worker.DoWork += workerLoadComboBoxes_DoWork;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Invokes during background operation
        /// </summary>
        private void workerLoadComboBoxes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Both tables are only read after the worker completes without cancellation.
                TableNames = QuerySettings.LoadTableNames();
                ColumnNames = QuerySettings.LoadColumnNames();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "SimpleVerfication:Error loading - workerLoadComboBoxes_DoWork " + ex);
                // Catching the exception and setting Cancel marks the result as Cancelled, which
                // sends RunWorkerCompleted into its failure branch.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Called after DoWork has finished
        /// </summary>
        private void workerLoadComboBoxes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!e.Cancelled)
                {
                    cmbTableNames.DisplayMember = "Table_Name";
                    cmbTableNames.ValueMember = "Table_Name";
                    // Binding a DataTable uses its DefaultView, so this sort makes the dropdown
                    // alphabetical. Assigning the DataSource then fires
                    // cmbTableNames_SelectedIndexChanged, which fills the grid and cmbWhereFrom
                    // for the first table.
                    TableNames.DefaultView.Sort = "Table_Name";
                    cmbTableNames.DataSource = TableNames;
                    // The bound list includes the NotAssigned entry that the constructor placed at
                    // index 0.
                    cmbWhereVariable.DataSource = CallVariables;

                    // GridSetUp must come before LoadSettings, which writes variable IDs into the
                    // grid rows built by the table change.
                    GridSetUp();
                    LoadSettings();

                }
                else
                {
                    // On failure the user is told, the control is disabled, and IsQueryValid stays
                    // true through the flag.
                    MessageBox.Show(Properties.Resource.ErrorLoadingData_Text, Properties.Resource.ErrorLoadingData_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    flag_SourceLoadFailure = true;
                    Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors during binding or restore are only logged; the finally block still
                // removes the loading panel.
                Logger.Log(Level.Fatal, "SimpleWrite:Error loading - workerLoadComboBoxes_RunWorkerCompleted " + ex);
            }
            finally
            {
                //Remove the loading status panel
                pnlSimple.Controls.Remove(mLoadingStatusPanel);
            }
        }

        /// <summary>
        /// Restores a saved query, but only when it names a table. The table is selected first so
        /// that its column rows exist before saved mappings are written into them.
        /// </summary>
        private void LoadSettings()
        {
            if (!string.IsNullOrEmpty(QuerySettings.TableName))
            {
                try
                {
                    cmbWriteType.SelectedItem = GetWriteType(QuerySettings.SqlStatement);
                    cmbTableNames.SelectedValue = QuerySettings.TableName;
                    txtSqlStatement.Text = QuerySettings.SqlStatement;

                    DataTable source = GridColumn.Grid.DataSource as DataTable;
                    List<string> list = new List<string>();
                    // Only the first mapping for each column is applied. Because GetQuerySetting
                    // appends the where pair to ListVariables, that column also receives a value
                    // here unless an earlier entry for it came first.
                    foreach (var item in QuerySettings.ListVariables)
                    {
                        if (!list.Contains(item.ColumnName))
                        {
                            list.Add(item.ColumnName);
                            // If no grid row has this column name, row is null and the assignment
                            // throws; the catch below then falls back to the first table.
                            var rows = source.AsEnumerable().Cast<DataRow>().Where(c => c[c_ColumnName].Equals(item.ColumnName));
                            var row = rows.FirstOrDefault();
                            row[c_VariableID] = item.VariableRefId;
                        }

                    }

                    GridColumn.Grid.DataSource = source;
                    SetWhereParametersColumn(QuerySettings.SqlStatement);
                }
                catch (Exception)
                {
                    cmbTableNames.SelectedIndex = 0;
                }
            }
        }

        private void SetWhereParametersColumn(string sqlStatement)
        {
            // Group 1 takes the shortest text before an operator, group 2 the operator, and group
            // 3 the rest. For "Delete from [T]  Where Id = @Caller" this gives "Id ", "=" and "
            // @Caller". The match is case-sensitive on "Where", as GetWhereClause writes it.
            var whereClause="Where (.+?)(<>|<=|=|<|>=|>)+(.*)";
            var reg = System.Text.RegularExpressions.Regex.Match(sqlStatement, whereClause);
            if (reg.Groups.Count > 1)
            {
                // Quotes and "@" are removed so that "'@Caller'" yields Caller for the DisplayName
                // lookup.
                var name = reg.Groups[3].Value.Trim().Replace("'", string.Empty).Replace("@", "");
                var variable = CallVariables.Find(c => c.DisplayName == name);
                if(variable!=null)
                    cmbWhereVariable.SelectedItem = variable;
                else
                {
                    // A name that matches no variable is restored as typed text in the editable
                    // combo.
                    cmbWhereVariable.SelectedItem = null;
                    cmbWhereVariable.Text = name;
                }
                cmbWhereFrom.Text = reg.Groups[1].Value.Trim().Replace("@", "");
                cmbOperator.Text = reg.Groups[2].Value;

                cmbOperator.SelectedItem = reg.Groups[2].Value;
            }
            
        }

        /// <summary>
        /// An ordinal, case-sensitive prefix test on the trimmed statement. Anything not starting
        /// with "Delete" or "Insert", including "delete" in lower case, maps to Update.
        /// </summary>
        private string GetWriteType(string sqlStatement)
        {
            if (sqlStatement.TrimStart().StartsWith("Delete", StringComparison.Ordinal))
                return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Delete;
            else if (sqlStatement.TrimStart().StartsWith("Insert", StringComparison.Ordinal))
                return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Insert;
            else
                return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Update;
        }

        /// <summary>
        /// Runs only once TableNames has rows. It keeps the ColumnNames rows of the selected table,
        /// sorted by Column_Name, builds a table from them, and adds an empty VariableID column.
        /// The same table object backs both the grid and cmbWhereFrom.
        /// </summary>
        private void cmbTableNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TableNames != null && TableNames.Rows.Count > 0)
            {
                var result = ColumnNames.AsEnumerable().Where(c => cmbTableNames.SelectedValue.Equals(c["Table_Name"])).OrderBy(c => c.Field<string>("Column_Name"));


                var dt = LoadColumns(result.ToList());
                dt.Columns.Add(new DataColumn(c_VariableID));
                GridColumn.Grid.DataSource = dt;

                cmbWhereFrom.DataSource = dt;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the OnSelectedIndexChanged
        /// </summary>
        private void UpdateRawQuery()
        {
            // Any error shows a message and is logged; the finally block calls OnQueryChanged on
            // every path, including the early return.
            try
            {
                // Nothing is built until the schema has loaded and the table combo is bound.
                if (cmbTableNames.Items.Count == 0)
                    return;

            StringBuilder sb = new StringBuilder();
            // Keys are bracketed here, for example "[Name]"; values are "@Var", "'@Var'" or
            // literal text.
            var dictionary = GetColumnNameValue("[", "]");

            if ((string)cmbWriteType.SelectedValue == jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Insert)
            {
                GridColumn.Enabled = true;
                // With Name mapped to '@Caller' and Age to @Age on table People, this gives
                // "Insert into [People] ([Name],[Age]) values('@Caller',@Age)". Insert needs no
                // where clause, so the where panel is hidden.
                sb.Append(string.Format("Insert into [{0}] ({1}) values({2})", cmbTableNames.SelectedValue,
                                        string.Join(",", dictionary.Keys.ToList().ToArray()),string.Format("{0}", string.Join(",", dictionary.Values.ToList().ToArray()))));
                pnlWhere.Visible = false;
            }
            else if ((string)cmbWriteType.SelectedValue == jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Update)
            {
                GridColumn.Enabled = true;
                sb.Append(string.Format("Update [{0}] set", cmbTableNames.SelectedValue));
                foreach (var key in dictionary.Keys)
                {
                    // Each pair adds " [Col] = value,"; the final comma is removed below only when
                    // at least one pair was added.
                    sb.Append(string.Format(" {0} = {1},", key, dictionary[key]));
                }
                if (dictionary.Keys.Count > 0)
                    sb.Remove(sb.Length - 1, 1);
                sb.Append(GetWhereClause());
                pnlWhere.Visible = true;
            }
            else if ((string)cmbWriteType.SelectedValue == jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Delete)
            {
                // Delete uses only the where clause, so column mappings are disabled.
                GridColumn.Enabled = false;
                sb.Append(string.Format("Delete from [{0}] ", cmbTableNames.SelectedValue));
                sb.Append(GetWhereClause());
                pnlWhere.Visible = true;
            }
            // If the write type matches none of the three strings, the text is cleared, which
            // makes IsQueryValid true.
            txtSqlStatement.Text = sb.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ErrorUpdateRawQuery_Text, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ErrorUpdateRawQuery_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Debug, "UpdateRawQuery " + ex);
            }
            finally
            {
                OnQueryChanged(this,new EventArgs());
            }
        }

        private string GetWhereClause()
        {
            var variableName=string.Empty;
            var variable = cmbWhereVariable.SelectedItem as CallVariable;
            if (variable != null && variable.DisplayName != jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NotAssigned)
                variableName = "@" + variable.DisplayName;
                  
            var result = cmbWhereVariable.SelectedItem is CallVariable ? variableName : "@" + cmbWhereVariable.Text;
            var columnName = (cmbWhereFrom.SelectedItem as DataRowView)[c_ColumnName];
            if (columnName != null && IsQuotesNeeded(columnName.ToString()))
                    result = string.Format("'{0}'", result);

            return string.Format(" Where {0} {1} {2}",
                    columnName, cmbOperator.SelectedItem,
                    result);
        }


        /// <summary>
        /// Returns false only when the schema data contains the provider's type column and the
        /// column's type, upper-cased, equals the provider's number type name. The lookup matches
        /// by column name within the selected table.
        /// </summary>
        private bool IsQuotesNeeded(string columnName)
        {
            if (ColumnNames.Columns.Contains(QuerySettings.DatabaseProvider.SchemaDataType))
            {
                DataRow result = ColumnNames.AsEnumerable().Where(c => columnName.Equals(c["Column_Name"]) && object.Equals(cmbTableNames.SelectedValue, c["Table_Name"])).OrderBy(c => c.Field<string>("Column_Name")).FirstOrDefault();
                // Only the row's type is upper-cased before the comparison, so
                // SchemaDataTypeNumber has to be upper case to match. A column with no schema row
                // gets quotes.
                if (result != null && result[QuerySettings.DatabaseProvider.SchemaDataType].ToString().ToUpper() == QuerySettings.DatabaseProvider.SchemaDataTypeNumber)
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Used by GetQuerySetting, which stores bare column names.
        /// </summary>
        private Dictionary<string, string> GetColumnNameValue()
        {
            return GetColumnNameValue("", "");
        }

        private Dictionary<string, string> GetColumnNameValue(string front,string end)
        {

            var dictionary = new Dictionary<string, string>();
            foreach (var record in GridColumn.Grid.Table.Records)
            {
                var variableId = (((record.GetData() as DataRowView)[c_VariableID] == System.DBNull.Value) ? (string.Empty) : (record.GetData() as DataRowView)[c_VariableID]);
                var sb=new StringBuilder();
                sb.Append((string)(record.GetData() as DataRowView)[c_ColumnName]);
                // Quoting is decided per column from the schema type, before the value is known.
                bool isQuatesRequired = IsQuotesNeeded(sb.ToString());

                //STR-21199: Handle GUID hacks this way because GUID is the variable ID regardless, so we only fit display names
                if (Helper.IsGuid(variableId.ToString()))
                     {
                    var variable = CallVariables.Find(c => c.ID == new Guid(variableId.ToString()));
                    if (variable != null && variable.DisplayName != jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NotAssigned)
                    {
                        var val = string.Format("@{0}", variable.DisplayName);
                        if (isQuatesRequired)
                            val = string.Format("'{0}'", val);

                        dictionary.Add(string.Format("{0}{1}{2}", front, sb.ToString(), end), val);
                    }
                }
                else if (!string.IsNullOrEmpty(variableId.ToString()))
                    {
                        if (isQuatesRequired)
                            variableId = string.Format("'{0}'", variableId.ToString());

                        dictionary.Add(string.Format("{0}{1}{2}",front, sb.ToString(), end),variableId.ToString());
                    }
                }
            return dictionary;
        }

        #endregion

        #region Query Settings

        #region IQuerySettings

        /// <remarks>
        /// This doesn't have the base class implementation required therefore we'll define our own ButtonChange event
        /// </remarks>
        public event EventHandler<EnableEventArgs> ButtonChange;

        /// <summary>
        /// Shared by the operator, where-variable, where-column and write-type combos, so any of
        /// them rebuilds the statement.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRawQuery();
        }
        #endregion
        #endregion

        #region Grid Methods

        /// <summary>
        /// Sets up two grid columns: a read-only ColumnName and an editable VariableID. VariableID
        /// is edited through a ComboBox cell bound to CallVariables by ID, and the Exclusive style
        /// limits it to list entries. EndUpdate sits in finally so that painting resumes even if
        /// setup throws.
        /// </summary>
        private void GridSetUp()
        {
            try
            {
                GridColumn.Grid.BeginUpdate();
                GridColumn.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.One;
                GridColumn.Grid.Table.TableDescriptor.Columns.Clear();
                GridColumn.setColumnDescriptor(c_ColumnName, c_ColumnName, Resource.ColumnName, "", 100);

                GridColumn.setColumnDescriptor(c_VariableID, c_VariableID, Resource.Value, "", 250);
                GridColumn.Grid.TableDescriptor.Columns[c_ColumnName].ReadOnly = true;
                GridColumn.Grid.TableDescriptor.Columns[c_VariableID].ReadOnly = false;
                GridColumn.Grid.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.DataSource = CallVariables;
                GridColumn.Grid.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.CellType = "ComboBox";
                this.GridColumn.Grid.Table.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.DisplayMember = CallVariable.Properties.DisplayName.Name;
                this.GridColumn.Grid.Table.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.ValueMember = "ID";
                this.GridColumn.Grid.Table.TableDescriptor.Columns[c_VariableID].Appearance.AnyRecordFieldCell.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive; // The grid allows, but i don't that users should enter custom input here
                // Edits in the grid's source list rebuild the statement, and the style hook
                // controls how the VariableID cells are displayed.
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
            if(e.TableCellIdentity != null && 
                e.TableCellIdentity.Column != null && 
                e.TableCellIdentity.Column.Name == c_VariableID)
            {
                var record = e.TableCellIdentity.DisplayElement.GetRecord();
                if (record != null && ((DataRowView) record.GetData())[c_VariableID] != DBNull.Value)
                {
                    var variableID = ((DataRowView) record.GetData())[c_VariableID];
                    Guid variableGuid;
                    if (Guid.TryParse(variableID.ToString(), out variableGuid))
                    {
                        var variable = CallVariable.GetByID(variableGuid);
                        if (variable != null)
                        {
                            e.Style.Text = "@" + variable.DisplayName;
                        }
                        else  // something wrong, but dont propegate wrongness, you already have the variable id if you need it
                            e.Style.Text = ((DataRowView) record.GetData())[c_VariableID].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Any change to the grid's underlying rows, such as choosing a variable, regenerates the
        /// statement.
        /// </summary>
        private void Grid_SourceListListChanged(object sender, Syncfusion.Grouping.TableListChangedEventArgs e)
        {
            UpdateRawQuery();
        }
        #endregion

        /// <summary>
        /// Marks the settings as built with this simple form.
        /// </summary>
        public override void SetQueryType()
        {
            QuerySettings.QueryFormType = QueryFormType.Simple;
        }

        /// <summary>
        /// When IsQueryValid is true, ButtonChange is raised with false; otherwise it is raised
        /// with true.
        /// </summary>
        private void OnQueryChanged(object sender, EventArgs e)
        {
            if (IsQueryValid)
                EventsHelper.Fire(ButtonChange, this, new EnableEventArgs(false));
            else
                EventsHelper.Fire(ButtonChange, this, new EnableEventArgs(true));
        }

        /// <summary>
        /// True when the schema failed to load or the statement text is empty.
        /// </summary>
        public bool IsQueryValid
        {
            get
            {
                return flag_SourceLoadFailure || string.IsNullOrEmpty(txtSqlStatement.Text);
            }
        }
    }
}
