/*
 * Data access for agent groups and two role record types, all through stored procedures on the
 * inherited connection _objCNN. AgentGroup saves groups with a duplicate check on the reporting
 * value, reads members and non-members, and adds or removes links to groups and queues. Single IDs
 * go through DataUtilities; ArrayList input runs inside one ReadCommitted transaction that the
 * method opens, commits or rolls back, and closes itself. AgentGroupExchangeRole and
 * AgentGroupFaxRole only add and update their rows and map their own procedure names.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using jaltaRen.Lookup;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;


namespace jaltaRen.Configuration.Data
{
	public class AgentGroup : jaltaRen.Configuration.Data.BaseDeviceGroupData, jaltaRen.Configuration.Data.IIsMemberData
	{
		private const string SPROC_PARAM_GROUP_NAME = "@GroupName";
		private const string SPROC_PARAM_GROUPID = "@GroupID";
		private const string SPROC_PARAM_DEVICEID = "@DeviceID";
		private const string SPROC_PARAM_AGENTGROUPID = "@AgentGroupID";
		private const string SPROC_PARAM_QUEUEID = "@QueueID";
		/// <summary>
		/// Error code used in PFDataException when a save reports a duplicate reporting value.
		/// </summary>
		private const int DUP_REPORTING = 10;
		
		/// <summary>
		/// Keeps the caller's security role and turns on _bSecurityAppliesToDevice; both are
		/// inherited fields.
		/// </summary>
		public AgentGroup(string vstrConnString, Guid iSecurityRole):base(vstrConnString)
		{
			_iSecurityRole = iSecurityRole;
			_bSecurityAppliesToDevice = true;
		}

		/// <summary>
		/// Maps each operation to a procedure. Any operation not listed throws, AddNew and Update
		/// among them, since those methods name their procedures directly.
		/// </summary>
		protected override string getStoredProc(jaltaRen.Configuration.Data.BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			string getStoredProc;
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.Delete:
					getStoredProc = "legacy_proc_Config_DeleteAgentGroup";
					break;
				case BaseDeviceData.enuStoredProcName.getAll:
					getStoredProc = "legacy_proc_Config_getAllAgentGroups";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					getStoredProc = "legacy_proc_Config_getIndividualAgentGroup";
					break;
				case BaseDeviceData.enuStoredProcName.getMembers:
					getStoredProc = "legacy_proc_Config_getAgentsInAgentGroup";
					break;
				case BaseDeviceData.enuStoredProcName.getNonMembers:
					getStoredProc = "legacy_proc_Config_getAgentsNotInAgentGroup";
					break;
				case BaseDeviceData.enuStoredProcName.getMembersOf:
					getStoredProc = "legacy_proc_Config_getAgentGroupsInTeam";
					break;
				case BaseDeviceData.enuStoredProcName.getNonMembersOf:
					getStoredProc = "legacy_proc_Config_getAgentGroupsNotInTeam";
					break;
				case BaseDeviceData.enuStoredProcName.AddToGroup:
					getStoredProc = "legacy_proc_Config_AddAgentGroupToTeam";
					break;
				case BaseDeviceData.enuStoredProcName.RemoveFromGroup:
					getStoredProc = "legacy_proc_Config_RemoveAgentGroupFromTeam";
					break;
				default:
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
			return getStoredProc;
		}

		public Guid AddNew(string vstrGroupName, string vstrReporting, string vstrDialable, Guid vintNode, Guid vFailOver, bool vActive)
		{
			Guid AddNew;
			
			var returnValue = new SqlParameter();
			returnValue.Direction = ParameterDirection.ReturnValue;
			returnValue.SqlDbType = System.Data.SqlDbType.Int;
			AddNew = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddAgentGroup", _objCNN, returnValue, new SqlParameter(SPROC_PARAM_GROUP_NAME, vstrGroupName), new SqlParameter("@Reporting", vstrReporting), new SqlParameter("@FKNode", vintNode), new SqlParameter("@Dialable", vstrDialable), new SqlParameter("@FKFailOver", RuntimeHelpers.GetObjectValue(Interaction.IIf(vFailOver == Guid.Empty, DBNull.Value, vFailOver))), new SqlParameter("@isActive", vActive));
			if (Operators.ConditionalCompareObjectGreater(returnValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, new string[]
				{
					vstrReporting
				});
			}
			return AddNew;
		}

		public void Update(Guid vintID, string vstrGroupName, string vstrReporting, string vstrDialable, Guid vintNode, Guid vFailOver, bool vActive)
		{
			
			var returnValue = new SqlParameter();
			returnValue.Direction = ParameterDirection.ReturnValue;
			returnValue.SqlDbType = System.Data.SqlDbType.Int;
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateAgentGroup", ref _objCNN, new SqlParameter("@ID", vintID), new SqlParameter(SPROC_PARAM_GROUP_NAME, vstrGroupName), new SqlParameter("@Reporting", vstrReporting), new SqlParameter("@FKNode", vintNode), new SqlParameter("@Dialable", vstrDialable), new SqlParameter("@FKFailOver", RuntimeHelpers.GetObjectValue(Interaction.IIf(vFailOver == Guid.Empty, DBNull.Value, vFailOver))), new SqlParameter("@isActive", vActive), returnValue);
			if (Operators.ConditionalCompareObjectGreater(returnValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, new string[]
				{
					vstrReporting
				});
			}
		}

		/// <summary>
		/// The single-ID form runs without an explicit transaction and discards the DataTable that
		/// ExecuteSproc returns.
		/// </summary>
		public void AddToGroup(Guid vintDeviceID, Guid vintGroupID)
		{
			DataUtilities.ExecuteSproc(this.getStoredProc(BaseDeviceData.enuStoredProcName.AddToGroup), ref _objCNN, new SqlParameter(SPROC_PARAM_DEVICEID, vintDeviceID), new SqlParameter(SPROC_PARAM_GROUPID, vintGroupID));
		}

		/// <summary>
		/// Adds every ID in the list under one transaction, so either all rows go in or none do.
		/// _objCNN must be closed on entry, because SqlConnection.Open throws on an open
		/// connection. An empty list commits an empty transaction.
		/// </summary>
		public void AddToGroup(ArrayList vintDeviceID, Guid vintGroupID)
		{
			var vstrCommandText = new SqlCommand();
			string vstrSproc = this.getStoredProc(BaseDeviceData.enuStoredProcName.AddToGroup);
			vstrCommandText.CommandText = vstrSproc;
			vstrCommandText.Connection = _objCNN;
			vstrCommandText.CommandType = CommandType.StoredProcedure;
			_objCNN.Open();
			SqlTransaction saveTrans;
			try
			{
				// If the transaction cannot start, the connection is closed before the error
				// propagates, so a later call can open it again.
				saveTrans = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			vstrCommandText.Transaction = saveTrans;
			int i = 0;
			while (i <= vintDeviceID.Count - 1)
			{
				// Parameters are cleared on each pass because one command object is reused for
				// every element.
				vstrCommandText.Parameters.Clear();
				try
				{
					// Each element is turned into text and parsed as a Guid, so it may be a Guid
					// or its string form. A bad element, or any procedure error, rolls back all
					// earlier rows, closes the connection and rethrows.
					string text = Conversions.ToString(vintDeviceID[i]);
					vstrCommandText.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = new Guid(text);
					vstrCommandText.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;
					vstrCommandText.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					var ex2 = ex;
					saveTrans.Rollback();
					_objCNN.Close();
					throw ex2;
				}
				i++;
			}
			try
			{
				// A failed commit also closes the connection before rethrowing.
				saveTrans.Commit();
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			if (_objCNN.State != ConnectionState.Closed)
			{
				_objCNN.Close();
			}
			vstrCommandText = null;
			saveTrans = null;
		}

		public DataTable getMembersOf(Guid vintID)
		{
			return DataUtilities.ExecuteSproc(this.getStoredProc(BaseDeviceData.enuStoredProcName.getMembersOf), ref _objCNN, new SqlParameter("@ID", vintID));
		}

		public DataTable getNonMembersOf(Guid vintId)
		{
			return DataUtilities.ExecuteSproc(this.getStoredProc(BaseDeviceData.enuStoredProcName.getNonMembersOf), ref _objCNN, new SqlParameter("@ID", vintId));
		}

		/// <summary>
		/// Uses the same transactional pattern as the list form of AddToGroup, but calls the
		/// RemoveFromGroup procedure. At the end it closes the connection without a state check;
		/// Close on an already closed SqlConnection does nothing.
		/// </summary>
		public void RemoveFromGroup(ArrayList vintDeviceID, Guid vintGroupID)
		{
			var vstrCommandText = new SqlCommand();
			string vstrSproc = this.getStoredProc(BaseDeviceData.enuStoredProcName.RemoveFromGroup);
			vstrCommandText.CommandText = vstrSproc;
			vstrCommandText.Connection = _objCNN;
			vstrCommandText.CommandType = CommandType.StoredProcedure;
			_objCNN.Open();
			SqlTransaction saveTrans;
			try
			{
				saveTrans = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			vstrCommandText.Transaction = saveTrans;
			int i = 0;
			while (i <= vintDeviceID.Count - 1)
			{
				vstrCommandText.Parameters.Clear();
				try
				{
					string text = Conversions.ToString(vintDeviceID[i]);
					vstrCommandText.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = new Guid(text);
					vstrCommandText.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;
					vstrCommandText.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					var ex2 = ex;
					saveTrans.Rollback();
					_objCNN.Close();
					throw ex2;
				}
				i++;
			}
			try
			{
				saveTrans.Commit();
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			_objCNN.Close();
			vstrCommandText = null;
			saveTrans = null;
		}

		/// <summary>
		/// Unlike the single-ID AddToGroup, this form calls ExecuteSprocNoReturn.
		/// </summary>
		public void RemoveFromGroup(Guid vintDeviceID, Guid vintGroupID)
		{
			DataUtilities.ExecuteSprocNoReturn(this.getStoredProc(BaseDeviceData.enuStoredProcName.RemoveFromGroup), ref _objCNN, new SqlParameter(SPROC_PARAM_DEVICEID, vintDeviceID), new SqlParameter(SPROC_PARAM_GROUPID, vintGroupID));
		}

		/// <summary>
		/// Only enuExchange and FaxRole choose a procedure; for any other role, vstrSQL stays null.
		/// </summary>
		public DataTable getAgentGroupRole(AgentGroupRoles venuRole, Guid vintAgentGroupID)
		{
			DataTable getAgentGroupRole;
			string vstrSQL = null;
			
			switch (venuRole)
			{
				case AgentGroupRoles.enuExchange:
					vstrSQL = "legacy_proc_Config_getAgentGroupExchangeAttributes";
					break;
				case AgentGroupRoles.FaxRole:
					vstrSQL = "legacy_proc_Config_getAgentGroupFaxAttributes";
					break;
			}
			var cmd = new SqlCommand();
			var dt = new DataTable();
			cmd.Connection = _objCNN;
			cmd.CommandText = vstrSQL;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = vintAgentGroupID;
			// The adapter is held in the inherited _objDA only while filling and is then set to
			// null, so this replaces any adapter already stored there. Fill opens and closes
			// _objCNN itself when it is closed.
			base._objDA = new SqlDataAdapter();
			base._objDA.SelectCommand = cmd;
			base._objDA.Fill(dt);
			cmd = null;
			base._objDA = null;
			// Returns null, not an empty table, when no rows come back, so callers must check for
			// null.
			if (dt.Rows.Count > 0)
			{
				getAgentGroupRole = dt;
			}
			else
			{
				getAgentGroupRole = null;
			}
			return getAgentGroupRole;
		}

		public void AddToQueue(Guid vintAgentGroupID, Guid vintQueueID)
		{
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_AddAgentGroupToQueue", ref _objCNN, new SqlParameter(SPROC_PARAM_AGENTGROUPID, vintAgentGroupID), new SqlParameter(SPROC_PARAM_QUEUEID, vintQueueID));
		}

		/// <summary>
		/// Transactional list form. Unlike the other list methods, each element is passed as it is
		/// rather than parsed from a string, so a bad value only fails at ExecuteNonQuery, inside
		/// the try that rolls back.
		/// </summary>
		public void AddToQueue(ArrayList vintAgentGroupID, Guid vintQueueID)
		{
			var vstrCommandText = new SqlCommand();
			string vstrSproc = "legacy_proc_Config_AddAgentGroupToQueue";
			vstrCommandText.CommandText = vstrSproc;
			vstrCommandText.Connection = _objCNN;
			vstrCommandText.CommandType = CommandType.StoredProcedure;
			_objCNN.Open();
			SqlTransaction saveTrans;
			try
			{
				saveTrans = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			vstrCommandText.Transaction = saveTrans;
			int i = 0;
			while (i <= vintAgentGroupID.Count - 1)
			{
				vstrCommandText.Parameters.Clear();
				vstrCommandText.Parameters.Add(SPROC_PARAM_AGENTGROUPID, SqlDbType.UniqueIdentifier).Value = RuntimeHelpers.GetObjectValue(vintAgentGroupID[i]);
				vstrCommandText.Parameters.Add(SPROC_PARAM_QUEUEID, SqlDbType.UniqueIdentifier).Value = vintQueueID;
				try
				{
					vstrCommandText.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					var ex2 = ex;
					saveTrans.Rollback();
					_objCNN.Close();
					throw ex2;
				}
				i++;
			}
			try
			{
				saveTrans.Commit();
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			if (_objCNN.State != ConnectionState.Closed)
			{
				_objCNN.Close();
			}
			vstrCommandText = null;
			saveTrans = null;
		}

		public void RemoveFromQueue(Guid vintAgentGroupID, Guid vintQueueID)
		{
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_DeleteAgentGroupFromQueue", ref _objCNN, new SqlParameter(SPROC_PARAM_AGENTGROUPID, vintAgentGroupID), new SqlParameter(SPROC_PARAM_QUEUEID, vintQueueID));
		}

		public void RemoveFromQueue(ArrayList vintAgentGroupID, Guid vintQueueID)
		{
			var vstrCommandText = new SqlCommand();
			string vstrSproc = "legacy_proc_Config_DeleteAgentGroupFromQueue";
			vstrCommandText.CommandText = vstrSproc;
			vstrCommandText.Connection = _objCNN;
			vstrCommandText.CommandType = CommandType.StoredProcedure;
			_objCNN.Open();
			SqlTransaction saveTrans;
			try
			{
				saveTrans = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			vstrCommandText.Transaction = saveTrans;
			int i = 0;
			while (i <= vintAgentGroupID.Count - 1)
			{
				vstrCommandText.Parameters.Clear();
				try
				{
					string text = Conversions.ToString(vintAgentGroupID[i]);
					vstrCommandText.Parameters.Add(SPROC_PARAM_AGENTGROUPID, SqlDbType.UniqueIdentifier).Value = new Guid(text);
					vstrCommandText.Parameters.Add(SPROC_PARAM_QUEUEID, SqlDbType.UniqueIdentifier).Value = vintQueueID;
					vstrCommandText.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					var ex2 = ex;
					saveTrans.Rollback();
					_objCNN.Close();
					throw ex2;
				}
				i++;
			}
			try
			{
				saveTrans.Commit();
			}
			catch
			{
				_objCNN.Close();
				throw;
			}
			if (_objCNN.State != ConnectionState.Closed)
			{
				_objCNN.Close();
			}
			vstrCommandText = null;
			saveTrans = null;
		}

		/// <summary>
		/// Runs its procedure with no parameters and returns the result table unchanged.
		/// </summary>
		public DataTable GetAgentGroupsWithQualifiedName()
		{
			return DataUtilities.ExecuteSproc("legacy_proc_Config_GetAllAgentGroupsForAnswerBy", ref _objCNN, new SqlParameter[0]);
		}

		public DataTable getMembers(Guid vintID, Guid vSiteID)
		{
			var siteIDParam = new SqlParameter();
			siteIDParam.ParameterName = "@MediaID";
			if (vSiteID.Equals(Guid.Empty))
			{
				siteIDParam.Value = DBNull.Value;
			}
			else
			{
				siteIDParam.Value = vSiteID;
			}
			return DataUtilities.ExecuteSproc(this.getStoredProc(BaseDeviceData.enuStoredProcName.getMembers), ref _objCNN, new SqlParameter("@ID", vintID), siteIDParam);
		}

		public DataTable getNonMembers(Guid vintID, Guid vSiteID)
		{
			var siteIDParam = new SqlParameter();
			siteIDParam.ParameterName = "@MediaID";
			if (vSiteID.Equals(Guid.Empty))
			{
				siteIDParam.Value = DBNull.Value;
			}
			else
			{
				siteIDParam.Value = vSiteID;
			}
			return DataUtilities.ExecuteSproc(this.getStoredProc(BaseDeviceData.enuStoredProcName.getNonMembers), ref _objCNN, new SqlParameter("@ID", vintID), siteIDParam);
		}


		//Method to add and remove agents to agentgroup based on media server association of agents
		public void AutoAddAgents(Guid AgentGroupId, Guid FKNode)
		{
			// Sends @FKNode and @AgentGroupID in one procedure call and discards the returned
			// table.
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAgentsToAgentGroupForMediaServer", ref _objCNN, new SqlParameter("@FKNode", FKNode), new SqlParameter(SPROC_PARAM_AGENTGROUPID, AgentGroupId));
		}

		/// <summary>
		/// Takes only the group ID and discards the returned table.
		/// </summary>
		public void AutoRemoveAgents(Guid AgentGroupId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAgentsFromAgentGroup", ref _objCNN, new SqlParameter(SPROC_PARAM_AGENTGROUPID, AgentGroupId));
		}
	}

/// <summary>
/// Adds, updates and maps procedures for exchange role rows. AddNew returns the new key, and
/// neither save checks a return value.
/// </summary>
public class AgentGroupExchangeRole : BaseDeviceData {
        /// <summary>
        /// Parameter name for the agent group, set once in the constructor.
        /// </summary>
        private string SPROC_PARAM_AGENT_GROUP;

		public AgentGroupExchangeRole(string vstrConnString):base(vstrConnString) {
		    SPROC_PARAM_AGENT_GROUP = "@AgentGroup";
		}

		public void Update(Guid vintID, string vPublicFolderName, string vBackOfficeURL, Guid vintAgentGroup)
		{
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateAgentGroupExchangeRole", ref _objCNN, new SqlParameter("@ID", vintID), new SqlParameter("@PublicFolderName", vPublicFolderName), new SqlParameter("@BackOfficeURL", vBackOfficeURL), new SqlParameter(SPROC_PARAM_AGENT_GROUP, vintAgentGroup));
		}

		public Guid AddNew(string vPublicFolderName, string vBackOfficeURL, Guid vintAgentGroup)
		{
			return DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddAgentGroupExchangeRole", _objCNN, new SqlParameter("@PublicFolderName", vPublicFolderName), new SqlParameter("@BackOfficeURL", vBackOfficeURL), new SqlParameter(SPROC_PARAM_AGENT_GROUP, vintAgentGroup));
		}

		/// <summary>
		/// Operations not listed return null instead of throwing the way AgentGroup does.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			string getStoredProc = null;
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.Delete:
					getStoredProc = "legacy_proc_Config_DeleteAgentGroupExchangeRole";
					break;
				case BaseDeviceData.enuStoredProcName.getAll:
					getStoredProc = "legacy_proc_Config_getAllAgentGroupExchangeRoles";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					getStoredProc = "legacy_proc_Config_GetAgentGroupExchangeAttributesByMediaServer";
					break;
			}
			return getStoredProc;
		}
	}

	/// <summary>
	/// Same shape as AgentGroupExchangeRole but with the fax procedures. Its getIndividual uses the
	/// same procedure that getAgentGroupRole calls for FaxRole.
	/// </summary>
	public class AgentGroupFaxRole : BaseDeviceData {
        private string SPROC_PARAM_AGENT_GROUP;

        public AgentGroupFaxRole(string vstrConnString):base(vstrConnString) {
		    SPROC_PARAM_AGENT_GROUP = "@AgentGroup";
		}

		public void Update(Guid vintID, string vPublicFolderName, string vBackOfficeURL, Guid vintAgentGroup)
		{
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateAgentGroupFaxRole", ref _objCNN, new SqlParameter("@ID", vintID), new SqlParameter("@PublicFolderName", vPublicFolderName), new SqlParameter("@BackOfficeURL", vBackOfficeURL), new SqlParameter(SPROC_PARAM_AGENT_GROUP, vintAgentGroup));
		}

		public Guid AddNew(string vPublicFolderName, string vBackOfficeURL, Guid vintAgentGroup)
		{
			return DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddAgentGroupFaxRole", _objCNN, new SqlParameter("@PublicFolderName", vPublicFolderName), new SqlParameter("@BackOfficeURL", vBackOfficeURL), new SqlParameter(SPROC_PARAM_AGENT_GROUP, vintAgentGroup));
		}

		/// <summary>
		/// Operations not listed return null.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			string getStoredProc = null;
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.Delete:
					getStoredProc = "legacy_proc_Config_DeleteAgentGroupFaxRole";
					break;
				case BaseDeviceData.enuStoredProcName.getAll:
					getStoredProc = "legacy_proc_Config_getAllAgentGroupFaxRoles";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					getStoredProc = "legacy_proc_Config_getAgentGroupFaxAttributes";
					break;
			}
			return getStoredProc;
		}
	}
}
