/*
 * Detects timestamps that run backwards in the ACD and SMDR streams of selected nodes. Start
 * creates one MediaServer for each node whose type key equals 16, and the two handlers route each
 * record to its node's MediaServer. That object compares the record against the last one kept for
 * the same stream and stores a fault when the new time is more than one second earlier. Finish
 * reports one error per node and stream with the fault count, each carrying a detail and record
 * links for a single fault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    public class ClockValidator : Validator
    {
        /// <summary>
        /// Pairs the record whose time went backwards with the preceding record it was compared
        /// against, so both can be linked in the report.
        /// </summary>
        class FaultyRecord<RecordType>
        {
            public readonly RecordType CurrentFaultyRecord;
            public readonly RecordType PreviousRecord;

            public FaultyRecord( RecordType currentyFaultyRecord, RecordType previousRecord )
            {
                CurrentFaultyRecord = currentyFaultyRecord;
                PreviousRecord = previousRecord;
            }
        }

        /// <summary>
        /// Holds per-node state for both streams. The ACD and SMDR checks keep separate last
        /// records and fault maps, so neither stream affects the other.
        /// </summary>
        class MediaServer
        {
            /// <summary>
            /// Date that marks the current SMDR comparison run. It starts at the default DateTime,
            /// whose Day is 1.
            /// </summary>
            private DateTime currentSmdrDate;

            public int TotalAcdFaults
            {
                get { return FaultyAcdRecords.Count; }
            }

            public int TotalSmdrFaults
            {
                get { return FaultySmdrRecords.Count; }
            }

            /// <summary>
            /// Keyed by the faulty record's time, so two faults with the same timestamp count once,
            /// and the later one replaces the earlier.
            /// </summary>
            public readonly Dictionary<DateTime, FaultyRecord<AcdRecord>> FaultyAcdRecords;
            public readonly Dictionary<DateTime, FaultyRecord<SmdrRecord>> FaultySmdrRecords;

            private AcdRecord lastAcdRecord;
            private SmdrRecord lastSmdrRecord;
            public int NodeId { get; private set; }

            public MediaServer( int nodeId )
            {
                NodeId = nodeId;
                FaultyAcdRecords = new Dictionary<DateTime, FaultyRecord<AcdRecord>>();
                FaultySmdrRecords = new Dictionary<DateTime, FaultyRecord<SmdrRecord>>();
            }

            public void CheckAcdRecord(AcdRecord record)
            {
                if (!record.IsPBXEvent)
                    return;

                // Until a dated record has been seen, records whose date is the MinValue date are
                // dropped, since there is no date yet to borrow.
                if (lastAcdRecord == null)
                {
                    if (record.RecordTime.Date == DateTime.MinValue.Date)
                        return;
                }

                // A record without a date takes the last kept record's date at midnight,
                // overwriting its own RecordTime. lastAcdRecord cannot be null here, because the
                // guard above has already returned in that case.
                if (record.RecordTime.Date == DateTime.MinValue.Date)
                    record.RecordTime = lastAcdRecord.RecordTime.Date;

                // Agent group, queue stats and refresh records are never checked for rollback. A
                // refresh still becomes the new comparison baseline, while the two stats types
                // leave the baseline unchanged.
                if (RecordIsK_RorQ(record))
                {
                    if (record.Type == AcdRecord.RecordType.Refresh)
                        lastAcdRecord = record;
                    return;
                }

                if (lastAcdRecord != null)
                {
                    
                    // One second of slack is allowed. With the previous record at 10:00:05, a
                    // record at 10:00:04 passes, because 10:00:05 is not later than 10:00:05, but
                    // a record at 10:00:03 is stored as a fault.
                    if (lastAcdRecord.RecordTime > record.RecordTime.AddSeconds(1))
                        FaultyAcdRecords[record.RecordTime] = new FaultyRecord<AcdRecord>(record, lastAcdRecord);
                }

                lastAcdRecord = record;
                
            }

            private static bool RecordIsK_RorQ( AcdRecord record )
            {
                return record.Type == AcdRecord.RecordType.AgentGroupStats
                       || record.Type == AcdRecord.RecordType.Refresh
                       || record.Type == AcdRecord.RecordType.QueueStats;
            }

            public void CheckSmdrRecord(SmdrRecord record)
            {
                if ( !record.IsParsedSuccessfully )
                   return;
                
                if ( record.IsInformationalRecord )
                   return;

                // A change in day of month resets the baseline to this record without any
                // comparison, so a rollback across midnight goes unreported. Only the day number
                // is compared, not the month or year.
                if ( record.Day != currentSmdrDate.Day )
                {
                   currentSmdrDate = record.RecordGeneratedTime.Date;
                   lastSmdrRecord = record;
                   return;
                }
                
                // This is null only before the first kept record. If that first record has Day 1,
                // the day test above does not reset, and this guard skips the comparison instead.
                if ( lastSmdrRecord != null )
                {
                   // Applies the same one-second tolerance as the ACD check, using
                   // RecordGeneratedTime.
                   if ( lastSmdrRecord.RecordGeneratedTime > record.RecordGeneratedTime.AddSeconds(1) )
                      FaultySmdrRecords[record.RecordGeneratedTime] = new FaultyRecord<SmdrRecord>(record, lastSmdrRecord);
                }

                lastSmdrRecord = record;
                
            }
        }

        /// <summary>
        /// Keyed by node id; only nodes added in Start are ever checked.
        /// </summary>
        private readonly Dictionary<int, MediaServer> mediaServers = new Dictionary<int, MediaServer>();

        public override string Name
        {
            get { return @"System Clock Validator"; }
        }

        public override string Description
        {
            get { return @"Ensures thare there are no clock errors or record time rollbacks on the system."; }
        }

        public override void Start()
        {
            // add media servers to the list
            foreach ( var row in
               Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>()
                  .Where(row => row.FKNodeType == 16) )
               mediaServers.Add(row.NodeID, new MediaServer(row.NodeID));
        }

        public override void HandleAcdRecord( int mediaId, AcdRecord record )
        {
            if ( !mediaServers.ContainsKey(mediaId) )
                return;

            mediaServers[mediaId].CheckAcdRecord(record);
        }

        public override void HandleSmdrRecord( int mediaId, SmdrRecord record )
        {
            if ( !mediaServers.ContainsKey(mediaId) )
                return;

            mediaServers[mediaId].CheckSmdrRecord(record);
        }

        public override void Finish()
        {
            // SMDR results are reported before ACD results, across all nodes.
            ReportSmdrRecordClockErrors();
            ReportAcdRecordClockErrors();
            base.Finish();
        }

        private void ReportAcdRecordClockErrors()
        {
            foreach (var state in mediaServers.Values)
            {
                //Validate Errors
                if (state.TotalAcdFaults <= 0)
                    continue;

                var acdFault = GenerateAcdValidationResult(state);

                // The loop exits after its first key, so the result carries one detail for a
                // single fault while its summary still counts every fault.
                foreach (var faultKey in state.FaultyAcdRecords.Keys)
                {
                    //Add records/add details to interface
                    AddInvolvedAcdRecordsAndAdditionalDetails(state, acdFault, faultKey);

                    //We got what we came for
                    break;
                }

                Report(acdFault);
            }
        }

        private static void AddInvolvedAcdRecordsAndAdditionalDetails(MediaServer state, ValidationResult acdFault, DateTime previousRecordTime)
        {
            // The message gives the faulty record's time first, then the later time of the record
            // that preceded it.
            var acdError = new ValidationResult.AdditionalDetail(string.Format("Rollback error reported on a record with a timestamp of {0} because a previous record had a later timestamp of {1}.", state.FaultyAcdRecords[previousRecordTime].CurrentFaultyRecord.RecordTime, state.FaultyAcdRecords[previousRecordTime].PreviousRecord.RecordTime));

            //Create 'hot link' to related record(s)
            acdError.AssociatedRecords.Add(state.FaultyAcdRecords[previousRecordTime].PreviousRecord);
            acdError.AssociatedRecords.Add(state.FaultyAcdRecords[previousRecordTime].CurrentFaultyRecord);

            //Add detail to validation results
            acdFault.AdditionalDetails.Add(acdError);
        }

        private ValidationResult GenerateAcdValidationResult(MediaServer state)
        {
            // The two branches differ only in singular or plural wording.
            return state.TotalAcdFaults == 1
                ? new ValidationResult(ValidationResultType.Error, "ClockError",
                   string.Format("{0} ACD record time rollback error found on node {1}",
                      state.TotalAcdFaults, state.NodeId),
                   Name)
                : new ValidationResult(ValidationResultType.Error, "ClockError",
                   string.Format("{0} ACD record time rollback errors found on node {1}",
                      state.TotalAcdFaults, state.NodeId),
                   Name);
        }

        private void ReportSmdrRecordClockErrors()
        {
            foreach (var state in mediaServers.Values)
            {
                //Validate Errors
                if (state.TotalSmdrFaults <= 0)
                    continue;

                var smdrFault = GenerateSmdrValidationResult(state);

                // As with ACD, only the first key enumerated gets a detail and record links.
                foreach (var faultKey in state.FaultySmdrRecords.Keys)
                {
                    //Add records/add details to interface
                    SmdrAddInvolvedRecordsAndAdditionalDetails(state, smdrFault, faultKey);

                    //We got what we came for
                    break;
                }

                Report(smdrFault);
            }
        }

        private static void SmdrAddInvolvedRecordsAndAdditionalDetails(MediaServer state, ValidationResult smdrFault, DateTime recordTime)
        {
            var smdrError = new ValidationResult.AdditionalDetail(string.Format("Rollback error reported on a record with a timestamp of {0} because a previous record had a later timestamp of {1}.  The records associated with first rollback are reported below.", state.FaultySmdrRecords[recordTime].CurrentFaultyRecord.RecordTime, state.FaultySmdrRecords[recordTime].PreviousRecord.RecordTime));

            //Create 'hot link' to related record(s)
            smdrError.AssociatedRecords.Add(state.FaultySmdrRecords[recordTime].PreviousRecord);
            smdrError.AssociatedRecords.Add(state.FaultySmdrRecords[recordTime].CurrentFaultyRecord);

            //Add detail to validation results
            smdrFault.AdditionalDetails.Add(smdrError);
        }

        private ValidationResult GenerateSmdrValidationResult(MediaServer state)
        {
            return state.TotalSmdrFaults == 1
                ? new ValidationResult(ValidationResultType.Error, "ClockError",
                   string.Format("{0} SMDR record time rollback error found on media {1}",
                      state.TotalSmdrFaults, state.NodeId),
                   Name)
                : new ValidationResult(ValidationResultType.Error, "ClockError",
                   string.Format("{0} SMDR record time rollback errors found on media {1}",
                      state.TotalSmdrFaults, state.NodeId),
                   Name);
        }
    }
}
