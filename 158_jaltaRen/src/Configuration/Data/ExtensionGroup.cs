namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.ExtensionGroup
	// Purpose	    :	Gets configuration data for ExtensionGroup.
	//
	// Notes	    :	getNonMembers and getStoredProcedure change based on
	//					the ExtensionType property.
	//
	// Overrides	:	getStoredProcedure - overridden due to use of legacy
	//					                     stored procedures.
	//
	//*****************************************************************************
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Extension group data access. _ExtensionType selects which groups getNonMembers works with;
	/// subclasses set it in their constructor.
	/// </summary>
	public class ExtensionGroup : BaseDeviceGroupData
	{
		protected jaltaRen.Lookup.ExtensionTypes _ExtensionType;
		/// <summary>
		/// Error number passed to PFDataException when the stored procedure reports a duplicate
		/// reporting number on add or update.
		/// </summary>
		private const int DUP_REPORTING=19;

		// Main constructor.
		public ExtensionGroup(string vstrConnString) : base(vstrConnString)
		{
			// Default for this class; IQueueExtensionGroup overwrites it after this base
			// constructor runs.
			_ExtensionType = jaltaRen.Lookup.ExtensionTypes.VoiceExtension;
		}


		// returns a DataTable containing all Extension Groups.
		public DataTable getAll() 
		{
            SqlParameter[] parameters = new SqlParameter[1];
            // Always passes the regular group type, whatever _ExtensionType holds, so a subclass
            // needs its own getAll to list its groups.
            parameters[0] = new SqlParameter("@ExtensionType",jaltaRen.Lookup.ExtensionTypes.VoiceExtension);
            return DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getAll), ref _objCNN, parameters);

        }

		// returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string strReturn;
			switch (vintStoredProc)
			{
				case enuStoredProcName.Delete:
					strReturn = "proc_Config_ExtensionGroup_Delete";
					break; 
				case enuStoredProcName.getAll:
					strReturn = "legacy_proc_Config_getAllExtensionGroups";
					break; 
				case enuStoredProcName.getIndividual:
					strReturn = "legacy_proc_Config_getIndividualExtensionGroup";
					break; 
				case enuStoredProcName.getMembers:
					strReturn = "legacy_proc_Config_getExtensionsInExtensionGroup";
					break; 
				case enuStoredProcName.getNonMembers:
					strReturn = "legacy_proc_Config_getExtensionsNotInExtensionGroup";
					break; 
				default:
					// Any operation not mapped here fails at runtime with this exception, so a new
					// operation must also get a case.
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
			return strReturn;
		}

		

		// inserts a new record into the given table.
		public virtual System.Guid AddNew(string vstrName, string vstrReporting)
		{
			return AddNewExtensionGroup(vstrName,vstrReporting,jaltaRen.Lookup.ExtensionTypes.VoiceExtension);
		}

		/// <summary>
		/// Shared by AddNew overrides so each group type can add with its own extension type.
		/// </summary>
		protected System.Guid AddNewExtensionGroup(string vstrName, string vstrReporting, jaltaRen.Lookup.ExtensionTypes vExtensionType)
		{
			System.Guid guidRetVal;
			SqlParameter oRetVal = new SqlParameter();
			// The return value is the only duplicate signal: any value above zero is treated as a
			// duplicate reporting number.
			oRetVal.Direction = ParameterDirection.ReturnValue;
			oRetVal.SqlDbType = SqlDbType.Int;
			// The return-value parameter sits first in the array; the named parameters follow.
			SqlParameter[] parameters = new SqlParameter[4];
			parameters[0] = oRetVal;
			parameters[1] = new SqlParameter("@Name",vstrName);
			parameters[2] = new SqlParameter("@Reporting",vstrReporting);
			parameters[3] = new SqlParameter("@ExtensionType",(int)vExtensionType);
			guidRetVal = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddExtensionGroup", _objCNN, parameters);
			
			// The check runs after the call, so it relies on oRetVal being filled in by
			// ExecuteSprocAddNew.
			if (Convert.ToInt32(oRetVal.Value) >0) 
			{
				//Name is duplicated
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
			return guidRetVal;
			
		}

		// returns DataTable containing all records in the table that are NOT
		// contained by the provided Extension Group.
		public override DataTable getNonMembers(System.Guid vintID) 
		{
			// Passes _ExtensionType, so the same method serves regular and queue extension groups.
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0] = new SqlParameter("@ID",vintID);
			parameters[1] = new SqlParameter("@ExtensionType",(int)_ExtensionType);
			return DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getNonMembers), ref _objCNN, parameters);
		}

		//'Autoadds all user extensions to an extension group, excluding those which are Queues and Conferences
		public void AutoAddExtension(System.Guid ExtensionGroupId)
		{
			// DBNull for @MediaServerId is the variant without a media server filter; the overload
			// below supplies one.
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllVoiceExtensionsToExtensionGroup", ref _objCNN, new SqlParameter[] { new SqlParameter("@ExtensionGroupID", ExtensionGroupId), new SqlParameter("@MediaServerId", System.DBNull.Value) });
		}

		//'Autoadds all user extensions to an extension group, excluding those which are Queues and Conferences
		public void AutoAddExtension(System.Guid ExtensionGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllVoiceExtensionsToExtensionGroup", ref _objCNN, new SqlParameter[] { new SqlParameter("@ExtensionGroupID", ExtensionGroupId), new SqlParameter("@MediaServerId", MediaServerId) });
		}

		//'Autoremoves all user extensions to an extension group, excluding those which are Queues and Conferences
		public void AutoRemoveExtension(System.Guid ExtensionGroupId)
		{
			// Same pattern as AutoAddExtension: DBNull media server here, explicit one in the
			// overload.
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllExtensionFromExtensionGroup", ref _objCNN, new SqlParameter[] { new SqlParameter("@ExtensionGroupID", ExtensionGroupId), new SqlParameter("@MediaServerId", System.DBNull.Value) });
		}

		//'Autoremoves all user extensions to an extension group, excluding those which are Queues and Conferences
		public void AutoRemoveExtension(System.Guid ExtensionGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllExtensionFromExtensionGroup", ref _objCNN, new SqlParameter[] { new SqlParameter("@ExtensionGroupID", ExtensionGroupId), new SqlParameter("@MediaServerId", MediaServerId) });
		}

		//'updates an extension group's name.
		public void Update(string vstrName, string vstrReporting, System.Guid vintID)
		{
			SqlParameter oRetVal = new SqlParameter();
			oRetVal.Direction = ParameterDirection.ReturnValue;
			oRetVal.SqlDbType = SqlDbType.Int;
			// The return-value parameter is last here, unlike AddNewExtensionGroup; it is read
			// after the call completes.
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateExtensionGroup", ref _objCNN, new SqlParameter[] { new SqlParameter("@ID", vintID), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting),oRetVal });
			// Zero or below means the update went through; above zero raises the duplicate
			// reporting error.
			if (Convert.ToInt32(oRetVal.Value) >0) 
			{
				//Name is duplicated
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});

			}
		}

        public DataTable GetAllExtensionGroupsByType(jaltaRen.Lookup.ExtensionTypes vExtensionType) { return DataUtilities.ExecuteSproc("proc_Config_ExtensionGroup_Get", ref _objCNN, new SqlParameter[] { new SqlParameter("@ID", System.DBNull.Value), new SqlParameter("@ExtensionType", vExtensionType) }); }
	}
}
