/*
 * Data access for DNIS records, which can belong to groups. getStoredProc names the procedures for
 * delete, list, fetch, the non-member lookups and adding or removing a DNIS in a group, and it
 * throws for any other key. AddNew and Update call their procedures by literal name instead of
 * through getStoredProc. Along with name, reporting and node they send ServiceLevel and ShortAbd
 * values. Here the positive return value of the procedure becomes the PFDataException code itself,
 * not a fixed constant.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class DNIS : BaseBelongsToGroupData
    {
        /// <summary>
        /// Parameter names for the two numeric settings that AddNew and Update share.
        /// </summary>
        private const string SPROC_PARAM_SERVICE_LEVEL = "@ServiceLevel";
        private const string SPROC_PARAM_SHORT_ABD = "@ShortAbd";

        public DNIS(string vstrConnString) : base(vstrConnString)
        {
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.Delete:
                                        return "legacy_proc_Config_DeleteDNIS";

                case enuStoredProcName.getAll:
                                        return "legacy_proc_Config_getAllDNIS";

                case enuStoredProcName.getIndividual:
                                        return "legacy_proc_Config_getIndividualDNIS";

                case enuStoredProcName.getNonMembers:
                                        return "legacy_proc_Config_getGroupsDNISIn";

                case enuStoredProcName.getNonMembersOf:
                                        return "legacy_proc_Config_getGroupsDNISNotIn";

                case enuStoredProcName.AddToGroup:
                                        return "legacy_proc_Config_AddDNISToDNISGroup";

                case enuStoredProcName.RemoveFromGroup:
                                        return "legacy_proc_Config_RemoveDNISFromDNISGroup";
            }
            // An unmapped key throws with a message naming it and the type, for example: Stored
            // Procedure: getMembersOf not defined for jaltaRen.Configuration.Data.DNIS.
            throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
        }

        /// <summary>
        /// Calls DataUtilities.ExecuteSprocAddNew, not the GuidPkey variant used by the attendant
        /// types, with the return-value parameter first.
        /// </summary>
        public Guid AddNew(string vstrName, string vstrReporting, int vintServiceLevel, int vintShortAbd, Guid vintNode)
        {
            Guid NewKey;

            SqlParameter objParam;
            SqlParameter[] arrParams = new SqlParameter[6];
            objParam = new SqlParameter();
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;
            arrParams[0] = objParam;
            arrParams[1] = new SqlParameter("@Name", vstrName);
            arrParams[2] = new SqlParameter("@Reporting", vstrReporting);
            arrParams[3] = new SqlParameter(SPROC_PARAM_SERVICE_LEVEL, vintServiceLevel);
            arrParams[4] = new SqlParameter(SPROC_PARAM_SHORT_ABD, vintShortAbd);
            arrParams[5] = new SqlParameter("@FKNode", vintNode);
            NewKey = DataUtilities.ExecuteSprocAddNew(("legacy_proc_Config_AddDNIS"), _objCNN, arrParams);
            // The return code is passed on unchanged: a return of 7 throws PFDataException(7) with
            // the reporting value, and 0 or null returns the key.
            if (Convert.ToInt32(objParam.Value) > 0)
            {
                throw new PFDataException(Convert.ToInt32(objParam.Value),new string[] {vstrReporting});
            }
            return NewKey;
        }

        /// <summary>
        /// In this signature vintNode comes before vintShortAbd, the reverse of AddNew, so
        /// positional callers must follow this order.
        /// </summary>
        public void Update(Guid vintID, string vstrName, string vstrReporting, int vintServiceLevel, Guid vintNode, int vintShortAbd)
        {
            SqlParameter objParam;
            SqlParameter[] arrParams = new SqlParameter[7];
            arrParams[0] = new SqlParameter("@Name", vstrName);
            arrParams[1] = new SqlParameter("@Reporting", vstrReporting);
            arrParams[2] = new SqlParameter(SPROC_PARAM_SERVICE_LEVEL, vintServiceLevel);
            arrParams[3] = new SqlParameter(SPROC_PARAM_SHORT_ABD, vintShortAbd);
            arrParams[4] = new SqlParameter("@ID", vintID);
            arrParams[5] = new SqlParameter("@FKNode", vintNode);
            objParam = new SqlParameter();
            objParam.Direction = ParameterDirection.ReturnValue;
            objParam.SqlDbType = SqlDbType.Int;
            arrParams[6] = objParam;
            DataUtilities.ExecuteSprocNoReturn(("legacy_proc_Config_UpdateDNIS"), ref _objCNN, arrParams);
            // Same rule as AddNew: any positive return becomes the exception code.
            if (Convert.ToInt32(objParam.Value) > 0)
            {
                throw new PFDataException(Convert.ToInt32(objParam.Value),new string[] {vstrReporting});
            }
        }
    }
}
