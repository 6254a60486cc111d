/*
 * Maps attendant group records to their stored procedures and adds or updates them with a name, a
 * reporting value and a node key. The base class uses getStoredProc for listing, fetching,
 * deleting and searching. AddNew and Update run their procedures through DataUtilities and then
 * check the integer return value, so that any positive value becomes a PFDataException with code
 * 30.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class AttendantGroup : BaseDeviceData
    {
        /// <summary>
        /// Code used for the PFDataException raised when the add or update procedure returns more
        /// than zero.
        /// </summary>
        private const int DUP_REPORTING = 30;

        public AttendantGroup(string vstrConnString) : base(vstrConnString)
        {
        }

        /// <summary>
        /// Unmapped keys such as AddToGroup or getMembers return null rather than throwing.
        /// </summary>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.getAll:
                                        return "legacy_proc_Config_GetAllTrafficAttendantGroup";

                case enuStoredProcName.getIndividual:
                                        return "legacy_proc_Config_GetIndividualTrafficAttendantGroup";

                case enuStoredProcName.AddNew:
                                        return "legacy_proc_Config_AddTrafficAttendantGroup";

                case enuStoredProcName.Update:
                                        return "legacy_proc_Config_UpdateTrafficAttendantGroup";

                case enuStoredProcName.Delete:
                                        return "legacy_proc_Config_DeleteTrafficAttendantGroup";
            }
            return null;
        }

        public Guid AddNew(string vstrName, string vstrReporting, Guid FKNode)
        {
            Guid NewKey;
            // The return-value parameter is built separately so its Value can be inspected after
            // ExecuteSprocAddNewGuidPkey returns.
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
            // A null Value converts to 0 and passes; a value such as 2 throws with the reporting
            // value, and no key is returned.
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
            if (Convert.ToInt32(objParam.Value) > 0)
            {
                throw new PFDataException(DUP_REPORTING, new string[] { vstrReporting });
            }
        }
    }
}
