using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// Commits information about an employee and their association to another device into
    /// the database.
    /// </summary>
    public class CDBCommitEmployee
    {
        //Used for constructing a prepared statement to insert employee information into the database.
        private const string C_STR_INSERT_EMPLOYEE = "proc_QuickConfig_InsertEmployee";

        //Return value asoociated with prepared statements in the database.
        private const string C_STR_RETURN_VALUE = "RETURN_VALUE";

        //Adds an employee to an agent
        private const string C_STR_INSERT_EMPLOYEE_TO_AGENT = "proc_QuickConfig_AddAgentToEmployee";

        //Adds an employee to an extension
        private const string C_STR_INSERT_EMPLOYEE_TO_EXTN = "proc_AddExtensionToEmployee";

        //Device is assumed to be a Real Time device.
        private const int C_I_IS_REALTIME = 1;

        //Handle to the quick config device import information.
        private dsDevices m_dsData;

        //Local housing of errors.
        private CCommitErrorCollection m_colErrors;

        //Flags the device as eligible for real-time updates or to be queued.
        private int m_IsRealTime;

        // Which device type to link to (ie. CFormReader.eDeviceType.Intercomm)
        private CFormReader.eDeviceType m_eLinkToDevice = CFormReader.eDeviceType.Unknown;

        //Connection information for the database.
        private string m_strConn = String.Empty;

        //Used for determining how many employees are being added
        private Management.Messages.GetLicenseInformationResponse m_getLicInfoResponse;

        /// <summary>
        /// Constructs an instance of the commit employee helper.
        /// </summary>
        /// <param name="strConn">The connection string to the database.</param>
        /// <param name="dsData">Information to import into the system.</param>
        /// <param name="getLicInfoResponse">Licensing information.</param>
        public CDBCommitEmployee(string strConn, dsDevices dsData, Management.Messages.GetLicenseInformationResponse getLicInfoResponse)
        {
            m_strConn = strConn;
            m_eLinkToDevice = CFormReader.eDeviceType.Unknown;
            m_dsData = dsData;
            m_colErrors = new CCommitErrorCollection();
            m_getLicInfoResponse = getLicInfoResponse;
        }

        #region Logging and Debug
        /// <summary>
        /// Used for all file logging and debug messages that are written to the configuration client.
        /// </summary>
        /// <param name="eType">The type of message being traced.</param>
        /// <param name="strWho">What the message is about.</param>
        /// <param name="strMsg">The specific message.</param>
        private void LogMsg(eMsgType eType, String strWho, String strMsg)
        {
            Trace.WriteLine(String.Format("{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg));
        }

        #endregion
        #region Properties

        /// <summary>
        /// Flags if the device import should be queued or sent in real time to the media server.
        /// </summary>
        public int IsRealTime
        {
            set { this.m_IsRealTime = value; }
        }

        /// <summary>
        /// Flags if errors were encountered.
        /// </summary>
        public Boolean HasErrors
        {
            get { return m_colErrors.Count > 0; }
        }

        /// <summary>
        /// What type of device to match the employee to.
        /// </summary>
        public CFormReader.eDeviceType LinkToDevice
        {
            get { return this.m_eLinkToDevice; }
            set { this.m_eLinkToDevice = value; }
        }

        /// <summary>
        /// Returns the collection of errors encountered while adding employees to the database.
        /// </summary>
        public CCommitErrorCollection Errors
        {
            get { return m_colErrors; }
        }

        #endregion
        #region Database Transactions

        /// <summary>
        /// Attempts to add an employee to a loaded dataset for a given device.  This should be
        /// passed a dataset that contains a single column of names.
        /// </summary>
        public void Commit()
        {
            if (m_eLinkToDevice == CFormReader.eDeviceType.Unknown)
            {
                throw new ApplicationException(String.Format("Invalid Parameter.  The specified device type {0} is not valid for the implied operation.", m_eLinkToDevice.ToString()));
            }

            //Setup for processing
            SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new System.Data.SqlClient.SqlConnection(this.m_strConn);
            cmd.CommandText = C_STR_INSERT_EMPLOYEE;
            cmd.Connection.Open();
            try
            {
            // Counts this row among the employees being added, starting at one, so the first row
            // checks that at least one voice licence remains.
            int iNumEmployees = 1;

            // The table is picked by the enum name, so each device type value must match a table
            // name in the dataset.
            foreach (DataRow dr in m_dsData.Tables[m_eLinkToDevice.ToString()].Rows)
            {
                String strFirstName = String.Empty;
                String strLastName = String.Empty;
                // A new key is generated per row and sent in and out through @Pkey, then reused to
                // link the employee to the device.
                Guid oPkey = Guid.NewGuid();

                GetName(m_eLinkToDevice, dr, ref strFirstName, ref strLastName);

                // If we are now over the limit, do not add the req'ed licenses!
                if (m_getLicInfoResponse.License.IsLicensedForVoice && (m_getLicInfoResponse.License.Allocation.RemainingVoiceEmployeeLicenses - iNumEmployees) >= 0)
                {
                    // This is okay
                }
                else
                {
                    // This overwrites the field, so the flag stays 0 for all remaining rows in
                    // this run.
                    m_IsRealTime = 0;
                }

                try
                {
                    //Setup the parameters
                    cmd.Parameters.Add("@FirstName", SqlDbType.VarChar, 50, "FirstName").Value = strFirstName;
                    cmd.Parameters.Add("@LastName", SqlDbType.VarChar, 50, "LastName").Value = strLastName;
                    cmd.Parameters.Add("@DevicePkey", SqlDbType.VarChar, 50, "DevicePkey").Value = dr["Pkey"].ToString();
                    cmd.Parameters.Add("@Table", SqlDbType.VarChar, 50, "Table").Value = m_eLinkToDevice.ToString();
                    cmd.Parameters.Add("@IsRT", SqlDbType.Int, 4, "IsRT").Value = m_IsRealTime;
                    cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = oPkey;

                    //ReturnValue is ignored, but may be important for this operation.
                    SqlParameter spRV = cmd.Parameters.Add(C_STR_RETURN_VALUE, SqlDbType.Int);
                    spRV.Direction = ParameterDirection.ReturnValue;
                    // @Pkey is InputOutput, but the link below uses the locally generated key, not
                    // any value the procedure writes back.
                    cmd.Parameters["@Pkey"].Direction = ParameterDirection.InputOutput;
                    cmd.ExecuteScalar();
                    LogMsg(eMsgType.INFORMATION, String.Format("{0}.Commit", this.ToString()), String.Format("Processed employee for {0} {1} ", m_eLinkToDevice.ToString(), dr["Dialable"]));

                    //Associate the member information
                    AddAsMember(dr["Pkey"].ToString(), oPkey.ToString());
                }
                catch (Exception ex)
                {
                    LogMsg(eMsgType.EXCEPTION, String.Format("{0}.Commit", this.ToString()), String.Format("An error occurred adding {0} to the database: {1}", this.m_eLinkToDevice.ToString(), ex.Message));
                    LogDBError(dr, ex);
                }
                finally
                {
                    // Clearing in finally keeps a failed row's parameters from piling up onto the
                    // next row's call.
                    cmd.Parameters.Clear();
                }

                // The count increases even for rows that failed, so failures still use up the
                // licence headroom in this check.
                iNumEmployees++;
            }

            }
            finally
            {
                //Cleanup
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Stores error information.
        /// </summary>
        /// <param name="dr">The row of related data from the table.</param>
        /// <param name="ex">The exception that may have occurred.</param>
        private void LogDBError(DataRow dr, Exception ex)
        {
            // Generate a collection of errors for this quick config.
            if (dr == null)
                return;

            string strReporting;
            // Assumes the row has FKDeviceType and Dialable columns; Reporting is optional and
            // falls back to Dialable.
            CFormReader.eDeviceType eType = (CFormReader.eDeviceType)dr["FKDeviceType"];
            if (dr.Table.Columns.IndexOf("Reporting") < 0)
                strReporting = dr["Dialable"].ToString();
            else
                strReporting = dr["Reporting"].ToString();
            CCommitError err = new CCommitError(eType, dr["Dialable"].ToString(), strReporting, ex.Message);

            m_colErrors.Add(err);
        }

        /// <summary>
        /// Attaches an employee as a member to a given extension.
        /// </summary>
        /// <param name="strPkey">The device's Pkey.</param>
        /// <param name="strEmployee">The employee's Pkey.</param>
        private void AddAsMember(String strPkey, String strEmployee)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = new System.Data.SqlClient.SqlConnection(this.m_strConn);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection.Open();

            // Errors here are traced and passed on to the caller, which adds them to the error
            // collection, so a failed link sets HasErrors.
            try
            {
                // Extension or Station Service
                if (m_eLinkToDevice == CFormReader.eDeviceType.Extension ||
                    m_eLinkToDevice == CFormReader.eDeviceType.ExtensionMultilineSet ||
                    m_eLinkToDevice == CFormReader.eDeviceType.ExtensionStationService)
                {
                    cmd.CommandText = C_STR_INSERT_EMPLOYEE_TO_EXTN;

                    // Both keys are parsed back from strings, so they must be valid Guid text or
                    // the call fails into the catch.
                    cmd.Parameters.Add("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee").Value = new Guid(strEmployee);
                    cmd.Parameters.Add("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension").Value = new Guid(strPkey);
                }
                // Linked to Agent
                else if (m_eLinkToDevice == CFormReader.eDeviceType.Agent)
                {
                    cmd.CommandText = C_STR_INSERT_EMPLOYEE_TO_AGENT;
                    cmd.Parameters.Add("@FKAgent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgent").Value = new Guid(strPkey);
                    cmd.Parameters.Add("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee").Value = new Guid(strEmployee);
                }

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMsg(eMsgType.EXCEPTION, String.Format("{0}.AddAsMember", this.ToString()), String.Format("An error occurred adding {0} members to the database: {1}", this.m_eLinkToDevice.ToString(), ex.Message));
                throw;
            }
            finally
            {
                //Cleanup
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Extracts the necessary names from the device dataset.
        /// </summary>
        /// <param name="eType">The device type.</param>
        /// <param name="dr">The row of data from the dataset.</param>
        /// <param name="strFirst">The first name of the employee.</param>
        /// <param name="strLast">The last name of the employee.</param>
        private void GetName(CFormReader.eDeviceType eType, DataRow dr, ref String strFirst, ref String strLast)
        {
            switch (eType)
            {
                case CFormReader.eDeviceType.Extension:
                case CFormReader.eDeviceType.ExtensionMultilineSet:
                case CFormReader.eDeviceType.ExtensionStationService:
                    // The cast needs the row to come from the Extension table; all three extension
                    // types are read as extension rows.
                    dsDevices.ExtensionRow drT = (dsDevices.ExtensionRow)dr;
                    strFirst = String.Format("Extn {0}", drT.Dialable);
                    strLast = String.Format("Extn {0}", drT.Dialable);
                    break;

                case CFormReader.eDeviceType.Agent:
                    dsDevices.AgentRow drA = (dsDevices.AgentRow)dr;

                    // Blank agent names fall back to "Agent" plus the dialable, so an employee
                    // always gets a non-empty name for agents.
                    if (drA.FirstName.Length > 0)
                        strFirst = drA.FirstName;
                    else
                        strFirst = String.Format("Agent {0}", drA.Dialable);

                    if (drA.LastName.Length > 0)
                        strLast = drA.LastName;
                    else
                        strLast = String.Format("Agent {0}", drA.Dialable);
                    break;

                // Other device types leave both names empty.
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Types of traced messages.
        /// </summary>
        private enum eMsgType
        {
            EXCEPTION = 0,
            ERROR = 1,
            WARNING = 2,
            INFORMATION = 3,
        }
    }
}
