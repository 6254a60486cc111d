/*
 * Holds SMDR records for a time window so they can be linked to earlier records, grouped into
 * calls and released in generation order through the RecordReleased event. AddRecord numbers each
 * record, links it to a prior record, files it as internal, internal-conference or external, and
 * releases records older than ReleaseIntervalInSeconds before the newest once release criteria are
 * met. External records share RBCall groups keyed by CallID and AssocCallID in a reference-counted
 * DictionaryBag, and ReleaseRecord drops those references. Poke, UpdateCutOffTimeWithACD and
 * ReleaseAll drive releases between additions. Mode and interval settings are static, so all
 * instances share them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    public class SMDRReorderBuffer
    {
        /// <summary>
        /// Static and shared by all instances. The Prelink setter resets it, UseMap mode reads
        /// previous-record links from it, and OnRecordReleased uses it to skip records it already
        /// marks as released.
        /// </summary>
        public static LinkerMap PreLikingLoggerData = new LinkerMap();

        public delegate void RecordReleasedDelegate(ISMDRReorderBufferRecord record);
        public event RecordReleasedDelegate RecordReleased;


        /// <summary>
        /// Sorting by time and then sequence number puts the oldest record at index 0 of each list.
        /// </summary>
        private static readonly RBRecordGeneratedComparer rgComparer = new RBRecordGeneratedComparer();

        /// <summary>
        /// Maps CallID and AssocCallID values to the RBCall that groups their external records.
        /// Each DictionaryBag.Add raises a per-key count and replaces the value. Each Remove lowers
        /// the count by one and deletes the key only at its last reference, so an ID stays mapped
        /// while other records still hold it.
        /// </summary>
        private readonly DictionaryBag<string, RBCall> Calls = new DictionaryBag<string, RBCall>();
        /// <summary>
        /// Holds records with no valid CallID and no buffered call reachable through their
        /// PreviousRecord chain; these are released purely by time.
        /// </summary>
        private readonly List<SMDRRecord> InternalRecords = new List<SMDRRecord>();
        /// <summary>
        /// Holds internal conferenced records until a matching external conference record claims
        /// them, or until they pass the cutoff without a buffered external partner.
        /// </summary>
        private readonly List<SMDRRecord> InternalConferenceRecords = new List<SMDRRecord>();
        /// <summary>
        /// Holds records filed under an RBCall. Each entry that passes the cutoff releases that
        /// call's next sequenced record rather than itself.
        /// </summary>
        private readonly List<SMDRRecord> ExternalRecords = new List<SMDRRecord>();
        /// <summary>
        /// Incremented before each use, so the first record gets 1. It breaks ties between records
        /// with equal RecordGenerated times.
        /// </summary>
        private int replaySeqNumberSeed;

        // Use DateTime.MaxValue to mark when no records have been added, will then take the next add to set it correctly
        private DateTime oldestTimeSinceLastRelease = DateTime.MaxValue;

        // Use Min for the time to force setting it with the first add
        private DateTime newestRecordTime = DateTime.MinValue;

        /// <summary>
        /// Stays MaxValue until the first buffered AddRecord or ReleaseAll, so Poke does nothing
        /// before then. After that it holds the clock time of the last change.
        /// </summary>
        private DateTime lastStateChange = DateTime.MaxValue;
        /// <summary>
        /// Holds the newest record time at the last release. While it is MinValue, the first
        /// frequency check always passes.
        /// </summary>
        private DateTime lastReleaseRecordTime = DateTime.MinValue;
        public long RecordsAdded = 0;
        public long RecordsReleased = 0;
        /// <summary>
        /// Remembers buffered records so that later records can find their predecessor; the
        /// interval constructor creates it.
        /// </summary>
        public SMDRRecordMatcher bufferedRecordMatcher;

        /// <summary>
        /// Sets the shared static mode. For Passthrough, Prelink and UseMap this also sets the
        /// shared release intervals.
        /// </summary>
        public SMDRReorderBuffer(ReorderBufferMode mode)
        {

            BufferMode = mode;

        }

        /// <summary>
        /// BufferMode is set to Custom first because its setter leaves the intervals alone for
        /// Custom, so the values assigned next are kept. Both values are static and apply to every
        /// instance.
        /// </summary>
        public SMDRReorderBuffer(uint releaseInterval, uint releaseFrequency)
        {
            BufferMode = ReorderBufferMode.Custom;
            bufferedRecordMatcher = new SMDRRecordMatcher();

            // Note: we still buffer records even if releaseInterval is 0 to make sure we sort the
            // records correctly.
            releaseIntervalInSeconds = releaseInterval;
            releaseFrequencyInSeconds = releaseFrequency;

            string message = string.Format("SMDR Reorder Buffer Init in Custom mode {3}: Release Interval {0}(sec) Release Frequency {1}(sec) Call Archival Interval {2}(min)", SMDRReorderBuffer.ReleaseIntervalInSeconds, SMDRReorderBuffer.ReleaseFrequencyInSeconds, SMDRReorderBuffer.CallArchivalIntervalInMinutes, DateTime.Now);
            Logger.Log(Level.Info, message);

            if (releaseIntervalInSeconds == 0)
            {
                message = "SMDR Reorder Buffer Release Interval is 0, running in passthrough mode...";
                Logger.Log(Level.Info, message);
            }
        }

        /// <summary>
        /// Static, so assigning it from any instance changes how all instances buffer and release.
        /// Modes other than the three listed, such as Custom, change only the mode and leave the
        /// intervals as they were.
        /// </summary>
        public static ReorderBufferMode BufferMode
        {
            get
            {
                return _bufferMode;
            }
            set
            {
                string message = string.Empty;
                _bufferMode = value;
                switch (_bufferMode)
                {
                    case ReorderBufferMode.Passthrough:
                        releaseIntervalInSeconds = 0;
                        releaseFrequencyInSeconds = 0;
                        message = string.Format("SMDR Reorder Buffer Init in Passthrough mode {3}: Release Interval {0}(sec) Release Frequency {1}(sec) Call Archival Interval {2}(min)", SMDRReorderBuffer.ReleaseIntervalInSeconds, SMDRReorderBuffer.ReleaseFrequencyInSeconds, SMDRReorderBuffer.CallArchivalIntervalInMinutes, DateTime.Now);
                        Logger.Log(Level.Info, message);
                        break;

                    case ReorderBufferMode.Prelink:
                        PreLikingLoggerData.Reset();
                        // With 14400 seconds, records are held for four hours of record time
                        // before release, and release is checked at most every 5 seconds of record
                        // time.
                        releaseIntervalInSeconds = 14400;
                        releaseFrequencyInSeconds = 5;
                        message = string.Format("SMDR Reorder Buffer Init in Prelink mode {3}: Release Interval {0}(sec) Release Frequency {1}(sec) Call Archival Interval {2}(min)", SMDRReorderBuffer.ReleaseIntervalInSeconds, SMDRReorderBuffer.ReleaseFrequencyInSeconds, SMDRReorderBuffer.CallArchivalIntervalInMinutes, DateTime.Now);
                        Logger.Log(Level.Info, message);
                        break;

                    case ReorderBufferMode.UseMap:
                        releaseIntervalInSeconds = 0;
                        releaseFrequencyInSeconds = 0;
                        message = string.Format("SMDR Reorder Buffer Init in UseMap mode {3}: Release Interval {0}(sec) Release Frequency {1}(sec) Call Archival Interval {2}(min)", SMDRReorderBuffer.ReleaseIntervalInSeconds, SMDRReorderBuffer.ReleaseFrequencyInSeconds, SMDRReorderBuffer.CallArchivalIntervalInMinutes, DateTime.Now);
                        Logger.Log(Level.Info, message);
                        break;

                    default:
                        break;
                }
            }
        }


        private static ReorderBufferMode _bufferMode;
        /// <summary>
        /// Static, so the list updates in AddRecord and the whole release pass are serialized
        /// across all instances, not just this one.
        /// </summary>
        private static Object _pokeLock = new object();
        private static uint releaseIntervalInSeconds;
        public static uint ReleaseIntervalInSeconds
        {
            get { return releaseIntervalInSeconds; }
        }

        private static uint releaseFrequencyInSeconds;
        public static uint ReleaseFrequencyInSeconds
        {
            get { return releaseFrequencyInSeconds; }
        }

        /// <summary>
        /// Here it is only reported in the init log messages.
        /// </summary>
        private static uint callArchivalIntervalInMinutes = 60;
        public static uint CallArchivalIntervalInMinutes
        {
            get { return callArchivalIntervalInMinutes; }
        }

        private void UpdateLastStateChangeTime()
        {
            lastStateChange = GetCurrentTime();
        }

        /// <summary>
        /// Derived classes can override this to supply the clock used by Poke and the state-change
        /// time. Record times themselves come from RecordGenerated.
        /// </summary>
        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.UtcNow;
        }


        public void AddRecord(SMDRRecord smdr)
        {
            // Check for empty record
            if (smdr == null)
            {
                return;
            }
            // Stamped before the modes split, so every non-null record gets a number. The comparer
            // uses it to order records that have equal generation times.
            smdr.ReplaySequenceNumber = ++replaySeqNumberSeed;

            // UseMap mode does no buffering. It releases at once, using links stored in
            // PreLikingLoggerData.
            if (BufferMode == ReorderBufferMode.UseMap)
            {
                // START PRELOAD MODE
                ISMDRRecord rec = smdr;
                // Walks backward, setting each PreviousRecord from the map and its NextRecord
                // back-link. endLoopList stops the walk if the chain loops onto a visited record,
                // and rec ends at the earliest reachable record.
                rec.PreviousRecord = PreLikingLoggerData.PreviousRecord(rec);
                if (rec.PreviousRecord != null)
                    rec.PreviousRecord.NextRecord = rec;

                var endLoopList = new List<ISMDRRecord>();
                endLoopList.Add(rec);
                while (rec.PreviousRecord != null)
                {
                    if (endLoopList.Contains(rec.PreviousRecord))
                        break;
                    rec = rec.PreviousRecord;
                    rec.PreviousRecord = PreLikingLoggerData.PreviousRecord(rec);
                    if (rec.PreviousRecord != null)
                        rec.PreviousRecord.NextRecord = rec;
                    endLoopList.Add(rec);
                }

                // A fresh visited list is used for the forward walk, which releases the chain in
                // order from its earliest record. OnRecordReleased skips records the map already
                // marks released, so re-walking an old chain emits only new ones.
                endLoopList = new List<ISMDRRecord>();
                endLoopList.Add(rec);

                OnRecordReleased(rec);
                while (rec.NextRecord != null)
                {
                    if (endLoopList.Contains(rec.NextRecord))
                        break;
                    rec = rec.NextRecord;
                    OnRecordReleased(rec);
                    endLoopList.Add(rec);
                }
                // END PRELOAD MODE
            }
            else
            {
                // START PASSTHROUGH
                if (ReleaseIntervalInSeconds == 0)
                {
                    // With a zero interval the record is neither linked nor buffered; it goes
                    // straight to OnRecordReleased.
                    OnRecordReleased(smdr);
                    return;
                }
                // END PASSTHROUGH

                // Update Stats
                RecordsAdded++;

                // START LINKING

                // Find the PreviousRecord
                ISMDRRecord prev = smdr.GetLastRecord(smdr.Media.ID, smdr.Parser.CallingParty, bufferedRecordMatcher)
                                   ?? smdr.GetLastRecord(smdr.Media.ID, smdr.Parser.CalledParty, bufferedRecordMatcher)
                                   ?? smdr.GetLastRecord(smdr.Media.ID, smdr.Parser.ThirdParty, bufferedRecordMatcher);
                // For this record type, a CallID lookup with an empty media ID is tried only when
                // all three party lookups found nothing.
                if (smdr.IsCallator5000)
                {
                    prev = prev ?? smdr.GetLastRecord("", smdr.Parser.CallID, bufferedRecordMatcher);
                }

                // A candidate rejected by the start-time check is dropped, leaving the record
                // unlinked. The record is added to the matcher only after this lookup, so it
                // cannot match itself.
                if (RecordHelper.IsInvalidSMDRLinkingByRecordStartTime(prev, smdr))
                {
                    prev = null;
                }

                // Add the currently new Record to the list of buffered records
                bufferedRecordMatcher.AddRecord(smdr);

                if (prev != null)
                {
                    // Logging for QA Only
                    LinkingLogger.LogLinking("SMDRReorderBuffer.AddRecord", smdr, prev);

                    // Links the two records both ways. AddInternalRecord later walks
                    // PreviousRecord to find a buffered call.
                    smdr.PreviousRecord = prev;
                    prev.NextRecord = smdr;
                }
                // END LINKING

                // Lock addition to internalRecords and externalRecords & setup association for correct sorting
                lock (_pokeLock)
                {
                    // Records without a valid CallID go through AddInternalRecord, which may still
                    // file them under a call found through their previous records.
                    if (smdr.IsCallIDValid == false)
                    {
                        AddInternalRecord(smdr);
                    }
                    else
                    {
                        AddExternalRecord(smdr);
                    }
                }


                // Use the record time for release criteria
                bool fResetStateChangeTimer = false;
                // Only a record that widens the span of buffered times, by being older than the
                // oldest or newer than the newest, triggers a release check. Example with an
                // interval of 60 s and a frequency of 5 s: a first record at 10:00:00 sets both
                // ends, and the 0 s span keeps it held. A record at 10:01:05 makes the span 65 s.
                // With lastReleaseRecordTime still MinValue, everything generated at or before
                // 10:00:05 is released.
                if (oldestTimeSinceLastRelease > smdr.RecordGenerated)
                {
                    // If the new record is older, update oldestTimeSinceLastRelease
                    oldestTimeSinceLastRelease = smdr.RecordGenerated;
                    fResetStateChangeTimer = true;
                }

                if (newestRecordTime < smdr.RecordGenerated)
                {
                    // If the new record is younger, update newestRecordTime
                    newestRecordTime = smdr.RecordGenerated;
                    fResetStateChangeTimer = true;
                }

                if (fResetStateChangeTimer && MeetsReleaseCriteria(newestRecordTime))
                {
                    // Release any records that are older than the releaseInterval
                    ReleaseUpToCutoffTime(newestRecordTime.AddSeconds(-ReleaseIntervalInSeconds));
                }

                // Records have been added, and release criteria checked, update the stateChange time
                UpdateLastStateChangeTime();
            }
        }

        private void AddInternalRecord(SMDRRecord smdr)
        {
            // Conferenced internal records are parked. The first buffered conferenced external
            // record that matches becomes their PreviousRecord, which keeps them held during
            // release while that record is still in ExternalRecords.
            if (smdr.IsConferencedInternal)
            {
                // Find Appropriate Reorder Buffer via external record
                foreach (SMDRRecord extR in ExternalRecords)
                {
                    if (extR.IsConferencedCall && RecordsShouldBeLinked(extR, smdr))
                    {
                        LinkingLogger.LogLinking("SMDRReorderBuffer.AddInternalRecord", smdr, extR);
                        // Points this internal record back at the external one, so the release
                        // loop can tell the internal record is still tied to a buffered external
                        // record.
                        smdr.PreviousRecord = extR;

                        break;
                    }
                }
                InternalConferenceRecords.Add(smdr);
                return;
            }

            // Search backwards for a known CallID
            ISMDRRecord prev = smdr.PreviousRecord;
            RBCall call = null;
            List<ISMDRRecord> endLoopList = new List<ISMDRRecord>();
            endLoopList.Add(smdr);

            while (prev != null && call == null)
            {
                if (endLoopList.Contains(prev))
                    break;

                if (prev.CallID != String.Empty)
                {
                    Calls.TryGetValue(prev.CallID, out call);
                }

                endLoopList.Add(prev);
                prev = prev.PreviousRecord;
            }

            // When a call is found, the internal record joins it and is released in that call's
            // sequence.
            if (call != null)
            {
                AddExternalRecord(smdr, call);
                return;
            }

            InternalRecords.Add(smdr);
        }

        private void AddExternalRecord(SMDRRecord smdr)
        {
            AddExternalRecord(smdr, null);
        }

        /// <summary>
        /// Picks the RBCall for the record in this order: the call passed in; else the call under
        /// its CallID, if related to the record; else the call under its AssocCallID, if related;
        /// else a new call. When the two IDs map to different calls, those calls are merged.
        /// </summary>
        private void AddExternalRecord(SMDRRecord smdr, RBCall associatedCall)
        {
            RBCall call = associatedCall;

            // Determine if an existing RBCall is already available.
            if ((call == null) && (Calls.TryGetValue(smdr.CallID, out call)) && (call.IsRelatedTo(smdr) == false))
            {
                call = new RBCall();
            }

            if (smdr.IsAssocCallIDValid)
            {
                if (call == null)
                {
                    RBCall otherCall;
                    if (Calls.TryGetValue(smdr.AssocCallID, out otherCall))
                    {
                        if (otherCall.IsRelatedTo(smdr) == false)
                        {
                            call = new RBCall();
                        }
                        else
                        {
                            call = otherCall;
                        }
                    }
                    else
                    {
                        call = new RBCall();
                    }
                }
                else
                {
                    // Do we need to merge two separately existing calls?
                    RBCall otherCall;
                    // Here call is already set and AssocCallID maps to another call, so all of
                    // that call's IDs are repointed before this record's IDs are added.
                    if (Calls.TryGetValue(smdr.AssocCallID, out otherCall) && (call != otherCall))
                    {
                        MergeCalls(call, otherCall);
                    }
                }

                // Adds a reference to the AssocCallID key. If the key exists, its value is
                // replaced and its count raised.
                Calls.Add(smdr.AssocCallID, call);
            }
            else if (call == null)
            {
                call = new RBCall();
            }

            // Internal records moved here from AddInternalRecord join the call but add no CallID
            // key.
            if ((smdr.IsInternalCall == false) && (smdr.CallID != String.Empty))
            {
                Calls.Add(smdr.CallID, call);
            }

            // Associate the call with the SMDR record.
            call.Add(smdr);

            ExternalRecords.Add(smdr);

            // If this is a conferenced call, we need to find the orginating internal call (which could have happened long before this conference) and move it to our external record buffer
            if (smdr.IsConferencedCall && !smdr.IsInternalCall && smdr.CallID != String.Empty)
            {
                // Find and link InternalConferenceRecords
                SMDRRecord linkedRecord = InternalConferenceRecords.Find(icRecord => icRecord.RecordMatcher.MatchRecords(smdr, icRecord));

                // The parked internal record joins the call held in smdr.ReorderBufferCall. The
                // guard requires that call and its first record, which the debug message uses.
                if (linkedRecord != null &&
                    smdr != null &&
                    smdr.ReorderBufferCall != null &&
                    smdr.ReorderBufferCall.Records.Count > 0 &&
                    smdr.ReorderBufferCall.Records[0] != null)
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, "Linking internal Conference record {0} to callID {1}", linkedRecord.ToString(), smdr.ReorderBufferCall.Records[0].CallID);
                    }

                    InternalConferenceRecords.Remove(linkedRecord);
                    AddExternalRecord(linkedRecord, smdr.ReorderBufferCall);
                }
            }
        }

        /// <summary>
        /// Uses the external record's own matcher, with the external record passed first.
        /// </summary>
        private static bool RecordsShouldBeLinked(SMDRRecord externalRecord, SMDRRecord smdr)
        {
            return externalRecord.RecordMatcher.MatchRecords(externalRecord, smdr);
        }


        /// <summary>
        /// Repoints the IDs through the indexer, which changes values but not the per-key reference
        /// counts. It then merges assocCall's records into call.
        /// </summary>
        private void MergeCalls(RBCall call, RBCall assocCall)
        {
            // First update the existing Calls list
            foreach (ISMDRReorderBufferRecord record in assocCall.Records)
            {
                Calls[record.CallID] = call;
                if (record.IsAssocCallIDValid == true)
                {
                    Calls[record.AssocCallID] = call;
                }
            }

            // Now merge the calls
            call.Merge(assocCall);
        }

        /// <summary>
        /// Both conditions must hold. The span from the oldest unreleased record to the newest must
        /// reach ReleaseIntervalInSeconds, and at least ReleaseFrequencyInSeconds of record time
        /// must have passed since the last release.
        /// </summary>
        private bool MeetsReleaseCriteria(DateTime newest)
        {
            bool fExceedsReleaseInterval = HasExceededReleaseInterval(newest);
            bool fHasEnoughTimePassed = HasEnoughTimeElapsedSinceLastRelease(newest);
            return fExceedsReleaseInterval && fHasEnoughTimePassed;
        }

        private bool HasExceededReleaseInterval(DateTime newest)
        {
            return (newest - oldestTimeSinceLastRelease).TotalSeconds >= ReleaseIntervalInSeconds;
        }

        private bool HasEnoughTimeElapsedSinceLastRelease(DateTime newest)
        {
            return (newest - lastReleaseRecordTime).TotalSeconds >= ReleaseFrequencyInSeconds;
        }

        /// <summary>
        /// Releases everything at or before cutoffTime in generation order, list by list: external
        /// first, then internal, then internal conference. It then recomputes the oldest remaining
        /// time.
        /// </summary>
        private void ReleaseUpToCutoffTime(DateTime cutoffTime)
        {
            lock (_pokeLock)
            {
                // Sort the lists so the oldest is on top
                ExternalRecords.Sort(rgComparer);
                InternalRecords.Sort(rgComparer);
                InternalConferenceRecords.Sort(rgComparer);

                // Find the number to release
                int numReleaseExternalRecords = 0;
                // Stops at the first record newer than the cutoff; because the list is sorted, all
                // later records are newer too.
                for (int i = 0; i < ExternalRecords.Count; ++i)
                {
                    if (ExternalRecords[i].RecordGenerated > cutoffTime)
                    {
                        break;
                    }
                    // Releases the call's next record in its own sequence rather than this list
                    // entry, so the records of one call come out in call order. One record is
                    // released for each entry that passes the cutoff.
                    ISMDRReorderBufferRecord record = ExternalRecords[i].ReorderBufferCall.RemoveNextSequencedRecord();

                    if (record != null)
                    {
                        ReleaseRecord(record);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "SMDRReorderBuffer.ReleaseUpToCutoffTime: RBCall.RemoveNextSequencedRecord doesn't contain any records. This should never happen. Record that caused it: {0} ", ExternalRecords[i]);
                        foreach (ISMDRReorderBufferRecord rec in ExternalRecords[i].ReorderBufferCall.RemovedRecords)
                        {
                            Logger.Log(Level.Warning, "SMDRReorderBuffer.ReleaseUpToCutoffTime: removed record {0}", rec);
                        }
                    }
                    // Counted even when nothing came back, so the entry is still removed from the
                    // list below.
                    ++numReleaseExternalRecords;
                }

                int iRelInternal = 0;
                for (int i = 0; i < InternalRecords.Count; ++i)
                {
                    if (InternalRecords[i].RecordGenerated > cutoffTime)
                    {
                        break;
                    }
                    ReleaseRecord(InternalRecords[i]);
                    ++iRelInternal;
                }

                List<SMDRRecord> relateICR = new List<SMDRRecord>();
                for (int i = 0; i < InternalConferenceRecords.Count; ++i)
                {
                    if (InternalConferenceRecords[i].RecordGenerated > cutoffTime)
                    {
                        break;
                    }
                    // A record is held back while its external partner is still in
                    // ExternalRecords. That list is trimmed only after this loop, so a partner
                    // released in this same pass still holds the record until the next pass.
                    SMDRRecord previousRecord = InternalConferenceRecords[i].PreviousRecord as SMDRRecord;
                    if ((previousRecord == null) || (ExternalRecords.Contains(previousRecord) == false))
                    {
                        // if it is connected to another record don't release it.
                        relateICR.Add(InternalConferenceRecords[i]);
                        ReleaseRecord(InternalConferenceRecords[i]);
                    }
                }
                // Each of the three minimums stays MaxValue unless its list still has records
                // after this pass. For the external and internal lists, this also requires that
                // the list released something in this pass.
                DateTime oldestToRemain = DateTime.MaxValue;
                if (numReleaseExternalRecords > 0)
                {
                    ExternalRecords.RemoveRange(0, numReleaseExternalRecords);
                    // Find the oldest still remaining
                    if (ExternalRecords.Count > 0)
                    {
                        oldestToRemain = ExternalRecords[0].RecordGenerated;
                    }
                }

                DateTime oldestToRemainIn = DateTime.MaxValue;
                if (iRelInternal > 0)
                {
                    InternalRecords.RemoveRange(0, iRelInternal);
                    if (InternalRecords.Count > 0)
                    {
                        oldestToRemainIn = InternalRecords[0].RecordGenerated;
                    }
                }

                DateTime oldestToRemainInC = DateTime.MaxValue;

                foreach (SMDRRecord record in relateICR)
                {
                    InternalConferenceRecords.Remove(record);
                }

                if (InternalConferenceRecords.Count > 0)
                {
                    oldestToRemainInC = InternalConferenceRecords[0].RecordGenerated;
                }
                // Only ReleaseAll passes MaxValue. In that case, conference records still held for
                // an external partner are released as well.
                if (cutoffTime == DateTime.MaxValue && InternalConferenceRecords.Count > 0)
                {
                    // Release All
                    while (InternalConferenceRecords.Count > 0)
                    {
                        SMDRRecord record = InternalConferenceRecords[0];
                        ReleaseRecord(record);
                        InternalConferenceRecords.RemoveAt(0);
                    }
                }

                DateTime temp = oldestToRemain < oldestToRemainIn ? oldestToRemain : oldestToRemainIn;
                // If all lists are empty this is MaxValue, so the next added record sets the
                // oldest time afresh.
                oldestTimeSinceLastRelease = oldestToRemainInC < temp ? oldestToRemainInC : temp;
                // Release frequency is measured in record time, from the newest record seen, not
                // in clock time.
                lastReleaseRecordTime = newestRecordTime;


            }

        }

        /// <summary>
        /// Drops one reference for each valid ID before raising the event. A shared ID stays mapped
        /// while other records still hold references to it.
        /// </summary>
        private void ReleaseRecord(ISMDRReorderBufferRecord record)
        {
            ++RecordsReleased;
            // Removes from the Calls dictionary
            if (record.IsCallIDValid)
            {
                Calls.Remove(record.CallID);
            }

            if (record.IsAssocCallIDValid)
            {
                Calls.Remove(record.AssocCallID);
            }

            OnRecordReleased(record);
        }

        /// <summary>
        /// Sets lastStateChange, so Poke works afterwards even if no record was ever buffered.
        /// </summary>
        public void ReleaseAll()
        {
            // Release all the remaining records
            ReleaseUpToCutoffTime(DateTime.MaxValue);

            // Records have been released, update the stateChange time
            UpdateLastStateChangeTime();
        }

        /// <summary>
        /// Extrapolates record time by the clock time elapsed since the last change. Example:
        /// newest record 10:01:00, 30 s since the last add, interval 60 s. The criteria are checked
        /// as if the newest record were 10:01:30, and if they are met, records up to 10:00:30 are
        /// released.
        /// </summary>
        public void Poke()
        {
            if (lastStateChange == DateTime.MaxValue)
            {
                return;
            }

            double addSecondsToPoke = (GetCurrentTime() - lastStateChange).TotalSeconds;
            DateTime futureTimeToChkIfReleaseCriteriaAreMet = newestRecordTime.AddSeconds(addSecondsToPoke);
            if (MeetsReleaseCriteria(futureTimeToChkIfReleaseCriteriaAreMet))
            {
                ReleaseUpToCutoffTime(futureTimeToChkIfReleaseCriteriaAreMet.AddSeconds(-ReleaseIntervalInSeconds));
            }
        }
        /// <summary>
        /// Treats the external time as the newest record time for both the criteria check and the
        /// cutoff.
        /// </summary>
        public void UpdateCutOffTimeWithACD(DateTime acdTime)
        {
            if (MeetsReleaseCriteria(acdTime))
            {
                ReleaseUpToCutoffTime(acdTime.Subtract(new TimeSpan(0, 0, (int)ReleaseIntervalInSeconds)));
            }
        }

        /// <summary>
        /// In Passthrough mode this returns before raising anything. Records the map already marks
        /// released are skipped. In UseMap mode the record is marked released before the event, so
        /// a later walk over the same chain does not emit it again.
        /// </summary>
        private void OnRecordReleased(ISMDRReorderBufferRecord record)
        {

            if (BufferMode == ReorderBufferMode.Passthrough)
            {

                return;
            }

            if (PreLikingLoggerData.IsAlreadyReleased(record as ISMDRRecord))
            {
                return;
            }

            if (BufferMode == ReorderBufferMode.UseMap)
            {
                PreLikingLoggerData.Release(record as ISMDRRecord);
            }

            if (RecordReleased != null)
            {
                RecordReleased(record);
            }
        }
    }
}
