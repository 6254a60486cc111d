/*
 * Maps each generic data operation to a traffic route stored procedure, and adds or updates a
 * route from a name, a reporting value and a parent node key. Both writes pass an unnamed integer
 * return-value parameter alongside the inputs and read it after the call. A positive code becomes
 * a PFDataException carrying DUP_REPORTING and the rejected reporting value.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Data
{   
	public class Route : BaseDeviceData
	{
        //Error when reporting already used
        private const int DUP_REPORTING = 26;
		
		public Route(string vstrConnString) : base(vstrConnString) {}

		/// <summary>
		/// Any enum value without a case here yields null, so no procedure name exists for it.
		/// </summary>
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string sReturn = null;
			switch (vintStoredProc)
			{
				case enuStoredProcName.getAll:
					sReturn = "legacy_proc_Config_GetAllTrafficRoute";
					break;
				case enuStoredProcName.getIndividual:
					sReturn = "legacy_proc_Config_GetIndividualTrafficRoute";
					break;
				case enuStoredProcName.AddNew:
					sReturn = "legacy_proc_Config_AddTrafficRoute";
					break;
				case enuStoredProcName.Update:
					sReturn = "legacy_proc_Config_UpdateTrafficRoute";
					break;
				case enuStoredProcName.Delete:
					sReturn = "legacy_proc_Config_DeleteTrafficRoute";
					break;
			}
			
			return sReturn;
		}
        public Guid AddNew(string vstrName, string vstrReporting, Guid FKNode)
        {
            SqlParameter objParam = new SqlParameter();
            // As a ReturnValue parameter it receives the procedure's integer RETURN code once the
            // call completes.
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;

            Guid ret;

            ret =DataUtilities.ExecuteSprocAddNewGuidPkey(getStoredProc(enuStoredProcName.AddNew), _objCNN,
                        objParam,
                        new SqlParameter("@Name", vstrName),
                        new SqlParameter("@Reporting", vstrReporting),
                        new SqlParameter("@FKNode", FKNode)
                        );

            // Late-bound VB comparison of the boxed code with 0: a code of 1 throws and the new
            // key is never returned, while 0 returns it.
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

            // The return-value parameter goes last among the inputs here, and the connection field
            // is passed by reference.
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN,
                        new SqlParameter("@ID", vintID),
                        new SqlParameter("@Name", vstrName),
                        new SqlParameter("@Reporting", vstrReporting),
                        new SqlParameter("@FKNode", FKNode), 
                        objParam
                        );

            // Same check as AddNew; a positive code means the update was refused for its reporting
            // value.
            if (Operators.ConditionalCompareObjectGreater(objParam.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, vstrReporting);
            }
        }
	}
}
