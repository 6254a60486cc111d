using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;


namespace YourSiteExplorer.Dialogs.Ivr.Query
{
    /// <summary>
    /// Base for the four query controls. It holds the shared settings, the call variables and the
    /// clear flag.
    /// </summary>
    public class DBBaseUserControl : UserControl
    {
        private DataTable m_columnNames;

        private bool m_clearFields;

        private IContainer components;

        /// <summary>
        /// Set by ClearQuery. Derived controls read it to return settings without their statement.
        /// </summary>
        protected bool ClearFields
        {
            get { return m_clearFields; }
            set { m_clearFields = value; }
        }

        /// <summary>
        /// Gets or Sets the Activity settings for this database activity.
        /// </summary>
        public QuerySettings QuerySettings { get; set; }

        /// <summary>
        /// Gets or Sets the list of tables that are loaded.
        /// </summary>
        public DataTable TableNames { get; set; }

        /// <summary>
        /// Gets or Sets the list of columns that are loaded.
        /// </summary>
        public DataTable ColumnNames
        {
            get { return m_columnNames; }
            set { m_columnNames = value; }
        }

        /// <summary>
        /// Gets or Sets the variable names. 
        /// </summary>
        public CallVariableCollection CallVariables { get; set; }

        /// <summary>
        /// Loads columns in from given data rows.
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public DataTable LoadColumns(List<DataRow> rows)
        {
            // Builds a one-column table named "Column". Each input row adds the value found under
            // the provider's column-name field, and an empty list gives an empty table.
            DataTable columnsTable = new DataTable("Column");

            columnsTable.Columns.Add(new DataColumn("ColumnName"));

            foreach (DataRow row in rows)
            {
                DataRow newRow = columnsTable.NewRow();
                newRow[0] = row[QuerySettings.DatabaseProvider.ColumnNameField];
                columnsTable.Rows.Add(newRow);
            }
            return columnsTable;
        }

        /// <summary>
        /// Does nothing by default. Derived controls override it to write their choices back to the
        /// settings when OK is pressed.
        /// </summary>
        public virtual void SetQueryType()
        {
        }

        /// <summary>
        /// Marks the control as cleared, then empties the statement and both variable lists on the
        /// settings object. Every control holding that same object sees the change.
        /// </summary>
        public virtual void ClearQuery()
        {
            ClearFields = true;
            QuerySettings.SqlStatement = string.Empty;
            QuerySettings.ListVariables.Clear();
            QuerySettings.ParameterVariables.Clear();
        }

        public DBBaseUserControl()
        {
            InitializeComponent();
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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
