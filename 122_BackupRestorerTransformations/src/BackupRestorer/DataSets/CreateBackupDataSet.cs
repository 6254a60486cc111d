/*
 * Reads a list of tables from an XML control file, queries each one that exists over a single SQL
 * Server connection, and gathers the rows into a DataSet that can also be written to disk with its
 * schema. CreateDataSet drives the run. GetTablesToBackup loads the control file and raises
 * TableCountAvailable, and then each entry raises StartTableBackup, is checked by
 * ValidateTableExists, is filled through a SqlDataAdapter, and raises EndTableBackup. Each entry's
 * child nodes are read by position: table name, optional query, parameter list, and a
 * delete-before-restore flag. The date-range properties must be set before CreateDataSet, because
 * ParseParameters binds them and copies them onto each table for the restore side.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.DataSets
{
    public class CreateBackupDataSet
    {
        public delegate void TableCountAvailableEventHandler(int iTableCount);

        public delegate void StartTableBackupEventHandler(string sTableName);

        public delegate void EndTableBackupEventHandler(string sTableName);

        /// <summary>
        /// Upper bound of the date range. ParseParameters binds it one day later than stored.
        /// </summary>
        private DateTime _6120EndDate;
        /// <summary>
        /// Lower bound of the date range. ParseParameters binds it unchanged.
        /// </summary>
        private DateTime _6120StartDate;
        private readonly string m_ConnectionString;
        private readonly string m_sDSSaveFileName;
        private readonly string m_SourceXMLFileName;

        public event EndTableBackupEventHandler EndTableBackup;

        public event StartTableBackupEventHandler StartTableBackup;
        public event TableCountAvailableEventHandler TableCountAvailable;

        public DateTime CCS6120EndDate
        {
            get { return _6120EndDate; }
            set { _6120EndDate = value; }
        }

        public DateTime CCS6120StartDate
        {
            get { return _6120StartDate; }
            set { _6120StartDate = value; }
        }

        public CreateBackupDataSet(string sSourceXMLFileName, string sDSSaveFileName, string sConnectionString)
        {
            m_SourceXMLFileName = sSourceXMLFileName;
            m_sDSSaveFileName = sDSSaveFileName;
            m_ConnectionString = sConnectionString;
            // The defaults run from the start of 1900 to three years after construction, so a run
            // with no dates set covers all rows up to then.
            _6120StartDate = new DateTime(1900, 1, 1);
            _6120EndDate = DateTime.Now.AddYears(3);
        }

        /// <summary>
        /// Returns the filled DataSet whether or not bSave is set. Tables that do not exist are
        /// skipped but still raise both start and end events. Any exception from loading the XML,
        /// running a query or parsing a flag propagates, and because saving happens after the loop,
        /// nothing is written in that case.
        /// </summary>
        public DataSet CreateDataSet(bool bSave)
        {
            DataSet SelectedTablesRowData = new DataSet();

            using (var sqlConnection = new SqlConnection(m_ConnectionString))
            {
                XmlNodeList tablesToBackup = GetTablesToBackup();

                sqlConnection.Open();

                foreach (XmlNode SelectedTable in tablesToBackup)
                {
                    // Child nodes are read by position, so each entry needs at least four children
                    // or these accesses fail.
                    string sTableName = SelectedTable.ChildNodes[0].InnerText;

                    if (StartTableBackup != null) StartTableBackup(sTableName);

                    if (ValidateTableExists(sTableName))
                    {
                        string sSql;

                        // An empty or whitespace-only query element falls back to selecting every
                        // column and row of the named table.
                        if (SelectedTable.ChildNodes[1].InnerText.Trim() == string.Empty)
                        {
                            sSql = "SELECT * FROM " + sTableName;
                        }
                        else
                        {
                            sSql = SelectedTable.ChildNodes[1].InnerText;
                        }

                        using (SqlCommand cmd = new SqlCommand(sSql, sqlConnection))
                        {
                            // The DataTable takes the entry's name so that the restore side can
                            // match it to the database table.
                            DataTable dt = new DataTable() { TableName = sTableName };


                            // Parameters are bound only when the third child has child elements.
                            // Otherwise the query is expected to need none.
                            if (SelectedTable.ChildNodes[2].ChildNodes.Count > 0)
                            {
                                ParseParameters(SelectedTable.ChildNodes[2].ChildNodes, cmd, dt);
                            }

                            // The fourth child must read "true" or "false" in any letter case. Any
                            // other text makes bool.Parse throw and stops the whole backup.
                            // RestoreDataSet reads this property to decide whether to clear the
                            // table before inserting.
                            dt.ExtendedProperties.Add("DeleteDataBeforeRestore", bool.Parse(SelectedTable.ChildNodes[3].InnerText));

                            using (SqlDataAdapter da = new SqlDataAdapter())
                            {
                                da.SelectCommand = cmd;
                                da.Fill(dt);
                            }

                            SelectedTablesRowData.Tables.Add(dt);
                        }
                    }

                    if (EndTableBackup != null) EndTableBackup(sTableName);
                }
            }

            // WriteSchema keeps column types and the extended properties alongside the rows, so
            // the restore can read back the flags and dates.
            if (bSave)
                SelectedTablesRowData.WriteXml(m_sDSSaveFileName, XmlWriteMode.WriteSchema);

            return SelectedTablesRowData;
        }

        /// <summary>
        /// The count passed to TableCountAvailable is the root's child-node count, which is the
        /// same list that CreateDataSet iterates.
        /// </summary>
        private XmlNodeList GetTablesToBackup()
        {
            var sourceXMLDoc = new XmlDocument();
            sourceXMLDoc.Load(m_SourceXMLFileName);

            if (TableCountAvailable != null) TableCountAvailable(sourceXMLDoc.DocumentElement.ChildNodes.Count);

            return sourceXMLDoc.DocumentElement.ChildNodes;
        }

        /// <summary>
        /// Names are matched after trimming and upper-casing, and unrecognised names are ignored.
        /// As an example, an end date of 3/15 is bound as 3/16 and stored as "3/16/" followed by
        /// the year, in unpadded month/day/year form. Listing the same parameter twice makes
        /// ExtendedProperties.Add throw on the repeated key.
        /// </summary>
        private void ParseParameters(XmlNodeList paramList, SqlCommand cmd, DataTable data)
        {
            foreach (XmlNode param in paramList)
            {
                switch (param.InnerText.Trim().ToUpper())
                {
                    case "@6120STARTDATE":
                        cmd.Parameters.AddWithValue("@6120StartDate", _6120StartDate);
                        data.ExtendedProperties.Add("StartDate", string.Format("{0}/{1}/{2}", _6120StartDate.Month, _6120StartDate.Day, _6120StartDate.Year));
                        break;

                    case "@6120ENDDATE":
                        cmd.Parameters.AddWithValue("@6120EndDate", _6120EndDate.AddDays(1));
                        data.ExtendedProperties.Add("EndDate", string.Format("{0}/{1}/{2}", _6120EndDate.AddDays(1).Month, _6120EndDate.AddDays(1).Day, _6120EndDate.AddDays(1).Year));
                        break;
                }
            }
        }

        /// <summary>
        /// Opens a separate connection for each call and looks the name up under the dbo schema,
        /// requiring a user table. A null name is sent as an empty string. Any error is logged and
        /// reported as false, so that table is skipped instead of the backup being aborted.
        /// </summary>
        private bool ValidateTableExists(string TableName)
        {
            using (SqlConnection SQLConn = new SqlConnection(m_ConnectionString))
            {
                using (SqlCommand SQLComm = new SqlCommand(
                    @"SELECT count(*) from sysobjects WHERE id = object_id(N'[dbo].' + @TableName) and OBJECTPROPERTY(id, N'IsUserTable') = 1",
                    SQLConn))
                {
                    SQLComm.Parameters.AddWithValue("@TableName", TableName ?? string.Empty);

                    bool bRes = false;
                    try
                    {
                        if (SQLComm.Connection.State != ConnectionState.Open)
                            SQLComm.Connection.Open();

                        if (Convert.ToInt32(SQLComm.ExecuteScalar()) >= 1)
                            bRes = true;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Exception, ex.ToString());
                    }
                    return bRes;
                }
            }
        }
    }
}
