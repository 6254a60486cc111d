/*
 * Quick-message data access, marked obsolete, so any code that uses it gets a compiler warning.
 * GetStoredProc throws NotImplementedException for every basic SprocType. Both AddNew and Update
 * ask it for a name first, so each fails before the connection is used.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.WallBoard.Data
{
    [Obsolete("WallSignQuickMessage class is not supported")]
    public class WallSignQuickMessage : BaseData
    {

        public WallSignQuickMessage(string vConnectionString) : base(vConnectionString)
        {
        }

        /// <summary>
        /// Would send the message text, its start and end DateTime and the owning site key.
        /// GetStoredProc is the first argument and is evaluated first, so it throws before any
        /// SqlParameter is built.
        /// </summary>
        public System.Guid AddNew(string sMsgValue, DateTime dStartDate, DateTime dEndDate, System.Guid iFKSite)
        {
            return DataUtilities.ExecuteSprocAddNew(GetStoredProc(SprocType.AddNew), _Cnn, new System.Data.SqlClient.SqlParameter("@MsgValue", sMsgValue), new System.Data.SqlClient.SqlParameter("@StartDate", dStartDate), new System.Data.SqlClient.SqlParameter("@EndDate", dEndDate), new System.Data.SqlClient.SqlParameter("@FKSite", iFKSite));
        }

        public void Update(System.Guid iPKey, string sMsgValue, DateTime dStartDate, DateTime dEndDate, System.Guid iFKSite)
        {
            DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.AddNew), ref _Cnn, new System.Data.SqlClient.SqlParameter("@PKey", iPKey), new System.Data.SqlClient.SqlParameter("@MsgValue", sMsgValue), new System.Data.SqlClient.SqlParameter("@StartDate", dStartDate), new System.Data.SqlClient.SqlParameter("@EndDate", dEndDate), new System.Data.SqlClient.SqlParameter("@FKSite", iFKSite));
        }

        /// <summary>
        /// Each listed case throws. sRtnSprocName stays null and is returned only for a SprocType
        /// value outside these five, such as Members.
        /// </summary>
        protected override string GetStoredProc(BaseData.SprocType eSprocType)
        {
            string sRtnSprocName = default;

            switch (eSprocType)
            {
                case BaseData.SprocType.AddNew:
                    {
                        throw new NotImplementedException("proc_AddNewWallSignQuickMessage is not a supported stored procedure.");
                    }

                case BaseData.SprocType.Delete:
                    {
                        throw new NotImplementedException("proc_DeleteWallSignQuickMessage is not a supported stored procedure.");
                    }

                case BaseData.SprocType.GetAll:
                    {
                        throw new NotImplementedException("proc_GetAllWallSignQuickMessage is not a supported stored procedure.");
                    }

                case BaseData.SprocType.GetIndividual:
                    {
                        throw new NotImplementedException("proc_GetIndividualWallSignQuickMessage is not a supported stored procedure.");
                    }

                case BaseData.SprocType.Update:
                    {
                        throw new NotImplementedException("proc_UpdateWallSignQuickMessage is not a supported stored procedure.");
                    }
            }

            return sRtnSprocName;
        }
    }
}
