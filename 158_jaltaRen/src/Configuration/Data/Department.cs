/*
 * Read-only lookup of department codes: only getAll has a procedure, so the inherited getAll and
 * Find work while any other base operation gets a null procedure name.
 */
namespace jaltaRen.Configuration.Data
{
    using System.Data.SqlClient;

    public class Department : BaseDeviceData
    {
        public Department(string ConnStr) : base(ConnStr)
        {
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.getAll:
                                        return "proc_CWF_GetAllFromtblCWF_DeptCode";
            }
            return null;
        }
    }
}
