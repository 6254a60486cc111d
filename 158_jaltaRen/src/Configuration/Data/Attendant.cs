/*
 * Saves and reads attendant records through stored procedures on the inherited connection _objCNN.
 * Every procedure name, AddNew and Update included, is resolved through the getStoredProc
 * override. AddNew and Update send the name, reporting value and @FKNode, and turn a positive
 * return value into PFDataException code 29 carrying the reporting value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Configuration.Data;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;


namespace jaltaRen.Configuration.Data
{
	public class Attendant : BaseDeviceData
	{
		/// <summary>
		/// Error code for a duplicate reporting value, reported by a positive procedure return
		/// value.
		/// </summary>
		private const int DUP_REPORTING = 29;
		public Attendant(string vstrConnString):base(vstrConnString)
		{
		}

		public Guid AddNew(string vstrName,string vstrReporting,Guid FKNode)
		{
			Guid AddNew;
			

			var returnValue = new SqlParameter();
			returnValue.Direction = ParameterDirection.ReturnValue;
            returnValue.SqlDbType = System.Data.SqlDbType.Int;
			// Calls ExecuteSprocAddNewGuidPkey, whereas the AddNew methods in the other classes
			// call ExecuteSprocAddNew.
			AddNew = DataUtilities.ExecuteSprocAddNewGuidPkey(this.getStoredProc(BaseDeviceData.enuStoredProcName.AddNew), _objCNN, returnValue, new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting),new SqlParameter("@FKNode",FKNode));
			if (Operators.ConditionalCompareObjectGreater(returnValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, new string[]
				{
					vstrReporting
				});
			}
			return AddNew;
		}
		
		public void Update(Guid vintID,string vstrName,string vstrReporting,Guid FKNode)
		{
			
			var returnValue = new SqlParameter();
			returnValue.Direction = ParameterDirection.ReturnValue;
			returnValue.SqlDbType = System.Data.SqlDbType.Int;
			// Same duplicate check as AddNew, with @ID selecting the row.
			DataUtilities.ExecuteSprocNoReturn(this.getStoredProc(BaseDeviceData.enuStoredProcName.Update), ref _objCNN, new SqlParameter("@ID", vintID), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting),new SqlParameter("@FKNode",FKNode), returnValue);
			if (Operators.ConditionalCompareObjectGreater(returnValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, new string[]
				{
					vstrReporting
				});
			}
		}
		
		/// <summary>
		/// Operations not listed return null rather than throwing, so a caller that asks for an
		/// unmapped operation gets a null procedure name.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			 string getStoredProc = null;
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.getAll:
					getStoredProc = "legacy_proc_Config_GetAllTrafficAttendant";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					getStoredProc = "legacy_proc_Config_GetIndividualTrafficAttendant";
					break;
				case BaseDeviceData.enuStoredProcName.AddNew:
					getStoredProc = "legacy_proc_COnfig_AddTrafficAttendant";
					break;
				case BaseDeviceData.enuStoredProcName.Update:
					getStoredProc = "legacy_proc_Config_UpdateTrafficAttendant";
					break;
				case BaseDeviceData.enuStoredProcName.Delete:
					getStoredProc = "legacy_proc_Config_DeleteTrafficAttendant";
					break;
			}
			return getStoredProc;
		}
		
	}
}
