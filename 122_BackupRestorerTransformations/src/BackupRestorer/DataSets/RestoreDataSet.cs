/*
 * Loads a backed-up DataSet into a SQL Server database. Restore opens one connection with a
 * serializable transaction, disables constraints on each dataset table, clears existing rows,
 * inserts rows through RestoreTable, applies a queue-column fix, and commits. After the commit,
 * upgrade and maintenance statements and stored procedures run on the same connection outside the
 * transaction. An exclusion XML file and a tables.xml control file in the same folder decide which
 * tables are skipped and which extra tables are cleared, and m_AlreadyDeleted keeps a table from
 * being cleared twice. Errors are caught into LastError, and constraints are re-enabled and the
 * connection closed whatever the outcome.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Data.SqlClient;
using System.Text;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.DataSets
{
    public class RestoreDataSet
    {
        private enum DefaultDateType
        { Floor, Ceiling }

        public enum RestoreResult
        { Complete, Failed }

        public delegate void BeginRestoreTableEventHandler(string sTableName, int iRowCount);

        public delegate void CompleteRestoreTableEventHandler(string sTableName);

        public delegate void RestoreRowEventHandler(string sTableName, int iRowNumber);

        /// <summary>
        /// Holds the names of tables already cleared, plus excluded tables. ArrayList.Contains
        /// compares the names exactly, including letter case.
        /// </summary>
        private readonly ArrayList m_AlreadyDeleted;
        private SqlConnection m_Conn;
        private readonly string m_ConnectionString;
        private readonly DataSet m_DataSet;
        /// <summary>
        /// Created in OpenConnection. Every command run on m_Conn before the commit must set
        /// Transaction to this object, because SqlClient rejects commands on a connection that has
        /// a pending local transaction they are not enlisted in.
        /// </summary>
        private SqlTransaction m_DBTransaction;
        private bool m_EnableDebugLogging;
        /// <summary>
        /// ValidateIncludeTable reads the first column of this DataSet's first table as the list of
        /// excluded table names.
        /// </summary>
        private readonly DataSet m_ExcludeTablesDS;
        private Exception m_LastError;
        private readonly string m_SourceTablesXMLFileName;
        /// <summary>
        /// Set when Restore begins its database work and cleared when it returns or when
        /// RollBackTransaction runs.
        /// </summary>
        private bool m_TransactionPending;

        /// <summary>
        /// The control-file path is built by replacing "ExcludeTables.xml" with "tables.xml" in the
        /// exclusion path. If that text is absent, both paths are the same file. ReadXml throws
        /// here if the exclusion file cannot be read.
        /// </summary>
        public RestoreDataSet(DataSet MyDataSet, string sConnectionString, string sExclueTables)
        {
            m_TransactionPending = false;
            m_ExcludeTablesDS = new DataSet();
            m_AlreadyDeleted = new ArrayList();
            m_ConnectionString = sConnectionString;
            m_DataSet = MyDataSet;
            m_SourceTablesXMLFileName = sExclueTables.Replace("ExcludeTables.xml", "tables.xml");

            m_ExcludeTablesDS.ReadXml(sExclueTables);
        }

        public bool EnableDebugLogging
        {
            get { return m_EnableDebugLogging; }
            set { m_EnableDebugLogging = value; }
        }

        public Exception LastError
        {
            get { return m_LastError; }
        }

        public bool TransactionPending
        {
            get { return m_TransactionPending; }
        }

        public event BeginRestoreTableEventHandler BeginRestoreTable;

        public event CompleteRestoreTableEventHandler CompleteRestoreTable;

        public event RestoreRowEventHandler RestoreRow;

        /// <summary>
        /// Order matters here. Constraints are disabled before deleting and inserting, so that rows
        /// can be removed and added regardless of foreign-key order. Deleting happens before
        /// inserting, so rows are not duplicated. A nonzero iWideOpenMask additionally runs
        /// proc_AdminSecurityRole. Failures are returned as Failed instead of thrown.
        /// </summary>
        public RestoreResult Restore(int iWideOpenMask)
        {
            RestoreResult result;
            try
            {
                OpenConnection();

                m_TransactionPending = true;

                RemoveAllConstraints();
                DeleteExistingRowsFromAllTables();
                RestoreTables();
                FixQueueUpdgradeChange();
                // Commit comes before the upgrade steps. Those run without the transaction, so a
                // failure after this point leaves the restored data in place.
                CommitTransaction();

                // Both checks inspect the backup DataSet, not the database. Each needs its named
                // table to be present where it indexes one.
                if (IsPre4dot2Database())
                    UpgradeReportsRefactoring();

                if (IsBad6120Database())
                    Upgrade6120MediaServers();

                if (iWideOpenMask != 0)
                    RunProcForNoReturnValue("proc_AdminSecurityRole");

                UpdateUser1ForRole0();
                UpdateMediaServerAuditTimes();

                RunProcForNoReturnValue("proc_Maintenance_UpgradeCountries");
                RunProcForNoReturnValue("proc_CreateGlobalContactsForEmployee");
                RunProcForNoReturnValue("proc_UpdateExtensionDefaultEmployeeRelations");
                RunProcForNoReturnValue("proc_Maintenance_UpdateWallSignProperties");
                RunProcForNoReturnValue("proc_Installation_ResetISMDREnabled");
                RunProcForNoReturnValue("proc_Maintenance_UpgradeCustomRateTables");

                m_TransactionPending = false;

                result = RestoreResult.Complete;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, ex.ToString());
                m_LastError = ex;
                // A committed transaction no longer has a Connection. A failure in the post-commit
                // steps therefore skips the rollback, and the restored rows stay in place.
                if (m_DBTransaction != null && m_DBTransaction.Connection != null)
                    RollBackTransaction();
                m_TransactionPending = false;
                result = RestoreResult.Failed;
            }
            finally
            {
                // Re-enables constraints and the employee triggers for every dataset table that
                // exists, on both the success and failure paths.
                ResetAllConstraints();
                CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Requires OpenConnection to have created the transaction first, because m_DBTransaction
        /// is otherwise null.
        /// </summary>
        public void RollBackTransaction()
        {
            m_DBTransaction.Rollback();
            m_TransactionPending = false;
        }

        /// <summary>
        /// Errors on close are logged and swallowed, so the finally block in Restore cannot replace
        /// the result it has already set.
        /// </summary>
        private void CloseConnection()
        {
            try
            {
                m_Conn.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, ex.ToString());
            }
        }

        private void CommitTransaction()
        {
            m_DBTransaction.Commit();
        }

        /// <summary>
        /// A table with no DeleteDataBeforeRestore property is cleared. When the flag is false, the
        /// table is neither cleared nor recorded here, so the control-list pass can still clear it
        /// if its tables.xml flag is true.
        /// </summary>
        private void DeleteExistingRowsFromAllTables()
        {
            foreach (DataTable dataSetTable in m_DataSet.Tables)
            {
                Console.WriteLine("Delete Data From:" + dataSetTable.TableName);

                // Excluded tables are not restored, so they keep their rows; recording them stops
                // the control-list pass below from clearing them.
                if (!ValidateIncludeTable(dataSetTable.TableName))
                {
                    m_AlreadyDeleted.Add(dataSetTable.TableName);
                    continue;
                }

                if (dataSetTable.ExtendedProperties["DeleteDataBeforeRestore"] == null ||
                    Convert.ToBoolean(dataSetTable.ExtendedProperties["DeleteDataBeforeRestore"]))
                {
                    // The format placeholder is filled only for the two date-ranged tables. The
                    // other cases do not use this string.
                    string sCommandSetDateFormat = "SET DATEFORMAT {0}";

                    if (ValidateTableExists(dataSetTable.TableName))
                    {
                        string sSQL;
                        string sStartDate = null;
                        string sEndDate = null;

                        switch (dataSetTable.TableName.ToUpper())
                        {
                            // SET DATEFORMAT MDY makes the server read the month/day/year strings
                            // bound below as month first. This case deletes rows whose startdt
                            // falls in the half-open range from the start date up to the end date.
                            case "TBL6120_FORECAST":
                                sCommandSetDateFormat = string.Format(sCommandSetDateFormat, "MDY");
                                sStartDate = GetDateValue(dataSetTable, "StartDate", DefaultDateType.Floor);
                                // The backup already added a day to the end date, so it is used
                                // as saved and the delete's upper bound matches the backup's.
                                sEndDate = GetDateValue(dataSetTable, "EndDate",
                                                        DefaultDateType.Ceiling);
                                sSQL = string.Format("{0};DELETE FROM ", sCommandSetDateFormat) +
                                       dataSetTable.TableName +
                                       " WHERE startdt >= @StartDate AND startdt < @EndDate";
                                break;

                            // For this table the stored end is moved one further day by
                            // MakeEndDateString, so a saved "3/16/…" becomes "3/17/…". A row is
                            // deleted only when both its StartTime and its EndTime fall inside the
                            // range.
                            case "TBL6120_TIMEOFFTIMEEVENT":
                                sCommandSetDateFormat = string.Format(sCommandSetDateFormat, "MDY");
                                sStartDate = GetDateValue(dataSetTable, "StartDate", DefaultDateType.Floor);
                                sEndDate = MakeEndDateString(GetDateValue(dataSetTable, "EndDate",
                                                                          DefaultDateType.Ceiling));
                                sSQL = string.Format("{0};DELETE FROM ", sCommandSetDateFormat) +
                                       dataSetTable.TableName +
                                       " WHERE StartTime >= @StartDate AND EndTime < @EndDate";
                                break;

                            // Rows with Pkey 1 or lower are kept. The control-list pass applies
                            // the same rule.
                            case "TBLENTERPRISE_COMPUTER":
                                sSQL = "DELETE FROM " + dataSetTable.TableName + " WHERE Pkey > 1";
                                break;

                            default:
                                sSQL = "DELETE FROM " + dataSetTable.TableName;
                                break;
                        }


                        // CommandTimeout is measured in seconds, so this allows a very long
                        // delete. The command must be enlisted in the transaction, as explained on
                        // m_DBTransaction.
                        using (var SQLCommand = new SqlCommand(sSQL, m_Conn)
                        {
                            CommandTimeout = 9000000,
                            Transaction = m_DBTransaction
                        })
                        {
                            // Only the two date cases set sStartDate, and they always set sEndDate
                            // with it, so both parameters are bound together or not at all.
                            if (sStartDate != null)
                            {
                                SQLCommand.Parameters.AddWithValue("@StartDate", sStartDate);
                                SQLCommand.Parameters.AddWithValue("@EndDate", sEndDate);
                            }

                            SQLCommand.ExecuteNonQuery();
                        }

                        // A table is recorded only after its delete has actually run. Tables that
                        // do not exist in the database stay unrecorded.
                        m_AlreadyDeleted.Add(dataSetTable.TableName);
                    }
                }
            }

            DeleteFromControlListWhereNotAlreadyDeleted();
        }

        /// <summary>
        /// Clears tables that appear in tables.xml but were not cleared above, such as tables
        /// absent from the backup, whenever their fourth child reads true. The non-short-circuit
        /// &amp; means that flag is parsed even for tables already cleared, so an unparsable flag
        /// throws in either case.
        /// </summary>
        private void DeleteFromControlListWhereNotAlreadyDeleted()
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(m_SourceTablesXMLFileName);

            foreach (XmlNode selectedTable in xmlDoc.DocumentElement.ChildNodes)
            {
                string sTableName = selectedTable.ChildNodes[0].InnerText;

                if (ValidateTableExists(sTableName))
                {
                    if (!m_AlreadyDeleted.Contains(sTableName) & bool.Parse(selectedTable.ChildNodes[3].InnerText))
                    {
                        string sSQL = "DELETE FROM " + sTableName;

                        if (sTableName.ToUpper() == "TBLENTERPRISE_COMPUTER")
                            sSQL = "DELETE FROM tblEnterprise_Computer WHERE PKey > 1";

                        using (SqlCommand SQLCommand = new SqlCommand(sSQL, m_Conn)
                        {
                            CommandTimeout = 9000000,
                            Transaction = m_DBTransaction
                        })
                        {
                            SQLCommand.ExecuteNonQuery();
                        }

                        // Recording the table keeps a repeated entry in tables.xml from deleting
                        // it a second time.
                        m_AlreadyDeleted.Add(sTableName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of rows affected. No transaction is set on the command, so this is
        /// only usable after the commit, which is where Restore calls it.
        /// </summary>
        private int ExecuteSingleSQLString(string sSQLString)
        {
            using (SqlCommand SQLCommand = new SqlCommand
            {
                Connection = m_Conn,
                CommandType = CommandType.Text,
                CommandText = sSQLString
            })
            {
                return SQLCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs only when the backed-up tblConfig_Queue lacks the column. The flag is then set on
        /// queues whose Mitai queue attributes enable real-time stats during business hours. If the
        /// backup has no tblConfig_Queue, the lookup returns null, the call throws, and Restore
        /// rolls back.
        /// </summary>
        private void FixQueueUpdgradeChange()
        {
            if (!m_DataSet.Tables["tblConfig_Queue"].Columns.
                      Contains("GenerateRealTimeStatsDuringBusHoursOnly"))
            {
                using (var SQLCommand = new SqlCommand("UPDATE tblConfig_Queue " +
                "SET GenerateRealTimeStatsDuringBusHoursOnly = 1 " +
                "WHERE (Pkey IN (SELECT FKQueue FROM tblConfig_Attributes_Mitai_Queue " +
                "WHERE (RealTimeStatsDuringBusinessHoursOnly = 1)))", m_Conn)
                {
                    CommandTimeout = 9000000,
                    Transaction = m_DBTransaction
                })
                {
                    SQLCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the stored property text when it is present and not empty. Otherwise, Ceiling
        /// gives the current date plus 100 years and Floor gives the current date minus a fixed
        /// span, both formatted as month/day/year. Each part is computed from its own DateTime.Now
        /// reading.
        /// </summary>
        private static string GetDateValue(DataTable table, string attr, DefaultDateType defaultDate)
        {
            DateTime tmpNow = DateTime.Now;

            if (null == table.ExtendedProperties[attr] ||
                table.ExtendedProperties[attr].Equals(string.Empty))
            {
                if (defaultDate == DefaultDateType.Ceiling)
                    return string.Format("{0}/{1}/{2}", tmpNow.AddYears(100).Month,
                                         tmpNow.AddYears(100).Day, tmpNow.AddYears(100).Year);

                // 356 * 100 is 35,600 days. All three spans are equal, so month, day and year all
                // come from the same offset.
                var dayDiff = new TimeSpan(356 * 100, 0, 0, 0);

                var monthDiff = new TimeSpan(356 * 100, 0, 0, 0);

                var yearDiff = new TimeSpan(356 * 100, 0, 0, 0);


                return new StringBuilder().Append(DateTime.Now.Subtract(monthDiff).Month).Append("/").Append(
                    DateTime.Now.Subtract(dayDiff).Day).Append("/").Append(DateTime.Now.Subtract(yearDiff).Year).
                    ToString();
            }

            return table.ExtendedProperties[attr].ToString();
        }

        /// <summary>
        /// Reports true when the backup has nodes with FKNodeType 18 but no
        /// tblEnterpriseConfig_Node_Attributes_CCS6120 table. The node table must exist in the
        /// backup, or Select is called on null.
        /// </summary>
        private bool IsBad6120Database()
        {
            var res = m_DataSet.Tables["tblEnterpriseConfig_Node"].Select("FKNodeType=18");
            bool t6120AttribExist = m_DataSet.Tables.Contains("tblEnterpriseConfig_Node_Attributes_CCS6120");

            if (res.Length != 0 & !t6120AttribExist) //bad restore
                return true;

            return false;
        }

        /// <summary>
        /// A backup without tblReport_Base is treated as the older report layout, and
        /// UpgradeReportsRefactoring then runs for it.
        /// </summary>
        private bool IsPre4dot2Database()
        {
            if (m_DataSet.Tables.Contains("tblReport_Base"))
                return false;

            return true;
        }

        /// <summary>
        /// Drops anything after the first space, splits the rest on '/' as month/day/year, and adds
        /// one day. For example, "3/31/&lt;year&gt; 12:00" becomes "4/1/&lt;year&gt;". The input
        /// needs three numeric parts, or the conversion throws.
        /// </summary>
        private static string MakeEndDateString(string sMDYDate)
        {
            if (sMDYDate.IndexOf(" ") != -1)
                sMDYDate = sMDYDate.Substring(0, sMDYDate.IndexOf(" "));

            string[] tmp = sMDYDate.Split(new []{'/'});

            var tmpDate = new DateTime(Convert.ToInt32(tmp[2]),
                                       Convert.ToInt32(tmp[0]), Convert.ToInt32(tmp[1]));

            tmpDate = tmpDate.AddDays(1);

            var sb = new StringBuilder();
            sb.Append(tmpDate.Month.ToString());
            sb.Append("/");
            sb.Append(tmpDate.Day.ToString());
            sb.Append("/");
            sb.Append(tmpDate.Year.ToString());
            return sb.ToString();
        }

        private void OpenConnection()
        {
            m_Conn = new SqlConnection(m_ConnectionString);
            m_Conn.Open();
            // Serializable isolation holds range locks until the commit, so the deletes and
            // inserts see a stable view of the touched tables.
            m_DBTransaction = m_Conn.BeginTransaction(IsolationLevel.Serializable);
        }

        /// <summary>
        /// NOCHECK CONSTRAINT ALL disables foreign-key and check constraints on every dataset table
        /// that exists, excluded tables included. The employee table also has one trigger disabled
        /// by name, so inserted rows do not fire it.
        /// </summary>
        private void RemoveAllConstraints()
        {
            foreach (DataTable Table in m_DataSet.Tables)
            {
                Console.WriteLine("Constraints: " + Table.TableName);

                if (ValidateTableExists(Table.TableName))
                {
                    using (SqlCommand SQLCommand = new SqlCommand("ALTER TABLE " + Table.TableName +
                        " NOCHECK CONSTRAINT ALL", m_Conn)
                    {
                        CommandTimeout = 9000000,
                        Transaction = m_DBTransaction
                    })
                    {
                        SQLCommand.ExecuteNonQuery();

                        if (Table.TableName.ToUpper().Equals("TBLCONFIG_EMPLOYEE"))
                        {
                            SQLCommand.CommandText = "ALTER TABLE tblConfig_Employee DISABLE TRIGGER tr_Insert_Update_Employee";
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The employee table re-enables all of its triggers, not only the one disabled earlier.
        /// </summary>
        private void ResetAllConstraints()
        {
            foreach (DataTable Table in m_DataSet.Tables)
            {
                Console.WriteLine("Reset Constraints: " + Table.TableName);

                if (ValidateTableExists(Table.TableName))
                {
                    using (SqlCommand SQLCommand = new SqlCommand("ALTER TABLE " + Table.TableName + " CHECK CONSTRAINT ALL", m_Conn)
                    {
                        CommandTimeout = 9000000,
                        Transaction = m_DBTransaction
                    })
                    {
                        SQLCommand.ExecuteNonQuery();

                        if (Table.TableName.ToUpper().Equals("TBLCONFIG_EMPLOYEE"))
                        {
                            SQLCommand.CommandText = "ALTER TABLE tblConfig_Employee ENABLE TRIGGER ALL";
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// BeginRestoreTable and CompleteRestoreTable fire for every dataset table, even excluded
        /// or missing ones, so progress counts match the DataSet. RestoreTable performs the row
        /// inserts inside the shared transaction and reports each row through RowInsertedBridge.
        /// </summary>
        private void RestoreTables()
        {
            foreach (DataTable Table in m_DataSet.Tables)
            {
                if (BeginRestoreTable != null)
                    BeginRestoreTable(Table.TableName, Table.Rows.Count);

                if (ValidateIncludeTable(Table.TableName))
                {
                    Console.WriteLine("Restore: " + Table.TableName);

                    if (ValidateTableExists(Table.TableName))
                    {
                        var myRestoreTable = new RestoreTable(Table, m_Conn, RowInsertedBridge,
                            m_DBTransaction, @"c:\Elderix6110ZENVAFENRestore_Log.txt")
                        {
                            EnableDebugLogging = m_EnableDebugLogging
                        };
                        myRestoreTable.Restore();
                    }
                }

                if (CompleteRestoreTable != null)
                    CompleteRestoreTable(Table.TableName);
            }
        }

        /// <summary>
        /// Reorders the callback's (counter, name) arguments into the (name, row) order that
        /// RestoreRow expects.
        /// </summary>
        private void RowInsertedBridge(int iRowCounter, string sTableName)
        {
            if (RestoreRow != null)
                RestoreRow(sTableName, iRowCounter);
        }

        /// <summary>
        /// Runs the named procedure without a transaction, so it is only usable after the commit.
        /// The connection is opened if it is not already open.
        /// </summary>
        private void RunProcForNoReturnValue(string procName)
        {
            using (var cmd = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                Connection = m_Conn,
                CommandText = procName
            })
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Values below 4 are raised to 5, and values of 4 or more are left unchanged. For example,
        /// 3 becomes 5, while 4 stays 4. Each column is updated by its own statement.
        /// </summary>
        private void UpdateMediaServerAuditTimes()
        {
            string sSQLStatment;

            sSQLStatment = string.Format(@"UPDATE tblEnterpriseConfig_Node SET FKAuditHoldingCallsAfterXXSecs = 5 WHERE FKAuditHoldingCallsAfterXXSecs < 4");
            ExecuteSingleSQLString(sSQLStatment);

            sSQLStatment = string.Format(@"UPDATE tblEnterpriseConfig_Node SET FKAuditPrimeLineCallsAfterXXSecs = 5 WHERE FKAuditPrimeLineCallsAfterXXSecs < 4");
            ExecuteSingleSQLString(sSQLStatment);

            sSQLStatment = string.Format(@"UPDATE tblEnterpriseConfig_Node SET FKAuditSecondaryLineCallsAfterXXSecs = 5 WHERE FKAuditSecondaryLineCallsAfterXXSecs < 4");
            ExecuteSingleSQLString(sSQLStatment);
        }

        /// <summary>
        /// Sets FKSecurityRole to 0 for the row with Pkey 1 and traces the affected count, which is
        /// 0 when no such row exists.
        /// </summary>
        private void UpdateUser1ForRole0()
        {
            var rowsaffected = ExecuteSingleSQLString("UPDATE tblConfig_Attributes_User_Employee SET FKSecurityRole=0 WHERE Pkey=1");

            Trace.WriteLine(string.Format(@"Updating tblConfig_Attributes_User_Employee, setting FKSecurityRole to 0 where Pkey is 1, rows affected is: {0}", rowsaffected.ToString()));
        }

        /// <summary>
        /// Inserts one attribute row with fixed port values for each type-18 node found in the
        /// backup. This runs after the commit without a transaction, so each insert stands on its
        /// own.
        /// </summary>
        private void Upgrade6120MediaServers()
        {
            foreach (DataRow Row in m_DataSet.Tables["tblEnterpriseConfig_Node"].Select("FKNodeType=18"))
            {
                int rowsaffected;

                using (var cmd = new SqlCommand(@"INSERT INTO tblEnterpriseConfig_Node_Attributes_CCS6120 " +
                    "(FKNode,TCPPort,BiDirPort,HTTPPort) VALUES (@FKNode,5555,5556,5557)", m_Conn))
                {
                    cmd.Parameters.AddWithValue("@FKNode", Row["Pkey"]);
                    rowsaffected = cmd.ExecuteNonQuery();
                }

                Trace.WriteLine(string.Format(@"Adding 6120 attributes for node pkey: {0}, rows affected is: {1}",
                                                Row["Pkey"].ToString(), rowsaffected.ToString()));
            }
        }

        /// <summary>
        /// The column is dropped only when INFORMATION_SCHEMA shows it exists, so a repeated run
        /// does not fail on this statement. The embedded upgrade script then runs on the same
        /// connection.
        /// </summary>
        private void UpgradeReportsRefactoring()
        {
            using (var cmd = new SqlCommand("IF EXISTS " +
                         "(SELECT column_name " +
                          "from INFORMATION_SCHEMA.columns " +
                          "WHERE column_name='upgrade_completed' " +
                          "and table_name='tblReport_Schedule') " +
                              "BEGIN" +
                                 "  ALTER TABLE tblReport_Schedule DROP COLUMN upgrade_completed END ")
            {
                Connection = m_Conn
            })
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                cmd.ExecuteNonQuery();

                var sqlScript = new SQLScripts();
                sqlScript.ExecuteSQLFile(Properties.Resources.UpgradeReportsV4toV4,
                                             cmd.Connection);
            }
        }

        /// <summary>
        /// Returns true when no exclusion row's first column exactly equals the name, with
        /// case-sensitive comparison. An empty exclusion table therefore includes every table.
        /// </summary>
        private bool ValidateIncludeTable(string tableName)
        {
            return m_ExcludeTablesDS.Tables[0].Rows.Cast<DataRow>().
                All(current => !string.Equals(current[0].ToString(), tableName));
        }

        /// <summary>
        /// Unlike the backup-side version, this check uses the shared connection and transaction,
        /// and errors propagate to the caller. It is also called from ResetAllConstraints after the
        /// transaction has finished.
        /// </summary>
        private bool ValidateTableExists(string TableName)
        {
            bool bRes = false;

            using (SqlCommand SQLComm = new SqlCommand(
                    @"SELECT count(*) from sysobjects WHERE id = object_id(N'[dbo].' + @TableName) and OBJECTPROPERTY(id, N'IsUserTable') = 1")
            {
                Transaction = m_DBTransaction,
                Connection = m_Conn
            })
            {
                SQLComm.Parameters.AddWithValue("@TableName", TableName ?? string.Empty);

                if (SQLComm.Connection.State != ConnectionState.Open)
                    SQLComm.Connection.Open();

                if (Convert.ToInt32(SQLComm.ExecuteScalar()) >= 1)
                    bRes = true;

                return bRes;
            }
        }
    }
}
