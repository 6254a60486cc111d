/*
 * Common shape shared by every kind of time event, plus delegates for conflict prompts and mass
 * changes.
 */
using System;
using System.Data;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data
{
    public interface TimeEvent
    {
        double Budget { get; }
        TimeSpan Duration { set; get; }      
        /// <summary>
        /// EmployeeID, the type values, PaidDuration, TimeEventID and RowState are read-only in
        /// this contract.
        /// </summary>
        Guid EmployeeID { get; }
        DateTime EndDateTime { set; get; }
        EventType EventType { get; }
        Guid EventTypeID { get; }
        string EventTypeName { get; }
        string Notes { set; get; }
        TimeSpan PaidDuration { get; }
        DateTime StartDateTime { set; get; }
        Guid TimeEventID { get; }
        DataRowState RowState { get; }
    }

    /// <summary>
    /// Both conflict handlers return a MultipleQueryResult so the raiser can act on the handler's
    /// choice.
    /// </summary>
    public delegate MultipleQueryResult TimeEventConflictDetectedHandler(Guid employeeID, DateTime conflictingShiftDate, EventType eventType);
    public delegate MultipleQueryResult UnresolvableConflictDetectedHandler(Guid employeeID, DateTime conflictingShiftDate, EventType eventType);

    public delegate void TimeEventMassChangesEventHandler();
}
