/*
 * Runs three repairs on the restored data set, in a fixed order: it checks and restores the member
 * rows of every callflow, then the hierarchy rows of every subroutine, and then resolves the
 * computers table. Both hierarchy passes hand each parent key to
 * TransformUtil.VerifyAndRestoreHierarchy. The computers pass acts only when more than one
 * computer is marked with app type 0. In that case every Enterprise computer other than the
 * machine running the restore is changed to RemoteServer, so at most the local machine stays
 * Enterprise.
 */
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    class Version8_1SP3Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            VerifyAndRestoreCallflowSubroutineMembers(transformedData);
            VerifyAndRestoreSubroutineHierarchy(transformedData);

            UpdateAppTypeOnComputersTable(transformedData);
        }

        private void UpdateAppTypeOnComputersTable(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "UpdateAppTypeOnComputersTable Start");
            var enterpriseComputerRows = transformedData.Tables["tblEnterprise_Computer"];
            // DataTable.Select filters with the literal 0. With rows A(0) and B(0), and A being
            // the local machine, B becomes RemoteServer. With a single such row, nothing changes.
            if (enterpriseComputerRows.Select("AppTypeValue = 0").Count() > 1)
            {
                Logger.Log(this, Level.Info, "UpdateAppTypeOnComputersTable found more than 1 computer marked as Enterprise Node");
                foreach (DataRow row in enterpriseComputerRows.Rows)
                {
                    // Each row is handled in its own try block, so a value that won't cast to
                    // AppType is logged and the loop moves on to the next computer.
                    try
                    {
                        var apptype = (jaltaRen.Configuration.BusinessObjects.AppType)row["AppTypeValue"];
                        // Both names are lowercased before they are compared, so "HOST1" and
                        // "host1" count as the same machine.
                        if (apptype == jaltaRen.Configuration.BusinessObjects.AppType.Enterprise &&
                            jaltaRen.BAL.Settings.Common.ComputerName.ToLower() != row["ComputerName"].ToString().ToLower())
                        {
                            row["AppTypeValue"] = jaltaRen.Configuration.BusinessObjects.AppType.RemoteServer;
                            Logger.Log(this, Level.Info, "UpdateAppTypeOnComputersTable changing appTypeValue Enterprise to Remote for Name [{0}]",
                                       row["ComputerName"].ToString());
                        }
                    }
                    catch (System.Exception e)
                    {
                        Logger.Log(this, e);
                    }
                }
            }

            Logger.Log(this, Level.Info, "UpdateAppTypeOnComputersTable End");
        }

        private void VerifyAndRestoreCallflowSubroutineMembers(DataSet transformedData)
        {
            foreach (DataRow callflow in transformedData.Tables["tblConfig_VWM_Callflow"].Rows)
                TransformUtil.VerifyAndRestoreHierarchy(transformedData, "tblConfig_VWM_CallflowSubroutineMembers", "tblConfig_VWM_Callflow", "FKCallflow", callflow["PKey"].ToString());
        }

        private void VerifyAndRestoreSubroutineHierarchy(DataSet transformedData)
        {
            foreach (DataRow subroutine in transformedData.Tables["tblConfig_VWM_Subroutine"].Rows)
                TransformUtil.VerifyAndRestoreHierarchy(transformedData, "tblConfig_VWM_SubroutineHierarchy", "tblConfig_VWM_Subroutine", "FKParent", subroutine["PKey"].ToString());
        }
    }
}
