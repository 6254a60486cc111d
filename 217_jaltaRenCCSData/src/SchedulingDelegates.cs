/*
 * Callback signatures for schedule loading and unloading, current-of-total progress counts, data
 * and overtime change notices, and holiday conflict prompts.
 */
using System;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data
{
    public delegate void AgentRequestDataChangedEventHandler();

    public delegate void SchedulesLoadedEventHandler(Guid[] loadedSchedules);
    public delegate void SchedulesLoadedFailedHandler();

    /// <summary>
    /// The flag tells listeners whether any schedule is still loaded after the unload.
    /// </summary>
    public delegate void SchedulesUnLoadedEventHandler(bool noSchedulesRemainLoaded);

    public delegate void SchedulesLoadingProgressHandler(int current, int total);
    public delegate void SchedulesUnLoadingProgressHandler(int current, int total);
    public delegate void MassDeleteProgressHandler(int current, int total);
    public delegate void GeneratingRecurrenceProgressHandler(int current, int total);

    /// <summary>
    /// Returns a MultipleQueryResult, so the handler's answer flows back to the code that raised
    /// the conflict.
    /// </summary>
    public delegate MultipleQueryResult HolidayConflictDetectedHandler(Guid employeeID, Guid holidayID, DateTime holidayDate);

    public delegate void ForecastDataHandler();

    public delegate void OvertimeChangedForTimeEventHandler(Guid timeEventID);

    public delegate void SpanLoadedEventHandler();
    public delegate void SpanLoadingProgressHandler(int current, int total);
}
