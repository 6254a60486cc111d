/*
 * Maps attendant console records to their stored procedures and adds or updates them with a name,
 * a reporting value and a node key. The inherited getAll, getIndividual, Delete and Find call
 * getStoredProc to get the procedure names listed here. AddNew and Update read the procedure's
 * integer return value afterwards and turn any positive value into a PFDataException that carries
 * code 31 and the reporting value.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class AttendantConsole : BaseDeviceData
    {
        /// <summary>
        /// Error code thrown whenever the add or update procedure returns a positive value; the
        /// reporting string goes with it.
        /// </summary>
        private const int DUP_REPORTING = 31;

        public AttendantConsole(string vstrConnString) : base(vstrConnString)
        {
        }

        /// <summary>
        /// Only the five basic operations have procedures here; any group-related key falls through
        /// and returns null.
        /// </summary>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.getAll:
                                        return "legacy_proc_Config_GetAllTrafficAttendantConsole";

                case enuStoredProcName.getIndividual:
                                        return "legacy_proc_Config_GetIndividualTrafficAttendantConsole";

                case enuStoredProcName.AddNew:
                                        return "legacy_proc_Config_AddTrafficAttendantConsole";

                case enuStoredProcName.Update:
                                        return "legacy_proc_Config_UpdateTrafficAttendantConsole";

                case enuStoredProcName.Delete:
                                        return "legacy_proc_Config_DeleteTrafficAttendantConsole";
            }
            return null;
        }

        public Guid AddNew(string vstrName, string vstrReporting, Guid FKNode)
        {
            Guid NewKey;

            // objParam is kept in a local so its Value can still be read once the call has
            // finished.
            SqlParameter objParam;
            SqlParameter[] arrParams = new SqlParameter[4];
            objParam = new SqlParameter();
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;
            arrParams[0] = objParam;
            arrParams[1] = new SqlParameter("@Name", vstrName);
            arrParams[2] = new SqlParameter("@Reporting", vstrReporting);
            arrParams[3] = new SqlParameter("@FKNode", FKNode);
            NewKey = DataUtilities.ExecuteSprocAddNewGuidPkey(getStoredProc(enuStoredProcName.AddNew), _objCNN, arrParams);
            // Convert.ToInt32 turns a null Value into 0, so a return value that is never set
            // counts as success; a return of 1 or more throws before the new key is handed back.
            if (Convert.ToInt32(objParam.Value) > 0)
            {
                throw new PFDataException(DUP_REPORTING, new string[] { vstrReporting });
            }
            return NewKey;
        }

        public void Update(Guid vintID, string vstrName, string vstrReporting, Guid FKNode)
        {
            SqlParameter objParam;
            SqlParameter[] arrParams = new SqlParameter[5];
            arrParams[0] = new SqlParameter("@ID", vintID);
            arrParams[1] = new SqlParameter("@Name", vstrName);
            arrParams[2] = new SqlParameter("@Reporting", vstrReporting);
            arrParams[3] = new SqlParameter("@FKNode", FKNode);
            objParam = new SqlParameter();
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;
            arrParams[4] = objParam;
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN, arrParams);
            // A positive return means the update is reported as failed and the reporting value
            // goes into the exception; 0 or null returns normally.
            if (Convert.ToInt32(objParam.Value) > 0)
            {
                throw new PFDataException(DUP_REPORTING, new string[] { vstrReporting });
            }
        }
    }
}
