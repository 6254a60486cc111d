/*
 * Traffic route plans are added and updated here through stored procedures chosen per operation
 * kind. Each write sends name, reporting value and parent node key with an unnamed integer
 * return-value parameter. Once the call completes, a positive code is turned into a
 * PFDataException holding DUP_REPORTING and the reporting value that was refused.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Data
{   
	public class RoutePlan : BaseDeviceData
	{
        //Error when reporting already used
        private const int DUP_REPORTING = 28;
		
		public RoutePlan(string vstrConnString) : base(vstrConnString) {}

		/// <summary>
		/// Only the five cases below give a name; any other enum value returns null.
		/// </summary>
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string sReturn = null;
			switch (vintStoredProc)
			{
				case enuStoredProcName.getAll:
					sReturn = "legacy_proc_Config_GetAllTrafficRoutePlan";
					break;
				case enuStoredProcName.getIndividual:
					sReturn = "legacy_proc_Config_GetIndividualTrafficRoutePlan";
					break;
				case enuStoredProcName.AddNew:
					sReturn = "legacy_proc_Config_AddTrafficRoutePlan";
					break;
				case enuStoredProcName.Update:
					sReturn = "legacy_proc_Config_UpdateTrafficRoutePlan";
					break;
				case enuStoredProcName.Delete:
					sReturn = "legacy_proc_Config_DeleteTrafficRoutePlan";
					break;
			}
			
			return sReturn;
		}
        public Guid AddNew(string vstrName, string vstrReporting, Guid FKNode)
        {
            SqlParameter objParam = new SqlParameter();
            // With ReturnValue direction the parameter holds the procedure's RETURN code once the
            // call has run.
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;
            Guid ret;

            // The new key is held until the return code is checked and is discarded if that code
            // is positive.
            ret = DataUtilities.ExecuteSprocAddNewGuidPkey(getStoredProc(enuStoredProcName.AddNew), _objCNN,
                        objParam,
                        new SqlParameter("@Name", vstrName),
                        new SqlParameter("@Reporting", vstrReporting),
                        new SqlParameter("@FKNode", FKNode)
                        );

            // Boxed code compared with 0 late-bound: 1 throws with the reporting value, 0 returns
            // the key.
            if (Operators.ConditionalCompareObjectGreater(objParam.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, vstrReporting);
            }
            else
            {
                return ret;
            }
        }
        public void Update(Guid vintID, string vstrName, string vstrReporting, Guid FKNode)
        {
            SqlParameter objParam = new SqlParameter();
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int; 

            // Inputs first, return-value parameter last; the connection field travels by
            // reference.
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN,
                        new SqlParameter("@ID", vintID),
                        new SqlParameter("@Name", vstrName),
                        new SqlParameter("@Reporting", vstrReporting),
                        new SqlParameter("@FKNode", FKNode), 
                        objParam
                        );

            // Any positive code from the update procedure throws; zero or lower ends the method
            // normally.
            if (Operators.ConditionalCompareObjectGreater(objParam.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, vstrReporting);
            }
        }
	}
}
