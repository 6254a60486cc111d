/*
 * Carries the new date that call history reports when its day changes.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    public class DateChangedEventArgs : EventArgs
    {
        public DateTime NewDate { get; private set; }

        public DateChangedEventArgs(DateTime newDate)
        {
            NewDate = newDate;
        }
    }
}
