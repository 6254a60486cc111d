namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.MakeBusyReason
	// Purpose	    :	Provides basic config data functions for MakeBusyReason.
	//
	// Overrides	:	getStoredProcedure - overridden due to use of legacy
	//					stored procedures.
	//					AddNew - new implementation for multitenency.
	//					Update - new implementation for multitenency.
	//
	//*****************************************************************************
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Make-busy reasons. Add and update are public methods here that check for duplicate reporting
	/// numbers; the mapping covers only delete, getAll and getIndividual.
	/// </summary>
	public class MakeBusyReason : BaseNonGroupNonMemberDeviceData
	{
		//CR000000 - added for multi tenancy
		private const int DUP_REPORTING = 16;
		public MakeBusyReason(string vstrConnString) : base(vstrConnString)
		{
		}

		// returns the stored procedure name to be used based on the enum enuStoredProcName.
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string strReturn;
			switch (vintStoredProc)
			{
				case enuStoredProcName.Delete:
					strReturn = "proc_Config_MakeBusy_Delete";
					break; 
				case enuStoredProcName.getAll:
					strReturn = "legacy_proc_Config_getAllMakeBusyCodes";
					break; 
				case enuStoredProcName.getIndividual:
					strReturn = "proc_Config_MakeBusy_Get";
					break; 
				default:
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
			return strReturn;
		}
		//inserts a new record into the given table.
		//CR000000, added for multi tenancy
		public System.Guid AddNew(string vstrName, string vstrReporting)
		{
			// A return value above zero means the reporting number already exists, and
			// PFDataException 16 is raised with it.
			System.Guid guidRetVal;
			SqlParameter oRetVal = new SqlParameter();
			oRetVal.Direction = ParameterDirection.ReturnValue;
			oRetVal.SqlDbType = SqlDbType.Int;
			guidRetVal = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddMakeBusyCode", _objCNN, new SqlParameter[] { oRetVal, new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting) });
			if (Convert.ToInt32(oRetVal.Value) >0)
			{
				//Name is duplicated
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
			return guidRetVal;
		}

		/// <summary>
		/// updates a Make Busy Reason
		/// </summary>
		/// <param name="vintID"></param>
		/// <param name="vstrName"></param>
		/// <param name="vstrReporting"></param>
		/// <remarks></remarks>
		public void Update(System.Guid vintID, string vstrName, string vstrReporting)
		{
			SqlParameter oRetVal = new SqlParameter();
			oRetVal.Direction = ParameterDirection.ReturnValue;
			oRetVal.SqlDbType = SqlDbType.Int;
			// oRetVal is placed last, and its value is read after the call to detect a duplicate.
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateMakeBusyCode", ref _objCNN, new SqlParameter[] { new SqlParameter("@ID", vintID), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting), oRetVal });
			if (Convert.ToInt32(oRetVal.Value) >0)
			{
				//Name is duplicated
				throw new PFDataException(DUP_REPORTING, new string[]{vstrReporting});
			}
		}
		/// <summary>
		/// Empty parameter array; the procedure needs no input.
		/// </summary>
		public void CreateDefaultMakeBusy() { DataUtilities.ExecuteSprocNoReturn("proc_Config_MakeBusy_CreateDefaultMakeBusy", ref _objCNN, new SqlParameter[] { }); }
	}
}
