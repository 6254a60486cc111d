namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.IQueueVoiceCallBackQueueGroup
	// Purpose	    :	Provides configuration functions for i-Queue Voice Callback 
	//                  Queue groups.
	//
	// Overrides	:	getStoredProcedure - overridden due to use of legacy
	//					stored procedures.
	//
	//*****************************************************************************
	using System.Data.SqlClient;

	/// <summary>
	/// Voice callback queue group data access; the group operations themselves live in QueueGroup.
	/// </summary>
	public class IQueueVoiceCallBackQueueGroup : QueueGroup
	{


		//'Main constructor.
		public IQueueVoiceCallBackQueueGroup(string vConnectionString) : base(vConnectionString)
		{
		}

		//'returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			// Operations not listed return null rather than throwing.
			string tempgetStoredProc = default;
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.getAll:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getMembers:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_GetMembers";
					break;
				// Members and non-members share one procedure; the base class is expected to pass
				// what tells them apart.
				case BaseDeviceData.enuStoredProcName.getNonMembers:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_GetMembers";
					break;
				case BaseDeviceData.enuStoredProcName.Delete:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_Delete";
					break;
				case BaseDeviceData.enuStoredProcName.AddNew:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_InsertUpdate";
					break;
				case BaseDeviceData.enuStoredProcName.Update:
					tempgetStoredProc = "proc_Config_iQueue_CallBackQueueGroup_InsertUpdate";
					break;
			}
			return tempgetStoredProc;
		}
	}
}
