/*
 * Holds agent shift rows in memory instead of writing each one when it is added. Whenever rows are
 * written, by FlushActiveShifts at a day end or by Close, OnShiftFlushing is raised first for each
 * row so a subscriber can add rows elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    public class DimAgentShiftTable : CSVTableGenerator
    {
        private List<RowTypes.DimAgentShiftRow> agentShiftRows = new List<RowTypes.DimAgentShiftRow>();

        public DimAgentShiftTable(string tableName, string outputFile) : base(tableName, outputFile)
        {
        }

        /// <summary>
        /// Does no duplicate check; FindShift returns the first row with a matching id.
        /// </summary>
        public void AddShfit(RowTypes.DimAgentShiftRow row)
        {
            agentShiftRows.Add(row);
        }

        public RowTypes.DimAgentShiftRow FindShift(ulong shiftId)
        {
            return agentShiftRows.FirstOrDefault(row => row.AgentShiftId == shiftId);
        }

        public override void Close()
        {
            foreach (var row in agentShiftRows)
            {
                InvokeOnShiftFlushing(new ShiftFlushEventArgs(row));
                WriteRow(row);
            }
            // The base Close runs only after every row is written, since it closes the file and
            // then loads it.
            base.Close();
        }

        public event AdvancedInspection.ShiftFlush OnShiftFlushing;

        protected void InvokeOnShiftFlushing(ShiftFlushEventArgs args)
        {
            var handler = OnShiftFlushing;
            if (handler != null) handler(this, args);
        }

        public void FlushActiveShifts(DateTime newDay)
        {
            // Compares dates only, so any logout on an earlier day qualifies. Written rows stay in
            // the list.
            foreach (var row in agentShiftRows.Where(row => row.LogoutTime.Date < newDay.Date))
            {
                InvokeOnShiftFlushing(new ShiftFlushEventArgs(row));
                WriteRow(row);
            }
        }
    }
}
