/*
 * Turns the alarm bitmasks reported for media servers, or for the server as a whole, into posts to
 * the alarm client, posting only the alarms whose bits changed since the previous report. One
 * static table maps each single-bit mask to an alarm identifier and an optional classifier string.
 * A second static table keeps the last mask seen for each server id, with Guid.Empty standing for
 * general alarms. Queue control alarms bypass this tracking and are posted directly on every call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Services.EnterpriseServer.Properties;

namespace jaltaRen.Services.EnterpriseServer.RealTime
{
	internal static class AlarmWrapper
	{
		#region -----  Variables  ----------------------------

		/// <summary>
		/// Each key is a one-bit mask tested with the BitVector32 mask indexer. Several bits share
		/// an alarm identifier and differ only by classifier, and a null classifier posts the alarm
		/// without one. Bits with no key here, such as 64 or 32768, are ignored. The classifier
		/// strings are read from resources once, when the class is first used.
		/// </summary>
		private static readonly IDictionary<int, Pair<Guid, string>> mGeneralAlarmMap = new Dictionary<int, Pair<Guid, string>>
		{
			{ 8, new Pair<Guid, string>(AlarmIdentifiers.DataFilingIoProblem, null) },
			{ 131072, new Pair<Guid, string>(AlarmIdentifiers.IisProblem, null) },
			{ 32, new Pair<Guid, string>(AlarmIdentifiers.MsmqProblem, null) },
			{ 16, new Pair<Guid, string>(AlarmIdentifiers.SqlProblem, Properties.Resources.SqlErrorClassifier) },
			{ 134217728, new Pair<Guid, string>(AlarmIdentifiers.SqlProblem, Properties.Resources.SqlDatabaseSizeClassifier) },
			{ 128, new Pair<Guid, string>(AlarmIdentifiers.LicenseViolation, Properties.Resources.TooManyAgentsLoggedInClassifier) },
			{ 256, new Pair<Guid, string>(AlarmIdentifiers.LicenseViolation, Properties.Resources.TooManyNodesClassifier) },
			{ 67108864, new Pair<Guid, string>(AlarmIdentifiers.LicenseViolation, Properties.Resources.NoRemainingAcdLicensesClassifier) },
			{ 536870912, new Pair<Guid, string>(AlarmIdentifiers.LowDiskSpace, Properties.Resources.ZenvafenInstallDriveUsageClassifier) },
			{ 268435456, new Pair<Guid, string>(AlarmIdentifiers.LowDiskSpace, Properties.Resources.OsInstallDriveUsageClassifier) },
			{ 1073741824, new Pair<Guid, string>(AlarmIdentifiers.LowDiskSpace, Properties.Resources.SqlInstallDriveUsageClassifier) },
			{ 1, new Pair<Guid, string>(AlarmIdentifiers.InvalidConfiguration, Properties.Resources.InvalidConfigurationClassifier) },
			{ 2, new Pair<Guid, string>(AlarmIdentifiers.MediaServerOffline, Properties.Resources.NodeOfflineClassifier) },
			{ 4, new Pair<Guid, string>(AlarmIdentifiers.MediaServerDataTimeoutConfiguration, null) },
			{ 512, new Pair<Guid, string>(AlarmIdentifiers.PbxToPcTimeDrift, null) },
			{ 1024, new Pair<Guid, string>(AlarmIdentifiers.DataCollection, Properties.Resources.SmdrRecordErrorClassifier) },
			{ 2048, new Pair<Guid, string>(AlarmIdentifiers.DataCollection, Properties.Resources.SmdrNotExtendedClassifier) },
			{ 4096, new Pair<Guid, string>(AlarmIdentifiers.DataCollection, Properties.Resources.AcdRecordErrorClassifier) },
			{ 8192, new Pair<Guid, string>(AlarmIdentifiers.DataCollection, Properties.Resources.AcdSequenceNumberErrorClassifier) },
			{ 16384, new Pair<Guid, string>(AlarmIdentifiers.MediaServerOffline, Properties.Resources.ExchangeLinkDownClassifier) },
			{ 65536, new Pair<Guid, string>(AlarmIdentifiers.MediaServerOffline, Properties.Resources.WebChatServerLinkDownClassifier) },
			{ 2097152, new Pair<Guid, string>(AlarmIdentifiers.DataLink, Properties.Resources.SmdrLinkDownClassifier) },
			{ 4194304, new Pair<Guid, string>(AlarmIdentifiers.DataCollection, Properties.Resources.SmdrDataTimeoutClassifier) },
			{ 8388608, new Pair<Guid, string>(AlarmIdentifiers.DataLink, Properties.Resources.AcdLinkDownClassifier) },
			{ 16777216, new Pair<Guid, string>(AlarmIdentifiers.DataCollection, Properties.Resources.AcdDataTimeoutClassifier) },
			{ 33554432, new Pair<Guid, string>(AlarmIdentifiers.DataLink, Properties.Resources.MitaiLinkDownClassifier) },
			{ 524288, new Pair<Guid, string>(AlarmIdentifiers.DataLink, Properties.Resources.PortsExceededClassifier) },
			{ 262144, new Pair<Guid, string>(AlarmIdentifiers.DataCollection, Properties.Resources.MitaiSequenceNumberErrorClassifier) }
		};

		/// <summary>
		/// Holds the last reported mask for each server id and is also the lock object, so updates
		/// for all servers run one at a time.
		/// </summary>
		private static readonly IDictionary<Guid, BitVector32> mAlarmStateMap = new Dictionary<Guid, BitVector32>();

		#endregion

		#region -----  Public  -------------------------------

		public static void UpdateAlarms(Guid aMediaServerId, uint aCurrentAlarmStates)
		{
			lock (mAlarmStateMap)
			{
				if (!mAlarmStateMap.ContainsKey(aMediaServerId))
				{
					// A server seen for the first time is compared against an all-clear state, so
					// its first report posts every set mapped bit as raised and posts nothing for
					// clear bits.
					mAlarmStateMap[aMediaServerId] = default(BitVector32);
				}

				// Copies the unsigned bits into an int unchanged, so the top bit becomes the sign
				// bit instead of overflowing; 0x80000000 becomes int.MinValue.
				BitVector32 lCurrentStates = new BitVector32(BitConverter.ToInt32(BitConverter.GetBytes(aCurrentAlarmStates), 0));
				BitVector32 lPreviousStates = mAlarmStateMap[aMediaServerId];
				// XOR keeps only the changed bits. A previous value of 6 (bits 2 and 4) and a
				// current value of 3 (bits 1 and 2) give 5, so bit 1 is posted as raised, bit 4 as
				// cleared, and bit 2 is not posted.
				BitVector32 lDifference = new BitVector32(lPreviousStates.Data ^ lCurrentStates.Data);
				mAlarmStateMap[aMediaServerId] = lCurrentStates;

				foreach (KeyValuePair<int, Pair<Guid, string>> lAlarm in mGeneralAlarmMap.Where(aPair => lDifference[aPair.Key]))
				{
					if (aMediaServerId == Guid.Empty)
					{
						// The third argument is the bit's current value: true when the alarm is
						// raised and false when it has cleared.
						AsyncAlarmClient.PostGeneralAlarm(lAlarm.Value.First, lAlarm.Value.Second, lCurrentStates[lAlarm.Key], null);
					}
					else
					{
						AsyncAlarmClient.PostMediaServerAlarm(lAlarm.Value.First, aMediaServerId, lCurrentStates[lAlarm.Key], lAlarm.Value.Second, null);
					}
				}
			}
		}

		public static void UpdateQueueControlAlarm(Queue aQueue, bool aIsAlerting)
		{
			// Posted unconditionally, so two calls with the same flag post twice. The queue ID and
			// a classifier joined from Name and Dialable identify the queue.
			AsyncAlarmClient.PostMediaServerAlarm(
				AlarmIdentifiers.QueueControl,
				aQueue.MediaServer.PKey,
				aIsAlerting,
				aQueue.ID,
				AlarmUtil.JoinClassifiers(new[] { aQueue.Name, aQueue.Dialable }));
		}

		#endregion
	}
}
