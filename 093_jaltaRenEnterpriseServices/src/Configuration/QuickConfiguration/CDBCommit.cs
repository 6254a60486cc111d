/*
 * Writes device configuration from a dsDevices data set into SQL Server through stored procedures,
 * one device type per CommitToDB call. CommitToDB routes each type to a writer: plain devices go
 * through Commit, which uses CustomizeCommandByType to build one command per row and writes the
 * returned Pkey and status back into the row. Member tables go through a SqlDataAdapter or a
 * per-row loop, and directory rows go through UpdateViaTelDir. A failing row doesn't stop its
 * batch; it is traced and added to the collection exposed by Errors. Whether extensions are costed
 * depends on the license response and a static counter shared by all instances, and once the
 * costed flag drops to 0 it stays 0 for this instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
using jaltaRen.EnterpriseServices.Management.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    public class CDBCommit
    {
        #region Constants
        /// <summary>
        /// Stored procedure names. CustomizeCommandByType picks one of the insert procedures for
        /// each row; the member procedures and the directory procedure are used by their own
        /// methods.
        /// </summary>
        private const string C_STR_INSERT_TRUNKGROUP = "proc_QuickConfig_InsertTrunkGroup";
        private const string C_STR_INSERT_TRUNK = "proc_QuickConfig_InsertTrunk";
        private const string C_STR_INSERT_TRUNKGROUP_MEMBERS = "proc_QuickConfig_InsertTrunkGroupMembers";
        private const string C_STR_INSERT_EXTENSION = "proc_QuickConfig_InsertExtension";
        private const string C_STR_INSERT_QUEUE = "proc_QuickConfig_InsertQueue";
        private const string C_STR_INSERT_AGENTGROUP = "proc_QuickConfig_InsertAgentGroup";
        private const string C_STR_INSERT_AGENT = "proc_QuickConfig_InsertAgent";
        private const string C_STR_INSERT_QUEUE_MEMBERS = "proc_Insert_tblConfig_QueueAgentGroupMembers";
        private const string C_STR_INSERT_AGENTGROUP_MEMBERS = "proc_Insert_tblConfig_AgentGroupMembers";
        private const string C_STR_UPDATE_DEVICE = "proc_QuickConfig_UpdateViaTelDir";
        private const string C_STR_RETURN_VALUE = "RETURN_VALUE";
        /// <summary>
        /// Output parameter added to every device insert and directory update; its integer value is
        /// copied into the row's CommitStatus column.
        /// </summary>
        private const string C_STR_OUTPUT_PARAMETER = "@IsNew";
        #endregion
        #region Private Member Variables
        /// <summary>
        /// Data set every commit reads from and writes back into (Pkey, CommitStatus and row
        /// errors). Commit and CommitToDB look up its tables by the device type's enum name.
        /// </summary>
        private dsDevices m_dsData;
        /// <summary>
        /// Set by each CommitToDB call; used only in the exception text that Commit traces.
        /// </summary>
        private CFormReader.eDeviceType m_eType;
        private Guid m_iFKMediaServer;
        /// <summary>
        /// Costed flag sent for extensions and directory updates. Commit and UpdateViaTelDir can
        /// set it to 0 when licenses run out, and nothing here raises it again, so later rows and
        /// later calls on this instance also go uncosted.
        /// </summary>
        private int m_iIsCosted;
        /// <summary>
        /// Filled once in the constructor. It is empty if the lookup failed, and CommitToDB then
        /// throws before touching the database.
        /// </summary>
        private string m_strConnection;
        /// <summary>
        /// Collects per-row failures from every CommitToDB call on this instance; nothing here
        /// clears it.
        /// </summary>
        private CCommitErrorCollection m_colErrors;
        /// <summary>
        /// Only used as a label in traced messages; it changes no behaviour.
        /// </summary>
        private enum eMsgType : int
        {
            EXCEPTION,
            ERROR,
            WARNING,
            INFORMATION
        }
        private CFormReader.eDeviceType m_eTelDirType;
      
        GetLicenseInformationResponse m_getLicInfoResponse;

        /// <summary>
        /// Static, so every instance shares it. It holds the 1-based position of the extension row
        /// being committed and is compared with the remaining call accounting licenses. Commit
        /// resets it to 1 at the start of each extension batch and adds 1 after each row.
        /// </summary>
        private static int m_extensionCALicenceCount = 1;

        /// <summary>
        /// True once any row failure has been collected, in this or an earlier CommitToDB call.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return m_colErrors.Count > 0;
            }
        }
        public CCommitErrorCollection Errors
        {
            get
            {
                return m_colErrors;
            }
        }

        /// <summary>
        /// Write-only; the value matters only for CommitToDB with the TelDir type.
        /// </summary>
        public CFormReader.eDeviceType TelDirDeviceType
        {
            set
            {
                m_eTelDirType = value;
            }
        }
        #endregion
        #region Contructor
        /// <summary>
        /// Nothing is committed here. The connection string is read now, and a lookup failure
        /// leaves it empty rather than throwing.
        /// </summary>
        public CDBCommit(dsDevices dsData, Guid iFKMediaServer, int iIsCosted, GetLicenseInformationResponse getLicResponse)
        {
            m_dsData = dsData;
            m_iFKMediaServer = iFKMediaServer;
            m_iIsCosted = iIsCosted;
            m_strConnection = GetConnectionString();
            m_colErrors = new CCommitErrorCollection();
            m_eTelDirType = CFormReader.eDeviceType.Unknown;
            m_getLicInfoResponse = getLicResponse;
        }
        #endregion

        #region Update Methods
        /// <summary>
        /// Sends each directory row to the update procedure over one connection that stays open for
        /// the whole loop. A failure to open isn't caught here and reaches the caller of
        /// CommitToDB.
        /// </summary>
        private void UpdateViaTelDir(int iFKDeviceType)
        {
            SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = new System.Data.SqlClient.SqlConnection(m_strConnection);
            myCommand.CommandText = C_STR_UPDATE_DEVICE;
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            myCommand.Connection.Open();
            
            foreach (dsDevices.TelDirRow dr in m_dsData.TelDir.Rows)
            {
                try
                {
                    // The source column names only matter to data adapters; here every value is
                    // set directly from the row.
                    myCommand.Parameters.Add("@Name", SqlDbType.VarChar, 100, "LastName").Value = dr.Name;
                    myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = dr.Dialable;
                    myCommand.Parameters.Add("@MediaServer", SqlDbType.VarChar, 50, "MediaServer").Value = dr.MediaServer;
                    myCommand.Parameters.Add("@CreateAs", SqlDbType.Int, 4, "CreateAs").Value = iFKDeviceType;

                    // Uses the shared counter as the last extension Commit left it (or its
                    // starting 1) and doesn't advance it, so each directory row is checked against
                    // the same count.
                    if (iFKDeviceType == (int)CFormReader.eDeviceType.Extension)
                    {
                        // Example: with call accounting licensed, 2 remaining licenses and a
                        // counter of 3, 2 - 3 = -1 < 0, so the flag drops to 0. If call accounting
                        // isn't licensed at all, the flag drops to 0 whatever the count.
                        if (!m_getLicInfoResponse.License.IsLicensedForCallAccounting || (m_getLicInfoResponse.License.Allocation.RemainingCallAccountingExtensionLicenses - m_extensionCALicenceCount < 0))
                        {
                            m_iIsCosted = 0;
                        }
                    }

                    myCommand.Parameters.Add("@IsCosted", SqlDbType.Int, 4, "IsCosted").Value = m_iIsCosted;


                    SqlParameter sqlpram = myCommand.Parameters.Add(C_STR_OUTPUT_PARAMETER, SqlDbType.Int);
                    sqlpram.Direction = ParameterDirection.Output;
                    // The procedure's result set is ignored; only the @IsNew output value is used.
                    myCommand.ExecuteScalar();


                    dr["CommitStatus"] = System.Convert.ToInt16(myCommand.Parameters[C_STR_OUTPUT_PARAMETER].Value.ToString());
                    LogMsg(eMsgType.INFORMATION, string.Format("{0}.{1}", this.ToString(), "UpdateViaTelDir"), string.Format("Updated device {0}", dr.Dialable));
                }
                catch (Exception ex)
                {
                    LogMsg(eMsgType.EXCEPTION, string.Format("{0}.{1}", this.ToString(), "UpdateViaTelDir"), string.Format("An error occurred updating devices based on the Elderix Telephone Directory: {0}", ex.Message));
                    // The Dialable value is passed both as the device value and as the reporting
                    // value.
                    m_colErrors.Add(new CCommitError(m_eTelDirType, dr["Dialable"].ToString(), dr["Dialable"].ToString(), ex.Message));
                }
                finally
                {                    
                    // Clearing in finally lets the same command be reused for the next row,
                    // whether or not this one failed; the duplicate parameter names would
                    // otherwise make the next Add calls fail.
                    myCommand.Parameters.Clear();
                }
            }
            myCommand.Connection.Close();
        }
        #endregion
        #region SQL and Command Creation Utility Methods
        /// <summary>
        /// Returns an empty string instead of throwing, so the constructor always succeeds and
        /// CommitToDB does the check.
        /// </summary>
        private string GetConnectionString()
        {
            try
            {
                return ConnectionUtilty.GetConnectionString();
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("EXCEPTION : Error retrieving database connection string. {0}", ex.Message));
            }

            return string.Empty;
        }

        private void LogMsg(eMsgType eType, string strWho, string strMsg)
        {
            // Uses a 12-hour clock ("hh") with no AM/PM marker, so morning and evening times look
            // the same in the trace.
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg));
        }
        private void CustomizeCommandByType(CFormReader.eDeviceType eType, DataRow dr, ref SqlCommand myCommand)
        {
            if (myCommand == null)
                return;
            if (dr == null)
                return;

            switch (eType)
            {
                case CFormReader.eDeviceType.TrunkGroup:
                    {
                        // The cast requires the row to come from the TrunkGroup table; a row from
                        // another table throws InvalidCastException.
                        dsDevices.TrunkGroupRow row = (dsDevices.TrunkGroupRow)dr;
                        myCommand.CommandText = C_STR_INSERT_TRUNKGROUP;
                        myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = row.Dialable;
                        myCommand.Parameters.Add("@Name", SqlDbType.VarChar, 50, "Name").Value = row.Name;
                        // Trunk groups are always sent with call costing turned on (the
                        // do-not-cost flag is 0).
                        myCommand.Parameters.Add("@CallCosting_DoNotCostCalls", SqlDbType.VarChar, 50, "CallCosting_DoNotCostCalls").Value = 0;
                        myCommand.Parameters.Add("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode").Value = row.FKMediaServer;
                        myCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = row.Pkey;
                    }
                    break;
                case CFormReader.eDeviceType.Trunk:
                    {
                        dsDevices.TrunkRow row = (dsDevices.TrunkRow)dr;
                        myCommand.CommandText = C_STR_INSERT_TRUNK;
                        myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = row.Dialable;
                        myCommand.Parameters.Add("@Name", SqlDbType.VarChar, 50, "Name").Value = row.Name;
                        // Trunks take the media server given to the constructor; every other type
                        // takes FKMediaServer from its own row.
                        myCommand.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier, 16, "FKNode").Value = m_iFKMediaServer;
                        myCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = row.Pkey;
                    }
                    break;
                case CFormReader.eDeviceType.Extension:
                    {
                        dsDevices.ExtensionRow row = (dsDevices.ExtensionRow)dr;
                        myCommand.CommandText = C_STR_INSERT_EXTENSION;
                        myCommand.Parameters.Add("@Name", SqlDbType.VarChar, 50, "Name").Value = row.Name;
                        myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = row.Dialable;
                        myCommand.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier, 16, "FKNode").Value = row.FKMediaServer;
                        // This may already be 0 if Commit found the licenses used up on this or an
                        // earlier row.
                        myCommand.Parameters.Add("@IsCosted", SqlDbType.Int, 4, "IsCosted").Value =m_iIsCosted;
                        myCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = row.Pkey;

                    }
                    break;
                case CFormReader.eDeviceType.Queue:
                    {
                        dsDevices.QueueRow row = (dsDevices.QueueRow)dr;
                        myCommand.CommandText = C_STR_INSERT_QUEUE;
                        myCommand.Parameters.Add("@Name", SqlDbType.VarChar, 50, "Name").Value = row.Name;
                        // Queues and agent groups send Reporting and Dialable separately; trunk
                        // groups, trunks, extensions and agents send Dialable as @Reporting.
                        myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = row.Reporting;
                        myCommand.Parameters.Add("@Dialable", SqlDbType.VarChar, 50, "Dialable").Value = row.Dialable;
                        myCommand.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier, 16, "FKNode").Value = row.FKMediaServer;
                        myCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = row.Pkey;
                    }
                    break;
                case CFormReader.eDeviceType.AgentGroup:
                    {
                        dsDevices.AgentGroupRow row = (dsDevices.AgentGroupRow)dr;
                        myCommand.CommandText = C_STR_INSERT_AGENTGROUP;
                        myCommand.Parameters.Add("@Name", SqlDbType.VarChar, 50, "Name").Value = row.Name;
                        myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = row.Reporting;
                        myCommand.Parameters.Add("@Dialable", SqlDbType.VarChar, 50, "Dialable").Value = row.Dialable;
                        myCommand.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier, 16, "FKNode").Value = row.FKMediaServer;
                        myCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = row.Pkey;
                    }
                    break;
                case CFormReader.eDeviceType.Agent:
                    {
                        dsDevices.AgentRow row = (dsDevices.AgentRow)dr;
                        myCommand.CommandText = C_STR_INSERT_AGENT;
                        myCommand.Parameters.Add("@FirstName", SqlDbType.VarChar, 50, "FirstName").Value = row.FirstName;
                        myCommand.Parameters.Add("@LastName", SqlDbType.VarChar, 50, "LastName").Value = row.LastName;
                        myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = row.Dialable;
                        myCommand.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier, 16, "FKNode").Value = row.FKMediaServer;
                        myCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = row.Pkey;
                    }
                    break;
                    
                    // some devices are omitted, because we don't insert QuickScheds, Routing Patterns,
                    // telnums, or Printers
                case CFormReader.eDeviceType.QuickSched:
                case CFormReader.eDeviceType.RoutingPattern:
                case CFormReader.eDeviceType.TelNum:
                case CFormReader.eDeviceType.Printer:
                default:
                    break;
            }
        }

        #endregion

        #region Additional Utility Methods
        #region Queue Members
        /// <summary>
        /// Writes the agent groups first, so their rows get their Pkey back from the database, and
        /// only then links agent groups to queues.
        /// </summary>
        private void CommitQueueMembers()
        {
            if(m_dsData == null)
                return;

            Commit(m_dsData, CFormReader.eDeviceType.AgentGroup);
            CommitMembersToQueue();
        }
        #endregion
        #region Agent Group Members
        /// <summary>
        /// Sends the agent group membership rows through a data adapter that has only an insert
        /// command, so only rows in the Added state are written. The adapter opens and closes its
        /// own connection.
        /// </summary>
        private void CommitAgentGroupMembers()
        {
            // Check for a data set
            if(m_dsData == null)
                return;

            try
            {
                SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
                adapter.InsertCommand = new SqlCommand();
                adapter.InsertCommand.Connection = new System.Data.SqlClient.SqlConnection(m_strConnection);
                adapter.InsertCommand.CommandText = C_STR_INSERT_AGENTGROUP_MEMBERS;
                adapter.InsertCommand.CommandType = CommandType.StoredProcedure;
                adapter.InsertCommand.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier, 16, "FKAgent");
                adapter.InsertCommand.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");

                // With this set, a failing row gets a RowError instead of stopping the update;
                // those rows are copied into the error collection just below.
                adapter.ContinueUpdateOnError = true;
                adapter.Update(m_dsData, m_dsData.AgentGroupMembers.TableName.ToString());

                if (m_dsData.AgentGroupMembers.HasErrors)
                {
                    LogDBMemberError(m_dsData.AgentGroupMembers, CFormReader.eDeviceType.AgentGroupMembers);
                }
            }
            catch (Exception ex)
            {
                LogMsg(eMsgType.EXCEPTION, string.Format("{0}.{1}", this.ToString(), "CommitAgentGroupMembers"), string.Format("An error occurred adding agents to the agent groups: {0}",ex.Message));
            }
        }
        // After the Queues and Agent groups have been committed, we need to get the primary keys
        // for those lines, and use that when we commit them to the queue
        // So we manually commit them.
        private void CommitMembersToQueue()
        {
            // Created outside the try so the finally block can still close its connection.
            SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            try
            {
                myCommand.Connection = new System.Data.SqlClient.SqlConnection(m_strConnection);
                myCommand.Connection.Open();

                myCommand.CommandText = C_STR_INSERT_QUEUE_MEMBERS;
                myCommand.CommandType = CommandType.StoredProcedure;

                // Each row has its own try block. A failing row is traced and added to
                // m_colErrors, and the rows after it are still sent.
                foreach (dsDevices.QueueAgrpMembersRow dr in m_dsData.QueueAgrpMembers.Rows)
                {
                    try
                    {
                    

                        // The source column names have no effect here; the values come straight
                        // from the row.
                        myCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue").Value = dr.FKQueue;
                        myCommand.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup").Value = dr.FKAgentGroup;
                        myCommand.Parameters.Add("@AnswerByPosition", SqlDbType.Int, 4, "AnswerByPosition").Value = dr.AnsBy;

                        myCommand.ExecuteNonQuery();

                        LogMsg(eMsgType.INFORMATION, string.Format("{0}.{1}", "CommitMembersToQueue", "CommitMembersToQueue"), string.Format("Agent Group {0} committed to Queue", dr.FKAgentGroup));
                    }
                    catch (Exception ex)
                    {
                        LogMsg(eMsgType.EXCEPTION, string.Format("{0}.{1}", this.ToString(), "CommitMembersToQueue"), string.Format("An error occurred adding an agent group to a queue: {0}", ex.Message));
                        // Recorded under the Queue type, with the row's first two column values as
                        // the device and reporting values.
                        m_colErrors.Add(new CCommitError(CFormReader.eDeviceType.Queue, dr[0].ToString(), dr[1].ToString(), ex.Message));
                    }
                    finally
                    {
                        myCommand.Parameters.Clear();
                    }
                }
                myCommand.Connection.Close();
            }
            catch(Exception ex)
            {
                LogMsg(eMsgType.EXCEPTION, string.Format("{0}.{1}", this.ToString(), "CommitMembersToQueue"), string.Format("An error occurred adding trunks to the trunk groups: {0}", ex.Message));
            }
            finally
            {
                // Closing an already closed connection has no effect, so this is harmless after
                // the normal close above.
                if (myCommand.Connection != null) { myCommand.Connection.Close(); }
            }
        }

        #endregion
        #region Generic Commit Method
        /// <summary>
        /// Inserts or updates every row of the table named after eCurrentType, one procedure call
        /// per row over a single open connection. Each row gets its Pkey and CommitStatus back, or
        /// an error entry. The table must exist in the data set, because the name lookup returns
        /// null for a missing table.
        /// </summary>
        private void Commit(dsDevices dsCurrentData, CFormReader.eDeviceType eCurrentType)
        {
            if (dsCurrentData == null)
                return;

            SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Connection = new System.Data.SqlClient.SqlConnection(m_strConnection);

            myCommand.Connection.Open();

            if (eCurrentType == CFormReader.eDeviceType.Extension)
            {
                // Restarts the shared counter so the first extension in this batch is number 1.
                m_extensionCALicenceCount = 1;
            }

            foreach (DataRow dr in dsCurrentData.Tables[eCurrentType.ToString()].Rows)
            {               
                try
                {
                    // Example: with 3 remaining licenses, rows 1 to 3 give 2, 1 and 0, which are
                    // not negative, so they keep the current flag. Row 4 gives 3 - 4 = -1, so the
                    // flag drops to 0 for row 4 and for every later row. This only applies when
                    // call accounting is licensed.
                    if ((eCurrentType == CFormReader.eDeviceType.Extension) && (m_getLicInfoResponse.License.IsLicensedForCallAccounting) && (m_getLicInfoResponse.License.Allocation.RemainingCallAccountingExtensionLicenses - m_extensionCALicenceCount < 0))
                    {
                        m_iIsCosted = 0;
                    }
                    CustomizeCommandByType(eCurrentType, dr, ref myCommand);

                    SqlParameter sqlpram = myCommand.Parameters.Add(C_STR_OUTPUT_PARAMETER, SqlDbType.Int);
                    sqlpram.Direction = ParameterDirection.Output;

                    // Seems that for most commits, we are dealing with INSERTS
                    // even if it is just an update, which would normally return a -1
                    // update value, we are returning the existing PKey (which was filled by the createas user
                    // before sending).
                    myCommand.Parameters["@Pkey"].Direction = ParameterDirection.InputOutput;


                    myCommand.ExecuteScalar();
                    // The procedure must return a Guid in @Pkey. A null value converts to an empty
                    // string, and the Guid constructor then throws, which sends the row to the
                    // error path.
                    dr["Pkey"] = new Guid(myCommand.Parameters["@Pkey"].Value.ToString());

                    // A nonzero status already in the row is kept; only 0 is replaced by @IsNew.
                    // The column must not be null, because converting DBNull throws.
                    if (System.Convert.ToInt16(dr["CommitStatus"]) == 0)
                    {
                        dr["CommitStatus"] = System.Convert.ToInt16(myCommand.Parameters[C_STR_OUTPUT_PARAMETER].Value.ToString());
                    }
                    LogMsg(eMsgType.INFORMATION, string.Format("{0}.{1}", this.ToString(), "Commit" + eCurrentType.ToString()), string.Format("Processed {0} {1} ", eCurrentType.ToString(), dr["Dialable"]));
                }
                catch (Exception ex)
                {
                    LogMsg(eMsgType.EXCEPTION, string.Format("{0}.{1}", this.ToString(), "Commit"), string.Format("An error occurred adding {0} to the database: {1}",m_eType.ToString(), ex.Message));
                    // Failures are traced here and added to the error collection, and the loop
                    // goes on to the next row.
                    LogDBError(dr, ex);
                }
                finally
                {
                    myCommand.Parameters.Clear();
                }

                if (eCurrentType == CFormReader.eDeviceType.Extension)
                {
                    // Advanced after each row, failed or not, so a failing extension still uses up
                    // one position in the license count.
                    m_extensionCALicenceCount++;
                }
            }

            myCommand.Connection.Close();
        }

        /// <summary>
        /// Builds the error entry from the row itself. The row must have FKDeviceType and Dialable
        /// columns, and FKDeviceType must hold a value that casts to the enum; otherwise this
        /// throws inside Commit's catch block.
        /// </summary>
        private void LogDBError(DataRow dr, Exception ex)
        {
            if (dr == null)
                return;

            // error could be based on an extension or a queue
            // or a trunk, anything.  We need to figure out what 
            // kind of an object it was that caused the error.
            
            string strReporting = string.Empty;
            CFormReader.eDeviceType eType = (CFormReader.eDeviceType)dr["FKDeviceType"];
            
            
            

            // Tables without a Reporting column report their Dialable value instead.
            if(dr.Table.Columns.IndexOf("Reporting") < 0)
            {
                strReporting = dr["Dialable"].ToString();
            }
            else
            {
                strReporting = dr["Reporting"].ToString();
            }

            CCommitError errCommit = new CCommitError(eType,
                                                        dr["Dialable"].ToString(),
                                                        strReporting,
                                                        ex.Message);
            m_colErrors.Add(errCommit);
        }

        /// <summary>
        /// Turns adapter row errors from a membership table into error entries. The first two
        /// columns stand in for the device and reporting values, and RowError becomes the message.
        /// </summary>
        private void LogDBMemberError(DataTable dtData, CFormReader.eDeviceType eType)
        {
            if (dtData == null)
                return;

            // error could be based on an extension or a queue
            // or a trunk, anything.  We need to figure out what 
            // kind of an object it was that caused the error.

            CCommitError errCommit;

            foreach (System.Data.DataRow row in dtData.Rows)
            {
                if (row.HasErrors)
                {
                    errCommit = new CCommitError(eType,
                        row[0].ToString(),
                        row[1].ToString(),
                        row.RowError);
                    m_colErrors.Add(errCommit);
                }
            }

        }

        /// <summary>
        /// Same mapping as the single-row LogDBError, applied to every row that has a RowError, and
        /// using that RowError as the message.
        /// </summary>
        private void LogDBError(DataTable dtData)
        {
            if (dtData == null)
                return;

            // error could be based on an extension or a queue
            // or a trunk, anything.  We need to figure out what 
            // kind of an object it was that caused the error.
            foreach (System.Data.DataRow row in dtData.Rows)
            {
                if (row.HasErrors)
                {
                    string strReporting = string.Empty;
                    CFormReader.eDeviceType eType = (CFormReader.eDeviceType)row["FKDeviceType"];

                    if (dtData.Columns.IndexOf("Reporting") < 0)
                    {
                        strReporting = row["Dialable"].ToString();
                    }
                    else
                    {
                        strReporting = row["Reporting"].ToString();
                    }

                    CCommitError errCommit = new CCommitError(eType,
                                                                row["Dialable"].ToString(),
                                                                strReporting,
                                                                row.RowError);
                    m_colErrors.Add(errCommit);
                }
            }
        }
        #endregion
        #region Specific Commits
        /// <summary>
        /// Same pattern as the agent group members: an insert-only adapter that continues past
        /// errors, and then the failed rows are copied into the error collection.
        /// </summary>
        private void CommitTrunkGroupMembers()
        {
            // Check for a data set
            if(m_dsData == null)
                return;

            try
            {
                SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
                adapter.InsertCommand = new SqlCommand();
                adapter.InsertCommand.Connection = new System.Data.SqlClient.SqlConnection(m_strConnection);
                adapter.InsertCommand.CommandText = C_STR_INSERT_TRUNKGROUP_MEMBERS;
                adapter.InsertCommand.CommandType = CommandType.StoredProcedure;
                adapter.InsertCommand.Parameters.Add("@FKGroup", SqlDbType.UniqueIdentifier, 16, "FKGroup");
                adapter.InsertCommand.Parameters.Add("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk");

                // Failed rows are marked with a RowError and copied into m_colErrors below.
                adapter.ContinueUpdateOnError = true;
                adapter.Update(m_dsData, m_dsData.TrunkGroupMembers.TableName.ToString());
                if (m_dsData.TrunkGroupMembers.HasErrors)
                {
                    LogDBMemberError(m_dsData.TrunkGroupMembers, CFormReader.eDeviceType.TrunkGroupMembers);
                }

                // The count is every row in the table, including rows that failed.
                LogMsg(eMsgType.INFORMATION, string.Format("{0}.{1}",this.ToString(), "CommitTrunkGroupMembers"), string.Format("{0} Trunk to Trunk Group memberships have been committed", m_dsData.TrunkGroupMembers.Rows.Count));
            }
            catch(Exception ex)
            {
                LogMsg(eMsgType.EXCEPTION, string.Format("{0}.{1}", this.ToString(), "CommitTrunkGroupMembers"), string.Format("An error occurred adding trunks to the trunk groups: {0}", ex.Message));
            }
        }
        #endregion
        #endregion
        #region Public Interface
        /// <summary>
        /// Commits one device type. It throws ApplicationException if there is no connection string
        /// and does nothing if the data set is null or the table is empty.
        /// </summary>
        public void CommitToDB(CFormReader.eDeviceType eType)
        {
            m_eType = eType;
            // check for a db connection
            if (m_strConnection == string.Empty)
            {
                // could not access the DB
                throw new ApplicationException(string.Format("The connection string to the database is empty.  Data can not be committed without a valid connection string.  Run the CCP Manager and try again."));
            }
            else
            {

                // Check the dataset
                if (m_dsData != null)
                {
                    switch (eType)
                    {
                        // Queues are written first, then agent groups, then the
                        // queue-to-agent-group links, so CommitQueueMembers must not run before
                        // the queues are committed.
                        case CFormReader.eDeviceType.Queue:
                            {
                                if (m_dsData.Queue.Rows.Count > 0)
                                {
                                    // commit the queues
                                    Commit(m_dsData, CFormReader.eDeviceType.Queue);

                                    // commit the members
                                    CommitQueueMembers();
                                }
                            }
                            break;
                        case CFormReader.eDeviceType.TrunkGroup:
                        case CFormReader.eDeviceType.Trunk:
                        case CFormReader.eDeviceType.AgentGroup:
                        case CFormReader.eDeviceType.Agent:
                        case CFormReader.eDeviceType.Extension:
                            {
                                // Looks the table up by the enum name, so the table names must
                                // match these enum names.
                                if (m_dsData.Tables[eType.ToString()].Rows.Count > 0)
                                {
                                    Commit(m_dsData, eType);
                                }
                            }
                            break;
                        case CFormReader.eDeviceType.TrunkGroupMembers:
                            {
                                if (m_dsData.TrunkGroupMembers.Rows.Count > 0)
                                {
                                    CommitTrunkGroupMembers();
                                }
                            }
                            break;
                        case CFormReader.eDeviceType.AgentGroupMembers:
                            {
                                if (m_dsData.AgentGroupMembers.Rows.Count > 0)
                                {
                                    CommitAgentGroupMembers();
                                }
                            }
                            break;
                        case CFormReader.eDeviceType.TelDir:
                            {
                                if (m_dsData.TelDir.Rows.Count > 0)
                                {
                                    // Set TelDirDeviceType beforehand; otherwise Unknown is sent
                                    // as @CreateAs.
                                    UpdateViaTelDir((int)m_eTelDirType);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
