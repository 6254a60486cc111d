using System;

namespace jaltaRen.CCS.Client
{
    /// <summary>
    /// The weekday bits of a weekly recurrence (tblRecurrence.DaysOfWeek): Sunday is bit 0, as
    /// RecurringDialog and RecurrenceManager build the mask from DayOfWeek.
    /// </summary>
    [Flags]
    public enum RecurrenceDaysOfWeek : sbyte
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
    }
}
