/*
 * Upgrades a backup from v10.2 to v10.2FP1 with two steps on the transformed data. First it sets
 * the CaseId variable's CategoryType to System. Then it deletes area city code rows that appear in
 * the reference phone number data but are flagged as user defined. Each step does nothing when its
 * table is absent.
 */
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms data necessary for the upgrade from v10.2 to v10.2FP1.
    /// </summary>
    internal class Version10_2FP1Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 10.2.0.1");

            ChangeCaseIdVariableCategory(transformedData);
            RemoveBadAreaCityCodes(transformedData);
        }
        /// <summary>
        /// Same lookup as the v10.1FP1 step; running it on a row that is already updated writes the
        /// same value again.
        /// </summary>
        private static void ChangeCaseIdVariableCategory(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Changing CaseId variable category from Voice to System");
            if (aTransformedData.Tables.Contains(TableName.tblConfig_VWM_Variables.ToString()))
            {
                DataRow variable = aTransformedData.Tables[TableName.tblConfig_VWM_Variables.ToString()].AsEnumerable().FirstOrDefault(
                    c => c.Field<System.Guid>("Pkey") == SystemVariableConstants.CallVariableMapping[SystemVariableConstants.CaseId]);
                if (variable != null)
                {
                    variable["CategoryType"] = (short)CategoryType.System;
                }
            }
        }

        private void RemoveBadAreaCityCodes(DataSet aTransformedData)
        {
            MessageManager.LogVerbose("RemoveBadAreaCityCodes - Removes all area city codes that are set to user defined but should not.");

            if (!aTransformedData.Tables.Contains(TableName.tblConfig_AreaCityCode.ToString()))
            {
                return;
            }

            List<DataRow> rowsToRemove = new List<DataRow>();
            // Find below looks rows up by primary key, so this reference table must have one, or
            // Find throws MissingPrimaryKeyException.
            DataRowCollection phoneNumberDataRows = TransformUtil.GetPhoneNumbers().Tables[TableName.tblConfig_AreaCityCode.ToString()].Rows;

            foreach (DataRow dr in aTransformedData.Tables[TableName.tblConfig_AreaCityCode.ToString()].Rows)
            {
                // UserDefined is compared as text, so a boolean true, which prints as "True",
                // matches and a DBNull does not.
                if (phoneNumberDataRows.Find((System.Guid)dr["Pkey"]) != null && dr["UserDefined"].ToString().Equals("True"))
                {
                    MessageManager.LogVerbose(string.Format("RemoveBadAreaCityCodes - delete area city codes that are set to user defined with GUID {0}", dr["Pkey"]));
                    rowsToRemove.Add(dr);
                }
            }

            if (rowsToRemove.Count > 0)
            {
                foreach (DataRow dr in rowsToRemove)
                {
                    // Deletion waits until the loop ends because Delete removes a newly added row
                    // from Rows at once. Other rows are only marked Deleted and stay until changes
                    // are accepted.
                    dr.Delete();
                }
            }
            rowsToRemove.Clear();
        }
    }
}
