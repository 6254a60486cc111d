/*
 * Turns one ALVOTO media record into a tab-separated row. The constructor copies key, media,
 * sequence number, case and message IDs, status flags, account code, agent, group and queue from
 * the record and its parser. ToCSVString formats all 22 fields in order with string.Format.
 * Booleans become 1 or 0 so the columns are numeric.
 */
using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Engine;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
    public class DimMCCRecordRow : CSVRow
    {
        public ulong MCCRecordKey { get; set; }
        public jaltaRen.BAL.NodeTypes MediaType { get; set; }
        public int MediaId { get; set; }
        public int DataFileLineNumber { get; set; }
        public int SequenceNumber { get; set; }
        public DateTime TimeofSomething { get; set; }
        public string ActionRecorded { get; set; }
        public int CaseID { get; set; }
        public int TicketNumber { get; set; }
        public DateTime TicketTimeStamp { get; set; }
        public int ForceFwdIndicator { get; set; }
        public int IsInterflow { get; set; }
        public int IsNewCase { get; set; }
        public int IsNewMessage { get; set; }
        public int IsTransfer { get; set; }
        public DateTime ActionTimeStamp { get; set; }
        public string ReplyType { get; set; }
        public string AccCode { get; set; }
        public string Agent { get; set; }
        public string AgentGrp { get; set; }
        public string Queue { get; set; }
        public string TransferInterflowTo { get; set; }

        
        /// <summary>
        /// pKey becomes MCCRecordKey unchanged; record.Parser is dereferenced, so it must be
        /// non-null.
        /// </summary>
        public DimMCCRecordRow(jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord record, ulong pKey)
        {
            MCCRecordKey = pKey;
            int result;
            // With valid media, a non-numeric ID gives MediaId -1; without valid media, MediaId
            // stays 0 and MediaType keeps the enum's default.
            if (!CSVRow.IsDeviceNullOrInvalid(record.Media))
            {
                MediaId = -1;
                if (int.TryParse(record.Media.ID, out result))
                {
                    this.MediaId = result;
                }
                MediaType = record.Media.NodeType;
            }
            SequenceNumber = record.Parser.SeqNumber;
            // TimeofSomething, TicketTimeStamp and ActionTimeStamp all receive the same parser
            // RecordTime.
            TimeofSomething = record.Parser.RecordTime;
            
            ActionRecorded = record.Parser.FunctionCode;

            // CaseID and TicketNumber start at -1 and are overwritten only by a successful parse,
            // so "abc" leaves -1 while "42" gives 42. The shared result variable is read only
            // after TryParse returns true.
            this.CaseID = -1;
            this.TicketNumber = -1;
            if(int.TryParse(record.Parser.CaseID, out result))
            {
                this.CaseID = result;
            }
            // TicketNumber is parsed from the parser's MessageID.
            if(int.TryParse(record.Parser.MessageID, out result))
            {
                this.TicketNumber = result;
            }

            TicketTimeStamp = record.Parser.RecordTime;

            // ForceFwdIndicator is fixed at 0 for every record.
            ForceFwdIndicator = 0;

            IsInterflow = record.IsInterflowed == true ? 1 : 0;
            
            // A row counts as a new case or new message only when the handled status equals the
            // matching Ringing value; every other status gives 0.
            IsNewCase = record.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_NewCase ? 1 : 0;
            
            IsNewMessage = record.Parser.MsgHandledStatus == MCCHandledStatus.Ringing_NewMsg ? 1 : 0;

            IsTransfer = record.IsTransferredCall == true ? 1 : 0;

            ActionTimeStamp = record.Parser.RecordTime;

            AccCode = record.Parser.AccountCode;

            Agent = record.Parser.Agent;

            AgentGrp = record.Parser.AgentGroup;

            Queue = record.Parser.Queue;

            DataFileLineNumber = record.Parser.DataFileLineNumber; 
        }

        /// <summary>
        /// Placeholders {0} to {21} map by position to the 22 arguments, so adding a column means
        /// adding both a placeholder and an argument at the same index. ReplyType and
        /// TransferInterflowTo are not set by the constructor, and null arguments format as empty.
        /// DateTimes use the current culture's default format, and MediaType prints its enum name.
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
                                    "{18}\t" +
                                    "{19}\t" +
                                    "{20}\t" +
                                    "{21}\t", 
                                MCCRecordKey,
                                MediaType, 
                                MediaId, 
                                DataFileLineNumber, 
                                SequenceNumber,
                                TimeofSomething,
                                ActionRecorded,
                                CaseID,
                                TicketNumber,
                                TicketTimeStamp,
                                ForceFwdIndicator,
                                IsInterflow,
                                IsNewCase,
                                IsNewMessage,
                                IsTransfer,
                                ActionTimeStamp,
                                ReplyType,
                                AccCode,
                                Agent,
                                AgentGrp,
                                Queue,
                                TransferInterflowTo
                                );
        }
    }
}
