/*
 * Data access for division records, a group type whose members come through getMembers and
 * getNonMembers. getStoredProc maps delete, list, fetch and the two member lookups, and it throws
 * for any other key. AddNew and Update call their procedures by literal name, and both turn a
 * positive return value into a PFDataException with code 25 and the reporting value.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class Division : BaseDeviceGroupData
    {
        /// <summary>
        /// Code raised whenever the add or update procedure returns more than zero.
        /// </summary>
        private const int DUP_REPORTING = 25;

        public Division(string vstrConnString) : base(vstrConnString)
        {
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.Delete:
                                        return "legacy_proc_Config_DeleteDivision";

                case enuStoredProcName.getAll:
                                        return "legacy_proc_Config_getAllDivisions";

                case enuStoredProcName.getIndividual:
                                        return "legacy_proc_Config_getIndividualDivision";

                case enuStoredProcName.getMembers:
                                        return "legacy_proc_Config_getEmployeeGroupsInDivision";

                case enuStoredProcName.getNonMembers:
                                        return "legacy_proc_Config_getEmployeeGroupsNotInDivision";
            }
            // Keys such as AddNew, Update or AddToGroup end here, with a message naming the key
            // and this type.
            throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
        }

        /// <summary>
        /// Sends only a name and a reporting value, with no node key, and puts the return-value
        /// parameter first.
        /// </summary>
        public Guid AddNew(string vstrName, string vstrReporting)
        {
            Guid NewKey;
            SqlParameter objParam;
            SqlParameter[] arrParams = new SqlParameter[3];
            objParam = new SqlParameter();
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;
            arrParams[0] = objParam;
            arrParams[1] = new SqlParameter("@Name", vstrName);
            arrParams[2] = new SqlParameter("@Reporting", vstrReporting);
            NewKey = DataUtilities.ExecuteSprocAddNew(("legacy_proc_COnfig_AddDivision"), _objCNN, arrParams);
            // A null return Value converts to 0 and counts as success; 1 or more throws.
            if (Convert.ToInt32(objParam.Value) > 0)
            {
                throw new PFDataException(DUP_REPORTING, new string[] { vstrReporting });
            }
            return NewKey;
        }

        public void Update(Guid vintID, string vstrName, string vstrReporting)
        {
            SqlParameter objParam;
            SqlParameter[] arrParams = new SqlParameter[4];
            arrParams[0] = new SqlParameter("@ID", vintID);
            arrParams[1] = new SqlParameter("@Name", vstrName);
            arrParams[2] = new SqlParameter("@Reporting", vstrReporting);
            objParam = new SqlParameter();
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;
            arrParams[3] = objParam;
            DataUtilities.ExecuteSprocNoReturn(("legacy_proc_Config_UpdateDivision"), ref _objCNN, arrParams);
            if (Convert.ToInt32(objParam.Value) > 0)
            {
                throw new PFDataException(DUP_REPORTING, new string[] { vstrReporting });
            }
        }
    }
}
