using Aspose.Recurrence;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// Responsible for managing recurrence.
    /// </summary>
    public class RecurrenceManager
    {
        #region Table column names

        private const string TimeEventIDColumn = "TimeEventID";
        private const string StartDateTimeColumn = "StartDateTime";
        private const string EndDateTimeColumn = "EndDateTime";
        private const string EventTypeColumn = "EventType";
        private const string ScheduleIDColumn = "ScheduleID";

        private const string CannotOverrideConflicts = "Cannot override conflicts during Recurrence generation without loading the data";

        #endregion

        private static RecurrenceLogDump m_logDump;

        /// <summary>
        /// The singleton instance of this class.
        /// </summary>
        protected static RecurrenceManager m_instance;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        static RecurrenceManager()
        {
            // The single shared instance is created once, when the type is first used.
            m_instance = new RecurrenceManager();
        }
        /// <summary>
        /// Protected Constructor to prevent any other
        /// instantiations of this object.
        /// </summary>
        protected RecurrenceManager() { }

        #endregion

        /// <summary>
        /// Initializes the Recurrence Manager
        /// </summary>
        public static void Init()
        {
            // The license must be loaded before the factory creates recurrence objects.
            RecurrenceFactory.LoadLicense();
        }

        #region Public events

        /// <summary>
        /// Occurs whenever a recurrence is generated
        /// </summary>
        public event EventHandler GeneratingRecurrence;

        /// <summary>
        /// Occurs whenever a recurrence is generated
        /// </summary>
        public static event GeneratingRecurrenceProgressHandler GeneratingRecurrenceProgress;

        /// <summary>
        /// Occurs after a recurrence is generated
        /// </summary>
        public event EventHandler GeneratedRecurrence;

        /// <summary>
        /// Occurs whenever a recurrence is altered
        /// </summary>
        public event EventHandler AlteringRecurrence;

        /// <summary>
        /// Occurs after a recurrence is altered
        /// </summary>
        public event EventHandler AlteredRecurrence;

        /// <summary>
        /// Occurs whenever a recurrence is deleted
        /// </summary>
        public event EventHandler DeletingRecurrence;

        /// <summary>
        /// Occurs after a recurrence is deleted
        /// </summary>
        public event EventHandler DeletedRecurrence;

        /// <summary>
        /// Occurs whenever a recurrence is edited
        /// </summary>
        public event EventHandler EditingRecurrence;

        /// <summary>
        /// Occurs after a recurrence is edited
        /// </summary>
        public event EventHandler EditedRecurrence;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the instance of the SchedulingData.  Also used for the singleton of this class.
        /// </summary>
        public static RecurrenceManager Instance
        {
            get { return m_instance; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the end date of the last recurrence generated.
        /// </summary>
        public DateTime LastRecurrenceEndDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the LogDump
        /// </summary>
        public static RecurrenceLogDump LogDump
        {
            get { return m_logDump; }
        }

        #endregion

        #region Methods

        #region GenerateRecurrence

        /// <summary>
        /// Generates a recurrence based on the provided recurrence row and the time event row that will serve
        /// as the template for the new shifts.
        /// </summary>
        /// <param name="recurrenceRow">The recurrence row that contains the recurrence rule</param>
        /// <param name="templateRow">The template for the new shifts</param>
        /// <param name="holidayConflictDetected">The event triggered when a holiday is detected</param>
        /// <param name="unresolvableConflictDetected">The event triggered when an unresolvable conflict is detected</param>
        /// <param name="timeEventConflictDetected">The event triggered when a time event conflict is detected</param>
        /// <param name="copyNotes">Indicates if we have to copy shift notes.</param>
        /// <returns>0 No shifts generated, 1 Some shifts generated, -1 No shifts generated because of a user conflict</returns>
        public int GenerateRecurrence(TimeEventData.tblRecurrenceRow recurrenceRow, TimeEventData.tblPrimaryTimeEventRow templateRow, HolidayConflictDetectedHandler holidayConflictDetected, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected, bool copyNotes)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::GenerateRecurrence; recurrenceRow: {0}; templateRow: {1}; holidayConflictDetected: {2}; unresolvableConflictDetected: {3}; timeEventConflictDetected: {4}; copyNotes: {5}",
                                                            recurrenceRow, templateRow, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, copyNotes);
            return GenerateRecurrence(recurrenceRow, Guid.Empty, new Guid[] { templateRow.TimeEventID }, false, DateTime.Now, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, false, copyNotes);
        }

        // We put this here instead of overloading, because we need to generate recurrence, delete the existing recurrence
        // and continue using the existing generate recurrence.
        private int GenerateRecurrence(TimeEventData.tblRecurrenceRow recurrenceRow, Guid oldRecurrenceID, TimeEventData.tblPrimaryTimeEventRow templateRow, HolidayConflictDetectedHandler holidayConflictDetected, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected, bool suppressGenerateEvent, bool copyNotes)
        {
            return GenerateRecurrence(recurrenceRow, oldRecurrenceID, new Guid[] { templateRow.TimeEventID }, false, DateTime.Now, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, suppressGenerateEvent, copyNotes);
        }

        /// <summary>
        /// Generates recurrences of a week template for a certain week.
        /// </summary>
        /// <param name="templateRowIDs">The week template IDs that still exist in the DB.</param>
        /// <param name="recurrenceRowTemplate">The recurrence row template that will determine how the template will be recreated</param>
        /// <param name="weekStartDate">
        /// The date that the template starts on (e.g. if the template is for the week Feb 9 - Feb 15,
        /// this date should be Feb 9)
        /// </param>
        /// <param name="isWeekTemplate">Whether the recurrences are being created for a week template or not</param>
        /// <param name="holidayConflictDetected">The event triggered when a holiday is detected</param>
        /// <param name="unresolvableConflictDetected">The event triggered when an unresolvable conflict is detected</param>
        /// <param name="timeEventConflictDetected">The event triggered when a time event conflict is detected</param>
        /// <param name="copyNotes">Indicates if we have to copy shift notes.</param>
        /// <returns>0 No shifts generated, 1 Some shifts generated, -1 No shifts generated because of a user conflict</returns>
        public int GenerateRecurrence(TimeEventData.tblRecurrenceRow recurrenceRowTemplate, Guid[] templateRowIDs, bool isWeekTemplate, DateTime weekStartDate, DateTime weekEndDate, HolidayConflictDetectedHandler holidayConflictDetected, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected, bool copyNotes)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::GenerateRecurrence; recurrenceRowTemplate: {0}; templateRowIDs: {1}; isWeekTemplate: {2}; weekStartDate: {3}; weekEndDate: {4}; holidayConflictDetected: {5}; unresolvableConflictDetected: {6}; timeEventConflictDetected: {7}; copyNotes: {8};",
                                                          recurrenceRowTemplate, templateRowIDs, isWeekTemplate, weekStartDate, weekEndDate, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, copyNotes);
            return GenerateRecurrence(recurrenceRowTemplate, Guid.Empty, templateRowIDs, isWeekTemplate, weekStartDate, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, false, copyNotes);
        }

        // We put this here instead of overloading, because we need to generate recurrence, delete the existing recurrence
        // and continue using the existing generate recurrence.
        private int GenerateRecurrence(TimeEventData.tblRecurrenceRow recurrenceRowTemplate, Guid oldRecurrenceID, Guid[] templateRowIDs, bool isWeekTemplate, DateTime weekStartDate, HolidayConflictDetectedHandler holidayConflictDetected, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected, bool suppressGenerateEvent, bool copyNotes)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::GenerateRecurrence; recurrenceRowTemplate: {0}; templateRowIDs: {1}; isWeekTemplate: {2}; weekStartDate: {3}; holidayConflictDetected: {4}; unresolvableConflictDetected: {5}; timeEventConflictDetected: {6}; suppressGenerateEvent: {7} copyNotes: {8};\n {9}",
                                                          recurrenceRowTemplate, templateRowIDs, isWeekTemplate, weekStartDate, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, suppressGenerateEvent, copyNotes, Environment.StackTrace);

            // trigger the event
            if (!suppressGenerateEvent)
            {
                // The generating event is raised before the undo history is cleared, unless a
                // caller such as an edit raises its own events instead.
                OnGeneratingRecurrence();
            }

            // Reset the UndoManager
            UndoManager.Reset();

            DateArray recurrenceEventDates;
            int toReturn = CreateRecurrences(recurrenceRowTemplate, out recurrenceEventDates, templateRowIDs, isWeekTemplate, weekStartDate, holidayConflictDetected, oldRecurrenceID, unresolvableConflictDetected, timeEventConflictDetected, copyNotes);

            // No events generated.
            if (recurrenceEventDates.Count == 0)
            {
                if (!suppressGenerateEvent)
                {
                    OnGeneratedRecurrence(null);
                }
                return 0;
            }

            // Save the last recurrence date.
            LastRecurrenceEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];

            // Trigger generated event and give it the recurrence dates
            if (!suppressGenerateEvent)
            {
                // Affected dates are passed only for multi-template generation when the adherence
                // license is present. Otherwise handlers receive null.
                if (templateRowIDs.Length > 1 && ServerUpdateManager.IsLicensedForAdherence)
                {
                    List<DateTime> datesAffected = new List<DateTime>();
                    foreach (DateTime recurrenceRow in recurrenceEventDates)
                    {
                        datesAffected.Add(recurrenceRow);
                    }
                    OnGeneratedRecurrence(datesAffected);
                }
                else
                {
                    OnGeneratedRecurrence(null);
                }
            }

            return toReturn;
        }


        /// <summary>
        /// Creates recurrences.
        /// </summary>
        /// <param name="recurrenceRowTemplate">The recurrence row that contains the recurrence rule.</param>
        /// <param name="recurrenceEventDates"></param>
        /// <param name="templateRowIDs">The ID of the time event row that will serve as the template for the new shifts.</param>
        /// <param name="isWeekTemplate">True to indicate this is a week template and thus requires special handling.</param>
        /// <param name="weekStartDate"></param>
        /// <param name="holidayConflictDetected">The event triggered when a holiday is detected</param>
        /// <param name="oldRecurrenceID">The id of the recurrence we are regenerating. Guid.Empty if there is none</param>
        /// <param name="unresolvableConflictDetected">The event triggered when an unresolvable conflict is detected</param>
        /// <param name="timeEventConflictDetected">The event triggered when a time event conflict is detected</param>
        /// <param name="copyNotes">Indicates if we have to copy shift notes.</param>
        /// <returns>The number of new recurrence time events that were generated.</returns>
        private int CreateRecurrences(TimeEventData.tblRecurrenceRow recurrenceRowTemplate, out DateArray recurrenceEventDates, Guid[] templateRowIDs, bool isWeekTemplate, DateTime weekStartDate, HolidayConflictDetectedHandler holidayConflictDetected, Guid oldRecurrenceID, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected, bool copyNotes)
        {
            int rowsGenerated = 0;
            MultipleQueryResult holidayAllResult = MultipleQueryResult.None;
            MultipleQueryResult shiftAllResult = MultipleQueryResult.None;
            MultipleQueryResult shiftTradeAllResult = MultipleQueryResult.None;
            MultipleQueryResult timeOffAllResult = MultipleQueryResult.None;
            MultipleQueryResult scheduledTimeOffAllResult = MultipleQueryResult.None;
            int timeEventIDColumnOrdinal = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.TimeEventIDColumn.Ordinal;
            int startDateColumnOrdinal = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.StartDateTimeColumn.Ordinal;
            int endDateColumnOrdinal = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.EndDateTimeColumn.Ordinal;
            int notesColumnOrdinal = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NotesColumn.Ordinal;
            int shiftTimeEventColumnOrdinal = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.TimeEventIDColumn.Ordinal;
            int timeOffEventColumnOrdinal = SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.TimeEventIDColumn.Ordinal;
            int embeddedTimeEventColumnOrdinal = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.TimeEventIDColumn.Ordinal;
            int embeddedTimeParentShiftIDColumnOrdinal = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.ParentShiftIDColumn.Ordinal;
            int embeddedTimeEventNotesColumnOrdinal = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.NotesColumn.Ordinal;

            // Keys are the IDs of events deleted in this run. Later templates use them to skip
            // conflicts that are already gone.
            Dictionary<Guid, Guid> deletedTimeEvents = new Dictionary<Guid, Guid>(); // only used when the EventType is Shift, for recurrence overides
            recurrenceEventDates = new DateArray();
            RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRowTemplate);
            // Generation runs to DateTime.MaxValue, so the rule itself must be bounded by its end
            // date or its occurrence count.
            recurrence.GenerateOccurrences(recurrenceRowTemplate.StartDate, DateTime.MaxValue, recurrenceEventDates);

            int progressCount = 1;
            // The progress total counts one step before the loop, one step after copying each
            // template's values, one after resolving its conflicts, and one per occurrence date,
            // plus a spare step at the end. It uses the date count of the shared rule, not each
            // template's own dates. For example, 3 templates and a rule giving 5 dates make (2 +
            // 5) * 3 + 2 = 23. The reported progress may therefore stop short of or pass the total
            // when a template's own rule yields a different number of dates.
            int progressTotal = ((2 + recurrenceEventDates.Count) * templateRowIDs.Length) + 2;

            OnGeneratingRecurrenceProgress(progressCount, progressTotal);

            // No dates; don't bother proceeding.
            if (recurrenceEventDates.Count <= 0)
            {
                return rowsGenerated;
            }
            try
            {
                // Get primary time event IDs.
                var templateRows = new TimeEventData.tblPrimaryTimeEventRow[templateRowIDs.Length];
                var templates_SchedulingData = new TimeEventData[templateRowIDs.Length];
                var recurrenceRows = new TimeEventData.tblRecurrenceRow[templateRowIDs.Length];
                var recurrenceRowsDateArray = new DateArray[templateRowIDs.Length];

                int primaryTimeEventCount = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Count;
                m_logDump = new RecurrenceLogDump();

                for (int i = 0; i < templateRowIDs.Length; i++)
                {
                    templateRows[i] = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(templateRowIDs[i]);

                    bool addedTimeEventInfoToLocalDataSet = false;
                    // A template not present in memory, or deleted or detached there, is fetched
                    // from the server on its own. If it is missing there too, generation throws
                    // before any row is created.
                    if (templateRows[i] == null ||
                        templateRows[i].RowState == DataRowState.Deleted ||
                        templateRows[i].RowState == DataRowState.Detached)
                    {
                        addedTimeEventInfoToLocalDataSet = true;
                        templates_SchedulingData[i] = RemoteDataAccessManager.GetSingleTimeEvent(templateRowIDs[i]);
                        templateRows[i] = templates_SchedulingData[i].tblPrimaryTimeEvent.FindByTimeEventID(templateRowIDs[i]);

                        if (templateRows[i] == null ||
                            templateRows[i].RowState == DataRowState.Deleted ||
                            templateRows[i].RowState == DataRowState.Detached)
                        {
                            throw new InvalidOperationException(string.Format("Attempted to recur a non existent shift: {0}", templateRowIDs[i]));
                        }
                    }
                    else
                    {
                        templates_SchedulingData[i] = SchedulingData.Instance.TimeEventData;
                    }

                    recurrenceRows[i] = CreateRecurrenceRow(recurrenceRowTemplate, templateRowIDs, templateRows[i], isWeekTemplate, weekStartDate);

                    // Create a log dump.
                    m_logDump.AddParameters(RecurrenceModificationType.None, recurrenceRows[i], templateRows[i]);

                    // Figure out the generated event dates for this time event
                    recurrenceRowsDateArray[i] = new DateArray();
                    RecurrenceBase individualShiftRecurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRows[i]);
                    individualShiftRecurrence.GenerateOccurrences(recurrenceRows[i].StartDate, DateTime.MaxValue, recurrenceRowsDateArray[i]);

                    // Add this recurrence's time events to the local time event DB if there's any with this 
                    // recurrence on that template's employee
                    if (recurrenceRowsDateArray[i].Count > 0)
                    {
                        // Also add all the time events for each of these dates. --
                        // This is an expensive operation in memory.
                        SchedulingData.Instance.LoadEmployeeTimeEventsWithoutSynchronizingLists(
                            templateRows[i].EmployeeID, recurrenceRows[i].StartDate,
                            recurrenceRowsDateArray[i][recurrenceRowsDateArray[i].Count - 1].Date.AddDays(1));

                        // Loading the employee's events can replace rows in the shared dataset.
                        // The template row is looked up again so that later code works with the
                        // live row rather than a stale copy fetched from the server.
                        if (addedTimeEventInfoToLocalDataSet)
                        {
                            // the row may have been destroyed in memory
                            templateRows[i] = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(templateRowIDs[i]);
                            templates_SchedulingData[i] = SchedulingData.Instance.TimeEventData;
                        }
                    }
                }

                // If we added any rows, synchronize the lists.
                if (primaryTimeEventCount != SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Count)
                {
                    SchedulingData.Instance.SynchTimeEventList();
                }

                for (int templateIndex = 0; templateIndex < templateRowIDs.Length; templateIndex++)
                {
                    //Save dates for one individual shift
                    DateArray recurrenceEventDates_individualShift = recurrenceRowsDateArray[templateIndex];

                    //If there are any dates generated for individual shift then generate recurrences for each eventdates
                    if (recurrenceEventDates_individualShift.Count > 0)
                    {
                        //If the template row was destroyed in memory then skip it
                        if (templateRows[templateIndex].RowState == DataRowState.Deleted ||
                            templateRows[templateIndex].RowState == DataRowState.Detached)
                        {
                            // increment the progress.
                            progressCount++;
                            OnGeneratingRecurrenceProgress(progressCount, progressTotal);
                            continue;
                        }

                        // Copy the template row values.
                        #region Copy template row values
                        object[] baseValues = templateRows[templateIndex].ItemArray;
                        List<object[]> embeddedTimeEventValuesList = new List<object[]>();

                        baseValues[SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.RecurrenceIDColumn.Ordinal] = recurrenceRows[templateIndex].RecurrenceID;

                        var eventType = (EventType)templateRows[templateIndex].EventType;
                        object[] eventTypeValues = null;

                        // Handle shifts.
                        if (templateRows[templateIndex].EventType == (int)EventType.Shift)
                        {
                            // Copy event type values.
                            TimeEventData.tblShiftTimeEventRow shiftTimeEventRow =
                                templates_SchedulingData[templateIndex].tblShiftTimeEvent.FindByTimeEventID(templateRows[templateIndex].TimeEventID);
                            eventTypeValues = shiftTimeEventRow.ItemArray;

                            // Copy the breaks and jobs of the shift.
                            TimeEventData.tblEmbeddedTimeEventRow[] embeddedTimeEventRows = shiftTimeEventRow.GettblEmbeddedTimeEventRows();

                            if (embeddedTimeEventRows != null && embeddedTimeEventRows.Length > 0)
                            {
                                for (int j = 0; j < embeddedTimeEventRows.Length; j++)
                                {
                                    embeddedTimeEventValuesList.Add(embeddedTimeEventRows[j].ItemArray);
                                }
                            }
                        }
                        // Handle time offs.
                        else if (templateRows[templateIndex].EventType == (int)EventType.Timeoff)
                        {
                            // Copy event type values.
                            TimeEventData.tblTimeOffTimeEventRow shiftTimeEventRow =
                                templates_SchedulingData[templateIndex].tblTimeOffTimeEvent.FindByTimeEventID(templateRows[templateIndex].TimeEventID);
                            eventTypeValues = shiftTimeEventRow.ItemArray;
                        }

                        // increment the progress.
                        progressCount++;

                        OnGeneratingRecurrenceProgress(progressCount, progressTotal);
                        #endregion

                        var holidayConflictDates = new List<DateTime>();
                        // Don't check if the Alert Holiday preference is false OR the user have canceled all the holiday conflicts of this shift generation!!!
                        if (bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_SchedOnCompanyHoliday).Value) &&
                            (holidayAllResult != MultipleQueryResult.Cancel))
                        {
                            foreach (ConfigurationData.tblHolidayRow holidayRow in SchedulingData.Instance.ConfigurationData.tblHoliday)
                            {
                                if (holidayRow.Enabled)
                                {
                                    // Create recurrences.
                                    DateArray holidayRecurrenceEventDates = new DateArray();
                                    RecurrenceBase holidayRecurrence = CreateRecurrenceObjectFromHolidayRow(holidayRow);
                                    holidayRecurrence.GenerateOccurrences(recurrenceRows[templateIndex].StartDate, recurrenceEventDates_individualShift[recurrenceEventDates_individualShift.Count - 1].Date, holidayRecurrenceEventDates);

                                    foreach (DateTime holidayRecurrenceEventDate in holidayRecurrenceEventDates)
                                    {
                                        // the row may have been destroyed in memory
                                        if (templateRows[templateIndex].RowState == DataRowState.Deleted || templateRows[templateIndex].RowState == DataRowState.Detached)
                                            continue;

                                        // A holiday on the template's own date is never reported,
                                        // because the template row itself already exists on that
                                        // day.
                                        if (!templateRows[templateIndex].StartDateTime.Date.Equals(holidayRecurrenceEventDate.Date))
                                        {
                                            // BinarySearch is only valid because the occurrence
                                            // dates are in ascending order. A match means the
                                            // holiday falls on one of this template's occurrence
                                            // dates.
                                            if (recurrenceEventDates_individualShift.BinarySearch(holidayRecurrenceEventDate) > -1)
                                            {
                                                if (holidayAllResult == MultipleQueryResult.YesToAll)
                                                {
                                                    // holidayConflictDates is kept sorted and free of
                                                    // duplicates by inserting at the complement of the
                                                    // failed search index. It is the set of occurrence
                                                    // dates to skip for any reason (a holiday, a kept
                                                    // shift or time off, or an unresolvable trade), not
                                                    // only holidays.
                                                    int index = holidayConflictDates.BinarySearch(holidayRecurrenceEventDate);

                                                    if (index < 0)
                                                    {
                                                        holidayConflictDates.Insert(~index, holidayRecurrenceEventDate);
                                                    }
                                                }
                                                else
                                                {
                                                    MultipleQueryResult result = holidayConflictDetected.Invoke(templateRows[templateIndex].EmployeeID, holidayRow.HolidayID, holidayRecurrenceEventDate);

                                                    switch (result)
                                                    {
                                                        case MultipleQueryResult.No:
                                                            break;
                                                        case MultipleQueryResult.Cancel:
                                                            holidayAllResult = MultipleQueryResult.Cancel;
                                                            break;
                                                        case MultipleQueryResult.Yes:
                                                            break;
                                                        case MultipleQueryResult.YesToAll:
                                                            holidayAllResult = MultipleQueryResult.YesToAll;
                                                            break;
                                                        case MultipleQueryResult.None:
                                                        default:
                                                            throw new ArgumentException("Can't process a MultipleQueryResult.None value on Holiday conflicts");
                                                    }

                                                    switch (result)
                                                    {
                                                        case MultipleQueryResult.YesToAll:
                                                        case MultipleQueryResult.Yes:
                                                            int index = holidayConflictDates.BinarySearch(holidayRecurrenceEventDate);
                                                            if (index < 0)
                                                            {
                                                                holidayConflictDates.Insert(~index, holidayRecurrenceEventDate);
                                                            }
                                                            break;
                                                    }
                                                }
                                            }

                                            // On Cancel, the holiday loop stops for this holiday,
                                            // and the check below stops it for the remaining
                                            // holidays as well.
                                            if (holidayAllResult == MultipleQueryResult.Cancel)
                                                break;
                                        }
                                    }
                                }

                                if (holidayAllResult == MultipleQueryResult.Cancel)
                                    break;
                            }
                        }

                        DataTable dtActualConflictsToResolve = GetPossibleConflictTimeEvents(recurrenceEventDates_individualShift, templateRows[templateIndex],
                               recurrenceRows[templateIndex], oldRecurrenceID);

                        int conflictsCounter = 0;
                        if (dtActualConflictsToResolve.Rows.Count > 0)
                        {
                            #region Removing un saved primary time events.
                            // Loop through all the possible conflict times and delete any rows that have been flagged as so. 
                            // Since we don't save our time events until a whole calendar range is serviced, before we even 
                            // attempt to recur, we don't keep track of the deleted time events in memory, so we have to do 
                            // it manually in deletedTimeEvents using the Dictionary.Add method
                            for (int i = 0; i < dtActualConflictsToResolve.Rows.Count; i++)
                            {
                                DataRow possibleConflictTimeEvent = dtActualConflictsToResolve.Rows[i];

                                // A conflict row already deleted earlier in this run, while
                                // processing a previous template, would otherwise be offered to
                                // the user again. Deleting it here and calling AcceptChanges
                                // removes it from the table, so the row indexes used by the walk
                                // below stay contiguous.
                                if (deletedTimeEvents.ContainsKey((Guid)possibleConflictTimeEvent[RecurrenceConflicts.TimeEventID.ColumnName]))
                                {
                                    possibleConflictTimeEvent.Delete();
                                }
                            }

                            dtActualConflictsToResolve.AcceptChanges();
                            #endregion Removing un saved primary time events.

                            for (int recurrenceIndex = 0; recurrenceIndex < recurrenceEventDates_individualShift.Count; recurrenceIndex++)
                            {
                                // Conflicts table is false! bail out.
                                if (conflictsCounter >= dtActualConflictsToResolve.Rows.Count)
                                    break;

                                DateTime startDateTime = recurrenceEventDates_individualShift[recurrenceIndex].Date.Add(recurrenceRows[templateIndex].StartTime);
                                DateTime endDateTime = startDateTime.Add(recurrenceRows[templateIndex].Duration);
                                DataRow possibleConflictTimeEvent = dtActualConflictsToResolve.Rows[conflictsCounter];
                                // Loop through the conflicts table while the current conflict time is in the span of the new function date / time span.
                                while ((DateTime)possibleConflictTimeEvent[StartDateTimeColumn] < endDateTime)
                                {
                                    // The template's own row is returned by the conflict query
                                    // too, and it must not conflict with itself.
                                    if ((Guid)possibleConflictTimeEvent[TimeEventIDColumn] != templateRows[templateIndex].TimeEventID
                                        && TimesConflict((DateTime)possibleConflictTimeEvent[StartDateTimeColumn], (DateTime)possibleConflictTimeEvent[EndDateTimeColumn], startDateTime, endDateTime))
                                    {
                                        switch ((EventType)possibleConflictTimeEvent[EventTypeColumn])
                                        {
                                            case EventType.Shift:

                                                // A conflicting shift whose schedule is not loaded
                                                // in memory cannot be edited here. The occurrence is
                                                // always skipped, whatever the user answers. The
                                                // question is asked only until YesToAll is given.
                                                if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID((Guid)possibleConflictTimeEvent[ScheduleIDColumn]) == null)
                                                {
                                                    if (shiftTradeAllResult != MultipleQueryResult.YesToAll)
                                                    {
                                                        if (unresolvableConflictDetected.Invoke(templateRows[templateIndex].EmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.Shift) == MultipleQueryResult.YesToAll)
                                                        {
                                                            shiftTradeAllResult = MultipleQueryResult.YesToAll;
                                                        }
                                                    }

                                                    int index = holidayConflictDates.BinarySearch(recurrenceEventDates_individualShift[recurrenceIndex]);

                                                    if (index < 0)
                                                    {
                                                        holidayConflictDates.Insert(~index, recurrenceEventDates_individualShift[recurrenceIndex]);
                                                    }
                                                }
                                                else
                                                {
                                                    if (shiftAllResult == MultipleQueryResult.YesToAll)
                                                    {
                                                        int index = holidayConflictDates.BinarySearch(recurrenceEventDates_individualShift[recurrenceIndex]);

                                                        if (index < 0)
                                                        {
                                                            holidayConflictDates.Insert(~index, recurrenceEventDates_individualShift[recurrenceIndex]);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A Cancel given earlier means every later conflict
                                                        // of this type is overwritten: the existing row is
                                                        // deleted without asking again.
                                                        if (shiftAllResult == MultipleQueryResult.Cancel)
                                                        {
                                                            if (!DeleteTimeEventConflictRow(possibleConflictTimeEvent, deletedTimeEvents))
                                                            {
                                                                // Returning -1 stops generation at once. Rows added
                                                                // or deleted earlier in this call stay in the
                                                                // in-memory tables.
                                                                return -1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            MultipleQueryResult result = timeEventConflictDetected.Invoke(templateRows[templateIndex].EmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.Shift);

                                                            switch (result)
                                                            {
                                                                case MultipleQueryResult.No:
                                                                    break;
                                                                case MultipleQueryResult.Cancel:
                                                                    shiftAllResult = MultipleQueryResult.Cancel;
                                                                    break;
                                                                case MultipleQueryResult.Yes:
                                                                    break;
                                                                case MultipleQueryResult.YesToAll:
                                                                    shiftAllResult = MultipleQueryResult.YesToAll;
                                                                    break;
                                                                case MultipleQueryResult.None:
                                                                default:
                                                                    throw new ArgumentException("Can't process a MultipleQueryResult.None value on Shift conflicts");
                                                            }

                                                            // Yes and YesToAll keep the existing event and skip
                                                            // the new occurrence. No and Cancel delete the
                                                            // existing event so the occurrence can be created. A
                                                            // false return from the delete means the conflict
                                                            // row was not in memory and had not been deleted in
                                                            // this run, and generation stops with -1.
                                                            switch (result)
                                                            {
                                                                case MultipleQueryResult.YesToAll:
                                                                case MultipleQueryResult.Yes:
                                                                    // Keep the existing shift and skip this occurrence.
                                                                    int index = holidayConflictDates.BinarySearch(recurrenceEventDates_individualShift[recurrenceIndex]);

                                                                    if (index < 0)
                                                                    {
                                                                        holidayConflictDates.Insert(~index, recurrenceEventDates_individualShift[recurrenceIndex]);
                                                                    }

                                                                    break;
                                                                case MultipleQueryResult.No:
                                                                case MultipleQueryResult.Cancel:
                                                                    if (!DeleteTimeEventConflictRow(possibleConflictTimeEvent, deletedTimeEvents))
                                                                    {
                                                                        return -1;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            case EventType.Timeoff:
                                                if (timeOffAllResult == MultipleQueryResult.YesToAll)
                                                {
                                                    int index = holidayConflictDates.BinarySearch(recurrenceEventDates_individualShift[recurrenceIndex]);

                                                    if (index < 0)
                                                    {
                                                        holidayConflictDates.Insert(~index, recurrenceEventDates_individualShift[recurrenceIndex]);
                                                    }
                                                }
                                                else
                                                {
                                                    if (timeOffAllResult == MultipleQueryResult.Cancel)
                                                    {
                                                        if (!DeleteTimeEventConflictRow(possibleConflictTimeEvent, deletedTimeEvents))
                                                        {
                                                            return -1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        MultipleQueryResult result = timeEventConflictDetected.Invoke(templateRows[templateIndex].EmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.Timeoff);

                                                        switch (result)
                                                        {
                                                            case MultipleQueryResult.No:
                                                                break;
                                                            case MultipleQueryResult.Cancel:
                                                                timeOffAllResult = MultipleQueryResult.Cancel;
                                                                break;
                                                            case MultipleQueryResult.Yes:
                                                                break;
                                                            case MultipleQueryResult.YesToAll:
                                                                timeOffAllResult = MultipleQueryResult.YesToAll;
                                                                break;
                                                            case MultipleQueryResult.None:
                                                            default:
                                                                throw new ArgumentException("Can't process a MultipleQueryResult.None value on Time Off conflicts");
                                                        }

                                                        switch (result)
                                                        {
                                                            case MultipleQueryResult.YesToAll:
                                                            case MultipleQueryResult.Yes:
                                                                int index = holidayConflictDates.BinarySearch(recurrenceEventDates_individualShift[recurrenceIndex]);

                                                                if (index < 0)
                                                                {
                                                                    holidayConflictDates.Insert(~index, recurrenceEventDates_individualShift[recurrenceIndex]);
                                                                }
                                                                break;
                                                            case MultipleQueryResult.No:
                                                            case MultipleQueryResult.Cancel:
                                                                if (!DeleteTimeEventConflictRow(possibleConflictTimeEvent, deletedTimeEvents))
                                                                {
                                                                    return -1;
                                                                }
                                                                break;
                                                        }
                                                    }
                                                }
                                                break;
                                            case EventType.ScheduledTimeOff:
                                                if (scheduledTimeOffAllResult == MultipleQueryResult.YesToAll)
                                                {
                                                    int index = holidayConflictDates.BinarySearch(recurrenceEventDates_individualShift[recurrenceIndex]);

                                                    if (index < 0)
                                                    {
                                                        holidayConflictDates.Insert(~index, recurrenceEventDates_individualShift[recurrenceIndex]);
                                                    }
                                                }
                                                else
                                                {
                                                    if (scheduledTimeOffAllResult == MultipleQueryResult.Cancel)
                                                    {
                                                        if (!DeleteTimeEventConflictRow(possibleConflictTimeEvent, deletedTimeEvents))
                                                        {
                                                            return -1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        MultipleQueryResult result = timeEventConflictDetected.Invoke(templateRows[templateIndex].EmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.ScheduledTimeOff);

                                                        switch (result)
                                                        {
                                                            case MultipleQueryResult.No:
                                                                break;
                                                            case MultipleQueryResult.Cancel:
                                                                scheduledTimeOffAllResult = MultipleQueryResult.Cancel;
                                                                break;
                                                            case MultipleQueryResult.Yes:
                                                                break;
                                                            case MultipleQueryResult.YesToAll:
                                                                scheduledTimeOffAllResult = MultipleQueryResult.YesToAll;
                                                                break;
                                                            case MultipleQueryResult.None:
                                                            default:
                                                                throw new ArgumentException("Can't process a MultipleQueryResult.None value on Time Off conflicts");
                                                        }

                                                        switch (result)
                                                        {
                                                            case MultipleQueryResult.YesToAll:
                                                            case MultipleQueryResult.Yes:
                                                                int index = holidayConflictDates.BinarySearch(recurrenceEventDates_individualShift[recurrenceIndex]);

                                                                if (index < 0)
                                                                {
                                                                    holidayConflictDates.Insert(~index, recurrenceEventDates_individualShift[recurrenceIndex]);
                                                                }
                                                                break;
                                                            case MultipleQueryResult.No:
                                                            case MultipleQueryResult.Cancel:
                                                                if (!DeleteTimeEventConflictRow(possibleConflictTimeEvent, deletedTimeEvents))
                                                                {
                                                                    return -1;
                                                                }
                                                                break;
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }

                                    // Move to the next index.  Also make sure we're not pointing at an invalid index in the table
                                    conflictsCounter++;
                                    if (conflictsCounter >= dtActualConflictsToResolve.Rows.Count)
                                        break;

                                    possibleConflictTimeEvent = dtActualConflictsToResolve.Rows[conflictsCounter];
                                }
                            }
                        }

                        // increment the progress.
                        progressCount++;

                        OnGeneratingRecurrenceProgress(progressCount, progressTotal);

                        // Save the new times as tblPrimaryTimeEvents with a recurrence ID.
                        for (int recurrenceIndex = 0; recurrenceIndex < recurrenceEventDates_individualShift.Count; recurrenceIndex++)
                        {
                            DateTime newEventDate = recurrenceEventDates_individualShift[recurrenceIndex];

                            // If it's not a holiday date and doesn't have a conflict then save it.
                            if (holidayConflictDates.BinarySearch(newEventDate) <= -1)
                            {
                                DateTime startDateTime = newEventDate.Add(recurrenceRows[templateIndex].StartTime);
                                DateTime endDateTime = startDateTime.Add(recurrenceRows[templateIndex].Duration);

                                // WFS-12176 - Generate Recurrence is mistakengly indicating one of conflicts, even though the pending schedule is empty
                                // The template row already covers this occurrence, so only assign the recurrence to it.
                                if (templateRows[templateIndex].RowState != DataRowState.Deleted &&
                                    templateRows[templateIndex].RowState != DataRowState.Detached &&
                                    templateRows[templateIndex].StartDateTime.Equals(startDateTime) &&
                                    templateRows[templateIndex].EndDateTime.Equals(endDateTime))
                                {
                                    templateRows[templateIndex].RecurrenceID = recurrenceRows[templateIndex].RecurrenceID;
                                }
                                else
                                {
                                    Guid timeEventID = Guid.NewGuid();
                                    // The same value arrays are overwritten for every occurrence.
                                    // Each Rows.Add call takes the values present at that moment,
                                    // so every occurrence needs its own new ID and times set
                                    // before its Add call.
                                    baseValues[timeEventIDColumnOrdinal] = timeEventID;
                                    baseValues[startDateColumnOrdinal] = startDateTime;
                                    baseValues[endDateColumnOrdinal] = endDateTime;

                                    if (!copyNotes)
                                    {
                                        baseValues[notesColumnOrdinal] = DBNull.Value;
                                    }
                                    else
                                    {
                                        baseValues[notesColumnOrdinal] = templateRows[templateIndex].IsNotesNull() ? string.Empty : templateRows[templateIndex].Notes;
                                    }

                                    // _Add_ this new time event.  This is important
                                    // because adding to a DataTable will not synchronize lists which would show
                                    // you the time events you just added.  We would need to close the form to
                                    // clear the list and repopulate it from the database.
                                    SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(baseValues);

                                    // Handle shifts.
                                    if (eventType == EventType.Shift)
                                    {
                                        // The shift or time-off detail row shares the primary
                                        // row's TimeEventID. It must therefore be added after the
                                        // primary row and carry the same new ID.
                                        eventTypeValues[shiftTimeEventColumnOrdinal] = timeEventID;
                                        SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.Rows.Add(eventTypeValues);
                                    }
                                    // Handle time offs.
                                    else if (eventType == EventType.Timeoff)
                                    {
                                        eventTypeValues[timeOffEventColumnOrdinal] = timeEventID;
                                        SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.Rows.Add(eventTypeValues);
                                    }

                                    for (int embeddedTimeEventIndex = 0; embeddedTimeEventIndex < embeddedTimeEventValuesList.Count; embeddedTimeEventIndex++)
                                    {
                                        object[] embeddedTimeEventValues = embeddedTimeEventValuesList[embeddedTimeEventIndex];
                                        // Every copied break or job gets a fresh ID and is
                                        // re-parented to the new shift. Reusing the template's IDs
                                        // would collide with its existing embedded rows.
                                        embeddedTimeEventValues[embeddedTimeEventColumnOrdinal] = Guid.NewGuid();
                                        embeddedTimeEventValues[embeddedTimeParentShiftIDColumnOrdinal] = timeEventID;

                                        if (!copyNotes)
                                        {
                                            embeddedTimeEventValues[embeddedTimeEventNotesColumnOrdinal] = DBNull.Value;
                                        }
                                        else
                                        {
                                            // Embedded rows take the parent template's notes, not
                                            // their own, when notes are copied. A null note
                                            // becomes an empty string rather than staying null.
                                            embeddedTimeEventValues[embeddedTimeEventNotesColumnOrdinal] = templateRows[templateIndex].IsNotesNull() ? string.Empty : templateRows[templateIndex].Notes;
                                        }

                                        SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.Rows.Add(embeddedTimeEventValues);
                                    }
                                }

                                rowsGenerated++;
                            }

                            // increment the progress.
                            progressCount++;

                            OnGeneratingRecurrenceProgress(progressCount, progressTotal);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                //If system throws exceptions while in this method, then Log exception and StackTrace and rethrow it so that UI will show an exception message to the user => WFM-1847
                Logger.Log(Level.Error, "Error while generating recurrences {0} {1}", ex.Message, ex.StackTrace);
                // The process pauses briefly after logging and before the exception is rethrown to
                // the caller.
                System.Threading.Thread.Sleep(100);
                throw;
            }

            return rowsGenerated;
        }

        /// <summary>
        /// Create a tblRecurrence row to be used when recurring. This logic is also used in place in
        /// AdherenceScheduleManager::RunCreateChild() because we need to create a blank recurrence
        /// row with some manual initialization.
        /// </summary>
        /// <param name="recurrenceRowTemplate">The recurrence row that contains the recurrence rule</param>
        /// <param name="templateTimeEventIDs">The time event ids that will serve as templates</param>
        /// <param name="templateRow">The time events will serve as templates</param>
        /// <param name="isWeekTemplate">True to indicate this is a week template and thus requires special handling</param>
        /// <param name="weekStartDate">The start date of the new week (e.g. if the week is Feb 9 - Feb 15, the date you pass into this should be Feb 9)</param>
        /// <returns>a TimeEventData.tblRecurrenceRow to be used when recurring</returns>
        private TimeEventData.tblRecurrenceRow CreateRecurrenceRow(TimeEventData.tblRecurrenceRow recurrenceRowTemplate, Guid[] templateTimeEventIDs, TimeEventData.tblPrimaryTimeEventRow templateRow, bool isWeekTemplate, DateTime weekStartDate)
        {
            TimeEventData.tblRecurrenceRow toReturn = recurrenceRowTemplate;

            // Only create a new recurrence row if we have more then one time event id or
            // if we have one and no recurrence exits already.
            if (templateTimeEventIDs.Length > 1 ||
                SchedulingData.Instance.TimeEventData.tblRecurrence.FindByRecurrenceID(recurrenceRowTemplate.RecurrenceID) == null)
            {
                // Copy the row.
                object[] recurrenceColumnValues = recurrenceRowTemplate.ItemArray;

                // Add a new ID if we have more then one template IDs
                if (templateTimeEventIDs.Length > 1)
                {
                    recurrenceColumnValues[SchedulingData.Instance.TimeEventData.tblRecurrence.RecurrenceIDColumn.Ordinal] = Guid.NewGuid();
                }

                // Create a new recurrence table row from the template values.
                toReturn = SchedulingData.Instance.TimeEventData.tblRecurrence.Rows.Add(recurrenceColumnValues) as TimeEventData.tblRecurrenceRow;

                // WFM-4287
                // Assign the admin-entered start and end times that applied to the original recurrence.
                toReturn.StartTime = templateRow.StartDateTime.TimeOfDay;
                toReturn.Duration = templateRow.EndDateTime - templateRow.StartDateTime;

                // Often we need to set some stuff manually since recurrence rows in some special cases
                // (such as week templates and previous defaults) have days of week and other stuff, etc.
                if (toReturn.RecurrenceChoice == (byte)RecurrenceChoice.Weekly & isWeekTemplate)
                {
                    // Remove all day of week specification except the day of week was the template row 
                    // starts on.  Case in point, "once a day each week" day if we've applied this
                    // recurrence to a new week, we just want a onetime recurrence, so we should generate
                    // that. [T179]
                    byte dayOfWeekBit = (byte)System.Math.Pow(2, (byte)templateRow.StartDateTime.DayOfWeek);
                    // DaysOfWeek is a bit mask with Sunday as bit 0. A template starting on a
                    // Wednesday gives 2^3 = 8, and the AND keeps only that day's bit. If that bit
                    // was not already set in the template rule, the mask becomes 0.
                    toReturn.DaysOfWeek &= (sbyte)dayOfWeekBit;

                    // Why are we generating this new template just for the existing week?  Because
                    // initializing this tblRecurrence as if it were a new one is OK to do (most
                    // recently chosen defaults).  To generate successfully, however, the startDate needs to be
                    // in that range that is desired to be recurred. [T189] 
                    int differenceInDays = (templateRow.StartDateTime.Date - weekStartDate).Days;
                    // The rule's start date is moved by the template's offset from the start of
                    // the week, so the single kept weekday falls inside the generated range. For
                    // example, a week starting Sunday the 8th and a template on Wednesday the 11th
                    // give an offset of 3 days.
                    toReturn.StartDate = toReturn.StartDate.AddDays(differenceInDays);
                }
            }

            // Generate a new date/time anyway just to get the date properly.
            if(toReturn.StartDate != toReturn.StartDate.Date)
            {
                toReturn.StartDate = toReturn.StartDate.Date;
            }

            return toReturn;
        }

        /// <summary>
        /// Queries for time events that might cause a conflict if a recurrence were to be created.
        /// </summary>
        /// <param name="recurrenceEventDates"></param>
        /// <param name="templateRow">The time event that will server as the template for the new recurrence rows</param>
        /// <param name="recurrenceRow">The object that contains the recurrence rule</param>
        /// <param name="oldRecurrenceID">The id of the recurrence we are regenerating is there is one</param>
        /// <returns>A table containing the possibly conflicting rows</returns>
        protected virtual DataTable GetPossibleConflictTimeEvents(DateArray recurrenceEventDates, TimeEventData.tblPrimaryTimeEventRow templateRow, TimeEventData.tblRecurrenceRow recurrenceRow, Guid oldRecurrenceID)
        {
            Guid employeeID = templateRow.EmployeeID;
            Guid recurrenceID = oldRecurrenceID;
            DateTime startRange = recurrenceRow.StartDate;
            DateTime endRange = recurrenceEventDates[recurrenceEventDates.Count - 1].Date;
            
            // The range end is one day past the last date, so conflicts anywhere on that day are
            // included. For example, a last occurrence on the 14th queries up to the 15th at
            // 00:00.
            return RemoteDataAccessManager.StoredProc_GetAllConflictsForRecurrence(employeeID, recurrenceID, startRange, endRange.AddDays(1d));
        }

        /// <summary>
        /// Delete the conflicting time event row and keep track of deleted time events in case this row appears multuple times
        /// </summary>
        /// <param name="possibleConflictTimeEvent">Conflicting time event</param>
        /// <param name="deletedTimeEvents">Time events that were already removed due to the pending recurrence generation</param>
        /// <returns>True to continue, false to bail</returns>
        private static bool DeleteTimeEventConflictRow(DataRow possibleConflictTimeEvent, IDictionary<Guid, Guid> deletedTimeEvents)
        {
            // The conflict row carries only the event ID. The deletion is made on the matching row
            // in the shared dataset.
            Guid timeEventId = (Guid)possibleConflictTimeEvent[TimeEventIDColumn];

            TimeEventData.tblPrimaryTimeEventRow possibleConflictPrimeTimeEvent = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventId);
            if (possibleConflictPrimeTimeEvent == null)
            {
                // It could be that this conflict row is here more the onece if there are multiple shifts that
                // overlap and that currently existed in the database (not pending changes).
                bool existedBefore = deletedTimeEvents.ContainsKey(timeEventId);
                if (!existedBefore)
                {
                    // if the time event does not exist - it is due to a bug, log it and bail
                    Logger.Log(Level.Warn, CannotOverrideConflicts);
                    return false;
                }
            }
            else
            {
                if (possibleConflictPrimeTimeEvent.RowState != DataRowState.Deleted &&
                    possibleConflictPrimeTimeEvent.RowState != DataRowState.Detached)
                {
                    possibleConflictPrimeTimeEvent.Delete();
                    deletedTimeEvents.Add(timeEventId, timeEventId);
                }
            }

            return true;
        }

        #endregion GenerateRecurrence

        #region EditRecurrence

        /// <summary>
        /// Edits an existing recurrence rule
        /// </summary>
        /// <param name="newRecurrenceRow">The new recurrence row</param>
        /// <param name="templateRow">
        /// A time event with an existing recurrence ID to create a new recurrence behind the scenes
        /// (will also remove the existing recurrences).
        /// </param>
        /// <param name="holidayConflictDetected">The event triggered when a holiday is detected</param>
        /// <param name="unresolvableConflictDetected">The event triggered when an unresolvable conflict is detected</param>
        /// <param name="timeEventConflictDetected">The event triggered when a time event conflict is detected</param>
        /// <param name="copyNotes">Indicates if we have to copy shift notes.</param>
        /// <returns>0 No shifts edited, 1 Some shifts edited, -1 No shifts edited because of a user conflict</returns>
        public int EditRecurrence(TimeEventData.tblRecurrenceRow newRecurrenceRow, TimeEventData.tblPrimaryTimeEventRow templateRow, HolidayConflictDetectedHandler holidayConflictDetected, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected, bool copyNotes)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::EditRecurrence; newRecurrenceRow: {0}; templateRow: {1}; holidayConflictDetected: {2}; unresolvableConflictDetected: {3}; timeEventConflictDetected: {4}; copyNotes: {5};",
                                                            newRecurrenceRow, templateRow, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, copyNotes);

            int rowsEdited = 0;
            // Only recur if this row is a recurrence and the recurrence id is not blank.
            if (!templateRow.IsRecurrenceIDNull() && templateRow.RecurrenceID != Guid.Empty)
            {
                // Create a log dump.
                m_logDump = new RecurrenceLogDump(RecurrenceModificationType.None, newRecurrenceRow, templateRow);

                // Proceed with the edit.
                OnEditingRecurrence();

                // Remove the old recurrence.
                TimeEventData.tblRecurrenceRow originalRecurrenceRow = templateRow.tblRecurrenceRow;

                // Generation runs with the old recurrence ID so that its own events are not
                // reported as conflicts. The generate events are suppressed because the edit
                // raises its own events.
                rowsEdited = GenerateRecurrence(newRecurrenceRow, originalRecurrenceRow.RecurrenceID, templateRow, holidayConflictDetected, unresolvableConflictDetected, timeEventConflictDetected, true, copyNotes);
                
                // This will delete all the generated recurrences and generate new ones.
                if (templateRow.RowState != DataRowState.Detached &&
                    templateRow.RowState != DataRowState.Deleted &&
                    templateRow.IsRecurrenceIDNull())
                {
                    // Delete the original template.
                    templateRow.Delete();
                }

                // The old recurrence row is removed last, after the new recurrence has been built
                // from it.
                originalRecurrenceRow.Delete();

                OnEditedRecurrence();
            }

            return rowsEdited;
        }

        #endregion

        #region DeleteTimeEvents

        /// <summary>
        /// Exempts a time event from recurring.
        /// </summary>
        /// <param name="timeEvent">The time event object representing the time event to exempt from recurrence</param>
        private static void ExemptTimeEventFromRecurence(TimeEventData.tblPrimaryTimeEventRow timeEvent)
        {
            // The exempt flag is set only on rows that belong to a recurrence and are not already
            // exempted, so an unchanged row is not marked as modified.
            if (!timeEvent.IsRecurrenceIDNull() && timeEvent.RecurrenceID != Guid.Empty && (timeEvent.IsRecurrenceExemptedNull() || !timeEvent.RecurrenceExempted))
            {
                timeEvent.RecurrenceExempted = true;
            }
        }

        /// <summary>
        /// Assumes the appropriate parts of the primary row array are loaded from DB already
        /// </summary>
        /// <param name="timeEvent">The time event for which to split the recurrence</param>
        /// <param name="isPartOfSecond">
        /// Whether the time event is part of the second recurrence that we created. For e.g., if it's
        /// a regular delete, returnSecond == true - so if the timeEvent starts after the time the
        /// recurrence was split, so isPartOfSecond = TRUE - e.g. We changed the end date or day
        /// modifier only as of today or two days ago, and a row we're deleting is after that.
        /// </param>
        /// <param name="returnSecond">
        /// Returns the second recurrence, instead of the first recurrence.  This is required so we
        /// can edit after splitting so we get the right recurrence row.
        /// </param>
        /// <returns>The TimeEventData.tblRecurrenceRow for the second recurrence</returns>
        private static TimeEventData.tblRecurrenceRow SplitRecurrence(TimeEventData.tblPrimaryTimeEventRow timeEvent, bool isPartOfSecond, bool returnSecond)
        {
            TimeEventData.tblRecurrenceRow toReturn = null;
            if (!timeEvent.IsRecurrenceIDNull() && timeEvent.RecurrenceID != Guid.Empty)
            {
                TimeEventData.tblRecurrenceRow recurrenceRow = SchedulingData.Instance.TimeEventData.tblRecurrence.FindByRecurrenceID(timeEvent.RecurrenceID);
                TimeEventData.tblRecurrenceRow newRecurrenceRow = null;

                // Gets the new recurrence ID (using up the old recurrence ID) and 
                // also updates the old recurrence date and max occurrences.
                Guid newRecurrenceID;
                DateTime newStartDate;
                int maxOccurrences;
                int newMaxOccurrences;
                DateTime newEndDate;
                List<Guid> timeEventsToChange = RemoteDataAccessManager.GetSplitRecurrenceInfo(
                                                recurrenceRow.RecurrenceID,
                                                isPartOfSecond ? timeEvent.StartDateTime : timeEvent.EndDateTime,
                                                out newRecurrenceID, out newStartDate,
                                                out maxOccurrences, out newMaxOccurrences, out newEndDate);

                if (timeEventsToChange.Count > 0)
                {
                    // No split happens when the server reports neither a new end nor a new count,
                    // or when it reports no occurrences. The original row then stands for both
                    // parts.
                    if ((newMaxOccurrences == -1 && newEndDate == DateTime.MinValue) ||
                        maxOccurrences == 0)
                    {
                        // Nothing changed - no need to split the recurrence
                        newRecurrenceRow = recurrenceRow;
                    }
                    else
                    {
                        //only create new recurrence, if there are rows with old reccurrence.
                        // Create a new recurrence row that's exactly the same as the old one, but with the
                        // new recurrence ID.
                        object[] newRecurrenceRowValues = recurrenceRow.ItemArray;
                        newRecurrenceRowValues[SchedulingData.Instance.TimeEventData.tblRecurrence.RecurrenceIDColumn.Ordinal] = newRecurrenceID;
                        newRecurrenceRowValues[SchedulingData.Instance.TimeEventData.tblRecurrence.StartDateColumn.Ordinal] = newStartDate;

                        // The Start date and End date are now based on date generated, so the max occurences may have changed
                        if (recurrenceRow.EndChoice == (int)EndChoice.MaxOccurrences)
                        {
                            // changin new max occurence so it will have number of remaining events
                            newRecurrenceRowValues[SchedulingData.Instance.TimeEventData.tblRecurrence.MaxOccurrencesColumn.Ordinal] = maxOccurrences;
                        }

                        // Save this into a data row and grab the ID of the new created row.
                        newRecurrenceRow = SchedulingData.Instance.TimeEventData.tblRecurrence.Rows.Add(newRecurrenceRowValues) as TimeEventData.tblRecurrenceRow;

                        // Accept all rows.  Part of the new recurrence.
                        newRecurrenceRow.AcceptChanges();

                        // Go through the time events that we found to be after the splitting point and 
                        // assign the right recurrence ID.
                        foreach (Guid timeEventID in timeEventsToChange)
                        {
                            TimeEventData.tblPrimaryTimeEventRow timeEventRowToChange = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventID);
                            // Every event moved to the new recurrence must already be loaded.
                            // Otherwise the split throws part way, after the new row has been
                            // added.
                            if (timeEventRowToChange != null)
                            {
                                timeEventRowToChange.RecurrenceID = newRecurrenceID;
                            }
                            else   //if in local db there is a recurrence id in old recurrence rule then it should not be splitted
                            {
                                throw new InvalidOperationException("Cannot split a recurrence without loading the data");
                            }
                        }

                        if (recurrenceRow.EndChoice == (int)EndChoice.MaxOccurrences)
                        {
                            recurrenceRow.MaxOccurrences = newMaxOccurrences;
                        }
                        else
                        {
                            recurrenceRow.EndDate = newEndDate;
                        }
                    }
                }

                // NOW, determine which on to return
                if (returnSecond)
                {
                    // Determine which recurrence row to return.
                    toReturn = newRecurrenceRow;
                }
                else
                {
                    toReturn = recurrenceRow;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Alters the rows of a time event that is part of a recurrence.
        /// </summary>
        /// <param name="modificationType">Indicates the type of modification (Formerly known as charFlag)</param>
        /// <param name="selectedTimeEvent">
        /// The selected Time Event. Assume all columns of the row are populated even if some ones
        /// were not retrieved via PK - which is ok to do because this method constructs from TablaType =3.
        /// </param>
        /// <param name="startDelta">Timespan between the new start time and the old start time</param>
        /// <param name="endDelta">Timespan between the new end time and the old end time</param>
        /// <param name="newEmployeeID">the new employee of the time event</param>
        /// <param name="isLocked">whether the shift is locked for editing by agents</param>
        /// <param name="unresolvableConflictDetected">The event triggered when an unresolvable conflict is detected</param>
        /// <param name="timeEventConflictDetected">The event triggered when a time event conflict is detected</param>
        /// <returns>True to indicate the time event was altered</returns>
        public bool AlterRecurringTimeEvents(RecurrenceModificationType modificationType, TimeEventData.tblPrimaryTimeEventRow selectedTimeEvent, TimeSpan startDelta, TimeSpan endDelta, Guid newEmployeeID, bool isLocked, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::AlterRecurringTimeEvents; modificationType: {0}; selectedTimeEvent: {1}; startDelta: {2}; endDelta: {3}; newEmployeeID: {4}; isLocked: {5}; unresolvableConflictDetected: {6}; timeEventConflictDetected: {7};",
                                                            modificationType, selectedTimeEvent, startDelta, endDelta, newEmployeeID, isLocked, unresolvableConflictDetected, timeEventConflictDetected);

            // The time event is not part of a recurrence.
            if (selectedTimeEvent.IsRecurrenceIDNull() ||
                selectedTimeEvent.RecurrenceID == Guid.Empty ||
                (!selectedTimeEvent.IsRecurrenceExemptedNull() &&
                selectedTimeEvent.RecurrenceExempted))
            {
                return true;
            }

            // if this shift is pending add or changes from different client then cannot proceed with recurrence changes => WFM-2400
            if (pendingChangeConflictDetected(selectedTimeEvent))
            {
                return false;
            }

            // Create a log dump.
            m_logDump = new RecurrenceLogDump(modificationType, null, selectedTimeEvent);

            // Raise the event
            OnAlteringRecurrence();

            // If we are trying to change all occurrences of this recurrence.
            if (modificationType == RecurrenceModificationType.EntireRecurrence)
            {
                // Loads the last row in the recurrence generation.
                TimeEventData.tblRecurrenceRow recurrenceRow = selectedTimeEvent.tblRecurrenceRow;
                DateTime generationEndDate = DateTime.MinValue;
                if (recurrenceRow.EndChoice == (int)EndChoice.EndDate)
                {
                    generationEndDate = recurrenceRow.EndDate;
                }
                else
                {
                    DateArray recurrenceEventDates = new DateArray();

                    RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRow);
                    recurrence.GenerateOccurrences(recurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                    generationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
                }

                // Every event of the recurrence must be in memory before alterEntireRecurrence
                // looks rows up by ID, or it throws.
                SchedulingData.Instance.LoadEmployeeTimeEvents(selectedTimeEvent.EmployeeID, recurrenceRow.StartDate, generationEndDate.Date.AddDays(1));

                // Query and get the possibly conflicts for these recurrences, ordered by start time.
                DataTable possibleConflictTimeEvents = RemoteDataAccessManager.StoredProc_GetAllConflictsForRecurrence(newEmployeeID, recurrenceRow.RecurrenceID, recurrenceRow.StartDate, generationEndDate.Date.AddDays(1));
                TimeEventData.tblPrimaryTimeEventDataTable recurringTimeEventsTable = RemoteDataAccessManager.GetAllPrimaryTimeEventsInRecurrence(recurrenceRow.RecurrenceID).tblPrimaryTimeEvent;
                TimeEventData.tblPrimaryTimeEventRow[] recurringTimeEvents = new TimeEventData.tblPrimaryTimeEventRow[recurringTimeEventsTable.Rows.Count];

                // Create a new array from the table's rows.
                for (int i = 0; i < recurringTimeEvents.Length; i++)
                {
                    recurringTimeEvents[i] = recurringTimeEventsTable[i];
                }

                // Alter all of the tblPrimaryTimeEvents in the recurrence plus all of the possible conflicts.
                alterEntireRecurrence(recurringTimeEvents, possibleConflictTimeEvents, startDelta, endDelta, newEmployeeID, isLocked, unresolvableConflictDetected, timeEventConflictDetected);

                // Change the recurrence's start and end time, which should be relative to the selected time event.
                recurrenceRow.StartTime = recurrenceRow.StartTime.Add(startDelta);
                // Duration changes by the difference of the two deltas. For example, moving the
                // start by 30 minutes and the end by 60 minutes adds 30 minutes to the duration.
                recurrenceRow.Duration = recurrenceRow.Duration.Add(endDelta - startDelta);
            }
            // If we're trying to change only this and following occurrences.
            else if (modificationType == RecurrenceModificationType.FromThisDayForward)
            {
                // Loads the last row in the recurrence generation for display purposes.
                TimeEventData.tblRecurrenceRow recurrenceRow = selectedTimeEvent.tblRecurrenceRow;
                DateTime generationEndDate = DateTime.MinValue;
                if (recurrenceRow.EndChoice == (int)EndChoice.EndDate)
                {
                    generationEndDate = recurrenceRow.EndDate;
                }
                else
                {
                    DateArray recurrenceEventDates = new DateArray();

                    RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRow);
                    recurrence.GenerateOccurrences(recurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                    generationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
                }

                SchedulingData.Instance.LoadEmployeeTimeEvents(selectedTimeEvent.EmployeeID, recurrenceRow.StartDate, generationEndDate.Date.AddDays(1));

                // Create a new recurrence for this and the following occurrences.
                TimeEventData.tblRecurrenceRow followingRecurrenceRow = SplitRecurrence(selectedTimeEvent, true, true);

                // Change the new recurrence's start and end time since this row will be the template.
                followingRecurrenceRow.StartTime = followingRecurrenceRow.StartTime.Add(startDelta);
                followingRecurrenceRow.Duration = followingRecurrenceRow.Duration.Add(endDelta - startDelta);

                // Get the last event date of the second recurrence.
                DateTime followingGenerationEndDate = DateTime.MinValue;
                if (followingRecurrenceRow.EndChoice == (int)EndChoice.EndDate)
                {
                    followingGenerationEndDate = followingRecurrenceRow.EndDate;
                }
                else
                {
                    DateArray recurrenceEventDates = new DateArray();

                    RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(followingRecurrenceRow);
                    recurrence.GenerateOccurrences(followingRecurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                    followingGenerationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
                }

                // Query and get the possibly conflicts for these recurrences, ordered by start time.
                DataTable possibleConflictTimeEvents = RemoteDataAccessManager.StoredProc_GetAllConflictsForRecurrence(newEmployeeID, recurrenceRow.RecurrenceID, followingRecurrenceRow.StartDate, followingGenerationEndDate.Date.AddDays(1));
                TimeEventData.tblPrimaryTimeEventRow[] recurringTimeEvents = followingRecurrenceRow.GettblPrimaryTimeEventRows();

                // Sort the time events by start time.
                Array.Sort(recurringTimeEvents, new primaryTimeEventComparerOnStartDateTime());

                // Alter all the time events in this second recurrence and possible conflicts.
                alterEntireRecurrence(recurringTimeEvents, possibleConflictTimeEvents, startDelta, endDelta, newEmployeeID, isLocked, unresolvableConflictDetected, timeEventConflictDetected);
            }
            // We're trying to alter just this occurrence.
            else
            {
                // Exempt this time event from its recurrence.
                ExemptTimeEventFromRecurence(selectedTimeEvent);

                // Update the selected time event with the updated values.
                selectedTimeEvent.BeginEdit();
                selectedTimeEvent.StartDateTime = selectedTimeEvent.StartDateTime.Add(startDelta);
                selectedTimeEvent.EndDateTime = selectedTimeEvent.EndDateTime.Add(endDelta);
                selectedTimeEvent.EmployeeID = newEmployeeID;
                selectedTimeEvent.Locked = isLocked;
                // An occurrence edited on its own is flagged as exempt and also cut loose from the
                // recurrence, so later series edits no longer touch it.
                selectedTimeEvent.SetRecurrenceIDNull();
                selectedTimeEvent.EndEdit();
            }

            OnAlteredRecurrence();

            return true;
        }

        /// <summary>
        /// Alters the rows of a time event of type break that is part of a recurrence.
        /// </summary>
        /// <param name="modificationType">Indicates the type of modification (Formerly known as charFlag)</param>
        /// <param name="selectedEmbeddedTimeEvents">The selected EmbeddedTimeEvents</param>
        /// <param name="newStartDeltas">Breaks start delta after repeating</param>
        /// <returns>True to indicate the time event was altered</returns>
        public bool AlterRecurringBreakTimeEvents(RecurrenceModificationType modificationType, TimeEventData.tblEmbeddedTimeEventRow[] selectedEmbeddedTimeEvents, TimeSpan[] newStartDeltas)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::AlterRecurringBreakTimeEvents; modificationType: {0}; selectedEmbeddedTimeEvents: {1}; newStartDeltas: {2};",
                                                            modificationType, selectedEmbeddedTimeEvents, newStartDeltas);

            if (selectedEmbeddedTimeEvents.Length != 0)
            {
                // The log dump is built from the first item's shift only.
                m_logDump = new RecurrenceLogDump(modificationType, null, selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow);
            }

            // if this shift is pending add or changes from different client then cannot proceed with recurrence changes => WFM-2400
            if (selectedEmbeddedTimeEvents.Length != 0 &&
                !selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow.IsRecurrenceIDNull() &&
                selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow.RecurrenceID != Guid.Empty &&
                pendingChangeConflictDetected(selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow))
            {
                return false;
            }

            // Raise the event
            OnAlteringRecurrence();
            Dictionary<Guid, bool> loadedDataForTimeEvent = new Dictionary<Guid, bool>();

            for (int i = 0; i < selectedEmbeddedTimeEvents.Length; i++)
            {
                TimeEventData.tblEmbeddedTimeEventRow selectedEmbeddedTimeEvent = selectedEmbeddedTimeEvents[i];
                TimeSpan newStartDelta = newStartDeltas[i];

                // Retrieve the read time event.
                TimeEventData.tblPrimaryTimeEventRow selectedTimeEvent = selectedEmbeddedTimeEvent.tblShiftTimeEventRow.tblPrimaryTimeEventRow;

                // The time event is not part of a recurrence.
                if (selectedTimeEvent.IsRecurrenceIDNull() ||
                    selectedTimeEvent.RecurrenceID == Guid.Empty ||
                    (!selectedTimeEvent.IsRecurrenceExemptedNull() &&
                    selectedTimeEvent.RecurrenceExempted))
                {
                    // Skip this one then.
                    continue;
                }

                TimeEventData.tblRecurrenceRow recurrenceRow = selectedTimeEvent.tblRecurrenceRow;

                // The employee's events are loaded once per recurrence, even when several selected
                // breaks or jobs belong to it.
                if (!loadedDataForTimeEvent.ContainsKey(selectedTimeEvent.RecurrenceID) ||
                    !loadedDataForTimeEvent[selectedTimeEvent.RecurrenceID])
                {
                    DateTime generationEndDate = DateTime.MinValue;
                    if (recurrenceRow.EndChoice == (int)EndChoice.EndDate)
                    {
                        generationEndDate = recurrenceRow.EndDate;
                    }
                    else
                    {
                        DateArray recurrenceEventDates = new DateArray();

                        RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRow);
                        recurrence.GenerateOccurrences(recurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                        generationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
                    }
                    SchedulingData.Instance.LoadEmployeeTimeEvents(selectedTimeEvent.EmployeeID, recurrenceRow.StartDate, generationEndDate.Date.AddDays(1));
                    loadedDataForTimeEvent[selectedTimeEvent.RecurrenceID] = true;
                }

                // If we are trying to change all occurrences of this recurrence.
                if (modificationType == RecurrenceModificationType.EntireRecurrence)
                {
                    // Alter all of the tblEmbeddedTimeEvents in the recurrence
                    Guid[] embeddedTimeEventIDs = RemoteDataAccessManager.GetRecurringBreakTimeEventsToUpdate(recurrenceRow.RecurrenceID, selectedEmbeddedTimeEvent.StartDelta, newStartDelta).ToArray();

                    foreach (Guid embeddedTimeEventID in embeddedTimeEventIDs)
                    {
                        TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(embeddedTimeEventID);
                        if (embeddedTimeEventRow != null)
                        {
                            embeddedTimeEventRow.StartDelta = newStartDelta;
                        }
                        else   //if in local db there is a recurrence id in old recurrence rule then it should not be splitted
                        {
                            throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                        }
                    }
                }
                // If we're trying to change only this and following occurrences.
                else if (modificationType == RecurrenceModificationType.FromThisDayForward)
                {
                    // Split the recurrence.
                    TimeEventData.tblRecurrenceRow followingRecurrenceRow = SplitRecurrence(selectedTimeEvent, true, true);

                    // Alter the matching breaks of the time events that reside in the new recurrence.
                    TimeSpan oldStartDelta = selectedEmbeddedTimeEvent.StartDelta;
                    foreach (TimeEventData.tblPrimaryTimeEventRow followingTimeEvent in followingRecurrenceRow.GettblPrimaryTimeEventRows())
                    {
                        // Only the first shift detail row of each following event is searched for
                        // matching breaks.
                        foreach (TimeEventData.tblEmbeddedTimeEventRow followingEmbeddedTimeEvent in followingTimeEvent.GettblShiftTimeEventRows()[0].GettblEmbeddedTimeEventRows())
                        {
                            // Following breaks are matched by type and old start offset only, so
                            // every break at that offset moves.
                            if (followingEmbeddedTimeEvent.EventType == (int)EventType.Break &&
                                followingEmbeddedTimeEvent.StartDelta == oldStartDelta)
                            {
                                followingEmbeddedTimeEvent.StartDelta = newStartDelta;
                            }
                        }
                    }
                }
                // We're trying to alter just this occurrence.
                else
                {
                    // Exempt this time event from its recurrence.
                    ExemptTimeEventFromRecurence(selectedTimeEvent);

                    // Update the selected time event with the updated values.
                    selectedEmbeddedTimeEvent.StartDelta = newStartDelta;
                }
            }

            OnAlteredRecurrence();

            return true;
        }

        /// <summary>
        /// Alters the rows of a time event of type job that is part of a recurrence.
        /// </summary>
        /// <param name="modificationType">Indicates the type of modification (Formerly known as charFlag)</param>
        /// <param name="selectedEmbeddedTimeEvents">The selected EmbeddedTimeEvents</param>
        /// <param name="newStartDeltas">Jobs start delta after repeating</param>
        /// <param name="newDurations">Jobs new already tripped duration</param>
        /// <returns>True to indicate the time event was altered</returns>
        public bool AlterRecurringJobTimeEvents(RecurrenceModificationType modificationType, TimeEventData.tblEmbeddedTimeEventRow[] selectedEmbeddedTimeEvents, TimeSpan[] newStartDeltas, TimeSpan[] newDurations)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::AlterRecurringJobTimeEvents; modificationType: {0}; selectedEmbeddedTimeEvents: {1}; newStartDeltas: {2}; newDurations: {3};",
                                                            modificationType, selectedEmbeddedTimeEvents, newStartDeltas, newDurations);

            if (selectedEmbeddedTimeEvents.Length != 0)
            {
                m_logDump = new RecurrenceLogDump(modificationType, null, selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow);
            }

            // if this shift is pending add or changes from different client then cannot proceed with recurrence changes => WFM-2400
            if (selectedEmbeddedTimeEvents.Length != 0 &&
                !selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow.IsRecurrenceIDNull() &&
                selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow.RecurrenceID != Guid.Empty &&
                pendingChangeConflictDetected(selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow))
            {
                return false;
            }

            // Raise the event
            OnAlteringRecurrence();
            Dictionary<Guid, bool> loadedDataForTimeEvent = new Dictionary<Guid, bool>();

            for (int i = 0; i < selectedEmbeddedTimeEvents.Length; i++)
            {
                TimeEventData.tblEmbeddedTimeEventRow selectedEmbeddedTimeEvent = selectedEmbeddedTimeEvents[i];
                TimeSpan newStartDelta = newStartDeltas[i];
                TimeSpan newDuration = newDurations[i];

                // Retrieve the read time event.
                TimeEventData.tblPrimaryTimeEventRow selectedTimeEvent = selectedEmbeddedTimeEvent.tblShiftTimeEventRow.tblPrimaryTimeEventRow;

                // The time event is not part of a recurrence.
                if (selectedTimeEvent.IsRecurrenceIDNull() ||
                    selectedTimeEvent.RecurrenceID == Guid.Empty ||
                    (!selectedTimeEvent.IsRecurrenceExemptedNull() &&
                    selectedTimeEvent.RecurrenceExempted))
                {
                    // Skip this one then.
                    continue;
                }

                TimeEventData.tblRecurrenceRow recurrenceRow = selectedTimeEvent.tblRecurrenceRow;

                if (!loadedDataForTimeEvent.ContainsKey(selectedTimeEvent.RecurrenceID) ||
                    !loadedDataForTimeEvent[selectedTimeEvent.RecurrenceID])
                {
                    DateTime generationEndDate = DateTime.MinValue;
                    if (recurrenceRow.EndChoice == (int)EndChoice.EndDate)
                    {
                        generationEndDate = recurrenceRow.EndDate;
                    }
                    else
                    {
                        DateArray recurrenceEventDates = new DateArray();

                        RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRow);
                        recurrence.GenerateOccurrences(recurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                        generationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
                    }
                    SchedulingData.Instance.LoadEmployeeTimeEvents(selectedTimeEvent.EmployeeID, recurrenceRow.StartDate, generationEndDate.Date.AddDays(1));
                    loadedDataForTimeEvent[selectedTimeEvent.RecurrenceID] = true;
                }

                // If we are trying to change all occurrences of this recurrence.
                if (modificationType == RecurrenceModificationType.EntireRecurrence)
                {
                    // Alter all of the tblEmbeddedTimeEvents in the recurrence
                    Guid[] embeddedTimeEventIDs = RemoteDataAccessManager.GetRecurringJobTimeEventsToUpdate(recurrenceRow.RecurrenceID, selectedEmbeddedTimeEvent.EventTypeID, selectedEmbeddedTimeEvent.StartDelta, newStartDelta, selectedEmbeddedTimeEvent.Duration, newDuration).ToArray();

                    foreach (Guid embeddedTimeEventID in embeddedTimeEventIDs)
                    {
                        TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(embeddedTimeEventID);
                        if (embeddedTimeEventRow != null)
                        {
                            embeddedTimeEventRow.BeginEdit();
                            embeddedTimeEventRow.StartDelta = newStartDelta;
                            embeddedTimeEventRow.Duration = newDuration;
                            embeddedTimeEventRow.EndEdit();
                        }
                        else   //if in local db there is a recurrence id in old recurrence rule then it should not be splitted
                        {
                            throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                        }
                    }
                }
                // If we're trying to change only this and following occurrences.
                else if (modificationType == RecurrenceModificationType.FromThisDayForward)
                {
                    TimeEventData.tblRecurrenceRow followingRecurrenceRow = SplitRecurrence(selectedTimeEvent, true, true);

                    // Alter the matching jobs of the time events that reside in the new recurrence.
                    TimeSpan oldStartDelta = selectedEmbeddedTimeEvent.StartDelta;
                    TimeSpan oldDuration = selectedEmbeddedTimeEvent.Duration;
                    foreach (TimeEventData.tblPrimaryTimeEventRow followingTimeEvent in followingRecurrenceRow.GettblPrimaryTimeEventRows())
                    {
                        foreach (TimeEventData.tblEmbeddedTimeEventRow followingEmbeddedTimeEvent in followingTimeEvent.GettblShiftTimeEventRows()[0].GettblEmbeddedTimeEventRows())
                        {
                            // Following jobs are matched by type, old start offset and old
                            // duration.
                            if (followingEmbeddedTimeEvent.EventType == (int)EventType.Job &&
                                followingEmbeddedTimeEvent.StartDelta == oldStartDelta &&
                                followingEmbeddedTimeEvent.Duration == oldDuration)
                            {
                                followingEmbeddedTimeEvent.StartDelta = newStartDelta;
                                followingEmbeddedTimeEvent.Duration = newDuration;
                            }
                        }
                    }
                }
                // We're trying to alter just this occurrence.
                else
                {
                    // Exempt this time event from its recurrence.
                    ExemptTimeEventFromRecurence(selectedTimeEvent);

                    // Update the selected time event with the updated values.
                    selectedEmbeddedTimeEvent.BeginEdit();
                    selectedEmbeddedTimeEvent.StartDelta = newStartDelta;
                    selectedEmbeddedTimeEvent.Duration = newDuration;
                    selectedEmbeddedTimeEvent.EndEdit();
                }
            }

            OnAlteredRecurrence();

            return true;
        }

        /// <summary>
        /// Alters an entire recurrence, even outside the range of the recurrence ending date.
        /// </summary>
        /// <param name="primaryTimeEvents">The primary time events of the recurrence to alter</param>
        /// <param name="possibleConflictTimeEvents">The resolved conflicts for these recurrence entries if a conflict was to occur</param>
        /// <param name="startDelta">Timespan between the new start time and the old start time</param>
        /// <param name="endDelta">Timespan between the new end time and the old end time</param>
        /// <param name="newEmployeeID">the new employee of the time event</param>
        /// <param name="isLocked">whether the shift is locked for editing by agents</param>
        /// <param name="unresolvableConflictDetected">The event triggered when an unresolvable conflict is detected</param>
        /// <param name="timeEventConflictDetected">The event triggered when a time event conflict is detected</param>
        private static void alterEntireRecurrence(TimeEventData.tblPrimaryTimeEventRow[] primaryTimeEvents, DataTable possibleConflictTimeEvents, TimeSpan startDelta, TimeSpan endDelta, Guid newEmployeeID, bool isLocked, UnresolvableConflictDetectedHandler unresolvableConflictDetected, TimeEventConflictDetectedHandler timeEventConflictDetected)
        {
            int conflictsCounter = 0;
            MultipleQueryResult shiftAllResult = MultipleQueryResult.None;
            MultipleQueryResult timeOffAllResult = MultipleQueryResult.None;
            MultipleQueryResult scheduledTimeOffAllResult = MultipleQueryResult.None;

            // Loop through the recurrence time events.
            foreach (TimeEventData.tblPrimaryTimeEventRow recurringTimeEvent in primaryTimeEvents)
            {
                // Skip any time events that are exempt from their recurrence.
                if (!recurringTimeEvent.IsRecurrenceExemptedNull() &&
                    recurringTimeEvent.RecurrenceExempted)
                {
                    continue;
                }

                bool editTimeEvent = true;

                // Simulate the doing things by altering the current time event.
                DateTime newStartEvent = recurringTimeEvent.StartDateTime.Add(startDelta);
                DateTime newEndEvent = recurringTimeEvent.EndDateTime.Add(endDelta);

                // Insert the current generated row in the right place - if there aren't any conflicting items.

                // Skip the row if we are out of range.
                if (conflictsCounter < possibleConflictTimeEvents.Rows.Count)
                {
                    // Process the row.
                    DataRow possibleConflictTimeEvent = possibleConflictTimeEvents.Rows[conflictsCounter];


                    while ((DateTime)possibleConflictTimeEvent[StartDateTimeColumn] < newEndEvent)
                    {
                        if ((Guid)possibleConflictTimeEvent[TimeEventIDColumn] != recurringTimeEvent.TimeEventID && TimesConflict((DateTime)possibleConflictTimeEvent[StartDateTimeColumn], (DateTime)possibleConflictTimeEvent[EndDateTimeColumn], newStartEvent, newEndEvent))
                        {
                            switch ((EventType)possibleConflictTimeEvent[EventTypeColumn])
                            {
                                case EventType.Shift:
                                    // When the conflicting shift's schedule is not loaded, the
                                    // occurrence is left unchanged, whatever the handler returns.
                                    if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID((Guid)possibleConflictTimeEvent[ScheduleIDColumn]) == null)
                                    {
                                        unresolvableConflictDetected.Invoke(newEmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.Shift);

                                        editTimeEvent = false;
                                        break;
                                    }

                                    if (shiftAllResult == MultipleQueryResult.YesToAll)
                                    {
                                        editTimeEvent = false;
                                        break;
                                    }

                                    if (shiftAllResult == MultipleQueryResult.Cancel)
                                    {
                                        Guid timeEventID = (Guid)possibleConflictTimeEvent[TimeEventIDColumn];
                                        TimeEventData.tblPrimaryTimeEventRow possibleConflictPrimeTimeEvent = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventID);
                                        if (possibleConflictPrimeTimeEvent != null &&
                                            possibleConflictPrimeTimeEvent.RowState != DataRowState.Deleted &&
                                            possibleConflictPrimeTimeEvent.RowState != DataRowState.Detached)
                                        {
                                            possibleConflictPrimeTimeEvent.Delete(); // Delete the row.
                                        }
                                        else
                                        {
                                            // if the time event does not exist - it is due to a bug, let log it and attmept to recover
                                            Logger.Log(Level.Warn, "Skipping modifications on PrimaryTimeEvent (ID = {0}) because it been deleted by someone else while processing the recurrence.", timeEventID);
                                        }
                                    }
                                    else
                                    {
                                        MultipleQueryResult result = timeEventConflictDetected.Invoke(newEmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.Shift);

                                        switch (result)
                                        {
                                            case MultipleQueryResult.No:
                                                break;
                                            case MultipleQueryResult.Cancel:
                                                shiftAllResult = MultipleQueryResult.Cancel;
                                                break;
                                            case MultipleQueryResult.Yes:
                                                break;
                                            case MultipleQueryResult.YesToAll:
                                                shiftAllResult = MultipleQueryResult.YesToAll;
                                                break;
                                            case MultipleQueryResult.None:
                                            default:
                                                throw new ArgumentException("Can't process a MultipleQueryResult.None value on Shift conflicts");
                                        }

                                        switch (result)
                                        {
                                            case MultipleQueryResult.YesToAll:
                                            case MultipleQueryResult.Yes:
                                                editTimeEvent = false;
                                                break;
                                            case MultipleQueryResult.No:
                                            case MultipleQueryResult.Cancel:
                                                Guid timeEventID = (Guid)possibleConflictTimeEvent[TimeEventIDColumn];
                                                TimeEventData.tblPrimaryTimeEventRow possibleConflictPrimeTimeEvent = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventID);
                                                if (possibleConflictPrimeTimeEvent != null &&
                                                    possibleConflictPrimeTimeEvent.RowState != DataRowState.Deleted &&
                                                    possibleConflictPrimeTimeEvent.RowState != DataRowState.Detached)
                                                {
                                                    possibleConflictPrimeTimeEvent.Delete(); // Delete the row.
                                                }
                                                else
                                                {
                                                    throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                                                }
                                                break;
                                        }
                                    }
                                    break;

                                case EventType.Timeoff:
                                    if (timeOffAllResult == MultipleQueryResult.YesToAll)
                                    {
                                        editTimeEvent = false;
                                        break;
                                    }

                                    if (timeOffAllResult == MultipleQueryResult.Cancel)
                                    {
                                        Guid timeEventID = (Guid)possibleConflictTimeEvent[TimeEventIDColumn];
                                        TimeEventData.tblPrimaryTimeEventRow possibleConflictPrimeTimeEvent = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventID);
                                        if (possibleConflictPrimeTimeEvent != null &&
                                            possibleConflictPrimeTimeEvent.RowState != DataRowState.Deleted &&
                                            possibleConflictPrimeTimeEvent.RowState != DataRowState.Detached)
                                        {
                                            possibleConflictPrimeTimeEvent.Delete(); // Delete the row.
                                        }
                                        else
                                        {
                                            throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                                        }
                                    }
                                    else
                                    {
                                        MultipleQueryResult result = timeEventConflictDetected.Invoke(newEmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.Timeoff);

                                        switch (result)
                                        {
                                            case MultipleQueryResult.No:
                                                break;
                                            case MultipleQueryResult.Cancel:
                                                timeOffAllResult = MultipleQueryResult.Cancel;
                                                break;
                                            case MultipleQueryResult.Yes:
                                                break;
                                            case MultipleQueryResult.YesToAll:
                                                timeOffAllResult = MultipleQueryResult.YesToAll;
                                                break;
                                            case MultipleQueryResult.None:
                                            default:
                                                throw new ArgumentException("Can't process a MultipleQueryResult.None value on Time Off conflicts");
                                        }

                                        switch (result)
                                        {
                                            case MultipleQueryResult.YesToAll:
                                            case MultipleQueryResult.Yes:
                                                editTimeEvent = false;
                                                break;
                                            case MultipleQueryResult.No:
                                            case MultipleQueryResult.Cancel:
                                                Guid timeEventID = (Guid)possibleConflictTimeEvent[TimeEventIDColumn];
                                                TimeEventData.tblPrimaryTimeEventRow possibleConflictPrimeTimeEvent = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventID);
                                                if (possibleConflictPrimeTimeEvent != null &&
                                                    possibleConflictPrimeTimeEvent.RowState != DataRowState.Deleted &&
                                                    possibleConflictPrimeTimeEvent.RowState != DataRowState.Detached)
                                                {
                                                    possibleConflictPrimeTimeEvent.Delete(); // Delete the row.
                                                }
                                                else
                                                {
                                                    throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                                                }
                                                break;
                                        }
                                    }
                                    break;

                                case EventType.ScheduledTimeOff:
                                    if (scheduledTimeOffAllResult == MultipleQueryResult.YesToAll)
                                    {
                                        // Unlike the other cases, this branch does not break out
                                        // of the switch early. The result is the same, because
                                        // editTimeEvent is already false.
                                        editTimeEvent = false; 
                                    }
                                    else
                                    {
                                        if (scheduledTimeOffAllResult == MultipleQueryResult.Cancel)
                                        {
                                            Guid timeEventID = (Guid)possibleConflictTimeEvent[TimeEventIDColumn];
                                            TimeEventData.tblPrimaryTimeEventRow possibleConflictPrimeTimeEvent = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventID);
                                            if (possibleConflictPrimeTimeEvent != null &&
                                                possibleConflictPrimeTimeEvent.RowState != DataRowState.Deleted &&
                                                possibleConflictPrimeTimeEvent.RowState != DataRowState.Detached)
                                            {
                                                possibleConflictPrimeTimeEvent.Delete(); // Delete the row.
                                            }
                                            else
                                            {
                                                throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                                            }
                                        }
                                        else
                                        {
                                            MultipleQueryResult result = timeEventConflictDetected.Invoke(newEmployeeID, (DateTime)possibleConflictTimeEvent[StartDateTimeColumn], EventType.ScheduledTimeOff);

                                            switch (result)
                                            {
                                                case MultipleQueryResult.No:
                                                    break;
                                                case MultipleQueryResult.Cancel:
                                                    scheduledTimeOffAllResult = MultipleQueryResult.Cancel;
                                                    break;
                                                case MultipleQueryResult.Yes:
                                                    break;
                                                case MultipleQueryResult.YesToAll:
                                                    scheduledTimeOffAllResult = MultipleQueryResult.YesToAll;
                                                    break;
                                                case MultipleQueryResult.None:
                                                default:
                                                    throw new ArgumentException("Can't process a MultipleQueryResult.None value on Time Off conflicts");
                                            }

                                            switch (result)
                                            {
                                                case MultipleQueryResult.YesToAll:
                                                case MultipleQueryResult.Yes:
                                                    editTimeEvent = false;
                                                    break;
                                                case MultipleQueryResult.No:
                                                case MultipleQueryResult.Cancel:
                                                    Guid timeEventID = (Guid)possibleConflictTimeEvent[TimeEventIDColumn];
                                                    TimeEventData.tblPrimaryTimeEventRow possibleConflictPrimeTimeEvent =
                                                        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEventID);
                                                    if (possibleConflictPrimeTimeEvent != null &&
                                                        possibleConflictPrimeTimeEvent.RowState != DataRowState.Deleted &&
                                                        possibleConflictPrimeTimeEvent.RowState != DataRowState.Detached)
                                                    {
                                                        possibleConflictPrimeTimeEvent.Delete(); // Delete the row.
                                                    }
                                                    else
                                                    {
                                                        throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }

                        // Move to the next index. Break if end of table.
                        conflictsCounter++;
                        if (conflictsCounter >= possibleConflictTimeEvents.Rows.Count)
                            break;

                        possibleConflictTimeEvent = possibleConflictTimeEvents.Rows[conflictsCounter];
                    }
                }

                // If we should edit this time event, assign the values.
                if (editTimeEvent)
                {
                    // The row is looked up again in the shared dataset, because the passed rows
                    // may come from a separate table returned by the server.
                    TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(recurringTimeEvent.TimeEventID);
                    if (primaryTimeEventRow != null)
                    {
                        primaryTimeEventRow.BeginEdit();
                        primaryTimeEventRow.StartDateTime = newStartEvent;
                        primaryTimeEventRow.EndDateTime = newEndEvent;
                        primaryTimeEventRow.EmployeeID = newEmployeeID;
                        primaryTimeEventRow.Locked = isLocked; // WFS-13125
                        primaryTimeEventRow.EndEdit();
                        continue;
                    }
                    else   //if in local db there is a recurrence id in old recurrence rule then it should not be splitted
                    {
                        throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                    }
                }

                // Since this row was not edited it is treated like an exempted time event.
                TimeEventData.tblPrimaryTimeEventRow originalTimeEventRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(recurringTimeEvent.TimeEventID);
                if (originalTimeEventRow != null)
                {
                    originalTimeEventRow.RecurrenceExempted = true;
                }
                else   //if in local db there is a recurrence id in old recurrence rule then it should not be splitted
                {
                    throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                }
            }
        }

        /// <summary>
        /// Deletes a time event row with regard to recurrences.
        /// </summary>
        /// <param name="modificationType">Indicates the type of modification (Formerly known as charFlag)</param>
        /// <param name="selectedTimeEventRow">The row to delete</param>
        public void DeleteRecurring(RecurrenceModificationType modificationType, TimeEventData.tblPrimaryTimeEventRow selectedTimeEventRow)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::DeleteRecurring; modificationType: {0}; selectedTimeEventRow: {1};",
                                                            modificationType, selectedTimeEventRow);

            // Do a simple delete if the time event is not part of a recurrence.           
            if (selectedTimeEventRow.IsRecurrenceIDNull() ||
                selectedTimeEventRow.RecurrenceID == Guid.Empty ||
                (!selectedTimeEventRow.IsRecurrenceExemptedNull() &&
                selectedTimeEventRow.RecurrenceExempted))
            {
                return;
            }

            // Create a log dump.
            m_logDump = new RecurrenceLogDump(modificationType, null, selectedTimeEventRow);


            // Raise the event
            OnDeletingRecurrence();

            // Determine the end date for the recurrence generation.
            TimeEventData.tblRecurrenceRow recurrenceRow = selectedTimeEventRow.tblRecurrenceRow;
            DateTime generationEndDate = DateTime.MinValue;
            if (recurrenceRow.EndChoice == (int)EndChoice.EndDate)
            {
                generationEndDate = recurrenceRow.EndDate;
            }
            else
            {
                DateArray recurrenceEventDates = new DateArray();

                RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRow);
                recurrence.GenerateOccurrences(recurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                generationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
            }

            // All events of the recurrence are loaded before any deletion, so that splitting and
            // cascading deletes find their rows.
            SchedulingData.Instance.LoadEmployeeTimeEvents(selectedTimeEventRow.EmployeeID, recurrenceRow.StartDate, generationEndDate.Date.AddDays(1));
            // If we are trying to change all occurrences of this recurrence.
            if (modificationType == RecurrenceModificationType.EntireRecurrence)
            {
                // Delete the entire recurrence.
                selectedTimeEventRow.tblRecurrenceRow.Delete();
            }
            // If we're trying to change only this and following occurrences.
            else if (modificationType == RecurrenceModificationType.FromThisDayForward)
            {
                // Create a new recurrence for this and the following occurrences.
                TimeEventData.tblRecurrenceRow followingRecurrenceRow = SplitRecurrence(selectedTimeEventRow, true, true);

                // Delete the whole recurrence.
                followingRecurrenceRow.Delete();
            }
            // We're trying to alter just this occurrence.
            else
            {
                // The row is flagged before deletion, so the recorded change shows it as taken out
                // of the series.
                ExemptTimeEventFromRecurence(selectedTimeEventRow);

                // Delete the row.
                selectedTimeEventRow.Delete();
            }

            OnDeletedRecurrence();
        }

        /// <summary>
        /// Deletes a time event of type break that is part of a recurrence.
        /// </summary>
        /// <param name="modificationType">Indicates the type of modification (Formerly known as charFlag)</param>
        /// <param name="selectedEmbeddedTimeEvents">The selected breaks</param>
        public void DeleteRecuringEmbedded(RecurrenceModificationType modificationType, TimeEventData.tblEmbeddedTimeEventRow[] selectedEmbeddedTimeEvents)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::DeleteRecuringEmbedded; modificationType: {0}; selectedEmbeddedTimeEvents: {1};",
                                                            modificationType, selectedEmbeddedTimeEvents);

            if (selectedEmbeddedTimeEvents.Length != 0)
            {
                m_logDump = new RecurrenceLogDump(modificationType, null, selectedEmbeddedTimeEvents[0].tblShiftTimeEventRow.tblPrimaryTimeEventRow);
            }

            // Raise the event
            OnDeletingRecurrence();

            Dictionary<Guid, bool> loadedDataForTimeEvent = new Dictionary<Guid, bool>();

            for (int i = 0; i < selectedEmbeddedTimeEvents.Length; i++)
            {
                TimeEventData.tblEmbeddedTimeEventRow selectedEmbeddedTimeEvent = selectedEmbeddedTimeEvents[i];

                // Retrieve the read time event.
                TimeEventData.tblPrimaryTimeEventRow selectedTimeEvent = selectedEmbeddedTimeEvent.tblShiftTimeEventRow.tblPrimaryTimeEventRow;


                // Do a simple delete if the time event is not part of a recurrence.
                if (selectedTimeEvent.IsRecurrenceIDNull() ||
                    selectedTimeEvent.RecurrenceID == Guid.Empty ||
                    (!selectedTimeEvent.IsRecurrenceExemptedNull() &&
                    selectedTimeEvent.RecurrenceExempted))
                {
                    // Skip this one then.
                    continue;
                }

                TimeEventData.tblRecurrenceRow recurrenceRow = selectedTimeEvent.tblRecurrenceRow;

                if (!loadedDataForTimeEvent.ContainsKey(selectedTimeEvent.RecurrenceID) ||
                    !loadedDataForTimeEvent[selectedTimeEvent.RecurrenceID])
                {
                    DateTime generationEndDate = DateTime.MinValue;
                    if (recurrenceRow.EndChoice == (int)EndChoice.EndDate)
                    {
                        generationEndDate = recurrenceRow.EndDate;
                    }
                    else
                    {
                        DateArray recurrenceEventDates = new DateArray();

                        RecurrenceBase recurrence = CreateRecurrenceObjectFromRecurrenceRow(recurrenceRow);
                        recurrence.GenerateOccurrences(recurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                        generationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
                    }

                    SchedulingData.Instance.LoadEmployeeTimeEvents(selectedTimeEvent.EmployeeID, recurrenceRow.StartDate, generationEndDate.Date.AddDays(1));
                    loadedDataForTimeEvent[selectedTimeEvent.RecurrenceID] = true;
                }

                // If we are trying to change all occurrences of this recurrence.
                if (modificationType == RecurrenceModificationType.EntireRecurrence)
                {
                    // Alter all of the tblEmbeddedTimeEvents in the recurrence
                    Guid[] embeddedTimeEventIDs = RemoteDataAccessManager.GetRecurringEmbeddedTimeEventsToDelete(recurrenceRow.RecurrenceID, selectedEmbeddedTimeEvent.EventTypeID, selectedEmbeddedTimeEvent.StartDelta, selectedEmbeddedTimeEvent.Duration).ToArray();

                    foreach (Guid embeddedTimeEventID in embeddedTimeEventIDs)
                    {
                        TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(embeddedTimeEventID);
                        if (embeddedTimeEventRow != null)
                        {
                            embeddedTimeEventRow.Delete();
                        }
                        else   //if in local db there is a recurrence id in old recurrence rule then it should not be splitted
                        {
                            throw new InvalidOperationException("Cannot modify a recurrence without loading the data");
                        }
                    }

                }
                // If we're trying to change only this and following occurrences.
                else if (modificationType == RecurrenceModificationType.FromThisDayForward)
                {
                    TimeEventData.tblRecurrenceRow followingRecurrenceRow = SplitRecurrence(selectedTimeEvent, true, true);

                    // Delete the matching embedded time events of the time events that reside in the new recurrence.
                    TimeSpan oldStartDelta = selectedEmbeddedTimeEvent.StartDelta;
                    TimeSpan oldDuration = selectedEmbeddedTimeEvent.Duration;
                    Guid embeddedTimeEventTypeID = selectedEmbeddedTimeEvent.EventTypeID;
                    foreach (TimeEventData.tblPrimaryTimeEventRow followingTimeEvent in followingRecurrenceRow.GettblPrimaryTimeEventRows())
                    {
                        foreach (TimeEventData.tblEmbeddedTimeEventRow followingEmbeddedTimeEvent in followingTimeEvent.GettblShiftTimeEventRows()[0].GettblEmbeddedTimeEventRows())
                        {
                            // Matching for deletion uses the selected item's event type ID, start
                            // offset and duration, so both breaks and jobs are covered.
                            if (followingEmbeddedTimeEvent.EventTypeID == embeddedTimeEventTypeID &&
                                followingEmbeddedTimeEvent.StartDelta == oldStartDelta &&
                                followingEmbeddedTimeEvent.Duration == oldDuration)
                            {
                                followingEmbeddedTimeEvent.Delete();
                            }
                        }
                    }

                }
                // We're trying to alter just this occurrence.
                else
                {
                    // In the single-occurrence case, only the shift of the last selected item is
                    // exempted. Items from other shifts are deleted without exempting their
                    // shifts.
                    if (i == selectedEmbeddedTimeEvents.Length - 1)
                    {
                        // Exempt this time event from its recurrence.
                        ExemptTimeEventFromRecurence(selectedTimeEvent);
                    }

                    // Delete the row.
                    selectedEmbeddedTimeEvent.Delete();
                }
            }

            OnDeletedRecurrence();
        }
        #endregion DeleteTimeEvents

        #region Helpers

        /// <summary>
        /// Indicates whether two times have a conflict.
        /// </summary>
        /// <param name="firstStart">The first event's start time</param>
        /// <param name="firstEnd">The first event's end time</param>
        /// <param name="secondStart">The second event's start time</param>
        /// <param name="secondEnd">The second event's end time</param>
        /// <returns>Boolean</returns>
        private static bool TimesConflict(DateTime firstStart, DateTime firstEnd, DateTime secondStart, DateTime secondEnd)
        {
            // Intervals are treated as half-open, so events that only touch do not conflict. For
            // example, 09:00-12:00 and 12:00-15:00 do not conflict, while 09:00-12:01 and
            // 12:00-15:00 do.
            return firstStart < secondEnd && firstEnd > secondStart;
        }

        /// <summary>
        /// Creates a recurrence object using information stored in the recurrence rows.
        /// </summary>
        /// <param name="recurrenceRow">The recurrence row with the information</param>
        /// <returns>RecurrenceBase object</returns>
        private static RecurrenceBase CreateRecurrenceObjectFromRecurrenceRow(TimeEventData.tblRecurrenceRow recurrenceRow)
        {
            return RecurrenceFactory.CreateFrom(recurrenceRow);
        }

        /// <summary>
        /// Creates a recurrence object using information stored in the holiday rows.
        /// </summary>
        /// <param name="holidayRow">The holiday row with the information</param>
        /// <returns>RecurrenceBase object</returns>
        public static RecurrenceBase CreateRecurrenceObjectFromHolidayRow(ConfigurationData.tblHolidayRow holidayRow)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::RecurrenceManager::CreateRecurrenceObjectFromHolidayRow; holidayRow: {0};",
                                                            holidayRow);
            RecurrenceBase recurrence = null;

            if (holidayRow.IsEveryDate)
            {
                // The row's month is passed plus one, so a stored 0 becomes month 1. The interval
                // is every year.
                recurrence = new YearlyDay(1, (int)(holidayRow.Month + 1), (int)holidayRow.Day);
            }
            else if (holidayRow.IsEveryPattern)
            {
                // Both MarkerMonth and Count are passed plus one. Marker is cast directly to a
                // DayOfWeek value.
                recurrence = new YearlyDayOfWeek(1, holidayRow.MarkerMonth + 1, (NthOccurrence)(holidayRow.Count + 1), (DayOfWeek)holidayRow.Marker);
            }
            else if (holidayRow.IsCalculated)
            {
                // Calculated holidays map the calculation types 0, 1 and 2 to Easter-related
                // offsets of -2, 0 and +1 days, and type 3 to YearlyVictoriaDay. Any other type
                // returns null.
                if (holidayRow.CalculationType == 0)
                {
                    recurrence = new YearlyEasterRelated(-2);
                }
                else if (holidayRow.CalculationType == 1)
                {
                    recurrence = new YearlyEasterRelated(0);
                }
                else if (holidayRow.CalculationType == 2)
                {
                    recurrence = new YearlyEasterRelated(1);
                }
                else if (holidayRow.CalculationType == 3)
                {
                    recurrence = new YearlyVictoriaDay();
                }
            }
            // Null is returned when none of the row's flags match.
            return recurrence;
        }

        #endregion

        #region Event raisers

        /// <summary>
        /// Triggers the date generation event
        /// </summary>
        protected void OnGeneratingRecurrence()
        {
            if (GeneratingRecurrence != null)
            {
                GeneratingRecurrence(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggers the time event generation progress, if any.
        /// </summary>
        /// <param name="current">Current loop position</param>
        /// <param name="total">Total loop size</param>
        protected void OnGeneratingRecurrenceProgress(int current, int total)
        {
            if (GeneratingRecurrenceProgress != null)
            {
                GeneratingRecurrenceProgress(current, total);
            }
        }

        /// <summary>
        /// Triggers the event denoting the finishing of a date generation event.
        /// </summary>
        /// <param name="datesAffected">List of dates that have been affected</param>
        protected void OnGeneratedRecurrence(List<DateTime> datesAffected)
        {
            if (GeneratedRecurrence != null)
            {
                GeneratedRecurrence(null, new RecurrenceEventArgs(datesAffected));
            }
        }

        /// <summary>
        /// Triggers the time event alteration in recurrence event
        /// </summary>
        protected void OnAlteringRecurrence()
        {
            if (AlteringRecurrence != null)
            {
                AlteringRecurrence(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggers the event denoting the finishing of alteration of a time event in a recurrence.
        /// </summary>
        protected void OnAlteredRecurrence()
        {
            if (AlteredRecurrence != null)
            {
                AlteredRecurrence(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggers the time event deletion in recurrence event
        /// </summary>
        protected void OnDeletingRecurrence()
        {
            if (DeletingRecurrence != null)
            {
                DeletingRecurrence(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggers the event denoting the finishing of a deletion of a time event in a recurrence.
        /// </summary>
        protected void OnDeletedRecurrence()
        {
            if (DeletedRecurrence != null)
            {
                DeletedRecurrence(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggers the time event editing in recurrence event
        /// </summary>
        protected void OnEditingRecurrence()
        {
            if (EditingRecurrence != null)
            {
                EditingRecurrence(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Triggers the event denoting the finishing of a date generation event.
        /// </summary>
        protected void OnEditedRecurrence()
        {
            if (EditedRecurrence != null)
            {
                EditedRecurrence(null, EventArgs.Empty);
            }
        }

        #endregion

        #region Pending Change

        /// <summary>
        /// GARO-7690: Makes sure that the database does not have conflicting shifts.
        /// This is a refactored code from DeleteRecurring().
        /// </summary>
        /// <param name="selectedTimeEvent">Make sure this row's recurrence does not alter a pending change item belonging to another client</param>
        /// <returns>True if there are issues</returns>
        private bool pendingChangeConflictDetected(TimeEventData.tblPrimaryTimeEventRow selectedTimeEvent)
        {
            TimeEventData.tblRecurrenceRow recurrenceRow = selectedTimeEvent.tblRecurrenceRow;

            DateTime generationEndDate;
            // A rule needs either an end date or an occurrence count. Without an end date, the
            // last generated occurrence stands in for the end.
            if (recurrenceRow.IsEndDateNull())
            {
                if (!recurrenceRow.IsMaxOccurrencesNull())
                {
                    DateArray recurrenceEventDates = new DateArray();
                    RecurrenceFactory.CreateFrom(recurrenceRow).GenerateOccurrences(recurrenceRow.StartDate, DateTime.MaxValue, recurrenceEventDates);
                    generationEndDate = recurrenceEventDates[recurrenceEventDates.Count - 1];
                }
                else
                    throw new Exception(String.Format("Recurrence ID={0} is invalid - both EndDate and MaxOccurences are NULL.", recurrenceRow.RecurrenceID));
            }
            else
            {
                generationEndDate = recurrenceRow.EndDate; //holds the date after the last generation
            }

            // Query and get the possibly conflicts for these recurrences, ordered by start time.
            DataTable possibleConflictTimeEvents = RemoteDataAccessManager.StoredProc_GetAllConflictsForRecurrence(
                                                        selectedTimeEvent.EmployeeID    //no point in checking conflicts on a wrong user, also, who said this recurrence has to be for the same user?!
                                                        , recurrenceRow.RecurrenceID         //for this reccurence row
                                                        , recurrenceRow.StartDate            //starting from
                                                        , generationEndDate.Date.AddDays(1)); //end date

            // Exact start times are kept in a set, so each occurrence can be checked against them
            // with one lookup.
            HashSet<DateTime> conflictDates = new HashSet<DateTime>();
            foreach (DataRow possibleConflictTimeEvent in possibleConflictTimeEvents.Rows)
            {
                conflictDates.Add((DateTime)possibleConflictTimeEvent[StartDateTimeColumn]);
            }

            // The check reports true when any non-exempt occurrence starts at exactly the same
            // moment as a conflicting event. An overlap with a different start time is not
            // detected here.
            foreach (TimeEventData.tblPrimaryTimeEventRow recurringTimeEvent in recurrenceRow.GettblPrimaryTimeEventRows())
            {
                if ((recurringTimeEvent.IsRecurrenceExemptedNull() || !recurringTimeEvent.RecurrenceExempted) && conflictDates.Contains(recurringTimeEvent.StartDateTime))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Time event comparer class on start date time comaprison.
        /// </summary>
        private class primaryTimeEventComparerOnStartDateTime : IComparer<TimeEventData.tblPrimaryTimeEventRow>
        {
            /// <summary>
            /// Comparisons the specified first row.
            /// </summary>
            /// <param name="firstRow">The first row.</param>
            /// <param name="secondRow">The second row.</param>
            /// <returns></returns>
            public int Compare(TimeEventData.tblPrimaryTimeEventRow firstRow, TimeEventData.tblPrimaryTimeEventRow secondRow)
            {
                int result = 0;
                // A null row sorts before any non-null row.
                if (firstRow == null && secondRow != null)
                {
                    result = -1;
                }
                else if (firstRow != null && secondRow == null)
                {
                    result = 1;
                }
                else
                {
                    result = firstRow.StartDateTime.CompareTo(secondRow.StartDateTime);
                }

                return result;
            }
        }
    }

    #endregion
}
