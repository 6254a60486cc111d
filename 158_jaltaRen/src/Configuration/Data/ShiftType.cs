/*
 * Lists shift types: only getAll is mapped, so the inherited getAll and Find work while every
 * other key returns null.
 */
namespace jaltaRen.Configuration.Data
{
    using System.Data.SqlClient;

    public class ShiftType : BaseDeviceData
    {
        public ShiftType(string ConnStr) : base(ConnStr)
        {
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.getAll:
                                        return "proc_CWF_GetAllFromtblCWF_ShiftType";
            }
            return null;
        }
    }
}
