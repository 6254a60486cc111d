using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    /// <summary>
    /// Holds the call-detail records of one call, orders them into call sequence, links neighbours
    /// and remembers which inbound-number counts were credited for this call.
    /// </summary>
    public class RBCall
    {
        /// <summary>
        /// How many seconds before the start of current call, and after its end, can incoming calls
        /// be merged with current call by sequence id.
        /// </summary>
        private const int mIsRelatedToWindowSize = 7200; // i.e. 2 hours.

        /// <summary>
        /// Identity of this grouping; records point back to it through ReorderBufferCall.
        /// </summary>
        public Guid CallID = Guid.NewGuid();
        public List<ISMDRReorderBufferRecord> Records = new List<ISMDRReorderBufferRecord>();

        public List<ISMDRReorderBufferRecord> RemovedRecords = new List<ISMDRReorderBufferRecord>();

        /// <summary>
        /// Starts at the extremes so the first added record sets both bounds; an empty call keeps
        /// MaxValue/MinValue.
        /// </summary>
        public DateTime StartTime = DateTime.MaxValue;
        public DateTime EndTime = DateTime.MinValue;

        private bool IsSequenced;

        private Dictionary<String, List<String>> m_DnisCreditingMap = new Dictionary<string, List<string>>();

        public Dictionary<String, List<String>> DnisCreditingMap
        {
            get { return m_DnisCreditingMap; }
            set { m_DnisCreditingMap = value; }
        }

        public void SetDnisPegCounted(Device dnisDevice, Device secondaryDevice, bool isIQDNIS = false, bool isACD = false)
        {   
            // Key per counting kind, e.g. IQ and ACD gives "ByPeriodIQACD"; a secondary device
            // replaces it with its ID.
            string suffix = (isIQDNIS ?  "ByPeriodIQ" : "ByPeriod") + (isACD? "ACD" : "NonACD");

            if (secondaryDevice != null)
            {
                // For Voice, device is implemented and stored as VoiceDNIS
                suffix = secondaryDevice.ID;
            }

            // Only VoiceDNIS devices are recorded; other devices leave the map untouched.
            if (dnisDevice is VoiceDNIS)
            {
                string deviceKey = dnisDevice.MakeKey();
                if (!m_DnisCreditingMap.ContainsKey(deviceKey))
                {
                    m_DnisCreditingMap.Add(deviceKey, new List<string>());
                }
                // Each suffix is stored once per device key, so repeated calls do not add
                // duplicates.
                if (!m_DnisCreditingMap[deviceKey].Contains(suffix))
                {
                    m_DnisCreditingMap[deviceKey].Add(suffix);
                }
            }
        }

        /// <summary>
        /// Must build the suffix exactly as SetDnisPegCounted does, or lookups will miss entries
        /// set there.
        /// </summary>
        public bool IsDnisPegAlreadyCounted(Device dnisDevice, Device secondaryDevice, bool isIQDNIS = false, bool isACD = false)
        {
            string suffix = (isIQDNIS ? "ByPeriodIQ" : "ByPeriod") + (isACD ? "ACD" : "NonACD");

            if (secondaryDevice != null)
            {
                // For Voice, device is implemented and stored as VoiceDNIS
                suffix = secondaryDevice.ID;
            }

            // Non-VoiceDNIS devices always report not counted, matching SetDnisPegCounted never
            // recording them.
            if (dnisDevice is VoiceDNIS)
            {
                string deviceKey = dnisDevice.MakeKey();
                if (m_DnisCreditingMap.ContainsKey(deviceKey) && m_DnisCreditingMap[deviceKey].Contains(suffix))
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Moves every record of the source call into this one; the source is left empty.
        /// </summary>
        public void Merge(RBCall source)
        {
            foreach (ISMDRReorderBufferRecord @record in source.Records)
            {
                Add(@record);
            }

            foreach (ISMDRReorderBufferRecord @record in source.RemovedRecords)
            {
                RemovedRecords.Add(@record);
                // Removed records are repointed here too, since they are not passed through Add.
                @record.ReorderBufferCall = this;
            }

            source.Records.Clear();
            source.RemovedRecords.Clear();
            // The source map entries are added to this call's map, keeping entries held only here.
            foreach (KeyValuePair<string, List<string>> entry in source.DnisCreditingMap)
            {
                if (!m_DnisCreditingMap.ContainsKey(entry.Key))
                {
                    m_DnisCreditingMap.Add(entry.Key, new List<string>());
                }
                foreach (string suffix in entry.Value)
                {
                    if (!m_DnisCreditingMap[entry.Key].Contains(suffix))
                    {
                        m_DnisCreditingMap[entry.Key].Add(suffix);
                    }
                }
            }

            // Reorders only the removed records; Records was changed by Add, so it is marked for
            // resequencing at the next removal.
            Sequence(ref RemovedRecords);
            IsSequenced = false;
        }

        public void Add(ISMDRReorderBufferRecord @record)
        {
            @record.ReorderBufferCall = this;
            Records.Add(@record);
            // Any new record invalidates the current order; the next removal will resequence.
            IsSequenced = false;

            if (@record.RecordStarted < StartTime)
            {
                StartTime = @record.RecordStarted;
            }

            if (@record.RecordGenerated > EndTime)
            {
                EndTime = @record.RecordGenerated;
            }

            SMDRRecord smdrRecord = @record as SMDRRecord;

            /// Adding DNIS to pre-MCD 6.0 records (HotFix# AX- 390)
            /// Adding a flag to have a choice if we want to enable it or not!
            bool useDnisFixForPreMCD6 = StatisticGlobal.Settings.UseDnisFixForPreMCD6;
            // When enabled, all records are rescanned and HasAcdCall recomputed; otherwise it only
            // accumulates from this record.
            if(useDnisFixForPreMCD6)
            {
                UpdateAcdSegmentsWithRealDnis();                
            }
            else
            {
                if (smdrRecord != null)
                {
                    HasAcdCall = HasAcdCall | smdrRecord.IsACDCall;                    
                }
            }

            // Logs at every multiple of the threshold, e.g. threshold 50 logs at 50, 100, 150, not
            // on every record past it.
            if (Records.Count % Properties.Settings.Default.MaxBufferedSmdrRecordsPerCallThreshold == 0)
            {
                Logger.Log(Level.Info, "Too many SMDR records received for CallId {0} SMDR CallId {1} - possible misconfiguration or a loop, please check PBX configuration for devices in this call.", this.CallID, @record.CallID);
            }
        }

        // returns the first record in a call where DNIS is not NULL.
        ISMDRReorderBufferRecord GetFirstRealDnisForCall()
        {
            // Union drops duplicates; the cast throws if any record is not an SMDRRecord.
            return Records.Union(RemovedRecords).Cast<SMDRRecord>().Where(rec => rec.DNISDigits != null).FirstOrDefault();
           
        }

        /// <summary>
        /// Updates ACD call segments with a DNIS found from another SMDR record belonging to the same call.
        /// Affects only calls generated by pre-MCD 6.0 PBXs. Default behavior can be changed in 
        /// global settings by setting UseDnisFixForPreMCD6 to false.
        /// </summary>
        void UpdateAcdSegmentsWithRealDnis()
        {
            ISMDRReorderBufferRecord dnisRecord = GetFirstRealDnisForCall();
            // Reset so the value reflects the current record set, not earlier calls.
            HasAcdCall = false;
              
                foreach (SMDRRecord rec in Records.Union(RemovedRecords))
                {

                    if (dnisRecord != null && rec.IsACDCall)
                    {

                        var condition1 = (StatisticGlobal.Settings.UseDnisFixForPreMCD6
                                            && rec.Parser != null
                                            && rec.Parser.IsDNISDigitsValid == true
                                            && rec.DNISDigits == null);
                        var condition2 = (StatisticGlobal.Settings.UseDnisFixForPreMCD6
                                            && StatisticGlobal.Settings.PropagateDnisForAllRecords);

                        // Either fills only an empty DNIS on a record whose parser allows one, or,
                        // with propagation on, overwrites every ACD record's DNIS.
                        if ( condition1 || condition2 )
                        {
                            rec.DNISDigits = dnisRecord.DNISDigits;
                            IsIgnoringACDDNISSegmentDuration = true;
                        }
                       
                    }

                    // An ACD record only counts when it ends up with a DNIS.
                    Boolean isAcdCall = rec.IsACDCall && rec.DNISDigits != null;
                    HasAcdCall = HasAcdCall | isAcdCall;
                
            }
        }

        /// <summary>
        /// Returns null when nothing is left; otherwise the earliest record in call order, kept in
        /// RemovedRecords for later resequencing.
        /// </summary>
        public ISMDRReorderBufferRecord RemoveNextSequencedRecord()
        {
            if (Records.Count == 0)
            {
                return null;
            }

            if (IsSequenced == false)
            {
                Sequence();
            }

            ISMDRReorderBufferRecord result = Records[0];
            Records.RemoveAt(0);
            RemovedRecords.Add(result);

            return result;
        }

        /// <summary>
        /// Links each record to the one before it and back; expects every element to be an
        /// SMDRRecord.
        /// </summary>
        private void SetPreviousRecords(List<ISMDRReorderBufferRecord> records)
        {
            /**
             A little explanation for loop construct below, started from 1 - second element, and 
             go all way up to the count - 1. Initialize the previous record, as the - 1 records,
             like the rec[1] is this["next"] record with rec[0] being "previous".
             **/
            for (int i = 1; i < records.Count; i++)
            {
                var current = records[i] as SMDRRecord;
                var prev = records[i - 1] as SMDRRecord;
                LinkingLogger.LogLinking("RBCall.SetPreviousRecords", current, prev);
                current.PreviousRecord = prev;
                current.PreviousRecord.NextRecord = current; 
            }
        }

        private static RBStartTimeComparer stComparer = new RBStartTimeComparer();
        private static RBFirstRecordComparer frComparer = new RBFirstRecordComparer();

        // All records in here are expected to belong to the same call, Call Seq ID 'A' (if any),
        // and they are already sorted by record generated time. This method will attempt to further
        // sequence these records according to the rules set forth in the following function.
        private void Sequence()
        {
            // Aliases Records, so AddRange also grows Records until it is replaced at the end.
            List<ISMDRReorderBufferRecord> combined = Records;
            combined.AddRange(RemovedRecords);

            /// Below construct might look confusing, but its a safe mechanism against wrong linking, which would break Call ID chains.
            /// We will pull in the records linked to these ones. We will do that in predefined depth, as wrong linking can be an infinite loop, as well.
            /// We also prevent dublets as same record can be in more than one chain if not, we pay price of doubling up - minimal on small set to report on, but
            /// as it accumulates over shifts, much more. 
            List<ISMDRReorderBufferRecord> connected = new List<ISMDRReorderBufferRecord>();
            foreach (ISMDRRecord item in combined)
            {
                if (item != null)
                {
                    int count = 0;
                    ISMDRRecord sMDRRecord = item.PreviousRecord;
                    // Prevent infinite loops with a limited link depth.
                    while (sMDRRecord != null && ++count <= 10)
                    {
                        count++;
                        // Only records outside this call and not already collected are added,
                        // avoiding duplicates.
                        if (combined.Contains((ISMDRReorderBufferRecord)sMDRRecord) == false && connected.Contains((ISMDRReorderBufferRecord)sMDRRecord) == false)
                        {
                            connected.Add((ISMDRReorderBufferRecord)sMDRRecord);
                        }
                        sMDRRecord = sMDRRecord.PreviousRecord;
                    }
                    count = 0;
                    // Second walk starts from the previous record and follows NextRecord forward,
                    // also capped.
                    ISMDRRecord nrRec = item.PreviousRecord;

                    // Prevent infinite loops with 10 deep link down

                    while (nrRec != null && ++count <= 10)
                    {

                        if (combined.Contains((ISMDRReorderBufferRecord)nrRec) == false && connected.Contains((ISMDRReorderBufferRecord)nrRec) == false)
                        {
                            connected.Add((ISMDRReorderBufferRecord)nrRec);

                        }
                        nrRec = nrRec.NextRecord;
                    }
                }
            }
            // Linked outside records join the sort so the chain is ordered around them.
            combined.AddRange(connected);
            Sequence(ref combined);

            SetPreviousRecords(combined);

            // We (potentially) over-filled combined list. Make sure to remove those entries that
            // are already found in Removed list, or entries we merged from previous list.
            foreach (ISMDRReorderBufferRecord @record in RemovedRecords)
            {
                combined.Remove(@record);
            }

            foreach (ISMDRReorderBufferRecord @record in connected)
            {
                combined.Remove(@record);
            }

            Records = combined;
        }
 

        /// <summary>
        /// Puts records into call order starting from the first record, then repeatedly picks the
        /// record that follows the last placed one.
        /// </summary>
        private void Sequence(ref List<ISMDRReorderBufferRecord> records)
        {
            // first sort these guys by time, because sequence is built on top of this assumption
            int count = records.Count;
            if (count <= 1)
            {
                return; // there is nothing to sequence here!
            }

            // Start-time order decides which match FindIndex returns first below.
            records.Sort(stComparer);

            // Now, find the birth (i.e. from record), i.e. the record whose CallIDSeq is empty.
            // This code is EXTREMELY sensitive to sorting implementation. It is expected to pick
            // the first (with lowest (hopefully positive) record generated) such record.
            int index;
            List<ISMDRReorderBufferRecord> sequenced = new List<ISMDRReorderBufferRecord>();
            // First record is the one with the lowest CallIDSeq, blank counting as 'Z', ties by
            // start time.
            ISMDRReorderBufferRecord previous = Minimum<ISMDRReorderBufferRecord>(records, frComparer, out index);

            sequenced.Add(previous);
            records.RemoveAt(index);
            count--;
            bool sameCallIDSeq = false;
            // and now go and find all records in here that this from record is related to. For each,
            // "materialize" its CallIDSeq from seq if it is blank (only for such record) and repeat
            // the process until there are no records to be found.
            for (int i = 0; i < count; i++)
            {
                sameCallIDSeq = false;

                // look for the same call id and same callIDSeq
                index = records.FindIndex(current => (current.CallID == previous.CallID) && (current.CallIDSeq == previous.CallIDSeq));
                if (index > -1)
                {
                    sameCallIDSeq = true;
                }
                else
                {
                    // look for the same call id and different (previous) callIDSeq
                    index = records.FindIndex(current => (current.CallID == previous.CallID) && (current.CallIDSeq - previous.CallIDSeq == 1));
                    if (index <= -1)
                    {
                        // Finds transferred call for AR scenarios where something changes the callID first letter (some PBXs do that)
                        index = records.FindIndex(current => (current.IsAssocCallIDValid && current.AssocCallID == previous.CallID));
                        if (index <= -1)
                        {
                            /*
                             * Update : WC-523 WC-532 Situation where neither next nor previous tracks is not found,
                             * next try to connect to record with minimal/closest sequence. Helps transfers.
                             */
                            ISMDRReorderBufferRecord TargetRecord = null;
                            for (int k=0; k < records.Count;k++)
                            {
                                // Picks the record of the same CallID with the smallest CallIDSeq
                                // above the previous one.
                                if (records[k].CallIDSeq - previous.CallIDSeq >= 1)
                                {
                                    if(records[k].CallID == previous.CallID)
                                    {
                                        if (TargetRecord == null || TargetRecord.CallIDSeq - records[k].CallIDSeq > 0)
                                        {
                                            TargetRecord = records[k];
                                            index = k;
                                        }
                                    }
                                }

                            }
                            if(TargetRecord == null)
                            {
                                for (int k = 0; k < records.Count; k++)
                                {
                                    if (records[k].CallIDSeq - previous.CallIDSeq >= 1)
                                    {
                                        if (records[k].CallID == previous.CallID)
                                        {
                                            if (TargetRecord == null || TargetRecord.CallIDSeq - records[k].CallIDSeq >= 1)
                                            {
                                                TargetRecord = records[k];
                                                index = k;
                                            }
                                        }
                                    }
                                }
 
                                /**
                                 * After all that done, if nothing found, take the first.
                                 **/
                                if (TargetRecord == null)
                                {
                                    // Fallback keeps the loop consuming one record per pass so it
                                    // always terminates.
                                    index = 0;
                                }
                            }
                            
                        }
                    }
                }
                
                if (records[index].IsCallIDValid == true)
                {
                    if (sameCallIDSeq)
                    {
                        ISMDRReorderBufferRecord rec = records[index];
                        // Records sharing a CallID and CallIDSeq are kept in generated-time order.
                        int pos = sequenced.FindIndex(current => current.CallID == rec.CallID && current.CallIDSeq == rec.CallIDSeq && rec.RecordGenerated < current.RecordGenerated);
                        if (pos >= 0)
                        {
                            sequenced.Insert(pos, records[index]);
                        }
                        else
                        {
                            sequenced.Add(records[index]);
                        }
                    }
                    else
                    {
                        sequenced.Add(records[index]);
                    }
                }
                else
                {
                    ISMDRReorderBufferRecord rec = records[index];

                    // WC-729 ACD answer to transfer: ACDCALLS presence in the ACDINTRA reports
                    int insertAt = -1;
                    SMDRRecord smDRRecord = rec as SMDRRecord;                    
                    // An internal transferred ACD record goes right after the external ACD leg
                    // that transferred or conferenced to it.
                    if (smDRRecord.IsACDCall && smDRRecord.IsTransferedCall && smDRRecord.IsInternalCall)
                    {                        
                        for (int j = 0; j < sequenced.Count; j++)
                        {
                            var tmpRecord = sequenced[j] as SMDRRecord;
                            if (!tmpRecord.IsInternalCall && tmpRecord.IsACDCall)
                            {
                                if ('T' == tmpRecord.Parser.TransConfFlag || 'X' == tmpRecord.Parser.TransConfFlag)
                                {
                                    if ((tmpRecord.CalledParty == smDRRecord.CallingParty) && (tmpRecord.ThirdParty == smDRRecord.CalledParty))
                                    {
                                        insertAt = j + 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (insertAt < 0)
                    {
                        // Otherwise it goes before the first placed record of the same media
                        // generated later, or at the same time for ACD.
                        insertAt = sequenced.FindIndex(current => smDRRecord.Media == (current as SMDRRecord).Media && (current.RecordGenerated > rec.RecordGenerated  ||
                                                                   (smDRRecord.IsACDCall && (current.RecordGenerated == rec.RecordGenerated))));
                    }
                    if (insertAt >= 0)
                    {
                        sequenced.Insert(insertAt, records[index]);
                    }
                    else
                    {
                        sequenced.Add(records[index]);
                    }
                }
                previous = records[index];
                records.RemoveAt(index);
            }

            IsSequenced = true;
            // Replaces the caller's list, which is why records is passed by reference.
            records = sequenced;
        }

        /// <summary>
        /// Determines whether a point in time is within a start/end
        /// </summary>
        private static bool PointWithinInterval(DateTime intervalStart, DateTime intervalEnd, DateTime point)
        {
            return (point >= intervalStart && point <= intervalEnd);
        }

        /// <summary>
        /// Determin if two time intervals overlap
        /// </summary>
        public static bool IntervalsOverlap(DateTime interval1Start, DateTime interval1End, DateTime interval2Start, DateTime interval2End)
        {
            // Both ends are inclusive, so intervals touching at one instant count as overlapping.
            return (PointWithinInterval(interval1Start, interval1End, interval2Start) == true
                || (PointWithinInterval(interval1Start, interval1End, interval2End) == true)
                || (PointWithinInterval(interval2Start, interval2End, interval1Start) == true)
                || (PointWithinInterval(interval2Start, interval2End, interval1End) == true));
        }

        public bool HasAcdCall = false;
        public bool IsIgnoringACDDNISSegmentDuration = false;

        public bool IsRelatedTo(ISMDRReorderBufferRecord @record)
        {
            // Widens the record by the window on each side, e.g. a record ending 10:00 still
            // matches a call starting 12:00.
            return IntervalsOverlap(this.StartTime, this.EndTime, @record.RecordStarted.AddSeconds(-mIsRelatedToWindowSize), @record.RecordGenerated.AddSeconds(mIsRelatedToWindowSize));
        }

        /// <summary>
        /// Returns the first smallest element and its index, or default with index -1 for an empty
        /// list.
        /// </summary>
        private static TKey Minimum<TKey>(List<TKey> list, IComparer<TKey> comparer, out int index)
        {
            int count = list.Count;
            index = -1;

            if (count == 0)
            {
                return default(TKey);
            }
                
            index = 0;
            TKey result = list[0];

            for (int i = 1; i < count; i++)
            {
                if (comparer.Compare(list[i], result) < 0)
                {
                    index = i;
                    result = list[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Smallest gap in minutes between any start or end of one interval and any of the other.
        /// </summary>
        private static double Distance(DateTime start1, DateTime end1, DateTime start2, DateTime end2)
        {
            double dtStart = System.Math.Abs((start1 - start2).TotalMinutes);
            double dtfs = System.Math.Abs((start1 - end2).TotalMinutes);
            double dtsf = System.Math.Abs((end1 - start2).TotalMinutes);
            double dtfinish = System.Math.Abs((end1 - end2).TotalMinutes);
            return System.Math.Min(System.Math.Min(System.Math.Min(dtStart, dtfs), dtsf), dtfinish);
        }
    }
}
