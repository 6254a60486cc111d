/*
 * Sends incoming records either to a real-time analyzer or, in batch mode, gathers SMDR records
 * into Call objects indexed under every call ID and associated call ID they carry. In batch mode
 * ProcessNewRecord fills the store and ProcessRecordStore runs once input ends. It sequences each
 * distinct call, links records to their predecessors, processes and announces every stored record,
 * analyzes calls in start order and then clears all state. A call more than 60 minutes away from a
 * new record sharing one of its IDs is archived so that ID can begin a fresh call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    public class CallSequencer : ICallSequencer
    {
        private bool m_useRealTime;
        private RealtimeAnalyzer m_RTAnalyzer;
        /// <summary>
        /// Counts SMDR-flagged records whose parser reported NotSMDR; CleanUp resets it to 0.
        /// </summary>
        public long counterNotSMDRError;
        /// <summary>
        /// Used only in batch mode; in real-time mode listeners attach to the analyzer instead.
        /// </summary>
        private event RecordAnalyzed recordAnalyzed;
        private event CallAnalyzedEvent callAnalyzed;
        public event RecordAnalyzed OnRecordAnalyzing;

        public bool IsContainsNotSMDRRecords
        {
            get
            {
                if (counterNotSMDRError > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Archived calls are no longer in Calls but are still analyzed and announced by
        /// ProcessRecordStore.
        /// </summary>
        private List<Call> m_archive = new List<Call>();
        /// <summary>
        /// Every accepted SMDR record in arrival order, including ones with an invalid call ID that
        /// join no Call.
        /// </summary>
        private List<ISMDRRecord> m_Records = new List<ISMDRRecord>();
        /// <summary>
        /// Handlers added in batch mode are recorded so the Clear methods can detach each one and
        /// repeats can be refused.
        /// </summary>
        private List<RecordAnalyzed> m_RecordAnalyzedDelegates = new List<RecordAnalyzed>();
        private List<CallAnalyzedEvent> m_CallAnalyzedDelegates = new List<CallAnalyzedEvent>();

        /// <summary>
        /// The shorter constructors default to real-time with the reorder buffer; choosing batch
        /// mode is logged at error level.
        /// </summary>
        public CallSequencer(bool useRealtime, bool useReorderBuffer)
        {
            var type = useRealtime ? RecordMatcherType.RealTime : RecordMatcherType.Batch;
            m_RTAnalyzer = new RealtimeAnalyzer(type, useReorderBuffer);
            Calls = new Dictionary<string, Call>();
            m_useRealTime = useRealtime;
            if (!m_useRealTime)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "CallSequencer ctor - CallSequencer was initialized in CallID mode");
            }
        }

        public CallSequencer(bool useRealtime) : this(useRealtime, true)
        {
        }

        public CallSequencer() : this(true, true)
        {
        }


        public void ClearAllEventDelegates()
        {
            ClearRecordAnalyzedDelegates();
            ClearCallAnalyzedDelegates();
        }

        /// <summary>
        /// Detaches each recorded handler, then empties the list even if a detach threw.
        /// </summary>
        public void ClearCallAnalyzedDelegates()
        {
            try
            {
                foreach (var del in m_CallAnalyzedDelegates)
                {
                    callAnalyzed -= del;
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
            m_CallAnalyzedDelegates.Clear();
        }

        public void ClearRecordAnalyzedDelegates()
        {
            try
            {
                foreach (var del in m_RecordAnalyzedDelegates)
                {
                    recordAnalyzed -= del;
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
            m_RecordAnalyzedDelegates.Clear();
        }

        /// <summary>
        /// In real-time mode the handler goes to the analyzer and is not recorded here, so
        /// ClearCallAnalyzedDelegates will not detach it. Registering the same handler twice in
        /// batch mode returns true without a second subscription.
        /// </summary>
        public bool ListenOnCallAnalyzedEvents(CallAnalyzedEvent onCallAnalyzed)
        {
            try
            {
                if (RealtimeEnabled)
                {
                    return m_RTAnalyzer.ListenOnCallAnalyzedEvents(onCallAnalyzed);
                }
                if (m_CallAnalyzedDelegates.Contains(onCallAnalyzed))
                {
                    return true;
                }

                callAnalyzed += onCallAnalyzed;
                m_CallAnalyzedDelegates.Add(onCallAnalyzed);
                return true;
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
            return false;
        }

        public bool ListenOnRecordAnalyzedEvents(RecordAnalyzed onRecordAnalyzed)
        {
            try
            {
                if (RealtimeEnabled)
                {
                    return m_RTAnalyzer.ListenOnRecordAnalyzedEvents(onRecordAnalyzed);
                }
                if (m_RecordAnalyzedDelegates.Contains(onRecordAnalyzed))
                {
                    return true;
                }

                recordAnalyzed += onRecordAnalyzed;
                m_RecordAnalyzedDelegates.Add(onRecordAnalyzed);
                return true;
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
            return false;
        }
        /// <summary>
        /// In real-time mode the handler is removed before being added, so repeated calls leave one
        /// subscription; the batch path adds it on every call.
        /// </summary>
        public bool ListenOnRecordAnalyzingEvents(RecordAnalyzed onRecordAnalyzing)
        {
            try
            {
                if (RealtimeEnabled)
                {
                    m_RTAnalyzer.OnRecordAnalyzing -= onRecordAnalyzing;
                    m_RTAnalyzer.OnRecordAnalyzing += onRecordAnalyzing;
                }
                else
                {
                    OnRecordAnalyzing += onRecordAnalyzing;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// In batch mode non-SMDR records are processed and announced at once, while SMDR records
        /// wait in the store for ProcessRecordStore.
        /// </summary>
        public void ProcessNewRecord(IRecord newRecord)
        {
            if (RealtimeEnabled)
            {
                m_RTAnalyzer.AnalyzeRecord(newRecord);
            }
            else
            {
                if (newRecord.IsSMDR())
                {
                    if (newRecord is ISMDRRecord)
                        SequenceSMDRRecords(newRecord);
                }
                else
                {
                    newRecord.ProcessRecord();
                    FireAnalyzingRecordEvent(newRecord);
                    FireAnalyzedRecordEvent(newRecord);
                }
            }
        }

        private void FireAnalyzingRecordEvent(IRecord newRecord)
        {
            if (OnRecordAnalyzing != null)
            {
                OnRecordAnalyzing(this, new StateMachineEventArgs(newRecord.Media.ID, newRecord));
            }
        }

        public void Pulse()
        {
            m_RTAnalyzer.Pulse();
        }

        /// <summary>
        /// Four cases by which IDs already map to a call: neither, so a new Call is stored under
        /// both IDs; both, so differing calls are merged; only CallID, so AssocCallID is mapped to
        /// it; only AssocCallID, so CallID is mapped to it. For example, a record with CallID A and
        /// AssocCallID B, where A maps to c1 and B to c2, moves c2's records into c1 and points all
        /// c2 keys at c1.
        /// </summary>
        private void SequenceSMDRRecords(IRecord newRecord)
        {
            var record = newRecord.SMDRCast();
            if (record == null)
                return;

            if (record.Parser.LastError == SMDRParserErrors.NotSMDR)
            {
                counterNotSMDRError++;
                return;
            }

            m_Records.Add(record);

            // Such records stay in m_Records, so they are still processed and announced later, but
            // they belong to no call.
            if (!record.Parser.IsCallIDValid)
                return;
            // Archiving comes before the lookups so a stale call under the same ID is not reused
            // for this record.
            CheckArchive(record, record.Parser.CallID);
            CheckArchive(record, record.Parser.AssocCallID);
            var call1 = GetCall(record, record.Parser.CallID);
            var call2 = GetCall(record, record.Parser.AssocCallID);
            if (call1 == null && call2 == null)
            {
                var call = new Call(record);
                Calls[record.Parser.CallID] = call;

                if (record.Parser.IsAssocCallIDValid)
                {
                    Calls[record.Parser.AssocCallID] = call;
                }
            }
            else if (call1 != null && call2 != null)
            {
                if (!ReferenceEquals(call1, call2))
                    MergeCalls(call1, call2);
                call1.Add(record);
            }
            else if (call2 == null)
            {
                call1.Add(record);
                if (record.Parser.IsAssocCallIDValid)
                {
                    Calls[record.Parser.AssocCallID] = call1;
                }
            }
            else
            {
                call2.Add(record);
                Calls[record.Parser.CallID] = call2;
            }
        }

        public void OnAllRecordsReceived()
        {
            m_RTAnalyzer.AllRecordsReceived();
        }

        /// <summary>
        /// One Call sits under several keys, so calls are first deduplicated by UniqueIdentifier.
        /// Records are then processed in arrival order, not call order, before any call is
        /// analyzed. Calls are sorted by their first record's start, analyzed and announced, and
        /// CleanUp empties the store. In real-time mode nothing happens.
        /// </summary>
        public void ProcessRecordStore()
        {
            if (RealtimeEnabled)
            {
                return;
            }
            var tempCallDictionary = new Dictionary<int, Call>();
            foreach (var call in Calls.Values)
            {
                tempCallDictionary[call.UniqueIdentifier] = call;
            }

            foreach (var call in tempCallDictionary.Values)
            {
                call.Sequence();
                // Sets PreviousRecord along the sequenced chain; the head record at index 0 gets
                // none here.
                for (int i = 1; i < call.RecordList.Count; i++)
                {
                    call.RecordList[i].PreviousRecord = call.RecordList[i - 1];
                    LinkingLogger.LogLinking("CallSequencer.ProcessRecordStore", call.RecordList[i], call.RecordList[i - 1]);
                }
            }
            foreach (var record in m_Records)
            {
                // Each record gets the analyzer's matcher before ProcessRecord runs.
                record.RecordMatcher = m_RTAnalyzer.RecordMatcher;
                record.ProcessRecord();
                FireAnalyzingRecordEvent(record);
                FireAnalyzedRecordEvent(record);
            }

            Framework.Common.Logging.Logger.Log(Level.Info, "CallSequencer - ProcessRecordStore - Number of Unique calls: {0}, number of archived calls {1}, number of records processed {2}", tempCallDictionary.Count, m_archive.Count, m_Records.Count);

            List<Call> allCalls = new List<Call>();
            allCalls.AddRange(tempCallDictionary.Values);
            allCalls.AddRange(m_archive);

            // Archived calls were not sequenced in the loop above, so their FirstRecord is still
            // the earliest start; AnalyzeCall sequences them afterwards.
            allCalls.Sort((Call call1, Call call2) => call1.FirstRecord.RecordStarted.CompareTo(call2.FirstRecord.RecordStarted));

            foreach (var call in allCalls)
            {
                call.AnalyzeCall();
                FireCallAnalyzedEvent(call);
            }
            CleanUp();
        }

        public Call GetCall(string callId)
        {
            return Calls.ContainsKey(callId) ? Calls[callId] : null;
        }

        public bool RealtimeEnabled
        {
            get { return m_useRealTime; }
        }

        public Dictionary<string, Call> Calls { get; private set; }

        public void SetStream(IStream dataStream)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Empties records, calls, archive and the NotSMDR counter, but registered event handlers
        /// stay attached.
        /// </summary>
        public void CleanUp()
        {
            m_Records.Clear();
            Calls.Clear();
            m_archive.Clear();
            counterNotSMDRError = 0;
        }

        private void FireAnalyzedRecordEvent(IRecord record)
        {
            if (recordAnalyzed != null)
            {
                recordAnalyzed(this, new StateMachineEventArgs(record.Media.ID, record));
            }
            else
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RecordAnalyzed is empty!");
            }
        }

        /// <summary>
        /// Archives only when the ID is non-empty and already mapped, and the gap exceeds 60
        /// minutes. For example, a call spanning 9:00 to 9:10 and a record spanning 10:30 to 10:32
        /// are 80 minutes apart, so the call is archived.
        /// </summary>
        private void CheckArchive(ISMDRRecord rec, string callID)
        {
            if (callID.Length > 0)
            {
                if (Calls.ContainsKey(callID))
                {
                    var call = Calls[callID];
                    var diff = MinuteTimeDiff(call.StartTime, call.EndTime, rec.Parser.RecordStarted, rec.Parser.RecordGenerated);
                    if (diff > 60)
                    {
                        ArchiveCall(call);
                    }
                }
            }
        }


        /// <summary>
        /// Returns the smallest absolute gap, in minutes, among the four endpoint pairs. For 9:00
        /// to 9:10 against 10:30 to 10:32 the gaps are 90, 92, 80 and 82, so the result is 80.
        /// Nested spans are not treated as overlapping: 9:00 to 10:00 against 9:20 to 9:30 gives
        /// 20.
        /// </summary>
        internal static double MinuteTimeDiff(DateTime start1, DateTime end1, DateTime start2, DateTime end2)
        {
            var start1_start2 = System.Math.Abs((start1 - start2).TotalMinutes);
            var start1_end2 = System.Math.Abs((start1 - end2).TotalMinutes);
            var end1_start2 = System.Math.Abs((end1 - start2).TotalMinutes);
            var end1_end2 = System.Math.Abs((end1 - end2).TotalMinutes);

            var minDiff = System.Math.Min(start1_start2, start1_end2);
            minDiff = System.Math.Min(minDiff, end1_start2);
            minDiff = System.Math.Min(minDiff, end1_end2);

            return minDiff;
        }

        /// <summary>
        /// Removing every key lets later records with those IDs start new calls, while the archive
        /// keeps this call for analysis.
        /// </summary>
        private void ArchiveCall(Call call)
        {
            foreach (string key in call.Keys)
            {
                Calls.Remove(key);
            }

            m_archive.Add(call);
        }

        /// <summary>
        /// Called once per analyzed call in batch mode; with no subscriber it logs an error
        /// instead.
        /// </summary>
        private void FireCallAnalyzedEvent(Call call)
        {
            if (callAnalyzed != null)
            {
                callAnalyzed(this, call);
            }
            else
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "CallAnalyzed is empty!");
            }
        }

        private Call GetCall(ISMDRRecord record, string callID)
        {
            if (Calls.ContainsKey(callID))
                return Calls[callID];
            return null;
        }

        /// <summary>
        /// Re-adds each c2 record to c1 through Add, which re-sorts them by start and points each
        /// record's AssociatedCall at c1. Then every c2 key is mapped to c1, so c2 is no longer
        /// reachable through Calls.
        /// </summary>
        private void MergeCalls(Call c1, Call c2)
        {
            foreach (var record in c2.RecordList)
            {
                c1.Add(record);
            }
            foreach (string key in c2.Keys)
            {
                Calls.Remove(key);
                Calls[key] = c1;
            }
        }
    }
}
