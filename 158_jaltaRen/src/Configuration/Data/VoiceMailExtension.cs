/*
 * Voice mail extensions reuse the Extension base class but fix the extension type. AddNew forwards
 * to AddNewExtension with VoiceMailExtension fixed, and getAll asks a by-type procedure for that
 * type, passing the stored security role ID. getStoredProc maps the remaining inherited
 * operations, group membership included, to shared extension procedures.
 */
namespace jaltaRen.Configuration.Data
{
	/// <summary>
	/// Summary description for VoiceMailExtension.
	/// </summary>
	public class VoiceMailExtension : Extension
	{
		/// <summary>
		/// Sets _bSecurityAppliesToDevice once the base constructor has taken the connection string
		/// and security role.
		/// </summary>
		public VoiceMailExtension(string vstrConnString, System.Guid iSecurityRole) : base(vstrConnString, iSecurityRole)
		{
			this._bSecurityAppliesToDevice = true;
		}

		/// <summary>
		/// The isCosted, applyIsCostedToAllExtensions and extensionType arguments are ignored, and
		/// VoiceMailExtension, false and false are always passed in their place. failOver,
		/// isResiliant and isActive go through unchanged.
		/// </summary>
		public override System.Guid AddNew(string vstrName, string vstrReporting, System.Guid vNodeID, bool isCosted, bool applyIsCostedToAllExtensions, System.Guid failOver, bool isResiliant, jaltaRen.Lookup.ExtensionTypes extensionType, bool isActive)
		{
			return this.AddNewExtension(vstrName, vstrReporting, vNodeID, jaltaRen.Lookup.ExtensionTypes.VoiceMailExtension, false, false, failOver, isResiliant, isActive);
		}

		/// <summary>
		/// Bypasses getStoredProc's getAll mapping and calls the by-type procedure instead, sending
		/// VoiceMailExtension and the security role ID set at construction.
		/// </summary>
		public override System.Data.DataTable getAll()
		{
			return DataUtilities.ExecuteSproc("legacy_proc_Config_getAllExtensionsByType", ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ExtensionType", jaltaRen.Lookup.ExtensionTypes.VoiceMailExtension), new System.Data.SqlClient.SqlParameter("@SecurityRoleID", this._iSecurityRole));
		}

		/// <summary>
		/// getAll and getIndividual map to one procedure, as do getMembersOf and getNonMembersOf;
		/// any unlisted operation throws.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			switch (vintStoredProc)
			{
				case enuStoredProcName.Delete:
					return "proc_Config_Extension_Delete";
				case enuStoredProcName.getAll:
					return "proc_Config_Extension_Get";
				case enuStoredProcName.getIndividual:
					return "proc_Config_Extension_Get";
				case enuStoredProcName.getMembersOf:
					return "proc_Config_Extension_GetGroups";
				case enuStoredProcName.getNonMembersOf:
					return "proc_Config_Extension_GetGroups";
				case enuStoredProcName.AddToGroup:
					return "legacy_proc_Config_AddExtensionToExtensionGroup";
				case enuStoredProcName.RemoveFromGroup:
					return "legacy_proc_Config_RemoveExtensionFromExtensionGroup";
				case enuStoredProcName.AddNew:
					return "legacy_proc_Config_AddExtension";
				case enuStoredProcName.Update:
					return "legacy_proc_Config_UpdateExtension";
				default:
					throw new System.Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
		}
	}
}
