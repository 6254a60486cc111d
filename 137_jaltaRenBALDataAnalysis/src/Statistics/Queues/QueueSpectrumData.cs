/*
 * Builds a spectrum for one queue: a histogram of call times in seconds for a single spectrum
 * type, with a call total and the largest time seen. The column array is sized from the queue's
 * configured maximum bucket count plus one. SMDR records, agent data and direct bucket credits all
 * end in the same step: count the call, raise the maximum, then pass the value to the base
 * CreditBuckets with the queue's spectrum settings. Flush writes changed data to the voice device
 * statistics stream and clears Dirty only when that write succeeds.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
	using System;
	using jaltaRen.BAL;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
	using jaltaRen.BAL.DataAnalysis.Devices;
	using jaltaRen.BAL.DataAnalysis.Interfaces;
	using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
	using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;

    public class QueueSpectrumData : SpectrumData
	{
		protected Queue m_Queue;
		/// <summary>
		/// Largest time credited so far, in seconds; setting it marks the data dirty.
		/// </summary>
		protected int m_MaxTimeTo;
		protected int m_TotalCalls;
		/// <summary>
		/// One count per bucket, MaxBuckets + 1 long.
		/// </summary>
		protected int[] m_Columns;

		public int MaxTimeTo
		{
			get
			{
				return m_MaxTimeTo;
			}
			set
			{
				m_MaxTimeTo = value;
				this.Dirty = true;
			}
		}
		public int TotalCalls
		{
			get
			{
				return m_TotalCalls;
			}
			set
			{
				m_TotalCalls = value;
				this.Dirty = true;
			}
		}

		/// <summary>
		/// Clamps out-of-range indexes to the ends; e.g. with 11 columns, -3 reads column 0 and 20
		/// reads column 10.
		/// </summary>
		public int GetColumn(int col)
		{
			if (col < 0)
			{
				return m_Columns[0];
			}

			if (col >= m_Columns.Length)
			{
				return m_Columns[m_Columns.Length - 1];
			}
			return m_Columns[col];
		}

		/// <summary>
		/// Column1 to Column10 map to fixed indexes 0 to 9; each setter marks the data dirty.
		/// </summary>
		public int Column1
		{
			get
			{
				return m_Columns[0];
			}
			set
			{
				m_Columns[0] = value;
				this.Dirty = true;
			}
		}

		public int Column2
		{
			get
			{
				return m_Columns[1];
			}
			set
			{
				m_Columns[1] = value;
				this.Dirty = true;
			}
		}

		public int Column3
		{
			get
			{
				return m_Columns[2];
			}
			set
			{
				m_Columns[2] = value;
				this.Dirty = true;
			}
		}

		public int Column4
		{
			get
			{
				return m_Columns[3];
			}
			set
			{
				m_Columns[3] = value;
				this.Dirty = true;
			}
		}

		public int Column5
		{
			get
			{
				return m_Columns[4];
			}
			set
			{
				m_Columns[4] = value;
				this.Dirty = true;
			}
		}

		public int Column6
		{
			get
			{
				return m_Columns[5];
			}
			set
			{
				m_Columns[5] = value;
				this.Dirty = true;
			}
		}

		public int Column7
		{
			get
			{
				return m_Columns[6];
			}
			set
			{
				m_Columns[6] = value;
				this.Dirty = true;
			}
		}

		public int Column8
		{
			get
			{
				return m_Columns[7];
			}
			set
			{
				m_Columns[7] = value;
				this.Dirty = true;
			}
		}

		public int Column9
		{
			get
			{
				return m_Columns[8];
			}
			set
			{
				m_Columns[8] = value;
				this.Dirty = true;
			}
		}

		public int Column10
		{
			get
			{
				return m_Columns[9];
			}
			set
			{
				m_Columns[9] = value;
				this.Dirty = true;
			}
		}

		public override DataTypes Type
		{
			get
			{
				return DataTypes.QueueSpectrum;
			}
		}

		/// <summary>
		/// Throws unless the device is a queue; the column count comes from that queue's spectrum
		/// settings for the given type.
		/// </summary>
		public QueueSpectrumData(Device queue, DateTime date, SpectrumTypes type)
            : base(date, queue, type)
		{
			if (DeviceTypes.Queue != queue.Type)
			{
				throw new Exception("VoiceQueueSpectrumIntervalDataMgr - Device Type should be a queue");
			}
			m_Queue = (Queue)queue;
			m_Columns = new int[m_Queue.Spectrums[type].MaxBuckets+1];
		}

        /// <summary>
        /// Conversations are not credited here; only an error is logged.
        /// </summary>
        public override void CreditConversation(jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata conv)
        {
            Logger.Log(Level.ERR, "Spectrum crediting should be handled by spectrum manager.");
        }

		/// <summary>
		/// Updates go through the properties, so every credit marks the data dirty.
		/// </summary>
		internal void CreditBucket(int actualValue)
		{
			TotalCalls++;
			if (actualValue > MaxTimeTo)
			{
				MaxTimeTo = actualValue;
			}

			CreditBuckets(m_Columns, m_Queue.Spectrums[SpectrumType], actualValue);
		}

		/// <summary>
		/// Only SMDR records are handled; other records and logged exceptions return false.
		/// </summary>
		public override bool CreditInterval(IRecord record)
		{
			bool changed = false;

			try
			{
				if (RecordHelper.IsSMDR(record))
				{
					changed = CreditSMDR(record);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.ERR, "{0} {1}", ex.Message, ex.StackTrace);
			}

			return changed;
		}


		/// <summary>
		/// A false pegCount credits nothing and returns false; otherwise duration is pegged as
		/// given.
		/// </summary>
		public bool CreditAgentData(bool pegCount, int duration)
		{
			bool changed = pegCount;

			if (pegCount)
			{
				TotalCalls++;
				if (duration > MaxTimeTo)
				{
					MaxTimeTo = duration;
				}

				CreditBuckets(m_Columns, m_Queue.Spectrums[SpectrumType], duration);
			}

			return changed;
		}

		/// <summary>
		/// The base flush must succeed first, and the return value reflects only that. A failed
		/// stream update leaves Dirty set, so a later flush retries.
		/// </summary>
		public override bool Flush()
		{
			bool success = base.Flush();

			if (success && this.Dirty)
			{
				if (Device.StatisticManager.VoiceDeviceStatStream.UpdateQueueSpectrum(this))
				{
					this.Dirty = false;
				}
			}

			return success;
		}

		/// <summary>
		/// Returns true only when the record credits this spectrum's type; ring groups and spectrum
		/// types not handled below peg nothing.
		/// </summary>
		private bool CreditSMDR(IRecord record)
		{
			if (Device == null)
			{
				return false;
			}

			ISMDRRecord smdrRecord = RecordHelper.SMDRCast(record);

			if (smdrRecord == null)
			{
				return false;
			}

			if (m_Queue != null && m_Queue.IsRingGroup)
				return false;   // RingGroups don't have spectrums; only queues do

			int timeInQueueSecs = 0;
			int totalDurationInQueueSecs = 0;
			bool goodRec = false;
			bool addToSpectrumStats = false;
			int preQueuedTimeSecs = 0;
			int valueToPegInSpectrum = -1;

			switch (SpectrumType)
			{
			// Abandoned pegs the time in queue, plus any previous queued time when total time in
			// queue affects service level.
			case SpectrumTypes.Abandoned:
				if (smdrRecord.CreditAbandonned(Device, ref addToSpectrumStats, ref timeInQueueSecs) && addToSpectrumStats)
				{
					if (StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
					{
						// call to see if couples matches and get secs if they exist
						VoiceQueue.CheckForPreviousQueuedDuration(smdrRecord.PreviousRecord, ref preQueuedTimeSecs); 
						timeInQueueSecs += preQueuedTimeSecs;	// add extra time queued to original time
					}
					valueToPegInSpectrum = timeInQueueSecs;
					goodRec = true;
				}
				break;
			// ACD pegs the total duration in queue rather than the time in queue, with the same
			// optional previous queued time.
			case SpectrumTypes.ACD:
				if (smdrRecord.CreditAnswerACD(Device, ref addToSpectrumStats, ref timeInQueueSecs, ref totalDurationInQueueSecs) && addToSpectrumStats)
				{
					if (StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
					{
						VoiceQueue.CheckForPreviousQueuedDuration(smdrRecord.PreviousRecord, ref preQueuedTimeSecs);
						totalDurationInQueueSecs += preQueuedTimeSecs;	// add extra time queued to original time
					}
					valueToPegInSpectrum = totalDurationInQueueSecs;
					goodRec = true;
				}
				break;
			case SpectrumTypes.Interflowed:
				if (smdrRecord.CreditInterflowed(Device, ref addToSpectrumStats, ref timeInQueueSecs) && addToSpectrumStats)
				{
					int valueToPeg = 0;

					// External ring-group overflow pegs the time to answer; internal overflow and
					// non-overflow calls peg time in queue; any other ring-group overflow pegs 0.
					if (smdrRecord.IsExternalRingGroupOverflowCall)
					{
						valueToPeg = smdrRecord.Parser.TimeToAnswerSecs;
					}
					else if (smdrRecord.IsInternalRingGroupOverflowCall)
					{
						valueToPeg = timeInQueueSecs;
					}
					else if (!smdrRecord.IsRingGroupOverflowCall)
					{
						valueToPeg = timeInQueueSecs;
					}

					valueToPegInSpectrum = valueToPeg;
					goodRec = true;
				}
				break;
			// Offered uses the answer-ACD check without the total-duration output. A zero time in
			// queue falls back to the call's total duration; e.g. 0 s in queue with a 42 s call
			// pegs 42.
			case SpectrumTypes.Offered:
				if (smdrRecord.CreditAnswerACD(Device, ref addToSpectrumStats, ref timeInQueueSecs) && addToSpectrumStats)
				{
					if (timeInQueueSecs == 0 && smdrRecord.Parser.CallDurationTotalSecs > 0)
					{
						timeInQueueSecs = smdrRecord.Parser.CallDurationTotalSecs;
					}
					valueToPegInSpectrum = timeInQueueSecs;
					goodRec = true;
				}
				break;
			}

			// Same counting step as CreditBucket and CreditAgentData.
			if (goodRec)
			{
				TotalCalls++;
				if (valueToPegInSpectrum > MaxTimeTo)
				{
					MaxTimeTo = valueToPegInSpectrum;
				}

				CreditBuckets(m_Columns, m_Queue.Spectrums[SpectrumType], valueToPegInSpectrum);
			}

			return goodRec;
		}
	}
}
