namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.IQueueExtension
	// Purpose	    :	Provides configuration data for IQueueExtensions.
	//
	// Overrides	:	getStoredProcedure, getAll overridden due to use of 
	//					legacy stored procedures.
	//
	//*****************************************************************************
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Queue extension data access layered on Extension, with its own getAll and procedure mapping.
	/// </summary>
	public class IQueueExtension : Extension
	{
		public IQueueExtension(string vstrConnString, System.Guid iSecurityRole) : base(vstrConnString, iSecurityRole)
		{
			// tells resource security that for this device type security
			// applies to the device only, and not to the secondary extension.
			_bSecurityAppliesToDevice = true;
		}

		// inserts a new record into the given table.
		public System.Guid AddNew(string vstrName, string vstrReporting, System.Guid vNodeID, bool isActive)
		{
			// Fixed flags and Guid.Empty mean a queue extension gets no secondary-extension
			// options; only name, reporting number, node and active state vary.
			return AddNewExtension(vstrName, vstrReporting, vNodeID, jaltaRen.Lookup.ExtensionTypes.iQueueExtension, false, false, System.Guid.Empty, false, isActive);
		}

		// returns a DataTable containing all Queues in the Resource Management System.
		public override DataTable getAll()
		{
			SqlParameter[] parameters = new SqlParameter[2];
			// The value 3 is passed as a literal extension type and is filtered by the caller's
			// security role.
			parameters[0] = new SqlParameter("@ExtensionType", 3);
			parameters[1] = new SqlParameter("@SecurityRoleID", _iSecurityRole);
			return DataUtilities.ExecuteSproc("legacy_proc_Config_getAllExtensionsByType", ref _objCNN, parameters);
		}

		// returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string strReturn;
			switch (vintStoredProc)
			{
				case enuStoredProcName.Delete:
					strReturn = "proc_Config_Extension_Delete";
					break; 
				case enuStoredProcName.getAll:
					strReturn = "proc_Config_Extension_Get";
					break; 
				case enuStoredProcName.getIndividual:
					strReturn = "proc_Config_Extension_Get";
					break; 
				// Members-of and non-members-of share one procedure; telling them apart is left to
				// the base class parameters.
				case enuStoredProcName.getMembersOf:
					strReturn = "proc_Config_Extension_GetGroups";
					break; 
				case enuStoredProcName.getNonMembersOf:
					strReturn = "proc_Config_Extension_GetGroups";
					break; 
				case enuStoredProcName.AddToGroup:
					strReturn = "legacy_proc_Config_AddExtensionToExtensionGroup";
					break; 
				case enuStoredProcName.RemoveFromGroup:
					strReturn = "legacy_proc_Config_RemoveExtensionFromExtensionGroup";
					break; 
				case enuStoredProcName.AddNew:
					strReturn = "legacy_proc_Config_AddExtension";
					break; 
				case enuStoredProcName.Update:
					strReturn = "legacy_proc_Config_UpdateExtension";
					break; 
				default:
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
			return strReturn;
		}
	}
}
