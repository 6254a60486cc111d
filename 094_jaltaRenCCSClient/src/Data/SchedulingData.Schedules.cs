using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// The client's side of the scheduling data singleton (217 SchedulingData.cs): closing loaded
    /// schedules, with the events the client's form and timebar view listen to around it.
    /// </summary>
    public partial class SchedulingData
    {
        public event SchedulesLoadedEventHandler SchedulesUnloading;
        public event SchedulesUnLoadingProgressHandler SchedulesUnloadingProgress;
        public event SchedulesUnLoadedEventHandler SchedulesUnLoaded;

        /// <summary>
        /// Closes every loaded schedule but the one named (Guid.Empty: all of them), as UnloadSchedules.
        /// </summary>
        public void UnloadAllOtherSchedules(Guid keptScheduleID)
        {
            Guid[] others = TimeEventData.tblLoadedSchedule.Where(row => row.RowState != DataRowState.Deleted && row.ScheduleID != keptScheduleID)
                .Select(row => row.ScheduleID).ToArray();
            UnloadSchedules(others, false, false);
        }

        /// <summary>
        /// Closes the schedules in the local data: their shifts (with the embedded events), shadow
        /// events and forecast leave, and so do all time events of the employees who belong to no
        /// schedule still loaded. Nothing is sent to the database. Progress is reported a schedule
        /// at a time. Every caller passes false as the second argument; it changes nothing here,
        /// and neither does isServerSynchronizing (the unload is local either way).
        /// </summary>
        public void UnloadSchedules(Guid[] scheduleIDs, bool unused, bool isServerSynchronizing)
        {
            SchedulesUnloading?.Invoke(scheduleIDs);

            int done = 0;
            foreach (Guid scheduleID in scheduleIDs)
            {
                TimeEventData.tblLoadedScheduleRow loadedRow = TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID);
                if (loadedRow != null)
                {
                    foreach (TimeEventData.tblShiftTimeEventRow shift in loadedRow.GettblShiftTimeEventRows())
                    {
                        TimeEventData.tblPrimaryTimeEventRow primary = shift.tblPrimaryTimeEventRow;
                        foreach (var embedded in shift.GettblEmbeddedTimeEventRows()) TimeEventData.tblEmbeddedTimeEvent.RemovetblEmbeddedTimeEventRow(embedded);
                        TimeEventData.tblShiftTimeEvent.RemovetblShiftTimeEventRow(shift);
                        if (primary != null) TimeEventData.tblPrimaryTimeEvent.RemovetblPrimaryTimeEventRow(primary);
                    }
                    foreach (var shadow in TimeEventData.tblShadowTimeEvent.Where(row => row.RowState != DataRowState.Deleted && row.ScheduleID == scheduleID).ToList())
                    {
                        TimeEventData.tblPrimaryTimeEventRow primary = shadow.tblPrimaryTimeEventRow;
                        TimeEventData.tblShadowTimeEvent.RemovetblShadowTimeEventRow(shadow);
                        if (primary != null) TimeEventData.tblPrimaryTimeEvent.RemovetblPrimaryTimeEventRow(primary);
                    }
                    foreach (var forecast in TimeEventData.tblForecastData.Where(row => row.RowState != DataRowState.Deleted && row.ScheduleID == scheduleID).ToList())
                        TimeEventData.tblForecastData.RemovetblForecastDataRow(forecast);
                    TimeEventData.tblLoadedSchedule.RemovetblLoadedScheduleRow(loadedRow);
                }
                SchedulesUnloadingProgress?.Invoke(++done, scheduleIDs.Length);
            }

            var stillLoaded = new HashSet<Guid>(TimeEventData.tblLoadedSchedule.Select(row => row.ScheduleID));
            var stillScheduled = new HashSet<Guid>(ConfigurationData.tblScheduleEmployeeRelation
                .Where(row => row.RowState != DataRowState.Deleted && stillLoaded.Contains(row.ScheduleID))
                .Select(row => row.EmployeeID));
            UnloadEmployeeTimeeventData(TimeEventData.tblPrimaryTimeEvent
                .Where(row => row.RowState != DataRowState.Deleted && !stillScheduled.Contains(row.EmployeeID))
                .Select(row => row.EmployeeID).Distinct().ToArray());

            bool noSchedulesRemainLoaded = stillLoaded.Count == 0;
            if (noSchedulesRemainLoaded)
                LoadedDateTimeSpans.Clear();
            SynchTimeEventList();

            SchedulesUnLoaded?.Invoke(noSchedulesRemainLoaded);
        }
    }
}
