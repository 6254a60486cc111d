/*
 * Rewrites the VariableType column of tblConfig_VWM_Variables in the transformed data, changing
 * every value 6 to 5; the raw data set is not used.
 */
using System;
using System.Data;
using L = jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    internal class Version7_0SP1Transformer : TransformerBase
    {
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            UpdatePromptCallVariableType(aTransformedData);
        }

        private void UpdatePromptCallVariableType(DataSet aTransformedData)
        {
            L.Logger.Log(L.Level.INFO, $"Set Variables with VariableType PromptRecording to PromptEntity");
            
            // Nothing is converted when the column is absent.
            if (aTransformedData.Tables["tblConfig_VWM_Variables"].Columns.Contains("VariableType"))
            {
                L.Logger.Log(L.Level.INFO, $"Convert VariableType PromptRecording to PromptEntity");
                foreach(DataRow row in aTransformedData.Tables["tblConfig_VWM_Variables"].Rows)
                {
                    // Convert.ToInt32 turns the stored value into an int before comparing. Rows
                    // are edited in place, so each changed row ends up in the Modified state.
                    if(Convert.ToInt32(row["VariableType"]) == 6)  
                    {
                        row["VariableType"] = 5;
                    }
                }
            }
        }
    }

}
