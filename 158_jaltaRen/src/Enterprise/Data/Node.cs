/*
 * Runs the stored procedures that list nodes, add and update a node, and read the agents for
 * nodes; each instance method builds a SqlCommand on the shared connection _CNN. getAll and
 * getAllNodesDetail ask the overridable GetStoredProc for the procedure name, so a subclass such
 * as ICP3300 redirects them by overriding that one method. AddNew and Update turn zero numbers,
 * empty Guids and empty strings into DBNull for many parameters before running their procedure. On
 * a normal return each instance method leaves _CNN closed, so the next call can reuse it.
 * GetAllMediaServers is static and uses its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace jaltaRen.Enterprise.Data
{
	public class Node : BaseEnterprise
	{
		public Node(string connectionString) : base(connectionString)
		{
		}

		/// <summary>
		/// Returns every row of the procedure that GetStoredProc gives for getAll: proc_getAllNodes
		/// on Node, proc_getAllVoice3300 on ICP3300. When the procedure returns no rows, the result
		/// is an empty table, not null.
		/// </summary>
		public DataTable getAll()
		{
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			SqlCommand sqlCmd = new SqlCommand();
			DataTable dt = new DataTable();
			sqlCmd.CommandText = GetStoredProc(StoredProcTypes.getAll);
			sqlCmd.CommandType = CommandType.StoredProcedure;
			sqlCmd.Connection = _CNN;
			dataAdapter.SelectCommand = sqlCmd;
			{
				// Fill opens _CNN itself when it is closed and closes it again afterwards. The
				// connection is then closed but kept, so this instance can run further commands on
				// _CNN after getAll returns.
				dataAdapter.Fill(dt);
				dataAdapter.Dispose();
				_CNN.Close();
				sqlCmd.Dispose();
				sqlCmd = null;
			}
			return dt;
		}

		/// <summary>
		/// Same pattern as getAll, using the getDetail procedure. It also closes _CNN and keeps it,
		/// so this instance can run further commands afterwards.
		/// </summary>
		public DataTable getAllNodesDetail()
		{
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			SqlCommand sqlCmd = new SqlCommand();
			DataTable dt = new DataTable();
			// Node maps getDetail to proc_getAllNodesDetail. ICP3300's GetStoredProc does not list
			// getDetail, so on that class the command text is null.
			sqlCmd.CommandText = GetStoredProc(StoredProcTypes.getDetail);
			sqlCmd.CommandType = CommandType.StoredProcedure;
			sqlCmd.Connection = _CNN;
			dataAdapter.SelectCommand = sqlCmd;
			{
				dataAdapter.Fill(dt);
				dataAdapter.Dispose();
				_CNN.Close();
				sqlCmd.Dispose();
				sqlCmd = null;
			}
			return dt;
		}

		public Guid AddNew(string vName, 
							string vIPAddress, 
							int vIPPort, 
							int vAuditHoldingCallsAfterXXSec, 
							int vAuditPrimeLineCallsAfterXXSec, 
							int vAuditSecondaryLineCallsAfterXXSec, 
							bool vIgnoreAllAgentSecondaryLines, 
							int vNodeType, 
							Guid vSite, 
							Guid vComputer, 
							Guid DefaultCarrierPlan, 
							int NodeNumber, 
							Guid vFailOver, 
							Guid vClusterNameKey, 
							int vMediaServerControllerType, 
							string vUsername, 
							string vPassword, 
							Guid vFKCountry, 
							Guid vFKArea, 
							int vMinDigits, 
							int vMaxDigits, 
							string vPrefixDigits, 
							string vPostfixDigits, 
							bool vIsLicensedForVoice, 
							bool vIsLicensedForCallAccounting,
							string vOutboundDialingPrefix,
							Guid vFKSchdeule,
							int vDataAlarmTimeOutMinutes,
							bool BindToThisIPOnly = false) {
			SqlCommand sqlCmd = new SqlCommand("proc_AddNode", _CNN);
			SqlParameter autoNumber = new SqlParameter();
			// The output direction lets the procedure hand back the new node's Guid, which is read
			// from autoNumber.Value only after ExecuteNonQuery has finished.
			autoNumber.Direction = ParameterDirection.Output;
			autoNumber.SqlDbType = SqlDbType.UniqueIdentifier;
			autoNumber.ParameterName = "@AutoNumber";
			sqlCmd.CommandType = CommandType.StoredProcedure;
			sqlCmd.Parameters.Add(autoNumber);
			{
				sqlCmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = vName;
				sqlCmd.Parameters.Add("@IPAddress", SqlDbType.NVarChar).Value = vIPAddress;
				// System.Math.Abs(true ? -1 : 0) yields 1 and false yields 0, so the bit parameter
				// receives 1 or 0.
				sqlCmd.Parameters.Add("@BindToThisIPOnly", SqlDbType.Bit).Value = System.Math.Abs(BindToThisIPOnly ? -1 : 0);
				sqlCmd.Parameters.Add("@IPPort", SqlDbType.Int).Value = vIPPort;
				// A zero audit interval is sent as DBNull. For example,
				// vAuditHoldingCallsAfterXXSec = 0 stores NULL, while 30 stores 30. The next two
				// lines follow the same rule.
				sqlCmd.Parameters.Add("@AuditHoldingCalls", SqlDbType.Int).Value = (vAuditHoldingCallsAfterXXSec==0 ? DBNull.Value : (object)vAuditHoldingCallsAfterXXSec);
				sqlCmd.Parameters.Add("@AuditPrimeLineCalls", SqlDbType.Int).Value = (vAuditPrimeLineCallsAfterXXSec==0 ? DBNull.Value : (object)vAuditPrimeLineCallsAfterXXSec);
				sqlCmd.Parameters.Add("@AuditSecondaryLineCalls", SqlDbType.Int).Value = (vAuditSecondaryLineCallsAfterXXSec==0 ? DBNull.Value : (object)vAuditSecondaryLineCallsAfterXXSec);
				sqlCmd.Parameters.Add("@IgnoreAllAgentSecondaryLines", SqlDbType.Bit).Value = System.Math.Abs(vIgnoreAllAgentSecondaryLines ? -1 : 0);
				sqlCmd.Parameters.Add("@NodeType", SqlDbType.Int).Value = vNodeType;
				// Site, Computer, DefaultCarrierPlan, FailOver and ClusterNameKey turn Guid.Empty
				// into DBNull. FKCountry, FKArea and FKSchedule further down are sent as given,
				// whether empty or not.
				sqlCmd.Parameters.Add("@Site", SqlDbType.UniqueIdentifier).Value = (vSite==Guid.Empty ? DBNull.Value : (object)vSite);
				sqlCmd.Parameters.Add("@NodeNumber", SqlDbType.Int).Value = NodeNumber;
				sqlCmd.Parameters.Add("@Computer", SqlDbType.UniqueIdentifier).Value = (vComputer==Guid.Empty ? DBNull.Value : (object)vComputer);
				if (DefaultCarrierPlan.Equals(Guid.Empty)) {
					sqlCmd.Parameters.Add("@DefaultCarrierPlan", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
				} else {
					sqlCmd.Parameters.Add("@DefaultCarrierPlan", SqlDbType.UniqueIdentifier).Value = DefaultCarrierPlan;
				}
				if (vFailOver.Equals(Guid.Empty)) {
					sqlCmd.Parameters.Add("@FKFailOver", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
				} else {
					sqlCmd.Parameters.Add("@FKFailOver", SqlDbType.UniqueIdentifier).Value = vFailOver;
				}
				sqlCmd.Parameters.Add("@FKClusterNameKey", SqlDbType.UniqueIdentifier).Value = (vClusterNameKey==Guid.Empty ? DBNull.Value : (object)vClusterNameKey);
				sqlCmd.Parameters.Add("@MediaServerControllerType", SqlDbType.Int).Value = vMediaServerControllerType;
				// Operators.CompareString treats null like the empty string, so a null or empty
				// user name is stored as DBNull, and the password below works the same way.
				if (Operators.CompareString(vUsername, string.Empty, true) != 0) {
					sqlCmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = vUsername;
				} else {
					sqlCmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = DBNull.Value;
				}
				if (Operators.CompareString(vPassword, string.Empty, true) != 0) {
					sqlCmd.Parameters.Add("@Password", SqlDbType.NVarChar).Value = vPassword;
				} else {
					sqlCmd.Parameters.Add("@Password", SqlDbType.NVarChar).Value = DBNull.Value;
				}
				sqlCmd.Parameters.Add("@FKCountry", SqlDbType.UniqueIdentifier).Value = vFKCountry;
				sqlCmd.Parameters.Add("@FKArea", SqlDbType.UniqueIdentifier).Value = vFKArea;
		
				sqlCmd.Parameters.Add("@MinDigits", SqlDbType.Int).Value = vMinDigits;
				sqlCmd.Parameters.Add("@MaxDigits", SqlDbType.Int).Value = vMaxDigits;
				// The digit prefix, the postfix and the outbound dialing prefix follow the same
				// rule: null or empty becomes DBNull.
				sqlCmd.Parameters.Add("@PrefixDigits", SqlDbType.VarChar).Value = Operators.CompareString(vPrefixDigits, string.Empty, true) == 0 ? DBNull.Value : (object)vPrefixDigits;
				sqlCmd.Parameters.Add("@PostfixDigits", SqlDbType.VarChar).Value = Operators.CompareString(vPostfixDigits, string.Empty, true) == 0 ? DBNull.Value : (object)vPostfixDigits;	
				sqlCmd.Parameters.Add("@IsLicensedForVoice", SqlDbType.Bit).Value = vIsLicensedForVoice;
				sqlCmd.Parameters.Add("@IsLicensedForCallAccounting", SqlDbType.Bit).Value = vIsLicensedForCallAccounting;
				sqlCmd.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier).Value = vFKSchdeule;
				sqlCmd.Parameters.Add("@DataAlarmTimeOutMinutes", SqlDbType.Int).Value = vDataAlarmTimeOutMinutes;
				sqlCmd.Parameters.Add("@OutboundDialingPrefix", SqlDbType.VarChar).Value = Operators.CompareString(vOutboundDialingPrefix, string.Empty, true) == 0 ? DBNull.Value : (object)vOutboundDialingPrefix;
				try {
					// Opens the connection explicitly, and the finally block closes it whenever it
					// is not already closed. An exception from Open or ExecuteNonQuery is
					// therefore rethrown with _CNN left closed.
					sqlCmd.Connection.Open();
				sqlCmd.ExecuteNonQuery();} catch (Exception ex) {
					Exception e = ex;					throw e;} finally {
					if (sqlCmd.Connection.State != ConnectionState.Closed) {
						sqlCmd.Connection.Close();}}
				object autoNoObj = autoNumber.Value;
				// A null output value gives Guid.Empty through new Guid(); any other value is cast
				// to Guid.
				return autoNoObj == null ? new Guid() : (Guid)autoNoObj;}}

		/// <summary>
		/// Updates the node whose key is vPKey through proc_UpdateNode. The argument order differs
		/// from AddNew: DefaultCarrierPlan comes before vComputerName, and vDataAlarmTimeOutMinutes
		/// comes before vFKSchedule, so callers passing arguments by position must follow this
		/// list.
		/// </summary>
		public void Update(Guid vPKey, 
							string vName, 
							string vIPAddress, 
							int vIPPort, 
							int vAuditHoldingCallsAfterXXSec, 
							int vAuditPrimeLineCallsAfterXXSec, 
							int vAuditSecondaryLineCallsAfterXXSec, 
							bool vIgnoreAllAgentSecondaryLines, 
							int vNodeType, 
							Guid vSite, 
							Guid DefaultCarrierPlan, 
							Guid vComputerName, 
							Guid vFailOver, 
							Guid vClusterNameKey,
							int vMediaServerControllerType, 
							string vUsername, 
							string vPassword, 
							Guid vFKCountry, 
							Guid vFKArea, 
							int vMinDigits, 
							int vMaxDigits, 
							string vPrefixDigits, 
							string vPostfixDigits, 
							bool vIsLicensedForVoice, 
							bool vIsLicensedForCallAccounting,
							string vOutboundDialingPrefix, 
							int vDataAlarmTimeOutMinutes, 
							Guid vFKSchedule,
							bool BindToThisIPOnly = false) {
			SqlCommand sqlCmd = new SqlCommand("proc_UpdateNode", _CNN);
			sqlCmd.CommandType = CommandType.StoredProcedure;
			// sqlParams is the command's own collection, so adding through sqlParams or through
			// sqlCmd.Parameters fills the same list. Setting it to null later drops only this
			// alias.
			SqlParameterCollection sqlParams = sqlCmd.Parameters;
			sqlParams.Add("@ID", SqlDbType.UniqueIdentifier).Value = vPKey;
			sqlParams.Add("@Name", SqlDbType.NVarChar).Value = vName;
			sqlParams.Add("@IPAddress", SqlDbType.NVarChar).Value = vIPAddress;
			sqlParams.Add("@IPPort", SqlDbType.Int).Value = vIPPort;
			sqlParams.Add("@AuditHoldingCalls", SqlDbType.Int).Value = (vAuditHoldingCallsAfterXXSec==0 ? DBNull.Value : (object)vAuditHoldingCallsAfterXXSec);
			sqlParams.Add("@AuditPrimeLineCalls", SqlDbType.Int).Value = (vAuditPrimeLineCallsAfterXXSec==0 ? DBNull.Value : (object)vAuditPrimeLineCallsAfterXXSec);
			sqlParams.Add("@AuditSecondaryLineCalls", SqlDbType.Int).Value = (vAuditSecondaryLineCallsAfterXXSec==0 ? DBNull.Value : (object)vAuditSecondaryLineCallsAfterXXSec);
			sqlParams.Add("@IgnoreAllAgentSecondaryLines", SqlDbType.Bit).Value = System.Math.Abs(vIgnoreAllAgentSecondaryLines ? -1 : 0);
			sqlParams.Add("@NodeType", SqlDbType.Int).Value = vNodeType;
			// Unlike AddNew, Site and the computer key are sent as given, so Guid.Empty reaches
			// the procedure as an empty Guid rather than NULL.
			sqlParams.Add("@Site", SqlDbType.UniqueIdentifier).Value = vSite;
			sqlParams.Add("@ComputerNameID", SqlDbType.UniqueIdentifier).Value = vComputerName;
			if (DefaultCarrierPlan.Equals(Guid.Empty)) {
				sqlParams.Add("@DefaultCarrierPlan", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
			} else {
				sqlParams.Add("@DefaultCarrierPlan", SqlDbType.UniqueIdentifier).Value = DefaultCarrierPlan;
			}

			sqlParams.Add("@BindToThisIPOnly", SqlDbType.Bit).Value = System.Math.Abs(BindToThisIPOnly ? -1 : 0);
			if (vFailOver.Equals(Guid.Empty)) {
				sqlParams.Add("@FKFailOver", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
			} else {
				sqlParams.Add("@FKFailOver", SqlDbType.UniqueIdentifier).Value = vFailOver;
			}
			sqlParams.Add("@ClusterNameKey", SqlDbType.UniqueIdentifier).Value = (vClusterNameKey==Guid.Empty ? DBNull.Value : (object)vClusterNameKey);
			sqlParams.Add("@MediaServerControllerType", SqlDbType.Int).Value = vMediaServerControllerType;
			if (Operators.CompareString(vUsername, string.Empty, true) != 0) {
				sqlCmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = vUsername;
			} else {
				sqlCmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = DBNull.Value;
			}
			if (Operators.CompareString(vPassword, string.Empty, true) != 0) {
				sqlCmd.Parameters.Add("@Password", SqlDbType.NVarChar).Value = vPassword;
			} else {
				sqlCmd.Parameters.Add("@Password", SqlDbType.NVarChar).Value = DBNull.Value;
			}
			sqlCmd.Parameters.Add("@FKCountry", SqlDbType.UniqueIdentifier).Value = vFKCountry;
			sqlCmd.Parameters.Add("@FKArea", SqlDbType.UniqueIdentifier).Value = vFKArea;
			
			sqlCmd.Parameters.Add("@MinDigits", SqlDbType.Int).Value = vMinDigits;
			sqlCmd.Parameters.Add("@MaxDigits", SqlDbType.Int).Value = vMaxDigits;
			sqlCmd.Parameters.Add("@PrefixDigits", SqlDbType.VarChar).Value = Operators.CompareString(vPrefixDigits, string.Empty, true) == 0 ? DBNull.Value : (object)vPrefixDigits;
			sqlCmd.Parameters.Add("@PostfixDigits", SqlDbType.VarChar).Value = Operators.CompareString(vPostfixDigits, string.Empty, true) == 0 ? DBNull.Value : (object)vPostfixDigits;
			sqlCmd.Parameters.Add("@IsLicensedForVoice", SqlDbType.Bit).Value = vIsLicensedForVoice;
			sqlCmd.Parameters.Add("@IsLicensedForCallAccounting", SqlDbType.Bit).Value = vIsLicensedForCallAccounting;
			sqlCmd.Parameters.Add("@OutboundDialingPrefix", SqlDbType.VarChar).Value = Operators.CompareString(vOutboundDialingPrefix, string.Empty, true) == 0 ? DBNull.Value : (object)vOutboundDialingPrefix;
			sqlCmd.Parameters.Add("@DataAlarmTimeOutMinutes", SqlDbType.Int).Value = vDataAlarmTimeOutMinutes;
			// Here an empty schedule Guid becomes DBNull, whereas AddNew passes vFKSchdeule
			// unchanged.
			sqlCmd.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier).Value = vFKSchedule == Guid.Empty ? DBNull.Value : (object)vFKSchedule;
			sqlParams = null;
			// Uses the same open, run and close-in-finally sequence as AddNew, but returns
			// nothing.
			try {
				sqlCmd.Connection.Open();
			sqlCmd.ExecuteNonQuery();} catch (Exception ex) {
				Exception e = ex;				throw e;} finally {
				if (sqlCmd.Connection.State != ConnectionState.Closed) {
					sqlCmd.Connection.Close();}}
			sqlCmd = null;}

		public object getAssociatedAgents(Guid vID)
		{
			DataTable dataTable = new DataTable();

			SqlCommand sqlCmd = new SqlCommand("proc_Config_Agent_Get", _CNN);
			sqlCmd.CommandType = CommandType.StoredProcedure;
			sqlCmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
			sqlCmd.Parameters.Add("@Node", SqlDbType.UniqueIdentifier).Value = vID;
			sqlCmd.Parameters.Add("@Realtime", SqlDbType.Bit).Value = 0;

			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			dataAdapter.SelectCommand = sqlCmd;
			try
			{
				// Fill opens _CNN if it is closed. The finally block closes it if it is still
				// open, whether the fill succeeded or failed.
				dataAdapter.Fill(dataTable);
			}
			catch (Exception ex)
			{
				Exception e = ex;
				throw e;
			}
			finally
			{
				if (_CNN.State != ConnectionState.Closed)
				{
					_CNN.Close();
				}
				sqlCmd = null;
				dataAdapter = null;
			}
			return dataTable;
		}


		/// <summary>
		/// Lists agents from proc_getAgentsNotForNode with no parameters and returns the DataTable
		/// typed as object. CommandType stays at its default, Text, and SQL Server runs a batch
		/// made up only of a procedure name as a call to that procedure.
		/// </summary>
		public object getNonAssociatedAgents()
		{
			DataTable dataTable = new DataTable();

			SqlCommand sqlCmd = new SqlCommand("proc_getAgentsNotForNode", _CNN);

			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			dataAdapter.SelectCommand = sqlCmd;
			try
			{
				dataAdapter.Fill(dataTable);
			}
			catch (Exception ex)
			{
				Exception e = ex;
				throw e;
			}
			finally
			{
				if (_CNN.State != ConnectionState.Closed)
				{
					_CNN.Close();
				}
				sqlCmd = null;
				dataAdapter = null;
			}
			return dataTable;
		}

		/// <summary>
		/// Supplies the procedure names for getAll, getDetail, getIndividual and Delete; any other
		/// StoredProcTypes value returns null. A subclass that replaces this mapping changes what
		/// getAll and getAllNodesDetail run.
		/// </summary>
		protected override string GetStoredProc(StoredProcTypes eStoredProc)
		{
			string GetStoredProc = default;
			StoredProcTypes switchExpr = eStoredProc;
			switch (switchExpr)
			{
				case StoredProcTypes.getIndividual:
					GetStoredProc = "proc_EnterpriseConfig_GetIndividualNode";
					break;
				case StoredProcTypes.getAll:
					GetStoredProc = "proc_getAllNodes";
					break;
				case StoredProcTypes.Delete:
					GetStoredProc = "proc_DeleteNode";
					break;
				case StoredProcTypes.getDetail:
					GetStoredProc = "proc_getAllNodesDetail";
					break;
			}
			return GetStoredProc;
		}

		/// <summary>
		/// Static, so it needs no Node instance. It builds a new SqlConnection from ConnStr and
		/// runs proc_GetAllNodes through DataUtilities.ExecuteSproc with an empty parameter array,
		/// then returns the resulting DataTable.
		/// </summary>
		public static DataTable GetAllMediaServers(string ConnStr)
		{
			string spName = "proc_GetAllNodes";
			SqlConnection connection = new SqlConnection(ConnStr);
			DataTable retDT = DataUtilities.ExecuteSproc(spName, ref connection, new SqlParameter[0]);
			return retDT;
		}
	}
}
