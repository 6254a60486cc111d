/*
 * Builds the free-text SQL write panel used when the database dialog is in write mode.
 * GetQuerySetting returns a copy of the shared QuerySettings with the typed statement stored as a
 * text write command. TestExecute checks the statement's syntax against the provider after
 * GetSqlString has replaced every parameter with a literal, and shows the result in green or red.
 * HandleParameterExecution rebuilds the parameter list from the saved statement, one mapping per
 * parameter match.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Dialogs.Ivr.Query
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using CommandType = jaltaRen.Ivr.Workflow.Activities.CommandType;
    public class AdvancedWrite : AdvancedVerification, Interfaces.IQuerySettings
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// String.Format is given the resource string with no arguments, so the instruction text is
        /// returned as stored.
        /// </summary>
        public override string Instructions => String.Format(Resources.SQLWriteInstruction);

        /// <summary>
        /// QuerySettings and CallVariables are assigned again after the base constructor, and the
        /// base's m_isWriteDialog flag is set to true.
        /// </summary>
        public AdvancedWrite(QuerySettings qs, CallVariableCollection variables)
            : base(qs, variables)
        {
            InitializeComponent();
            QuerySettings = qs;
            CallVariables = variables;
            m_isWriteDialog = true;
        }

        /// <summary>
        /// Every text that ActivityHelper's parameter regex finds in QueryText is replaced by the
        /// literal 1. The result is the statement TestExecute passes to CheckSyntax, so parameters
        /// need no values. String.Replace changes every occurrence, so a parameter that repeats is
        /// handled by its first match and later matches find nothing left to replace.
        /// </summary>
        public String GetSqlString()
        {
            String strQuery = QueryText;
            Regex sqlInParameterRegex = ActivityHelper.GetSQLParameterRegEx();
            MatchCollection allInMatches = sqlInParameterRegex.Matches(strQuery);

            foreach (Match m in allInMatches)
            {
                strQuery = strQuery.Replace(m.Value, "1");
            }

            Logger.Log(Level.Info, "AdvancedWrite::GetSqlString SQL statement is {0}", strQuery);

            return strQuery;
        }

        /// <summary>
        /// The copy is built from the shared QuerySettings. When ClearFields is set, the copy comes
        /// back without the write command type, text command type or statement being applied.
        /// </summary>
        public QuerySettings GetQuerySetting()
        {
            QuerySettings qs = new QuerySettings(QuerySettings);

            //if the clear fields button is pressed get out of here.
            if (ClearFields)
            {
                return qs;
            }

            qs.CommandType = CommandType.Write;
            qs.DBCommandType = System.Data.CommandType.Text;
            qs.SqlStatement = QueryText;

            return qs;
        }

        /// <summary>
        /// The outcome is written into the control the caller passes in; DatabaseForm passes its
        /// read-only result text box.
        /// </summary>
        public void TestExecute(Control control)
        {
            bool isValid = QuerySettings.CheckSyntax(QuerySettings.DatabaseProvider, GetSqlString());
            if (isValid)
            {
                control.Text = Resources.SyntaxValid;
                control.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                control.Text = Resources.SyntaxInValid;
                control.ForeColor = System.Drawing.Color.Red;
            }


        }

        /// <summary>
        /// A non-empty TableName empties QueryText when the panel loads, and the result and
        /// variable tabs are hidden.
        /// </summary>
        private void AdvancedWrite_Load(object sender, EventArgs e)
        {

            if (!String.IsNullOrEmpty(QuerySettings.TableName))
            {
                QueryText = string.Empty;
            }

            ShowResultTab = false;
            ShowVariableTab = false;
        }

        /// <summary>
        /// Reads QuerySettings.SqlStatement rather than QueryText. ParameterVariables is cleared
        /// and refilled with one mapping per regex match, in match order, so a parameter used twice
        /// is added twice.
        /// </summary>
        protected override void HandleParameterExecution()
        {
            Regex sqlInParameterRegex = ActivityHelper.GetSQLParameterRegEx();
            MatchCollection allInMatches = sqlInParameterRegex.Matches(QuerySettings.SqlStatement);
            var inputParams = new System.Collections.Generic.List<String>();

            foreach (Match m in allInMatches)
            {
                inputParams.Add(m.Value);
            }

            QuerySettings.ParameterVariables.Clear();
            if (inputParams != null)
            {
                foreach (String param in inputParams)
                {
                    QuerySettings.ParameterVariables.Add(new VariableColumnMapping { ColumnName = param });
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedWrite));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "AdvancedWrite";
            this.Load += new EventHandler(this.AdvancedWrite_Load);
            this.ResumeLayout(false);
        }

    }
}
