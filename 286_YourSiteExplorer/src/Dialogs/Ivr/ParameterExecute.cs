/*
 * Lets the user enter values for the parameters of a stored query, runs it on a background thread,
 * and closes with OK once the result table is filled. The constructor takes the query settings and
 * a parameter table whose rows (Parameter, Value, PassNullValue, the dial-pad flag and, for
 * procedures, DataType and OutputParameter) are bound to the grid on Load. Execute builds either
 * an ordered argument list for a stored procedure or a SQL text with the values written in. The
 * worker then runs the query, restores the text, and hands control back to the completed handler
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common;
using Syncfusion.Grouping;
using jaltaRen.CustomControls;
using System.ComponentModel;
using jaltaRen.Data;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Framework.Common.Data;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public partial class ParameterExecute : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Marquee panel laid over the group box until the grid is loaded or a run finishes.
        /// </summary>
        private LoadingStatusPanel mLoadingStatusPanel = null;

        /// <summary>
        /// Grid data source and the only place parameter values are read from when executing; each
        /// row is keyed by its "Parameter" text.
        /// </summary>
        public DataTable m_dtParameters;
        /// <summary>
        /// Written on the worker thread by the query run and read by callers through
        /// ResultsFromQuery after the dialog closes with OK.
        /// </summary>
        public DataTable m_dtResult;
        private const string ReturnColumnVariable = "ReturnColumnVariable";
        /// <summary>
        /// Name of the boolean column in the parameter table; DBNull there counts as false
        /// everywhere it is read.
        /// </summary>
        private const string UseDialPadCompareColumn = "Use Dialpad Compare";
        private const string c_Select = "Select";
        private const string c_From = "From";

        public QuerySettings QuerySetting { get; set; }
        public DataTable ResultsFromQuery
        {
            get
            {
                return m_dtResult;
            }
        }
        public List<string> GetParametersFromQuery()
        {
            Regex reg = ActivityHelper.GetSQLParameterRegEx();

			MatchCollection matches = reg.Matches(QuerySetting.SqlStatement);
			List<string> names = new List<string>();
			foreach (Match m in matches)
			{
				names.Add(m.Value);
			}

            return names;
        }

        public ParameterExecute(QuerySettings qs, CallVariableCollection variables, DataTable parametersDiscovered)
        {
            InitializeComponent();
            m_dtParameters = parametersDiscovered;  
            QuerySetting = qs;

            // Docked on top so it covers the group box; Load and the worker's completion remove it
            // again.
            mLoadingStatusPanel = new LoadingStatusPanel();
            this.pnlSimple.Controls.Add(mLoadingStatusPanel);
            mLoadingStatusPanel.ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            mLoadingStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mLoadingStatusPanel.BringToFront();
            mLoadingStatusPanel.BackColor = System.Drawing.Color.Transparent;

            this.Text = string.Format("Execute Query {0}", QuerySetting.SqlStatement);
        }

        /// <summary>
        /// Holds the SQL text with placeholders while the value-substituted text sits in
        /// QuerySetting, so the worker can put it back.
        /// </summary>
        private string m_sqlStatement = string.Empty;
        /// <summary>
        /// Guards against a second click starting another worker before the first has completed;
        /// cleared in the completion handler's finally.
        /// </summary>
        private bool m_isExecuting = false;
        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (m_isExecuting)
                return;
            m_isExecuting = true;
            List<object> sqlParameters = new List<object>();

			// Procedure arguments are passed positionally, so the list follows the row order of
			// the parameter table.
			if ( QuerySetting.DBCommandType == System.Data.CommandType.StoredProcedure )
			{
				foreach ( DataRow paramRow in m_dtParameters.Rows )
				{
                    bool useDialPadCompare = paramRow[UseDialPadCompareColumn] != DBNull.Value && Convert.ToBoolean(paramRow[UseDialPadCompareColumn]);

					// PassNullValue takes precedence, so a row with both flags set sends DBNull
					// rather than a dial-pad pattern.
					if ( Convert.ToBoolean( paramRow[ "PassNullValue" ] ) )
					{
						sqlParameters.Add( DBNull.Value );
                    }
                    else if (useDialPadCompare)
                    {
                        sqlParameters.Add(ActivityHelper.GetSQLDialPadLikeString(paramRow["Value"].ToString()));
                    }
                    else
					{
						sqlParameters.Add( paramRow[ "Value" ] );
					}
                    // Adds a mapping for any parameter not yet recorded, keeping its dial-pad
                    // flag; an existing mapping is left as it is.
                    if (QuerySetting.ParameterVariables.FirstOrDefault(f => f.ColumnName == paramRow["Parameter"].ToString()) == null)
                        QuerySetting.ParameterVariables.Add(new VariableColumnMapping() { ColumnName = paramRow["Parameter"].ToString(), UseDialPadCompare = useDialPadCompare });
                }
			
				// Drops mappings whose parameter no longer has a row; the index only advances when
				// nothing is removed because RemoveAt shifts later items down.
				for ( int i = 0; i < QuerySetting.ParameterVariables.Count; )
				{
					VariableColumnMapping colmap = QuerySetting.ParameterVariables[ i ];
					if ( m_dtParameters.SelectByColumn( "Parameter", colmap.ColumnName ).Count() == 0 )
					{
						QuerySetting.ParameterVariables.RemoveAt( i );
					}
					else
					{
						i++;
					}
				}
			}
			else
			{
				// Text queries get their values inlined, so the placeholder form is saved here and
				// the argument list stays empty.
				m_sqlStatement = QuerySetting.SqlStatement;
				QuerySetting.SqlStatement = ReplaceSQLVariablesParametersWithValues();
			}

            QuerySetting.ParameterVariables.ResetBindings();

            BackgroundWorker worker = new BackgroundWorker();
            worker.RunWorkerCompleted += workerLoadComboBoxes_RunWorkerCompleted;
            worker.DoWork += workerLoadComboBoxes_DoWork;

            // The action type in slot 0 lets the worker and completion handler check what was run;
            // slot 1 carries the procedure arguments.
            worker.RunWorkerAsync(
                new object[] 
						{ 
							DatabaseDataCommand.DBActionType.Query, 
							sqlParameters.ToArray()
						});
        }

        /// <summary>
        /// Runs on a pool thread, so it touches only QuerySetting and fields, never controls.
        /// </summary>
        private void workerLoadComboBoxes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                object[] parms = e.Argument as object[];

                if ((DatabaseDataCommand.DBActionType)parms[0] == DatabaseDataCommand.DBActionType.Query)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Executing the following Query Statement: {0}", this.QuerySetting.SqlStatement);
                    m_dtResult = QuerySetting.ExecuteQuery(DatabaseDataCommand.DBActionType.Query, (e.Argument as object[])[1] as object[]);
                    // Puts the placeholder SQL back so the saved settings do not keep the literal
                    // values.
                    if (QuerySetting.DBCommandType == System.Data.CommandType.Text)
                        QuerySetting.SqlStatement = m_sqlStatement;
                    e.Result = DatabaseDataCommand.DBActionType.Query;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                    $"SimpleVerfication:Error loading - workerLoadComboBoxes_DoWork {ex}", new object[0]);
                if (QuerySetting.DBCommandType == System.Data.CommandType.Text)
                    QuerySetting.SqlStatement = m_sqlStatement;
                // Setting Cancel makes the completion handler see Cancelled and skip reading
                // Result, leaving the dialog open.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Two passes over the SQL: first every "column = parameter" comparison flagged for
        /// dial-pad is rewritten as a pattern match, then each remaining placeholder is swapped for
        /// its raw value.
        /// </summary>
        private string ReplaceSQLVariablesParametersWithValues()
        {
            Regex reg = ActivityHelper.GetSQLParameterRegEx();

			string queryToReturn = QuerySetting.SqlStatement;

            // replace LIKE parameters
            foreach ( DataRow paramRow in m_dtParameters.Rows )
            {
                //use the Parameter to Regex in the sqlStatement
                string paramValue = paramRow[ "Parameter" ].ToString();
				if ( !string.IsNullOrEmpty( paramValue ) )
				{
                    bool useDialPadCompare = paramRow[UseDialPadCompareColumn] != DBNull.Value && Convert.ToBoolean(paramRow[UseDialPadCompareColumn]);

                    if (useDialPadCompare)
	    				{
		    					// Group 1 captures the column text before the equals sign; quotes
		    					// around the parameter are optional, so both "Phone = @p" and
		    					// "Phone = '@p'" are matched.
		    					string regEx = @"([^\s]+)\s*=\s*'?" + paramValue + "'?";
			    				Match preserveMatch = Regex.Match(queryToReturn, regEx );
						    	if ( preserveMatch.Groups.Count > 1 )
						    	{
									foreach ( Capture capture in preserveMatch.Groups[ 1 ].Captures )
									{
										string replacementString;

										// Providers without LIKE get their own clause built from
										// the column and the numeric form of the value.
										if (QuerySetting.DatabaseProvider.SupportsLikeSyntax())
										{
											replacementString = capture.Value + " LIKE '" + ActivityHelper.GetSQLDialPadLikeString(ActivityHelper.StringToNumber(paramRow["Value"].ToString())) + "'";
										}
										else
										{
											replacementString = ActivityHelper.GetLDAPSQLDialPadLikeString(capture.Value, ActivityHelper.StringToNumber(paramRow["Value"].ToString()));
										}

										// The whole comparison is replaced, so that occurrence no
										// longer holds the parameter name and the second pass does
										// not turn it into a plain value.
										queryToReturn = queryToReturn.Replace(preserveMatch.Groups[ 0 ].Value, replacementString);
									}
                            }
                    }
					}
            }            

            //Next replace the other parameters
            MatchCollection matches = reg.Matches(QuerySetting.SqlStatement);

            // Matches come from the unmodified SQL, while replacements are applied to the text
            // already changed by the first pass.
            foreach (Match match in matches)
            {
                // Placeholders with no row in the parameter table are left in the text unchanged.
                DataRow paramRow = m_dtParameters.SelectSingle("Parameter", match.Value);
                if (paramRow != null)
                {
                    var paramValue = paramRow["Value"].ToString();

                    bool useDialPadCompare = paramRow[UseDialPadCompareColumn] != DBNull.Value && Convert.ToBoolean(paramRow[UseDialPadCompareColumn]);
                    // A flagged value used outside an equals comparison is still turned into a
                    // quoted dial-pad pattern.
                    if (useDialPadCompare)
                    {
                        paramValue = "'" + ActivityHelper.GetSQLDialPadLikeString(paramValue) + "'";
                    }

                    // The lookahead stops "@id" from also hitting "@id2"; the evaluator inserts
                    // the value literally so a "$" in it is not read as a substitution token.
                    queryToReturn = Regex.Replace(queryToReturn, Regex.Escape(match.Value) + @"(?!\w)", m => paramValue);
                }
            }
            return queryToReturn;
        }

        private void workerLoadComboBoxes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A failed run leaves the dialog open with its grid, so the user can change values
                // and try again.
                if (!e.Cancelled)
                {
                    if ((DatabaseDataCommand.DBActionType)e.Result == DatabaseDataCommand.DBActionType.Query)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    LoadParameterGrid();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                    $"SimpleWrite:Error loading - workerLoadComboBoxes_RunWorkerCompleted {ex}", new object[0]);
            }
            finally
            {
                // Always runs so the Execute button works again even if closing or reloading
                // threw.
                m_isExecuting = false;
                this.pnlSimple.Controls.Remove(mLoadingStatusPanel);
            }

        }

        /// <summary>
        /// The loading panel is removed even if loading the grid throws.
        /// </summary>
        private void ParameterExecute_Load(object sender, EventArgs e)
        {
            try
            {
                LoadParameterGrid();
                this.Focus();
            }
            finally
            {
                this.pnlSimple.Controls.Remove(mLoadingStatusPanel);
            }
        }

        /// <summary>
        /// Needs "Parameter" and "Value" columns, plus DataType, OutputParameter and PassNullValue
        /// for non-text commands; a table with no columns shows an error and closes the dialog
        /// instead.
        /// </summary>
        private void LoadParameterGrid()
        {
            if (m_dtParameters.Columns.Count == 0)
            {
                ErrorLoadingGrids(global::YourSiteExplorer.Properties.Resources.Error_DBExecuteParameter);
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
                gridParameters.Grid.TableModel.RowHeights[i] = 22;

            gridParameters.ClientSideFilteringEnabled = true;

            gridParameters.Grid.DataSource = m_dtParameters;
            gridParameters.Grid.TableDescriptor.Columns["Parameter"].Width = 180;
            gridParameters.Grid.TableDescriptor.Columns["Parameter"].HeaderText = global::YourSiteExplorer.Properties.Resources.Parameter_Text;
            gridParameters.Grid.TableDescriptor.Columns["Value"].Width = 180;
            gridParameters.Grid.TableDescriptor.Columns["Value"].HeaderText = global::YourSiteExplorer.Properties.Resources.Value_Text;
            
            // Unsubscribing first keeps repeated calls from attaching the style handler twice.
            this.gridParameters.Grid.QueryCellStyleInfo -= new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(this.gridGroupingControl1_QueryCellStyleInfo);
            if (QuerySetting.DBCommandType != System.Data.CommandType.Text)
            {
                gridParameters.Grid.TableDescriptor.Columns["DataType"].Width = 120;
                gridParameters.Grid.TableDescriptor.Columns["DataType"].HeaderText = global::YourSiteExplorer.Properties.Resources.DataType_Text;
                gridParameters.Grid.TableDescriptor.Columns["OutputParameter"].Width = 170;
                gridParameters.Grid.TableDescriptor.Columns["OutputParameter"].HeaderText = global::YourSiteExplorer.Properties.Resources.OutputParameter_Text;
                gridParameters.Grid.TableDescriptor.Columns["PassNullValue"].Width = 100;
                gridParameters.Grid.TableDescriptor.Columns["PassNullValue"].HeaderText = global::YourSiteExplorer.Properties.Resources.PassNullValue;

                gridParameters.Grid.TableDescriptor.Columns["DataType"].ReadOnly = true;
                gridParameters.Grid.TableDescriptor.Columns["OutputParameter"].ReadOnly = true;
                gridParameters.Grid.TableDescriptor.Columns["PassNullValue"].ReadOnly = false;
                this.gridParameters.Grid.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(this.gridGroupingControl1_QueryCellStyleInfo);
            }
            else
            {
                // Text queries show only name, value and the dial-pad flag.
                gridParameters.Grid.TableDescriptor.VisibleColumns.Clear();
                gridParameters.Grid.TableDescriptor.VisibleColumns.Add("Parameter");
                gridParameters.Grid.TableDescriptor.VisibleColumns.Add("Value");
                gridParameters.Grid.TableDescriptor.VisibleColumns.Add(UseDialPadCompareColumn);
            }
            // Only the value and, for procedures, the null flag can be edited; names stay fixed.
            gridParameters.Grid.TableDescriptor.Columns["Value"].ReadOnly = false;
            gridParameters.Grid.TableDescriptor.Columns["Parameter"].ReadOnly = true;
        }

        /// <summary>
        /// Disables the dial-pad checkbox on rows whose type is not text-like.
        /// </summary>
        private void gridGroupingControl1_QueryCellStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            if (e.Style.CellType == "CheckBox" && e.TableCellIdentity.Column == gridParameters.Grid.TableDescriptor.Columns[UseDialPadCompareColumn])
            {
                var record = gridParameters.Grid.Table.DisplayElements[e.TableCellIdentity.RowIndex] as Syncfusion.Windows.Forms.Grid.Grouping.GridRecordRow;
                if (record != null)
                {
                    var rowView = record.GetData() as DataRowView;
                    var type = rowView["DataType"].ToString().ToLower();
                    // Case-insensitive substring test on the DataType text: "NVarChar" contains
                    // "char" and keeps the box enabled, while "Int32" matches none and disables
                    // it.
                    if (!(type.Contains("string") || type.Contains("char") || type.Contains("text")
                        || type.Contains("variant") || type.Contains("xms")))
                        e.Style.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the message modally, then closes the dialog.
        /// </summary>
        private void ErrorLoadingGrids(string text)
        {
            MessageBox.Show(text, global::YourSiteExplorer.Properties.Resources.ErrorLoadingData_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Close();
        }

        private void ParameterExecute_FormClosing(object sender, FormClosingEventArgs e)
        {

        }



    }
}
