/*
 * Removes a deprecated alarm from the transformed alarm table: the first row whose Name starts
 * with ALM0001, if there is one.
 */
using System;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
	/// <summary>
	/// Transforms the Backup Data from Version 6.0 SP2 FP3 to the latest version.
	/// </summary>
	class Version6_0SP2FP3Transformer : TransformerBase
	{
		protected override void Transform(DataSet aRawData, DataSet aTransformedData)
		{
			RemoveReplacedAlarm0001(aTransformedData);
		}

        private static void RemoveReplacedAlarm0001(DataSet aTransformedData)
		{
			Logger.Log(Level.Info, "Checking for Deprecated ALM0001");
			var tbl = aTransformedData.Tables["tblConfig_Alarm"];
			// FirstOrDefault stops at the first match, so at most one row is removed per run; with
			// no match, nothing changes apart from the log line.
			var row = tbl.AsEnumerable().FirstOrDefault((c) => ((string)c["Name"]).StartsWith("ALM0001"));
			if (row != null)
			{
				Logger.Log(Level.Info, "Deprecated Alarm ALM0001 found.  Removing from backup.");
				tbl.Rows.Remove(row);
			}
        }
    }
}
