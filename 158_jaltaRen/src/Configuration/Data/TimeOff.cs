/*
 * Fetches time-off data for a person: getIndividual is the only mapped key, and every other key
 * returns null.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class TimeOff : BaseDeviceData
    {
        public TimeOff(string ConnStr) : base(ConnStr)
        {
        }

        public override DataTable getIndividual(int vintID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getIndividual), ref _objCNN, new SqlParameter("@Person", vintID));

            return rsData;
        }

        private DataTable GetAll(Guid PersonID)
        {
            DataTable rsData = null;
            return rsData;
        }

        private object Delete()
        {
            object rsData = null;
            return rsData;
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            switch (vintStoredProc)
            {
                case enuStoredProcName.getIndividual:
                                        return "proc_CWF_GetTOBByPerson";
            }
            return null;
        }
    }
}
