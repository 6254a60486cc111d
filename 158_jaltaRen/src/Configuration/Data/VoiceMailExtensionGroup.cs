/*
 * Voice mail extension groups reuse ExtensionGroup: the constructor sets _ExtensionType, and
 * AddNew and getAll pass VoiceMailExtension explicitly as well. The Auto* methods add or remove
 * extensions for a group in bulk through DataUtilities. Each overload pair differs only in whether
 * @MediaServerId is DBNull or a given server. getStoredProc resolves the generic group operations
 * to shared extension-group procedures.
 */
namespace jaltaRen.Configuration.Data
{
	/// <summary>
	/// Summary description for VoiceMailExtensionGroup.
	/// </summary>
	public class VoiceMailExtensionGroup : ExtensionGroup
	{
		/// <summary>
		/// Sets the inherited _ExtensionType after the base constructor has run; the methods below
		/// still pass the type explicitly rather than reading this field.
		/// </summary>
		public VoiceMailExtensionGroup(string vstrConnString) : base(vstrConnString)
		{
			this._ExtensionType = jaltaRen.Lookup.ExtensionTypes.VoiceMailExtension;
		}

		public System.Data.DataTable getAll()
		{
			return DataUtilities.ExecuteSproc(this.getStoredProc(BaseDeviceData.enuStoredProcName.getAll), ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ExtensionType", jaltaRen.Lookup.ExtensionTypes.VoiceMailExtension));
		}

		public override System.Guid AddNew(string vstrName, string vstrReporting)
		{
			// Hands the fixed VoiceMailExtension type to the base class's AddNewExtensionGroup.
			return this.AddNewExtensionGroup(vstrName, vstrReporting, jaltaRen.Lookup.ExtensionTypes.VoiceMailExtension);
		}

		public void AutoAddExtensions(System.Guid VoiceMailExtensionGroupId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllVoicemailExtensionsToVoiceMailExtensionGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@VoiceMailExtensionGroupId", VoiceMailExtensionGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", System.DBNull.Value));
		}

		public void AutoAddExtensions(System.Guid VoiceMailExtensionGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllVoicemailExtensionsToVoiceMailExtensionGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@VoiceMailExtensionGroupId", VoiceMailExtensionGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", MediaServerId));
		}

		public void AutoRemoveExtensions(System.Guid VoiceMailExtensionGroupId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllExtensionFromExtensionGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ExtensionGroupID", VoiceMailExtensionGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", System.DBNull.Value));
		}

		public void AutoRemoveExtensions(System.Guid VoiceMailExtensionGroupId, System.Guid MediaServerId)
		{
			DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllExtensionFromExtensionGroup", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ExtensionGroupID", VoiceMailExtensionGroupId), new System.Data.SqlClient.SqlParameter("@MediaServerId", MediaServerId));
		}

		/// <summary>
		/// Only these five operations have a procedure; any other value throws an exception naming
		/// the operation and the runtime type.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			switch (vintStoredProc)
			{
				case enuStoredProcName.Delete:
					return "proc_Config_ExtensionGroup_Delete";
				case enuStoredProcName.getAll:
					return "legacy_proc_Config_getAllExtensionGroups";
				case enuStoredProcName.getIndividual:
					return "legacy_proc_Config_getIndividualExtensionGroup";
				case enuStoredProcName.getMembers:
					return "legacy_proc_Config_getExtensionsInExtensionGroup";
				case enuStoredProcName.getNonMembers:
					return "legacy_proc_Config_getExtensionsNotInExtensionGroup";
				default:
					throw new System.Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
		}
	}
}
