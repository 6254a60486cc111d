using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using QuerySettings = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    /// <summary>
    /// Base editor control for database-query activities; derived controls fill in the query type
    /// and use the table, column and call-variable lists.
    /// </summary>
    public class DBBaseUserControl : UserControl
    {
        #region private data members

        private DataTable m_columnNames;
        private bool m_clearFields;
        private System.ComponentModel.IContainer components;

        #endregion

        #region properties

        /// <summary>
        ///     Informs if fields in the window shoud be reset.
        /// </summary>
        protected bool ClearFields
        {
            get { return m_clearFields; }
            set { m_clearFields = value; }
        }

        /// <summary>
        ///     Query settings
        /// </summary>
        public QuerySettings QuerySettings { get; set; }

        /// <Summary>
        ///     List of tables in the current DB
        /// </Summary>
        public DataTable TableNames { get; set; }

        /// <Summary>
        ///     List of columns in the current table
        /// </Summary>
        public DataTable ColumnNames
        {
            get { return m_columnNames; }
            set { m_columnNames = value; }
        }

        /// <Summary>
        ///     List of call variables
        /// </Summary>
        public CallVariableCollection CallVariables { get; set; }

        #endregion

        #region methods

        /// <summary>
        ///     Create column names table.
        /// </summary>
        /// <param name="rows">Column names formatted in System.Data.DataRows</param>
        /// <returns>A DataTable to be consumed by the UI controls</returns>
        public DataTable LoadColumns(List<DataRow> rows)
        {
            // The single column, named ColumnName, is what bound UI controls read from; each
            // source row must have a Column_Name field, or the indexer throws.
            DataTable lColumns = new DataTable("Column");
            lColumns.Columns.Add(new DataColumn("ColumnName"));
            DataRow lNewRow;

            // Iterate over the resulting rows and format the data.
            foreach (DataRow lRow in rows)
            {
                // The source rows keep their order, and duplicates are not removed.
                lNewRow = lColumns.NewRow();
                lNewRow[0] = lRow["Column_Name"];
                lColumns.Rows.Add(lNewRow);
            }

            return lColumns;
        }

        /// <summary>
        /// Does nothing here; derived controls override it to set up their query kind.
        /// </summary>
        public virtual void SetQueryType()
        {
        }

        /// <summary>
        ///     Reset UI objects and clear SqlBuilder object.
        /// </summary>
        public virtual void ClearQuery()
        {
            // Sets the flag first so derived controls know to reset their fields; QuerySettings
            // must be set already, or this method throws.
            ClearFields = true;
            QuerySettings.SqlStatement = String.Empty;
            // Clears both variable lists along with the SQL text, so no old variable bindings stay
            // with the emptied statement.
            QuerySettings.ListVariables.Clear();
            QuerySettings.ParameterVariables.Clear();
        }
        #endregion

        public DBBaseUserControl()
        {
            // This call is required by the designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call.
        }

        /// <summary>
        /// Frees only the designer's component container; properties set from outside, such as the
        /// DataTables, are left for their owners.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
