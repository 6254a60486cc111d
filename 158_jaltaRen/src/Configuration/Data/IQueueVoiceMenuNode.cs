/*
 * Holds data access for voice menu nodes. AddNew and Update look up their procedure names through
 * getStoredProc instead of naming them inline, then run them with DataUtilities over the inherited
 * connection. Neither method reads a return status, so nothing here raises an error for any result
 * the procedure reports.
 */
namespace jaltaRen.Configuration.Data
{
	/// <summary>
	/// Summary description for IQueueVoiceMenuNode.
	/// </summary>
	public class IQueueVoiceMenuNode : BaseBelongsToGroupData
	{
		public IQueueVoiceMenuNode(string vConnectionString) : base(vConnectionString)
		{
		}

		public System.Guid AddNew(string vReporting, string vName)
		{
			// Parameters are passed as reporting first, then name, the reverse of the order other
			// classes use.
			return DataUtilities.ExecuteSprocAddNew(this.getStoredProc(enuStoredProcName.AddNew), this._objCNN, new System.Data.SqlClient.SqlParameter("@Reporting", vReporting), new System.Data.SqlClient.SqlParameter("@Name", vName));
		}

		public void Update(System.Guid vID, string vReporting, string vName)
		{
			DataUtilities.ExecuteSprocNoReturn(this.getStoredProc(enuStoredProcName.Update), ref this._objCNN, new System.Data.SqlClient.SqlParameter("@ID", vID), new System.Data.SqlClient.SqlParameter("@Reporting", vReporting), new System.Data.SqlClient.SqlParameter("@Name", vName));
		}

		/// <summary>
		/// Operations without a case return null rather than throwing; AddNew and Update always
		/// reach mapped cases.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			switch (vintStoredProc)
			{
				case enuStoredProcName.AddNew:
					return "legacy_proc_Config_AddVoiceMenuNode";
				case enuStoredProcName.AddToGroup:
					return "legacy_proc_Config_AddVoiceMenuNodeToGroup";
				case enuStoredProcName.RemoveFromGroup:
					return "legacy_proc_Config_RemoveVoiceMenuNodeFromGroup";
				case enuStoredProcName.Delete:
					return "legacy_proc_Config_DeleteVoiceMenuNode";
				case enuStoredProcName.getAll:
					return "legacy_proc_Config_getAllVoiceMenuNode";
				case enuStoredProcName.getIndividual:
					return "legacy_proc_Config_getIndividualVoiceMenuNode";
				case enuStoredProcName.Update:
					return "legacy_proc_Config_UpdateVoiceMenuNode";
			}
			return null;
		}
	}
}
