/*
 * Turns agent state changes and periodic ACD pulses into adherence records for each employee's
 * scheduled shifts, jobs and breaks. It raises events whenever an actual time event record, an
 * out-of-adherence record or a per-shift summary changes. RepositionOnNewDateTime must set the
 * date range first, because the refresh and load methods throw while either date is still
 * MinValue. Schedule reloads take a snapshot of the provider's events and pass it to
 * synchronizeEventsList, which compares old against new. Each calculation stores what it changed
 * for the employee, so a state change dated earlier can undo that step. State changes queued
 * before the first pulse are replayed on that pulse, in time order with schedule boundaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Adherence
{
    /// <summary>
    /// All state lives in dictionaries keyed by employee ID, event ID or shift ID. The internal
    /// methods read and update these maps in place, so the order of calls from the engine decides
    /// what each calculation sees.
    /// </summary>
    internal class AdherenceDataCalculator
    {
        #region Class level fields

        /// <summary>
        /// Set to the PKey of the first VoiceMediaServer found in the constructor. Newly added
        /// employees are filed under this server until a state change names their real device. It
        /// stays Guid.Empty when the manager has no voice media server.
        /// </summary>
        Guid m_defaultVoiceMediaServerID = Guid.Empty;

        /// <summary>
        /// Both bounds start at MinValue, which the guarded methods treat as uninitialised.
        /// performAdherenceCalculations uses m_toDateTime minus one day as the earliest moment it
        /// looks for schedule boundaries.
        /// </summary>
        DateTime m_fromDateTime;
        DateTime m_toDateTime;

        /// <summary>
        /// The latest AgentStateChange per employee. Its key set also serves as the list of known
        /// employees: synchronizeEmployeesList adds entries with state Unknown at MinValue and
        /// removes employees no longer scheduled.
        /// </summary>
        Dictionary<Guid, AgentStateChange> m_lastAgentStateChangesByEmployee;
        /// <summary>
        /// What the last calculation for each employee changed, stamped with the time it ran for.
        /// HandleAgentStateChanged ignores employees without an entry, and it reverses this record
        /// when a change arrives dated before TimeStamp.
        /// </summary>
        Dictionary<Guid, AdherenceRecordsChanges> m_lastDateTimeOfRecordsChangesByEmployee;
        /// <summary>
        /// Keyed by shift ID. Embedded events reach their shift's summary through
        /// m_parentShiftIDLookup.
        /// </summary>
        Dictionary<Guid, OutOfAdherenceSummary> m_adherenceSummariesByShiftID;
        /// <summary>
        /// An ActualEnd of DateTime.MinValue marks the record as still open.
        /// </summary>
        Dictionary<Guid, ActualTimeEventRecord> m_actualTimeEventRecordsByEventID;
        /// <summary>
        /// Records for each event, sorted by StartTime. The last entry is treated as the current
        /// record, and it is open while its EndTime is DateTime.MinValue.
        /// </summary>
        Dictionary<Guid, SortedList<DateTime, OutOfAdherenceRecord>> m_outOfAdherenceRecordsByEventID;
        /// <summary>
        /// Maps every registered event to the shift whose summary it feeds. Shift events map to
        /// themselves.
        /// </summary>
        Dictionary<Guid, Guid> m_parentShiftIDLookup;
        ScheduledEventProvider m_scheduledEventProvider;

        /// <summary>
        /// Pulse uses this map to pick the employees whose adherence it recalculates.
        /// </summary>
        Dictionary<Guid, List<Guid>> m_employeesByMediaDevice;
        /// <summary>
        /// Reverse of m_employeesByMediaDevice. The two maps are updated together when an employee
        /// moves device.
        /// </summary>
        Dictionary<Guid, Guid> m_mediaDevicesByEmployee;

        /// <summary>
        /// Makes the replay of queued past state changes happen once, on the first pulse.
        /// </summary>
        bool m_firstPulseReceived;

        /// <summary>
        /// Filled by AddPastAgentStateChange and drained during the first-pulse replay. Only the
        /// head of each queue is compared against schedule boundaries, so changes must be queued in
        /// time order.
        /// </summary>
        Dictionary<Guid, Queue<AgentStateChange>> m_pastAgentStateChanges;
        /// <summary>
        /// A true flag makes the next performAdherenceCalculations call for that employee run the
        /// full calculation even without a state or schedule change. The flag is cleared as soon as
        /// it is read.
        /// </summary>
        Dictionary<Guid, bool> m_forceCalculationFlagByEmployee;

        bool m_showConsoleWriteLines;

        #endregion



        #region Constructors

        /// <summary>
        /// Creates empty maps and one empty employee list for each VoiceMediaServer in mgr.Media.
        /// Dictionary.Add throws if two servers share a PKey. The date range stays unset until
        /// RepositionOnNewDateTime runs.
        /// </summary>
        internal AdherenceDataCalculator(StatisticMgr mgr, bool showConsoleWriteLines)
        {
            this.m_showConsoleWriteLines = showConsoleWriteLines;

            this.m_fromDateTime = DateTime.MinValue;
            this.m_toDateTime = DateTime.MinValue;

            this.m_firstPulseReceived = false;
            this.m_pastAgentStateChanges = new Dictionary<Guid, Queue<AgentStateChange>>();
            this.m_lastAgentStateChangesByEmployee = new Dictionary<Guid, AgentStateChange>();
            this.m_lastDateTimeOfRecordsChangesByEmployee = new Dictionary<Guid, AdherenceRecordsChanges>();

            this.m_adherenceSummariesByShiftID = new Dictionary<Guid, OutOfAdherenceSummary>();
            this.m_actualTimeEventRecordsByEventID = new Dictionary<Guid, ActualTimeEventRecord>();
            this.m_outOfAdherenceRecordsByEventID = new Dictionary<Guid, SortedList<DateTime, OutOfAdherenceRecord>>();
            this.m_parentShiftIDLookup = new Dictionary<Guid, Guid>();

            this.m_employeesByMediaDevice = new Dictionary<Guid, List<Guid>>();
            this.m_mediaDevicesByEmployee = new Dictionary<Guid, Guid>();
            this.m_forceCalculationFlagByEmployee = new Dictionary<Guid, bool>();

            foreach (var vms in mgr.Media.Values.OfType<VoiceMediaServer>())
            {
                var vmsID = vms.PKey;
                // The first voice server enumerated becomes the default device for employees not
                // yet seen on any device.
                if (m_defaultVoiceMediaServerID == Guid.Empty) m_defaultVoiceMediaServerID = vmsID;
                m_employeesByMediaDevice.Add(vmsID, new List<Guid>());
            }

            this.m_scheduledEventProvider = new ScheduledEventProvider();
        }

        #endregion



        #region Internal events

        internal event OutOfAdherenceRecordChangedHandler OutOfAdherenceRecordChanged;
        /// <summary>
        /// Writes the change to the console when enabled and to the logger at Level.All, then
        /// raises OutOfAdherenceRecordChanged. With no subscribers only the logging happens.
        /// </summary>
        void OnOutOfAdherenceRecordChanged(
            AdherenceRecordsOperation operation,
            OutOfAdherenceRecord record)
        {
            if (m_showConsoleWriteLines)
                Console.WriteLine("@@@@@ OutOfAdherenceRecordChanged {0}, Employee: {1}, start: {2}, end: {3}, out of adherence {4}, actual state: {5}, event type {6}, event id: {7}, reson code: {8}",
                    operation.ToString(),
                    record.EmployeeID,
                    record.StartTime,
                    record.EndTime,
                    record.OutOfAdherence,
                    ((AgentStates)record.ActualState).ToString(),
                    record.EventType,
                    record.EventID,
                    record.ReasonCode);

            if (Logger.ShouldLog(Level.All))
                Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                    "OutOfAdherenceRecordChanged {0}, Employee: {1}, start: {2}, end: {3}, out of adherence {4}, actual state: {5}, event type {6}, event id: {7}, reson code: {8}",
                    operation.ToString(),
                    record.EmployeeID,
                    record.StartTime,
                    record.EndTime,
                    record.OutOfAdherence,
                    ((AgentStates)record.ActualState).ToString(),
                    record.EventType,
                    record.EventID,
                    record.ReasonCode);

            // The argument is built even when nobody is subscribed, so subscribers receive the
            // record object itself inside the wrapper.
            var arg = new OutOfAdherenceRecordChangedEventArg(operation, record);

            if (OutOfAdherenceRecordChanged != null) OutOfAdherenceRecordChanged(arg);
        }

        internal event ActualTimeEventRecordChangedHandler ActualTimeEventRecordChanged;
        /// <summary>
        /// Same logging-then-raise pattern as the out-of-adherence handler. The employee ID is
        /// passed separately because ActualTimeEventRecord carries no employee.
        /// </summary>
        void OnActualTimeEventRecordChanged(
            AdherenceRecordsOperation operation,
            Guid employeeID,
            ActualTimeEventRecord record)
        {
            if (m_showConsoleWriteLines)
                Console.WriteLine("@@@@@ ActualTimeEventRecordChanged {0}, Employee: {1}, start: {2}, end: {3}, event type: {4}, event id: {5}",
                    operation.ToString(),
                    employeeID,
                    record.ActualStart,
                    record.ActualEnd,
                    record.EventType,
                    record.EventID);
            if (Logger.ShouldLog(Level.All))
                Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                    "ActualTimeEventRecordChanged {0}, Employee: {1}, start: {2}, end: {3}, event type: {4}, event id: {5}",
                    operation.ToString(),
                    employeeID,
                    record.ActualStart,
                    record.ActualEnd,
                    record.EventType,
                    record.EventID);

            var arg = new ActualTimeEventRecordChangedEventArg(operation, employeeID, record);

            if (ActualTimeEventRecordChanged != null) ActualTimeEventRecordChanged(arg);
        }

        internal event OutOfAdherenceSummaryChangedHandler OutOfAdherenceSummaryChanged;
        /// <summary>
        /// The summary object itself is handed to subscribers, not a copy. Later calls to
        /// updateOutOfAdherenceSummary mutate that same instance.
        /// </summary>
        void OnOutOfAdherenceSummaryChanged(OutOfAdherenceSummary summary)
        {
            if (m_showConsoleWriteLines)
                Console.WriteLine("@@@@@ OutOfAdherenceSummaryChanged event id: {0}, percentage: {1}, total time: {2}",
                    summary.EventID,
                    summary.AdherencePercentage,
                    summary.TotalTime);
            if (Logger.ShouldLog(Level.All))
                Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                    "OutOfAdherenceSummaryChanged event id: {0}, percentage: {1}, total time: {2}",
                    summary.EventID,
                    summary.AdherencePercentage,
                    summary.TotalTime);

            if (OutOfAdherenceSummaryChanged != null) OutOfAdherenceSummaryChanged(summary);
        }

        internal event EmployeeAdherenceChangedHandler EmployeeAdherenceChanged;
        /// <summary>
        /// Reports the employee's current status together with the event they are scheduled in.
        /// HandleAgentStateChanged passes inAdherence true with Guid.Empty and EventType.None when
        /// no event applies.
        /// </summary>
        void OnEmployeeAdherenceChanged(
            Guid employeeID,
            bool inAdherence,
            AgentStates acdState,
            Guid makeBusyCode,
            Guid timeEventID,
            EventType timeEventType,
            DateTime timeEventActualStart)
        {
            var arg = new EmployeeAdherenceChangedEventArg(
                employeeID, inAdherence, acdState, makeBusyCode, timeEventID, timeEventType, timeEventActualStart);

            if (EmployeeAdherenceChanged != null) EmployeeAdherenceChanged(arg);
        }

        #endregion



        #region Internal methods for AdherenceEngine to make calls to AdherenceDataCalculator

        /// <summary>
        /// The provider's events are captured before synchronizeEmployeesList reloads employees.
        /// synchronizeEventsList needs that earlier set to tell added events from deleted ones.
        /// </summary>
        internal void RefreshEmployees()
        {
            if (this.m_fromDateTime == DateTime.MinValue || this.m_toDateTime == DateTime.MinValue)
                throw new Exception("From and To dates un-initialized.");

            var previousEvents = m_scheduledEventProvider.GetAllScheduledEvents();

            // CurrentEmployeesList
            synchronizeEmployeesList();

            // RefreshEmployees may change what schedule we're looking at
            synchronizeEventsList(previousEvents);
        }

        /// <summary>
        /// Reloads all schedules and compares them with the earlier events. It then closes open
        /// out-of-adherence records at the current wall-clock time and flags every known employee,
        /// so the next calculation for each runs in full.
        /// </summary>
        internal void LoadAdherenceData()
        {
            if (this.m_fromDateTime == DateTime.MinValue || this.m_toDateTime == DateTime.MinValue)
                throw new Exception("From and To dates un-initialized.");

            // Must be read before LoadSchedules, otherwise the comparison would see no difference.
            var previousEvents = m_scheduledEventProvider.GetAllScheduledEvents();

            // NOTE: It's ok to call the the ScheduledEventProvider's LoadSchedules()
            // because events know when they're over.
            m_scheduledEventProvider.LoadSchedules();
            synchronizeEventsList(previousEvents);

            // Until the integration can guarantee 100% that an AgentStateChange will be sent
            // to us at the end of each Shift, Embedded or Break parent them, we must be prepared
            // to close outstanding OutOfAdherence records manually for every event.  The integration
            // team has looked into this and this is my understanding of the results.
            // For normal shifts in adherence, there is always an AgentState change at the end of the shift.
            // For over midnight shifts, however, if the employee remains in adherence for the remaining period
            // within the next day's shift, there is no AgentState change.  Therefore we assume there will be no
            // embedded/break events within the over-midnight period.
            CloseAllOpenOutOfAdherenceRecords();

            // The keys of m_lastAgentStateChangesByEmployee are the known employees. The indexer
            // adds or overwrites flags in a different dictionary, so enumerating these keys is not
            // disturbed.
            foreach (Guid employeeID in m_lastAgentStateChangesByEmployee.Keys)
                m_forceCalculationFlagByEmployee[employeeID] = true;
        }

        /// <summary>
        /// Moves the calculator to a new range. It resets per-event actual records and summaries,
        /// reloads schedules and employees, compares events against the earlier set, and then
        /// reloads records that carry over midnight from the database.
        /// </summary>
        internal void RepositionOnNewDateTime(DateTime fromDateTime, DateTime toDateTime)
        {
            this.m_fromDateTime = fromDateTime;
            this.m_toDateTime = toDateTime;

            // Cleared because loadOverMidnightData refills this map with Add, which throws on a
            // key that is already present. Out-of-adherence lists are left to
            // synchronizeEventsList, which closes and removes them per deleted event.
            this.m_actualTimeEventRecordsByEventID.Clear();
            this.m_adherenceSummariesByShiftID.Clear();

            var previousEvents = m_scheduledEventProvider.GetAllScheduledEvents();

            // load new data (closes OperningAdherenceRecords at end of existing events)
            m_scheduledEventProvider.RepositionOnNewDateTime(fromDateTime, toDateTime);
            synchronizeEmployeesList();
            synchronizeEventsList(previousEvents);

            // restore the TimeEvent and OutOfAdherenceRecord data which overlaps into the current day.
            // NOTE: this must be done after the synchronizeEvents method has been called because these
            // are the keys into each item.  The key is not the event frome the previous day, but the
            // event from the new day which already exists.
            loadOverMidnightData();
        }

        /// <summary>
        /// Reloads one employee's schedule, compares the events, and forces that employee's next
        /// calculation. The indexer adds the flag if the employee had none.
        /// </summary>
        internal void RefreshEmployeeSchedule(Guid employeeID)
        {
            if (this.m_fromDateTime == DateTime.MinValue || this.m_toDateTime == DateTime.MinValue)
                throw new Exception("From and To dates un-initialized.");

            var previousEvents = m_scheduledEventProvider.GetAllScheduledEvents();

            m_scheduledEventProvider.LoadSchedule(employeeID);
            synchronizeEventsList(previousEvents);

            m_forceCalculationFlagByEmployee[employeeID] = true;
        }

        /// <summary>
        /// Same as LoadAdherenceData without closing open records: reload, compare, then force a
        /// full calculation for every employee with a flag.
        /// </summary>
        internal void RefreshAllEmployeeSchedules()
        {
            if (this.m_fromDateTime == DateTime.MinValue || this.m_toDateTime == DateTime.MinValue)
                throw new Exception("From and To dates un-initialized.");

            var previousEvents = m_scheduledEventProvider.GetAllScheduledEvents();

            m_scheduledEventProvider.LoadSchedules();
            synchronizeEventsList(previousEvents);


            // force the re-calculation of all adherence data
            Guid[] empKeys = new Guid[m_forceCalculationFlagByEmployee.Keys.Count];
            // The keys are copied first because assigning through the indexer of the dictionary
            // being enumerated would invalidate its key enumerator.
            m_forceCalculationFlagByEmployee.Keys.CopyTo(empKeys, 0);
            foreach (Guid employeeID in empKeys)
                m_forceCalculationFlagByEmployee[employeeID] = true;
        }

        /// <summary>
        /// Handles a live state change in four steps. It ignores employees not set up by
        /// synchronizeEmployeesList, moves the employee to the reported media device, and undoes
        /// the previous calculation if this change is dated before it. Finally it recalculates, or
        /// reports the employee as in adherence with no event when no schedule applies.
        /// </summary>
        internal void HandleAgentStateChanged(AgentStateChange agentStateChange)
        {
            var employeeID = agentStateChange.EmployeeID;

            if (Logger.ShouldLog(Level.All))
                Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                    "HandleAgentStateChanged started: {0}, {1}, {2}", agentStateChange.DateTimeOfChange, employeeID, agentStateChange.AgentState.ToString());

            // Employees only get an entry here through synchronizeEmployeesList, so state changes
            // for unscheduled employees are dropped.
            if (!m_lastDateTimeOfRecordsChangesByEmployee.ContainsKey(employeeID))
                return;

            #region Handle unexpected state and media device changes
            var currentMediaDevice = agentStateChange.MediaPkey;
            var previousMediaDevice = m_mediaDevicesByEmployee[employeeID];
            // The new device must already be a key in m_employeesByMediaDevice, which the
            // constructor fills with the voice media servers. The indexer throws for any other
            // device.
            if (previousMediaDevice != currentMediaDevice)
            {
                m_mediaDevicesByEmployee[employeeID] = currentMediaDevice;
                m_employeesByMediaDevice[previousMediaDevice].Remove(employeeID);
                m_employeesByMediaDevice[currentMediaDevice].Add(employeeID);
            }
            #endregion

            #region Handle changes before what we've already recorded.
            var lastRecordsChanges = m_lastDateTimeOfRecordsChangesByEmployee[employeeID];
            var lastRecordsChangeDateTime = lastRecordsChanges.TimeStamp;
            var dateTimeOfChange = agentStateChange.DateTimeOfChange;

            // make this AgentStateChange the last in the chain;
            // we'll update it as appropriate a few lines down from
            // the out of order processing block.
            this.m_lastAgentStateChangesByEmployee[employeeID] = agentStateChange;

            // based upon what was affected by the agent state change when it was
            // first processed, examine the records to determine whether
            // - they have not be re-calculated since it was first processed
            // - the employee is the same
            // - the event is the same
            if (dateTimeOfChange < lastRecordsChangeDateTime)
            {
                #region Actual Time Events
                if (lastRecordsChanges.ActualTimeEventRecordAffected != Guid.Empty)
                {
                    Guid eventID = lastRecordsChanges.ActualTimeEventRecordAffected;
                    var actualTimeEventRecord = m_actualTimeEventRecordsByEventID[eventID];

                    // A record created by the last calculation is dropped entirely, and
                    // subscribers are told it was removed.
                    if (lastRecordsChanges.ActualTimeEventRecordAction == AdherenceRecordsOperation.Created)
                    {
                        m_actualTimeEventRecordsByEventID.Remove(eventID);
                        OnActualTimeEventRecordChanged(
                            AdherenceRecordsOperation.Removed,
                            employeeID,
                            actualTimeEventRecord);
                    }
                    else if (lastRecordsChanges.ActualTimeEventRecordAction == AdherenceRecordsOperation.Closed)
                    {
                        actualTimeEventRecord.ActualEnd = DateTime.MinValue;
                        OnActualTimeEventRecordChanged(
                            AdherenceRecordsOperation.ReOpened,
                            employeeID,
                            actualTimeEventRecord);
                    }
                    else
                    {
                        // Any other action, which performAdherenceCalculations only ever sets to
                        // ReOpened, is reversed by closing the record again at the end time saved
                        // when it was reopened.
                        actualTimeEventRecord.ActualEnd = lastRecordsChanges.ActualTimeEventRecordClosedDateTime;
                        OnActualTimeEventRecordChanged(
                            AdherenceRecordsOperation.Closed,
                            employeeID,
                            actualTimeEventRecord);
                    }
                }
                #endregion

                #region OutOfAdherence Records
                // The last record in the event's list is taken to be the one the previous
                // calculation created. The summary is then recomputed as of the earlier change
                // time.
                if (lastRecordsChanges.OutOfAdherenceRecordCreated != Guid.Empty)
                {
                    var records = m_outOfAdherenceRecordsByEventID[lastRecordsChanges.OutOfAdherenceRecordCreated];
                    if (records.Count > 0)
                    {
                        // SortedList exposes Values by index in StartTime order, so the last index
                        // is the latest-starting record.
                        var record = records.Values[records.Count - 1];
                        records.RemoveAt(records.Count - 1);
                        OnOutOfAdherenceRecordChanged(AdherenceRecordsOperation.Removed, record);
                        updateOutOfAdherenceSummary(lastRecordsChanges.OutOfAdherenceRecordCreated, dateTimeOfChange);
                    }
                }

                // A record closed by the previous calculation is reopened by resetting its EndTime
                // to MinValue.
                if (lastRecordsChanges.OutOfAdherenceRecordClosed != Guid.Empty)
                {
                    var records = m_outOfAdherenceRecordsByEventID[lastRecordsChanges.OutOfAdherenceRecordClosed];
                    if (records.Count > 0)
                    {
                        var record = records.Values[records.Count - 1];
                        records.Values[records.Count - 1].EndTime = DateTime.MinValue;
                        OnOutOfAdherenceRecordChanged(AdherenceRecordsOperation.ReOpened, record);
                        updateOutOfAdherenceSummary(lastRecordsChanges.OutOfAdherenceRecordClosed, dateTimeOfChange);
                    }
                }
                #endregion
            }
            #endregion

            #region Handle normal AgentStateChanges (should execute on every agent state change).

            if (m_lastAgentStateChangesByEmployee.ContainsKey(employeeID) &&
                Logger.ShouldLog(Level.All))
            {
                Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                    "HandleAgentStateChanged state after change: {0}, {1}", employeeID, m_lastAgentStateChangesByEmployee[employeeID].AgentState.ToString());
            }

            // The state change is calculated if an event is running at its time. It is also
            // calculated if the previous event ended exactly then, so records on that event can
            // still be closed. Otherwise no schedule applies and the employee is reported in
            // adherence.
            if (m_scheduledEventProvider.GetCurrentScheduledEvent(employeeID, dateTimeOfChange) != null)
                performAdherenceCalculations(employeeID, agentStateChange.DateTimeOfChange, true);
            else
            {
                var previousEvent = m_scheduledEventProvider.GetPreviousScheduledEvent(employeeID, dateTimeOfChange);
                if (previousEvent != null && previousEvent.End == dateTimeOfChange)
                    performAdherenceCalculations(employeeID, agentStateChange.DateTimeOfChange, true);
                else
                    OnEmployeeAdherenceChanged(
                        employeeID, true, agentStateChange.AgentState,
                        agentStateChange.ReasonCode, Guid.Empty, EventType.None, DateTime.MinValue);
            }
            #endregion
        }

        /// <summary>
        /// Replays queued past changes on the first pulse only. It then runs a calculation for each
        /// employee filed under the pulse's device at the pulse's server time, with
        /// agentStateChanged false. Such a calculation does real work only when a schedule boundary
        /// has passed or the employee's force flag is set.
        /// </summary>
        internal void Pulse(ACDRecordsPulse pulse)
        {
            if (!m_firstPulseReceived)
                CalculateAdherenceAllEmployees(pulse);

            var currentMediaDevice = pulse.MediaPkey;
            // Pulses from a device that was not a voice media server at construction have no
            // employee list and are skipped.
            if (m_employeesByMediaDevice.ContainsKey(currentMediaDevice))
            {
                foreach (Guid employeeID in m_employeesByMediaDevice[currentMediaDevice])
                    // we've already determined which device media each employee belongs to.
                    performAdherenceCalculations(employeeID, pulse.ServerTime, false);
            }
        }

        /// <summary>
        /// The flag is set before the replay, so any later pulse skips this method even if the
        /// replay stops partway.
        /// </summary>
        void CalculateAdherenceAllEmployees(ACDRecordsPulse pulse)
        {
            m_firstPulseReceived = true;

            // this method is only supposed to be called within the context of the very first pulse
            // received by AdherenceEngine.
            //
            // When this method is called, all status changes which have been queued up on the adherence engine
            // need to be calculated/recalculated up to the time of this pulse, while the agent state changes
            // have to be taken into account in the right order.  We don't know for sure what value the adherence
            // engine sets to AgentStateChange.DateTimeOfChange, but I can only assume it's DateTime.Now.  So that was
            // passed into here.
            // the agent state changes have been queued in check with their timestamps.  We don't care so much about those
            // dateTimes being the right/current datetimes.  We only use those to place the status change into the proper sequence.
            // then the pulse is the last packet received in the stream of objects from AdherenceEngine to this method.
            // therefore, any AgentStateChange might affect what the calculation would be for any other AgentStateChange...so we have to consider
            // them as integral to this calculation if we're going to be thorough in why we do calculations periodically.

            if (Logger.ShouldLog(Level.All))
                Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                    "CalculateAdherenceAllEmployees started");

            // Only employees currently filed under the pulse's device are replayed. Queues of
            // employees on other devices are not drained here.
            foreach (var employeeID in m_employeesByMediaDevice[pulse.MediaPkey])
            {
                var previousScheduleStateChange = DateTime.MinValue;
                Queue<AgentStateChange> agentStateChangesByEmployee = null;

                if (m_pastAgentStateChanges.ContainsKey(employeeID))
                    agentStateChangesByEmployee = m_pastAgentStateChanges[employeeID];

                // determine the order of what is going to be done with in each loop
                while (true)
                {
                    var dateTime = DateTime.MaxValue;
                    var nextScheduleStateChange = m_scheduledEventProvider.GetNextScheduleStateChangeDateTime(employeeID, previousScheduleStateChange);
                    // An absent or empty queue counts as MaxValue, so the schedule boundary is
                    // always chosen.
                    var nextAgentStateChange = agentStateChangesByEmployee == null || agentStateChangesByEmployee.Count == 0 ? DateTime.MaxValue : agentStateChangesByEmployee.Peek().DateTimeOfChange;

                    if (nextScheduleStateChange < nextAgentStateChange)
                    {
                        dateTime = nextScheduleStateChange;
                        previousScheduleStateChange = nextScheduleStateChange;
                    }
                    else if (nextScheduleStateChange == nextAgentStateChange)
                    {
                        previousScheduleStateChange = nextScheduleStateChange;
                        dateTime = nextAgentStateChange;
                        if (agentStateChangesByEmployee != null && agentStateChangesByEmployee.Count > 0 && m_lastAgentStateChangesByEmployee.ContainsKey(employeeID))
                        {
                            var agentStateChange = agentStateChangesByEmployee.Dequeue();
                            m_lastAgentStateChangesByEmployee[employeeID] = agentStateChange;
                        }
                    }
                    else
                    {
                        dateTime = nextAgentStateChange;
                        if (m_lastAgentStateChangesByEmployee.ContainsKey(employeeID))
                        {
                            var agentStateChange = agentStateChangesByEmployee.Dequeue();
                            m_lastAgentStateChangesByEmployee[employeeID] = agentStateChange;
                        }
                    }
                    // The loop ends at the first moment at or after the pulse's server time, which
                    // is left for normal pulses. When both sources are exhausted, the MaxValue
                    // moment also ends the loop.
                    if (dateTime >= pulse.ServerTime)
                        break;
                    // agentStateChanged is true whenever the chosen moment came from the queue,
                    // including ties with a schedule boundary.
                    performAdherenceCalculations(employeeID, dateTime, (dateTime == nextAgentStateChange));
                }

                if (m_lastAgentStateChangesByEmployee.ContainsKey(employeeID) &&
                    Logger.ShouldLog(Level.All))
                {
                    Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                        "CalculateAdherenceAllEmployees state after the calculation: {0}, {1}",
                        employeeID,
                        m_lastAgentStateChangesByEmployee[employeeID].AgentState.ToString());
                }
            }
        }

        /// <summary>
        /// Changes are appended without sorting. The replay only looks at the head of each queue,
        /// so callers must add each employee's changes oldest first.
        /// </summary>
        internal void AddPastAgentStateChange(AgentStateChange agentStateChange)
        {
            var employeeID = agentStateChange.EmployeeID;
            if (!m_pastAgentStateChanges.ContainsKey(employeeID))
                m_pastAgentStateChanges.Add(employeeID, new Queue<AgentStateChange>());
            m_pastAgentStateChanges[employeeID].Enqueue(agentStateChange);
        }

        /// <summary>
        /// Closes the last open record of each event at the current wall-clock time, through the
        /// one-argument overload.
        /// </summary>
        internal void CloseAllOpenOutOfAdherenceRecords()
        {
            // See note in StatisticMgr.RefreshEmployees() for why we close for every event.
            foreach (Guid eventID in m_outOfAdherenceRecordsByEventID.Keys)
                closeLastOutOfAdherenceRecord(eventID);
        }
        #endregion



        #region Private methods

        /// <summary>
        /// This method updates the CurrentEmployeesList to match
        /// all employees currently in the database.
        /// </summary>
        void synchronizeEmployeesList()
        {
            if (this.m_fromDateTime == DateTime.MinValue || this.m_toDateTime == DateTime.MinValue)
                throw new Exception("From and To dates un-initialized.");

            // the ScheduledEventProvider.SynchronizeEmployeeList will only get us a list of what
            // employees are still left in the database.  we still need to determine whether some
            // were removed or added, and what can be done about it.
            m_scheduledEventProvider.SynchronizeEmployeeList();

            // take care of those removed first
            foreach (Guid employeeID in new List<Guid>(m_lastAgentStateChangesByEmployee.Keys))
            {
                if (!AdherenceData.ScheduledEmployees.Contains(employeeID))
                {
                    Guid mediaID;

                    // It's possible we don't know anythin about the media device which this employee
                    // was attached to (employee was removed from ACD when AdherenceEngine was stopped
                    // or perhaps never know about because they've never been logged into the ACD
                    // since jaltaRen has been installed on the system.
                    if (m_mediaDevicesByEmployee.ContainsKey(employeeID))
                    {
                        mediaID = m_mediaDevicesByEmployee[employeeID];
                        m_mediaDevicesByEmployee.Remove(employeeID);
                        m_employeesByMediaDevice[mediaID].Remove(employeeID);

                        m_forceCalculationFlagByEmployee.Remove(employeeID);

                        // The log reads the last state before that entry is removed further down,
                        // so the removal must stay after this call.
                        if (Logger.ShouldLog(Level.All))
                            Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                                "Employee was removed from the CurrentEmployeesList: {0}, {1}", employeeID, m_lastAgentStateChangesByEmployee[employeeID].AgentState.ToString());
                    }
                    else
                    {
                        if (Logger.ShouldLog(Level.All))
                            Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                                "NULL Employee for in CurrentEmployeesList for ID: {0}", employeeID);
                    }

                    // Both per-employee maps are cleared even when no media device was known, so
                    // later state changes for this employee are ignored.
                    m_lastAgentStateChangesByEmployee.Remove(employeeID);
                    m_lastDateTimeOfRecordsChangesByEmployee.Remove(employeeID);
                }
            }

            // take care of any newly added ones
            // we can't rely upon the ScheduledEventProvider's CurrentEmployeesList to determine
            // what employees are being added because that is taken care of in every LoadSchedule()
            // the status of added employees is up to each agent state change.
            foreach (Guid employeeID in AdherenceData.ScheduledEmployees)
            {
                // A new employee starts on the default voice server, with state Unknown and a
                // records stamp of MinValue, and no forced calculation. Because the stamp is
                // MinValue, the first calculation searches for boundaries from one day before
                // m_toDateTime.
                if (!m_lastAgentStateChangesByEmployee.ContainsKey(employeeID))
                {
                    m_mediaDevicesByEmployee.Add(employeeID, m_defaultVoiceMediaServerID);
                    m_employeesByMediaDevice[m_defaultVoiceMediaServerID].Add(employeeID);

                    var lastRecordsChanges = new AdherenceRecordsChanges();
                    lastRecordsChanges.TimeStamp = DateTime.MinValue;
                    m_lastDateTimeOfRecordsChangesByEmployee.Add(employeeID, lastRecordsChanges);

                    var lastAgentStateChanges = new AgentStateChange();
                    lastAgentStateChanges.AgentState = AgentStates.Unknown;
                    lastAgentStateChanges.DateTimeOfChange = DateTime.MinValue;
                    m_lastAgentStateChangesByEmployee.Add(employeeID, lastAgentStateChanges);

                    m_forceCalculationFlagByEmployee.Add(employeeID, false);

                    if (Logger.ShouldLog(Level.All))
                        Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                            "Employee was added to the CurrentEmployeesList: {0}, {1}", employeeID, m_lastAgentStateChangesByEmployee[employeeID].AgentState.ToString());
                }
            }
        }

        /// <summary>
        /// Sorts events into added, deleted and still-present sets by comparing IDs between the
        /// earlier and current provider sets. Added events get an empty record list and a parent
        /// shift mapping. Deleted events have their last record closed and their entries removed.
        /// Shifts now assigned to another employee have their last record closed.
        /// </summary>
        void synchronizeEventsList(Dictionary<Guid, ScheduledEvent> previousEvents)
        {
            var events = m_scheduledEventProvider.GetAllScheduledEvents();

            // gracefully close all out of adherence records for deleted events
            // we could also do this iteratively, by keeping track of what we've
            // examined.  The problem is that dictionaries do not define how they
            // are sorted in any particular order, suggesting it might be random.
            // In fact, in debug mode they appear to naturally list in the order
            // in which they were added, but when release compiled they're a real
            // mess.
            Dictionary<Guid, ScheduledEvent> addedEvents = new Dictionary<Guid, ScheduledEvent>();
            foreach (ScheduledEvent newEvent in events.Values)
            {
                Guid eventID = newEvent.EventID;
                if (!previousEvents.ContainsKey(eventID))
                    addedEvents.Add(eventID, newEvent);
            }

            // For still-present events, the earlier ScheduledEvent object is kept, since only its
            // ID and earlier employee are used below.
            Dictionary<Guid, ScheduledEvent> coexistentEvents = new Dictionary<Guid, ScheduledEvent>();
            Dictionary<Guid, ScheduledEvent> deletedEvents = new Dictionary<Guid, ScheduledEvent>();

            foreach (ScheduledEvent newEvent in previousEvents.Values)
            {
                Guid eventID = newEvent.EventID;
                if (events.ContainsKey(eventID))
                    coexistentEvents.Add(eventID, newEvent);
                else
                    deletedEvents.Add(eventID, newEvent);
            }

            #region Handle New Event Changes
            foreach (ScheduledEvent eventInfo in addedEvents.Values)
            {
                // Any event that is not a ShiftEvent is handled as an EmbeddedEvent, and its
                // ParentShift decides which summary it feeds.
                if (eventInfo is ShiftEvent)
                {
                    ShiftEvent shiftEvent = eventInfo as ShiftEvent;
                    m_parentShiftIDLookup[shiftEvent.EventID] = shiftEvent.EventID;
                    // The indexer replaces any list already stored under this ID with an empty
                    // one.
                    m_outOfAdherenceRecordsByEventID[shiftEvent.EventID] = new SortedList<DateTime, OutOfAdherenceRecord>();
                }
                else
                {
                    EmbeddedEvent embeddedEvent = eventInfo as EmbeddedEvent;
                    m_parentShiftIDLookup[embeddedEvent.EventID] = embeddedEvent.ParentShift.EventID;
                    m_outOfAdherenceRecordsByEventID[embeddedEvent.EventID] = new SortedList<DateTime, OutOfAdherenceRecord>();
                }
            }
            #endregion

            #region Handle Missing Event Changes
            foreach (var eventID in deletedEvents.Keys)
            {
                // Closing must happen before the list is removed, because
                // closeLastOutOfAdherenceRecord finds the record through that list.
                closeLastOutOfAdherenceRecord(eventID);
                if (m_outOfAdherenceRecordsByEventID.ContainsKey(eventID)) m_outOfAdherenceRecordsByEventID.Remove(eventID);
                if (m_parentShiftIDLookup.ContainsKey(eventID)) m_parentShiftIDLookup.Remove(eventID);
            }
            #endregion

            #region Handle changes in number of employees working certain schedules
            // Only shifts are checked for a change of employee. The cast of the earlier event is
            // valid because the same ID was a ShiftEvent in the current set.
            foreach (ShiftEvent coexistentEvent in coexistentEvents.Values.OfType<ShiftEvent>())
            {
                Guid newEventID = coexistentEvent.EventID;
                Guid newEmployeeID = coexistentEvent.EmployeeID;
                Guid previousEmployeeID = ((ShiftEvent)previousEvents[newEventID]).EmployeeID;

                // The open record belongs to the earlier employee, so it is closed at the current
                // wall-clock time rather than carried over to the new one.
                if (newEmployeeID != previousEmployeeID)
                    closeLastOutOfAdherenceRecord(newEventID);
            }
            #endregion
        }

        /// <summary>
        /// Calls a stored procedure with the current range and reads two result sets. The first
        /// holds actual time event rows (event, type byte, start, optional end). The second holds
        /// out-of-adherence rows (event, type byte, start, state byte, reason, employee, optional
        /// end).
        /// </summary>
        void loadOverMidnightData()
        {
            if (this.m_fromDateTime == DateTime.MinValue || this.m_toDateTime == DateTime.MinValue)
                throw new Exception("From and To dates un-initialized.");

            using (var sqlConnection = AdherenceData.GetNewOpenSqlConnection())
            {
                var sqlCommand = new SqlCommand("[proc_CCS_SA_GetOverMidnightAdherenceData]", sqlConnection)
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = {
                    {"@FromDateTime", System.Data.SqlDbType.DateTime}
                    }
                };
                // @FromDateTime is declared in the initializer and @ToDateTime added afterwards.
                // Both are sent as SqlDbType.DateTime.
                sqlCommand.Parameters["@FromDateTime"].Value = this.m_fromDateTime;
                sqlCommand.Parameters.Add("@ToDateTime", System.Data.SqlDbType.DateTime);
                sqlCommand.Parameters["@ToDateTime"].Value = this.m_toDateTime;

                using (var sqlDataReader = sqlCommand.ExecuteReader())
                {
                    while (sqlDataReader.Read())
                    {
                        Guid eventID = sqlDataReader.GetGuid(0);
                        EventType eventType = (EventType)sqlDataReader.GetByte(1);
                        DateTime actualStart = sqlDataReader.GetDateTime(2);
                        var record = new ActualTimeEventRecord(eventID, eventType, actualStart);
                        if (!sqlDataReader.IsDBNull(3)) record.ActualEnd = sqlDataReader.GetDateTime(3);
                        // Add throws on a repeated event ID, which is why RepositionOnNewDateTime
                        // clears this map before calling here.
                        m_actualTimeEventRecordsByEventID.Add(eventID, record);
                    }

                    // Moves the reader from the actual time event rows to the out-of-adherence
                    // rows.
                    sqlDataReader.NextResult();
                    while (sqlDataReader.Read())
                    {
                        Guid eventID = sqlDataReader.GetGuid(0);
                        EventType eventType = (EventType)sqlDataReader.GetByte(1);
                        DateTime startTime = sqlDataReader.GetDateTime(2);
                        byte actualState = sqlDataReader.GetByte(3);
                        Guid reasonCode = sqlDataReader.GetGuid(4);
                        Guid employeeID = sqlDataReader.GetGuid(5);
                        var record = new OutOfAdherenceRecord(eventID, eventType, startTime, actualState, reasonCode, employeeID);
                        if (!sqlDataReader.IsDBNull(6)) record.EndTime = sqlDataReader.GetDateTime(6);
                        // The indexer requires a record list for the event, which
                        // synchronizeEventsList creates for current events. A row whose start time
                        // is already present is skipped, so the first row for a start time wins.
                        if (!m_outOfAdherenceRecordsByEventID[eventID].ContainsKey(startTime))
                            m_outOfAdherenceRecordsByEventID[eventID].Add(startTime, record);
                    }

                    sqlDataReader.Close();
                }
            }
        }

        /// <summary>
        /// Calculates one employee at one moment. The moment is pulled back to the next schedule
        /// boundary if one passed since the last calculation. When forced, on a state change or on
        /// a boundary, it updates actual time records, closes and creates out-of-adherence records,
        /// and reports status. In every case it stores a new AdherenceRecordsChanges stamped with
        /// the moment used.
        /// </summary>
        void performAdherenceCalculations(Guid employeeID, DateTime dateTime, bool agentStateChanged)
        {
            var lastRecordsChanges = m_lastDateTimeOfRecordsChangesByEmployee[employeeID];

            DateTime putativeLastTimeCheck;
            // The search starts from the later of the last stamp and one tick before m_toDateTime
            // minus a day. Example: with m_toDateTime at Tue 00:00 and a stamp of MinValue, the
            // search starts at Sun 23:59:59.9999999, so a boundary at exactly Mon 00:00 still
            // counts.
            if (lastRecordsChanges.TimeStamp < (m_toDateTime.AddDays(-1)))
                putativeLastTimeCheck = m_toDateTime.AddDays(-1).AddTicks(-1);
            else
                putativeLastTimeCheck = lastRecordsChanges.TimeStamp;
            var nextScheduleStateChangeDateTime = m_scheduledEventProvider.GetNextScheduleStateChangeDateTime(employeeID, putativeLastTimeCheck);

            // At most one boundary is handled per call. Example: stamp 9:30, boundaries at 10:00
            // and 10:05, pulse at 10:07. This call runs for 10:00 and the next call picks up
            // 10:05, because the new stamp is 10:00.
            var scheduleChanges = putativeLastTimeCheck < nextScheduleStateChangeDateTime && nextScheduleStateChangeDateTime <= dateTime;
            if (scheduleChanges) dateTime = nextScheduleStateChangeDateTime;

            var recordsChanges = new AdherenceRecordsChanges();
            recordsChanges.TimeStamp = dateTime;

            var forceCalculationFlag = m_forceCalculationFlagByEmployee[employeeID];
            // The force flag is consumed whether or not anything else changes.
            if (forceCalculationFlag) m_forceCalculationFlagByEmployee[employeeID] = false;

            if (forceCalculationFlag || agentStateChanged || scheduleChanges)
            {
                if (m_lastAgentStateChangesByEmployee.ContainsKey(employeeID) &&
                    Logger.ShouldLog(Level.All))
                {
                    Logger.Log(Level.All, new Token(typeof(AdherenceEngine)),
                         "Performing adherence calculations: {0}, {1}, {2}", dateTime, employeeID, m_lastAgentStateChangesByEmployee[employeeID].AgentState.ToString());
                }

                // The state comes from the stored last change, so callers must update
                // m_lastAgentStateChangesByEmployee before calling.
                var agentStateChange = m_lastAgentStateChangesByEmployee[employeeID];
                var agentState = agentStateChange.AgentState;
                var reasonCode = agentStateChange.ReasonCode;

                #region The schedule moved from one event to the next without agent state change

                // Crossing a boundary closes the previous event's actual record at the boundary
                // time, if it is still open and the event has ended by then.
                if (scheduleChanges)
                {
                    var previousScheduledEvent = m_scheduledEventProvider.GetPreviousScheduledEvent(employeeID, dateTime);
                    if (previousScheduledEvent != null && !(previousScheduledEvent is UnScheduledEvent))
                    {
                        Guid eventID = previousScheduledEvent.EventID;

                        ActualTimeEventRecord actualTimeEventRecord = null;
                        if (m_actualTimeEventRecordsByEventID.ContainsKey(eventID)) actualTimeEventRecord = m_actualTimeEventRecordsByEventID[eventID];

                        if (actualTimeEventRecord != null && actualTimeEventRecord.ActualEnd == DateTime.MinValue && previousScheduledEvent.End <= dateTime)
                        {
                            actualTimeEventRecord.ActualEnd = dateTime;
                            OnActualTimeEventRecordChanged(AdherenceRecordsOperation.Closed, employeeID, actualTimeEventRecord);
                            recordsChanges.ActualTimeEventRecordAffected = eventID;
                            recordsChanges.ActualTimeEventRecordAction = AdherenceRecordsOperation.Closed;
                        }
                    }
                }
                #endregion

                #region Update Actual Time Events

                // Runs for each event scheduled at this moment, for example a shift and a break
                // inside it. Only the last event touched is kept in recordsChanges, because each
                // update overwrites the affected ID and action.
                foreach (ScheduledEvent scheduledEvent in m_scheduledEventProvider.GetScheduledEvents(employeeID, dateTime))
                {
                    if (!(scheduledEvent is UnScheduledEvent))
                    {
                        Guid eventID = scheduledEvent.EventID;

                        ActualTimeEventRecord actualTimeEventRecord = null;
                        if (m_actualTimeEventRecordsByEventID.ContainsKey(eventID)) actualTimeEventRecord = m_actualTimeEventRecordsByEventID[eventID];

                        bool eventInAdherence = AdherenceData.InAdherence(agentState, reasonCode, scheduledEvent.EventTypeID);

                        if (actualTimeEventRecord == null)
                        {
                            // if the employee's events result in being in an aparent out-of-adherence situation, there will
                            // always be another agent state change which takes them out of or ends the scheduled event.
                            if (eventInAdherence && agentState != AgentStates.Logged_Out && agentState != AgentStates.Unknown)
                            {
                                var newActualTimeEventRecord = new ActualTimeEventRecord(eventID, getEventType(scheduledEvent), dateTime);
                                m_actualTimeEventRecordsByEventID.Add(eventID, newActualTimeEventRecord);
                                OnActualTimeEventRecordChanged(AdherenceRecordsOperation.Created, employeeID, newActualTimeEventRecord);
                                recordsChanges.ActualTimeEventRecordAffected = eventID;
                                recordsChanges.ActualTimeEventRecordAction = AdherenceRecordsOperation.Created;
                            }
                        }
                        else
                        {
                            if (actualTimeEventRecord.ActualEnd == DateTime.MinValue)
                            {
                                // close a valid actual time event record
                                if ((!eventInAdherence && agentStateChanged) || (scheduleChanges && scheduledEvent.End == dateTime))
                                {
                                    actualTimeEventRecord.ActualEnd = dateTime;
                                    OnActualTimeEventRecordChanged(AdherenceRecordsOperation.Closed, employeeID, actualTimeEventRecord);
                                    recordsChanges.ActualTimeEventRecordAffected = eventID;
                                    recordsChanges.ActualTimeEventRecordAction = AdherenceRecordsOperation.Closed;
                                }
                            }
                            else
                            {
                                // reopen a closed actual time event record when the employee is back in adherence
                                // or when the schedule changed and the scheduled event is still taking place;
                                // the actual event record's end is then MinValue again.
                                if (eventInAdherence || (scheduleChanges && dateTime < scheduledEvent.End))
                                {
                                    // The earlier end is saved so an out-of-order state change can
                                    // close the record again at the same time.
                                    var previousActualEnd = actualTimeEventRecord.ActualEnd;
                                    actualTimeEventRecord.ActualEnd = DateTime.MinValue;
                                    OnActualTimeEventRecordChanged(AdherenceRecordsOperation.ReOpened, employeeID, actualTimeEventRecord);
                                    recordsChanges.ActualTimeEventRecordAffected = eventID;
                                    recordsChanges.ActualTimeEventRecordAction = AdherenceRecordsOperation.ReOpened;
                                    recordsChanges.ActualTimeEventRecordClosedDateTime = previousActualEnd;
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Close OutOfAdherence records

                // With a boundary, the record on the event that just ended is closed. With a state
                // change, the record on the running event is closed. A forced calculation with
                // neither closes nothing.
                ScheduledEvent closeOutOfAdherenceRecordOnEvent = null;
                if (scheduleChanges)
                    closeOutOfAdherenceRecordOnEvent = m_scheduledEventProvider.GetPreviousScheduledEvent(employeeID, dateTime);
                else if (agentStateChanged)
                    closeOutOfAdherenceRecordOnEvent = m_scheduledEventProvider.GetCurrentScheduledEvent(employeeID, dateTime);

                if (closeOutOfAdherenceRecordOnEvent != null && !(closeOutOfAdherenceRecordOnEvent is UnScheduledEvent))
                {
                    Guid eventID = closeOutOfAdherenceRecordOnEvent.EventID;
                    // The indexer requires the event to have a record list from
                    // synchronizeEventsList.
                    var records = m_outOfAdherenceRecordsByEventID[eventID];
                    if (records.Count > 0)
                    {
                        var record = records.Values[records.Count - 1];
                        // Only the latest record is examined, and only if it is still open.
                        if (record.EndTime == DateTime.MinValue)
                        {
                            record.EndTime = dateTime;
                            OnOutOfAdherenceRecordChanged(AdherenceRecordsOperation.Closed, record);
                            updateOutOfAdherenceSummary(eventID, dateTime);
                            recordsChanges.OutOfAdherenceRecordClosed = eventID;
                        }
                    }
                }
                #endregion

                #region Create OutOfAdherence records

                var inAdherence = m_scheduledEventProvider.InAdherence(employeeID, dateTime, agentState, reasonCode);

                // This overload takes the state and reason code, so the chosen event can depend on
                // them as well as on the time.
                var currentEvent = m_scheduledEventProvider.GetCurrentScheduledEvent(employeeID, dateTime, agentState, reasonCode);
                if (!inAdherence && currentEvent != null && !(currentEvent is UnScheduledEvent))
                {
                    // The provider decides whether another record may start for this event at this
                    // moment. A refusal leaves the employee out of adherence without a new record.
                    if (m_scheduledEventProvider.CanCreateNewOutOfAdherenceRecord(currentEvent, dateTime))
                    {
                        var outOfAdherenceRecord = createNewOutOfAdherenceRecord(employeeID, currentEvent, dateTime, agentStateChange);
                        OnOutOfAdherenceRecordChanged(AdherenceRecordsOperation.Created, outOfAdherenceRecord);
                        recordsChanges.OutOfAdherenceRecordCreated = currentEvent.EventID;
                    }
                }
                #endregion

                // Defaults reported when no event is running.
                Guid timeEventID = Guid.Empty;
                EventType timeEventType = EventType.None;
                DateTime timeEventActualStart = DateTime.MinValue;

                if (currentEvent != null)
                {
                    timeEventID = currentEvent.EventID;
                    timeEventType = getEventType(currentEvent);

                    // The actual start stays MinValue when no actual record exists for the current
                    // event.
                    if (m_actualTimeEventRecordsByEventID.ContainsKey(timeEventID))
                        timeEventActualStart = m_actualTimeEventRecordsByEventID[timeEventID].ActualStart;
                }

                OnEmployeeAdherenceChanged(
                    employeeID, inAdherence, agentState,
                    reasonCode, timeEventID, timeEventType, timeEventActualStart);

            }
            // Written even when no calculation ran. An empty record then replaces the earlier
            // changes, so a later out-of-order change has nothing to reverse.
            m_lastDateTimeOfRecordsChangesByEmployee[employeeID] = recordsChanges;
        }

        #region Helper methods

        /// <summary>
        /// Files the record under the event's list by StartTime. A record already there with the
        /// same start is replaced, so two calculations at one instant leave only the later record.
        /// </summary>
        OutOfAdherenceRecord createNewOutOfAdherenceRecord(Guid employeeID, ScheduledEvent scheduledEvent, DateTime dateTime, AgentStateChange agentStateChange)
        {
            var record = new OutOfAdherenceRecord(
                scheduledEvent.EventID,
                getEventType(scheduledEvent),
                dateTime,
                (byte)agentStateChange.AgentState,
                agentStateChange.ReasonCode,
                employeeID);

            if (m_outOfAdherenceRecordsByEventID[scheduledEvent.EventID].ContainsKey(record.StartTime))
                m_outOfAdherenceRecordsByEventID[scheduledEvent.EventID][record.StartTime] = record;
            else
                m_outOfAdherenceRecordsByEventID[scheduledEvent.EventID].Add(record.StartTime, record);

            return record;
        }

        /// <summary>
        /// Uses the wall-clock time, not a calculation time, as the end.
        /// </summary>
        void closeLastOutOfAdherenceRecord(Guid eventID)
        {
            closeLastOutOfAdherenceRecord(eventID, DateTime.Now);
        }

        void closeLastOutOfAdherenceRecord(Guid eventID, DateTime dateTime)
        {
            if (m_outOfAdherenceRecordsByEventID.ContainsKey(eventID))
            {
                var records = m_outOfAdherenceRecordsByEventID[eventID];
                if (records.Count > 0)
                {
                    var record = records.Values[records.Count - 1];
                    // Records of employees no longer known are left open, and closed records are
                    // not touched again.
                    if (m_lastAgentStateChangesByEmployee.ContainsKey(record.EmployeeID) &&
                        record.EndTime == DateTime.MinValue)
                    {
                        record.EndTime = dateTime;
                        OnOutOfAdherenceRecordChanged(AdherenceRecordsOperation.Closed, record);
                        updateOutOfAdherenceSummary(eventID, dateTime);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the shift summary as of dateTime. The elapsed part of the shift is clamped
        /// between zero and its duration. Out-of-adherence time is summed from the records filed
        /// under the shift ID itself. Example: shift 9:00 to 17:00, dateTime 11:00, 12 minutes out
        /// gives (120 - 12) / 120 = 0.9. The summary event is raised only when the shift is found.
        /// </summary>
        void updateOutOfAdherenceSummary(Guid eventID, DateTime dateTime)
        {
            var summary = getOutOfAdherenceSummary(eventID);
            var shift = m_scheduledEventProvider.GetScheduledEvent(summary.EventID) as ShiftEvent;
            if (shift != null)
            {
                // dateTime at or before the start gives zero. Inside the shift it gives the time
                // elapsed. From the end on it gives the full duration.
                var adjustedShiftDuration = dateTime <= shift.Start ? TimeSpan.Zero :
                    dateTime < shift.End ? dateTime - shift.Start
                                         : shift.Duration;
                // Before the shift begins there is nothing to measure, so the summary reports zero
                // time and full adherence without dividing by zero.
                if (adjustedShiftDuration == TimeSpan.Zero)
                {
                    summary.TotalTime = TimeSpan.Zero;
                    summary.AdherencePercentage = 1.0f;
                }
                else
                {
                    var totalOutOfAdherence = TimeSpan.Zero;
                    foreach (var record in m_outOfAdherenceRecordsByEventID[summary.EventID].Values)
                        totalOutOfAdherence += record.OutOfAdherence;

                    summary.TotalTime = totalOutOfAdherence;
                    summary.AdherencePercentage = Convert.ToSingle((adjustedShiftDuration.TotalMinutes - summary.TotalTime.TotalMinutes) / adjustedShiftDuration.TotalMinutes);
                }
                OnOutOfAdherenceSummaryChanged(summary);
            }
        }

        /// <summary>
        /// Finds or lazily creates the summary for the event's parent shift. The lookup indexer
        /// throws for an event that synchronizeEventsList never registered.
        /// </summary>
        OutOfAdherenceSummary getOutOfAdherenceSummary(Guid eventID)
        {
            OutOfAdherenceSummary summary = null;
            Guid shiftID = m_parentShiftIDLookup[eventID];

            if (m_adherenceSummariesByShiftID.ContainsKey(shiftID))
                summary = m_adherenceSummariesByShiftID[shiftID];
            else
            {
                summary = new OutOfAdherenceSummary(shiftID, TimeSpan.Zero);
                m_adherenceSummariesByShiftID.Add(shiftID, summary);
            }

            return summary;
        }

        /// <summary>
        /// Shifts map to Shift and embedded events marked IsJob map to Job. Every other event,
        /// including non-embedded ones, maps to Break.
        /// </summary>
        EventType getEventType(ScheduledEvent scheduledEvent)
        {
            if (scheduledEvent is ShiftEvent)
                return EventType.Shift;

            return (isJob(scheduledEvent) ? EventType.Job : EventType.Break);
        }

        bool isJob(ScheduledEvent scheduledEvent)
        {
            return scheduledEvent is EmbeddedEvent && ((EmbeddedEvent)scheduledEvent).IsJob;
        }

        #endregion
        #endregion
    }
}
