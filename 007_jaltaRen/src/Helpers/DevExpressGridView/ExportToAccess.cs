/*
 * Copies the rows of a DevExpress GridView into a new table of a Jet database over OLE DB.
 * ExportToAccess builds its connection in the constructor. Export then opens it, creates the table
 * from the grid's column captions and types, and fills a DataSet from that table to get its
 * schema. It adds one DataRow per grid row and sends them through an adapter whose insert command
 * is generated by OleDbCommandBuilder. An OleDbException during Export is passed to subscribers
 * through DatabaseErrorEventArgs, other exceptions propagate to the caller, and Dispose closes and
 * releases the connection.
 */
namespace jaltaRen.Helpers.DevExpressGridView
{
    using System;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Data.OleDb;
    using System.Data;
    using System.Text;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// Carries the OleDbException caught in Export to handlers of OnDatabaseErrorEventHandler.
    /// </summary>
    public class DatabaseErrorEventArgs : EventArgs
    {
        private OleDbException m_OleDBException;


        public DatabaseErrorEventArgs(OleDbException oleDBEx)
        {
            m_OleDBException = oleDBEx;
        }


        public OleDbException DatabaseException
        {
            get { return m_OleDBException; }
        }
    }


    public class ExportToAccess : IDisposable
    {
        public delegate void DatabaseExcetionDelegate(object sender, DatabaseErrorEventArgs e);

        private OleDbConnection m_accessConn = null;
        private string m_databasePath = string.Empty;
        private string m_databasePassword = string.Empty;
        private GridView m_gridViewResults = null;
        private DataSet m_ds = new DataSet();
        private OleDbDataAdapter m_da = new OleDbDataAdapter();
        private string m_TableName = string.Empty;
        private bool disposed = false;

        public event DatabaseExcetionDelegate OnDatabaseErrorEventHandler;

        public ExportToAccess(GridView grid, string tableName, string databasePath, string databasePassword)
        {
            m_gridViewResults = grid;
            m_TableName = tableName;
            m_databasePath = databasePath;
            m_databasePassword = databasePassword;
            CreateAccessConnection();
        }

        public void Export()
        {
            try
            {
                // The empty grid is rejected before the connection opens; this is not an
                // OleDbException, so it reaches the caller instead of the error event.
                if (m_gridViewResults.RowCount == 0)
                    throw new ApplicationException("DevExpress gridview object has a RowCount of 0");


                // The connection stays open after Export returns and is only closed by Dispose.
                OpenAccessConnection();

                // Create database table
                StringBuilder tableStatement = BuildCreateTableStatement();
                RunSQLStatement(tableStatement.ToString());

                // Order matters: the table must exist before SetEmptyDataSet selects from it, and
                // the DataTable it fills is the schema BuildDataSet writes rows into.
                SetEmptyDataSet();
                BuildDataSet();
                UpdateDataSet();
            }
            catch (OleDbException oleDBEx)
            {
                RaiseDatabaseErrorEvent(oleDBEx);
            }
            catch
            {
                throw; 
            }
        }

        private void RaiseDatabaseErrorEvent(OleDbException oleDBEx)
        {
            // With no subscriber the exception is dropped and Export returns normally.
            if (OnDatabaseErrorEventHandler != null)
                OnDatabaseErrorEventHandler(this, new DatabaseErrorEventArgs(oleDBEx));
        }

        private void UpdateDataSet()
        {
            try
            {
                // GetChanges holds only the rows BuildDataSet added, all in the Added state, so
                // Update runs the generated InsertCommand once per row.
                m_da.Update(m_ds.GetChanges(), m_TableName);
            }
            catch (Exception )
            { 
                throw;
            }
        }

        private void BuildDataSet()
        {
            // The table's columns follow the grid's column order because the CREATE TABLE was
            // built from the same collection, and dr[j] relies on that positional match.
            DataTable dt = m_ds.Tables[m_TableName];
            for (int i = 0; i < m_gridViewResults.RowCount; i++)
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < m_gridViewResults.Columns.Count; j++)
                {
                    GridColumn gC = m_gridViewResults.Columns[j];
                    object value = m_gridViewResults.GetRowCellValue(i, gC);


                    if(gC.ColumnEdit != null)
                        if(gC.ColumnEdit is RepositoryItemLookUpEdit)
                        {
                            RepositoryItemLookUpEdit lookupEdit = gC.ColumnEdit as RepositoryItemLookUpEdit;
                            // A lookup column stores its display text rather than its key, which
                            // fits the NVARCHAR(255) type declared for lookup columns.
                            value = lookupEdit.GetDisplayText(value);
                        }


                    dr[j] = value;
                }
                dt.Rows.Add(dr);
            }
        }

        private void SetEmptyDataSet()
        {
            // The table was just created, so Fill returns no rows and only brings in the column
            // schema.
            string strSelect = string.Format("SELECT * FROM [{0}]", EscapeIdentifier(m_TableName));
            m_da.SelectCommand = new OleDbCommand(strSelect, m_accessConn);

            // Associate an OleDbCommandBuilder to allow updates.
            OleDbCommandBuilder cb = new OleDbCommandBuilder(m_da);
            // Bracket quoting lets the generated INSERT use captions that contain spaces.
            cb.QuotePrefix = "[";
            cb.QuoteSuffix = "]";

            // Only an insert command is generated, since the export never updates or deletes rows.
            m_da.InsertCommand = cb.GetInsertCommand();
            m_da.Fill(m_ds, m_TableName);
        }

        private int RunSQLStatement(string sql)
        {
            int rows = 0;

            try
            {
                OleDbCommand command = new OleDbCommand();
                command.Connection = m_accessConn;
                command.CommandText = sql;
                command.CommandType = CommandType.Text;
                // The returned row count is 0 for a CREATE TABLE; a failing statement throws to
                // the caller.
                rows = command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception )
            {
                throw;
            }

            return rows;
        }

        private StringBuilder BuildCreateTableStatement()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE [");
            sb.Append(EscapeIdentifier(m_TableName));
            sb.Append("] (");

            foreach (GridColumn dc in m_gridViewResults.Columns)
            {
                sb.Append("[");
                sb.Append(EscapeIdentifier(dc.Caption));
                sb.Append("] ");
                sb.Append(GetColumnSQLTypeNameForTypeString(dc));
                sb.Append(",");
            }

            // Drops the trailing comma. For example, columns Name (string) and Qty (Int32) give
            // CREATE TABLE [T] ([Name] NVARCHAR(255),[Qty] INT).
            sb.Remove(sb.Length - 1, 1);
            sb.Append(")");
            Console.WriteLine(sb.ToString());

            return sb;
        }

        private static string EscapeIdentifier(string name)
        {
            // Doubling "]" keeps the name inside its [...] delimiters, so "a]b" becomes "a]]b". A
            // null name is returned unchanged.
            return name == null ? name : name.Replace("]", "]]");
        }

        private string GetColumnSQLTypeNameForTypeString(GridColumn col)
        {
            string sqlTypeName = string.Empty;
            string colTypeString = string.Empty;

            // A column with a non-lookup ColumnEdit leaves colTypeString empty and falls to the
            // default. Its ColumnType is not consulted, so an Int32 column with a spin editor
            // still becomes NVARCHAR(255).
            if (col.ColumnEdit != null)
            {
                if (col.ColumnEdit is RepositoryItemLookUpEdit)
                {
                    colTypeString = "System.String";
                }
            }
            else
            {
                colTypeString = col.ColumnType.ToString();
            }

            // Only Int32 and DateTime get their own SQL types. Any other type, such as Decimal or
            // Boolean, is stored as NVARCHAR(255).
            switch (colTypeString)
            {
                case "System.Int32":
                    sqlTypeName = "INT";
                    break;
                case "System.DateTime":
                    sqlTypeName = "DATETIME";
                    break;
                case "System.String":
                    sqlTypeName = "NVARCHAR(255)";
                    break;
                default:
                    sqlTypeName = "NVARCHAR(255)";
                    break;
            }
            return sqlTypeName;
        }

        private string GetAccessConnectionString(string databaseLocation, string passWord)
        {
            // Uses the Jet 4.0 OLE DB provider, with the database password written into the
            // connection string.
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=False;Jet OLEDB:Database Password={1};",
                                databaseLocation, passWord);
        }

        private void OpenAccessConnection()
        {
            m_accessConn.Open();
        }

        private void CreateAccessConnection()
        {
            m_accessConn = new OleDbConnection(GetAccessConnectionString(m_databasePath, m_databasePassword));
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // The connection is closed only on the explicit Dispose path, but it is
                    // disposed on either path; the disposed flag prevents a second release.
                    if (m_accessConn.State == ConnectionState.Open)
                        m_accessConn.Close();
                }

                m_accessConn.Dispose();
            }
            disposed = true;
        }

        /// <summary>
        /// The adapter's SelectCommand and InsertCommand are set only once Export has reached
        /// SetEmptyDataSet.
        /// </summary>
        public OleDbDataAdapter ExportDataAdapter
        {
            get { return m_da; }
        }
        #endregion
    }
}
