namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.iQueueWebCallBackQueueGroup
	// Purpose	    :	Provides configuration functions for i-Queue Web Callback 
	//                  Queue Groups
	//
	// Overrides	:	getStoredProcedure - overridden due to use of legacy
	//					stored procedures.
	//
	//*****************************************************************************
	using System.Data.SqlClient;

	/// <summary>
	/// Web callback queue group data access, mirroring the voice group class.
	/// </summary>
	public class IQueueWebCallBackQueueGroup : QueueGroup
	{

		//'Main constructor.
		public IQueueWebCallBackQueueGroup(string vConnectionString) : base(vConnectionString)
		{
		}


		//'returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			// Operations with no case return null.
			string tempgetStoredProc = default;
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.getAll:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getMembers:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_GetMembers";
					break;
				// Same procedure as getMembers; the caller's parameters select non-members.
				case BaseDeviceData.enuStoredProcName.getNonMembers:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_GetMembers";
					break;
				case BaseDeviceData.enuStoredProcName.Delete:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_Delete";
					break;
				case BaseDeviceData.enuStoredProcName.AddNew:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_InsertUpdate";
					break;
				case BaseDeviceData.enuStoredProcName.Update:
					tempgetStoredProc = "proc_Config_iQueue_WebCallbackQueueGroup_InsertUpdate";
					break;
			}
			return tempgetStoredProc;
		}
	}
}
