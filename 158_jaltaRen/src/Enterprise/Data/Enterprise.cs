/*
 * Wraps SQL Server stored procedures that read, update, delete and create enterprise records and
 * computer-name settings. BaseEnterprise holds a connection string and one SqlConnection per
 * instance, and runs fetch-by-ID and delete generically. It gets the procedure name for each
 * StoredProcTypes value from the subclass through GetStoredProc. Enterprise supplies those names
 * and adds listing, an XML summary, a wide settings update and default-creation calls, several of
 * which pass the shared connection by reference to DataUtilities. The static computer-name methods
 * never touch that shared connection and build their own from the string they receive.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Enterprise.Data
{
    /// <summary>
    /// Base for entity classes that call their procedures through one instance-owned connection.
    /// Subclasses only choose procedure names; command setup and execution live here.
    /// </summary>
    public abstract class BaseEnterprise
    {
        #region "Data members"
        protected string _ConnectionString;
        /// <summary>
        /// Shared by every instance method. Calls to DataUtilities pass this field by ref, so the
        /// callee can assign a different connection object to it, and GetAll swaps in a new one
        /// after each use.
        /// </summary>
        protected SqlConnection _CNN;
        protected Guid _iSecurityRoleID;
        #endregion

        /// <summary>
        /// Enterprise maps only Delete, getIndividual, getAll and Update to a procedure; AddNew and
        /// getDetail come back as null from its GetStoredProc.
        /// </summary>
        protected enum StoredProcTypes
        {
            getIndividual,
            getAll,
            Delete,
            AddNew,
            Update, getDetail
        }

        /// <summary>
        /// Returns the procedure name for the requested operation, or null when the subclass has no
        /// mapping for it.
        /// </summary>
        protected abstract string GetStoredProc(StoredProcTypes eStoredProc);

        /// <summary>
        /// Only builds the connection; nothing is opened until a command runs.
        /// </summary>
        protected BaseEnterprise(string ConnectionString)
        {
            _ConnectionString = ConnectionString;
            _CNN = new SqlConnection(_ConnectionString);
        }
        public virtual DataTable GetIndividual(Guid PKey)
        {
            SqlCommand Cmd = new SqlCommand();
            DataTable Tbl = new DataTable("Base");

            Cmd.CommandText = GetStoredProc(StoredProcTypes.getIndividual);
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = _CNN;

            Cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = PKey;
            SqlDataAdapter Adapter = new SqlDataAdapter();
            Adapter.SelectCommand = Cmd;
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // so no explicit Open is needed here.
            Adapter.Fill(Tbl);
            // An empty result gives null rather than an empty table, so callers must test for null
            // before reading rows.
            if (Tbl.Rows.Count > 0)
            {
                return Tbl;
            }
            return null;
        }

        /// <summary>
        /// Runs the mapped delete procedure for one key, opening and closing the shared connection
        /// explicitly around it.
        /// </summary>
        public object Delete(Guid ID)
        {
            object blRetValue = null;
            DataTable DT = new DataTable("Individual");
            SqlCommand Cmd = new SqlCommand();

            Cmd.CommandText = GetStoredProc(StoredProcTypes.Delete);
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = _CNN;
            // A timeout of 0 makes the command wait with no time limit.
            Cmd.CommandTimeout = 0;

            // '' Link to the specific record from the table
            Cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = ID;

            try
            {
                Cmd.Connection.Open();
                Cmd.ExecuteNonQuery();
                Cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                // Closing before rethrowing leaves the shared connection reusable, since calling
                // Open on an already open SqlConnection throws.
                if (Cmd.Connection.State != ConnectionState.Closed)
                {
                    Cmd.Connection.Close();
                }
                throw ex;
            }
            finally
            {
                Cmd = null;
            }
            return blRetValue;
        }
    }

    public class Enterprise : BaseEnterprise
    {

        //' The constructor
        public Enterprise(string vConnectionString)
            : base(vConnectionString)
        {
        }

        /// <summary>
        /// Returns every row from the mapped list procedure, or an empty table when it yields none.
        /// </summary>
        public DataTable GetAll()
        {
            SqlDataAdapter Adap = new SqlDataAdapter();
            SqlCommand Cmd = new SqlCommand();
            DataTable Tbl = new DataTable();

            Cmd.CommandText = GetStoredProc(StoredProcTypes.getAll);
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = _CNN;

            Adap.SelectCommand = Cmd;
            try
            {
                Adap.Fill(Tbl);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            Adap.Dispose();
            Adap = null;
            // This disposes the shared instance connection and replaces it with a new one built from
            // the same connection string, so later calls on this same object can still use _CNN.
            _CNN.Dispose();
            _CNN = new SqlConnection(_ConnectionString);
            Cmd.Dispose();
            Cmd = null;

            return Tbl;
        }

        /// <summary>
        /// With the error flag set to true, any code that calls this member fails to compile.
        /// </summary>
        [Obsolete("Not supported, use LicenseManager instead", true)]
        public int GetMultiMediaLicensesRemaining()
        {
            SqlCommand Cmd = new SqlCommand();
            SqlParameter ParamTotal = new SqlParameter("@Total", SqlDbType.Int);
            ParamTotal.Direction = ParameterDirection.Output;

            Cmd.CommandText = "proc_GetMultiMediaLicensesRemaining";
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = _CNN;
            Cmd.Parameters.Add(ParamTotal);

            try
            {
                Cmd.Connection.Open();
                Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The shared connection is disposed here and not replaced, unlike in GetAll.
            _CNN.Dispose();
            return Conversions.ToInteger(ParamTotal.Value);
        }

        /// <summary>
        /// Builds one XML string from the summary procedure's result for the given role, wrapping
        /// it in an EnterpriseSummary root element.
        /// </summary>
        public string GetEnterpriseSummary(Guid iSecurityRoleID)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlDataAdapter Adap = new SqlDataAdapter();
            DataTable Tbl = new DataTable();
            Cmd.CommandText = "proc_GetEnterpriseSummaryForXML";
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = _CNN;
            Cmd.Parameters.Add("@SecurityRoleID", iSecurityRoleID);
            Adap.SelectCommand = Cmd;
            try
            {
                Adap.Fill(Tbl);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Leaves the shared connection closed whether Fill succeeded or threw.
                if (Cmd.Connection.State != ConnectionState.Closed)
                {
                    Cmd.Connection.Close();
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<EnterpriseSummary>");

            // The first column of each row is appended in row order. For example, rows holding
            // "<A/>" and "<B/>" give "<EnterpriseSummary><A/><B/></EnterpriseSummary>". No rows
            // give just the empty root pair.
            for (int i = 0; i <= Tbl.Rows.Count - 1; i++)
            {
                sb.Append(Tbl.Rows[i][0]);
            }
            sb.Append("</EnterpriseSummary>");
            return sb.ToString();
        }

        /// <summary>
        /// Maps operations to procedure names; any value without a case leaves the name null.
        /// </summary>
        protected override string GetStoredProc(StoredProcTypes eStoredProc)
        {
            string _StoredProc = null;
            switch (eStoredProc)
            {
                case StoredProcTypes.Delete:
                    _StoredProc = "proc_DeleteEnterprise";
                    break;
                case StoredProcTypes.getIndividual:
                    _StoredProc = "proc_GetIndividualEnterprise";
                    break;
                case StoredProcTypes.getAll:
                    _StoredProc = "proc_GetAllEnterprise";
                    break;
                case StoredProcTypes.Update:
                    _StoredProc = "proc_UpdateEnterprise";
                    break;
            }
            return _StoredProc;
        }

        /// <summary>
        /// Writes all enterprise settings in a single procedure call through the shared connection.
        /// PurgeLifeCycleReportsOlderThanXDays is taken as a string even though the other day
        /// counts are ints.
        /// </summary>
        public void Update(Guid vPKey, string vName, bool vUsesSSL, bool vStartStopSQL, int vSuperAuditorPort, int vSuperAdvisorPort, int vAlternateHTTPPort, string vServerIPAddress, bool bStartStopIIS, int ZipFilesOlderThanXDays, int PurgeReportsOlderThanXDays, string PurgeLifeCycleReportsOlderThanXDays, int DeleteConfigBackupFilesOlderThanXDays, int MaintMinutes, bool ShowWarrantyExpiredSystemMessage, bool ClassifyIntraSwitchTrunkCallsAsTollFraud, bool ClassifySMDRTimeOutAsTollFraud, decimal ClassifyCallsCostingMoreThanThisAmountAsTollFraud, int MiTAIProxyPort, Guid SMTPServerAssociated, int EmalNotificationInterval, bool EnableCriticalEmailAlarm, Guid EmployeeID, string AdminEmailAddress, bool IsCollectedDigitDisplayOn, bool IsScreenPopOn, int ScreenPopType, string CommandLineValue, bool IsEmployeeIDAssociatedWithNewAgents, bool IsEmployeeIDAssociatedWithExtensions, bool IsValidationRunNightly, bool IsLifeCycleReportsOn, bool AutoUpdateClientApps, bool ScreenpopOnNonACDCalls)
        {
            // All parameters are matched by name, so each name must equal the stored procedure's
            // parameter exactly as spelled, including "@EnableCrticalAlaram", "@EmployeePkey" and
            // "@EmailNotificationInterval". The three System.Math.Abs arguments pass an int 0 or 1 rather
            // than a bool, so those columns arrive as Int rather than Bit. "@GlobalResilientDN" is
            // always sent as DBNull.
            DataUtilities.ExecuteSproc(GetStoredProc(StoredProcTypes.Update), ref _CNN, new SqlParameter[] { new SqlParameter("@ID", vPKey), new SqlParameter("@Name", vName), new SqlParameter("@UsesSSL", vUsesSSL), new SqlParameter("@StartStopSQL", System.Math.Abs(vStartStopSQL ? 1 : 0)), new SqlParameter("@SuperAuditorPort", vSuperAuditorPort), new SqlParameter("@SuperAdvisorPort", vSuperAdvisorPort), new SqlParameter("@AlternateHTTPPort", vAlternateHTTPPort), new SqlParameter("@ServerIPAddress", vServerIPAddress), new SqlParameter("@StartStopIIS", System.Math.Abs(bStartStopIIS ? 1 : 0)), new SqlParameter("@ZipFilesOlderThanXDays", ZipFilesOlderThanXDays), new SqlParameter("@PurgeReportsOlderThanXDays", PurgeReportsOlderThanXDays), new SqlParameter("@PurgeLifeCycleReportsOlderThanXDays", PurgeLifeCycleReportsOlderThanXDays), new SqlParameter("@DeleteConfigBackupFilesOlderThanXDays", DeleteConfigBackupFilesOlderThanXDays), new SqlParameter("@MaintMinutes", MaintMinutes), new SqlParameter("@ShowWarrantyExpiredSystemMessage", System.Math.Abs(ShowWarrantyExpiredSystemMessage ? 1 : 0)), new SqlParameter("@ClassifyIntraSwitchTrunkCallsAsTollFraud", ClassifyIntraSwitchTrunkCallsAsTollFraud), new SqlParameter("@ClassifySMDRTimeOutAsTollFraud", ClassifySMDRTimeOutAsTollFraud), new SqlParameter("@ClassifyCallsCostingMoreThanThisAmountAsTollFraud", ClassifyCallsCostingMoreThanThisAmountAsTollFraud), new SqlParameter("@MiTAIProxyPort", MiTAIProxyPort), new SqlParameter("@SMTPServerAssociated", SMTPServerAssociated), new SqlParameter("@EmailNotificationInterval", EmalNotificationInterval), new SqlParameter("@EnableCrticalAlaram", EnableCriticalEmailAlarm), new SqlParameter("@EmployeePkey", EmployeeID), new SqlParameter("@AdminEmailAddress", AdminEmailAddress), new SqlParameter("@IsCollectedDigitDisplayOn", IsCollectedDigitDisplayOn), new SqlParameter("@IsScreenPopOn", IsScreenPopOn), new SqlParameter("@ScreenPopType", ScreenPopType), new SqlParameter("@CommandLineValue", CommandLineValue), new SqlParameter("@IsEmployeeIDAssociatedWithNewAgents", IsEmployeeIDAssociatedWithNewAgents), new SqlParameter("@IsEmployeeIDAssociatedWithExtensions", IsEmployeeIDAssociatedWithExtensions), new SqlParameter("@IsValidationRunNightly", IsValidationRunNightly), new SqlParameter("@IsLifeCycleReportsOn", IsLifeCycleReportsOn), new SqlParameter("@AutoUpdateClientApps", AutoUpdateClientApps), new SqlParameter("@ScreenpopOnNonACDCalls", ScreenpopOnNonACDCalls), new SqlParameter("@GlobalResilientDN",DBNull.Value)});
            // Updates the process-wide SSL setting only after the procedure returns; if the call
            // throws, this line is not reached and the setting keeps its old value.
            jaltaRen.BAL.Settings.Common.SSL = vUsesSSL;
        }

        /// <summary>
        /// Uses a private connection built from the given string, so it can run without an
        /// Enterprise instance.
        /// </summary>
        public static DataTable GetAllComputerNames(string ConnString)
        {
            SqlConnection oSQL = new SqlConnection(ConnString);
            string SprocName = "legacy_proc_Config_GetAllComputers";
            return DataUtilities.ExecuteSproc(SprocName, ref oSQL, new SqlParameter[] { });
        }

        /// <summary>
        /// Same pattern as GetAllComputerNames, using a separate in-use procedure.
        /// </summary>
        public static DataTable GetComuterNamesInUse(string ConnStr)
        {
            SqlConnection oSQL = new SqlConnection(ConnStr);
            string SprocName = "legacy_proc_Config_GetAllComputerNamesInUse";
            return DataUtilities.ExecuteSproc(SprocName, ref oSQL, new SqlParameter[] { });
        }

        public static void UpdateComputerInfo(string connString, string computername, string computerip, Guid Pkey, string AlternateDomainRoot)
        {
            SqlConnection objSQL = new SqlConnection(connString);
            string SprocName = "legacy_proc_Config_UpdateComputerNameByPKey";
            DataUtilities.ExecuteSprocNoReturn(SprocName, ref objSQL, new SqlParameter[] { new SqlParameter("@ComputerName", computername), new SqlParameter("@COmputerIP", computerip), new SqlParameter("@Pkey", Pkey), new SqlParameter("@AlternateDomainRoot", AlternateDomainRoot) });
        }

        public static void DeleteComputerInfo(string connString, Guid Pkey)
        {
            SqlConnection objSQL = new SqlConnection(connString);
            string SprocName = "legacy_proc_Config_DeleteComputerInfo";
            DataUtilities.ExecuteSprocNoReturn(SprocName, ref objSQL, new SqlParameter[] { new SqlParameter("@Pkey", Pkey) });
        }
        /// <summary>
        /// Returns true once the procedure completes; any failure is rethrown, so false is never
        /// returned.
        /// </summary>
        public bool CreateDefaultEnterprise(string Name)
        {
            bool bRetValue = false;
            try
            {
                DataUtilities.ExecuteSprocNoReturn("proc_CreateDefaultEnterprise", ref _CNN, new SqlParameter[] { new SqlParameter("@Name", Name) });
                bRetValue = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRetValue;
        }

        /// <summary>
        /// Runs through the shared instance connection, passed by ref like Update's call.
        /// </summary>
        public void CreateDefaultComputerName(string TranslatedName, Guid ComputerID)
        {
            DataUtilities.ExecuteSprocNoReturn("legacy_proc_EnterpriseConfig_CreateDefaultComputerName", ref _CNN, new SqlParameter[] { new SqlParameter("@Name", TranslatedName), new SqlParameter("@ComputerID", ComputerID) });
        }
    }
}
