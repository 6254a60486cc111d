/*
 * Three data-access classes turn configuration operations for teams of agent groups, trunks and
 * trunk groups into calls to named SQL Server stored procedures, all run over the inherited
 * connection _objCNN. Each class overrides getStoredProc so that inherited generic operations such
 * as delete, list and membership lookups resolve to its own procedures. Its AddNew, Update and
 * Auto* methods call DataUtilities directly with fixed procedure names. AddNew and Update attach
 * an Int return-value parameter, run the procedure and then read that status: a status above zero
 * becomes a PFDataException carrying the class's DUP_REPORTING code and the reporting string.
 */
using jaltaRen.Framework.ContactCenterManagement;
namespace jaltaRen.Configuration.Data
{
	/// <summary>
	/// Summary description for AgentGroupTeam.
	/// </summary>
	public class AgentGroupTeam : BaseDeviceGroupData
	{
		/// <summary>
		/// This is the error code given to PFDataException when an add or update procedure returns
		/// a status above zero. Each class in this file keeps its own value: 17 here, 13 for Trunk
		/// and 14 for TrunkGroup.
		/// </summary>
		private const int DUP_REPORTING = 17;

		/// <summary>
		/// Only the connection string is passed on to the base class, and this class sets no state
		/// of its own.
		/// </summary>
		public AgentGroupTeam(string vstrConnString) : base(vstrConnString)
		{
		}

		/// <summary>
		/// Maps the base class's generic operations to this class's procedures. Only Delete,
		/// getAll, getIndividual, getMembers and getNonMembers have a case; any other value, such
		/// as AddToGroup, throws an exception that names both the operation and the runtime type.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc) 
		{
			switch (vintStoredProc) 
			{
				case enuStoredProcName.Delete:
					return "legacy_proc_Config_DeleteTeam";
				case enuStoredProcName.getAll:
					return "legacy_proc_Config_getAllTeams";
				case enuStoredProcName.getIndividual:
					return "legacy_proc_Config_getIndividualTeam";
				// The members of a team are agent groups, so this membership pair lists the agent
				// groups that are in, and not in, the team.
				case enuStoredProcName.getMembers:
					return "legacy_proc_Config_getAgentGroupsInTeam";
				case enuStoredProcName.getNonMembers:
					return "legacy_proc_Config_getAgentGroupsNotInTeam";
				default:
					throw new System.Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
		}

		public void AutoAddAgentGroups(System.Guid TeamId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllAgentGroupToTeam", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TeamID", TeamId));
		}

		public void AutoAddAgentGroups(System.Guid QueueGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllAgentGroupToTeam", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TeamID", QueueGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", MediaServerId));
		}

		public void AutoRemoveAgentGroups(System.Guid TeamId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllAgentGroupFromTeam", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TeamID", TeamId));
		}


		public void AutoRemoveAgentGroups(System.Guid TeamId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllAgentGroupFromTeam", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TeamID", TeamId), new System.Data.SqlClient.SqlParameter("@MediaServerId", MediaServerId));
		}

		/// <summary>
		/// Creates a team and returns the Guid that DataUtilities.ExecuteSprocAddNew yields. The
		/// return-value parameter is handed to that call so its status can be checked once the call
		/// returns.
		/// </summary>
		public System.Guid AddNew(string vstrName, string vstrReporting)
		{
			System.Guid tempAddNew2 = System.Guid.Empty;
			System.Data.SqlClient.SqlParameter oParam = new System.Data.SqlClient.SqlParameter();

			// The return-value parameter is declared Int, since the procedure returns an integer
			// status that is compared with the number 0 below.
			oParam.Direction = System.Data.ParameterDirection.ReturnValue;
			oParam.SqlDbType = System.Data.SqlDbType.Int;

			tempAddNew2 = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddTeam", _objCNN, oParam, new System.Data.SqlClient.SqlParameter("@Name", vstrName), new System.Data.SqlClient.SqlParameter("@Reporting", vstrReporting));
			
			// This is a late-bound VB comparison of the returned status with 0. A status of 0 or
			// -1 falls through and the new Guid is returned, while a status of 1 raises
			// PFDataException with the reporting string as its only message argument.
			if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(oParam.Value, 0, true)) 
			{
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
			return tempAddNew2;
		}

		/// <summary>
		/// The return-value parameter goes last in the parameter list here, not first as in AddNew;
		/// the status check after the call works the same way.
		/// </summary>
		public void Update(System.Guid vintID, string vstrName, string vstrReporting)
		{
			System.Data.SqlClient.SqlParameter oParam = new System.Data.SqlClient.SqlParameter();
			
			oParam.Direction = System.Data.ParameterDirection.ReturnValue;
			oParam.SqlDbType = System.Data.SqlDbType.Int;
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateTeam", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ID", vintID), new System.Data.SqlClient.SqlParameter("@Name", vstrName), new System.Data.SqlClient.SqlParameter("@Reporting", vstrReporting), oParam);
			
			// A positive status throws only after the procedure has already run; nothing in this
			// method undoes what the procedure did.
			if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(oParam.Value, 0, true)) 
			{
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
		}
	}
	/// <summary>
	/// Summary description for Trunk.
	/// </summary>
	public class Trunk : BaseBelongsToGroupData
	{
		private const string SPROC_PARAM_NODE = "@Node";
		private const int DUP_REPORTING = 13;

		/// <summary>
		/// Stores the security role ID in an inherited field and turns on _bSecurityAppliesToDevice
		/// once the base constructor has taken the connection string. This class's own methods read
		/// neither field.
		/// </summary>
		public Trunk(string vstrConnString, System.Guid iSecurityRoleID) : base(vstrConnString)
		{
			this._iSecurityRole = iSecurityRoleID;
			this._bSecurityAppliesToDevice = true;
		}

		/// <summary>
		/// Because a trunk belongs to trunk groups, the membership-of operations (getMembersOf,
		/// getNonMembersOf, AddToGroup, RemoveFromGroup) are mapped too. getMembersOf and
		/// getNonMembersOf both resolve to the same procedure, and unlisted values throw.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc) 
		{
			switch (vintStoredProc) 
			{
				case enuStoredProcName.Delete:
					return "proc_Config_Trunk_Delete";
				case enuStoredProcName.getAll:
					return "legacy_proc_Config_getAllTrunks";
				case enuStoredProcName.getIndividual:
					return "legacy_proc_Config_getIndividualTrunk";
				case enuStoredProcName.getMembers:
					return "s";
				case enuStoredProcName.getMembersOf:
					return "proc_Config_Trunk_GetGroups";
				case enuStoredProcName.getNonMembers:
					return "";
				case enuStoredProcName.getNonMembersOf:
					return "proc_Config_Trunk_GetGroups";
				case enuStoredProcName.AddToGroup:
					return "legacy_proc_Config_AddTrunkToTrunkGroup";
				case enuStoredProcName.RemoveFromGroup:
					return "legacy_proc_Config_RemoveTrunkFromTrunkGroup";
				default:
					throw new System.Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
		}

		/// <summary>
		/// Creates a trunk on the node vintNode with its active flag. The same status check follows
		/// as in every other AddNew in this file: a status above zero throws with code 13.
		/// </summary>
		public System.Guid AddNew(string vstrName, string vstrReporting, System.Guid vintNode, bool vActive)
		{
			System.Guid tempAddNew2 = System.Guid.Empty;
			System.Data.SqlClient.SqlParameter oParam = new System.Data.SqlClient.SqlParameter();
			
			oParam.Direction = System.Data.ParameterDirection.ReturnValue;
			oParam.SqlDbType = System.Data.SqlDbType.Int;
			tempAddNew2 = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddTrunk", _objCNN, oParam, new System.Data.SqlClient.SqlParameter("@Name", vstrName), new System.Data.SqlClient.SqlParameter("@Reporting", vstrReporting), new System.Data.SqlClient.SqlParameter("@Node", vintNode), new System.Data.SqlClient.SqlParameter("IsActive", vActive));
			
			if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(oParam.Value, 0, true)) 
			{
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
			return tempAddNew2;
		}

		/// <summary>
		/// The argument order differs from AddNew and from the other Update methods: the ID comes
		/// fourth, after name, reporting and node. Since vintNode and vintID are both Guids, a swap
		/// would not be caught at compile time.
		/// </summary>
		public void Update(string vstrName, string vstrReporting, System.Guid vintNode, System.Guid vintID, bool vActive)
		{
			System.Data.SqlClient.SqlParameter oParam = new System.Data.SqlClient.SqlParameter();
			
			oParam.Direction = System.Data.ParameterDirection.ReturnValue;
			oParam.SqlDbType = System.Data.SqlDbType.Int;
			// The return-value parameter is appended last, and its Value is only filled in once
			// the call returns.
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateTrunk", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ID", vintID), new System.Data.SqlClient.SqlParameter("@Name", vstrName), new System.Data.SqlClient.SqlParameter("@Reporting", vstrReporting), new System.Data.SqlClient.SqlParameter("@Node", vintNode), new System.Data.SqlClient.SqlParameter("IsActive", vActive), oParam);

			if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(oParam.Value, 0, true)) 
			{
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
		}
	}
	/// <summary>
	/// Summary description for TrunkGroup.
	/// </summary>
	public class TrunkGroup : BaseDeviceGroupData
	{
		/// <summary>
		/// Error code for a positive status from this class's add or update procedures.
		/// </summary>
		private const int DUP_REPORTING = 14;

		public TrunkGroup(string vstrConnString) : base(vstrConnString)
		{
		}

		/// <summary>
		/// Maps the same five operations as AgentGroupTeam, with trunks as the members of a group;
		/// any other value throws.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc) 
		{
			switch (vintStoredProc) 
			{
				case enuStoredProcName.Delete:
					return "legacy_proc_Config_DeleteTrunkGroup";
				case enuStoredProcName.getAll:
					return "legacy_proc_Config_getAllTrunkGroups";
				case enuStoredProcName.getIndividual:
					return "legacy_proc_Config_getIndividualTrunkGroup";
				case enuStoredProcName.getMembers:
					return "legacy_proc_Config_getTrunksInTrunkGroup";
				case enuStoredProcName.getNonMembers:
					return "legacy_proc_Config_getTrunksNotInTrunkGroup";
				default:
					throw new System.Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
		}

		public void AutoAddTrunks(System.Guid TrunkGroupId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllTrunksToTrunkGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TrunkGroupId", TrunkGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", System.DBNull.Value));
		}

		public void AutoAddTrunks(System.Guid TrunkGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllTrunksToTrunkGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TrunkGroupId", TrunkGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", MediaServerId));
		}

		public void AutoRemoveTrunks(System.Guid TrunkGroupId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllTrunkFromTrunkGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TrunkGroupId", TrunkGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", System.DBNull.Value));
		}


		public void AutoRemoveTrunks(System.Guid TrunkGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllTrunkFromTrunkGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TrunkGroupId", TrunkGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", MediaServerId));
		}

		/// <summary>
		/// Runs a separate procedure from AutoRemoveTrunks, with both arguments bound exactly as in
		/// the two-argument AutoRemoveTrunks.
		/// </summary>
		public void AutoRemoveTrunksExceptFromMediaServer(System.Guid TrunkGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllTrunkFromTrunkGroupExceptFromMediaServer", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@TrunkGroupId", TrunkGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", MediaServerId));
		}


		/// <summary>
		/// The procedure's return value is cast to int and returned unchanged; nothing here reads
		/// it as a count or a flag.
		/// </summary>
		public int HasTrunkGroupWithNoAssociatedMediaServer()
		{
			return (int) DataUtilities.ExecuteSprocWithReturnValue("proc_tblConfig_TrunkGroup_HasTrunkGroupWithNoAssociatedMediaServer", this._objCNN);
		}

		/// <summary>
		/// Creates a trunk group with its call-costing settings and an optional node type, and
		/// returns the new Guid. The optional values are built as typed parameters so that NULL
		/// travels with the right SQL type.
		/// </summary>
		public System.Guid AddNew(string vstrName, string vstrReporting, bool CallCosting_DoNotCostCalls, bool CallCosting_IsIntraSwitch, System.Guid CallCosting_InboundCarrierPlan, System.Guid CallCosting_OutboundCarrierPlan, string CallCosting_CCMICarrierID, System.Guid vnodeType)
		{
			System.Guid tempAddNew2 = System.Guid.Empty;
			System.Data.SqlClient.SqlParameter oParam = new System.Data.SqlClient.SqlParameter();
			System.Data.SqlClient.SqlParameter oParam2 = new System.Data.SqlClient.SqlParameter();
			System.Data.SqlClient.SqlParameter oParam3 = new System.Data.SqlClient.SqlParameter();
			System.Data.SqlClient.SqlParameter oParam4 = new System.Data.SqlClient.SqlParameter();

			oParam.Direction = System.Data.ParameterDirection.ReturnValue;
			oParam.SqlDbType = System.Data.SqlDbType.Int;
			
			// The type is set before the value so the parameter stays UniqueIdentifier even when
			// the value is DBNull, which carries no type of its own.
			oParam2.ParameterName = "@CallCosting_InboundCarrierPlan";
			oParam2.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
			// Guid.Empty stands for "no plan": Guid.Empty is sent as NULL, and any other Guid is
			// sent as it is.
			if (CallCosting_InboundCarrierPlan.Equals(System.Guid.Empty))
			{
				oParam2.Value = System.DBNull.Value;
			}
			else
			{
				oParam2.Value = CallCosting_InboundCarrierPlan;
			}

			oParam3.ParameterName = "@CallCosting_OutboundCarrierPlan";
			oParam3.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
			if (CallCosting_OutboundCarrierPlan.Equals(System.Guid.Empty))
			{
				oParam3.Value = System.DBNull.Value;
			}
			else
			{
				oParam3.Value = CallCosting_OutboundCarrierPlan;
			}

			oParam4.ParameterName = "@CallCosting_CCMICarrierID";
			// The parameter is Char-typed, and both null and "" are sent as NULL, so this method
			// cannot store an empty carrier ID as text.
			oParam4.SqlDbType = System.Data.SqlDbType.Char;
			if (string.IsNullOrEmpty(CallCosting_CCMICarrierID))
			{
				oParam4.Value = System.DBNull.Value;
			}
			else
			{
				oParam4.Value = CallCosting_CCMICarrierID;
			}

			// @FKNodeType follows the same rule inline, turning Guid.Empty into NULL. The cast to
			// object lets the conditional mix DBNull and Guid.
			tempAddNew2 = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddTrunkGroup", _objCNN, oParam, new System.Data.SqlClient.SqlParameter("@Name", vstrName), new System.Data.SqlClient.SqlParameter("@Reporting", vstrReporting), new System.Data.SqlClient.SqlParameter("@CallCosting_DoNotCostCalls", CallCosting_DoNotCostCalls), new System.Data.SqlClient.SqlParameter("@CallCosting_IsIntraSwitch", CallCosting_IsIntraSwitch), oParam2, oParam3, oParam4, new System.Data.SqlClient.SqlParameter("@FKNodeType", (vnodeType == System.Guid.Empty) ? System.DBNull.Value : (object)vnodeType));
			
			if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(oParam.Value, 0, true)) 
			{
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
			return tempAddNew2;
		}

		/// <summary>
		/// Builds its parameters exactly as AddNew does, so a change to any of the NULL rules must
		/// be made in both methods.
		/// </summary>
		public void Update(System.Guid vintID, string vstrName, string vstrReporting, bool CallCosting_DoNotCostCalls, bool CallCosting_IsIntraSwitch, System.Guid CallCosting_InboundCarrierPlan, System.Guid CallCosting_OutboundCarrierPlan, string CallCosting_CCMICarrierID, System.Guid vnodeType)
		{
			System.Data.SqlClient.SqlParameter oParam = new System.Data.SqlClient.SqlParameter();
			System.Data.SqlClient.SqlParameter oParam2 = new System.Data.SqlClient.SqlParameter();
			System.Data.SqlClient.SqlParameter oParam3 = new System.Data.SqlClient.SqlParameter();
			System.Data.SqlClient.SqlParameter oParam4 = new System.Data.SqlClient.SqlParameter();

			oParam.Direction = System.Data.ParameterDirection.ReturnValue;
			oParam.SqlDbType = System.Data.SqlDbType.Int;
			
			oParam2.ParameterName = "@CallCosting_InboundCarrierPlan";
			oParam2.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
			if (CallCosting_InboundCarrierPlan.Equals(System.Guid.Empty))
			{
				oParam2.Value = System.DBNull.Value;
			}
			else
			{
				oParam2.Value = CallCosting_InboundCarrierPlan;
			}

			oParam3.ParameterName = "@CallCosting_OutboundCarrierPlan";
			oParam3.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
			if (CallCosting_OutboundCarrierPlan.Equals(System.Guid.Empty))
			{
				oParam3.Value = System.DBNull.Value;
			}
			else
			{
				oParam3.Value = CallCosting_OutboundCarrierPlan;
			}

			oParam4.ParameterName = "@CallCosting_CCMICarrierID";
			oParam4.SqlDbType = System.Data.SqlDbType.Char;
			if (string.IsNullOrEmpty(CallCosting_CCMICarrierID))
			{
				oParam4.Value = System.DBNull.Value;
			}
			else
			{
				oParam4.Value = CallCosting_CCMICarrierID;
			}

			// Here the return-value parameter oParam goes last, after every input parameter.
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateTrunkGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ID", vintID), new System.Data.SqlClient.SqlParameter("@Name", vstrName), new System.Data.SqlClient.SqlParameter("@Reporting", vstrReporting), new System.Data.SqlClient.SqlParameter("@CallCosting_DoNotCostCalls", CallCosting_DoNotCostCalls), new System.Data.SqlClient.SqlParameter("@CallCosting_IsIntraSwitch", CallCosting_IsIntraSwitch), oParam2, oParam3, oParam4, new System.Data.SqlClient.SqlParameter("@FKNodeType", (vnodeType == System.Guid.Empty) ? System.DBNull.Value : (object)vnodeType), oParam);

			// A status above zero throws PFDataException with code 14, after the update procedure
			// has already run.
			if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(oParam.Value, 0, true)) 
			{
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
		}
	}
}
