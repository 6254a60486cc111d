/*
 * Maps each voice-menu-node-group operation to a stored procedure name. AddNew and Update send the
 * reporting and name values as SQL parameters to that procedure, over the connection held by the
 * base class.
 */
using System.Data.SqlClient;

namespace jaltaRen.Configuration.Data
{
	public class IQueueVoiceMenuNodeGroup : BaseDeviceGroupData
	{

		public IQueueVoiceMenuNodeGroup(string vstrConnectionstring) : base(vstrConnectionstring)
		{
		}

		public System.Guid AddNew(string vReporting, string vName)
		{
			return DataUtilities.ExecuteSprocAddNew(getStoredProc(enuStoredProcName.AddNew), _objCNN, new SqlParameter("@Reporting", vReporting), new SqlParameter("@Name", vName));
		}

		public object Update(System.Guid vPKey, string vReporting, string vName)
		{
			DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN, new SqlParameter("@ID", vPKey), new SqlParameter("@Reporting", vReporting), new SqlParameter("@Name", vName));
			// Update always returns null. Nothing from the procedure reaches the caller.
			return null;
		}

		/// <summary>
		/// Only the seven listed operations have a procedure name. Any other enum value falls
		/// through the switch and yields null.
		/// </summary>
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string functionReturnValue = null;

			switch (vintStoredProc)
			{
				case enuStoredProcName.getIndividual:
					functionReturnValue = "legacy_proc_Config_getIndividualVoiceMenuNodeGroup";
					break;

				case enuStoredProcName.getAll:
					functionReturnValue = "legacy_proc_Config_getAllVoiceMenuNodeGroup";
					break;

				case enuStoredProcName.Delete:
					functionReturnValue = "legacy_proc_Config_DeleteVoiceMenuNodeGroup";
					break;

				case enuStoredProcName.getMembers:
					functionReturnValue = "legacy_proc_Config_getVoiceMenuNodeGroupMembers";
					break;

				case enuStoredProcName.getNonMembers:
					functionReturnValue = "legacy_proc_Config_getVoiceMenuNodeGroupNonMembers";
					break;

				case enuStoredProcName.Update:
					functionReturnValue = "legacy_proc_Config_UpdateVoiceMenuNodeGroup";
					break;

				case enuStoredProcName.AddNew:
					functionReturnValue = "legacy_proc_Config_AddVoiceMenuNodeGroup";
					break;
			}
			return functionReturnValue;
		}

	}

}
