/*
 * Reads and writes wall sign message records through stored procedures. Each method takes its
 * procedure name from GetStoredProc and passes it, with SqlParameters, to DataUtilities over the
 * inherited _Cnn connection.
 */
using System;

namespace jaltaRen.WallBoard.Data
{
    public class WallSignMessage : BaseData
    {
        
        public WallSignMessage(string vConnectionString) : base(vConnectionString)
        {
        }

        public System.Data.DataTable GetAll(System.Guid SiteID)
        {
            return DataUtilities.ExecuteSproc(GetStoredProc(BaseData.SprocType.GetAll), ref _Cnn, new System.Data.SqlClient.SqlParameter("@SiteID", SiteID));
        }

        /// <summary>
        /// Creates a message for a site and returns the Guid that ExecuteSprocAddNew yields. _Cnn
        /// goes by value, so that call cannot replace the field.
        /// </summary>
        public System.Guid AddNew(string sName, string sMsgContents, System.Guid iFKSite)
        {
            return DataUtilities.ExecuteSprocAddNew(GetStoredProc(BaseData.SprocType.AddNew), _Cnn, new System.Data.SqlClient.SqlParameter("@Name", sName), new System.Data.SqlClient.SqlParameter("@MsgContents", sMsgContents), new System.Data.SqlClient.SqlParameter("@FKSite", iFKSite));
        }

        public void Update(System.Guid iPkey, string sName, string sMsgContents, System.Guid iFKSite)
        {
            DataUtilities.ExecuteSprocNoReturn(GetStoredProc(BaseData.SprocType.Update), ref _Cnn, new System.Data.SqlClient.SqlParameter("@PKey", iPkey), new System.Data.SqlClient.SqlParameter("@Name", sName), new System.Data.SqlClient.SqlParameter("@MsgContents", sMsgContents), new System.Data.SqlClient.SqlParameter("@FKSite", iFKSite));
        }

        /// <summary>
        /// Only the five basic SprocType cases are mapped. Members, NonMembers or any other value
        /// skips every case and returns null.
        /// </summary>
        protected override string GetStoredProc(BaseData.SprocType eSprocType)
        {
            string sRtnSprocName = default;

            switch (eSprocType)
            {
                case BaseData.SprocType.AddNew:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_AddNewWallSignMessage";
                        break;
                    }

                case BaseData.SprocType.Delete:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_DeleteWallSignMessage";
                        break;
                    }

                case BaseData.SprocType.GetAll:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_GetAllWallSignMessage";
                        break;
                    }

                case BaseData.SprocType.GetIndividual:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_GetIndividualWallSignMessage";
                        break;
                    }

                case BaseData.SprocType.Update:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_UpdateWallSignMessage";
                        break;
                    }
            }

            return sRtnSprocName;
        }
    }
}
