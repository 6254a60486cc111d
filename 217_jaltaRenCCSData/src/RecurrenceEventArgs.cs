/*
 * Event arguments carrying the dates a recurrence change affected; the list is stored as passed,
 * not copied.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.CCS.Data
{
    public class RecurrenceEventArgs:EventArgs
    {
        public List<DateTime> DatesAffected;
        public RecurrenceEventArgs( List<DateTime> datesAffected) : base()
        {
            DatesAffected = datesAffected;
        }
    }
}
