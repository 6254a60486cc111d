/*
 * Holds the state of a checklist as two ID lists, selected and unselected; both start empty so
 * callers can add to them without null checks.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.CCS.Client.Data.ScheduleBuilder
{
    public class CheckedPreferences
    {
        public CheckedPreferences()
        {
            SelectedElements = new List<Guid>();
            UnselectedElements = new List<Guid>();
        }

        public List<Guid> SelectedElements { get; set; }
        public List<Guid> UnselectedElements { get; set; }
    }
}
