/*
 * Builds a server-side sync adapter for the tblCCS_Recurrence table. It creates one SqlCommand for
 * each operation the Sync Services runtime performs: applying a client's inserts, updates and
 * deletes, reading back conflicting server rows, and selecting server changes made since the
 * client last synchronized. Row values reach the commands through parameters bound by source
 * column name. Parameters prefixed sync_ carry session values such as the client id and the anchor
 * timestamps. The write commands stamp the sending client's id into CreatedByClientId,
 * ModifiedByClientId or the shared delete tracking table, and the three incremental selects filter
 * on those stamps. Change detection rests on the CreatedOn, ModifiedOn and DeletedOn columns being
 * compared against the DateTime anchors, so those columns must hold values on the same clock as
 * the anchors.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    public partial class SyncAdapters
    {
        /// <summary>
        /// Each call returns a new adapter with its own command objects, so two callers never share
        /// parameters. No connection or transaction is assigned to any command in this method.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblCCS_RecurrenceAdapter()
        {
            Microsoft.Synchronization.Data.Server.SyncAdapter tblCCS_RecurrenceAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // Every command property is filled here, before any is configured, because the lines
            // below set CommandText and Parameters through these properties and would dereference
            // null otherwise.
            tblCCS_RecurrenceAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblCCS_RecurrenceAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblCCS_RecurrenceAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblCCS_RecurrenceAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblCCS_RecurrenceAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblCCS_RecurrenceAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblCCS_RecurrenceAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblCCS_RecurrenceAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The adapter is tied to the synchronized table through this name, which matches the
            // table written in the SQL below and in the delete tracking literals.
            tblCCS_RecurrenceAdapter.TableName = "tblCCS_Recurrence";
            // The client's row is inserted as given, including RecurrenceID, so the key comes from
            // the client and not from the server. CreatedByClientId is not read from the row: it
            // takes @sync_client_id, which stamps the sending client as creator. The incremental
            // inserts query later compares against that stamp, so the row is not sent back to the
            // client that created it. There is no anchor guard, and the trailing SET passes
            // @@rowcount (1 after a successful insert) to the output parameter.
            tblCCS_RecurrenceAdapter.InsertCommand.CommandText = "INSERT INTO [tblCCS_Recurrence] ([RecurrenceID], [StartDate], [StartTime], [EndChoice" +
                "], [MaxOccurrences], [EndDate], [RecurrenceChoice], [DailyChoice], [DailyEveryNth" +
                "Day], [WeeklyEveryNthWeek], [DaysOfWeek], [MonthlyChoice], [MonthlyEveryNthMonth" +
                "], [MonthlyDay], [MonthlyNthOccurrence], [MonthlyDayOfWeek], [MonthlyDayOccurren" +
                "ce], [MonthlyWeekDayType], [YearlyChoice], [YearlyEveryNthYear], [YearlyDayMonth" +
                "], [YearlyDay], [YearlyDayOfWeekMonth], [YearlyNthOccurrence], [YearlyDayOfWeek]" +
                ", [YearlyDayOccurrence], [YearlyWeekDayMonth], [YearlyWeekDayType], [Duration], " +
                "[Name], [CreatedBy], [ModifiedBy], [CreatedOn], [ModifiedOn], [UseAsDefault], [C" +
                "reatedByClientId], [ModifiedByClientId]) VALUES (@RecurrenceID, @StartDate, @Sta" +
                "rtTime, @EndChoice, @MaxOccurrences, @EndDate, @RecurrenceChoice, @DailyChoice, " +
                "@DailyEveryNthDay, @WeeklyEveryNthWeek, @DaysOfWeek, @MonthlyChoice, @MonthlyEve" +
                "ryNthMonth, @MonthlyDay, @MonthlyNthOccurrence, @MonthlyDayOfWeek, @MonthlyDayOc" +
                "currence, @MonthlyWeekDayType, @YearlyChoice, @YearlyEveryNthYear, @YearlyDayMon" +
                "th, @YearlyDay, @YearlyDayOfWeekMonth, @YearlyNthOccurrence, @YearlyDayOfWeek, @" +
                "YearlyDayOccurrence, @YearlyWeekDayMonth, @YearlyWeekDayType, @Duration, @Name, " +
                "@CreatedBy, @ModifiedBy, @CreatedOn, @ModifiedOn, @UseAsDefault, @sync_client_id" +
                ", @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // Text lets the batch run as written, including the SET statement after the INSERT
            // that fills @sync_row_count.
            tblCCS_RecurrenceAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument constructor names a source column, so for each applied row the
            // value of that row's column is copied into the parameter. Each name therefore has to
            // match a placeholder in the SQL and a column of the rows being applied. SqlClient
            // binds by name, so the order of Add calls does not have to follow the order of the
            // VALUES list.
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartDate", System.Data.SqlDbType.DateTime, 8, "StartDate"));
            // StartTime is sent as a 64-bit BigInt, so the row value must fit in a long. Duration
            // below uses the same type.
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartTime", System.Data.SqlDbType.BigInt, 8, "StartTime"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndChoice", System.Data.SqlDbType.Int, 4, "EndChoice"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxOccurrences", System.Data.SqlDbType.Int, 4, "MaxOccurrences"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8, "EndDate"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceChoice", System.Data.SqlDbType.Int, 4, "RecurrenceChoice"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyChoice", System.Data.SqlDbType.Int, 4, "DailyChoice"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyEveryNthDay", System.Data.SqlDbType.Int, 4, "DailyEveryNthDay"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WeeklyEveryNthWeek", System.Data.SqlDbType.Int, 4, "WeeklyEveryNthWeek"));
            // DaysOfWeek is the only TinyInt among the recurrence fields, so its value must lie
            // between 0 and 255. The neighbouring choice and interval fields are 32-bit Int.
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysOfWeek", System.Data.SqlDbType.TinyInt, 1, "DaysOfWeek"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyChoice", System.Data.SqlDbType.Int, 4, "MonthlyChoice"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyEveryNthMonth", System.Data.SqlDbType.Int, 4, "MonthlyEveryNthMonth"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDay", System.Data.SqlDbType.Int, 4, "MonthlyDay"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyNthOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyNthOccurrence"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOfWeek", System.Data.SqlDbType.Int, 4, "MonthlyDayOfWeek"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyDayOccurrence"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyWeekDayType", System.Data.SqlDbType.Int, 4, "MonthlyWeekDayType"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyChoice", System.Data.SqlDbType.Int, 4, "YearlyChoice"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyEveryNthYear", System.Data.SqlDbType.Int, 4, "YearlyEveryNthYear"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayMonth", System.Data.SqlDbType.Int, 4, "YearlyDayMonth"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDay", System.Data.SqlDbType.Int, 4, "YearlyDay"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeekMonth", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeekMonth"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyNthOccurrence", System.Data.SqlDbType.Int, 4, "YearlyNthOccurrence"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeek", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeek"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOccurrence", System.Data.SqlDbType.Int, 4, "YearlyDayOccurrence"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayMonth", System.Data.SqlDbType.Int, 4, "YearlyWeekDayMonth"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayType", System.Data.SqlDbType.Int, 4, "YearlyWeekDayType"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            // For NVarChar the size caps how much of the value is sent: a Name longer than 50
            // characters is cut to 50. CreatedBy and ModifiedBy below are capped at 255.
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseAsDefault", System.Data.SqlDbType.Bit, 1, "UseAsDefault"));
            // ModifiedByClientId is taken from the row column, unlike CreatedByClientId, which the
            // SQL fills from the session client id.
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column, so no row value fills it. The runtime supplies
            // sync_ parameters by name, and here that is the id of the client whose changes are
            // being applied.
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Declared as Output so the value set by the batch's final statement flows back to the
            // runtime. A 0 there means the row was not written, and the runtime handles that as a
            // failed apply rather than a success.
            System.Data.SqlClient.SqlParameter tblCCS_RecurrenceAdapter_parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblCCS_RecurrenceAdapter_parameter1.Direction = System.Data.ParameterDirection.Output;
            tblCCS_RecurrenceAdapter.InsertCommand.Parameters.Add(tblCCS_RecurrenceAdapter_parameter1);
            // The update applies only if the server row has not changed since the client last
            // received changes, or if @sync_force_write is 1. Example: last received anchor 09:00,
            // and another client edited the row so its ModifiedOn is 09:30. Then 09:30 <= 09:00 is
            // false, no row matches, @sync_row_count is 0, and the runtime sees a conflict.
            // RecurrenceID appears only in the WHERE clause, so an update never changes the key.
            // ModifiedOn is written from the row, so the client's timestamp decides which later
            // anchor window picks up this change.
            tblCCS_RecurrenceAdapter.UpdateCommand.CommandText = @"UPDATE [tblCCS_Recurrence] SET [StartDate] = @StartDate, [StartTime] = @StartTime, [EndChoice] = @EndChoice, [MaxOccurrences] = @MaxOccurrences, [EndDate] = @EndDate, [RecurrenceChoice] = @RecurrenceChoice, [DailyChoice] = @DailyChoice, [DailyEveryNthDay] = @DailyEveryNthDay, [WeeklyEveryNthWeek] = @WeeklyEveryNthWeek, [DaysOfWeek] = @DaysOfWeek, [MonthlyChoice] = @MonthlyChoice, [MonthlyEveryNthMonth] = @MonthlyEveryNthMonth, [MonthlyDay] = @MonthlyDay, [MonthlyNthOccurrence] = @MonthlyNthOccurrence, [MonthlyDayOfWeek] = @MonthlyDayOfWeek, [MonthlyDayOccurrence] = @MonthlyDayOccurrence, [MonthlyWeekDayType] = @MonthlyWeekDayType, [YearlyChoice] = @YearlyChoice, [YearlyEveryNthYear] = @YearlyEveryNthYear, [YearlyDayMonth] = @YearlyDayMonth, [YearlyDay] = @YearlyDay, [YearlyDayOfWeekMonth] = @YearlyDayOfWeekMonth, [YearlyNthOccurrence] = @YearlyNthOccurrence, [YearlyDayOfWeek] = @YearlyDayOfWeek, [YearlyDayOccurrence] = @YearlyDayOccurrence, [YearlyWeekDayMonth] = @YearlyWeekDayMonth, [YearlyWeekDayType] = @YearlyWeekDayType, [Duration] = @Duration, [Name] = @Name, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [UseAsDefault] = @UseAsDefault, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([RecurrenceID] = @RecurrenceID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblCCS_RecurrenceAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // Here RecurrenceID only locates the row in the WHERE clause and is never written.
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartDate", System.Data.SqlDbType.DateTime, 8, "StartDate"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartTime", System.Data.SqlDbType.BigInt, 8, "StartTime"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndChoice", System.Data.SqlDbType.Int, 4, "EndChoice"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxOccurrences", System.Data.SqlDbType.Int, 4, "MaxOccurrences"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8, "EndDate"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceChoice", System.Data.SqlDbType.Int, 4, "RecurrenceChoice"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyChoice", System.Data.SqlDbType.Int, 4, "DailyChoice"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyEveryNthDay", System.Data.SqlDbType.Int, 4, "DailyEveryNthDay"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WeeklyEveryNthWeek", System.Data.SqlDbType.Int, 4, "WeeklyEveryNthWeek"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysOfWeek", System.Data.SqlDbType.TinyInt, 1, "DaysOfWeek"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyChoice", System.Data.SqlDbType.Int, 4, "MonthlyChoice"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyEveryNthMonth", System.Data.SqlDbType.Int, 4, "MonthlyEveryNthMonth"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDay", System.Data.SqlDbType.Int, 4, "MonthlyDay"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyNthOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyNthOccurrence"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOfWeek", System.Data.SqlDbType.Int, 4, "MonthlyDayOfWeek"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyDayOccurrence"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyWeekDayType", System.Data.SqlDbType.Int, 4, "MonthlyWeekDayType"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyChoice", System.Data.SqlDbType.Int, 4, "YearlyChoice"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyEveryNthYear", System.Data.SqlDbType.Int, 4, "YearlyEveryNthYear"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayMonth", System.Data.SqlDbType.Int, 4, "YearlyDayMonth"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDay", System.Data.SqlDbType.Int, 4, "YearlyDay"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeekMonth", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeekMonth"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyNthOccurrence", System.Data.SqlDbType.Int, 4, "YearlyNthOccurrence"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeek", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeek"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOccurrence", System.Data.SqlDbType.Int, 4, "YearlyDayOccurrence"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayMonth", System.Data.SqlDbType.Int, 4, "YearlyWeekDayMonth"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayType", System.Data.SqlDbType.Int, 4, "YearlyWeekDayType"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseAsDefault", System.Data.SqlDbType.Bit, 1, "UseAsDefault"));
            // Unlike the insert, the update writes CreatedByClientId from the row, so the creator
            // stamp becomes whatever value the client row carries.
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            // The session client id goes into ModifiedByClientId. The incremental updates query
            // uses it to skip edits that this client made itself.
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When the runtime retries a write with force, this is 1, and the OR in the WHERE
            // clause bypasses the ModifiedOn check.
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Compared against ModifiedOn. Both are DateTime, so the guard compares values of the
            // same precision.
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Each command gets its own output parameter instance because a SqlParameter can
            // belong to only one parameter collection. Reusing the insert's instance here would
            // throw when it is added.
            System.Data.SqlClient.SqlParameter tblCCS_RecurrenceAdapter_parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblCCS_RecurrenceAdapter_parameter2.Direction = System.Data.ParameterDirection.Output;
            tblCCS_RecurrenceAdapter.UpdateCommand.Parameters.Add(tblCCS_RecurrenceAdapter_parameter2);
            // The delete uses the same guard as the update: it applies only with @sync_force_write
            // = 1 or when ModifiedOn <= @sync_last_received_anchor, and otherwise sets
            // @sync_row_count to 0. The tracking statement after it runs only if the row count
            // was above 0. It keeps a single tracking row per (Tablename, DeletedRecordId1). It
            // inserts that row the first time, and on later deletes of the same id it rewrites
            // DeletedOn and DeletedByClientId, so duplicates never build up. The table name is
            // written as a literal in both branches and must match the literal in the delete
            // queries below, or the tracked deletes will not be found.
            tblCCS_RecurrenceAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_Recurrence] WHERE ([RecurrenceID] = @RecurrenceID) AND (@sync_" +
                "force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_c" +
                "ount = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblC" +
                "onfig_DeleteTracking] WHERE ([Tablename] = \'tblCCS_Recurrence\') AND ([DeletedRecor" +
                "dId1] = @RecurrenceID)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename" +
                "] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblCCS_Recurrence\', @Recurren" +
                "ceID, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Dele" +
                "tedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblCCS_Recurrence\') AND ([D" +
                "eletedRecordId1] = @RecurrenceID) END END";
            tblCCS_RecurrenceAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // A delete needs only the key from the row. DeletedOn is never passed from here: both
            // branches of the tracking statement leave it to the column default, and the
            // incremental deletes query filters on that value.
            tblCCS_RecurrenceAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            // Written into DeletedByClientId of the tracking row, so the incremental deletes query
            // can leave this client's own deletions out.
            tblCCS_RecurrenceAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblCCS_RecurrenceAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblCCS_RecurrenceAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // This is the third separate output instance, for the same one-collection reason as
            // the update's. The runtime reads it to tell an applied delete (1) from a skipped one
            // (0).
            System.Data.SqlClient.SqlParameter tblCCS_RecurrenceAdapter_parameter3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblCCS_RecurrenceAdapter_parameter3.Direction = System.Data.ParameterDirection.Output;
            tblCCS_RecurrenceAdapter.DeleteCommand.Parameters.Add(tblCCS_RecurrenceAdapter_parameter3);
            // Used when a client write did not apply, to learn whether the server row was deleted.
            // It returns the tracked id and DeletedOn, or an empty result when the row has no
            // delete tracking entry. It relies on the same table name literal that the delete
            // command writes.
            tblCCS_RecurrenceAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_Recurrence') AND ([DeletedRecordId1] = @RecurrenceID)";
            tblCCS_RecurrenceAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Bound to the row's RecurrenceID, so the conflict lookup keys on the same id as the
            // write that failed.
            tblCCS_RecurrenceAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            // Returns the current server version of the row with the full column list that the
            // incremental selects use, so the runtime can set it beside the client's row. The
            // result is empty if the row no longer exists, and the deleted-rows lookup above
            // covers that case.
            tblCCS_RecurrenceAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [RecurrenceID], [StartDate], [StartTime], [EndChoice], [MaxOccurrences], [" +
                "EndDate], [RecurrenceChoice], [DailyChoice], [DailyEveryNthDay], [WeeklyEveryNth" +
                "Week], [DaysOfWeek], [MonthlyChoice], [MonthlyEveryNthMonth], [MonthlyDay], [Mon" +
                "thlyNthOccurrence], [MonthlyDayOfWeek], [MonthlyDayOccurrence], [MonthlyWeekDayTy" +
                "pe], [YearlyChoice], [YearlyEveryNthYear], [YearlyDayMonth], [YearlyDay], [Yearl" +
                "yDayOfWeekMonth], [YearlyNthOccurrence], [YearlyDayOfWeek], [YearlyDayOccurrence" +
                "], [YearlyWeekDayMonth], [YearlyWeekDayType], [Duration], [Name], [CreatedBy], [M" +
                "odifiedBy], [CreatedOn], [ModifiedOn], [UseAsDefault], [CreatedByClientId], [Modi" +
                "fiedByClientId] FROM tblCCS_Recurrence WHERE ([RecurrenceID] = @RecurrenceID)";
            tblCCS_RecurrenceAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblCCS_RecurrenceAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            // A row is a new insert for this client when CreatedOn falls in the window (last,
            // new]. Example: with anchors 09:00 and 10:00, a row created at 10:00 is sent, while
            // one created at exactly 09:00 is not, because the previous window ending at 09:00
            // already covered it. CreatedByClientId <> @sync_client_id drops rows this client
            // inserted itself, which the insert command stamped. That comparison is not true for a
            // NULL creator, so such rows are kept by the separate IS NULL test.
            tblCCS_RecurrenceAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [RecurrenceID], [StartDate], [StartTime], [EndChoice], [MaxOccurrences], [" +
                "EndDate], [RecurrenceChoice], [DailyChoice], [DailyEveryNthDay], [WeeklyEveryNth" +
                "Week], [DaysOfWeek], [MonthlyChoice], [MonthlyEveryNthMonth], [MonthlyDay], [Mon" +
                "thlyNthOccurrence], [MonthlyDayOfWeek], [MonthlyDayOccurrence], [MonthlyWeekDayTy" +
                "pe], [YearlyChoice], [YearlyEveryNthYear], [YearlyDayMonth], [YearlyDay], [Yearl" +
                "yDayOfWeekMonth], [YearlyNthOccurrence], [YearlyDayOfWeek], [YearlyDayOccurrence" +
                "], [YearlyWeekDayMonth], [YearlyWeekDayType], [Duration], [Name], [CreatedBy], [M" +
                "odifiedBy], [CreatedOn], [ModifiedOn], [UseAsDefault], [CreatedByClientId], [Modi" +
                "fiedByClientId] FROM tblCCS_Recurrence WHERE (([CreatedOn] > @sync_last_received" +
                "_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <>" +
                " @sync_client_id OR [CreatedByClientId] is NULL))";
            tblCCS_RecurrenceAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // This parameter and the two anchors below have no source column. The runtime fills
            // them by name for each download, and @sync_new_received_anchor sets the upper end of
            // the window.
            tblCCS_RecurrenceAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblCCS_RecurrenceAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // With equal anchors, for example 10:00 and 10:00, no CreatedOn can satisfy both > and
            // <=, so the query returns nothing.
            tblCCS_RecurrenceAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Deletes are sent only when @sync_initialized = 1. On a first sync the result is
            // always empty, because there is nothing on the client yet to remove. The anchor
            // window is half-open, (last, new], so a deletion stamped exactly at the last anchor
            // is not sent twice. DeletedByClientId <> @sync_client_id leaves out this client's own
            // deletions. That comparison is also not true when DeletedByClientId is NULL, so such
            // rows are returned through a separate IS NULL test.
            tblCCS_RecurrenceAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [RecurrenceID], [DeletedOn] FROM tblConfig_DeleteTrac" +
                "king WHERE (Tablename = \'tblCCS_Recurrence\') AND ([DeletedByClientId] <> @sync_cl" +
                "ient_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
                "r AND [DeletedOn] <= @sync_new_received_anchor)";
            tblCCS_RecurrenceAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // Compared with DeletedByClientId, which the delete command fills from the same
            // session value.
            tblCCS_RecurrenceAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A Bit, so the filter in the SQL passes rows only when the runtime sets it to 1. Any
            // other value empties the result regardless of the anchors.
            tblCCS_RecurrenceAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            // Deletes use the same anchor pair as inserts and updates, so all three kinds of
            // change in one download cover the same time window.
            tblCCS_RecurrenceAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblCCS_RecurrenceAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // CreatedOn <= @sync_last_received_anchor keeps a row that was both created and edited
            // inside the current window out of the updates. That row is already returned by the
            // insert query, so it is sent once, as an insert. Example: created at 09:30 and
            // modified at 09:45, with anchors 09:00 and 10:00, it appears only among the inserts.
            // As with the inserts, rows last changed by this client are skipped, and NULL
            // ModifiedByClientId rows are kept.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblCCS_RecurrenceAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [RecurrenceID], [StartDate], [StartTime], [EndChoice], [MaxOccurrences], [" +
                "EndDate], [RecurrenceChoice], [DailyChoice], [DailyEveryNthDay], [WeeklyEveryNth" +
                "Week], [DaysOfWeek], [MonthlyChoice], [MonthlyEveryNthMonth], [MonthlyDay], [Mon" +
                "thlyNthOccurrence], [MonthlyDayOfWeek], [MonthlyDayOccurrence], [MonthlyWeekDayTy" +
                "pe], [YearlyChoice], [YearlyEveryNthYear], [YearlyDayMonth], [YearlyDay], [Yearl" +
                "yDayOfWeekMonth], [YearlyNthOccurrence], [YearlyDayOfWeek], [YearlyDayOccurrence" +
                "], [YearlyWeekDayMonth], [YearlyWeekDayType], [Duration], [Name], [CreatedBy], [M" +
                "odifiedBy], [CreatedOn], [ModifiedOn], [UseAsDefault], [CreatedByClientId], [Modi" +
                "fiedByClientId] FROM tblCCS_Recurrence WHERE (([ModifiedOn] > @sync_last_receive" +
                "d_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByC" +
                "lientId] is NULL))";
            tblCCS_RecurrenceAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The updates query takes the same three session values as the inserts query. Sharing
            // the window is what lets its CreatedOn test split rows cleanly between the two
            // results.
            tblCCS_RecurrenceAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This lower bound is used twice, as the start of the ModifiedOn window and as the
            // CreatedOn cutoff. Changing how it is set moves rows between the insert and update
            // results.
            tblCCS_RecurrenceAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblCCS_RecurrenceAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Every command is now fully configured: text, command type and parameters. The caller
            // receives the only reference to the adapter.
            return tblCCS_RecurrenceAdapter;
        }
    }
}
