/*
 * Builds a SqlDataAdapter that moves rows between a DataTable and the
 * tblConfig_Attributes_Mitai_Queue table, with one SELECT that reads every row and column, and
 * insert, update and delete commands for writing changes back. The insert and update commands
 * carry the same SQL: it updates the row when its Pkey already exists and inserts it otherwise.
 * All four commands share the caller's connection and transaction, so a Fill and a later Update
 * take part in the same unit of work. Each write parameter maps by SourceColumn to the DataTable
 * column of the same name, so the adapter reads its values from each changed row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
        #region Constructors

        /// <summary>
        /// This method returns a new instance of a SqlDataAdapter initialized to work with the jaltaRen pfs database.
        /// </summary>
        /// <param name="connection">The SqlConnection object to initialize the SqlDataAdapter with.</param>
        /// <param name="transaction">The SqlTransaction object to initialize the SqlDataAdapter with.</param>
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblConfig_Attributes_Mitai_QueueAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // The adapter is returned unfilled and not run; the caller owns it and decides when to
            // call Fill or Update. Each call builds a fresh adapter and fresh commands, so two
            // callers never share parameter state.
            SqlDataAdapter _sqldataadapter = new SqlDataAdapter();
            // All four command objects are created before any of them is configured, because the
            // code below sets properties on each one directly and would throw a
            // NullReferenceException on a missing command.
            _sqldataadapter.SelectCommand = new SqlCommand();
            _sqldataadapter.InsertCommand = new SqlCommand();
            _sqldataadapter.UpdateCommand = new SqlCommand();
            _sqldataadapter.DeleteCommand = new SqlCommand();

            #region SqlDataAdapter Commands

            // No WHERE clause, so Fill loads the whole table into memory. The selected names
            // become the DataTable column names, and they are the same names that every
            // SourceColumn below relies on. Adding a column to the table means adding it here, to
            // both SET and INSERT lists and to both parameter sets, or it is never read or
            // written.
            _sqldataadapter.SelectCommand.CommandText = "SELECT [Pkey], [QueueUnavailableOutsideScheduleHours], [EnableQueueSyncronization], [FKQueue], [FKSchedule], [RealTimeStatsDuringBusinessHoursOnly], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RedirectDestination], [Recording1DelayStartTime], [Recording1DialableNumber], [Recording1InterflowDialingList], [Recording1ReleaseDigitReceiverAfterRecording], [Recording1EmbeddedMusicSource], [Recording1AlternativeDialable], [Recording2DelayStartTime], [Recording2DialableNumber], [Recording2InterflowDialingList], [Recording2ReleaseDigitReceiverAfterRecording], [Recording2EmbeddedMusicSource], [Recording2AlternativeDialable], [Recording3DelayStartTime], [Recording3DialableNumber], [Recording3InterflowDialingList], [Recording3ReleaseDigitReceiverAfterRecording], [Recording3EmbeddedMusicSource], [Recording3AlternativeDialable], [Recording4DelayStartTime], [Recording4DialableNumber], [Recording4InterflowDialingList], [Recording4ReleaseDigitReceiverAfterRecording], [Recording4EmbeddedMusicSource], [Recording4AlternativeDialable], [RepeatRecordingEnabled], [RepeatRecordingInterval], [DtmfReceiverUnavailableAction], [DtmfReceiverUnavailableAnswerPointDialable] FROM tblConfig_Attributes_Mitai_Queue";
            // Plain text SQL, not a stored procedure name, so the statement is sent to the server
            // as written.
            _sqldataadapter.SelectCommand.CommandType = CommandType.Text;
            // Fill opens the connection if it is closed and closes it again afterwards; it leaves
            // an already open connection open.
            _sqldataadapter.SelectCommand.Connection = connection;
            // If the connection has a pending local transaction, SqlClient requires every command
            // to carry that same transaction or it throws when executed. A null transaction is
            // allowed when none is pending.
            _sqldataadapter.SelectCommand.Transaction = transaction;

            // Runs for rows the adapter sees as Added. Because the statement checks for the Pkey
            // first, a new row whose key is already stored overwrites the stored row instead of
            // failing on a duplicate key. Both branches touch one row, so the adapter sees one
            // affected row and accepts the change.
            _sqldataadapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Mitai_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_Mitai_Queue] SET [QueueUnavailableOutsideScheduleHours] = @QueueUnavailableOutsideScheduleHours, [EnableQueueSyncronization] = @EnableQueueSyncronization, [FKQueue] = @FKQueue, [FKSchedule] = @FKSchedule, [RealTimeStatsDuringBusinessHoursOnly] = @RealTimeStatsDuringBusinessHoursOnly, [EnableQueueControl] = @EnableQueueControl, [FKQueueControlPlan] = @FKQueueControlPlan, [FKQueueControlSchedule] = @FKQueueControlSchedule, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [RedirectDestination] = @RedirectDestination, [Recording1DelayStartTime] = @Recording1DelayStartTime, [Recording1DialableNumber] = @Recording1DialableNumber, [Recording1InterflowDialingList] = @Recording1InterflowDialingList, [Recording1ReleaseDigitReceiverAfterRecording] = @Recording1ReleaseDigitReceiverAfterRecording, [Recording1EmbeddedMusicSource] = @Recording1EmbeddedMusicSource, [Recording1AlternativeDialable] = @Recording1AlternativeDialable, [Recording2DelayStartTime] = @Recording2DelayStartTime, [Recording2DialableNumber] = @Recording2DialableNumber, [Recording2InterflowDialingList] = @Recording2InterflowDialingList, [Recording2ReleaseDigitReceiverAfterRecording] = @Recording2ReleaseDigitReceiverAfterRecording, [Recording2EmbeddedMusicSource] = @Recording2EmbeddedMusicSource, [Recording2AlternativeDialable] = @Recording2AlternativeDialable, [Recording3DelayStartTime] = @Recording3DelayStartTime, [Recording3DialableNumber] = @Recording3DialableNumber, [Recording3InterflowDialingList] = @Recording3InterflowDialingList, [Recording3ReleaseDigitReceiverAfterRecording] = @Recording3ReleaseDigitReceiverAfterRecording, [Recording3EmbeddedMusicSource] = @Recording3EmbeddedMusicSource, [Recording3AlternativeDialable] = @Recording3AlternativeDialable, [Recording4DelayStartTime] = @Recording4DelayStartTime, [Recording4DialableNumber] = @Recording4DialableNumber, [Recording4InterflowDialingList] = @Recording4InterflowDialingList, [Recording4ReleaseDigitReceiverAfterRecording] = @Recording4ReleaseDigitReceiverAfterRecording, [Recording4EmbeddedMusicSource] = @Recording4EmbeddedMusicSource, [Recording4AlternativeDialable] = @Recording4AlternativeDialable, [RepeatRecordingEnabled] = @RepeatRecordingEnabled, [RepeatRecordingInterval] = @RepeatRecordingInterval, [DtmfReceiverUnavailableAction] = @DtmfReceiverUnavailableAction, [DtmfReceiverUnavailableAnswerPointDialable] = @DtmfReceiverUnavailableAnswerPointDialable WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_Mitai_Queue] ([Pkey], [QueueUnavailableOutsideScheduleHours], [EnableQueueSyncronization], [FKQueue], [FKSchedule], [RealTimeStatsDuringBusinessHoursOnly], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RedirectDestination], [Recording1DelayStartTime], [Recording1DialableNumber], [Recording1InterflowDialingList], [Recording1ReleaseDigitReceiverAfterRecording], [Recording1EmbeddedMusicSource], [Recording1AlternativeDialable], [Recording2DelayStartTime], [Recording2DialableNumber], [Recording2InterflowDialingList], [Recording2ReleaseDigitReceiverAfterRecording], [Recording2EmbeddedMusicSource], [Recording2AlternativeDialable], [Recording3DelayStartTime], [Recording3DialableNumber], [Recording3InterflowDialingList], [Recording3ReleaseDigitReceiverAfterRecording], [Recording3EmbeddedMusicSource], [Recording3AlternativeDialable], [Recording4DelayStartTime], [Recording4DialableNumber], [Recording4InterflowDialingList], [Recording4ReleaseDigitReceiverAfterRecording], [Recording4EmbeddedMusicSource], [Recording4AlternativeDialable], [RepeatRecordingEnabled], [RepeatRecordingInterval], [DtmfReceiverUnavailableAction], [DtmfReceiverUnavailableAnswerPointDialable]) VALUES (@Pkey, @QueueUnavailableOutsideScheduleHours, @EnableQueueSyncronization, @FKQueue, @FKSchedule, @RealTimeStatsDuringBusinessHoursOnly, @EnableQueueControl, @FKQueueControlPlan, @FKQueueControlSchedule, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @RedirectDestination, @Recording1DelayStartTime, @Recording1DialableNumber, @Recording1InterflowDialingList, @Recording1ReleaseDigitReceiverAfterRecording, @Recording1EmbeddedMusicSource, @Recording1AlternativeDialable, @Recording2DelayStartTime, @Recording2DialableNumber, @Recording2InterflowDialingList, @Recording2ReleaseDigitReceiverAfterRecording, @Recording2EmbeddedMusicSource, @Recording2AlternativeDialable, @Recording3DelayStartTime, @Recording3DialableNumber, @Recording3InterflowDialingList, @Recording3ReleaseDigitReceiverAfterRecording, @Recording3EmbeddedMusicSource, @Recording3AlternativeDialable, @Recording4DelayStartTime, @Recording4DialableNumber, @Recording4InterflowDialingList, @Recording4ReleaseDigitReceiverAfterRecording, @Recording4EmbeddedMusicSource, @Recording4AlternativeDialable, @RepeatRecordingEnabled, @RepeatRecordingInterval, @DtmfReceiverUnavailableAction, @DtmfReceiverUnavailableAnswerPointDialable);";
            // Text command, matching the SELECT; the IF EXISTS / ELSE batch is executed as a
            // single command per row.
            _sqldataadapter.InsertCommand.CommandType = CommandType.Text;
            _sqldataadapter.InsertCommand.Connection = connection;
            // Same transaction as the SELECT, so rows written here stay uncommitted until the
            // caller commits.
            _sqldataadapter.InsertCommand.Transaction = transaction;
            // Each parameter uses the constructor of name, SQL type, size and SourceColumn; the
            // SourceColumn tells the adapter which DataTable column supplies the value for each
            // row. The Pkey value is used three times in the batch: in the existence test, in the
            // UPDATE WHERE clause and as the inserted key.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For Bit, UniqueIdentifier, Int and DateTime the size given is just the byte width of
            // the fixed type (1, 16, 4, 8) and does not limit the value. A DBNull in the row is
            // sent as SQL NULL.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueUnavailableOutsideScheduleHours", SqlDbType.Bit, 1, "QueueUnavailableOutsideScheduleHours"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableQueueSyncronization", SqlDbType.Bit, 1, "EnableQueueSyncronization"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@RealTimeStatsDuringBusinessHoursOnly", SqlDbType.Bit, 1, "RealTimeStatsDuringBusinessHoursOnly"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableQueueControl", SqlDbType.Bit, 1, "EnableQueueControl"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueControlPlan", SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueControlSchedule", SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));
            // CreatedOn and CreatedBy are in the SET list as well as the INSERT list, so the
            // upsert's update branch overwrites the creation fields with whatever the row holds.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            // For variable-length types the size caps what is sent: a CreatedBy string of 300
            // characters would reach the server as its first 255.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // RedirectDestination is the only string parameter typed VarChar rather than NVarChar,
            // so it travels as non-Unicode text, capped at 50 characters.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@RedirectDestination", SqlDbType.VarChar, 50, "RedirectDestination"));
            // The four recording groups repeat the same six columns with the same types, in the
            // same order as the SQL lists. Delay start times and dialable values are strings
            // capped at 20 characters, so a 25-character dialable value would be sent as its first
            // 20.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording1DelayStartTime", SqlDbType.NVarChar, 20, "Recording1DelayStartTime"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording1DialableNumber", SqlDbType.NVarChar, 20, "Recording1DialableNumber"));
            // Interflow dialing list and embedded music source are Int columns, so the DataTable
            // values must convert to a 32-bit integer or the write fails.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording1InterflowDialingList", SqlDbType.Int, 4, "Recording1InterflowDialingList"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording1ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording1ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording1EmbeddedMusicSource", SqlDbType.Int, 4, "Recording1EmbeddedMusicSource"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording1AlternativeDialable", SqlDbType.NVarChar, 20, "Recording1AlternativeDialable"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording2DelayStartTime", SqlDbType.NVarChar, 20, "Recording2DelayStartTime"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording2DialableNumber", SqlDbType.NVarChar, 20, "Recording2DialableNumber"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording2InterflowDialingList", SqlDbType.Int, 4, "Recording2InterflowDialingList"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording2ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording2ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording2EmbeddedMusicSource", SqlDbType.Int, 4, "Recording2EmbeddedMusicSource"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording2AlternativeDialable", SqlDbType.NVarChar, 20, "Recording2AlternativeDialable"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording3DelayStartTime", SqlDbType.NVarChar, 20, "Recording3DelayStartTime"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording3DialableNumber", SqlDbType.NVarChar, 20, "Recording3DialableNumber"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording3InterflowDialingList", SqlDbType.Int, 4, "Recording3InterflowDialingList"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording3ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording3ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording3EmbeddedMusicSource", SqlDbType.Int, 4, "Recording3EmbeddedMusicSource"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording3AlternativeDialable", SqlDbType.NVarChar, 20, "Recording3AlternativeDialable"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording4DelayStartTime", SqlDbType.NVarChar, 20, "Recording4DelayStartTime"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording4DialableNumber", SqlDbType.NVarChar, 20, "Recording4DialableNumber"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording4InterflowDialingList", SqlDbType.Int, 4, "Recording4InterflowDialingList"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording4ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording4ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording4EmbeddedMusicSource", SqlDbType.Int, 4, "Recording4EmbeddedMusicSource"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@Recording4AlternativeDialable", SqlDbType.NVarChar, 20, "Recording4AlternativeDialable"));
            // The repeat settings follow the fourth recording group: a Bit flag, then an interval
            // stored as a 20-character string rather than a number.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@RepeatRecordingEnabled", SqlDbType.Bit, 1, "RepeatRecordingEnabled"));
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@RepeatRecordingInterval", SqlDbType.NVarChar, 20, "RepeatRecordingInterval"));
            // DtmfReceiverUnavailableAction is an Int; the answer point dialable after it is a
            // string capped at 20 characters like the recording dialables.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@DtmfReceiverUnavailableAction", SqlDbType.Int, 4, "DtmfReceiverUnavailableAction"));
            // This is the last of the 44 parameters; its count matches the 44 columns in the
            // SELECT and in both SQL column lists.
            _sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter("@DtmfReceiverUnavailableAnswerPointDialable", SqlDbType.NVarChar, 20, "DtmfReceiverUnavailableAnswerPointDialable"));

            // Identical text to the insert command, so a row the adapter sees as Modified whose
            // Pkey has since left the table is inserted again rather than reported as a
            // concurrency failure. The WHERE clause tests only Pkey, so concurrent edits to the
            // same row are not detected and the last write wins.
            _sqldataadapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_Mitai_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_Mitai_Queue] SET [QueueUnavailableOutsideScheduleHours] = @QueueUnavailableOutsideScheduleHours, [EnableQueueSyncronization] = @EnableQueueSyncronization, [FKQueue] = @FKQueue, [FKSchedule] = @FKSchedule, [RealTimeStatsDuringBusinessHoursOnly] = @RealTimeStatsDuringBusinessHoursOnly, [EnableQueueControl] = @EnableQueueControl, [FKQueueControlPlan] = @FKQueueControlPlan, [FKQueueControlSchedule] = @FKQueueControlSchedule, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [RedirectDestination] = @RedirectDestination, [Recording1DelayStartTime] = @Recording1DelayStartTime, [Recording1DialableNumber] = @Recording1DialableNumber, [Recording1InterflowDialingList] = @Recording1InterflowDialingList, [Recording1ReleaseDigitReceiverAfterRecording] = @Recording1ReleaseDigitReceiverAfterRecording, [Recording1EmbeddedMusicSource] = @Recording1EmbeddedMusicSource, [Recording1AlternativeDialable] = @Recording1AlternativeDialable, [Recording2DelayStartTime] = @Recording2DelayStartTime, [Recording2DialableNumber] = @Recording2DialableNumber, [Recording2InterflowDialingList] = @Recording2InterflowDialingList, [Recording2ReleaseDigitReceiverAfterRecording] = @Recording2ReleaseDigitReceiverAfterRecording, [Recording2EmbeddedMusicSource] = @Recording2EmbeddedMusicSource, [Recording2AlternativeDialable] = @Recording2AlternativeDialable, [Recording3DelayStartTime] = @Recording3DelayStartTime, [Recording3DialableNumber] = @Recording3DialableNumber, [Recording3InterflowDialingList] = @Recording3InterflowDialingList, [Recording3ReleaseDigitReceiverAfterRecording] = @Recording3ReleaseDigitReceiverAfterRecording, [Recording3EmbeddedMusicSource] = @Recording3EmbeddedMusicSource, [Recording3AlternativeDialable] = @Recording3AlternativeDialable, [Recording4DelayStartTime] = @Recording4DelayStartTime, [Recording4DialableNumber] = @Recording4DialableNumber, [Recording4InterflowDialingList] = @Recording4InterflowDialingList, [Recording4ReleaseDigitReceiverAfterRecording] = @Recording4ReleaseDigitReceiverAfterRecording, [Recording4EmbeddedMusicSource] = @Recording4EmbeddedMusicSource, [Recording4AlternativeDialable] = @Recording4AlternativeDialable, [RepeatRecordingEnabled] = @RepeatRecordingEnabled, [RepeatRecordingInterval] = @RepeatRecordingInterval, [DtmfReceiverUnavailableAction] = @DtmfReceiverUnavailableAction, [DtmfReceiverUnavailableAnswerPointDialable] = @DtmfReceiverUnavailableAnswerPointDialable WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_Mitai_Queue] ([Pkey], [QueueUnavailableOutsideScheduleHours], [EnableQueueSyncronization], [FKQueue], [FKSchedule], [RealTimeStatsDuringBusinessHoursOnly], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RedirectDestination], [Recording1DelayStartTime], [Recording1DialableNumber], [Recording1InterflowDialingList], [Recording1ReleaseDigitReceiverAfterRecording], [Recording1EmbeddedMusicSource], [Recording1AlternativeDialable], [Recording2DelayStartTime], [Recording2DialableNumber], [Recording2InterflowDialingList], [Recording2ReleaseDigitReceiverAfterRecording], [Recording2EmbeddedMusicSource], [Recording2AlternativeDialable], [Recording3DelayStartTime], [Recording3DialableNumber], [Recording3InterflowDialingList], [Recording3ReleaseDigitReceiverAfterRecording], [Recording3EmbeddedMusicSource], [Recording3AlternativeDialable], [Recording4DelayStartTime], [Recording4DialableNumber], [Recording4InterflowDialingList], [Recording4ReleaseDigitReceiverAfterRecording], [Recording4EmbeddedMusicSource], [Recording4AlternativeDialable], [RepeatRecordingEnabled], [RepeatRecordingInterval], [DtmfReceiverUnavailableAction], [DtmfReceiverUnavailableAnswerPointDialable]) VALUES (@Pkey, @QueueUnavailableOutsideScheduleHours, @EnableQueueSyncronization, @FKQueue, @FKSchedule, @RealTimeStatsDuringBusinessHoursOnly, @EnableQueueControl, @FKQueueControlPlan, @FKQueueControlSchedule, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @RedirectDestination, @Recording1DelayStartTime, @Recording1DialableNumber, @Recording1InterflowDialingList, @Recording1ReleaseDigitReceiverAfterRecording, @Recording1EmbeddedMusicSource, @Recording1AlternativeDialable, @Recording2DelayStartTime, @Recording2DialableNumber, @Recording2InterflowDialingList, @Recording2ReleaseDigitReceiverAfterRecording, @Recording2EmbeddedMusicSource, @Recording2AlternativeDialable, @Recording3DelayStartTime, @Recording3DialableNumber, @Recording3InterflowDialingList, @Recording3ReleaseDigitReceiverAfterRecording, @Recording3EmbeddedMusicSource, @Recording3AlternativeDialable, @Recording4DelayStartTime, @Recording4DialableNumber, @Recording4InterflowDialingList, @Recording4ReleaseDigitReceiverAfterRecording, @Recording4EmbeddedMusicSource, @Recording4AlternativeDialable, @RepeatRecordingEnabled, @RepeatRecordingInterval, @DtmfReceiverUnavailableAction, @DtmfReceiverUnavailableAnswerPointDialable);";
            // Text command type, as for the other commands.
            _sqldataadapter.UpdateCommand.CommandType = CommandType.Text;
            _sqldataadapter.UpdateCommand.Connection = connection;
            // The update command shares the connection and transaction, so inserts, updates and
            // deletes from one Update call commit or roll back together when the caller uses a
            // transaction.
            _sqldataadapter.UpdateCommand.Transaction = transaction;
            // The update parameters mirror the insert set one for one; the batch needs every name
            // it references, so each of these must stay in step with the shared SQL text.
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueUnavailableOutsideScheduleHours", SqlDbType.Bit, 1, "QueueUnavailableOutsideScheduleHours"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableQueueSyncronization", SqlDbType.Bit, 1, "EnableQueueSyncronization"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@RealTimeStatsDuringBusinessHoursOnly", SqlDbType.Bit, 1, "RealTimeStatsDuringBusinessHoursOnly"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableQueueControl", SqlDbType.Bit, 1, "EnableQueueControl"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueControlPlan", SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueControlSchedule", SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Same VarChar, 50-character mapping as on the insert side; the two sets must agree
            // because both run the same statement.
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@RedirectDestination", SqlDbType.VarChar, 50, "RedirectDestination"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording1DelayStartTime", SqlDbType.NVarChar, 20, "Recording1DelayStartTime"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording1DialableNumber", SqlDbType.NVarChar, 20, "Recording1DialableNumber"));
            // As on the insert side, the Int columns of each recording group must hold values that
            // fit a 32-bit integer.
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording1InterflowDialingList", SqlDbType.Int, 4, "Recording1InterflowDialingList"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording1ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording1ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording1EmbeddedMusicSource", SqlDbType.Int, 4, "Recording1EmbeddedMusicSource"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording1AlternativeDialable", SqlDbType.NVarChar, 20, "Recording1AlternativeDialable"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording2DelayStartTime", SqlDbType.NVarChar, 20, "Recording2DelayStartTime"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording2DialableNumber", SqlDbType.NVarChar, 20, "Recording2DialableNumber"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording2InterflowDialingList", SqlDbType.Int, 4, "Recording2InterflowDialingList"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording2ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording2ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording2EmbeddedMusicSource", SqlDbType.Int, 4, "Recording2EmbeddedMusicSource"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording2AlternativeDialable", SqlDbType.NVarChar, 20, "Recording2AlternativeDialable"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording3DelayStartTime", SqlDbType.NVarChar, 20, "Recording3DelayStartTime"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording3DialableNumber", SqlDbType.NVarChar, 20, "Recording3DialableNumber"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording3InterflowDialingList", SqlDbType.Int, 4, "Recording3InterflowDialingList"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording3ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording3ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording3EmbeddedMusicSource", SqlDbType.Int, 4, "Recording3EmbeddedMusicSource"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording3AlternativeDialable", SqlDbType.NVarChar, 20, "Recording3AlternativeDialable"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording4DelayStartTime", SqlDbType.NVarChar, 20, "Recording4DelayStartTime"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording4DialableNumber", SqlDbType.NVarChar, 20, "Recording4DialableNumber"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording4InterflowDialingList", SqlDbType.Int, 4, "Recording4InterflowDialingList"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording4ReleaseDigitReceiverAfterRecording", SqlDbType.Bit, 1, "Recording4ReleaseDigitReceiverAfterRecording"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording4EmbeddedMusicSource", SqlDbType.Int, 4, "Recording4EmbeddedMusicSource"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Recording4AlternativeDialable", SqlDbType.NVarChar, 20, "Recording4AlternativeDialable"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@RepeatRecordingEnabled", SqlDbType.Bit, 1, "RepeatRecordingEnabled"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@RepeatRecordingInterval", SqlDbType.NVarChar, 20, "RepeatRecordingInterval"));
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@DtmfReceiverUnavailableAction", SqlDbType.Int, 4, "DtmfReceiverUnavailableAction"));
            // Final update parameter; keeping both sets at the same 44 entries in the same order
            // makes any mismatch with the SQL text easy to spot.
            _sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter("@DtmfReceiverUnavailableAnswerPointDialable", SqlDbType.NVarChar, 20, "DtmfReceiverUnavailableAnswerPointDialable"));

            // Deletes by primary key only. If no row has that Pkey the command affects zero rows,
            // and SqlDataAdapter treats that as a concurrency failure and throws
            // DBConcurrencyException unless ContinueUpdateOnError is set.
            _sqldataadapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_Mitai_Queue] WHERE [Pkey] = @Pkey";
            _sqldataadapter.DeleteCommand.CommandType = CommandType.Text;
            // Deletes use the same connection as the reads and writes, so they run in the same
            // transaction scope.
            _sqldataadapter.DeleteCommand.Connection = connection;
            _sqldataadapter.DeleteCommand.Transaction = transaction;
            // Only the key is needed; its value is taken from the Pkey column of the row marked
            // Deleted.
            _sqldataadapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            #endregion

            // The caller runs Fill with this adapter to load the table and Update to write back
            // added, modified and deleted rows; each row is sent through the command that matches
            // its RowState.
            return _sqldataadapter;
        }
        #endregion
    }
}
