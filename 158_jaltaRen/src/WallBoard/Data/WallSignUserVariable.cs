/*
 * User-variable data access, marked obsolete, so any code that uses it gets a compiler warning.
 * GetStoredProc throws NotImplementedException for each basic SprocType. AddNew and Update both
 * call it before anything else, so neither reaches DataUtilities or the database.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.WallBoard.Data
{
    [Obsolete("WallSignUserVariable class is not supported")]
    public class WallSignUserVariable : BaseData
    {
       
        public WallSignUserVariable(string vConnectionString) : base(vConnectionString)
        {
            
        }

        /// <summary>
        /// Builds a call with name, value and site key, but its first argument, GetStoredProc,
        /// throws before the other arguments are evaluated.
        /// </summary>
        public System.Guid AddNew(string sName, string sMsgValue, System.Guid iFKSite)
        {
            return DataUtilities.ExecuteSprocAddNew(GetStoredProc(BaseData.SprocType.AddNew), _Cnn, new System.Data.SqlClient.SqlParameter("@Name", sName), new System.Data.SqlClient.SqlParameter("@MsgValue", sMsgValue), new System.Data.SqlClient.SqlParameter("@FKSite", iFKSite));
        }

        public void Update(System.Guid iPkey, string sName, string sMsgValue, System.Guid iFKSite)
        {
            DataUtilities.ExecuteSprocNoReturn(GetStoredProc(BaseData.SprocType.AddNew), ref _Cnn, new System.Data.SqlClient.SqlParameter("@PKey", iPkey), new System.Data.SqlClient.SqlParameter("@Name", sName), new System.Data.SqlClient.SqlParameter("@MsgValue", sMsgValue), new System.Data.SqlClient.SqlParameter("@FKSite", iFKSite));
        }
        /// <summary>
        /// Each case throws. sRtnSprocName stays null and is returned only for a SprocType value
        /// outside these five, such as Members.
        /// </summary>
        protected override string GetStoredProc(BaseData.SprocType eSprocType)
        {
            string sRtnSprocName = default;

            switch (eSprocType)
            {
                case BaseData.SprocType.AddNew:
                    {
                        throw new NotImplementedException("proc_AddNewWallSignUserVariable is not a supported stored procedure.");
                    }

                case BaseData.SprocType.Delete:
                    {
                        throw new NotImplementedException("proc_DeleteWallSignUserVariable is not a supported stored procedure.");
                    }

                case BaseData.SprocType.GetAll:
                    {
                        throw new NotImplementedException("proc_GetAllWallSignUserVariable is not a supported stored procedure.");
                    }

                case BaseData.SprocType.GetIndividual:
                    {
                        throw new NotImplementedException("proc_GetIndividualWallSignUserVariable is not a supported stored procedure.");
                    }

                case BaseData.SprocType.Update:
                    {
                        throw new NotImplementedException("proc_UpdateWallSignUserVariable is not a supported stored procedure.");
                    }
            }

            return sRtnSprocName;
        }
    }
}
