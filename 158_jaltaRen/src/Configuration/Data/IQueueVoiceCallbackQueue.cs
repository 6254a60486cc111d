/*
 * Stores and edits i-Queue voice callback queues. Each data call resolves its stored procedure
 * name through getStoredProc, so one InsertUpdate procedure serves both AddNew and Update. The
 * difference is the @ID value: null for a new queue, the existing id for an edit. Group membership
 * procedure names are also supplied here for AddToGroup and RemoveFromGroup.
 */
namespace jaltaRen.Configuration.Data
{

	//***************************************************
	//
	// Class	    :	IQueueVoiceCallbackQueue
	// Library      :	jaltaRen.Configuration.Data
	// Project Name :	jaltaRen.CC.DataAccess
	// Purpose	    :	Provides methods for configuration and management
	//                  of i-Queue Voice Callback Queues.
	//
	// Overrides    :	getStoredProcedure - overridden due to use of legacy
	//					stored procedures.
	//
	//*****************************************************************************

	
	using System;
	using System.Data;
	using System.Data.SqlClient;

	public class IQueueVoiceCallbackQueue : BaseBelongsToGroupData
	{
		//'Main constructor.
		public IQueueVoiceCallbackQueue(string vConnectionString) : base(vConnectionString)
		{
		}

		public System.Guid AddNew(string vstrName, string vstrReporting)
		{
			// The new queue's id is whatever DataUtilities.ExecuteSprocAddNew returns from the
			// call.
			System.Guid id;
			SqlParameter oRetVal = new SqlParameter();
			oRetVal.Direction = ParameterDirection.ReturnValue;
			oRetVal.SqlDbType = SqlDbType.Int;
			// Sending @ID as DBNull is what makes the shared InsertUpdate procedure create a
			// record rather than change one.
			id = DataUtilities.ExecuteSprocAddNew(getStoredProc(BaseDeviceData.enuStoredProcName.AddNew), _objCNN, new SqlParameter[] { oRetVal, new SqlParameter("@ID", DBNull.Value), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting) });
			return id;
		}

		//'updates a callback queue's name and reporting number.
		public void Update(string vstrName, System.Guid vintID, string vstrReporting)
		{
			// Passing the existing id to the same InsertUpdate procedure used by AddNew turns the
			// call into an edit. No return value is read here, so nothing reports a duplicate
			// reporting number.
			DataUtilities.ExecuteSprocNoReturn(getStoredProc(BaseDeviceData.enuStoredProcName.Update), ref _objCNN, new SqlParameter[] { new SqlParameter("@ID", vintID), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting) });
		}

		//'returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			string tempgetStoredProc = default;
			// Only the seven listed values have a name. Any other value, for example getMembers,
			// falls through with the default and returns null instead of throwing.
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.AddNew:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueue_InsertUpdate";
					break;
				case BaseDeviceData.enuStoredProcName.AddToGroup:
					// AddToGroup and RemoveFromGroup point at the callback queue group procedures,
					// so membership rows are changed through group-side names.
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_AddMember";
					break;
				case BaseDeviceData.enuStoredProcName.Delete:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueue_Delete";
					break;
				case BaseDeviceData.enuStoredProcName.getAll:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueue_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueue_Get";
					break;
				case BaseDeviceData.enuStoredProcName.RemoveFromGroup:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_RemoveMember";
					break;
				case BaseDeviceData.enuStoredProcName.Update:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueue_InsertUpdate";
					break;
			}
			return tempgetStoredProc;
		}
	}
}
