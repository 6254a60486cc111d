/*
 * Turns on the ignore-all-agent-secondary-lines flag for every row of tblEnterpriseConfig_Node in
 * the transformed data. Each node is logged by name, with whether it was changed or was already
 * on. Rows that are already set are left untouched, and a missing table means no change and no
 * per-row log.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Data;
using System.Linq;
using static jaltaRen.Configuration.BusinessObjects.MediaServerBase;

namespace BackupRestorer.Transformations
{
    class Version9_3SP4Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.3.4.0");
            EnableChkIgnoreSecLine(transformedData);
        }

        private void EnableChkIgnoreSecLine(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Enabling Ignore Secondary Line Activity");
            if (transformedData.Tables.Contains("tblEnterpriseConfig_Node"))
            {
                transformedData.Tables["tblEnterpriseConfig_Node"].AsEnumerable().ForEach(row =>
                {
                    // The column name comes from the field name on the imported MediaServerBase
                    // properties; the cast expects a boolean in that column.
                    if (!((bool)row[jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.IgnoreAllAgentSecondaryLines.FieldName]))
                    {
                        Logger.Log(this,Level.Info, "Enabling Ignore Secondary Line Activity: {0}", row[jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.Name.FieldName].ToString());
                        // Writing 1 sets the flag; rows that are already true skip the write and
                        // are only logged.
                        row[jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.IgnoreAllAgentSecondaryLines.FieldName] = 1;
                    }
                    else
                    {
                        Logger.Log(this,Level.Info, "Ignore Secondary Line Activity already enabled: {0}", row[jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.Name.FieldName].ToString());
                    }
                });
            }
        }
    }
}
