/*
 * Base for group-type records that have members: getMembers and getNonMembers each run the
 * subclass's procedure with the group ID as @ID and return the table produced.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using jaltaRen.Configuration;
    using System.Data.SqlClient;

    public abstract class BaseDeviceGroupData : BaseDeviceData, IHasMembersData
    {
        protected BaseDeviceGroupData(string vstrConnString) : base(vstrConnString)
        {
        }

        /// <summary>
        /// Virtual, so a subclass can change how members are fetched.
        /// </summary>
        public virtual DataTable getMembers(Guid vintID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getMembers), ref _objCNN, new SqlParameter(("@ID"), vintID));

            return rsData;
        }

        public virtual DataTable getNonMembers(Guid vintID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getNonMembers), ref _objCNN, new SqlParameter(("@ID"), vintID));

            return rsData;
        }
    }
}
