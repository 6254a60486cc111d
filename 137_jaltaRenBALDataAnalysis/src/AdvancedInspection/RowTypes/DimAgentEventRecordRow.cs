/*
 * Builds one tab-separated output row from an ACD agent event record. The constructor copies media
 * server, timestamps, agent, queue, DN, idle code and MKB or DND code from the record and its
 * parser, and ToCSVString writes them back out in a fixed column order. Fields whose source is
 * missing or invalid stay null or zero.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
    public class DimAgentEventRecordRow : CSVRow
    {
        public ulong AgentEventRecordKey { get; set; }
        public string MediaServerName { get; set; }
        public int MediaServerId { get; set; }
        public int DataFileLineNumber { get; set; }
        public string EventDateTime { get; set; }
        public char EventCode { get; set; }
        public string Agent { get; set; }
        public string Queue { get; set; }
        public string DN { get; set; }
        public int IdleCode { get; set; }
        public string LineNumber { get; set; }
        public string TimeProcessed { get; set; }
        public string CollectedRecord { get; set; }

        /// <summary>
        /// pKey becomes AgentEventRecordKey unchanged; record.Parser is dereferenced throughout, so
        /// it must be non-null.
        /// </summary>
        public DimAgentEventRecordRow(jaltaRen.BAL.DataAnalysis.Interfaces.IACDRecord record, ulong pKey)
        {
            AgentEventRecordKey = pKey;

            if (!CSVRow.IsDeviceNullOrInvalid(record.Media))
            {
                this.MediaServerName = record.Media.Name;
                // Server names longer than 50 characters are cut to their first 50.
                if(this.MediaServerName.Length > 50)
                {
                    this.MediaServerName = this.MediaServerName.Substring(0, 50);
                }
                int result;
                // If the media ID is not an integer, MediaServerId keeps its default of 0.
                if (int.TryParse(record.Media.ID, out result))
                {
                    this.MediaServerId = result;
                }
            }

            this.DataFileLineNumber = record.Parser.DataFileLineNumber;

            DateTime ed = record.ACDTime;
            // Date parts are not zero-padded, and TimeSpan.ToString gives hh:mm:ss plus a fraction
            // only when one exists. So month 3 and day 7 appear as -3-7, and a time of 9:05:03
            // appears as 09:05:03.
            this.EventDateTime = ed.Year.ToString() + "-" + ed.Month.ToString() + "-" + ed.Day.ToString() + " " + ed.TimeOfDay.ToString();
            this.EventCode = record.Parser.FunctionCode;

            if (!CSVRow.IsDeviceNullOrInvalid(record.Agent))
            {
                this.Agent = record.Agent.ID;
            }

            // DN prefers the parser's extension and falls back to the agent field; if neither is
            // valid it stays null and writes as an empty column.
            if (record.Parser.IsExtnValid)
            {
                this.DN = record.Parser.Extn;
            }
            else if (record.Parser.IsAgentValid)
            {
                this.DN = record.Parser.Agent;
            }
            if (!CSVRow.IsDeviceNullOrInvalid(record.Queue))
            {
                this.Queue = record.Queue.ID;
            }
            if (record.Parser.IsAgentIdleEvent)
            {
                this.IdleCode = Convert.ToInt32(record.Parser.IdleModifier);
            }

            // LineNumber holds the MKB code for MKB set or remove events and the DND code for DND
            // events; if a record matched both, the DND value, assigned second, would win.
            if (record.Parser.IsAgentSetMKBEvent || record.Parser.IsAgentRemoveMKBEvent)
            {
                if (!CSVRow.IsDeviceNullOrInvalid(record.MKBCode))
                {
                    this.LineNumber = record.MKBCode.ID;
                }
            }
            if (record.Parser.IsAgentSetDNDEvent || record.Parser.IsAgentRemoveDNDEvent)
            {
                if (!CSVRow.IsDeviceNullOrInvalid(record.DNDCode))
                {
                    this.LineNumber = record.DNDCode.ID;
                }
            }

            // DateTime.Now is read once so every part of the timestamp comes from the same instant.
            DateTime now = DateTime.Now;
            // Unlike EventDateTime, the time parts here are unpadded and carry no fraction, so
            // 9:05:03 is written as 9:5:3.
            TimeProcessed = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + " " + now.Hour.ToString() + ":" + now.Minute.ToString() + ":" + now.Second.ToString();
            CollectedRecord = record.Parser.Record;
        }

        /// <summary>
        /// Columns follow the property order, null strings concatenate as empty, and the line ends
        /// with a trailing tab.
        /// </summary>
        public override string ToCSVString()
        {
            return this.AgentEventRecordKey.ToString() + "\t" +
                this.MediaServerName + "\t" +
                this.MediaServerId.ToString() + "\t" +
                this.DataFileLineNumber.ToString() + "\t" +
                this.EventDateTime + "\t" +
                this.EventCode.ToString() + "\t" +
                this.Agent + "\t" +
                this.Queue + "\t" +
                this.DN + "\t" +
                this.IdleCode.ToString() + "\t" +
                this.LineNumber + "\t" +
                this.TimeProcessed + "\t" +
                this.CollectedRecord + "\t";
        }
    }
}
