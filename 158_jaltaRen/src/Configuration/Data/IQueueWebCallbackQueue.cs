/*
 * Stores and edits i-Queue web callback queues in the same way the voice callback queue class
 * does, using web procedures. getStoredProc maps each operation to a procedure name, and AddNew
 * and Update share one InsertUpdate procedure. A null @ID means insert; a real id means update.
 * AddToGroup and RemoveFromGroup map to the web callback queue group member procedures.
 */
namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.IQueueWebCallbackQueue
	// Library      :	jaltaRen.Configuration.Data
	// Project Name :	jaltaRen.CC.DataAccess
	// Purpose	    :	Provides methods for configuration and management
	//                  of i-Queue Web Callback Queues.
	//
	// Overrides    :	getStoredProcedure - overridden due to use of legacy
	//					stored procedures.
	//
	//*****************************************************************************
	using System;
	using System.Data;
	using System.Data.SqlClient;

	public class IQueueWebCallbackQueue : BaseBelongsToGroupData
	{

		//'Main constructor.
		public IQueueWebCallbackQueue(string vConnectionString) : base(vConnectionString)
		{
		}
		public Guid AddNew(string vstrName, string vstrReporting)
		{
			// Receives the id produced by DataUtilities.ExecuteSprocAddNew for the inserted queue.
			Guid id;
			SqlParameter oRetVal = new SqlParameter();
			oRetVal.Direction = ParameterDirection.ReturnValue;
			oRetVal.SqlDbType = SqlDbType.Int;
			// @ID is DBNull, so the shared InsertUpdate procedure is asked to insert. The order of
			// the array keeps the return-value parameter first, as in the voice callback queue
			// class.
			id = DataUtilities.ExecuteSprocAddNew(getStoredProc(BaseDeviceData.enuStoredProcName.AddNew), _objCNN, new SqlParameter[] { oRetVal, new SqlParameter("@ID", DBNull.Value), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting) });
			return id;
		}

		//'updates a callback queue's name and reporting number.
		public void Update(string vstrName, Guid vintID, string vstrReporting)
		{
			// Calls the same InsertUpdate procedure as AddNew, but with the given id, so an
			// existing queue is changed. Nothing here checks the outcome.
			DataUtilities.ExecuteSprocNoReturn(getStoredProc(BaseDeviceData.enuStoredProcName.Update), ref _objCNN, new SqlParameter[] { new SqlParameter("@ID", vintID), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting) });
		}

		//'returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			string tempgetStoredProc = default;
			// The switch has no default: an operation that is not listed, such as getMembers,
			// returns null rather than raising an exception as some sibling classes do.
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.AddNew:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueue_InsertUpdate";
					break;
				case BaseDeviceData.enuStoredProcName.AddToGroup:
					// Group membership changes use the web callback queue group procedures, keyed
					// by the operation value alone.
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_AddMember";
					break;
				case BaseDeviceData.enuStoredProcName.Delete:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueue_Delete";
					break;
				case BaseDeviceData.enuStoredProcName.getAll:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueue_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueue_Get";
					break;
				case BaseDeviceData.enuStoredProcName.RemoveFromGroup:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_RemoveMember";
					break;
				case BaseDeviceData.enuStoredProcName.Update:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueue_InsertUpdate";
					break;
			}
			return tempgetStoredProc;
		}
	}
}
