/*
 * Lists skills: getAll maps to one procedure, which GetAll(Guid) calls with @PersonID.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class Skills : BaseDeviceData
    {
        public Skills(string ConnStr) : base(ConnStr)
        {
        }

        /// <summary>
        /// Differs only in case from the inherited getAll, which calls the same procedure with no
        /// parameters.
        /// </summary>
        public DataTable GetAll(Guid PersonID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getAll), ref _objCNN, new SqlParameter("@PersonID", PersonID));

            return rsData;
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.getAll:
                                        return "proc_CWF_GetAllFromtblCWF_SkillCode";
            }
            return null;
        }
    }
}
