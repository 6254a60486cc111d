/*
 * Routes each MCC record on one media server to the devices it affects and keeps the media's ACD
 * clock. CreditDevice filters duplicate or empty answers and moves ACDTime forward. It detects a
 * new day, either by calendar day or by the configured daily reset time, and resets stats when one
 * starts. It then credits call tracking, the queue event, the agent, the queue and its groups, and
 * the transfer target. A record counter and the last audited 15-minute interval pace the audits.
 * PulseTime moves ACDTime forward when records stop arriving.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc
{
	public class MCCMediaServer : jaltaRen.BAL.DataAnalysis.Devices.MediaServer, jaltaRen.BAL.DataAnalysis.Interfaces.IStatisticsMedia, jaltaRen.BAL.DataAnalysis.Interfaces.IMedia
	{
		/// <summary>
		/// Holds the ACDTime after the last credited record. It is never set in the constructor, so
		/// it starts as the default DateTime.
		/// </summary>
		protected System.DateTime m_LastACDRecordReceivedTime;
		protected System.DateTime m_LastQueueAuditTime;
		/// <summary>
		/// Counts records since the last 1000-record check. It is cleared at that check and on a
		/// new day.
		/// </summary>
		protected int m_RecordsProcessedSinceLastAudit;
		/// <summary>
		/// Holds a 15-minute interval index from 0 to 95, taken from ACDTime's time of day.
		/// </summary>
		protected int m_LastAuditedInterval;
		public new System.Collections.Generic.Dictionary<System.Guid, jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent> LoggedInMCCAgents
		{
			get;
			private set;
		}
		public MCCMediaServer(System.Guid pkey, string iD, string name, jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr deviceMgr)
			: base(pkey, iD, name, deviceMgr)
		{
			this.m_LastQueueAuditTime = System.DateTime.MinValue;
			this.m_RecordsProcessedSinceLastAudit = 0;
			this.m_LastAuditedInterval = 0;
			this.LoggedInMCCAgents = new System.Collections.Generic.Dictionary<System.Guid, jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent>();
		}
		/// <summary>
		/// Resets only this class's audit bookkeeping and does not call the base ResetStats.
		/// </summary>
		public override void ResetStats()
		{
			this.m_LastQueueAuditTime = System.DateTime.MinValue;
			this.m_RecordsProcessedSinceLastAudit = 0;
			this.m_LastAuditedInterval = 0;
		}
		public override void ACDDateChanged()
		{
			// Every queue group in the device manager is reset, not only groups whose queues
			// belong to this media, and their rolling 15- and 60-minute totals are cleared.
			foreach (jaltaRen.BAL.DataAnalysis.Devices.QueueGrp queueGrp in base.DeviceManager.QueueGrps.Values)
			{
				queueGrp.ACDDateChanged(this);
				queueGrp.QueueTotals.Last15Mins.ResetStats();
				queueGrp.QueueTotals.Last60Mins.ResetStats();
			}
			this.ACDDateChanged((System.Collections.IDictionary)this.Queues);
			this.ACDDateChanged((System.Collections.IDictionary)this.Agents);
			this.ACDDateChanged((System.Collections.IDictionary)base.AgentGroups);
			this.m_RecordsProcessedSinceLastAudit = 0;
		}
		public override bool CreditDevice(jaltaRen.BAL.DataAnalysis.Interfaces.IRecord record)
		{
			// A record that is not an ALVOTORecord returns false before anything is counted or
			// moved.
			jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord mccRecord = record as jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord;
			if (mccRecord == null)
			{
				return false;
			}
			// Queue-answered events are filtered here. With no agent, an Answered_With_Reply
			// completion is dropped. With an agent, a completed record for a logged-out agent on a
			// Cloudlink-enabled MCC node is treated as a duplicate.
			if (mccRecord.Parser.IsQueueAnsweredEvent)
			{
				if (string.IsNullOrEmpty(mccRecord.Parser.Agent))
				{
					if (mccRecord.Parser.CaseHandledStatus == jaltaRen.BAL.DataAnalysis.Engine.MCCHandledStatus.Answered_With_Reply)
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "MCCMediaServer - CreditDevice - QCOMPLETE received, agent is null, reason Answered with reply for record {0}", new object[]
						{
							mccRecord.Parser.Record
						});
						return false;
					}
				}
				else if (mccRecord.Agent != null && mccRecord.Media.NodeType == jaltaRen.BAL.NodeTypes.MCC && mccRecord.Media.CloudlinkEnabled && mccRecord.Agent.GetOverridingState() == jaltaRen.BAL.DataAnalysis.AgentStates.LoggedOut && mccRecord.IsCompleted)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Received duplicate event : {0}", new object[]
					{
						mccRecord.Parser.Record
					});
					return false;
				}
			}
			this.m_RecordsProcessedSinceLastAudit++;
			System.DateTime previousTime = base.ACDTime;
			// ACDTime only moves forward. An older record leaves it unchanged, so previousTime
			// equals ACDTime and no day change follows.
			if (previousTime < mccRecord.Parser.RecordTime)
			{
				base.ACDTime = mccRecord.Parser.RecordTime;
			}
			bool isNewDay;
			// A calendar-day change decides the new day when not running live or when no reset
			// time is set. For example, 23:59:50 followed by 00:00:05 on the next day differs in
			// Day.
			if (!jaltaRen.BAL.DataAnalysis.Devices.Global.IsRunningInLiveRealtimeMode || jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay == System.TimeSpan.Zero)
			{
				bool dateChanged;
				if (previousTime.Year == base.ACDTime.Year && previousTime.Month == base.ACDTime.Month)
				{
					bool dayChanged = previousTime.Day != base.ACDTime.Day;
					dateChanged = dayChanged;
				}
				else
				{
					dateChanged = true;
				}
				isNewDay = dateChanged;
			}
			else
			{
				// Only times of day are compared. With a reset of 06:00, a last record at 05:59
				// and a new one at 06:01 start a new day. The first record at or after the reset
				// time also qualifies, because the default last time is 00:00.
				isNewDay = (this.m_LastACDRecordReceivedTime.TimeOfDay < jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay && base.ACDTime.TimeOfDay >= jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay);
			}
			if (isNewDay)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Statistics moving to new day for media {0}, previous time: {1}", new object[]
				{
					base.ID,
					previousTime.ToString("s")
				});
				if (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay != System.TimeSpan.Zero)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Statistics moving to new day, based on registry value [{0}] setting: {1}", new object[]
					{
						"DailyResetTimeOfDay",
						jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay
					});
				}
				// ResetStats runs before ACDDateChanged, and both clear the record counter.
				this.ResetStats();
				this.ACDDateChanged();
			}
			// Updated after the new-day test so that the next record is compared against this one.
			this.m_LastACDRecordReceivedTime = base.ACDTime;
			this.ProcessMCCEvent(mccRecord);
			if (mccRecord.Agent != null)
			{
				mccRecord.Agent.CreditDevice(record);
			}
			// Queue and queue-group crediting is skipped while MCC state is being rebuilt. Agent
			// crediting above still happens.
			if (!jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.RebuildingMccStateMode && mccRecord.Queue != null)
			{
				jaltaRen.BAL.DataAnalysis.Devices.Queue queue = mccRecord.Queue as jaltaRen.BAL.DataAnalysis.Devices.Queue;
				queue.CreditDevice(record);
				if (queue.QueueGroups.Length != 0)
				{
					for (int i = 0; i < queue.QueueGroups.Length; i++)
					{
						// Group ids the device manager cannot resolve are skipped.
						jaltaRen.BAL.DataAnalysis.Devices.Device queueGrp = base.DeviceManager.GetQueueGrp(queue.QueueGroups[i]);
						if (queueGrp != null)
						{
							queueGrp.CreditDevice(record);
						}
					}
				}
			}
			if (mccRecord.ToDevice != null && this.ShouldPegTransferTo(mccRecord))
			{
				mccRecord.ToDevice.CreditDevice(record);
			}
			jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata call = base.DeviceManager.CallTracking.GetCall(mccRecord.Parser.MessageID);
			// A completed record whose status is an unknown error or no-reply spam flags its
			// tracked call. When no call with that MessageID is tracked, nothing is flagged.
			if (mccRecord.IsCompleted && (mccRecord.Parser.CaseHandledStatus == jaltaRen.BAL.DataAnalysis.Engine.MCCHandledStatus.Unknown_Incident_Error_Occurred || mccRecord.Parser.CaseHandledStatus == jaltaRen.BAL.DataAnalysis.Engine.MCCHandledStatus.Answered_No_Reply_Spam) && call != null)
			{
				call.IsMCCJunkOrNoReply = true;
			}
			this.AuditAfterSoManyRecords();
			return true;
		}
		/// <summary>
		/// Runs only in live realtime mode with auditing enabled. Below 1000 records, the queues
		/// and their groups are audited at most once per minute of ACD time. At 1000 records the
		/// counter is cleared, and a full audit runs only if the 15-minute interval has moved past
		/// the last audited one.
		/// </summary>
		private void AuditAfterSoManyRecords()
		{
			if (!jaltaRen.BAL.DataAnalysis.Devices.Global.IsRunningInLiveRealtimeMode)
			{
				return;
			}
			if (!jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.PerformStatAuditing)
			{
				return;
			}
			if (this.m_RecordsProcessedSinceLastAudit >= 1000)
			{
				if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose))
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, "MCCMediaServer - CreditDevice - 1000 Records processed on media {0} at {1}", new object[]
					{
						base.ID,
						base.ACDTime
					});
				}
				this.m_RecordsProcessedSinceLastAudit = 0;
				// For example, 10:20:00 is 37200 seconds, and 37200 / 900 = 41.33, which truncates
				// to interval 41.
				int currentInterval = (int)(base.ACDTime.TimeOfDay.TotalSeconds / 900.0);
				if (this.m_LastAuditedInterval < currentInterval)
				{
					if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose))
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, "MediaMediaServer - CreditDevice - Auditing triggered on media {0} lastAudit interval: {1} , currentInterval {2}", new object[]
						{
							base.ID,
							this.m_LastAuditedInterval,
							currentInterval
						});
					}
					this.m_LastAuditedInterval = currentInterval;
					base.AuditDevices();
					return;
				}
			}
			else if ((base.ACDTime - this.m_LastQueueAuditTime).TotalMinutes >= 1.0)
			{
				this.m_LastQueueAuditTime = base.ACDTime;
				base.AuditDevices((System.Collections.IDictionary)this.Queues);
				this.AuditQueueGroups();
			}
		}
		/// <summary>
		/// A group is audited once for every queue in it that belongs to this media server.
		/// </summary>
		private void AuditQueueGroups()
		{
			foreach (jaltaRen.BAL.DataAnalysis.Devices.QueueGrp queueGrp in base.DeviceManager.QueueGrps.Values)
			{
				foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue queue in queueGrp.Queues.Values)
				{
					if (queue.MediaServer == this)
					{
						queueGrp.AuditDevice();
					}
				}
			}
		}
		private void ProcessMCCEvent(jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord record)
		{
			if (record == null)
			{
				return;
			}
			// Only agent and queue events reach call tracking. After each one is added, finished
			// calls are processed.
			if (base.StatisticManager.CallTracking != null && (record.Parser.IsAgentEvent || record.Parser.IsQueueEvent))
			{
				base.StatisticManager.CallTracking.AddRecord(this, record);
				base.StatisticManager.CallTracking.ProcessCallsToFinish(false);
			}
			jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCQueue mccQueue = record.Queue as jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCQueue;
			if (mccQueue != null)
			{
				jaltaRen.CallControl.Events.BaseQueueEvent baseQueueEvent = jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCParserToEventTranslator.BuildQueueEventFromParser(record.Parser);
				if (baseQueueEvent != null)
				{
					// The translated event is stamped with the queue's dialable number and PKey
					// before the queue is credited.
					baseQueueEvent.Item.DN = mccQueue.Dialable;
					((jaltaRen.CallControl.Events.MCCEvent)(object)baseQueueEvent.Item).QueueID = mccQueue.PKey;
					mccQueue.CreditDevice(baseQueueEvent);
				}
			}
			if (record.Parser.FunctionCode == "CLIENTMSGDETAIL")
			{
				base.StatisticManager.CallTracking.AddClientCallDetails(record.Parser.RecordTime, record.Media.PKey, "MCC", "", record.Parser.CaseID, record.Parser.MessageDetails);
			}
			jaltaRen.BAL.DataAnalysis.Devices.Agent agent = record.Agent;
			if (agent != null)
			{
				agent.CreditDevice(record);
			}
		}
		/// <summary>
		/// The gap measured here is wall-clock time since the ACD time of the last record. For
		/// example, with seconds = 5, a last record at 10:00:00 and a clock of 10:00:07, ACDTime
		/// advances 5 seconds. Nothing moves before the first record, while ACDTime is still
		/// MinValue.
		/// </summary>
		public override void PulseTime(double seconds)
		{
			System.TimeSpan t = System.DateTime.Now - this.m_LastACDRecordReceivedTime;
			if (base.ACDTime != System.DateTime.MinValue && t.TotalSeconds >= seconds)
			{
				base.ACDTime = base.ACDTime.AddSeconds(seconds);
				System.DateTime now = System.DateTime.Now;
				// ACDTime is clamped to the system clock, and a warning is logged only when it ran
				// more than 2 seconds ahead.
				if (base.ACDTime > now)
				{
					if (base.ACDTime > now.AddSeconds(2.0))
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "ACDTime {0} greater than SystemTime {1} LastACDRecordReceivedTime {2} PulseTime {3}", new object[]
						{
							base.ACDTime,
							now,
							this.m_LastACDRecordReceivedTime,
							seconds
						});
					}
					base.ACDTime = now;
				}
			}
			base.PulseTime(seconds);
		}
		public override bool Load()
		{
			return base.Load();
		}
		/// <summary>
		/// Returns false only when all of these hold: the record is completed and transferred, the
		/// media is a SIP node, the target is a SIP device, and an agent is present. The caller has
		/// already checked that ToDevice is non-null.
		/// </summary>
		public bool ShouldPegTransferTo(jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord MCCRecord)
		{
			return !MCCRecord.IsCompleted || !MCCRecord.IsTransferredCall || MCCRecord.Media.NodeType != jaltaRen.BAL.NodeTypes.SIP || MCCRecord.ToDevice.Type != jaltaRen.BAL.DeviceTypes.SIP || MCCRecord.Agent == null;
		}
		/// <summary>
		/// Forwards the date change to each Device value in the dictionary.
		/// </summary>
		private void ACDDateChanged(System.Collections.IDictionary dict)
		{
			foreach (jaltaRen.BAL.DataAnalysis.Devices.Device device in dict.Values)
			{
				device.ACDDateChanged();
			}
		}
	}
}
