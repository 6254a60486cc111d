/*
 * Manages wall sign service records through stored procedures over the inherited _Cnn connection,
 * with GetStoredProc supplying each name. AddNew and Update build the two optional key parameters
 * by hand, so that Guid.Empty becomes DBNull.Value, which is SQL NULL; flags are sent as 0 or 1.
 * The static FlushWallSignResponse runs a per-site procedure on a connection it creates from a
 * connection string, so it needs no instance.
 */
using System;

namespace jaltaRen.WallBoard.Data
{
    public class WallSignService : BaseData
    {

        public WallSignService(string SqlConnectionString):base(SqlConnectionString)
        {
        }

        public System.Data.DataTable GetAll(System.Guid SecurityRole)
        {
            return DataUtilities.ExecuteSproc(GetStoredProc(BaseData.SprocType.GetAll), ref _Cnn, new System.Data.SqlClient.SqlParameter("@SecurityRoleID", SecurityRole));
        }

        public System.Guid AddNew(System.Guid SiteID, System.Guid ComputerName, bool PriorityMessageActive, System.Guid PrioritymessagePkey, bool PriorityMessageBeep, int CountDown)
        {
            // Built apart from the call so that Direction and a conditional Value can be set
            // before the parameters are passed.
            System.Data.SqlClient.SqlParameter PM_PKey = new System.Data.SqlClient.SqlParameter();
            System.Data.SqlClient.SqlParameter P_ComputerName = new System.Data.SqlClient.SqlParameter();
            {
                // The alias is a second reference to PM_PKey, so setting its properties changes
                // the parameter object passed below. The braces only limit the alias's scope.
                var withBlock = default(System.Data.SqlClient.SqlParameter);
                withBlock = PM_PKey;
                withBlock.ParameterName = "@PriorityMessagePkey";
                withBlock.Direction = System.Data.ParameterDirection.Input;
                // Guid.Empty means no priority message: it is sent as DBNull.Value and stores
                // NULL, while any other Guid is sent as it is.
                if (PrioritymessagePkey.Equals(Guid.Empty))
                {
                    withBlock.Value = DBNull.Value;
                }
                else
                {
                    withBlock.Value = PrioritymessagePkey;
                }
            }
            {
                var withBlock1 = P_ComputerName;
                withBlock1.ParameterName = "@ComputerNamePKey";
                withBlock1.Direction = System.Data.ParameterDirection.Input;
                // The computer key gets the same mapping, so Guid.Empty becomes NULL.
                if (ComputerName.Equals(Guid.Empty))
                {
                    withBlock1.Value = DBNull.Value;
                }
                else
                {
                    withBlock1.Value = ComputerName;
                }
            }

            // Flags become 1 for true and 0 for false. The prebuilt P_ComputerName and PM_PKey
            // objects go in among the inline parameters and keep the names set above.
            return DataUtilities.ExecuteSprocAddNew(GetStoredProc(BaseData.SprocType.AddNew), _Cnn, P_ComputerName, new System.Data.SqlClient.SqlParameter("@SitePKey", SiteID), new System.Data.SqlClient.SqlParameter("@PriorityMessageActive", System.Math.Abs((PriorityMessageActive == true ? 1 : 0))), PM_PKey, new System.Data.SqlClient.SqlParameter("@PriorityBeep", System.Math.Abs((PriorityMessageBeep == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@CountDown", CountDown));
        }

        public object Update(System.Guid ID, System.Guid ComputerName, bool PriorityMessageActive, System.Guid PrioritymessagePkey, bool PriorityMessageBeep, int CountDown, bool Online)
        {
            object pkey = default;
            System.Data.SqlClient.SqlParameter PM_PKey = new System.Data.SqlClient.SqlParameter();
            System.Data.SqlClient.SqlParameter P_ComputerName = new System.Data.SqlClient.SqlParameter();
            {
                var withBlock = PM_PKey;
                withBlock.ParameterName = "@PriorityMessagePkey";
                withBlock.Direction = System.Data.ParameterDirection.Input;
                if (PrioritymessagePkey.Equals(Guid.Empty))
                {
                    withBlock.Value = DBNull.Value;
                }
                else
                {
                    withBlock.Value = PrioritymessagePkey;
                }
            }
            {
                var withBlock1 = P_ComputerName;
                withBlock1.ParameterName = "@ComputerNamePKey";
                withBlock1.Direction = System.Data.ParameterDirection.Input;
                if (ComputerName.Equals(Guid.Empty))
                {
                    withBlock1.Value = DBNull.Value;
                }
                else
                {
                    withBlock1.Value = ComputerName;
                }
            }

            // Runs through ExecuteSproc, which returns a DataTable in the read methods; here its
            // result is not kept. Online goes in as a bool, which SqlParameter types as bit, while
            // the other flags are sent as 0 or 1.
            DataUtilities.ExecuteSproc(GetStoredProc(BaseData.SprocType.Update), ref _Cnn, new System.Data.SqlClient.SqlParameter("@ID", ID), P_ComputerName, new System.Data.SqlClient.SqlParameter("@PriorityMessageActive", System.Math.Abs((PriorityMessageActive == true ? 1 : 0))), PM_PKey, new System.Data.SqlClient.SqlParameter("@PriorityBeep", System.Math.Abs((PriorityMessageBeep == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@CountDown", CountDown), new System.Data.SqlClient.SqlParameter("@Online", Online));

            return pkey;
        }


        /// <summary>
        /// Members and NonMembers have no case here, so those values return null.
        /// </summary>
        protected override string GetStoredProc(BaseData.SprocType eStoredProc)
        {
            string sRtnSprocName = default;

            switch (eStoredProc)
            {
                case BaseData.SprocType.GetAll:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_getallWallBoarderService";
                        break;
                    }

                case BaseData.SprocType.Delete:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_DeleteWallBoarderService";
                        break;
                    }

                case BaseData.SprocType.GetIndividual:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_getIndividualWallSignService";
                        break;
                    }

                case BaseData.SprocType.AddNew:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_AddWallSignService";
                        break;
                    }

                case BaseData.SprocType.Update:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_UpdateWallSignService";
                        break;
                    }
            }

            return sRtnSprocName;
        }
        public static void FlushWallSignResponse(string ConnStr, System.Guid SiteID)
        {
            string sSproc = "legacy_proc_Config_WallBoard_FlushWallSignResponse";
            System.Data.SqlClient.SqlConnection Cnn = new System.Data.SqlClient.SqlConnection(ConnStr);

            DataUtilities.ExecuteSprocNoReturn(sSproc, ref Cnn, new System.Data.SqlClient.SqlParameter("@SitePkey", SiteID));
        }
    }
}
