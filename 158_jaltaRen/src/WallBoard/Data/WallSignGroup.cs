/*
 * Reads and writes wall sign group records through stored procedures. Each instance method asks
 * GetStoredProc for the procedure name matching a SprocType and hands it, with SqlParameters, to
 * DataUtilities over the _Cnn connection inherited from BaseData. Boolean settings travel as the
 * integers 0 or 1. The static ApplyPropertiesToAllSignGroupsForSight builds its own connection
 * from a connection string, so it can run without an instance.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.WallBoard.Data
{
    public class WallSignGroup : BaseData
    {
        
        public WallSignGroup(string vConnectionString) : base(vConnectionString)
        {

        }
        public System.Data.DataTable GetAll(System.Guid SiteID)
        {
            return DataUtilities.ExecuteSproc(GetStoredProc(BaseData.SprocType.GetAll), ref _Cnn, new System.Data.SqlClient.SqlParameter("@SiteID", SiteID));
        }
        /// <summary>
        /// Returns the key produced by the add procedure. Booleans are sent as 0 or 1 rather than
        /// as bit values; System.Math.Abs leaves 0 and 1 unchanged.
        /// </summary>
        public System.Guid AddNew(string sName, int SecondsToUpdateWallSigns, System.Guid FKSite, int FullRefreshAllWallSigns, int FullRefreshAllACDVariables, bool AllTransSingleSign, bool VariableUpdatesToSingleSign, int MinQuietTimeBetweenAnyUpdateToWallboarder, int MinDisplayTimeForAMessage, int MinQuietTimeAfterBeepIsSent)
        {
            // _Cnn is passed by value here, unlike the ref passing in the read and update calls,
            // so ExecuteSprocAddNew cannot replace the field's connection object.
            return  DataUtilities.ExecuteSprocAddNew(GetStoredProc(SprocType.AddNew), _Cnn, new System.Data.SqlClient.SqlParameter("@Name", sName), new System.Data.SqlClient.SqlParameter("@SecondsToUpdateWallSigns", SecondsToUpdateWallSigns), new System.Data.SqlClient.SqlParameter("@FKSite", FKSite), new System.Data.SqlClient.SqlParameter("@FullRefreshAllWallSigns", FullRefreshAllWallSigns), new System.Data.SqlClient.SqlParameter("@FullRefreshAllACDVariables", FullRefreshAllACDVariables), new System.Data.SqlClient.SqlParameter("@AllTransSingleSign", System.Math.Abs((AllTransSingleSign == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@VariableUpdatesToSingleSign", System.Math.Abs((VariableUpdatesToSingleSign == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@MinQuietTimeBetweenAnyUpdateToWallBoarder", MinQuietTimeBetweenAnyUpdateToWallboarder), new System.Data.SqlClient.SqlParameter("@MinDisplayTimeForAMessage", MinDisplayTimeForAMessage), new System.Data.SqlClient.SqlParameter("@MinQuietTimeAfterBeepIsSent", MinQuietTimeAfterBeepIsSent));
        }

        public void Update(System.Guid iPKey, string sName, int SecondsToUpdateWallSigns, System.Guid FKSite, int FullRefreshAllWallSigns, int FullRefreshAllACDVariables, bool AllTransSingleSign, bool VariableUpdatesToSingleSign, int MinQuietTimeBetweenAnyUpdateToWallboarder, int MinDisplayTimeForAMessage, int MinQuietTimeAfterBeepIsSent)
        {
            DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.Update), ref _Cnn, new System.Data.SqlClient.SqlParameter("@ID", iPKey), new System.Data.SqlClient.SqlParameter("@Name", sName), new System.Data.SqlClient.SqlParameter("@SecondsToUpdateWallSigns", SecondsToUpdateWallSigns), new System.Data.SqlClient.SqlParameter("@FKSite", FKSite), new System.Data.SqlClient.SqlParameter("@FullRefreshAllWallSigns", FullRefreshAllWallSigns), new System.Data.SqlClient.SqlParameter("@FullRefreshAllACDVariables", FullRefreshAllACDVariables), new System.Data.SqlClient.SqlParameter("@AllTransSingleSign", System.Math.Abs((AllTransSingleSign ? 1 : 0))),new System.Data.SqlClient.SqlParameter("@VariableUpdatesToSingleSign", System.Math.Abs((VariableUpdatesToSingleSign == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@MinQuietTimeBetweenAnyUpdateToWallBoarder", MinQuietTimeBetweenAnyUpdateToWallboarder), new System.Data.SqlClient.SqlParameter("@MinDisplayTimeForAMessage", MinDisplayTimeForAMessage), new System.Data.SqlClient.SqlParameter("@MinQuietTimeAfterBeepIsSent", MinQuietTimeAfterBeepIsSent));
        }

        public System.Data.DataTable GetMembers(System.Guid iGroupID)
        {
            return DataUtilities.ExecuteSproc(GetStoredProc(SprocType.Members), ref _Cnn, new System.Data.SqlClient.SqlParameter("@ID", iGroupID));
        }
        /// <summary>
        /// Throws NotImplementedException from inside GetStoredProc for SprocType.NonMembers, so no
        /// procedure ever runs and no table is returned.
        /// </summary>
        public System.Data.DataTable GetNonMembers()
        {
            return DataUtilities.ExecuteSproc(GetStoredProc(SprocType.NonMembers), ref _Cnn);
        }

        /// <summary>
        /// Maps a SprocType to this class's procedure name. sRtnSprocName starts as null, so a
        /// SprocType value with no case below is returned to the caller as null.
        /// </summary>
        protected override string GetStoredProc(BaseData.SprocType eSprocType)
        {
            string sRtnSprocName = default;

            switch (eSprocType)
            {
                case BaseData.SprocType.AddNew:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_AddNewWallSignGroup";
                        break;
                    }

                case BaseData.SprocType.Delete:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_DeleteWallSignGroup";
                        break;
                    }

                case BaseData.SprocType.GetAll:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_GetAllWallSignGroup";
                        break;
                    }

                case BaseData.SprocType.GetIndividual:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_GetIndividualWallSignGroup";
                        break;
                    }

                case BaseData.SprocType.Update:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_UpdateWallSignGroup";
                        break;
                    }

                case BaseData.SprocType.Members:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_GetWallSignGroupMembers";
                        break;
                    }

                case BaseData.SprocType.NonMembers:
                    {
                        throw new NotImplementedException("proc_getWallSignGroupNonMembers is not a supported stored procedure.");
                    }
            }

            return sRtnSprocName;
        }
        public static void ApplyPropertiesToAllSignGroupsForSight(System.Guid SiteID, int FullRefreshAllWallSigns, int FullRefreshAllACDVariables, bool AllTransSingleSign, bool VariableUpdatesToSingleSign, int UpdateAllWallSignsEvery, string ConnStr, int MinQuietTimeBetweenAnyUpdateToWallboarder, int MinDisplayTimeForAMessage, int MinQuietTimeAfterBeepIsSent)
        {
            string sSproc = "legacy_proc_Config_WallBoard_ApplySignGroupPropsToAllOnSite";
            System.Data.SqlClient.SqlConnection Cnn = new System.Data.SqlClient.SqlConnection(ConnStr);

            // Parameter names differ from AddNew and Update: @SitePkey, @UpdateAllWallSigns fed
            // from UpdateAllWallSignsEvery, and a lower-case b in Wallboarder. Each must match
            // this procedure's own names. Flags again become 1 for true and 0 for false.
            DataUtilities.ExecuteSprocNoReturn(sSproc, ref Cnn, new System.Data.SqlClient.SqlParameter("@SitePkey", SiteID), new System.Data.SqlClient.SqlParameter("@FullRefreshAllWallSigns", FullRefreshAllWallSigns), new System.Data.SqlClient.SqlParameter("@FullRefreshAllACDVariables", FullRefreshAllACDVariables), new System.Data.SqlClient.SqlParameter("@AllTransSingleSign", System.Math.Abs((AllTransSingleSign ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@VariableUpdatesToSingleSign", System.Math.Abs((VariableUpdatesToSingleSign == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@UpdateAllWallSigns", UpdateAllWallSignsEvery), new System.Data.SqlClient.SqlParameter("@MinQuietTimeBetweenAnyUpdateToWallboarder", MinQuietTimeBetweenAnyUpdateToWallboarder), new System.Data.SqlClient.SqlParameter("@MinDisplayTimeForAMessage", MinDisplayTimeForAMessage), new System.Data.SqlClient.SqlParameter("@MinQuietTimeAfterBeepIsSent", MinQuietTimeAfterBeepIsSent));
        }
    }
}
