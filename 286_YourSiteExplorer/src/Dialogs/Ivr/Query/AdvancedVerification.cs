using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.Dialogs.Ivr.Query.Interfaces;
using QueryFormType = jaltaRen.Ivr.Workflow.Activities.QueryFormType;

namespace YourSiteExplorer.Dialogs.Ivr.Query
{
    using Resources = YourSiteExplorer.Properties.Resources;

    /// <summary>
    /// Free-SQL lookup settings of the database activity (the advanced form beside
    /// SimpleVerification): the statement as typed, with call variables as @name parameters, and
    /// which result column goes into which call variable. AdvancedWrite reuses it with
    /// m_isWriteDialog set and the result and variable tabs hidden.
    /// </summary>
    public class AdvancedVerification : DBBaseUserControl, IQuerySettings
    {
        protected bool m_isWriteDialog;

        private readonly TabControl tabControl;
        private readonly TabPage tabQuery;
        private readonly TabPage tabResult;
        private readonly TabPage tabVariables;
        private readonly Label lblInstructions;
        private readonly TextBox txtQuery;
        private readonly DataGridView gridResult;
        private readonly DataGridViewComboBoxColumn colVariable;
        private readonly ListBox lstVariables;

        public AdvancedVerification(QuerySettings qs, CallVariableCollection variables)
        {
            QuerySettings = qs;
            CallVariables = variables;

            lblInstructions = new Label { Dock = DockStyle.Top, Height = 32 };
            txtQuery = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, WordWrap = false };
            txtQuery.TextChanged += (sender, e) => ButtonChange.Fire(this, new EnableEventArgs(!string.IsNullOrEmpty(QueryText)));
            tabQuery = new TabPage("SQL");
            tabQuery.Controls.Add(txtQuery);
            tabQuery.Controls.Add(lblInstructions);

            colVariable = new DataGridViewComboBoxColumn { HeaderText = "Call variable", DisplayMember = "DisplayName", ValueMember = "ID", ValueType = typeof(Guid), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            gridResult = new DataGridView { Dock = DockStyle.Fill, AllowUserToResizeRows = false, RowHeadersVisible = false };
            gridResult.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Column", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            gridResult.Columns.Add(colVariable);
            tabResult = new TabPage("Result");
            tabResult.Controls.Add(gridResult);

            lstVariables = new ListBox { Dock = DockStyle.Fill, DisplayMember = "DisplayName" };
            lstVariables.DoubleClick += (sender, e) => InsertVariable(lstVariables.SelectedItem as CallVariable);
            tabVariables = new TabPage("Variables");
            tabVariables.Controls.Add(lstVariables);

            tabControl = new TabControl { Dock = DockStyle.Fill };
            tabControl.TabPages.AddRange(new[] { tabQuery, tabResult, tabVariables });
            Controls.Add(tabControl);
            Load += AdvancedVerification_Load;
        }

        public event EventHandler<EnableEventArgs> ButtonChange;

        /// <summary>What the statement box asks for, shown above it.</summary>
        public virtual string Instructions => Resources.SQLQueryInstruction;

        public string QueryText
        {
            get { return txtQuery.Text; }
            set { txtQuery.Text = value; }
        }

        public bool ShowResultTab
        {
            get { return tabControl.TabPages.Contains(tabResult); }
            set { ShowTab(tabResult, value, 1); }
        }

        public bool ShowVariableTab
        {
            get { return tabControl.TabPages.Contains(tabVariables); }
            set { ShowTab(tabVariables, value, tabControl.TabPages.Count); }
        }

        /// <summary>
        /// The statement as the database gets it for a test: each @parameter replaced by the literal
        /// 1, so it runs without bound values.
        /// </summary>
        public string GetSqlString()
        {
            string strQuery = QueryText;
            foreach (Match m in ActivityHelper.GetSQLParameterRegEx().Matches(strQuery))
            {
                strQuery = strQuery.Replace(m.Value, "1");
            }
            Logger.Log(Level.Info, "AdvancedVerification::GetSqlString SQL statement is {0}", strQuery);
            return strQuery;
        }

        /// <summary>
        /// A copy of the settings with the statement, its parameters and the result mapping; with
        /// ClearFields set the copy comes back as it was.
        /// </summary>
        public QuerySettings GetQuerySetting()
        {
            QuerySettings qs = new QuerySettings(QuerySettings);
            if (ClearFields)
            {
                return qs;
            }

            qs.CommandType = jaltaRen.Ivr.Workflow.Activities.CommandType.Query;
            qs.DBCommandType = System.Data.CommandType.Text;
            qs.SqlStatement = QueryText;
            qs.ListVariables.Clear();
            foreach (DataGridViewRow row in gridResult.Rows)
            {
                string column = row.Cells[0].Value as string;
                if (!row.IsNewRow && !string.IsNullOrEmpty(column) && row.Cells[1].Value is Guid)
                {
                    qs.ListVariables.Add(new VariableColumnMapping { ColumnName = column, VariableRefId = (Guid)row.Cells[1].Value });
                }
            }
            QuerySettings lCurrent = QuerySettings;
            QuerySettings = qs;
            try
            {
                HandleParameterExecution();
            }
            finally
            {
                QuerySettings = lCurrent;
            }
            return qs;
        }

        /// <summary>
        /// Runs the statement; the first cell of the first row is shown in green, no row in red.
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

        public override void SetQueryType()
        {
            QuerySettings.QueryFormType = QueryFormType.Advanced;
        }

        public override void ClearQuery()
        {
            base.ClearQuery();
            QueryText = string.Empty;
            gridResult.Rows.Clear();
        }

        /// <summary>
        /// One parameter mapping per @name of the statement, in order, tied to the call variable
        /// of that name where there is one.
        /// </summary>
        protected virtual void HandleParameterExecution()
        {
            QuerySettings.ParameterVariables.Clear();
            foreach (Match m in ActivityHelper.GetSQLParameterRegEx().Matches(QuerySettings.SqlStatement ?? string.Empty))
            {
                CallVariable variable = CallVariables == null ? null : CallVariables.Find(v => "@" + v.DisplayName == m.Value);
                QuerySettings.ParameterVariables.Add(new VariableColumnMapping { ColumnName = m.Value, VariableRefId = variable == null ? Guid.Empty : variable.ID });
            }
        }

        private void AdvancedVerification_Load(object sender, EventArgs e)
        {
            lblInstructions.Text = Instructions;
            List<CallVariable> variables = CallVariables == null ? new List<CallVariable>() : CallVariables.Cast<CallVariable>().ToList();
            colVariable.DataSource = variables;
            lstVariables.DataSource = variables.ToList();
            if (QuerySettings.QueryFormType == QueryFormType.Advanced && !m_isWriteDialog)
            {
                QueryText = QuerySettings.SqlStatement;
                foreach (VariableColumnMapping mapping in QuerySettings.ListVariables)
                {
                    gridResult.Rows.Add(mapping.ColumnName, variables.Any(v => v.ID == mapping.VariableRefId) ? (object)mapping.VariableRefId : null);
                }
            }
            else if (m_isWriteDialog)
            {
                QueryText = QuerySettings.SqlStatement;
            }
        }

        private void InsertVariable(CallVariable aVariable)
        {
            if (aVariable == null)
                return;
            int lStart = txtQuery.SelectionStart;
            txtQuery.Text = txtQuery.Text.Insert(lStart, "@" + aVariable.DisplayName);
            txtQuery.SelectionStart = lStart + aVariable.DisplayName.Length + 1;
        }

        private void ShowTab(TabPage aTab, bool aShow, int aIndex)
        {
            if (aShow && !tabControl.TabPages.Contains(aTab))
                tabControl.TabPages.Insert(Math.Min(aIndex, tabControl.TabPages.Count), aTab);
            else if (!aShow)
                tabControl.TabPages.Remove(aTab);
        }
    }
}
