namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	IQueueVoiceMenuExitCode
	// Purpose	    :	Provides basic config data functions for IQueueVoiceMenuExitCode.
	//
	// Overrides	:	getStoredProcedure - overridden due to use of legacy
	//					stored procedures.
	//
	//*****************************************************************************
	using System;
	using System.Data.SqlClient;

	/// <summary>
	/// Voice menu exit codes support only listing and deleting here; any other operation throws.
	/// </summary>
	public class IQueueVoiceMenuExitCode : BaseNonGroupNonMemberDeviceData
	{
		/// <summary>
		/// Declared for duplicate errors, but nothing shown here raises it.
		/// </summary>
		private const int DUP_REPORTING = 23;

		public IQueueVoiceMenuExitCode(string vstrConnString) : base(vstrConnString)
		{
		}

		//'returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string strReturn;
			switch (vintStoredProc)
			{
				case enuStoredProcName.getAll:
					strReturn = "legacy_proc_Config_GetAllIQueueVoiceMenuExitCodes";
					break; 
				case enuStoredProcName.Delete:
					strReturn = "legacy_proc_Config_DeleteIQueueVoiceMenuExitCode";
					break; 
				default:
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + GetType().ToString() + ".");
			}
			return strReturn;
		}
	}

}
