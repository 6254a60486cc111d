/*
 * Carries the shift row about to be written, so handlers can add rows for it first.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    public class ShiftFlushEventArgs : EventArgs
    {
        public RowTypes.DimAgentShiftRow Row { get; set; }

        public ShiftFlushEventArgs(RowTypes.DimAgentShiftRow row)
        {
            Row = row;
        }
    }
}
