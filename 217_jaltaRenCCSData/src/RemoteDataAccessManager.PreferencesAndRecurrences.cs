/*
 * Reads and writes scheduling data on SQL Server, mostly through stored procedures, and returns
 * DataTables, typed TimeEventData sets or lists of Guids. Preferences load in two phases.
 * LoadPreferenceTableData first fills the shared in-memory preference table with the logged-in
 * employee's rows. FillInMissingPreferences then builds a default row for each preference ID still
 * absent, and those rows are bulk-copied to the server and merged back. The recurrence methods
 * fetch conflicts, split details, single or recurring events and the embedded events to change, or
 * update and exempt one event. Each method opens and disposes its own connection, and several read
 * the loaded schedules from the shared scheduling data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using jaltaRen.Configuration;
using jaltaRen.CCS.ClientRemoting;

namespace jaltaRen.CCS.Data
{
    public static partial class RemoteDataAccessManager
    {
        /// <summary>
        /// Adds one (employee, preference ID, value) row to tempTable for each preference whose ID
        /// FindByPreferenceID cannot find in the shared preference table, and leaves existing
        /// preferences alone. The lookup is by preference ID only, and the employee written is
        /// always m_loggedInEmployeeID. If the shared table is empty, every check below adds a row.
        /// If all preferences exist, tempTable stays empty. The Value column is a string, so each
        /// default is stored as text.
        /// </summary>
        private static void GenerateCCSGeneralPreferences(DataTable tempTable)
        {
            // The colour defaults store Color.ToArgb() as decimal text. For these opaque colours
            // the alpha byte is 255, which sets the sign bit, so the stored number is negative.
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.SchedulingBackColor) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.SchedulingBackColor, Color.LightSteelBlue.ToArgb().ToString());

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.SchedulingSecondaryBackColor) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.SchedulingSecondaryBackColor, Color.WhiteSmoke.ToArgb().ToString());

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.SchedulingSelectionBackColor) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.SchedulingSelectionBackColor, Color.SteelBlue.ToArgb().ToString());

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.SchedulingTimeOffBackColor) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.SchedulingTimeOffBackColor, Color.LemonChiffon.ToArgb().ToString());

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.SchedulingUnavailabilityBackColor) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.SchedulingUnavailabilityBackColor, Color.DarkGray.ToArgb().ToString());

            // The font defaults are single bytes, which the string column keeps as their decimal
            // text; for example (byte)7 is stored as "7".
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockKeyTextFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockKeyTextFont, (byte)(7));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockSubTextFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockSubTextFont, (byte)(7));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockTooltipFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockTooltipFont, (byte)(7));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockWatermarkFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockWatermarkFont, (byte)(7));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockLabelFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockLabelFont, (byte)(7));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleHeaderRuleNamesFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleHeaderRuleNamesFont, (byte)(63));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleHeaderMainFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleHeaderMainFont, (byte)(60));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleHeaderSecondaryFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleHeaderSecondaryFont, (byte)(60));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockTimeOffFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockTimeOffFont, (byte)(62));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockUnavailabilityFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockUnavailabilityFont, (byte)(54));

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBlockFont) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ScheduleBlockFont, (byte)(20));

            // ShowWeekends and ShowHolidays pass the integers 0 and 1, so they are stored as "0"
            // and "1". The flags that pass bool are stored as "True" or "False".
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ShowWeekends) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ShowWeekends, 0);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ShowHolidays) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ShowHolidays, 1);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ShowHostGroup) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ShowHostGroup, false);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ShowStopTimes) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ShowStopTimes, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ShowHyphenBetweenTimes) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ShowHyphenBetweenTimes, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.OrderDays) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.OrderDays, false);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.DefaultRange) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.DefaultRange, 2);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.SchedulingBodyShowCustomTooltips) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.SchedulingBodyShowCustomTooltips, false);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.AutoBuildTooltips) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.AutoBuildTooltips, false);

            // The explicit true.ToString() yields the same "True" text that the bare true values
            // in the neighbouring rows produce in the string column.
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ShowRTADailyEvents) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ShowRTADailyEvents, true.ToString());

            // RTABackColor uses the same signed ARGB text encoding as the scheduling colours
            // above.
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.RTABackColor) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.RTABackColor, System.Drawing.Color.Purple.ToArgb().ToString());

            // Each print, report and e-mail option checked from here on defaults to true.
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantPrintOptions_AllDates) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantPrintOptions_AllDates, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantPrintOptions_AllDetail) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantPrintOptions_AllDetail, true);
            
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantPrintOptions_Detail) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantPrintOptions_Detail, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantPrintOptions_Timeframe) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantPrintOptions_Timeframe, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantPrintOptions_ActivityCenter) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantPrintOptions_ActivityCenter, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantReportOptions_AllDates) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantReportOptions_AllDates, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantReportOptions_AllDetail) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantReportOptions_AllDetail, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantReportOptions_Detail) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantReportOptions_Detail, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantReportOptions_Timeframe) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantReportOptions_Timeframe, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantReportOptions_ActivityCenter) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantReportOptions_ActivityCenter, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantEmailOptions_WholeChunks) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantEmailOptions_WholeChunks, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantEmailOptions_ChunksSubject) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantEmailOptions_ChunksSubject, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ConstantEmailOptions_Signature) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ConstantEmailOptions_Signature, true);

            // Each Conglomerate column flag defaults to true; ColumnOrder is the one Conglomerate
            // entry that takes a different value.
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_CopyPasteScheduleTextfieldColumns) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_CopyPasteScheduleTextfieldColumns, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_BeginColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_BeginColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_EndColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_EndColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_DurationColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_DurationColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_JobColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_JobColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_ActivityCenterColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_ActivityCenterColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_EmployeeColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_EmployeeColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_DateColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_DateColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_ScheduleColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_ScheduleColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_NotesColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_NotesColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Conglomerate_ColumnOrder) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Conglomerate_ColumnOrder, string.Empty);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ChunkSize_NATimeFrame) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.ChunkSize_NATimeFrame, 0);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Preferences_CopyPasteScheduleTextfieldColumns) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Preferences_CopyPasteScheduleTextfieldColumns, 63);

            // The Preferences_ column flags below repeat the pattern of their Conglomerate
            // counterparts, each defaulting to true.
            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Preferences_BeginColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Preferences_BeginColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Preferences_EndColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Preferences_EndColumn, true);

            if (SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Preferences_DurationColumn) == null)
                tempTable.Rows.Add(m_loggedInEmployeeID, Preference.Preferences_DurationColumn, true);
        }

        /// <summary>
        /// Returns an empty-schema table that holds only the missing preferences, or zero rows if
        /// none are missing.
        /// </summary>
        public static DataTable FillInMissingPreferences()
        {
            // The column names and types mirror the preference table (Guid employee, Int16
            // preference ID, string value). LoadPreferenceTableData bulk-copies this table to the
            // server and merges it into the in-memory table, so the two must line up.
            DataTable tempTable = new DataTable("tblCCS_Preference");
            tempTable.Columns.Add("EmployeeID", typeof(Guid));
            tempTable.Columns.Add("PreferenceID", typeof(Int16));
            tempTable.Columns.Add("Value", typeof(string));

            // What counts as missing depends on what is already in the shared preference table.
            // The result is only meaningful after that table has been loaded.
            GenerateCCSGeneralPreferences(tempTable);

            return tempTable;
        }

        /// <summary>
        /// Loads the logged-in employee's preferences into the shared configuration table. It then
        /// writes any missing defaults both to the server and into that table, so that afterwards
        /// every preference ID checked by GenerateCCSGeneralPreferences has a row. The work uses
        /// two separate connections: one for the read and one for the optional bulk insert.
        /// </summary>
        public static void LoadPreferenceTableData()
        {
            // load the tblCCS_Preference table
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    // The procedure is filtered by @EmployeeID, so only the logged-in employee's
                    // rows are loaded.
                    objCommand.CommandText = "proc_CCS_GetAllFromtblCCS_PreferenceForEmployee";
                    objCommand.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = m_loggedInEmployeeID;

                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        // With LoadOption.OverwriteChanges, rows whose key matches an incoming row
                        // get both their current and original values replaced, so local edits to
                        // those rows are lost. Rows the reader does not return stay in the table.
                        SchedulingData.Instance.ConfigurationData.tblPreference.Load(readerData, LoadOption.OverwriteChanges);
                        readerData.Close();
                    }
                }
            }
            // Marks the freshly loaded rows as unchanged, so they are not reported as pending
            // changes.
            SchedulingData.Instance.ConfigurationData.tblPreference.AcceptChanges();

            // This must run after the load. The missing check reads the table just filled, and
            // calling it earlier would generate defaults for preferences the server already holds.
            DataTable tempTable = FillInMissingPreferences();
            // Skips the second connection entirely when no preference is missing.
            if (tempTable.Rows.Count > 0)
            {
                using (SqlConnection conn = new SqlConnection(m_connectionString))
                {
                    conn.Open();
                    using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(conn))
                    {
                        bulkCopy.DestinationTableName = "tblCCS_Preference";
                        // Inserts the default rows straight into the server table. They reach the
                        // server before the in-memory merge below.
                        bulkCopy.WriteToServer(tempTable);
                        bulkCopy.Close();
                    }


                    // Merge matches rows by primary key, and MissingSchemaAction.Ignore drops any
                    // column of tempTable that the typed table lacks. The following AcceptChanges
                    // stops the merged rows from showing as pending additions, since they are
                    // already on the server.
                    SchedulingData.Instance.ConfigurationData.tblPreference.Merge(tempTable, true, MissingSchemaAction.Ignore);
                    SchedulingData.Instance.ConfigurationData.tblPreference.AcceptChanges();
                }
            }
        }

        public static DataTable StoredProc_GetAllConflictsForRecurrence(Guid employeeID, Guid recurrenceID, DateTime startDate, DateTime endDate)
        {
            DataTable tblConflictTimeEvents = RecurrenceConflicts.GetConflictTimeEventTable();

            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    // The flag is read once and used twice: to pick the procedure and to decide
                    // whether @ScheduleID is added.
                    bool showInactiveScheduleConflicts = SchedulingData.Instance.IsInactiveScheduleLoaded;
                    if (showInactiveScheduleConflicts == true)
                        objCommand.CommandText = "proc_CCS_GetConflictTimeEventsInactiveSchedule";
                    else
                        objCommand.CommandText = "proc_CCS_GetConflictTimeEvents";


                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;
                    objCommand.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier).Value = recurrenceID;
                    objCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = startDate;
                    objCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = endDate;
                    // Takes the ScheduleID of the first loaded schedule. In inactive mode this
                    // throws if no schedule row is loaded.
                    if (showInactiveScheduleConflicts == true)
                        objCommand.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = SchedulingData.Instance.TimeEventData.tblLoadedSchedule[0].ScheduleID;

                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        // Load without a LoadOption uses PreserveChanges. An empty result returns
                        // the prepared table with no rows.
                        tblConflictTimeEvents.Load(readerData);
                        readerData.Close();
                    }
                }
            }

            return tblConflictTimeEvents;
        }

        /// <summary>
        /// Returns the guid of the new recurrence (if needed), a table of all
        /// timeEventGuids that need to be moved to the new recurrence and the
        /// startdate for the new recurrence.
        /// </summary>
        public static List<Guid> GetSplitRecurrenceInfo(Guid recurrenceID, DateTime splitStartDateTime, out Guid newRecurrenceID, out DateTime startDateForNewRecurrence,
            out int newMaxOccurenceForNewRecurrence, out int newMaxOccurenceForOldRecurrence, out DateTime newEndDateForOldRecurrence)
        {
            // Holds the IDs from the second result set. It stays empty when the procedure returns
            // no row in the first set.
            List<Guid> moveTimeEventIDs = new List<Guid>();
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_GetSplitRecurrenceInfo";
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier).Value = recurrenceID;
                    objCommand.Parameters.Add("@SplitStartDateTime", SqlDbType.DateTime).Value = splitStartDateTime;
                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        // Every out parameter gets a value before the first Read, so the method
                        // returns cleanly even with no row. Guid.Empty, DateTime.MinValue and -1
                        // stand for "not supplied".
                        newRecurrenceID = Guid.Empty;
                        startDateForNewRecurrence = DateTime.MinValue;
                        newMaxOccurenceForNewRecurrence = -1;
                        newMaxOccurenceForOldRecurrence = -1;
                        newEndDateForOldRecurrence = DateTime.MinValue;
                        if (readerData.Read() == true)
                        {
                            // Column 0 is the new recurrence ID and column 1 is its start date.
                            // Both are read without a null check, so a null in either column
                            // throws.
                            newRecurrenceID = readerData.GetGuid(0);
                            startDateForNewRecurrence = readerData.GetDateTime(1);

                            // A null in column 2 selects the end-date form. Both max-occurrence
                            // values stay -1, and the old recurrence's new end date comes from
                            // column 4 if that is non-null. Otherwise the count form reads columns
                            // 2 and 3 and leaves the end date at MinValue. For example, a row (g,
                            // d, NULL, NULL, e) gives -1, -1 and e, while (g, d, 5, 3, NULL) gives
                            // old 5, new 3 and MinValue.
                            if (readerData.IsDBNull(2) == true)
                            {
                                if (readerData.IsDBNull(4) == false)
                                    newEndDateForOldRecurrence = readerData.GetDateTime(4);
                            }
                            else
                            {
                                newMaxOccurenceForOldRecurrence = readerData.GetInt32(2);
                                // Column 3 is read only when column 2 is non-null, and GetInt32
                                // throws if it is null there.
                                newMaxOccurenceForNewRecurrence = readerData.GetInt32(3);
                            }

                            // The second result set lists the time events to move. It is read only
                            // when the first set produced a row.
                            readerData.NextResult();
                            while ((readerData.Read() == true))
                            {
                                moveTimeEventIDs.Add(readerData.GetGuid(0));
                            }
                        }
                        readerData.Close();
                    }
                }
            }

            return moveTimeEventIDs;
        }

        /// <summary>
        /// Returns a new TimeEventData holding one time event's primary row and, for shifts and
        /// time off, its detail rows, plus a copy of the currently loaded schedules.
        /// </summary>
        public static TimeEventData GetSingleTimeEvent(Guid timeEventID)
        {
            TimeEventData tempTimeEventData = new TimeEventData();
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_GetSingleTimeEvent";
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = timeEventID;
                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        // Copies the shared loaded-schedule rows into the new set, so the caller's
                        // set carries the same schedules as the shared data.
                        tempTimeEventData.tblLoadedSchedule.Merge(SchedulingData.Instance.TimeEventData.tblLoadedSchedule);
                        // DataTable.Load consumes the current result set and moves the reader to
                        // the next one. The Loads below therefore take the procedure's result sets
                        // in order: primary first, then shift, then embedded for a shift, or time
                        // off.
                        tempTimeEventData.tblPrimaryTimeEvent.Load(readerData);

                        // Detail tables are filled only when exactly one primary row came back. An
                        // unknown ID returns the set with an empty primary table, and other event
                        // types load no detail rows.
                        if (tempTimeEventData.tblPrimaryTimeEvent.Count == 1)
                        {
                            EventType eventType = (EventType)tempTimeEventData.tblPrimaryTimeEvent[0].EventType;
                            switch (eventType)
                            {
                                case EventType.Shift:
                                    tempTimeEventData.tblShiftTimeEvent.Load(readerData);
                                    tempTimeEventData.tblEmbeddedTimeEvent.Load(readerData);
                                    break;
                                case EventType.Timeoff:
                                    tempTimeEventData.tblTimeOffTimeEvent.Load(readerData);
                                    break;
                            }
                        }
                        readerData.Close();
                    }
                }
            }
            return tempTimeEventData;
        }

        /// <summary>
        /// Returns only the primary time event rows of the recurrence. The other tables of the set
        /// stay empty.
        /// </summary>
        public static TimeEventData GetAllPrimaryTimeEventsInRecurrence(Guid recurrenceID)
        {
            TimeEventData tempTimeEventData = new TimeEventData();
            // With constraints off, the primary rows load even though the related rows in the
            // set's other tables are absent.
            tempTimeEventData.EnforceConstraints = false;
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_GetAllPrimaryTimeEventsInRecurrence";
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier).Value = recurrenceID;
                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        tempTimeEventData.tblPrimaryTimeEvent.Load(readerData);
                        readerData.Close();
                    }
                }
            }
            return tempTimeEventData;
        }

        /// <summary>
        /// Runs the procedure once per employee in empIDs on one connection and one command,
        /// reusing its parameters, and concatenates the Guids from the first column of each result.
        /// An empty empIDs returns an empty array without executing anything. An ID returned for
        /// more than one employee appears more than once.
        /// </summary>
        public static Guid[] MassRecurrenceGetSelectedEvents(DateTime startDT, DateTime endDate, Guid[] empIDs, bool recurShifts, bool recurTimeoffs, bool recurUnavailables)
        {
            List<Guid> listGuids = new List<Guid>();

            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_MassRecurrenceGetSelectedEvents";

                    // The parameters are later set by position, so the order of these Adds fixes
                    // the indexes: 0 start, 1 end, 2 schedules, 3 employee, 4 to 6 the three
                    // flags.
                    objCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    objCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    objCommand.Parameters.Add("@Schedules", SqlDbType.VarChar, 8000);

                    objCommand.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                    objCommand.Parameters.Add("@RecurShifts", SqlDbType.Bit);
                    objCommand.Parameters.Add("@RecurTimeoffs", SqlDbType.Bit);
                    objCommand.Parameters.Add("@RecurUnavailables", SqlDbType.Bit);

                    // Builds a comma-separated list of every loaded ScheduleID; for example,
                    // schedules A and B give "A,B". Indexing row 0 throws if no schedule is
                    // loaded.
                    StringBuilder schedulesString = new StringBuilder();
                    schedulesString.Append(SchedulingData.Instance.TimeEventData.tblLoadedSchedule[0].ScheduleID);
                    for (int i = 1; i < SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count; i++)
                        schedulesString.Append(",").Append(SchedulingData.Instance.TimeEventData.tblLoadedSchedule[i].ScheduleID);

                    // Dates, schedules and flags are set once, because they are the same for every
                    // employee.
                    objCommand.Parameters[0].Value = startDT;
                    objCommand.Parameters[1].Value = endDate;
                    objCommand.Parameters[2].Value = schedulesString.ToString();

                    objCommand.Parameters[4].Value = recurShifts;
                    objCommand.Parameters[5].Value = recurTimeoffs;
                    objCommand.Parameters[6].Value = recurUnavailables;

                    for (int i = 0; i < empIDs.Length; i++)
                    {
                        // Only @EmployeeID changes between executions.
                        objCommand.Parameters[3].Value = empIDs[i];
                        // Each reader is closed before the next ExecuteReader on the same
                        // connection, so only one reader is ever open on it.
                        using (SqlDataReader readerData = objCommand.ExecuteReader())
                        {
                            while (readerData.Read())
                            {
                                listGuids.Add(readerData.GetGuid(0));
                            }
                            readerData.Close();
                        }
                    }
                }
            }

            return listGuids.ToArray();
        }

        /// <summary>
        /// Sends the new start, end, employee and lock flag for one recurring time event. Execution
        /// goes through the class's ExecuteNonQuery helper, which takes the command and the value
        /// 3.
        /// </summary>
        public static void UpdateRecurringPrimaryTimeEventRow(Guid timeEventID, DateTime newStartDateTime, DateTime newEndDateTime, Guid newEmployeeID, bool isLocked)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_UpdateRecurringPrimaryTimeEventRow";
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = timeEventID;
                    objCommand.Parameters.Add("@NewStartDateTime", SqlDbType.DateTime).Value = newStartDateTime;
                    objCommand.Parameters.Add("@NewEndDateTime", SqlDbType.DateTime).Value = newEndDateTime;
                    objCommand.Parameters.Add("@NewEmployeeID", SqlDbType.UniqueIdentifier).Value = newEmployeeID;
                    objCommand.Parameters.Add("@IsLocked", SqlDbType.Bit).Value = isLocked;
                    ExecuteNonQuery(objCommand, 3);
                }
            }
        }

        /// <summary>
        /// Passes one time event ID to the exemption procedure through the same ExecuteNonQuery
        /// helper and value as the update above.
        /// </summary>
        public static void ExemptRecurringPrimaryTimeEventRow(Guid timeEventID)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_ExemptRecurringPrimaryTimeEventRow";
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = timeEventID;
                    ExecuteNonQuery(objCommand, 3);
                }
            }
        }

        /// <summary>
        /// Returns the IDs the procedure selects for a recurrence, given the break's old and new
        /// start offsets.
        /// </summary>
        public static List<Guid> GetRecurringBreakTimeEventsToUpdate(Guid recurrenceID, TimeSpan oldStartDelta, TimeSpan newStartDelta)
        {
            List<Guid> list = new List<Guid>();
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_GetRecurringBreakTimeEventToUpdate";
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier).Value = recurrenceID;
                    // TimeSpans travel as Ticks in BigInt parameters; for example, 30 minutes is
                    // 18,000,000,000 ticks.
                    objCommand.Parameters.Add("@OldStartDelta", SqlDbType.BigInt).Value = oldStartDelta.Ticks;
                    objCommand.Parameters.Add("@NewStartDelta", SqlDbType.BigInt).Value = newStartDelta.Ticks;

                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        while (readerData.Read())
                        {
                            list.Add(readerData.GetGuid(0));
                        }
                        readerData.Close();
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Works like the break variant, but also narrows by job type and passes the old and new
        /// durations.
        /// </summary>
        public static List<Guid> GetRecurringJobTimeEventsToUpdate(Guid recurrenceID, Guid jobTypeID, TimeSpan oldStartDelta, TimeSpan newStartDelta, TimeSpan oldDuration, TimeSpan newDuration)
        {
            List<Guid> list = new List<Guid>();
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.CommandText = "proc_CCS_GetRecurringJobTimeEventsToUpdate";
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier).Value = recurrenceID;
                    objCommand.Parameters.Add("@JobTypeID", SqlDbType.UniqueIdentifier).Value = jobTypeID;
                    // All four spans go as Ticks (100-nanosecond units), so one hour is
                    // 36,000,000,000.
                    objCommand.Parameters.Add("@OldStartDelta", SqlDbType.BigInt).Value = oldStartDelta.Ticks;
                    objCommand.Parameters.Add("@NewStartDelta", SqlDbType.BigInt).Value = newStartDelta.Ticks;
                    objCommand.Parameters.Add("@OldDuration", SqlDbType.BigInt).Value = oldDuration.Ticks;
                    objCommand.Parameters.Add("@NewDuration", SqlDbType.BigInt).Value = newDuration.Ticks;

                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        while (readerData.Read())
                        {
                            list.Add(readerData.GetGuid(0));
                        }
                        readerData.Close();
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the breaks and jobs of the given type, start offset and duration in the shifts of
        /// the recurrence that are not exempted from it. The spans are compared as ticks, as stored.
        /// </summary>
        public static List<Guid> GetRecurringEmbeddedTimeEventsToDelete(Guid recurrenceID, Guid eventTypeID, TimeSpan startDelta, TimeSpan duration)
        {
            List<Guid> list = new List<Guid>();
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    // This is inline parameterised SQL rather than a stored procedure, and the
                    // values are passed only as parameters.
                    objCommand.CommandType = CommandType.Text;
                    // UNION ALL stacks break and job rows into one derived set with matching
                    // columns before joining each to its parent shift. A RecurrenceExempted of
                    // NULL counts as not exempted. Offsets and durations must equal the stored
                    // tick values exactly, so a span that differs by a single tick does not match.
                    objCommand.CommandText =
                        "SELECT e.TimeEventID FROM (SELECT TimeEventID, ParentShiftID, EventTypeID, StartDelta, Duration FROM tblCCS_BreakTimeEvent" +
                        " UNION ALL SELECT TimeEventID, ParentShiftID, EventTypeID, StartDelta, Duration FROM tblCCS_JobTimeEvent) e" +
                        " INNER JOIN tblCCS_ShiftTimeEvent s ON s.TimeEventID = e.ParentShiftID" +
                        " WHERE s.RecurrenceID = @RecurrenceID AND (s.RecurrenceExempted IS NULL OR s.RecurrenceExempted = 0)" +
                        " AND e.EventTypeID = @EventTypeID AND e.StartDelta = @StartDelta AND e.Duration = @Duration";
                    objCommand.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier).Value = recurrenceID;
                    objCommand.Parameters.Add("@EventTypeID", SqlDbType.UniqueIdentifier).Value = eventTypeID;
                    objCommand.Parameters.Add("@StartDelta", SqlDbType.BigInt).Value = startDelta.Ticks;
                    objCommand.Parameters.Add("@Duration", SqlDbType.BigInt).Value = duration.Ticks;

                    // No rows gives an empty list. The using block disposes the reader, so no
                    // explicit Close is needed here.
                    using (SqlDataReader readerData = objCommand.ExecuteReader())
                    {
                        while (readerData.Read())
                        {
                            list.Add(readerData.GetGuid(0));
                        }
                    }
                }
            }

            return list;
        }
    }
}
