namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Workflow.Telephony;

    /// <summary>
    /// UI for Advanced Write(insert, update and delete)
    /// </summary>
    public partial class AdvancedWrite : AdvancedVerification, Interfaces.IQuerySettings 
    {

        /// <summary>
        /// Write a (new) instruction on how to use the control.
        /// </summary>
        public override string Instructions
        {
            get
            {
                // The instruction text comes from the resource file, so the wording is changed
                // there rather than here.
                return string.Format(Properties.Resource.SQLWriteInstruction);
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedWrite" /> class
        /// </summary>
        public AdvancedWrite(global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings qs, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection variables)
            : base(qs,variables)
        {
            // The constructor also stores the settings and variables after the base constructor
            // has run, so this control keeps the same QuerySettings instance the dialog shares
            // with its other settings controls.
            InitializeComponent();
            this.QuerySettings = qs;
            CallVariables = variables;
            // This marks the inherited verification UI as a write dialog, so the base class can
            // behave differently for writes than for lookups.
            m_isWriteDialog = true;
        }

		/// <summary>
		/// Gets the SQL string.
		/// </summary>
		/// <returns></returns>
		public string GetSqlString()
		{
			return QueryText;
		}

        /// <summary>
        /// To get the settings from the UI
        /// </summary>
        /// <returns></returns>
        public global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings GetQuerySetting()
        {
            // The result is a new QuerySettings built from the current one, so the caller can
            // change it without touching the instance this control still holds.
            global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings current = new global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings(this.QuerySettings);

			// When the fields are being cleared, the copy is returned without the typed text, so
			// the SQL statement is left as it was in the copy.
			if (ClearFields)
				return current;
        	
			current.SqlStatement = QueryText;

            return current;
        }

		/// <summary>
		/// Tests the execute.
		/// </summary>
		/// <param name="control">The control.</param>
		public void TestExecute(Control control)
		{
			// Only the syntax is checked against the configured provider; the statement is not
			// run, so nothing is written to the database here.
			bool syntaxValid = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings.CheckSyntax(QuerySettings.DatabaseProvider, GetSqlString());
			if (syntaxValid)
			{
				// The given control shows the outcome in green for valid syntax and in red for
				// invalid syntax.
				control.Text = Properties.Resource.SyntaxValid;
				control.ForeColor = System.Drawing.Color.Green;
			}
			else
			{
				control.Text = Properties.Resource.SyntaxInValid;
				control.ForeColor = System.Drawing.Color.Red;
			}
		}

		/// <summary>
		/// Handles the Load event of the AdvancedWrite control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void AdvancedWrite_Load(object sender, EventArgs e)
		{
			// Settings that name a table were made in the guided mode, so any leftover
			// hand-written text is dropped rather than shown in the editor.
			if (!string.IsNullOrEmpty(QuerySettings.TableName))
			{
				QueryText = string.Empty;
			}

			// The result and variable tabs of the base view are hidden because a write returns no
			// rows to map into call variables.
			ShowResultTab = false;
			ShowVariableTab = false;
		}

		/// <summary>
		/// Handles the parameter execution.
		/// </summary>
		protected override void HandleParameterExecution()
		{
			// Every parameter token found in the saved statement becomes one entry in
			// ParameterVariables, in the order it appears in the text.
			Regex param = TelephonyActivityHelper.GetSQLParameterRegEx();
			MatchCollection matches = param.Matches(QuerySettings.SqlStatement);
			List<string> columns = new List<string>();
			foreach (Match m in matches)
			{
				// A token that occurs twice in the statement gives two entries, because matches
				// are not merged.
				columns.Add(m.Value);
			}
			// The list is cleared first so that parameters from an earlier statement don't remain;
			// a statement with no tokens leaves the list empty.
			QuerySettings.ParameterVariables.Clear();
			if (columns != null)
			{
				foreach (string column in columns)
				{
					QuerySettings.ParameterVariables.Add(new global::Elderix.Routing.Workflow.Common.VariableColumnMapping()
					{
						ColumnName = column,
					});
				}
			}
		}
    }
}
