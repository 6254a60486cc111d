using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Common;
using jaltaRen.Ivr.Workflow.Activities.Controls.Interfaces;
using jaltaRen.Workflow.Telephony;
using QuerySettings = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings;
using Resource = jaltaRen.Ivr.Workflow.Activities.Properties.Resource;
using VariableColumnMapping = global::Elderix.Routing.Workflow.Common.VariableColumnMapping;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    /// <summary>
    /// The database activity's advanced (free SQL) query editor: the user writes the statement,
    /// "@Variable= Column" in it puts a result column into a call variable and any other
    /// "@Variable" is a parameter filled from that call variable. A result tab shows the test run's
    /// rows; a variable tab lists the call variables (double-click puts "@Name" into the text).
    /// AdvancedWrite is the same editor for insert, update and delete statements.
    /// </summary>
    public class AdvancedVerification : DBBaseUserControl, IQuerySettings
    {
        private const string AssignmentPattern = @"@([\d\w\-]+)= ";

        public event EventHandler<EnableEventArgs> ButtonChange;

        /// <summary>Set by AdvancedWrite: the statement writes and returns no rows.</summary>
        protected bool m_isWriteDialog;

        private readonly Label lblInstructions = new Label { Dock = DockStyle.Top, Height = 40 };
        private readonly TextBox txtQuery = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, AcceptsTab = true };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Bottom, Height = 150 };
        private readonly TabPage tabResult = new TabPage("Result");
        private readonly TabPage tabVariables = new TabPage("Variables");
        private readonly DataGridView gridResult = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly ListBox lstVariables = new ListBox { Dock = DockStyle.Fill, DisplayMember = "DisplayName" };

        public AdvancedVerification(QuerySettings qs, CallVariableCollection variables)
        {
            QuerySettings = qs;
            CallVariables = variables;

            tabResult.Controls.Add(gridResult);
            tabVariables.Controls.Add(lstVariables);
            tabs.TabPages.Add(tabResult);
            tabs.TabPages.Add(tabVariables);
            Controls.Add(txtQuery);
            Controls.Add(tabs);
            Controls.Add(lblInstructions);

            if (variables != null)
            {
                foreach (CallVariable variable in variables)
                {
                    lstVariables.Items.Add(variable);
                }
            }
            lstVariables.DoubleClick += (s, e) => InsertVariable(lstVariables.SelectedItem as CallVariable);
            txtQuery.Text = WithAssignments(qs.SqlStatement ?? string.Empty);
            txtQuery.TextChanged += OnQueryChanged;
            Load += (s, e) => lblInstructions.Text = Instructions;
        }

        /// <summary>The how-to text above the statement.</summary>
        public virtual string Instructions
        {
            get { return Resource.SQLQueryInstruction; }
        }

        /// <summary>The statement as the user wrote it.</summary>
        public string QueryText
        {
            get { return txtQuery.Text; }
            set { txtQuery.Text = value; }
        }

        public bool ShowResultTab
        {
            get { return tabs.TabPages.Contains(tabResult); }
            set { ShowTab(tabResult, value, 0); }
        }

        public bool ShowVariableTab
        {
            get { return tabs.TabPages.Contains(tabVariables); }
            set { ShowTab(tabVariables, value, tabs.TabPages.Count); }
        }

        /// <summary>The statement to run: the result assignments ("@Variable= ") taken out.</summary>
        public string GetSqlString()
        {
            return Regex.Replace(QueryText, AssignmentPattern, string.Empty);
        }

        public QuerySettings GetQuerySetting()
        {
            if (!ClearFields)
            {
                QuerySettings.SqlStatement = QueryText;
                HandleParameterExecution();
            }
            QuerySettings current = new QuerySettings(QuerySettings);
            if (!ClearFields)
            {
                current.SqlStatement = GetSqlString();
            }
            return current;
        }

        /// <summary>
        /// Runs the statement and shows its rows in the result tab; control shows the first value
        /// found in green, or that nothing was found in red.
        /// </summary>
        public void TestExecute(Control control)
        {
            DataSet result = QuerySettings.ExecuteQuery(GetSqlString(), QuerySettings.DatabaseProvider);
            DataTable table = result != null && result.Tables.Count > 0 ? result.Tables[0] : null;
            gridResult.DataSource = table;
            if (table != null && table.Rows.Count > 0)
            {
                control.Text = string.Format(Resource.ResultFound, table.Rows[0].ItemArray[0]);
                control.ForeColor = Color.Green;
            }
            else
            {
                control.Text = Resource.ResultNotFound;
                control.ForeColor = Color.Red;
            }
        }

        public override void SetQueryType()
        {
            QuerySettings.QueryFormType = QueryFormType.Advanced;
        }

        public override void ClearQuery()
        {
            QueryText = string.Empty;
            base.ClearQuery();
        }

        /// <summary>
        /// Reads the statement's variables into the settings: each "@Variable= Column" of a call
        /// variable becomes a list variable (the column's value goes into it), each other
        /// "@Variable" of a call variable a parameter. Names that are no call variable are left out.
        /// </summary>
        protected virtual void HandleParameterExecution()
        {
            QuerySettings.ListVariables.Clear();
            QuerySettings.ParameterVariables.Clear();
            string statement = QuerySettings.SqlStatement ?? string.Empty;

            foreach (Match assignment in Regex.Matches(statement, AssignmentPattern + @"([^\s,]+)"))
            {
                CallVariable variable = Find(assignment.Groups[1].Value);
                if (variable != null)
                {
                    QuerySettings.ListVariables.Add(new VariableColumnMapping { VariableRefId = variable.ID, ColumnName = assignment.Groups[2].Value });
                }
            }

            foreach (Match parameter in TelephonyActivityHelper.GetSQLParameterRegEx().Matches(Regex.Replace(statement, AssignmentPattern, string.Empty)))
            {
                CallVariable variable = Find(parameter.Value.Replace("@", string.Empty).Replace("'", string.Empty));
                if (variable != null)
                {
                    QuerySettings.ParameterVariables.Add(new VariableColumnMapping { VariableRefId = variable.ID, ColumnName = "@" + variable.DisplayName });
                }
            }
        }

        /// <summary>
        /// The stored statement with its result assignments put back ("@Variable= " before the
        /// first use of each list variable's column), so the statement reads as it was written.
        /// </summary>
        private string WithAssignments(string statement)
        {
            foreach (VariableColumnMapping mapping in QuerySettings.ListVariables)
            {
                CallVariable variable = CallVariables == null ? null : CallVariables.Find(v => v.ID == mapping.VariableRefId);
                if (variable != null && !string.IsNullOrEmpty(mapping.ColumnName))
                {
                    Regex column = new Regex(@"(?<![\w@])" + Regex.Escape(mapping.ColumnName) + @"(?!\w)");
                    statement = column.Replace(statement, "@" + variable.DisplayName + "= " + mapping.ColumnName, 1);
                }
            }
            return statement;
        }

        private CallVariable Find(string displayName)
        {
            return CallVariables == null ? null : CallVariables.Find(v => v.DisplayName == displayName);
        }

        private void InsertVariable(CallVariable variable)
        {
            if (variable != null)
            {
                txtQuery.SelectedText = "@" + variable.DisplayName;
            }
        }

        private void ShowTab(TabPage page, bool show, int index)
        {
            if (show && !tabs.TabPages.Contains(page))
            {
                tabs.TabPages.Insert(System.Math.Min(index, tabs.TabPages.Count), page);
            }
            else if (!show)
            {
                tabs.TabPages.Remove(page);
            }
            tabs.Visible = tabs.TabPages.Count > 0;
        }

        private void OnQueryChanged(object sender, EventArgs e)
        {
            QuerySettings.SqlStatement = QueryText;
            HandleParameterExecution();
            EventsHelper.Fire(ButtonChange, this, new EnableEventArgs(!string.IsNullOrEmpty(QueryText)));
        }
    }
}
