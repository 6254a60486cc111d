/*
 * Builds a summary row for either an SMDR call record or an ALVOTO record, choosing the filler
 * method by RecordType. The foreign key passed in lands in CallRecordKey for SMDR records and in
 * MCCRecordKey for ALVOTO records, and the other key stays 0. ToCSVString then writes 19
 * tab-terminated columns.
 */
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
    public class DimSummaryRecordRow : CSVRow
    {
        public ulong SummaryRecordKey { get; set; }
        public string FriendlyDesc { get; set; }
        public string CommunicationsType { get; set; }
        public string GlobalID { get; set; }
        public string SegmentID { get; set; }
        public string CollectedRecord { get; set; }
        public string OriginatingParty { get; set; }  // aka: CallingParty
        public string RoutedTo { get; set; }
        public string AnsweringParty { get; set; } // aka: CalledParty
        public string ThirdParty { get; set; }
        public int IsAnswered { get; set; }
        public int IsAbandoned { get; set; }
        public int IsTransferred { get; set; }
        public int IsInterflowed { get; set; }
        public int IsOverflowed { get; set; }
        public int IsConferenced { get; set; }
        public int IsRequeued { get; set; }
        public ulong MCCRecordKey { get; set; }
        public ulong CallRecordKey { get; set; }

        /// <summary>
        /// Any RecordType other than the two handled leaves every field but SummaryRecordKey at its
        /// default, which prints as empty strings and zeros.
        /// </summary>
        public DimSummaryRecordRow(IRecord record, ulong pKey, ulong foreignKey)
        {
            SummaryRecordKey = pKey;

            switch (record.RecordType)
            {
                case RecordTypes.SX2KSMDRRecord:
                    InitSMDR(record, foreignKey);
                    break;
                case RecordTypes.ALVOTORecord:
                    InitMCC(record, foreignKey);
                    break;
            }

        }

        /// <summary>
        /// Placeholders {0} to {18} match the 19 arguments by position; null strings format as
        /// empty, and each column, including the last, ends in a tab.
        /// </summary>
        public override string ToCSVString()
        {
            return string.Format("{0}\t" +
                                "{1}\t" +
                                "{2}\t" +
                                "{3}\t" +
                                "{4}\t" +
                                "{5}\t" +
                                "{6}\t" +
                                "{7}\t" +
                                "{8}\t" +
                                "{9}\t" +
                                "{10}\t" +
                                "{11}\t" +
                                "{12}\t" +
                                "{13}\t" +
                                "{14}\t" +
                                "{15}\t" +
                                "{16}\t" +
                                "{17}\t" +
                                "{18}\t", SummaryRecordKey,
                                            FriendlyDesc,
                                            CommunicationsType,
                                            GlobalID,
                                            SegmentID,
                                            CollectedRecord,
                                            OriginatingParty,
                                            RoutedTo,
                                            AnsweringParty,
                                            ThirdParty,
                                            IsAnswered,
                                            IsAbandoned,
                                            IsTransferred,
                                            IsInterflowed,
                                            IsOverflowed,
                                            IsConferenced,
                                            IsRequeued,
                                            MCCRecordKey,
                                            CallRecordKey);
        }

        /// <summary>
        /// Relies on records of type SX2KSMDRRecord being SMDRRecord instances, since the result of
        /// the as cast is dereferenced without a check.
        /// </summary>
        private void InitSMDR(IRecord record, ulong fk)
        {
            SMDRRecord smdr = record as SMDRRecord;
            CollectedRecord = smdr.Parser.Record;
            // Party IDs are copied only when the party exists; FriendlyDesc, CommunicationsType,
            // GlobalID, SegmentID and RoutedTo are not set on this path and print empty.
            if (smdr.CallingParty != null)
            {
                OriginatingParty = smdr.CallingParty.ID;
            }
            if (smdr.CalledParty != null)
            {
                AnsweringParty = smdr.CalledParty.ID;
            }
            if (smdr.ThirdParty != null)
            {
                ThirdParty = smdr.ThirdParty.ID;
            }
            // Each call-state flag becomes 1 or 0; IsOverflowed is never set here, so SMDR
            // summaries always show 0 for it.
            IsAnswered = smdr.IsAnsweredACDCall ? 1 : 0;
            IsAbandoned = smdr.IsAbandonedCall ? 1 : 0;
            IsTransferred = smdr.IsTransferedCall ? 1 : 0;
            IsInterflowed = smdr.IsInterflowedCall ? 1 : 0;
            IsConferenced = smdr.IsConferencedCall ? 1 : 0;
            IsRequeued = smdr.IsRequeuedCall ? 1 : 0;
            CallRecordKey = fk;
        }

        private void InitMCC(IRecord record, ulong fk)
        {
            // Same cast assumption as InitSMDR, here for ALVOTORecord.
            ALVOTORecord mcc = record as ALVOTORecord;
            // Text columns not filled from the record are set to empty strings, and the
            // originating party is the parser's caller ID rather than a device ID.
            FriendlyDesc = "";
            CommunicationsType = "";
            CollectedRecord = mcc.Parser.Record;
            OriginatingParty = mcc.Parser.CallerID;
            RoutedTo = "";
            AnsweringParty = "";
            ThirdParty = "";
            // Completion counts as answered; abandoned, overflowed, conferenced and requeued are
            // fixed at 0, and only transfer and interflow come from the record.
            IsAnswered = mcc.IsCompleted ? 1 : 0;
            IsAbandoned = 0;
            IsTransferred = mcc.IsTransferredCall ? 1 : 0;
            IsInterflowed = mcc.IsInterflowed ? 1 : 0;
            IsOverflowed = 0;
            IsConferenced = 0;
            IsRequeued = 0;
            MCCRecordKey = fk;
        }
    }
}
