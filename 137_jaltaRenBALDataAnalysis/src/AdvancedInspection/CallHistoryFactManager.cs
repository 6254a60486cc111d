/*
 * Turns a stream of SMDR records, MCC records (ALVOTORecord) and costed records into four CSV
 * tables. Call-record, MCC-record and summary dimension rows are written as soon as each record
 * arrives, while performance-crediting fact rows are buffered. Each SMDR or MCC record first
 * flushes the rows buffered for the record before it, then writes its dimension rows and buffers
 * one crediting row per party device. Callers wrap each statistics update in a
 * CreditStarting/CreditFinished pair for an agent, extension, queue, account code or DNIS; the
 * manager snapshots the interval data at the start, compares it at the finish, and stores the
 * change on the buffered row for that device. OnCallAnalyzed fills a map of linked call IDs that
 * later call-record rows read, and Close flushes what is left and disposes the tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    /// <summary>
    /// The fields below carry state from one call to the next, so call order matters: process a
    /// record, then run any crediting pairs for that record, then process the next record.
    /// </summary>
    public class CallHistoryFactManager
    {
        /// <summary>
        /// Crediting rows for the most recent SMDR or MCC record, plus the empty rows from costed
        /// records. The crediting callbacks search this list by device. It is cleared at each
        /// flush, so a credit can only reach rows of the record currently buffered.
        /// </summary>
        private readonly List<FactCallHistoryCreditingRow> bufferedFactRows = new List<FactCallHistoryCreditingRow>();

        /// <summary>
        /// Gets rows only from FlushBufferedFactRows, by which time any crediting for those rows
        /// has been applied.
        /// </summary>
        private readonly  CSVTableGenerator factPerformanceCreditingTable;
        /// <summary>
        /// The dimension tables below are written directly by the WriteRecordRow overloads, without
        /// buffering.
        /// </summary>
        private readonly CSVTableGenerator dimCallRecordTable;
        private readonly CSVTableGenerator dimMccRecordTable;
        private readonly CSVTableGenerator dimSummaryRecordTable;
        
        /// <summary>
        /// Maps each record's Normal key to the key of the first record of the analyzed call it
        /// belongs to. OnCallAnalyzed fills it and the SMDR WriteRecordRow reads it. Entries are
        /// never removed, and a record seen in a later call is overwritten with that call's master
        /// key.
        /// </summary>
        private readonly Dictionary<ulong, ulong> linkedCallIdMap = new Dictionary<ulong, ulong>();
        
        // Date tracking for date change events
        private DateTime smdrDate = DateTime.MinValue;
        /// <summary>
        /// Kept separate from smdrDate so that each record stream detects its own day change.
        /// DateTime.MinValue means no record of that kind has been seen yet.
        /// </summary>
        private DateTime mccDate = DateTime.MinValue;
        
        /// <summary>
        /// Set by ProcessSmdrRecord and cleared by ProcessMccRecord. Only the uncredited-change
        /// summaries read it, to attach the raw record text.
        /// </summary>
        private ISMDRRecord currentSmdrRecord;
        
        /// <summary>
        /// True right after ProcessSmdrRecord has written the dimension rows. ProcessCostedRecord
        /// and ProcessMccRecord reset it.
        /// </summary>
        private bool recordRowCredited;

        // Current processing state for crediting
        private VoiceAgentInterval activeAgentInterval;
        /// <summary>
        /// Each active device and baseline pair is set by CreditStarting and read by the matching
        /// CreditFinished, which credits only when the finishing device is compared equal to the
        /// started one.
        /// </summary>
        private Agent activeAgent;
        /// <summary>
        /// The crediting row being built for the current party. AddAssociatedExtensionToCrediting
        /// adds keys to this field, so it has to be assigned before that helper is called.
        /// </summary>
        private FactCallHistoryCreditingRow deviceCreditingRow;
        private Queue activeQueue;
        private QueueByPeriodData activeQueueInterval;
        private Extn activeExtension;
        private ExtnInterval activeExtensionInterval;
        private AccCode activeAccountCode;
        private VoiceAccCodeInterval activeAccountCodeInterval;
        private DNISDigits activeDnis;
        private DNISIntervalData activeDnisInterval;

        /// <summary>
        /// Raised when the current date changes.
        /// Provides the new date value to subscribers.
        /// </summary>
        public event DateChangedEvent OnDateChanged;

        /// <summary>
        /// Copies the delegate to a local first, so the null check and the call use the same value
        /// even if subscribers change in between.
        /// </summary>
        public void InvokeOnDateChanged(DateChangedEventArgs args)
        {
            DateChangedEvent handler = OnDateChanged;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// outputFilePath is used as a directory: each table gets a fixed file name combined with
        /// it. All four generators are created here and disposed only in Close.
        /// </summary>
        public CallHistoryFactManager(string outputFilePath)
        {
            this.factPerformanceCreditingTable = new CSVTableGenerator("FactPerformanceCrediting", Path.Combine(outputFilePath, "factPerformanceCrediting.csv"));
            this.dimCallRecordTable = new CSVTableGenerator("DimCallRecord", Path.Combine(outputFilePath, "dimCallRecord.csv"));
            this.dimMccRecordTable = new CSVTableGenerator("DimMCCRecord", Path.Combine(outputFilePath, "dimMCCRecord.csv"));
            this.dimSummaryRecordTable = new CSVTableGenerator("DimSummaryRecord", Path.Combine(outputFilePath, "dimSummaryRecord.csv"));
        }

        public void ProcessCostedRecord(CostedRecord costRecord, string determineLocation, CostingTraceData costingTraceData)
        {
            // A costed record writes its call and summary rows only when the preceding record has
            // not already written them. Every call buffers an empty crediting row, which
            // is written at the next flush.
            if (!recordRowCredited)
            {
                WriteRecordRow(costRecord.Record, determineLocation);
            }
            // Resetting the flag means only the first costed record after an SMDR record skips the
            // dimension rows. For example, with SMDR, costed, costed, the first costed record
            // skips them and the second writes its own.
            recordRowCredited = false;

            // The row is created with no keys or credits set and is written as is at the next
            // flush.
            var cdrRow = new FactCallHistoryCreditingRow();
            bufferedFactRows.Add(cdrRow);
        }

        /// <summary>
        /// Builds up to three crediting rows for one SMDR record, all sharing its summary key: one
        /// for the called side, one for the calling side and one for the third party. The last two
        /// are skipped when that party is a Trunk.
        /// </summary>
        public void ProcessSmdrRecord(ISMDRRecord record, string location)
        {
            // Flushing before the buffer is reused makes sure credits from callbacks that ran
            // after the previous record have already been stored on its rows.
            FlushBufferedFactRows();

            currentSmdrRecord = record;

            var dnDialed = record.DigitsDialedQueue;

            // Writes the call and summary rows and may raise OnDateChanged, both before any
            // crediting row for this record exists.
            var summaryRecordKey = this.WriteRecordRow(record, location);

            // The called-party row takes its fact key from the summary key and its date and time
            // from RecordTime, while the calling and third-party rows below use RecordStarted.
            deviceCreditingRow = new FactCallHistoryCreditingRow
                                     {
                                         FactCallHistoryKey = summaryRecordKey,
                                         MediaServerKey = record.Media.PKey,
                                         
                                         SummaryRecordKey = summaryRecordKey,

                                         DateKey = record.Parser.RecordTime.GetDateKey(),
                                         TimeKey = record.Parser.RecordTime.GetTimeKey()
            };
            
            deviceCreditingRow.AddDeviceKey(record.CalledParty);
            deviceCreditingRow.AddDeviceKey(record.DNISDigits);
            AddAssociatedExtensionToCrediting(record.CalledAgent);
            // The account code goes on the called-party row only when the called side is not a
            // trunk. When CalledTrunk is set, it is added to the calling-party row instead, and
            // that row is built only when the calling party is not a Trunk.
            if (record.CalledTrunk == null)
            {
                deviceCreditingRow.AddDeviceKey(record.AccountCode);
            }
            bufferedFactRows.Add(deviceCreditingRow);

            // Marks that this record's rows exist, so the next ProcessCostedRecord does not write
            // them again.
            recordRowCredited = true;

            // The dialed-digits key is added to the called-party row after that row has been
            // placed in the buffer.
            deviceCreditingRow.AddDeviceKey(dnDialed);

            // A null calling party is not a Trunk, so this row is also built when there is no
            // calling party. Its fact key is the summary key plus one; for example, summary key
            // 500 gives called row 500 and calling row 501.
            if (!(record.CallingParty is Trunk))
            {
                deviceCreditingRow = new FactCallHistoryCreditingRow
                                         {
                                             FactCallHistoryKey = summaryRecordKey + 1,
                                             MediaServerKey = record.Media.PKey,
                                             
                                             SummaryRecordKey = summaryRecordKey,

                                             DateKey = record.Parser.RecordStarted.GetDateKey(),
                                             TimeKey = record.Parser.RecordStarted.GetTimeKey()
                                         };

                deviceCreditingRow.AddDeviceKey(record.CallingParty);
                AddAssociatedExtensionToCrediting(record.CallingAgent);                            
                bufferedFactRows.Add(deviceCreditingRow);
                if (record.CalledTrunk != null)
                {
                    deviceCreditingRow.AddDeviceKey(record.AccountCode);
                }
            }

            if (!(record.ThirdParty is Trunk))
            {
                deviceCreditingRow = new FactCallHistoryCreditingRow
                                         {
                                             FactCallHistoryKey = RecordKeyGenerator.GetRecordKey(record, RecordType.AutoGenerated),
                                             MediaServerKey = record.Media.PKey,
                                             
                                             SummaryRecordKey = summaryRecordKey,

                                             DateKey = record.Parser.RecordStarted.GetDateKey(),
                                             TimeKey = record.Parser.RecordStarted.GetTimeKey()
                                         };

                deviceCreditingRow.AddDeviceKey(record.ThirdParty);
                AddAssociatedExtensionToCrediting(record.ThirdAgent);                            
                bufferedFactRows.Add(deviceCreditingRow);
            }
        }
        
        /// <summary>
        /// Builds one crediting row for an MCC record, carrying its agent, queue, target device,
        /// the agent's extension and its account code.
        /// </summary>
        public void ProcessMccRecord(ALVOTORecord record)
        {
            FlushBufferedFactRows();

            // With no SMDR record current, uncredited-change summaries made while this record is
            // buffered carry no raw text.
            currentSmdrRecord = null;

            var summaryRecordKey = WriteRecordRow(record);

            deviceCreditingRow = new FactCallHistoryCreditingRow
                                     {
                                         FactCallHistoryKey = summaryRecordKey,
                                         MediaServerKey = record.Media.PKey,
                                         
                                         SummaryRecordKey = summaryRecordKey,

                                         DateKey = record.Parser.RecordTime.GetDateKey(),
                                         TimeKey = record.Parser.RecordTime.GetTimeKey()
        };

            deviceCreditingRow.AddDeviceKey(record.Agent);
            deviceCreditingRow.AddDeviceKey(record.Queue);
            deviceCreditingRow.AddDeviceKey(record.ToDevice);
            AddAssociatedExtensionToCrediting(record.Agent);
            deviceCreditingRow.AddDeviceKey(record.AccountCode);
            bufferedFactRows.Add(deviceCreditingRow);

            // Cleared so that a costed record arriving after an MCC record writes its own
            // dimension rows instead of treating them as already written.
            recordRowCredited = false;
        }

        /// <summary>
        /// No key is added when the agent is null, is not a VoiceAgent, or has no associated
        /// extension.
        /// </summary>
        private void AddAssociatedExtensionToCrediting(Agent agent)
        {
            var assocExtension = GetExtensionViaAgent(agent);
            if (assocExtension != null)
            {
                deviceCreditingRow.AddDeviceKey(assocExtension);
            }
        }

        /// <summary>
        /// The type pattern fails for null as well as for non-voice agents, so both return null.
        /// </summary>
        private static Extn GetExtensionViaAgent(Agent agent)
        {
            Extn assocExtension = null;
            if (agent is VoiceAgent voiceAgent)
            {
                assocExtension = voiceAgent.AssocExtn;
            }
            return assocExtension;
        }

        /// <summary>
        /// Returns the summary key that every crediting row of the record uses. For example, the
        /// first record, dated 2 Jan, only stores that date; a later record dated 3 Jan raises
        /// OnDateChanged with its own full time and then stores 3 Jan.
        /// </summary>
        private ulong WriteRecordRow(ISMDRRecord record, string location)
        {
            // Check for date change
            var recordDate = record.Parser.RecordTime;
            if (recordDate.Date != this.smdrDate.Date)
            {
                // Only notify if this isn't the first record
                if (this.smdrDate != DateTime.MinValue)
                {
                    this.InvokeOnDateChanged(new DateChangedEventArgs(recordDate));
                }
                // Only the date part is stored, so records later on the same day compare equal.
                this.smdrDate = recordDate.Date;
            }

            var callRecordRow = new DimCallRecordRow(record, location, RecordKeyGenerator.GetRecordKey(record, RecordType.Normal));
            var callRecordKey = callRecordRow.CallRecordKey;
            // LinkedCallId is filled only if OnCallAnalyzed has already mapped this record's key;
            // otherwise it stays null.
            callRecordRow.LinkedCallId = linkedCallIdMap.ContainsKey(callRecordKey) ? linkedCallIdMap[callRecordKey].ToString() : null;
            // The summary row stores the call-record key, which links the two dimension tables.
            var summaryRecordRow = new DimSummaryRecordRow(record, RecordKeyGenerator.GetRecordKey(record, RecordType.AutoGenerated), callRecordKey);
            var summaryRecordKey = summaryRecordRow.SummaryRecordKey;

            dimCallRecordTable.WriteRow(callRecordRow);
            dimSummaryRecordTable.WriteRow(summaryRecordRow);

            return summaryRecordKey;
        }

 

        /// <summary>
        /// Same as the SMDR overload, but it tracks mccDate, writes to the MCC table, links no call
        /// ID, and converts the generated keys with Convert.ToUInt64.
        /// </summary>
        private ulong WriteRecordRow(ALVOTORecord record)
        {
            // Check for date change
            var recordDate = record.Parser.RecordTime;
            // mccDate is always stored as a date only, so this matches the date-only comparison in
            // the SMDR overload.
            if (recordDate.Date != this.mccDate)
            {
                // Only notify if this isn't the first record
                if (this.mccDate != DateTime.MinValue)
                {
                    this.InvokeOnDateChanged(new DateChangedEventArgs(recordDate));
                }
                this.mccDate = recordDate.Date;
            }

            var mccRecordRow = new DimMCCRecordRow(record, Convert.ToUInt64(RecordKeyGenerator.GetRecordKey(record, RecordType.Normal)));
            var mccRecordKey = mccRecordRow.MCCRecordKey;
            var summaryRecordRow = new DimSummaryRecordRow(record, Convert.ToUInt64(RecordKeyGenerator.GetRecordKey(record, RecordType.AutoGenerated)), mccRecordKey);
            var summaryRecordKey = summaryRecordRow.SummaryRecordKey;

            dimMccRecordTable.WriteRow(mccRecordRow);
            dimSummaryRecordTable.WriteRow(summaryRecordRow);

            return summaryRecordKey;
        }        
        
        /// <summary>
        /// Writes the rows in the order they were buffered, then empties the list. An empty buffer
        /// writes nothing.
        /// </summary>
        private void FlushBufferedFactRows()
        {
            if (bufferedFactRows.Count > 0)
            {
                foreach (var row in bufferedFactRows)
                {
                    factPerformanceCreditingTable.WriteRow(row);
                }
                bufferedFactRows.Clear();
            }
        }   
        
        /// <summary>
        /// Flushes before disposing so that the rows buffered for the last record reach the
        /// crediting table.
        /// </summary>
        public void Close()
        {
            this.FlushBufferedFactRows();
            this.factPerformanceCreditingTable.Dispose();
            this.dimCallRecordTable.Dispose();
            this.dimMccRecordTable.Dispose();
            this.dimSummaryRecordTable.Dispose();
        }

        /// <summary>
        /// Used for durations so that the first non-zero change for a field is kept and later
        /// changes for the same row do not overwrite it. For example, delta 30 with current 0 gives
        /// true, delta 15 with current 30 gives false, and delta 0 gives false.
        /// </summary>
        private static bool ShouldUseDelta(int delta, int currentValue)
        {
            return delta != 0 && currentValue == 0;
        }

        /// <summary>
        /// Returns the first buffered row that matches, or null. When a device is on more than one
        /// row of the record, only the first row receives credits.
        /// </summary>
        private FactCallHistoryCreditingRow GetCreditingRowForDevice(Device device)
        {
            return bufferedFactRows.FirstOrDefault(row => row.IsCreditingRowForDevice(device));
        }

        public void CreditStarting(Agent voiceAgent, VoiceAgentInterval data)
        {
            // The ShallowCopy baseline keeps the values from before the statistics update, so
            // CreditFinished can compare against them.
            this.activeAgentInterval = data.ShallowCopy() as VoiceAgentInterval;
            this.activeAgent = voiceAgent;
        }

        /// <summary>
        /// Counts become a flag of 1 when they changed in either direction. Durations store the
        /// signed difference through ShouldUseDelta. For example, ACDDuration going from 120 to 185
        /// with the row field at 0 stores 65.
        /// </summary>
        public void CreditFinished(Agent voiceAgent, VoiceAgentInterval data)
        {
            var creditingRow = GetCreditingRowForDevice(voiceAgent);
            // Credits only when this agent is the one passed to CreditStarting and it has a
            // buffered row for the current record.
            if (voiceAgent == activeAgent && creditingRow != null)
            {
                if (data.ACDCount != activeAgentInterval.ACDCount)
                {
                    creditingRow.AgentCreditACD = 1;
                }

                var delta = data.ACDDuration - activeAgentInterval.ACDDuration;
                if (ShouldUseDelta(delta, creditingRow.AgentCreditACDDuration))
                {
                    creditingRow.AgentCreditACDDuration = delta;
                }

                delta = data.ACDTimeToAns - activeAgentInterval.ACDTimeToAns;
                if (ShouldUseDelta(delta, creditingRow.AgentCreditACDTimeToAnswer))
                {
                    creditingRow.AgentCreditACDTimeToAnswer = delta;
                }

                if (data.NonACDCount != activeAgentInterval.NonACDCount)
                {
                    creditingRow.AgentCreditNonACD = 1;
                }

                delta = data.NonACDDuration - activeAgentInterval.NonACDDuration;
                if (ShouldUseDelta(delta, creditingRow.AgentCreditNonACDDuration))
                {
                    creditingRow.AgentCreditNonACDDuration = delta;
                }

                if (data.OutCount != activeAgentInterval.OutCount)
                {
                    creditingRow.AgentCreditOut = 1;
                }

                delta = data.OutDuration - activeAgentInterval.OutDuration;
                if (ShouldUseDelta(delta, creditingRow.AgentCreditOutDuration))
                {
                    creditingRow.AgentCreditOutDuration = delta;
                }

                if (data.AbandonCount != activeAgentInterval.AbandonCount)
                {
                    creditingRow.AgentCreditLongAbandon = 1;
                }
                if (data.RequeueCount != activeAgentInterval.RequeueCount)
                {
                    creditingRow.AgentCreditRequeued = 1;
                }
                if (data.TransInCount != activeAgentInterval.TransInCount)
                {
                    creditingRow.AgentCreditTransferIn = 1;
                }
                if (data.TransOutCount != activeAgentInterval.TransOutCount)
                {
                    creditingRow.AgentCreditTransferOut = 1;
                }
                if (data.ConfCount != activeAgentInterval.ConfCount)
                {
                    creditingRow.AgentCreditConference = 1;
                }
                if (data.ACDCountWithAccountCode != activeAgentInterval.ACDCountWithAccountCode)
                {
                    creditingRow.AgentCreditACDCallWithAccountCode = 1;
                }
            }
            // Cleared on every path, credited or not, so a baseline can never be reused by a later
            // pair.
            this.activeAgentInterval = null;
            this.activeAgent = null;
        }
        
        public void CreditStarting(Extn voiceExtn, ExtnInterval data)
        {
            this.activeExtension = voiceExtn;
            this.activeExtensionInterval = data.ShallowCopy() as ExtnInterval;
        }

        /// <summary>
        /// Unlike the agent and queue methods, this overwrites the row fields with GetDiffForCube
        /// results, without ShouldUseDelta: counts as 0 or 1 and durations as signed differences.
        /// </summary>
        public void CreditFinished(Extn voiceExtn, ExtnInterval data)
        {
            var creditingRow = GetCreditingRowForDevice(voiceExtn);

            // The log is written whenever no row matches, whether or not this extension was the
            // one passed to CreditStarting.
            if (creditingRow == null)
            {
                this.LogUncreditedExtensionChanges(voiceExtn, data);
            }

            if (this.activeExtension == voiceExtn && creditingRow != null && this.activeExtensionInterval != null)
            {

                var diff = GetDiffForCube(data, this.activeExtensionInterval);
                if (diff != null)
                {
                    creditingRow.ExtensionCreditLongAbandon = diff.AbandonCount;
                    creditingRow.ExtensionCreditTimeToAbandon = diff.TotalTTAbd;

                    creditingRow.ExtensionCreditACD = diff.ACDCount;
                    creditingRow.ExtensionCreditACDDuration = diff.ACDDuration;
                    creditingRow.ExtensionCreditACDTimeToAnswer = diff.ACDTimeToAns;

                    creditingRow.ExtensionCreditConference = diff.ConfCount;

                    creditingRow.ExtensionCreditNonACD = diff.NonACDCount;
                    creditingRow.ExtensionCreditNonACDDuration = diff.NonACDDuration;
                    creditingRow.ExtensionCreditNonACDTimeToAnswer = diff.NonACDTimeToAns;

                    creditingRow.ExtensionCreditOut = diff.OutCount;
                    creditingRow.ExtensionCreditOutDuration = diff.OutDuration;

                    creditingRow.ExtensionCreditTransferIn = diff.TransInCount;
                    creditingRow.ExtensionCreditTransferOut = diff.TransOutCount;

                    // Sums three 0-or-1 values, so the result is 0 to 3. For example, a rise in
                    // internal ACD and internal out calls gives 1 + 0 + 1 = 2.
                    creditingRow.ExtensionCreditInternal = diff.InternalACDCount + diff.InternalNonACDCount + diff.InternalOutCount;

                }
            }
            this.activeExtension = null;
            this.activeExtensionInterval = null;
        }
        
        public void CreditStarting(Queue voiceQueue, QueueByPeriodData data)
        {
            this.activeQueue = voiceQueue;
            this.activeQueueInterval = data.ShallowCopy() as QueueByPeriodData;
        }

        /// <summary>
        /// Most counts become a flag of 1 only when they increased, but ACDCount is flagged on any
        /// change. Requeued and Offered store the actual difference, and durations use
        /// ShouldUseDelta.
        /// </summary>
        public void CreditFinished(Queue voiceQueue, QueueByPeriodData data)
        {
            var creditingRow = GetCreditingRowForDevice(voiceQueue);

            if (this.activeQueue == voiceQueue && creditingRow != null && activeQueueInterval != null)
            {
                if (activeQueueInterval.ACDCount != data.ACDCount)
                {
                    creditingRow.QueueCreditACD = 1;
                }

                if (data.AbandonCount > activeQueueInterval.AbandonCount)
                {
                    creditingRow.QueueCreditLongAbandon = 1;
                }

                if (data.InterflowCount > activeQueueInterval.InterflowCount)
                {
                    creditingRow.QueueCreditInterflowed = 1;
                }

                if (data.RequeueCount > activeQueueInterval.RequeueCount)
                {
                    // The actual difference is stored, not a flag. For example, RequeueCount going
                    // from 3 to 5 stores 2.
                    creditingRow.QueueCreditRequeued = data.RequeueCount - activeQueueInterval.RequeueCount;
                }

                if (data.UnavailableCount > activeQueueInterval.UnavailableCount)
                {
                    creditingRow.QueueCreditUnavailable = 1;
                }

                if (data.AnsBy1Count > activeQueueInterval.AnsBy1Count)
                {
                    creditingRow.QueueCreditAnswerBy1 = 1;
                }
                if (data.AnsBy2Count > activeQueueInterval.AnsBy2Count)
                {
                    creditingRow.QueueCreditAnswerBy2 = 1;
                }
                if (data.AnsBy3Count > activeQueueInterval.AnsBy3Count)
                {
                    creditingRow.QueueCreditAnswerBy3 = 1;
                }
                if (data.AnsBy4Count > activeQueueInterval.AnsBy4Count)
                {
                    creditingRow.QueueCreditAnswerBy4 = 1;
                }

                var delta = data.TotalTalk - activeQueueInterval.TotalTalk;
                if (ShouldUseDelta(delta, creditingRow.QueueCreditACDDuration))
                {
                    creditingRow.QueueCreditACDDuration = delta;
                }

                delta = data.TotalTTAns - activeQueueInterval.TotalTTAns;
                if (ShouldUseDelta(delta, creditingRow.QueueCreditACDTimeToAnswer))
                {
                    creditingRow.QueueCreditACDTimeToAnswer = delta;
                }

                if (data.ServiceCount > activeQueueInterval.ServiceCount)
                {
                    creditingRow.QueueCreditServiceCount = 1;
                }

                if (data.Offered != activeQueueInterval.Offered)
                {
                    // The signed difference is stored whenever Offered changed. For example, 7 to
                    // 9 stores 2.
                    creditingRow.QueueCreditOffered = data.Offered - activeQueueInterval.Offered;
                }

                if (data.ShortAbandonCount > activeQueueInterval.ShortAbandonCount)
                {
                    creditingRow.QueueCreditShortAbandon = 1;
                }

                delta = data.TotalTTAbd - activeQueueInterval.TotalTTAbd;
                if (ShouldUseDelta(delta, creditingRow.QueueCreditTimeToAbandon))
                {
                    creditingRow.QueueCreditTimeToAbandon = delta;
                }
                
                delta = data.TotalTTInt - activeQueueInterval.TotalTTInt;
                if (ShouldUseDelta(delta, creditingRow.QueueCreditTimeToInterflow))
                {
                    creditingRow.QueueCreditTimeToInterflow = delta;
                }

                delta = data.TransferredToAgentACDCount - activeQueueInterval.TransferredToAgentACDCount;
            }
            this.activeQueueInterval = null;
            this.activeQueue = null;
        }
        
        public void CreditStarting(AccCode accCode, VoiceAccCodeInterval data)
        {
            this.activeAccountCode = accCode;
            // A direct cast, unlike the as casts in the other CreditStarting methods, so a
            // mismatched type throws InvalidCastException here instead of storing null.
            this.activeAccountCodeInterval = (VoiceAccCodeInterval)data.ShallowCopy();
        }

        public void CreditFinished(AccCode accCode, VoiceAccCodeInterval data)
        {
            // This early return happens before the active fields are cleared, so a mismatched or
            // null finish leaves the started account code and baseline in place.
            if (accCode != this.activeAccountCode || data == null || this.activeAccountCodeInterval == null)
            {
                return;
            }

            var creditingRow = GetCreditingRowForDevice(accCode);

            // When no row matches, nothing is logged, unlike the extension and DNIS methods.
            if (creditingRow != null)
            {
                var diff = GetDiffForCube(data, this.activeAccountCodeInterval);

                if (diff != null)
                {
                    creditingRow.AccountCodeCreditACD = diff.AccountCodeACDCount;
                    creditingRow.AccountCodeCreditACDDuration = diff.AccountCodeACDDuration;

                    creditingRow.AccountCodeCreditNonACD = diff.AccountCodeNonACDCount;
                    creditingRow.AccountCodeCreditNonACDDuration = diff.AccountCodeNonACDDuration;

                    creditingRow.AccountCodeCreditOut = diff.AccountCodeOutboundCount;
                    creditingRow.AccountCodeCreditOutDuration = diff.AccountCodeOutboundDuration;
                }
            }

            this.activeAccountCode = null;
            this.activeAccountCodeInterval = null;
        }
        
        public void CreditStarting(DNISDigits dnis, DNISIntervalData data)
        {
            this.activeDnis = dnis;
            this.activeDnisInterval = data.ShallowCopy() as DNISIntervalData;
        }

        public void CreditFinished(DNISDigits dnis, DNISIntervalData data)
        {
            // As with account codes, this return leaves the active DNIS and baseline set.
            if (dnis != this.activeDnis || data == null || this.activeDnisInterval == null)
            {
                return;
            }

            var creditingRow = GetCreditingRowForDevice(dnis);

            if (creditingRow == null)
            {
                this.LogUncreditedDnisChanges(dnis, data);
            }
            else
            {
                // The row fields are overwritten with the GetDiffForCube results: counts as 0 or 1
                // and talk and answer times as signed differences.
                var diff = GetDiffForCube(data, this.activeDnisInterval);

                creditingRow.DnisCreditACD = diff.ACDCount;
                creditingRow.DnisCreditACDDuration = diff.TotalTalk;
                creditingRow.DnisCreditACDTimeToAnswer = diff.TotalTTAns;
                creditingRow.DnisCreditAnswerBy1 = diff.AnsBy1Count;
                creditingRow.DnisCreditAnswerBy2 = diff.AnsBy2Count;
                creditingRow.DnisCreditAnswerBy3 = diff.AnsBy3Count;
                creditingRow.DnisCreditAnswerBy4 = diff.AnsBy4Count;
                creditingRow.DnisCreditLongAbandon = diff.AbandonCount;
                creditingRow.DnisCreditNonACD = diff.NonACDCount;
                creditingRow.DnisCreditNonACDDuration = diff.NonACDTalk;
                creditingRow.DnisCreditNonACDTimeToAnswer = diff.NonACDTTAns;
                creditingRow.DnisCreditOffered = GetPegCount(diff.Offered);
                creditingRow.DnisCreditRequeued = diff.RequeueCount;
                creditingRow.DnisCreditServiceCount = diff.ServiceCount;
                creditingRow.DnisCreditTimeToAbandon = diff.TotalTTAbd;
                creditingRow.DnisCreditUnavailable = diff.UnavailableCount;
            }

            this.activeDnis = null;
            this.activeDnisInterval = null;
        }

        /// <summary>
        /// Starts from a copy of updated and then replaces the listed counts with 0-or-1 values and
        /// the listed durations with signed differences from original. For example, a count going
        /// from 5 to 7 gives 1, and a duration going from 100 to 160 gives 60. Fields not listed
        /// keep the updated value.
        /// </summary>
        protected VoiceAccCodeInterval GetDiffForCube(VoiceAccCodeInterval updated, VoiceAccCodeInterval original)
        {
            VoiceAccCodeInterval returnVal = (VoiceAccCodeInterval)updated.ShallowCopy();
            returnVal.AccountCodeACDCount = GetPegCount(returnVal.AccountCodeACDCount - original.AccountCodeACDCount);
            returnVal.AccountCodeCount = GetPegCount(returnVal.AccountCodeCount - original.AccountCodeCount);
            returnVal.AccountCodeNonACDCount = GetPegCount(returnVal.AccountCodeNonACDCount - original.AccountCodeNonACDCount);
            returnVal.AccountCodeOutboundCount = GetPegCount(returnVal.AccountCodeOutboundCount - original.AccountCodeOutboundCount);
            returnVal.AccountCodeACDDuration = returnVal.AccountCodeACDDuration - original.AccountCodeACDDuration;
            returnVal.AccountCodeDuration = returnVal.AccountCodeDuration - original.AccountCodeDuration;
            returnVal.AccountCodeNonACDDuration = returnVal.AccountCodeNonACDDuration - original.AccountCodeNonACDDuration;
            returnVal.AccountCodeOutboundDuration = returnVal.AccountCodeOutboundDuration - original.AccountCodeOutboundDuration;
            

            return returnVal;
        }

        /// <summary>
        /// Same scheme as the account-code overload: the listed count fields become 0 or 1, the
        /// listed duration fields become differences, and all other fields keep the updated value.
        /// </summary>
        protected ExtnInterval GetDiffForCube(ExtnInterval updated, ExtnInterval original)
        {
            ExtnInterval returnVal = (ExtnInterval)updated.ShallowCopy();
            returnVal.AbandonCount = GetPegCount(returnVal.AbandonCount - original.AbandonCount);
            returnVal.ACDCount = GetPegCount(returnVal.ACDCount - original.ACDCount);
            returnVal.ConfCount = GetPegCount(returnVal.ConfCount - original.ConfCount);
            returnVal.ExternalACDCount = GetPegCount(returnVal.ExternalACDCount - original.ExternalACDCount);
            returnVal.ExternalNonACDCount = GetPegCount(returnVal.ExternalNonACDCount - original.ExternalNonACDCount);
            returnVal.ExternalOutCount = GetPegCount(returnVal.ExternalOutCount - original.ExternalOutCount);
            returnVal.InboundAccountCodesCount = GetPegCount(returnVal.InboundAccountCodesCount - original.InboundAccountCodesCount);
            returnVal.InternalACDCount = GetPegCount(returnVal.InternalACDCount - original.InternalACDCount);
            returnVal.InternalNonACDCount = GetPegCount(returnVal.InternalNonACDCount - original.InternalNonACDCount);
            returnVal.InternalOutCount = GetPegCount(returnVal.InternalOutCount - original.InternalOutCount);
            returnVal.NonACDCount = GetPegCount(returnVal.NonACDCount - original.NonACDCount);
            returnVal.OutboundAccountCodesCount = GetPegCount(returnVal.OutboundAccountCodesCount - original.OutboundAccountCodesCount);
            returnVal.OutCount = GetPegCount(returnVal.OutCount - original.OutCount);
            returnVal.TransInCount = GetPegCount(returnVal.TransInCount - original.TransInCount);
            returnVal.TransOutCount = GetPegCount(returnVal.TransOutCount - original.TransOutCount);
            returnVal.ACDDuration = returnVal.ACDDuration - original.ACDDuration;
            returnVal.ACDTimeToAns = returnVal.ACDTimeToAns - original.ACDTimeToAns;
            returnVal.ExternalACDDuration = returnVal.ExternalACDDuration - original.ExternalACDDuration;
            returnVal.ExternalNonACDDuration = returnVal.ExternalNonACDDuration - original.ExternalNonACDDuration;
            returnVal.ExternalOutDuration = returnVal.ExternalOutDuration - original.ExternalOutDuration;
            returnVal.InternalACDDuration = returnVal.InternalACDDuration - original.InternalACDDuration;
            returnVal.InternalNonACDDuration = returnVal.InternalNonACDDuration - original.InternalNonACDDuration;
            returnVal.InternalOutDuration = returnVal.InternalOutDuration - original.InternalOutDuration;
            returnVal.NonACDDuration = returnVal.NonACDDuration - original.NonACDDuration;
            returnVal.NonACDTimeToAns = returnVal.NonACDTimeToAns - original.NonACDTimeToAns;
            returnVal.OutDuration = returnVal.OutDuration - original.OutDuration;
            returnVal.TotalTTAbd = returnVal.TotalTTAbd - original.TotalTTAbd;

            return returnVal;
        }

        /// <summary>
        /// Same scheme again for DNIS interval data. Only the fields listed here are turned into
        /// pegs or differences.
        /// </summary>
        protected DNISIntervalData GetDiffForCube(DNISIntervalData updated, DNISIntervalData original)
        {
            DNISIntervalData returnVal = (DNISIntervalData)updated.ShallowCopy();
            returnVal.AbandonCount = GetPegCount(returnVal.AbandonCount - original.AbandonCount);
            returnVal.ACDCount = GetPegCount(returnVal.ACDCount - original.ACDCount);
            returnVal.AnsBy1Count = GetPegCount(returnVal.AnsBy1Count - original.AnsBy1Count);
            returnVal.AnsBy2Count = GetPegCount(returnVal.AnsBy2Count - original.AnsBy2Count);
            returnVal.AnsBy3Count = GetPegCount(returnVal.AnsBy3Count - original.AnsBy3Count);
            returnVal.AnsBy4Count = GetPegCount(returnVal.AnsBy4Count - original.AnsBy4Count);
            returnVal.InterflowCount = GetPegCount(returnVal.InterflowCount - original.InterflowCount);
            returnVal.IVROffered = GetPegCount(returnVal.IVROffered - original.IVROffered);
            returnVal.IVRTerminated = GetPegCount(returnVal.IVRTerminated - original.IVRTerminated);
            returnVal.MKBCount = GetPegCount(returnVal.MKBCount - original.MKBCount);
            returnVal.NonACDCount = GetPegCount(returnVal.NonACDCount - original.NonACDCount);
            returnVal.RequeueCount = GetPegCount(returnVal.RequeueCount - original.RequeueCount);
            returnVal.ServiceCount = GetPegCount(returnVal.ServiceCount - original.ServiceCount);
            returnVal.ShortAbandonCount = GetPegCount(returnVal.ShortAbandonCount - original.ShortAbandonCount);
            returnVal.ShortACDCount = GetPegCount(returnVal.ShortACDCount - original.ShortACDCount);
            returnVal.ShortTalkCount = GetPegCount(returnVal.ShortTalkCount - original.ShortTalkCount);
            returnVal.UnavailableCount = GetPegCount(returnVal.UnavailableCount - original.UnavailableCount);
            returnVal.IVRTalk = returnVal.IVRTalk - original.IVRTalk;
            returnVal.MKBDuration = returnVal.MKBDuration - original.MKBDuration;
            returnVal.NonACDTalk = returnVal.NonACDTalk - original.NonACDTalk;
            returnVal.NonACDTTAns = returnVal.NonACDTTAns - original.NonACDTTAns;
            returnVal.TotalTalk = returnVal.TotalTalk - original.TotalTalk;
            returnVal.TotalTTAbd = returnVal.TotalTTAbd - original.TotalTTAbd;
            returnVal.TotalTTAns = returnVal.TotalTTAns - original.TotalTTAns;
            returnVal.TotalTTInt = returnVal.TotalTTInt - original.TotalTTInt;

            return returnVal;
        }

        /// <summary>
        /// Turns a count difference into a single peg. For example, -2 gives 0, 0 gives 0, and 3
        /// gives 1, so a drop in a counter never produces a negative credit.
        /// </summary>
        private static int GetPegCount(int value)
        {
            if (value <= 0)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Logs the extension's changes against the baseline saved by CreditStarting when no
        /// buffered row was found for it.
        /// </summary>
        private void LogUncreditedExtensionChanges(Extn voiceExtn, ExtnInterval data)
        {
            var diff = GetDiffForCube(data, this.activeExtensionInterval);
            var changedDataSummary = BuildDifferenceSummary(voiceExtn, diff);

            changedDataSummary.LogUncreditedData();
        }

        /// <summary>
        /// DNIS counterpart of the extension log. It uses the same GetDiffForCube results that
        /// crediting would have used.
        /// </summary>
        private void LogUncreditedDnisChanges(DNISDigits dnis, DNISIntervalData data)
        {
            var diff = GetDiffForCube(data, activeDnisInterval);
            var changedDataSummary = BuildDifferenceSummary(dnis, diff);

            changedDataSummary.LogUncreditedData();
        }

        /// <summary>
        /// The raw text is read from the current SMDR record. When the last record processed was
        /// not an SMDR record, currentSmdrRecord is null and no raw text is logged.
        /// </summary>
        private ChangedDataSummary BuildDifferenceSummary(Extn voiceExtn, ExtnInterval diff)
        {
            var changedDataSummary = new ChangedDataSummary
                                                    {
                                                        Device = voiceExtn,
                                                        RawRecord = currentSmdrRecord?.Parser.Record
                                                    };
            // Registers sixteen named differences: counts as 0-or-1 pegs and durations as signed
            // values, exactly as GetDiffForCube produced them.
            changedDataSummary.RegisterDifference("AbandonCount", diff.AbandonCount);
            changedDataSummary.RegisterDifference("TotalTTAbd", diff.TotalTTAbd);
            changedDataSummary.RegisterDifference("ACDCount", diff.ACDCount);
            changedDataSummary.RegisterDifference("ACDDuration", diff.ACDDuration);
            changedDataSummary.RegisterDifference("ACDTimeToAns", diff.ACDTimeToAns);
            changedDataSummary.RegisterDifference("ConfCount", diff.ConfCount);
            changedDataSummary.RegisterDifference("NonACDCount", diff.NonACDCount);
            changedDataSummary.RegisterDifference("NonACDDuration", diff.NonACDDuration);
            changedDataSummary.RegisterDifference("NonACDTimeToAns", diff.NonACDTimeToAns);
            changedDataSummary.RegisterDifference("OutCount", diff.OutCount);
            changedDataSummary.RegisterDifference("OutDuration", diff.OutDuration);
            changedDataSummary.RegisterDifference("TransInCount", diff.TransInCount);
            changedDataSummary.RegisterDifference("TransOutCount", diff.TransOutCount);
            changedDataSummary.RegisterDifference("InternalACDCount", diff.InternalACDCount);
            changedDataSummary.RegisterDifference("InternalNonACDCount", diff.InternalNonACDCount);
            changedDataSummary.RegisterDifference("InternalOutCount", diff.InternalOutCount);
            return changedDataSummary;
        }

        /// <summary>
        /// Builds the same kind of summary for a DNIS, with raw text only when an SMDR record is
        /// current, and registers sixteen named differences.
        /// </summary>
        private ChangedDataSummary BuildDifferenceSummary(DNISDigits dnis, DNISIntervalData diff)
        {
            var changedDataSummary = new ChangedDataSummary
                                                    {
                                                        Device = dnis,
                                                        RawRecord = currentSmdrRecord?.Parser.Record
                                                    };
            changedDataSummary.RegisterDifference("AbandonCount", diff.AbandonCount);
            changedDataSummary.RegisterDifference("ACDCount", diff.ACDCount);
            changedDataSummary.RegisterDifference("TotalTTAns", diff.TotalTTAns);
            changedDataSummary.RegisterDifference("TotalTalk", diff.TotalTalk);
            changedDataSummary.RegisterDifference("NonACDCount", diff.NonACDCount);
            changedDataSummary.RegisterDifference("NonACDTTAns", diff.NonACDTTAns);
            changedDataSummary.RegisterDifference("NonACDTalk", diff.NonACDTalk);
            changedDataSummary.RegisterDifference("TotalTTAbd", diff.TotalTTAbd);
            changedDataSummary.RegisterDifference("Offered", diff.Offered);
            changedDataSummary.RegisterDifference("ServiceCount", diff.ServiceCount);
            changedDataSummary.RegisterDifference("RequeueCount", diff.RequeueCount);
            changedDataSummary.RegisterDifference("UnavailableCount", diff.UnavailableCount);
            changedDataSummary.RegisterDifference("AnsBy1Count", diff.AnsBy1Count);
            changedDataSummary.RegisterDifference("AnsBy2Count", diff.AnsBy2Count);
            changedDataSummary.RegisterDifference("AnsBy3Count", diff.AnsBy3Count);
            changedDataSummary.RegisterDifference("AnsBy4Count", diff.AnsBy4Count);
            return changedDataSummary;
        }

        /// <summary>
        /// Links the records of one analyzed call to a master key. A null call is ignored, and an
        /// empty record list adds no entries. The map is read only when a call-record row is
        /// written, so a record's LinkedCallId is filled only if this handler ran before that
        /// record was processed.
        /// </summary>
        public void OnCallAnalyzed(object sender, Sequencer.Call call)
        {
            if (call == null) return;

            ulong masterCallID = 0;
            if (call.RecordList.Count > 0)
            {
                // The master key uses the GetRecordKey overload without a RecordType, while the
                // map keys below use RecordType.Normal.
                masterCallID = RecordKeyGenerator.GetRecordKey(call.RecordList[0]);
            }
            foreach (ISMDRRecord record in call.RecordList)
            {
                var messageID = RecordKeyGenerator.GetRecordKey(record, RecordType.Normal);
                linkedCallIdMap[messageID] = masterCallID;
            }
        }

        
    }
}
