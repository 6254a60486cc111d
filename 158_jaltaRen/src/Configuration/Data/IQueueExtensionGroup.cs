/*
 * Adapts the extension group data class to i-Queue extensions. The constructor switches the
 * inherited _ExtensionType, which the inherited getNonMembers sends as its type filter. AddNew and
 * getAll also pass the i-Queue type, while stored procedure names match the parent's.
 */
namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.IQueueExtensionGroup
	// Purpose	    :	Provides basic config data functions for IQueueExtensionGroup.
	//
	// Notes	    :	inherits from ExtensionGroup.
	//
	// Overrides	:	getStoredProcedure - overridden due to use of legacy
	//					stored procedures.
	//					AddNew - must include extension type specifier.
	//
	//*****************************************************************************
	using System;
	using System.Data;
	using System.Data.SqlClient;


	public class IQueueExtensionGroup : ExtensionGroup
	{
		public IQueueExtensionGroup(string vstrConnString) : base(vstrConnString)
		{
			// Must be set here, after the base constructor has set VoiceExtension, or inherited
			// calls would filter by voice extensions.
			_ExtensionType = jaltaRen.Lookup.ExtensionTypes.iQueueExtension;
		}

		//'inserts a new record into the given table.
		public override System.Guid AddNew(string vstrName, string vstrReporting)
		{
			// The shared insert throws PFDataException when the procedure's return value is above
			// zero.
			return AddNewExtensionGroup(vstrName,vstrReporting,Lookup.ExtensionTypes.iQueueExtension);
		}

        /// <summary>
        /// This getAll is not virtual, so a call through an ExtensionGroup reference still runs the
        /// parent version with VoiceExtension.
        /// </summary>
        public DataTable getAll() { return DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getAll), ref _objCNN, new SqlParameter[] { new SqlParameter("@ID", DBNull.Value), new SqlParameter("@ExtensionType", jaltaRen.Lookup.ExtensionTypes.iQueueExtension) }); }
        protected override string getStoredProc(enuStoredProcName vintStoredProc) {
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
					// Any value without a case, such as AddNew or Update, throws here instead of
					// returning a name.
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
			return strReturn;
		}
	}
}
