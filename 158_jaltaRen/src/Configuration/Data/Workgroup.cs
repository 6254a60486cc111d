/*
 * Lists workgroups for a department: getAll maps to one procedure, which
 * GetAllWorkgroupsByDepartment calls with the department ID as @DepartmentID.
 */
namespace jaltaRen.Configuration.Data
{
    using System.Data;
    using System.Data.SqlClient;

    public class Workgroup : BaseDeviceData
    {
        public Workgroup(string ConnStr) : base(ConnStr)
        {
        }

        /// <summary>
        /// Every other operation key returns null here, so only this call and the inherited getAll
        /// reach a procedure.
        /// </summary>
        public DataTable GetAllWorkgroupsByDepartment(int DepartmentID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getAll), ref _objCNN, new SqlParameter("@DepartmentID", DepartmentID));

            return rsData;
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.getAll:
                                        return "proc_CWF_GetAllFromtblCWF_WrkGrpCode";
            }
            return null;
        }
    }
}
