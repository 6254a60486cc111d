/*
 * Reads and writes wall board variable records through stored procedures over the inherited _Cnn
 * connection, taking each procedure name from GetStoredProc. AddNew and Update send the same
 * values under partly different parameter names, each matching its own procedure. Only AddNew
 * turns zero foreign keys into SQL NULL.
 */
using System;

namespace jaltaRen.WallBoard.Data
{
    public class WallSignVariable : BaseData
    {
        
        public WallSignVariable(string vConnectionString) : base(vConnectionString)
        {
            
        }

        public System.Data.DataTable GetAll(System.Guid SiteID)
        {
            return DataUtilities.ExecuteSproc(GetStoredProc(BaseData.SprocType.GetAll), ref _Cnn, new System.Data.SqlClient.SqlParameter("@SiteID", SiteID));
        }

        public System.Guid AddNew(bool bIsActive, string Name, int Width, int FKVariableSourceType, int FKJustification, int FKElseColor, System.Guid DeviceKey, int Color1Threshold, int FKColor1, int Color2Threshold, int FKACDVariableType, int FKColor2, System.Guid FKSite)
        {
            // Interaction.IIf evaluates both branches and returns object, so a zero key is sent as
            // DBNull.Value: FKJustification 0 stores NULL, 3 stores 3. FKVariableSourceType is
            // treated the same way, while FKElseColor and the colour keys are sent unchanged even
            // when zero.
            return DataUtilities.ExecuteSprocAddNew(GetStoredProc(BaseData.SprocType.AddNew), _Cnn, new System.Data.SqlClient.SqlParameter("@IsActive", System.Math.Abs((bIsActive == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@Name", Name), new System.Data.SqlClient.SqlParameter("@Width", Width), new System.Data.SqlClient.SqlParameter("@FKJustification", Microsoft.VisualBasic.Interaction.IIf(FKJustification == 0, DBNull.Value, FKJustification)), new System.Data.SqlClient.SqlParameter("@FKElseColor", FKElseColor), new System.Data.SqlClient.SqlParameter("@DeviceKey", DeviceKey), new System.Data.SqlClient.SqlParameter("@Evaluation1", Color1Threshold), new System.Data.SqlClient.SqlParameter("@FKEvaluation1Color", FKColor1), new System.Data.SqlClient.SqlParameter("@Evaluation2", Color2Threshold), new System.Data.SqlClient.SqlParameter("@FKACDVariableType", FKACDVariableType), new System.Data.SqlClient.SqlParameter("@FKEvaluation2Color", FKColor2), new System.Data.SqlClient.SqlParameter("@FKSite", FKSite), new System.Data.SqlClient.SqlParameter("@FKVariableSourceType", Microsoft.VisualBasic.Interaction.IIf(FKVariableSourceType == 0, DBNull.Value, FKVariableSourceType)));
        }

        public void Update(System.Guid PKey, bool IsActive, string Name, int Width, int FKVariableSourceType, int FKJustification, int FKElseColor, System.Guid DeviceKey, int Color1Threshold, int FKColor1, int Color2Threshold, int FKACDVariableType, int FKColor2, System.Guid FKSite)
        {
            DataUtilities.ExecuteSprocNoReturn(GetStoredProc(BaseData.SprocType.Update), ref _Cnn, new System.Data.SqlClient.SqlParameter("@PKey", PKey), new System.Data.SqlClient.SqlParameter("@IsActive", System.Math.Abs((IsActive == true ? 1 : 0))), new System.Data.SqlClient.SqlParameter("@Name", Name), new System.Data.SqlClient.SqlParameter("@Width", Width), new System.Data.SqlClient.SqlParameter("@FKJustification", FKJustification), new System.Data.SqlClient.SqlParameter("@FKElseColor", FKElseColor), new System.Data.SqlClient.SqlParameter("@DeviceKey", DeviceKey), new System.Data.SqlClient.SqlParameter("@Color1Threshold", Color1Threshold), new System.Data.SqlClient.SqlParameter("@FKColor1", FKColor1), new System.Data.SqlClient.SqlParameter("@Color2Threshold", Color2Threshold), new System.Data.SqlClient.SqlParameter("@FKACDVariableType", FKACDVariableType), new System.Data.SqlClient.SqlParameter("@FKColor2", FKColor2), new System.Data.SqlClient.SqlParameter("@FKSite", FKSite), new System.Data.SqlClient.SqlParameter("@FKVariableSourceType", FKVariableSourceType));
        }
        /// <summary>
        /// Members and NonMembers have no case, so those values return the null that sRtnSprocName
        /// starts with.
        /// </summary>
        protected override string GetStoredProc(BaseData.SprocType eSprocType)
        {
            string sRtnSprocName = default;

            switch (eSprocType)
            {
                case BaseData.SprocType.AddNew:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_AddNewWallBoardVariable";
                        break;
                    }

                case BaseData.SprocType.Delete:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_DeleteWallBoardVariable";
                        break;
                    }

                case BaseData.SprocType.GetAll:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_GetAllWallBoardVariables";
                        break;
                    }

                case BaseData.SprocType.GetIndividual:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_GetIndividualWallBoardVariable";
                        break;
                    }

                case BaseData.SprocType.Update:
                    {
                        sRtnSprocName = "legacy_proc_Config_WallBoard_UpdateWallBoardVariable";
                        break;
                    }
            }

            return sRtnSprocName;
        }
    }
}
