/*
 * Collects values for the parameters of a configured text query or stored procedure, runs it, and
 * keeps the returned table for the caller. On load a BackgroundWorker discovers the parameters. A
 * stored procedure's parameters come from the database, while those in a text statement are found
 * by a regex and put into a three-column table, and the grid then shows them for editing. The
 * execute button either builds a value array for the procedure or writes the values straight into
 * the SQL text; the same worker then runs the query, puts the original text back and, on success,
 * closes the form with DialogResult.OK. Both steps share the worker handlers, which tell them
 * apart by the action passed in and returned as the result, and both rebuild
 * QuerySetting.ParameterVariables for text statements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Workflow.Telephony;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Data.SqlClient;
using QuerySettings = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings;
using VariableColumnMapping = global::Elderix.Routing.Workflow.Common.VariableColumnMapping;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    public partial class ParameterExecute : Syncfusion.Windows.Forms.Office2007Form
    {
        #region RegEx Expressions

        #endregion

        #region Variables

        private const string ReturnColumnVariable = "ReturnColumnVariable";

        /// <summary>
        /// Name of the boolean column that marks a parameter for dial-pad comparison; the execute,
        /// substitution and cell-style code all read this column, so a discovered stored-procedure
        /// table must carry it too.
        /// </summary>
        private const string UseDialPadCompareColumn = "Use Dialpad Compare";
        private const string c_Select = "Select";
        private const string c_From = "From";



        //Loading Panel
        private jaltaRen.CustomControls.LoadingStatusPanel mLoadingStatusPanel;

        /// <summary>
        /// Query being edited; for a text statement its SqlStatement is swapped for the
        /// value-filled text during one execution and restored afterwards.
        /// </summary>
        public global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings QuerySetting { get; set; }

        /// <summary>
        /// Parameter rows shown in the grid: filled during discovery, edited by the user through
        /// the grid, then read by the execute button.
        /// </summary>
        public DataTable m_dtParameters;

        /// <summary>
        /// Rows returned by the Query step; it stays null until an execution succeeds.
        /// </summary>
        public DataTable m_dtResult; 
        #endregion

        public DataTable ResultsFromQuery{ get{return m_dtResult;}}

        /// <summary>
        /// Returns each regex match in the current statement in order, so a parameter used twice
        /// appears twice.
        /// </summary>
        public List<string> GetParametersFromQuery()
        {
            Regex re = TelephonyActivityHelper.GetSQLParameterRegEx();
            MatchCollection matches = re.Matches(QuerySetting.SqlStatement);
            List<string> parameters = new List<string>();
            foreach (Match match in matches)
            {
                parameters.Add(match.Value);
            }
            return parameters;
        }
        #region Constructor

        public ParameterExecute(QuerySettings qs, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection variables)
        {
            InitializeComponent();

            QuerySetting = qs;
            
            // The loading panel fills pnlSimple and sits in front of the parameter group box until
            // the first worker run completes, when RunWorkerCompleted removes it.
            mLoadingStatusPanel = new jaltaRen.CustomControls.LoadingStatusPanel();
            pnlSimple.Controls.Add(mLoadingStatusPanel);
            mLoadingStatusPanel.ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            mLoadingStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mLoadingStatusPanel.BringToFront(); 
            mLoadingStatusPanel.BackColor = Color.Transparent;
            Text = string.Format("Execute Query {0}", QuerySetting.SqlStatement);

        }
        #endregion

        #region Events

        /// <summary>
        /// Discovery runs off the UI thread; the second array element is null because discovery
        /// needs no values.
        /// </summary>
        private void ParameterExecute_Load(object sender, EventArgs e)
        {
            BackgroundWorker workerLoadComponents = new BackgroundWorker();
            workerLoadComponents.RunWorkerCompleted += workerLoadComboBoxes_RunWorkerCompleted;
            workerLoadComponents.DoWork += workerLoadComboBoxes_DoWork;
            workerLoadComponents.RunWorkerAsync(new object[] { DatabaseDataCommand.DBActionType.Discover, null });
        }

        
        private void btnExecute_Click(object sender, EventArgs e)
        {
            
            List<object> parameters = new List<object>();
            // Mappings are rebuilt from the grid rows on every execution, so entries from an
            // earlier run do not pile up.
            QuerySetting.ParameterVariables.Clear();
            if (QuerySetting.DBCommandType==System.Data.CommandType.StoredProcedure)
            {
                foreach (DataRow row in m_dtParameters.Rows)
                {
                    // An empty cell counts as false. With PassNullValue checked, DBNull is sent
                    // even if a value was typed; otherwise a dial-pad row sends the pattern string
                    // made from its value.
                    bool usedial = (row[UseDialPadCompareColumn] != DBNull.Value) && Convert.ToBoolean(row[UseDialPadCompareColumn]);
                    if (Convert.ToBoolean(row["PassNullValue"]))
                        parameters.Add(DBNull.Value);
                    else if (usedial)
                         parameters.Add(TelephonyActivityHelper.GetSQLDialPadLikeString(row["Value"].ToString()));
                    else
                        parameters.Add(row["Value"]);
                    QuerySetting.ParameterVariables.Add(new VariableColumnMapping { ColumnName = row["Parameter"].ToString(), UseDialPadCompare = usedial });
                }
            }
            else
            {
                // The original text is kept so DoWork can restore it after the query runs with
                // values inlined; the value array stays empty in this branch because the values
                // are already in the text.
                m_sqlStatement = QuerySetting.SqlStatement;
                QuerySetting.SqlStatement = ReplaceSQLVariablesParametersWithValues();
            }
            QuerySetting.ParameterVariables.ResetBindings();
            BackgroundWorker workerLoadComponents = new BackgroundWorker();
            workerLoadComponents.RunWorkerCompleted += workerLoadComboBoxes_RunWorkerCompleted;
            workerLoadComponents.DoWork += workerLoadComboBoxes_DoWork;
            workerLoadComponents.RunWorkerAsync(new object[] { DatabaseDataCommand.DBActionType.Query,parameters.ToArray()});
        }

        #endregion 

        #region Helpers

        private void workerLoadComboBoxes_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // param[0] holds the action and, for Query, param[1] holds the value array built
                // by the execute button.
                var param = e.Argument as object[];

                if ((DatabaseDataCommand.DBActionType)param[0] == DatabaseDataCommand.DBActionType.Discover)
                {
                    if (QuerySetting.DBCommandType == System.Data.CommandType.StoredProcedure)
                    {
                        Logger.Log(Level.Debug, "Executing the following StoreProc: {0}",QuerySetting.SqlStatement);
                        m_dtParameters = QuerySetting.ExecuteQuery(DatabaseDataCommand.DBActionType.Discover, null);
                    }
                    else
                    {
                        CreateSQLParameters();
                    }
                    e.Result = DatabaseDataCommand.DBActionType.Discover;
                }
                else
                {
                    Logger.Log(Level.Debug, "Executing the following Query Statement: {0}", QuerySetting.SqlStatement);

                    m_dtResult = QuerySetting.ExecuteQuery(DatabaseDataCommand.DBActionType.Query, (e.Argument as object[])[1] as object[]);
                    // Restores the statement saved by btnExecute_Click, so the stored setting
                    // keeps its placeholders instead of the inlined values.
                    if (QuerySetting.DBCommandType == System.Data.CommandType.Text)
                        QuerySetting.SqlStatement = m_sqlStatement;
                    e.Result = DatabaseDataCommand.DBActionType.Query;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Critical, "SimpleVerfication:Error loading - workerLoadComboBoxes_DoWork " + exc);
                // Setting Cancel makes RunWorkerCompleted see Cancelled, so it skips reading
                // Result, which would otherwise throw, and leaves the grid untouched.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Original SQL text, held between btnExecute_Click and the Query step of DoWork.
        /// </summary>
        private string m_sqlStatement=string.Empty;

        private string ReplaceSQLVariablesParametersWithValues()
        {
            Regex re = TelephonyActivityHelper.GetSQLParameterRegEx();
            string sql = QuerySetting.SqlStatement;
            List<string> pickedParamter = new List<string>();
            DataRow prow;
            string param,newvalue;
            bool useDialPad;
            MatchCollection matches = null;
            
            // First pass, for dial-pad rows only: a comparison of the form column = parameter,
            // with or without single quotes around the parameter, is rewritten into a pattern
            // comparison on that column. For example, with @name, "LastName = '@name'" captures
            // LastName, and the whole match becomes LastName LIKE plus the quoted helper pattern
            // when the provider supports LIKE, or the helper's alternative expression otherwise.
            foreach (DataRow row in m_dtParameters.Rows)
            {
                param = row["Parameter"].ToString();
                if (string.IsNullOrEmpty(param)) continue;
                useDialPad = false;
                if (row[UseDialPadCompareColumn]!=DBNull.Value)
                    useDialPad = Convert.ToBoolean(row[UseDialPadCompareColumn]);
                if (useDialPad)
                {
                    pickedParamter.Add(param);
                    string matchPattern = "([^\\s]+)\\s*=\\s*'?" + param + "'?";
                    // Regex.Match finds only the first such comparison in the text; if nothing
                    // matches, the captures are empty and nothing is rewritten.
                    Match matchParam = Regex.Match(sql, matchPattern);
                    if (matchParam.Groups.Count > 1)
                    {
                        string groupName; 
                        foreach (Capture c in matchParam.Groups[1].Captures)
                        {
                            if (this.QuerySetting.DatabaseProvider.SupportsLikeSyntax())
                            {
                                groupName = c.Value + " LIKE '" + TelephonyActivityHelper.GetSQLDialPadLikeString(TelephonyActivityHelper.StringToNumber(row["Value"].ToString())) + "'";
                            }
                            else
                            {
                                groupName = TelephonyActivityHelper.GetLDAPSQLDialPadLikeString(c.Value, TelephonyActivityHelper.StringToNumber(row["Value"].ToString()));
                            }
                      
 
                            //Let's also replace the match in the text         
                            sql = sql.Replace(matchParam.Groups[0].Value, groupName);
                            pickedParamter.Add(param);
                        } 
                    }

                }
                // Every named row, dial-pad or not, is recorded, so after this loop
                // ParameterVariables has one entry per named grid row.
                QuerySetting.ParameterVariables.Add(new VariableColumnMapping { ColumnName = param, UseDialPadCompare = useDialPad});
            }
            // Second pass: matches come from the unchanged QuerySetting.SqlStatement while
            // replacements go into the local copy, so parameters already rewritten by the first
            // pass find no text left to replace. Each replace changes every occurrence of a name,
            // so a repeated match finds nothing the second time.
            matches = re.Matches(QuerySetting.SqlStatement);
            foreach (Match m in matches)
            {
                // Looks up the grid row for this name; a name with no row is left in the text as
                // it is.
                prow = jaltaRen.Framework.Common.Data.DataSetUtil.SelectSingle(m_dtParameters,"Parameter",m.Value);
                if (prow != null)
                {
                    // The replacement is supplied through a lambda, so a $ in the value is
                    // inserted literally rather than read as a substitution reference.
                    newvalue = prow["Value"].ToString();
                    if (prow[UseDialPadCompareColumn] != DBNull.Value && Convert.ToBoolean(prow[UseDialPadCompareColumn]))
                        newvalue = "'" + TelephonyActivityHelper.GetSQLDialPadLikeString(newvalue) + "'";
                    // A parameter is replaced only where no further name character follows, so a
                    // name that is a prefix of another leaves the longer one alone. Values go in
                    // unquoted, so text values need their quotes typed in the statement or the
                    // value cell.
                    sql = Regex.Replace(sql, Regex.Escape(m.Value) + @"(?!\w)", x => newvalue);
                }

            }


           
            
            return sql;
        }

        /// <summary>
        /// Builds the parameter table for a text statement with one row per regex match, so a
        /// parameter used twice gets two rows, while the dictionary keeps one mapping per distinct
        /// name. Each row's dial-pad flag is carried over from the previous ParameterVariables, so
        /// a saved setting reopens with the same checkboxes; the Value column starts empty.
        /// </summary>
        private void CreateSQLParameters()
        {
            m_dtParameters = new DataTable();
            m_dtParameters.Columns.Add(new DataColumn("Parameter"));
            m_dtParameters.Columns.Add(new DataColumn("Value"));
            m_dtParameters.Columns.Add(new DataColumn(UseDialPadCompareColumn, typeof(bool)));
            Regex re = TelephonyActivityHelper.GetSQLParameterRegEx();
            MatchCollection matches = re.Matches(QuerySetting.SqlStatement);
            Dictionary<string, bool> parameters = new Dictionary<string, bool>();
            foreach (Match match in matches)
            {
                DataRow dr = m_dtParameters.NewRow();
                dr["Parameter"] = match.Value;
                var usDialPad = QuerySetting.ParameterVariables.Any(vcm => vcm.ColumnName == match.Value && vcm.UseDialPadCompare);
                dr[UseDialPadCompareColumn] = usDialPad;
                parameters[match.Value] = usDialPad;
                m_dtParameters.Rows.Add(dr);
            }
            // Clearing waits until the rows are built, because the flag lookup in the loop reads
            // the old mappings.
            QuerySetting.ParameterVariables.Clear();
            foreach (var keyValuePair in parameters)
            {
                QuerySetting.ParameterVariables.Add(new VariableColumnMapping
                {
                    ColumnName = keyValuePair.Key,
                    UseDialPadCompare = keyValuePair.Value
                });
            }
            QuerySetting.ParameterVariables.ResetBindings();
        }

        /// <summary>
        /// Runs after both discovery and execution, on the thread that started the worker. A Query
        /// result closes the form with OK so the caller can read ResultsFromQuery; the loading
        /// panel is removed in finally, so it disappears even when grid setup throws.
        /// </summary>
        private void workerLoadComboBoxes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!e.Cancelled)
                {
                    QuerySetting.ListVariables.Clear();
                    if ((DatabaseDataCommand.DBActionType)e.Result == DatabaseDataCommand.DBActionType.Query)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    LoadParameterGrid();
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Critical, "SimpleWrite:Error loading - workerLoadComboBoxes_RunWorkerCompleted " + exc);
            }
            finally
            {
                pnlSimple.Controls.Remove(mLoadingStatusPanel);
             }
        }
        /// <summary>
        /// Binds m_dtParameters to the grid; a table with no columns means discovery gave nothing
        /// usable, so an error is shown and the form closes.
        /// </summary>
        private void LoadParameterGrid()
        {

            if (m_dtParameters.Columns.Count == 0)
            { 
                ErrorLoadingGrids(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Error_DBExecuteParameter);
                return;
            }
            gridParameters.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridParameters.Grid.TableDescriptor.AllowEdit = true;
            gridParameters.Grid.TableOptions.AllowDropDownCell = true;
            gridParameters.Grid.AllowDrop = false;
            gridParameters.Grid.AutoPopulateRelations = false;
            gridParameters.AllowDragAndDropFromAnyCell = false;
            gridParameters.ColumnAutoSize = true;

            for (int i = 1; i < gridParameters.Grid.TableModel.RowCount; i++)
            {
                gridParameters.Grid.TableModel.RowHeights[i] = 22;
            }
            gridParameters.ClientSideFilteringEnabled = true;

            gridParameters.Grid.DataSource = m_dtParameters;
            gridParameters.Grid.TableDescriptor.Columns["Parameter"].Width = 180;
            gridParameters.Grid.TableDescriptor.Columns["Parameter"].HeaderText = Properties.Resource.Parameter_Text;
            gridParameters.Grid.TableDescriptor.Columns["Value"].Width = 180;
            gridParameters.Grid.TableDescriptor.Columns["Value"].HeaderText = Properties.Resource.Value_Text;
            // Removing the handler first keeps it from being attached twice when the grid is
            // loaded again after an execution.
            gridParameters.Grid.QueryCellStyleInfo -= gridGroupingControl1_QueryCellStyleInfo;
            // A stored-procedure table carries DataType, OutputParameter and PassNullValue columns
            // from discovery; of these only PassNullValue is made editable, and the dial-pad
            // checkbox rule is attached.
            if (QuerySetting.DBCommandType != System.Data.CommandType.Text)
            {
                gridParameters.Grid.TableDescriptor.Columns["DataType"].Width = 120;
                gridParameters.Grid.TableDescriptor.Columns["DataType"].HeaderText = Properties.Resource.DataType_Text;
                gridParameters.Grid.TableDescriptor.Columns["OutputParameter"].Width = 170;
                gridParameters.Grid.TableDescriptor.Columns["OutputParameter"].HeaderText = Properties.Resource.OutputParameter_Text;
                gridParameters.Grid.TableDescriptor.Columns["PassNullValue"].Width = 100;
                gridParameters.Grid.TableDescriptor.Columns["PassNullValue"].HeaderText = Properties.Resource.PassNullValue;

                gridParameters.Grid.TableDescriptor.Columns["DataType"].ReadOnly = true;
                gridParameters.Grid.TableDescriptor.Columns["OutputParameter"].ReadOnly = true;
                gridParameters.Grid.TableDescriptor.Columns["PassNullValue"].ReadOnly = false;
                gridParameters.Grid.QueryCellStyleInfo += gridGroupingControl1_QueryCellStyleInfo;
            }
            else
            {
                // A text statement's table has just the three columns built by
                // CreateSQLParameters, listed here explicitly.
                gridParameters.Grid.TableDescriptor.VisibleColumns.Clear();
                gridParameters.Grid.TableDescriptor.VisibleColumns.Add("Parameter");
                gridParameters.Grid.TableDescriptor.VisibleColumns.Add("Value");
                gridParameters.Grid.TableDescriptor.VisibleColumns.Add(UseDialPadCompareColumn);
            }

            gridParameters.Grid.TableDescriptor.Columns["Value"].ReadOnly = false;

            gridParameters.Grid.TableDescriptor.Columns["Parameter"].ReadOnly = true;
        }


        /// <summary>
        /// Disables the dial-pad checkbox for parameters whose lowercased DataType contains none of
        /// string, char, text, variant or xms. For example, "Int32" disables it, while "NVarChar"
        /// keeps it enabled because it contains "char". It is attached only for stored procedures,
        /// whose rows carry DataType.
        /// </summary>
        void gridGroupingControl1_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (e.Style.CellType == "CheckBox" && e.TableCellIdentity.Column==gridParameters.Grid.TableDescriptor.Columns[UseDialPadCompareColumn])
            {
				// The display element at the cell's row is cast to a record row; any other element
				// yields null and the cell keeps its style.
				Syncfusion.Windows.Forms.Grid.Grouping.GridRecordRow record = gridParameters.Grid.Table.DisplayElements[e.TableCellIdentity.RowIndex] as GridRecordRow;
				if (record != null)
                {
                    DataRowView drv = record.GetData() as DataRowView;
                    if (drv != null)
                    {
                        string strType = drv["DataType"].ToString().ToLower();
                        if (!strType.Contains("string") && !strType.Contains("char") && !strType.Contains("text")
                            && !strType.Contains("variant") && !strType.Contains("xms"))
                        {
                            e.Style.Enabled = false;
                            
                        }
                    }
                }
            }
        } 

        /// <summary>
        /// Reports a loading failure in a modal error box and then closes the form.
        /// </summary>
        private void ErrorLoadingGrids(string text)
        {
            MessageBox.Show(text, Properties.Resource.ErrorLoadingData_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }

        private void ParameterExecute_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }
        #endregion
    }
}
