/*
 * Upgrades a backup from v10.1 to v10.1FP1 by moving the CaseId system variable from the Voice
 * category to System in the transformed data.
 */
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Framework.Common.Logging;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms data necessary for the upgrade from v10.1 to v10.1FP1.
    /// </summary>
    internal class Version10_1FP1Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 10.1.0.1");

            ChangeCaseIdVariableCategory(transformedData);
        }

        private void ChangeCaseIdVariableCategory(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Changing CaseId variable category from Voice to System");
            if (aTransformedData.Tables.Contains(TableName.tblConfig_VWM_Variables.ToString()))
            {
                // The row is found by comparing Pkey with the GUID that SystemVariableConstants
                // maps to CaseId; Field<Guid> throws if a Pkey is DBNull.
                DataRow variable = aTransformedData.Tables[TableName.tblConfig_VWM_Variables.ToString()].AsEnumerable().FirstOrDefault(
                    c => c.Field<System.Guid>("Pkey") == SystemVariableConstants.CallVariableMapping[SystemVariableConstants.CaseId]);
                if (variable != null)
                {
                    // Only the numeric CategoryType changes; the Category text column keeps its
                    // old value.
                    variable["CategoryType"] = (short)CategoryType.System;
                }
            }
        }
    }
}
