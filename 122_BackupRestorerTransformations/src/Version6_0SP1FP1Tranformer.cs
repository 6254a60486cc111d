/*
 * Sets ClassifierType to 1 on one alarm row of the transformed backup, the row keyed by
 * AlarmIdentifiers.AgentWorktimerShorterThanQueue; Transform runs this single fix and nothing
 * else.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Data;
using System;
using System.Linq;
using System.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace BackupRestorer.Transformations
{
	/// <summary>
	/// Transforms the Backup Data from Version 6.0 SP1 FP1 to the latest version.
	/// </summary>
	class Version6_0SP1FP1Tranformer : TransformerBase
	{
        private const string cAlarmTableName = "tblConfig_Alarm";

        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
		{
            FixALM0099ClassifierType(aTransformedData);
        }

        private void FixALM0099ClassifierType(DataSet aTransformedData)
        {
            var alarmTable = aTransformedData.Tables[cAlarmTableName];
            // Both guards let a backup whose alarm table or ClassifierType column is absent pass
            // through unchanged instead of failing. A missing row is also skipped, and nothing is
            // logged.
            if (alarmTable != null && alarmTable.Columns.Contains("ClassifierType"))
            {
                var alarm0099Row = DataSetUtil.FindByPkey(alarmTable, AlarmIdentifiers.AgentWorktimerShorterThanQueue);
                if (alarm0099Row != null)
                {
                    alarm0099Row["ClassifierType"] = 1;
                }
            }

        }
    }
}
