/*
 * Keeps a rolling window of queue statistics for the last m_Buckets minutes. The data is split
 * into buckets keyed by DateTime, alongside one running-totals object that every credit also
 * updates. Credit and CreditConversation add a record or conversation to its bucket and to the
 * totals when its time is inside the window. The window is measured against the ACD time the
 * statistic manager reports for the queue's media. Each statistic getter first calls
 * RecalculateStats, which at most every five seconds drops expired buckets and subtracts their
 * counts from the totals. One lock guards the bucket dictionary during crediting, expiry and
 * reset.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
	using System;
	using System.Collections.Generic;
	
	using jaltaRen.BAL;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.BAL.DataAnalysis.Interfaces;
	using jaltaRen.BAL.DataAnalysis.Devices;
	using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
	using jaltaRen.BAL.DataAnalysis.Engine;
	using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
	using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
	using jaltaRen.BAL.DataAnalysis.Statistics.MCC.QueueData;

	public class QueueLastXMinuteData : IData
	{
		private Device m_Queue;
		/// <summary>
		/// Buckets keyed by the bucket's time; each entry also carries the media ID whose ACD time
		/// decides when the bucket expires.
		/// </summary>
		protected Dictionary<DateTime, DataInfo> m_Data;
		/// <summary>
		/// Running totals over the live buckets; getters read from here rather than summing
		/// buckets, so every bucket credit must be mirrored into it.
		/// </summary>
		private QueueByPeriodData m_Totals;
		/// <summary>
		/// ACD time of the last expiry pass; throttles RecalculateStats to one unforced pass per
		/// five seconds.
		/// </summary>
		private DateTime m_LastCurrentDate;
		/// <summary>
		/// Window length in minutes, compared against TotalMinutes when crediting and expiring;
		/// also the initial dictionary capacity.
		/// </summary>
		protected int m_Buckets;
		private object m_CollectionLock;

		/// <summary>
		/// Every statistic getter runs a throttled expiry pass first, so reading a value can remove
		/// old buckets and change the totals.
		/// </summary>
		public int Offered
		{
			get
			{
				RecalculateStats();
				return m_Totals.Offered;
			}
		}

		public int TotalTalk
		{
			get
			{
				RecalculateStats();
				return m_Totals.TotalTalk;
			}
		}

		public int TotalTTAns
		{
			get
			{
				RecalculateStats();
				return m_Totals.TotalTTAns;
			}
		}

		public int Answered
		{
			get
			{
				RecalculateStats();
				return m_Totals.ACDCount;
			}
		}

		public int ExternalACDCount
		{
			get
			{
				RecalculateStats();
				return m_Totals.ExternalACDCount;
			}
		}

		public int ExternalACDDuration
		{
			get
			{
				RecalculateStats();
				return m_Totals.ExternalACDDuration;
			}
		}

		public int InternalACDCount
		{
			get
			{
				RecalculateStats();
				return m_Totals.InternalACDCount;
			}
		}

		public int InternalACDDuration
		{
			get
			{
				RecalculateStats();
				return m_Totals.InternalACDDuration;
			}
		}

		public int TotalTTAbd
		{
			get
			{
				RecalculateStats();
				return m_Totals.TotalTTAbd;
			}
		}

		public int ShortAbandoned
		{
			get
			{
				RecalculateStats();
				return m_Totals.ShortAbandonCount;
			}
		}

		public int Abandoned
		{
			get
			{
				RecalculateStats();
				return m_Totals.AbandonCount;
			}
		}

		/// <summary>
		/// Percentages come from GetSafePercent against Offered, rounded and capped at 100.
		/// </summary>
		public int AbandonedPerc
		{
			get
			{
				RecalculateStats();
				return GetSafePercent(m_Totals.AbandonCount, m_Totals.Offered);
			}
		}

		public int Interflowed
		{
			get
			{
				RecalculateStats();
				return m_Totals.InterflowCount;
			}
		}

		public int Unavailable
		{
			get
			{
				RecalculateStats();
				return m_Totals.UnavailableCount;
			}
		}

		public int ReQueued
		{
			get
			{
				RecalculateStats();
				return m_Totals.RequeueCount;
			}
		}

		/// <summary>
		/// Averages divide a summed time by its count, rounded half up; e.g. TotalTTAns 125 over
		/// ACDCount 4 gives 31.
		/// </summary>
		public int ASA
		{
			get
			{
				RecalculateStats();
				return GetSafeAverage(m_Totals.TotalTTAns, m_Totals.ACDCount);
			}
		}

		public int AvgAbn
		{
			get
			{
				RecalculateStats();
				return GetSafeAverage(m_Totals.TotalTTAbd, m_Totals.AbandonCount);
			}
		}

		public int AvgIntf
		{
			get
			{
				RecalculateStats();
				return GetSafeAverage(m_Totals.TotalTTInt, m_Totals.InterflowCount);
			}
		}

		public int ServicePercent
		{
			get
			{
				RecalculateStats();
				return GetSafePercent(m_Totals.ServiceCount, m_Totals.Offered);
			}
		}

		public int ServiceCount
		{
			get
			{
				RecalculateStats();
				return m_Totals.ServiceCount;
			}
		}

		public int AnswerPercent
		{
			get
			{
				RecalculateStats();
				return GetSafePercent(m_Totals.ACDCount, m_Totals.Offered);
			}
		}

		public int AvgTalk
		{
			get
			{
				RecalculateStats();
				return GetSafeAverage(m_Totals.TotalTalk, m_Totals.ACDCount);
			}
		}

		/// <summary>
		/// Dirty and rtDirtyCount are stored on the totals object, so bucket credits and expiry
		/// passes both set the same flag.
		/// </summary>
		public bool Dirty
		{
			get
			{
				return m_Totals.Dirty;
			}
			set
			{
				m_Totals.Dirty = value;
			}
		}

		public long rtDirtyCount
		{
			get
			{
				return m_Totals.rtDirtyCount;
			}
		}

		/// <summary>
		/// Always reports true; assignments are ignored.
		/// </summary>
		public bool Valid
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public DataTypes Type
		{
			get
			{
				return DataTypes.QueueLastXMin;
			}
		}

		public Device Queue
		{
			get
			{
				return m_Queue;
			}
			set
			{
				m_Queue = value;
			}
		}

		/// <summary>
		/// m_Queue must be set before CreateNewData, which reads the queue's ring-group flag and
		/// media server to pick the totals type; the totals use DateTime.MinValue as their time.
		/// </summary>
		public QueueLastXMinuteData(Device queue, int size)
		{
			m_Queue = queue;
			m_Data = new Dictionary<DateTime, DataInfo>(size);
			m_Totals = CreateNewData(DateTime.MinValue);
			m_CollectionLock = new object();
			m_LastCurrentDate = DateTime.MinValue;

			m_Buckets = size;
		}

		/// <summary>
		/// Adds only to the totals, not to any bucket, so expiry never removes this amount; it
		/// stays until ResetStats or RestoreStats.
		/// </summary>
		public void CreditWorktimerAsInternalACD(int value)
		{
			if (m_Totals != null)
			{
				m_Totals.InternalACDDuration += value;
			}
		}

		/// <summary>
		/// Rebinds this window to the given queue, then credits through the single-argument
		/// overload.
		/// </summary>
		public bool CreditConversation(ConvMetadata call, Queue queue)
		{
			this.Queue = queue;
			m_Queue = queue;
			return CreditConversation(call);
		}

		/// <summary>
		/// Returns false when the ACD time or the call's offered time is DateTime.MinValue, or when
		/// an exception is logged; a call outside the window is skipped yet still returns true.
		/// Example with m_Buckets 15 and ACD time 10:30: offered at 10:14 is 16 minutes old and
		/// skipped, offered at 10:16 is credited.
		/// </summary>
		public bool CreditConversation(ConvMetadata call)
		{
			try
			{
				DateTime acdTime = this.Queue.StatisticManager.GetACDTimeByMedia(this.Queue.GetMediaID());
				if (DateTime.MinValue == acdTime) return false;

				DateTime offeredTime = call.GetTimeOfferedTodevice(this.Queue);
				if (DateTime.MinValue == offeredTime) return false;

				string mediaID = this.Queue.GetMediaID();

				// An offered time later than the ACD time gives a negative difference and is
				// credited.
				if ((acdTime - offeredTime).TotalMinutes <= m_Buckets)
				{
					lock (m_CollectionLock)
					{
						QueueByPeriodData qData;

						// The bucket key is the offered time exactly as returned; a new bucket
						// records the queue's media ID.
						if (m_Data.ContainsKey(offeredTime))
						{
							qData = m_Data[offeredTime].Data;
						}
						else
						{
							qData = CreateNewData(offeredTime);
							m_Data.Add(offeredTime, new DataInfo(mediaID, qData));
						}

						// A Devices.Queue selects the overloads that take the queue; otherwise the
						// conversation alone is credited.
						jaltaRen.BAL.DataAnalysis.Devices.Queue q = m_Queue as jaltaRen.BAL.DataAnalysis.Devices.Queue;
						if (q != null)
						{
							// Dirty is set when the bucket reports a change and otherwise keeps
							// its earlier value.
							this.Dirty |= qData.CreditConversation(call, q);
							this.m_Totals.CreditConversation(call, q);
						}
						else
						{
							this.Dirty |= qData.CreditConversation(call);
							this.m_Totals.CreditConversation(call);
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.ERR, "{0} {1}", e.Message, e.StackTrace);
				return false;
			}

			return true;
		}

		public bool Credit(IRecord record, Queue queue)
		{
			this.Queue = queue;
			// Returns the result of the inner Credit.
			return this.Credit(record);
		}

		/// <summary>
		/// Only SMDR and MCC records are credited; any other kind returns false. Window and return
		/// rules match CreditConversation.
		/// </summary>
		public bool Credit(IRecord record)
		{
			try
			{
				// Fallback for an MCC record that is not an ALVOTORecord, which is then keyed by
				// the current clock with an empty media ID.
				DateTime mediaTime = DateTime.Now;
				DateTime acdTime = this.Queue.StatisticManager.GetACDTimeByMedia(this.Queue.GetMediaID());
				if (DateTime.MinValue == acdTime) return false;

				string mediaID = string.Empty;
				if (RecordHelper.IsSMDR(record))
				{
					ISMDRRecord smdr = RecordHelper.SMDRCast(record);
					// Subtracting the seconds field groups records by minute; e.g. 10:14:37
					// becomes 10:14:00.
					mediaTime = smdr.Parser.RecordTime.AddSeconds(-smdr.Parser.RecordTime.Second);
					mediaID = smdr.Media.ID;
				}
				else if (RecordHelper.IsMCC(record))
				{
					ALVOTORecord mcc = record as ALVOTORecord;
					if (mcc != null)
					{
						mediaTime = mcc.Parser.RecordTime.AddSeconds(-mcc.Parser.RecordTime.Second);
						mediaID = mcc.Media.ID;
					}
				}
				else
				{
					return false;
				}

				if ((acdTime - mediaTime).TotalMinutes <= m_Buckets)
				{
					lock (m_CollectionLock)
					{
						QueueByPeriodData qData;
						if (m_Data.ContainsKey(mediaTime))
						{
							qData = m_Data[mediaTime].Data;
						}
						else
						{
							qData = CreateNewData(mediaTime);
							m_Data.Add(mediaTime, new DataInfo(mediaID, qData));
						}

						this.Dirty |= qData.CreditInterval(record);
						this.m_Totals.CreditInterval(record);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.ERR, "{0} {1}", e.Message, e.StackTrace);
				return false;
			}

			return true;
		}

		public bool Flush()
		{
			return true;
		}

		/// <summary>
		/// Clears buckets and totals together under the lock, so the totals keep nothing from
		/// removed buckets.
		/// </summary>
		public void ResetStats()
		{
			lock (m_CollectionLock)
			{
				m_Totals.ResetStats();
				m_Data.Clear();
			}
		}

		/// <summary>
		/// Force the running totals to be recalculated
		/// </summary>
		/// <returns>return true if changed from previous result</returns>
		public bool Audit()
		{
			return RecalculateStats(true);
		}

		/// <summary>
		/// A ring group wins over the media server type; the four listed MCC node types get their
		/// MCC type; anything else, including a queue with no media server, gets the voice type.
		/// The constructor calls this before setting m_CollectionLock, m_LastCurrentDate and
		/// m_Buckets, so an override must not rely on them.
		/// </summary>
		protected virtual QueueByPeriodData CreateNewData(DateTime now)
		{
			Queue device = m_Queue as Queue;

			if (device != null && device.IsRingGroup)
			{
				return new RingGroupByPeriodData(device, now);
			}

			if (m_Queue.MediaServer != null)
			{
				if (m_Queue.MediaServer.NodeType == NodeTypes.ALVOTOEmailServer)
				{
					return new MCCEmailQueueByPeriodData(device, now);
				}
				else if (m_Queue.MediaServer.NodeType == NodeTypes.PFMCCMTAServer)
				{
					return new MCCChatQueueByPeriodData(device, now);
				}
				else if (m_Queue.MediaServer.NodeType == NodeTypes.PFMCCSMSServer)
				{
					return new MCCSMSQueueByPeriodData(device, now);
				}
                else if (m_Queue.MediaServer.NodeType == NodeTypes.ALVOTOOpenMediaServer)
                {
                    return new MCCOpenMediaQueueByPeriodData(device, now);
                }
            }

			return new VoiceQueueByPeriodData(m_Queue, now);
		}

		/// <summary>
		/// Remove Calls that are beyond the buckets thereby updating the totals
		/// </summary>
		private bool RecalculateStats(bool force)
		{
			// Returns true only when at least one bucket expired. Without force, a pass runs only
			// once the ACD time is five seconds past the last pass; e.g. last pass 10:00:00, now
			// 10:00:04 skips, 10:00:05 runs.
			bool changed = false;
			DateTime now = m_Queue.StatisticManager.GetACDTimeByMedia(m_Queue.GetMediaID());

			if (now == DateTime.MinValue)
			{
				return false;
			}

			// If the ACD time went backwards, the throttle restarts from the new time instead of
			// waiting for the old one.
			if (m_LastCurrentDate > now)
			{
				m_LastCurrentDate = now;
			}

			// The first call only records the time, so an unforced pass cannot run until five
			// seconds later.
			if (m_LastCurrentDate == DateTime.MinValue)
			{
				m_LastCurrentDate = now;
			}

			if (((now - m_LastCurrentDate).TotalSeconds >= 5) || force)
			{
				lock (m_CollectionLock)
				{
					// Keys are collected here and removed after the loop, because a Dictionary
					// cannot be modified while it is enumerated.
					List<DateTime> m_RemovalList = new List<DateTime>();

					foreach (KeyValuePair<DateTime, DataInfo> pair in m_Data)
					{
						// Expiry uses the ACD time of the bucket's own media ID, which may differ
						// from the queue's.
						if ((m_Queue.StatisticManager.GetACDTimeByMedia(pair.Value.MediaID) - pair.Key).TotalMinutes > m_Buckets)
						{
							QueueByPeriodData input = pair.Value.Data;
							m_RemovalList.Add(pair.Key);

							// Fix for MCC counts; not managed by MCC Queue Stat Services
							MCCQueueByPeriodData mccTotals = m_Totals as MCCQueueByPeriodData;
							if (mccTotals != null)
							{
								// Completed is reduced only when the totals are MCC data; the
								// bucket is cast the same way.
								mccTotals.Completed = UpdateCount(mccTotals.Completed, (input as MCCQueueByPeriodData).Completed);
							}

							// Only the counters listed in this block are subtracted; other totals
							// keep what expired buckets added.
							m_Totals.InternalACDCount = UpdateCount(m_Totals.InternalACDCount, input.InternalACDCount);
							m_Totals.ExternalACDCount = UpdateCount(m_Totals.ExternalACDCount, input.ExternalACDCount);

							m_Totals.AbandonCount = UpdateCount(m_Totals.AbandonCount, input.AbandonCount);
							m_Totals.InterflowCount = UpdateCount(m_Totals.InterflowCount, input.InterflowCount);
							m_Totals.UnavailableCount = UpdateCount(m_Totals.UnavailableCount, input.UnavailableCount);
							m_Totals.RequeueCount = UpdateCount(m_Totals.RequeueCount, input.RequeueCount);

							m_Totals.TotalTTAns = UpdateCount(m_Totals.TotalTTAns, input.TotalTTAns);
							m_Totals.TotalTTAbd = UpdateCount(m_Totals.TotalTTAbd, input.TotalTTAbd);
							m_Totals.TotalTTInt = UpdateCount(m_Totals.TotalTTInt, input.TotalTTInt);
							m_Totals.InternalACDDuration = UpdateCount(m_Totals.InternalACDDuration, input.InternalACDDuration);
							m_Totals.ExternalACDDuration = UpdateCount(m_Totals.ExternalACDDuration, input.ExternalACDDuration);

							m_Totals.ServiceCount = UpdateCount(m_Totals.ServiceCount, input.ServiceCount);

							this.Dirty = changed = true;
						}
					}

					for (int i = 0; i < m_RemovalList.Count; i++)
					{
						m_Data.Remove(m_RemovalList[i]);
					}

					// Set only when a pass runs, so skipped calls do not push the throttle
					// forward.
					m_LastCurrentDate = now;
				}
			}

			return changed;
		}

		/// <summary>
		/// Subtracts and clamps at zero, so a total never goes negative; e.g. 5 minus 7 gives 0.
		/// </summary>
		private static int UpdateCount(int current, int delta)
		{
			int newVal = current - delta;

			if (newVal <= 0)
				return 0;
			else
				return newVal;
		}

		private void RecalculateStats()
		{
			RecalculateStats(false);
		}

		/// <summary>
		/// Rounds half up by adding 0.5 before truncating; e.g. 10/4 = 2.5 gives 3, and 9/4 = 2.25
		/// gives 2. A zero denominator gives 0.
		/// </summary>
		private static int GetSafeAverage(int numerator, int denominator)
		{
			if (denominator == 0)
			{
				return 0;
			}

			return (int)(((float)numerator / (float)denominator) + 0.5);				
		}

		/// <summary>
		/// A zero or negative input gives 0. Math.Round defaults to banker's rounding, so 1 of 8
		/// (12.5) gives 12; results above 100, such as 12 of 10, are capped at 100.
		/// </summary>
		private static int GetSafePercent(int numerator, int denominator)
		{
			if (numerator <= 0 || denominator <= 0)
			{
				return 0;
			}

			return Math.Min(100, (int)Math.Round((double)numerator * 100 / denominator));
		}

		/// <summary>
		/// Merges another window of the same length. Shared keys are combined with the data's +
		/// operator, and new ring-group or voice buckets are cloned. Any other bucket type is not
		/// stored but is still added to the totals.
		/// </summary>
		internal void Add(QueueLastXMinuteData queueLastXMinuteData)
		{
			if (queueLastXMinuteData == null)
			{
				throw new ArgumentNullException("queueLastXMinuteData");
			}

			if (m_Buckets != queueLastXMinuteData.m_Buckets)
			{
				throw new ArgumentException("this and argument must be of same size");
			}

			foreach (DateTime key in queueLastXMinuteData.m_Data.Keys)
			{
				if (m_Data.ContainsKey(key))
				{
					m_Data[key].Data = m_Data[key].Data + queueLastXMinuteData.m_Data[key].Data;
				}
				else if (queueLastXMinuteData.m_Data[key].Data is RingGroupByPeriodData)
				{
					m_Data.Add(key, new DataInfo(queueLastXMinuteData.m_Data[key].MediaID, ((RingGroupByPeriodData)queueLastXMinuteData.m_Data[key].Data).Clone()));
				}
				else if (queueLastXMinuteData.m_Data[key].Data is VoiceQueueByPeriodData)
				{
					m_Data.Add(key, new DataInfo(queueLastXMinuteData.m_Data[key].MediaID, ((VoiceQueueByPeriodData)queueLastXMinuteData.m_Data[key].Data).Clone()));
				}

				// Every bucket of the argument is added to the totals, whether it was merged,
				// cloned or not stored.
				AddToTotals(queueLastXMinuteData.m_Data[key].Data);
			}
		}

		/// <summary>
		/// Field-by-field sum into the totals; MaxCW, MaxLW, MinAgents, MaxAgents and Occupancy are
		/// also summed, not compared.
		/// </summary>
		private void AddToTotals(QueueByPeriodData data)
		{
			QueueByPeriodData c2 = data;
			m_Totals.InternalACDCount += c2.InternalACDCount;
			m_Totals.InternalACDDuration += c2.InternalACDDuration;
			m_Totals.ExternalACDCount += c2.ExternalACDCount;
			m_Totals.ExternalACDDuration += c2.ExternalACDDuration;
			m_Totals.AnsACDByAgentCount += c2.AnsACDByAgentCount;
			m_Totals.AnsACDByAgentDuration += c2.AnsACDByAgentDuration;
			m_Totals.HoldACDByAgentCount += c2.HoldACDByAgentCount;
			m_Totals.HoldACDByAgentDuration += c2.HoldACDByAgentDuration;
			m_Totals.WkTimerByAgentCount += c2.WkTimerByAgentCount;
			m_Totals.WkTimerByAgentDuration += c2.WkTimerByAgentDuration;
			m_Totals.AbandonCount += c2.AbandonCount;
			m_Totals.ShortAbandonCount += c2.ShortAbandonCount;
			m_Totals.InterflowCount += c2.InterflowCount;
			m_Totals.RequeueCount += c2.RequeueCount;
			m_Totals.MKBCount += c2.MKBCount;
			m_Totals.MKBDuration += c2.MKBDuration;
			m_Totals.DNDCount += c2.DNDCount;
			m_Totals.DNDDuration += c2.DNDDuration;
			m_Totals.AnsBy1Count += c2.AnsBy1Count;
			m_Totals.AnsBy2Count += c2.AnsBy2Count;
			m_Totals.AnsBy3Count += c2.AnsBy3Count;
			m_Totals.AnsBy4Count += c2.AnsBy4Count;
			m_Totals.TotalTTAns += c2.TotalTTAns;
			m_Totals.TotalTTAbd += c2.TotalTTAbd;
			m_Totals.TotalTTInt += c2.TotalTTInt;
			m_Totals.ServiceCount += c2.ServiceCount;
			m_Totals.MaxCW += c2.MaxCW; m_Totals.MaxLW += c2.MaxLW;
			m_Totals.MinAgents += c2.MinAgents; m_Totals.MaxAgents += c2.MaxAgents;
			m_Totals.Occupancy += c2.Occupancy;
			m_Totals.ShortTalkCount += c2.ShortTalkCount;
			m_Totals.UnavailableCount += c2.UnavailableCount;
			m_Totals.TransferredToNotAgentCount += c2.TransferredToNotAgentCount;
			m_Totals.TransferredToAgentACDCount += c2.TransferredToAgentACDCount;
			m_Totals.TransferredToAgentACDCountViaACDRT += c2.TransferredToAgentACDCountViaACDRT;
			m_Totals.TransferredToAgentACDDuration += c2.TransferredToAgentACDDuration;
			m_Totals.TransferredToAgentHoldACDByAgentCount += c2.TransferredToAgentHoldACDByAgentCount;
			m_Totals.TransferredToAgentHoldACDByAgentDuration += c2.TransferredToAgentHoldACDByAgentDuration;
			m_Totals.AnsweredByNotAnAgentInDB += c2.AnsweredByNotAnAgentInDB;
			m_Totals.NumberOfExtensionAnsweredDIDCalls += c2.NumberOfExtensionAnsweredDIDCalls;
			m_Totals.TotalDurationSecsExtensionAnsweredDIDCalls += c2.TotalDurationSecsExtensionAnsweredDIDCalls;
			m_Totals.NumberOfExtensionExternalOutboundCalls += c2.NumberOfExtensionExternalOutboundCalls;
			m_Totals.TotalDurationSecsExtensionExternalOutboundCalls += c2.TotalDurationSecsExtensionExternalOutboundCalls;
		}

		/// <summary>
		/// Overwrites only the totals listed below from stored values, without creating buckets, so
		/// expiry has no bucket through which to remove them. TimeSpan durations become whole
		/// seconds, truncated.
		/// </summary>
		public void RestoreStats(Int16 offered, TimeSpan timeToAnswer, TimeSpan avgTimeToAnswer, sbyte answeredPerentage, Int16 TSF, Int16 answered, Int16 abandoned, Int16 interflowed, Int16 unavailable,
			Int16 talkTime, sbyte abandonedPercentage, Int16 internalACDCount, TimeSpan InternalACDDuration, Int16 externalACDCount, TimeSpan externalACDDuration, Int16 serviceCount)
		{
			m_Totals.InternalACDCount = internalACDCount;
			m_Totals.InternalACDDuration = (int)InternalACDDuration.TotalSeconds;
			m_Totals.ExternalACDCount = externalACDCount;
			m_Totals.ExternalACDDuration = (int)externalACDDuration.TotalSeconds;
			m_Totals.ServiceCount = serviceCount;
			m_Totals.UnavailableCount = unavailable;
			m_Totals.InterflowCount = interflowed;
			m_Totals.AbandonCount = abandoned;
			// The total answer time is restored from the stored whole-second total.
			m_Totals.TotalTTAns = (int)timeToAnswer.TotalSeconds;
		}

		/// <summary>
		/// Pairs a bucket's data with the media ID used to look up its ACD time during expiry.
		/// </summary>
		protected class DataInfo
		{
			private QueueByPeriodData m_Data;
			private string m_MediaID;

			public DataInfo(string mediaID, QueueByPeriodData data)
			{
				m_MediaID = mediaID;
				m_Data = data;
			}

			public QueueByPeriodData Data
			{
				get
				{
					return m_Data;
				}
				set
				{
					m_Data = value;
				}
			}

			public string MediaID
			{
				get
				{
					return m_MediaID;
				}
				set
				{
					m_MediaID = value;
				}
			}
		}
	}
}
