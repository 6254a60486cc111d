/*
 * Builds a Microsoft Sync Framework SyncAdapter for the tblConfig_Attributes_Mitai_Queue table and
 * fills in the SQL text and parameters of each command it exposes. The insert, update and delete
 * commands apply a client's changes to the table. The update and delete are guarded by ModifiedOn
 * against the last received anchor, and deletes are also recorded in tblConfig_DeleteTracking. The
 * incremental selects return rows created, changed or deleted in the anchor window, leaving out
 * the asking client's own changes. The conflict selects fetch the current server row or its
 * tracking entry by Pkey. Nothing is kept between calls, and every call builds a new adapter.
 */
namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {

        /// <summary>
        /// Takes no input and keeps no state. It creates the adapter, gives it a fresh SqlCommand
        /// for each slot, then sets each command's text, type and parameters one block at a time,
        /// and returns the finished adapter. Calling it twice gives two independent adapters whose
        /// commands share nothing.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_Attributes_Mitai_QueueAdapter()
        {
            Microsoft.Synchronization.Data.Server.SyncAdapter tblConfig_Attributes_Mitai_QueueAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight command slots receive a new SqlCommand before any CommandText or
            // Parameters are touched. The blocks below dereference these properties directly, so a
            // slot left unassigned here would throw a NullReferenceException when its block runs.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            
            // The sync runtime uses this name to pair the adapter with the table being
            // synchronized. The same literal is repeated inside the delete, conflict and
            // incremental-delete SQL as the Tablename key of tblConfig_DeleteTracking, so a rename
            // has to change every occurrence together.
            tblConfig_Attributes_Mitai_QueueAdapter.TableName = "tblConfig_Attributes_Mitai_Queue";
            
            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_Attributes_Mitai_Queue] ([Pkey], [QueueUnavailableOutsideScheduleHours], [EnableQueueSyncronization], [FKQueue], [FKSchedule], [RealTimeStatsDuringBusinessHoursOnly], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RedirectDestination], [Recording1DelayStartTime], [Recording1DialableNumber], [Recording1InterflowDialingList], [Recording1ReleaseDigitReceiverAfterRecording], [Recording1EmbeddedMusicSource], [Recording1AlternativeDialable], [Recording2DelayStartTime], [Recording2DialableNumber], [Recording2InterflowDialingList], [Recording2ReleaseDigitReceiverAfterRecording], [Recording2EmbeddedMusicSource], [Recording2AlternativeDialable], [Recording3DelayStartTime], [Recording3DialableNumber], [Recording3InterflowDialingList], [Recording3ReleaseDigitReceiverAfterRecording], [Recording3EmbeddedMusicSource], [Recording3AlternativeDialable], [Recording4DelayStartTime], [Recording4DialableNumber], [Recording4InterflowDialingList], [Recording4ReleaseDigitReceiverAfterRecording], [Recording4EmbeddedMusicSource], [Recording4AlternativeDialable], [RepeatRecordingEnabled], [RepeatRecordingInterval], [DtmfReceiverUnavailableAction], [DtmfReceiverUnavailableAnswerPointDialable]) VALUES (@Pkey, @QueueUnavailableOutsideScheduleHours, @EnableQueueSyncronization, @FKQueue, @FKSchedule, @RealTimeStatsDuringBusinessHoursOnly, @EnableQueueControl, @FKQueueControlPlan, @FKQueueControlSchedule, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @RedirectDestination, @Recording1DelayStartTime, @Recording1DialableNumber, @Recording1InterflowDialingList, @Recording1ReleaseDigitReceiverAfterRecording, @Recording1EmbeddedMusicSource, @Recording1AlternativeDialable, @Recording2DelayStartTime, @Recording2DialableNumber, @Recording2InterflowDialingList, @Recording2ReleaseDigitReceiverAfterRecording, @Recording2EmbeddedMusicSource, @Recording2AlternativeDialable, @Recording3DelayStartTime, @Recording3DialableNumber, @Recording3InterflowDialingList, @Recording3ReleaseDigitReceiverAfterRecording, @Recording3EmbeddedMusicSource, @Recording3AlternativeDialable, @Recording4DelayStartTime, @Recording4DialableNumber, @Recording4InterflowDialingList, @Recording4ReleaseDigitReceiverAfterRecording, @Recording4EmbeddedMusicSource, @Recording4AlternativeDialable, @RepeatRecordingEnabled, @RepeatRecordingInterval, @DtmfReceiverUnavailableAction, @DtmfReceiverUnavailableAnswerPointDialable); 
SET @sync_row_count = @@rowcount;";
            // The INSERT writes every column from the client row except CreatedByClientId, which
            // takes @sync_client_id, the id of the client whose change is being applied.
            // ModifiedByClientId is copied from the row as sent. There is no anchor guard here,
            // unlike UPDATE and DELETE. A successful single-row INSERT ... VALUES sets @@rowcount
            // to 1, and the SET copies it into the output parameter straight away.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each parameter is built as (name, SQL type, size, source column). The source column
            // names the DataRow column whose value is bound when a change is applied, so each name
            // must match a column of the synchronized table exactly.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@QueueUnavailableOutsideScheduleHours", System.Data.SqlDbType.Bit, 1, "QueueUnavailableOutsideScheduleHours"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueSyncronization", System.Data.SqlDbType.Bit, 1, "EnableQueueSyncronization"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RealTimeStatsDuringBusinessHoursOnly", System.Data.SqlDbType.Bit, 1, "RealTimeStatsDuringBusinessHoursOnly"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueControl", System.Data.SqlDbType.Bit, 1, "EnableQueueControl"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));
            // CreatedOn and ModifiedOn are stored as the client sent them and are not stamped by
            // the server. SelectIncrementalInsertsCommand and SelectIncrementalUpdatesCommand
            // later compare these stored values with the anchors.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // For variable-length types the size is the most data SqlClient sends, so a CreatedBy
            // or ModifiedBy value longer than 255 characters is truncated when sent rather than
            // rejected.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is bound from the row here, while CreatedByClientId has no
            // parameter of its own in this command because the SQL fills it from @sync_client_id.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // RedirectDestination is the only text parameter sent as non-Unicode VarChar, with a
            // limit of 50. The other text columns use NVarChar.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedirectDestination", System.Data.SqlDbType.VarChar, 50, "RedirectDestination"));
            // The four recording slots, numbered 1 to 4, each have the same six columns with the
            // same types and sizes: DelayStartTime, DialableNumber and AlternativeDialable as
            // NVarChar(20), InterflowDialingList and EmbeddedMusicSource as Int, and
            // ReleaseDigitReceiverAfterRecording as Bit. A change to one slot's definition has to
            // be repeated for the other slots and in UpdateCommand.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording1DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording1DialableNumber"));
            // For fixed-length types such as Int, Bit, UniqueIdentifier and DateTime, SqlClient
            // ignores the size argument. Only the NVarChar and VarChar sizes limit what is sent.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording1InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording1ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording1EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording1AlternativeDialable"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording2DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording2DialableNumber"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording2InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording2ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording2EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording2AlternativeDialable"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording3DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording3DialableNumber"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording3InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording3ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording3EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording3AlternativeDialable"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording4DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording4DialableNumber"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording4InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording4ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording4EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording4AlternativeDialable"));
            // RepeatRecordingEnabled is a Bit, but RepeatRecordingInterval is passed as
            // NVarChar(20) text, the same way as the recording delay start times.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RepeatRecordingEnabled", System.Data.SqlDbType.Bit, 1, "RepeatRecordingEnabled"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RepeatRecordingInterval", System.Data.SqlDbType.NVarChar, 20, "RepeatRecordingInterval"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DtmfReceiverUnavailableAction", System.Data.SqlDbType.Int, 4, "DtmfReceiverUnavailableAction"));
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DtmfReceiverUnavailableAnswerPointDialable", System.Data.SqlDbType.NVarChar, 20, "DtmfReceiverUnavailableAnswerPointDialable"));
            // This parameter has no source column. The sync runtime sets it by name, and the
            // INSERT writes its value into CreatedByClientId. SelectIncrementalInsertsCommand
            // later compares that stored id with the pulling client so the client does not receive
            // its own inserts back.
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count is an output parameter. Its value, set by the trailing SET in the
            // SQL, is read back after the command runs. This is how the runtime learns how many
            // rows the insert affected.
            System.Data.SqlClient.SqlParameter tblConfig_Attributes_Mitai_QueueAdapter_InsertParameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Mitai_QueueAdapter_InsertParameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_Mitai_QueueAdapter.InsertCommand.Parameters.Add(tblConfig_Attributes_Mitai_QueueAdapter_InsertParameter);

            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_Attributes_Mitai_Queue] SET [QueueUnavailableOutsideScheduleHours] = @QueueUnavailableOutsideScheduleHours, [EnableQueueSyncronization] = @EnableQueueSyncronization, [FKQueue] = @FKQueue, [FKSchedule] = @FKSchedule, [RealTimeStatsDuringBusinessHoursOnly] = @RealTimeStatsDuringBusinessHoursOnly, [EnableQueueControl] = @EnableQueueControl, [FKQueueControlPlan] = @FKQueueControlPlan, [FKQueueControlSchedule] = @FKQueueControlSchedule, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [RedirectDestination] = @RedirectDestination, [Recording1DelayStartTime] = @Recording1DelayStartTime, [Recording1DialableNumber] = @Recording1DialableNumber, [Recording1InterflowDialingList] = @Recording1InterflowDialingList, [Recording1ReleaseDigitReceiverAfterRecording] = @Recording1ReleaseDigitReceiverAfterRecording, [Recording1EmbeddedMusicSource] = @Recording1EmbeddedMusicSource, [Recording1AlternativeDialable] = @Recording1AlternativeDialable, [Recording2DelayStartTime] = @Recording2DelayStartTime, [Recording2DialableNumber] = @Recording2DialableNumber, [Recording2InterflowDialingList] = @Recording2InterflowDialingList, [Recording2ReleaseDigitReceiverAfterRecording] = @Recording2ReleaseDigitReceiverAfterRecording, [Recording2EmbeddedMusicSource] = @Recording2EmbeddedMusicSource, [Recording2AlternativeDialable] = @Recording2AlternativeDialable, [Recording3DelayStartTime] = @Recording3DelayStartTime, [Recording3DialableNumber] = @Recording3DialableNumber, [Recording3InterflowDialingList] = @Recording3InterflowDialingList, [Recording3ReleaseDigitReceiverAfterRecording] = @Recording3ReleaseDigitReceiverAfterRecording, [Recording3EmbeddedMusicSource] = @Recording3EmbeddedMusicSource, [Recording3AlternativeDialable] = @Recording3AlternativeDialable, [Recording4DelayStartTime] = @Recording4DelayStartTime, [Recording4DialableNumber] = @Recording4DialableNumber, [Recording4InterflowDialingList] = @Recording4InterflowDialingList, [Recording4ReleaseDigitReceiverAfterRecording] = @Recording4ReleaseDigitReceiverAfterRecording, [Recording4EmbeddedMusicSource] = @Recording4EmbeddedMusicSource, [Recording4AlternativeDialable] = @Recording4AlternativeDialable, [RepeatRecordingEnabled] = @RepeatRecordingEnabled, [RepeatRecordingInterval] = @RepeatRecordingInterval, [DtmfReceiverUnavailableAction] = @DtmfReceiverUnavailableAction, [DtmfReceiverUnavailableAnswerPointDialable] = @DtmfReceiverUnavailableAnswerPointDialable WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)); 
SET @sync_row_count = @@rowcount";
            // The WHERE clause matches the row by Pkey and then applies the conflict guard. For
            // example, with @sync_last_received_anchor at 10:00, a server row whose ModifiedOn is
            // 09:50 is updated and the count is 1. If the stored ModifiedOn is 10:30, because the
            // row changed after the client's last pull, or if no row has that Pkey, nothing is
            // updated and the count is 0. With @sync_force_write = 1 the timestamp test is skipped
            // and only the Pkey must match. ModifiedByClientId is set from @sync_client_id, not
            // from the row.
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // Pkey appears only in the WHERE clause and is never in the SET list, so an update
            // can't change a row's key.
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@QueueUnavailableOutsideScheduleHours", System.Data.SqlDbType.Bit, 1, "QueueUnavailableOutsideScheduleHours"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueSyncronization", System.Data.SqlDbType.Bit, 1, "EnableQueueSyncronization"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RealTimeStatsDuringBusinessHoursOnly", System.Data.SqlDbType.Bit, 1, "RealTimeStatsDuringBusinessHoursOnly"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueControl", System.Data.SqlDbType.Bit, 1, "EnableQueueControl"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            // ModifiedOn becomes the client's value. The guard on later updates and deletes, and
            // the incremental update window, are all tested against this stored value.
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // In this command CreatedByClientId is copied from the row, while ModifiedByClientId
            // takes @sync_client_id. This is the reverse of the INSERT, where the creator comes
            // from @sync_client_id and the modifier from the row.
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedirectDestination", System.Data.SqlDbType.VarChar, 50, "RedirectDestination"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording1DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording1DialableNumber"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording1InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording1ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording1EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording1AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording1AlternativeDialable"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording2DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording2DialableNumber"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording2InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording2ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording2EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording2AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording2AlternativeDialable"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording3DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording3DialableNumber"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording3InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording3ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording3EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording3AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording3AlternativeDialable"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4DelayStartTime", System.Data.SqlDbType.NVarChar, 20, "Recording4DelayStartTime"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4DialableNumber", System.Data.SqlDbType.NVarChar, 20, "Recording4DialableNumber"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4InterflowDialingList", System.Data.SqlDbType.Int, 4, "Recording4InterflowDialingList"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4ReleaseDigitReceiverAfterRecording", System.Data.SqlDbType.Bit, 1, "Recording4ReleaseDigitReceiverAfterRecording"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4EmbeddedMusicSource", System.Data.SqlDbType.Int, 4, "Recording4EmbeddedMusicSource"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Recording4AlternativeDialable", System.Data.SqlDbType.NVarChar, 20, "Recording4AlternativeDialable"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RepeatRecordingEnabled", System.Data.SqlDbType.Bit, 1, "RepeatRecordingEnabled"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RepeatRecordingInterval", System.Data.SqlDbType.NVarChar, 20, "RepeatRecordingInterval"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DtmfReceiverUnavailableAction", System.Data.SqlDbType.Int, 4, "DtmfReceiverUnavailableAction"));
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DtmfReceiverUnavailableAnswerPointDialable", System.Data.SqlDbType.NVarChar, 20, "DtmfReceiverUnavailableAnswerPointDialable"));
            // The UPDATE stores this id in ModifiedByClientId. SelectIncrementalUpdatesCommand
            // then uses it to keep this client from pulling back its own edit.
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A value of 1 makes the UPDATE ignore the ModifiedOn guard, so the client row
            // overwrites the server row whenever the Pkey matches.
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // This anchor is compared with the stored ModifiedOn. A row whose ModifiedOn is later
            // than the anchor is left unchanged and reported with a count of 0.
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The SQL sets @sync_row_count straight from @@rowcount after the UPDATE, so it is 1
            // for an applied change and 0 when the guard or a missing Pkey stopped the write.
            System.Data.SqlClient.SqlParameter tblConfig_Attributes_Mitai_QueueAdapter_UpdateParameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Mitai_QueueAdapter_UpdateParameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_Mitai_QueueAdapter.UpdateCommand.Parameters.Add(tblConfig_Attributes_Mitai_QueueAdapter_UpdateParameter);

            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Attributes_Mitai_Queue] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)); 
SET @sync_row_count = @@rowcount;
IF @sync_row_count > 0
IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Attributes_Mitai_Queue') AND ([DeletedRecordId1] = @Pkey))
    BEGIN
        INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_Mitai_Queue', @Pkey, @sync_client_id)
    END
ELSE
    BEGIN
        UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_Mitai_Queue') AND ([DeletedRecordId1] = @Pkey)
    END";
            // The order of steps matters. @sync_row_count is captured right after the DELETE,
            // before the IF EXISTS and the INSERT or UPDATE on the tracking table, because those
            // later statements would overwrite @@rowcount. The DELETE uses the same guard as the
            // UPDATE, so a row changed locally after the last anchor is kept, and the count comes
            // back 0 as a conflict. The tracking step runs only when the DELETE removed a row. It leaves
            // exactly one tracking entry per table name and Pkey: a new one is inserted, or an
            // existing one gets its DeletedByClientId replaced by the current client.
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is bound from the row. The same @Pkey value chooses the row to delete
            // and also becomes DeletedRecordId1 in the tracking table.
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The tracking step stores this id as DeletedByClientId.
            // SelectIncrementalDeletesCommand compares it with the pulling client, so the deleting
            // client does not receive its own delete back.
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Same meaning as in UpdateCommand. A value of 1 deletes the row by Pkey whatever its
            // ModifiedOn.
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // If a server row's ModifiedOn is later than this anchor, the row is not deleted and
            // no tracking entry is written or changed.
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The SQL reads this output value as well as returning it, because the tracking branch
            // runs only when @sync_row_count is greater than 0.
            System.Data.SqlClient.SqlParameter tblConfig_Attributes_Mitai_QueueAdapter_DeleteParameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Mitai_QueueAdapter_DeleteParameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_Mitai_QueueAdapter.DeleteCommand.Parameters.Add(tblConfig_Attributes_Mitai_QueueAdapter_DeleteParameter);

            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_Mitai_Queue') AND ([DeletedRecordId1] = @Pkey)";
            // Looks up a tracking entry by the Pkey of the row whose change could not be applied.
            // A returned row shows the record was deleted on the server and gives its DeletedOn.
            // An empty result means the table has no deletion recorded for that key.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // This is bound from the Pkey column of the client row being checked, in the same way
            // as in the apply commands.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [QueueUnavailableOutsideScheduleHours], [EnableQueueSyncronization], [FKQueue], [FKSchedule], [RealTimeStatsDuringBusinessHoursOnly], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RedirectDestination], [Recording1DelayStartTime], [Recording1DialableNumber], [Recording1InterflowDialingList], [Recording1ReleaseDigitReceiverAfterRecording], [Recording1EmbeddedMusicSource], [Recording1AlternativeDialable], [Recording2DelayStartTime], [Recording2DialableNumber], [Recording2InterflowDialingList], [Recording2ReleaseDigitReceiverAfterRecording], [Recording2EmbeddedMusicSource], [Recording2AlternativeDialable], [Recording3DelayStartTime], [Recording3DialableNumber], [Recording3InterflowDialingList], [Recording3ReleaseDigitReceiverAfterRecording], [Recording3EmbeddedMusicSource], [Recording3AlternativeDialable], [Recording4DelayStartTime], [Recording4DialableNumber], [Recording4InterflowDialingList], [Recording4ReleaseDigitReceiverAfterRecording], [Recording4EmbeddedMusicSource], [Recording4AlternativeDialable], [RepeatRecordingEnabled], [RepeatRecordingInterval], [DtmfReceiverUnavailableAction], [DtmfReceiverUnavailableAnswerPointDialable] FROM tblConfig_Attributes_Mitai_Queue WHERE ([Pkey] = @Pkey)";
            // Returns the server's current row for the Pkey, with the same columns in the same
            // order as the incremental selects, so the server version can be compared with the
            // client's. When no row has that key, the result is empty.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            // The key is again bound from the row's Pkey column, which is the only filter the
            // query uses.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [QueueUnavailableOutsideScheduleHours], [EnableQueueSyncronization], [FKQueue], [FKSchedule], [RealTimeStatsDuringBusinessHoursOnly], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RedirectDestination], [Recording1DelayStartTime], [Recording1DialableNumber], [Recording1InterflowDialingList], [Recording1ReleaseDigitReceiverAfterRecording], [Recording1EmbeddedMusicSource], [Recording1AlternativeDialable], [Recording2DelayStartTime], [Recording2DialableNumber], [Recording2InterflowDialingList], [Recording2ReleaseDigitReceiverAfterRecording], [Recording2EmbeddedMusicSource], [Recording2AlternativeDialable], [Recording3DelayStartTime], [Recording3DialableNumber], [Recording3InterflowDialingList], [Recording3ReleaseDigitReceiverAfterRecording], [Recording3EmbeddedMusicSource], [Recording3AlternativeDialable], [Recording4DelayStartTime], [Recording4DialableNumber], [Recording4InterflowDialingList], [Recording4ReleaseDigitReceiverAfterRecording], [Recording4EmbeddedMusicSource], [Recording4AlternativeDialable], [RepeatRecordingEnabled], [RepeatRecordingInterval], [DtmfReceiverUnavailableAction], [DtmfReceiverUnavailableAnswerPointDialable] FROM tblConfig_Attributes_Mitai_Queue WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // The window is half-open on CreatedOn, later than the last anchor and no later than
            // the new one. For example, with anchors 10:00 and 11:00, a row created at 10:00 is
            // not returned, because it fell in the previous window's upper bound, while rows
            // created at 10:01 and at 11:00 are. Rows whose CreatedByClientId equals the pulling
            // client are left out. Rows with a NULL CreatedByClientId are still sent, because a
            // plain <> against NULL would not match and the IS NULL branch adds them.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The runtime fills this with the pulling client's id. It only excludes that client's
            // own inserts and doesn't limit the rows in any other way.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Lower, exclusive bound of the CreatedOn window. It is the same anchor the client's
            // updates and deletes are guarded with.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Upper, inclusive bound of the window. A row created after it is picked up on the
            // next pull, when this value has become the last received anchor.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_Mitai_Queue') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Deletes are reported only when @sync_initialized = 1. On a first sync the delete
            // list is therefore always empty. DeletedOn is read from the tracking table and uses
            // the same half-open anchor window as inserts and updates, and the delete command
            // above sets DeletedOn only to its column default. Tracking entries whose DeletedByClientId
            // equals the asking client are skipped, and entries with a NULL DeletedByClientId are
            // kept, because this filter has an IS NULL branch. DeletedRecordId1 is aliased to
            // Pkey so the runtime can match it against the key column of the table.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // Compared with DeletedByClientId so that a client does not receive the deletes it
            // made itself.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When this is 0, the whole window test is false, so no rows are returned whatever the
            // anchors are.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            // Lower, exclusive bound compared with the DeletedOn of each tracking entry.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Upper, inclusive bound on DeletedOn. It is the same value the insert and update
            // selects use in the same pull, so the three lists cover one shared window.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // 
            // command
            // 
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [QueueUnavailableOutsideScheduleHours], [EnableQueueSyncronization], [FKQueue], [FKSchedule], [RealTimeStatsDuringBusinessHoursOnly], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RedirectDestination], [Recording1DelayStartTime], [Recording1DialableNumber], [Recording1InterflowDialingList], [Recording1ReleaseDigitReceiverAfterRecording], [Recording1EmbeddedMusicSource], [Recording1AlternativeDialable], [Recording2DelayStartTime], [Recording2DialableNumber], [Recording2InterflowDialingList], [Recording2ReleaseDigitReceiverAfterRecording], [Recording2EmbeddedMusicSource], [Recording2AlternativeDialable], [Recording3DelayStartTime], [Recording3DialableNumber], [Recording3InterflowDialingList], [Recording3ReleaseDigitReceiverAfterRecording], [Recording3EmbeddedMusicSource], [Recording3AlternativeDialable], [Recording4DelayStartTime], [Recording4DialableNumber], [Recording4InterflowDialingList], [Recording4ReleaseDigitReceiverAfterRecording], [Recording4EmbeddedMusicSource], [Recording4AlternativeDialable], [RepeatRecordingEnabled], [RepeatRecordingInterval], [DtmfReceiverUnavailableAction], [DtmfReceiverUnavailableAnswerPointDialable] FROM tblConfig_Attributes_Mitai_Queue WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // An update is only reported for rows that already existed at the last anchor, which
            // is the CreatedOn <= @sync_last_received_anchor test. A row created and then edited
            // inside the same window is sent once, as an insert. For example, with anchors 10:00
            // and 11:00, a row created at 10:20 and changed at 10:40 appears only in
            // SelectIncrementalInsertsCommand. The ModifiedByClientId test, including the IS NULL
            // branch, keeps a client from getting back its own edits while still sending rows that
            // have no editor id.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The pulling client's id is used three times in the filter: to keep other clients'
            // edits to rows this client created, to leave out rows this client last modified, and
            // in the IS NULL fallback for rows with no editor id.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This anchor bounds ModifiedOn from below, exclusively, and also decides whether a
            // row counts as already existing, through CreatedOn.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Upper, inclusive bound on ModifiedOn. It matches the bound used for inserts and
            // deletes, so a change falls in exactly one pull window.
            tblConfig_Attributes_Mitai_QueueAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // The commands are returned without any connection or transaction set on them here.
            // The caller gets a fully wired adapter that it alone holds.
            return tblConfig_Attributes_Mitai_QueueAdapter;
        }

    }
}
