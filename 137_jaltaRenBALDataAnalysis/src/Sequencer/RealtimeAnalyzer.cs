using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;



namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
	/// <summary>
	/// RealtimeAnalyzer implementation of IRecordAnalyzedEventPublisher which analyzes the records in RealtimeMode.
	/// </summary>
	public class RealtimeAnalyzer : IRecordAnalyzedEventPublisher
	{
		private event RecordAnalyzed recordAnalyzed;

		private SMDRReorderBuffer reorderBuffer;
        private Dictionary<string, ISMDRRecord> m_LastRecievedRecordList;

		#region Public Properties

		public IRecordMatcher RecordMatcher { get; private set; }

		#endregion

		#region Constructor
		private readonly bool realtime;
		private List<RecordAnalyzed> m_RecordAnalyzedDelegates = new List<RecordAnalyzed>();
		private List<CallAnalyzedEvent> m_CallAnalyzedDelegates = new List<CallAnalyzedEvent>();
		public RealtimeAnalyzer(RecordMatcherType matcherType)
			:this(matcherType, true)
		{			
		
		}
		public RealtimeAnalyzer(RecordMatcherType matcherType, bool useReorderBuffer)
		{
			// In on-demand summarize mode the buffer is not poked on each record. Instead, ACD
			// times move its cut-off.
			realtime = !Global.IsOnDemandSummarizeMode;

            RecordMatcher = new SMDRRecordMatcher();
            // A release interval of zero is passed when buffering is turned off.
            reorderBuffer = new SMDRReorderBuffer((uint)(useReorderBuffer ? StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds : 0),
                StatisticGlobal.Settings.SMDRReorderBufferReleaseFrequencyInSeconds);
			// Released records go back into the same analysis path that unbuffered records take.
			reorderBuffer.RecordReleased += ReorderBufferRecordReleased;
            
            
            m_LastRecievedRecordList = new Dictionary<string, ISMDRRecord>();
		}
		#endregion Constructor

		#region Analyze

		private void ReorderBufferRecordReleased(ISMDRReorderBufferRecord record)
		{
			ContinueAnalyzeRecord((IRecord)record);
		}

		/// <summary>
		/// Records that are parsed need to be ordered and processed by the record
		/// matcher.
		/// </summary>
		/// <param name="record"></param>
		public void AnalyzeRecord(IRecord record)
		{
            
			// Do not continue if record is not parsable
			if (record == null)
			{
				Logger.Log(Level.Error, "Record is null");
				return;
			}

			if (record.IsSMDR())
			{
				ISMDRRecord smdr = record.SMDRCast();

				if (smdr != null)
				{
					// set the matcher if SMDR
					smdr.RecordMatcher = RecordMatcher;

                    // Records that fail to parse skip the buffer and are processed at once below.
                    if (smdr.Parser.IsParsedSuccessfully)
                    {
                        // do any pre-processing since we now have all parsers available
                        smdr.PreProcessRecord();

                        // add to our queue
                        reorderBuffer.AddRecord(smdr as Engine.SMDRRecord);

                        // record time roll back check
                        if (smdr.Parser.Format == SMDRFormat.SuperExtendedWithSeconds)
                        {
                            CheckSMDRForRollBack(smdr);
                        }

                        // Buffered SMDR records are not processed here. They reach
                        // ContinueAnalyzeRecord only when the buffer releases them.
                        return;
                    }
				}
			}
			else
			{
				// VWM events are left out, so they never move the SMDR cut-off.
				if (!realtime && record.IsACD() &&
					!((IACDRecord)record).Parser.IsVWMEvent)
				{
					// amount of time allowed for SMDR to trail ACD after generation
					reorderBuffer.UpdateCutOffTimeWithACD(((IACDRecord)record).ACDTime);
				}
				// Do not send other records for processing immediately if we are buffering everything
				if ((int)SMDRReorderBuffer.BufferMode == 0)
				{
					// In buffer mode 0, records that are not SMDR are held back here too.
					return;
				}
			}
			// continue on to coding/calling party processing, device lookup
			ContinueAnalyzeRecord(record);
			// Send all subsequently queued records for processing also
			RealTimePokeReorderBuffer();				
		}        

        private void CheckSMDRForRollBack(ISMDRRecord smdr)
        {
            // The first record seen on a media only sets the baseline, so there is nothing to
            // compare it with.
            if (!m_LastRecievedRecordList.ContainsKey(smdr.Media.ID))
            {
                m_LastRecievedRecordList[smdr.Media.ID] = smdr;
            }
            else
            {
                ISMDRRecord lastRecord = m_LastRecievedRecordList[smdr.Media.ID];
                if (smdr.RecordGenerated < lastRecord.RecordGenerated)
                {
                    // Records with a blank call duration are skipped, but they still become the
                    // new last record below.
                    if (smdr.Parser.IsCallDurationBlank)
                    {
                        // do nothing
                    }
                    else
                    {
                        // The gap is measured against the last record from the same media, which
                        // is the newest seen on that media because the map is updated after every
                        // check.
                        TimeSpan delta = (lastRecord.RecordGenerated - smdr.RecordGenerated);
                        TimeSpan oneYearSpan = new TimeSpan(365, 0, 0, 0);
                        TimeSpan theresholdSpan = new TimeSpan(300, 0, 0, 0);
                        // if time difference is more than 10 months, this might be year boundary. update difference to reflect that
                        if (delta > theresholdSpan)
                        {
                            // Past 300 days the gap is read as a year wrap rather than a real
                            // rollback: a 364-day gap becomes one day.
                            delta = oneYearSpan - delta;
                        }

                        // check for diff - if diff is more than smdrBufferSpan the record arrived too late to be reordered
                        if (delta.TotalSeconds > StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds)
                        {
                            if (StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds > 0)
                            {
                                Logger.Log(Level.Warning, "RealTimeAnalyzer :: CheckSMDRForRollBack | SMDR Delay [{0} Seconds] greater than SMDRReorderbufferSize [{1} Seconds]. Realtime stats may be affected. Media [{2}]",
                                    delta.TotalSeconds,
                                    StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds,
                                    smdr.Media.ID);
                                Logger.Log(Level.Warning, "RealTimeAnalyzer :: CheckSMDRForRollBack | Last Record    [{0}]", lastRecord);
                                Logger.Log(Level.Warning, "RealTimeAnalyzer :: CheckSMDRForRollBack | Current Record [{0}]", smdr);
                            }
                        }
                        // The alarm fires only on voice media servers, and only past the rollback
                        // threshold, which is separate from the reorder window.
                        if (delta.TotalSeconds > StatisticGlobal.Settings.SmdrRollbackThreshold
                            && smdr.Media is VoiceMediaServer)
                        {
                            (smdr.Media as VoiceMediaServer).RaiseSMDRTimeRollbackForMediaAlarm(delta, smdr.Parser.Record);
                        }
                    }
                }

                // This runs whether or not a rollback was found, so the next record is always
                // compared with the latest arrival.
                m_LastRecievedRecordList[smdr.Media.ID] = smdr;
            }
        }

		public void Pulse()
		{
			RealTimePokeReorderBuffer();
		}

		public void RealTimePokeReorderBuffer()
		{
			if (realtime)
            {
                reorderBuffer.Poke();
            }
		}

		public void ContinueAnalyzeRecord(IRecord record)
		{
            // Both events fire only when ProcessRecord succeeds. The analyzing event always fires
            // before the analyzed one.
            if (record.ProcessRecord()) // pre-process record, find device handle
            {
                FireAnalyzingRecordEvent(record);
                FireAnalyzedRecordEvent(record);		        
            }
		}

        public void CleanUp(DateTime dateTime)
        {
            RecordMatcher.CleanUpToTime(dateTime);
        }

        public void AllRecordsReceived()
        {
            // This empties the buffer of everything it still holds, whatever the cut-off time.
            reorderBuffer.ReleaseAll();
            Logger.Log(Level.Info, "SMDR Reorder Buffer All Records Received " + DateTime.Now.ToString());
        }

		#endregion Analyze

			/// <summary>
		/// RealTime CallSequencer does not need to store any records as the 
		/// records are analyzed as they are received.  The records are passed
		/// to the appropriate MediaStateMachine directly.
		/// </summary>
		public void ProcessRecordStore()
		{
			// do nothing.
		}

        public bool ListenOnCallAnalyzedEvents(CallAnalyzedEvent onCallAnalyzed)
        {
            try
            {
                // Duplicate handlers are ignored, so each delegate is stored once.
                if (!m_CallAnalyzedDelegates.Contains(onCallAnalyzed))
                {
                    m_CallAnalyzedDelegates.Add(onCallAnalyzed);
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Clears and removes the existing Call Events/delegate subscriptions to avoid memory leaks.
        /// </summary>
        public void ClearCallAnalyzedDelegates()
        {
            try
            {
                foreach (var onRecordAnalyzedDelegate in m_CallAnalyzedDelegates)
                {
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            m_CallAnalyzedDelegates.Clear();
        }

        /// <summary>
        /// Clears and removes the existing Record Events/delegate subscriptions to avoid memory leaks.
        /// </summary>
        public void ClearRecordAnalyzedDelegates()
        {
            try
            {
                foreach (var onRecordAnalyzedDelegate in m_RecordAnalyzedDelegates)
                {
                    recordAnalyzed -= onRecordAnalyzedDelegate;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            m_RecordAnalyzedDelegates.Clear();
        }

        public bool ListenOnRecordAnalyzedEvents(RecordAnalyzed onRecordAnalyzed)
        {
            try
            {
                // The list check makes sure a handler is not attached twice, since the event
                // itself would accept duplicates.
                if (!m_RecordAnalyzedDelegates.Contains(onRecordAnalyzed))
                {
                    
                    recordAnalyzed += onRecordAnalyzed;
                    m_RecordAnalyzedDelegates.Add(onRecordAnalyzed);
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            return false;
        }

		private void FireAnalyzedRecordEvent(IRecord record)
		{
			// Call the status changed event handler to notify any object that is watching this object
			if (recordAnalyzed != null)
			{
			    recordAnalyzed(this, new StateMachineEventArgs(record.Media.ID, record));
			}
			else
			{
				// This is logged once for each record that has no subscriber.
				Logger.Log(Level.Error, "{0}", "RecordAnalyzed is empty!", record);
			}
		}

        #region IEventPublisher Members
        public event RecordAnalyzed OnRecordAnalyzing;        

        public void FireAnalyzingRecordEvent(IRecord record)
        {
            // Call the post processed record event handler to notify any object that is watching this object                        
            if (OnRecordAnalyzing != null)
            {
                OnRecordAnalyzing(this, new StateMachineEventArgs(record.Media.ID, record));
            }
        }

        #endregion
    }
}
