/*
 * Resets the minor and major thresholds of two VWM alarms in the transformed alarm table to 0.0
 * and 1.0. This happens only for alarms whose critical threshold is below 1.0, and each of the
 * four updates is decided and logged separately.
 */
using System;
using System.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using jaltaRen.Monitoring.Client.Alarms;

namespace BackupRestorer.Transformations
{
	/// <summary>
	/// Transforms the Backup Data from Version 6.0 SP2 FP1 to the latest version.
	/// </summary>
	class Version6_0SP2FP1Transformer : TransformerBase
	{
		protected override void Transform(DataSet aRawData, DataSet aTransformedData)
		{
			UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmPortOutOfService, "MinorThresholdValue", 0.0);
			UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmPortOutOfService, "MajorThresholdValue", 1.0);
			UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmWorkflowFailedToExecute, "MinorThresholdValue", 0.0);
			UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmWorkflowFailedToExecute, "MajorThresholdValue", 1.0);
		}

		private void UpdateDefaultAlarmThresholdValue(DataSet aTransformedData, Guid Pkey, string col, double defaultVal)
		{
			// Rows.Find looks the alarm up by primary key, so the table must have one. A missing
			// alarm, or a critical threshold that is null or at least 1.0, leaves the column as it
			// is. Example: a critical value of 0.5 sets MinorThresholdValue to 0.0, while a value
			// of 2.0 only logs that the update was ignored.
			var row = aTransformedData.Tables["tblConfig_Alarm"].Rows.Find(Pkey);
			if (row != null && row["CriticalThresholdValue"] != DBNull.Value && (double)row["CriticalThresholdValue"] < 1.0)
			{
				row[col] = defaultVal;
				Logger.Log(Level.Info,"[{0}] - Updated Default tblConfig_Alarm ThresholdValue - Row: [{1}] Col: [{2}] Val: [{3}].", this, Pkey, col, defaultVal);
			}
			else
			{
				Logger.Log(Level.Info, "[{0}] - Ignored update of Default value for column [{1}] in tblConfig_Alarm.", this, col);
            }
		}

    }
}
