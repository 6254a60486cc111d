/*
 * Gives the rest of the program a SqlDataAdapter for tblWallBoarder_Plan and ways to save a
 * DataTable through it. The factory builds an adapter that reads all 41 columns, deletes rows by
 * Pkey, and uses one upsert statement for both its insert and its update commands. The three
 * Update_tblWallBoarder_Plan overloads all end in the adapter overload. The table-only overload
 * also owns and disposes its adapter and connection, while the connection-and-transaction overload
 * leaves both to the caller. Two forwarders at the end hand a new or given connection, with no
 * transaction, to the service-table adapter factory. XML-comment warning 1591 is switched off for
 * the whole file and restored after it.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.DataAdapters {
    
    
    public partial class Tables {

        /// <summary>
        /// Builds a fresh adapter on every call, binding all four commands to the caller's
        /// connection and transaction. It neither opens nor closes the connection and keeps no
        /// reference once it returns, so the caller owns the connection, the transaction and the
        /// returned adapter. Passing null for transaction is valid when the connection has no local
        /// transaction pending. If one is pending, SqlClient requires it to be set here, and it
        /// must belong to the same connection.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblWallBoarder_PlanAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            // All four commands are created up front, so callers and Update_tblWallBoarder_Plan
            // can rely on none of them being null.
            global::System.Data.SqlClient.SqlDataAdapter adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();

            adapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();

            adapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();

            adapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();

            // There is no WHERE clause, so Fill loads every row of the table. The selected column
            // names match the SourceColumn names bound below, so a table filled through this
            // adapter already has the column names the save commands read from each row.
            adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [Decision1Active], [FKDecision1Variable], [FKDecision1Evaluation], [Decision1Threshold], [FKDecision1Message], [Decision1Beep], [Decision2Active], [FKDecision2Variable], [FKDecision2Evaluation], [Decision2Threshold], [FKDecision2Message], [Decision2Beep], [Decision3Active], [FKDecision3Variable], [FKDecision3Evaluation], [Decision3Threshold], [FKDecision3Message], [Decision3Beep], [Decision4Active], [FKDecision4Variable], [FKDecision4Evaluation], [Decision4Threshold], [FKDecision4Message], [Decision4Beep], [FKElseMessage], [ElseMessageBeep], [FKSite], [FKMessageOutsideBusinessHours], [FKBusinessHours], [FKSignGroup], [ScheduledMessage1Active], [ScheduledMessage2Active], [ScheduledMessage3Active], [FKScheduledMessage1Pkey], [FKScheduledMessage2Pkey], [FKScheduledMessage3Pkey], [FKScheduledMessage1Schedule], [FKScheduledMessage2Schedule], [FKScheduledMessage3Schedule] FROM tblWallBoarder_Plan";
            adapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // Each command gets the same connection and transaction. That keeps the select and
            // every statement run during an Update in the caller's transaction.
            adapter.SelectCommand.Transaction = transaction;

            // Runs as an upsert: if a row with @Pkey exists, all 40 non-key columns are
            // overwritten; otherwise a new row is inserted with all 41 values. For example, a
            // DataRow in Added state whose Pkey is already stored does not cause a duplicate-key
            // error; it updates the stored row instead. Because one statement runs in either case,
            // the reported row count is one when either branch writes a row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Plan] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_Plan] SET [Name] = @Name, [Decision1Active] = @Decision1Active, [FKDecision1Variable] = @FKDecision1Variable, [FKDecision1Evaluation] = @FKDecision1Evaluation, [Decision1Threshold] = @Decision1Threshold, [FKDecision1Message] = @FKDecision1Message, [Decision1Beep] = @Decision1Beep, [Decision2Active] = @Decision2Active, [FKDecision2Variable] = @FKDecision2Variable, [FKDecision2Evaluation] = @FKDecision2Evaluation, [Decision2Threshold] = @Decision2Threshold, [FKDecision2Message] = @FKDecision2Message, [Decision2Beep] = @Decision2Beep, [Decision3Active] = @Decision3Active, [FKDecision3Variable] = @FKDecision3Variable, [FKDecision3Evaluation] = @FKDecision3Evaluation, [Decision3Threshold] = @Decision3Threshold, [FKDecision3Message] = @FKDecision3Message, [Decision3Beep] = @Decision3Beep, [Decision4Active] = @Decision4Active, [FKDecision4Variable] = @FKDecision4Variable, [FKDecision4Evaluation] = @FKDecision4Evaluation, [Decision4Threshold] = @Decision4Threshold, [FKDecision4Message] = @FKDecision4Message, [Decision4Beep] = @Decision4Beep, [FKElseMessage] = @FKElseMessage, [ElseMessageBeep] = @ElseMessageBeep, [FKSite] = @FKSite, [FKMessageOutsideBusinessHours] = @FKMessageOutsideBusinessHours, [FKBusinessHours] = @FKBusinessHours, [FKSignGroup] = @FKSignGroup, [ScheduledMessage1Active] = @ScheduledMessage1Active, [ScheduledMessage2Active] = @ScheduledMessage2Active, [ScheduledMessage3Active] = @ScheduledMessage3Active, [FKScheduledMessage1Pkey] = @FKScheduledMessage1Pkey, [FKScheduledMessage2Pkey] = @FKScheduledMessage2Pkey, [FKScheduledMessage3Pkey] = @FKScheduledMessage3Pkey, [FKScheduledMessage1Schedule] = @FKScheduledMessage1Schedule, [FKScheduledMessage2Schedule] = @FKScheduledMessage2Schedule, [FKScheduledMessage3Schedule] = @FKScheduledMessage3Schedule WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_Plan] ([Pkey], [Name], [Decision1Active], [FKDecision1Variable], [FKDecision1Evaluation], [Decision1Threshold], [FKDecision1Message], [Decision1Beep], [Decision2Active], [FKDecision2Variable], [FKDecision2Evaluation], [Decision2Threshold], [FKDecision2Message], [Decision2Beep], [Decision3Active], [FKDecision3Variable], [FKDecision3Evaluation], [Decision3Threshold], [FKDecision3Message], [Decision3Beep], [Decision4Active], [FKDecision4Variable], [FKDecision4Evaluation], [Decision4Threshold], [FKDecision4Message], [Decision4Beep], [FKElseMessage], [ElseMessageBeep], [FKSite], [FKMessageOutsideBusinessHours], [FKBusinessHours], [FKSignGroup], [ScheduledMessage1Active], [ScheduledMessage2Active], [ScheduledMessage3Active], [FKScheduledMessage1Pkey], [FKScheduledMessage2Pkey], [FKScheduledMessage3Pkey], [FKScheduledMessage1Schedule], [FKScheduledMessage2Schedule], [FKScheduledMessage3Schedule]) VALUES (@Pkey, @Name, @Decision1Active, @FKDecision1Variable, @FKDecision1Evaluation, @Decision1Threshold, @FKDecision1Message, @Decision1Beep, @Decision2Active, @FKDecision2Variable, @FKDecision2Evaluation, @Decision2Threshold, @FKDecision2Message, @Decision2Beep, @Decision3Active, @FKDecision3Variable, @FKDecision3Evaluation, @Decision3Threshold, @FKDecision3Message, @Decision3Beep, @Decision4Active, @FKDecision4Variable, @FKDecision4Evaluation, @Decision4Threshold, @FKDecision4Message, @Decision4Beep, @FKElseMessage, @ElseMessageBeep, @FKSite, @FKMessageOutsideBusinessHours, @FKBusinessHours, @FKSignGroup, @ScheduledMessage1Active, @ScheduledMessage2Active, @ScheduledMessage3Active, @FKScheduledMessage1Pkey, @FKScheduledMessage2Pkey, @FKScheduledMessage3Pkey, @FKScheduledMessage1Schedule, @FKScheduledMessage2Schedule, @FKScheduledMessage3Schedule);";
            // CommandType.Text sends the batch as literal SQL with named parameters, so the
            // IF/ELSE runs on the server in one round trip.
            adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Every parameter reads its value from the DataRow column named in its fourth
            // argument. A table saved through this adapter must therefore have a column with each
            // of these names. DBNull values in a row are sent as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // A Size of 100 sets how many characters of Name are sent, so longer strings are cut
            // to 100 when transmitted.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 100, "Name"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision1Active", global::System.Data.SqlDbType.Bit, 1, "Decision1Active"));
            // The 16 passed with UniqueIdentifier is the byte length of a GUID; the Int parameters
            // below use 4, the byte length of a 32-bit integer.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision1Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision1Variable"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision1Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision1Evaluation"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision1Threshold", global::System.Data.SqlDbType.Int, 4, "Decision1Threshold"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision1Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision1Message"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision1Beep", global::System.Data.SqlDbType.Bit, 1, "Decision1Beep"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision2Active", global::System.Data.SqlDbType.Int, 4, "Decision2Active"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision2Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision2Variable"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision2Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision2Evaluation"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision2Threshold", global::System.Data.SqlDbType.Int, 4, "Decision2Threshold"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision2Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision2Message"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision2Beep", global::System.Data.SqlDbType.Bit, 1, "Decision2Beep"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision3Active", global::System.Data.SqlDbType.Bit, 1, "Decision3Active"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision3Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision3Variable"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision3Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision3Evaluation"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision3Threshold", global::System.Data.SqlDbType.Int, 4, "Decision3Threshold"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision3Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision3Message"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision3Beep", global::System.Data.SqlDbType.Bit, 1, "Decision3Beep"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision4Active", global::System.Data.SqlDbType.Bit, 1, "Decision4Active"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision4Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision4Variable"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision4Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision4Evaluation"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision4Threshold", global::System.Data.SqlDbType.Int, 4, "Decision4Threshold"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision4Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision4Message"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision4Beep", global::System.Data.SqlDbType.Bit, 1, "Decision4Beep"));
            // From this point the parameters bind the columns after the four decision groups, in
            // the same order as the column list in the SQL text. Order does not affect binding,
            // because SqlClient matches parameters by name.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKElseMessage", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKElseMessage"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ElseMessageBeep", global::System.Data.SqlDbType.Bit, 1, "ElseMessageBeep"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKMessageOutsideBusinessHours", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKMessageOutsideBusinessHours"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKBusinessHours", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKBusinessHours"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSignGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSignGroup"));
            // The three ScheduledMessage groups are split across three runs of parameters (active
            // flags, then Pkey links, then Schedule links) to mirror the column order of the
            // SELECT and INSERT lists.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduledMessage1Active", global::System.Data.SqlDbType.Bit, 1, "ScheduledMessage1Active"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduledMessage2Active", global::System.Data.SqlDbType.Bit, 1, "ScheduledMessage2Active"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduledMessage3Active", global::System.Data.SqlDbType.Bit, 1, "ScheduledMessage3Active"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage1Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage1Pkey"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage2Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage2Pkey"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage3Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage3Pkey"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage1Schedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage1Schedule"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage2Schedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage2Schedule"));
            // This is the last of the 41 insert parameters, one per column in the SELECT list; a
            // column added to the SQL needs a matching parameter here and in the update command.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage3Schedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage3Schedule"));

            // Identical text to the insert command, so the RowState of a DataRow only picks which
            // command object runs, not which SQL runs. For example, a Modified row whose Pkey no
            // longer exists in the table is inserted again rather than matching zero rows. The
            // WHERE clause compares only Pkey and no original column values, so the row's current
            // values replace whatever is stored.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Plan] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_Plan] SET [Name] = @Name, [Decision1Active] = @Decision1Active, [FKDecision1Variable] = @FKDecision1Variable, [FKDecision1Evaluation] = @FKDecision1Evaluation, [Decision1Threshold] = @Decision1Threshold, [FKDecision1Message] = @FKDecision1Message, [Decision1Beep] = @Decision1Beep, [Decision2Active] = @Decision2Active, [FKDecision2Variable] = @FKDecision2Variable, [FKDecision2Evaluation] = @FKDecision2Evaluation, [Decision2Threshold] = @Decision2Threshold, [FKDecision2Message] = @FKDecision2Message, [Decision2Beep] = @Decision2Beep, [Decision3Active] = @Decision3Active, [FKDecision3Variable] = @FKDecision3Variable, [FKDecision3Evaluation] = @FKDecision3Evaluation, [Decision3Threshold] = @Decision3Threshold, [FKDecision3Message] = @FKDecision3Message, [Decision3Beep] = @Decision3Beep, [Decision4Active] = @Decision4Active, [FKDecision4Variable] = @FKDecision4Variable, [FKDecision4Evaluation] = @FKDecision4Evaluation, [Decision4Threshold] = @Decision4Threshold, [FKDecision4Message] = @FKDecision4Message, [Decision4Beep] = @Decision4Beep, [FKElseMessage] = @FKElseMessage, [ElseMessageBeep] = @ElseMessageBeep, [FKSite] = @FKSite, [FKMessageOutsideBusinessHours] = @FKMessageOutsideBusinessHours, [FKBusinessHours] = @FKBusinessHours, [FKSignGroup] = @FKSignGroup, [ScheduledMessage1Active] = @ScheduledMessage1Active, [ScheduledMessage2Active] = @ScheduledMessage2Active, [ScheduledMessage3Active] = @ScheduledMessage3Active, [FKScheduledMessage1Pkey] = @FKScheduledMessage1Pkey, [FKScheduledMessage2Pkey] = @FKScheduledMessage2Pkey, [FKScheduledMessage3Pkey] = @FKScheduledMessage3Pkey, [FKScheduledMessage1Schedule] = @FKScheduledMessage1Schedule, [FKScheduledMessage2Schedule] = @FKScheduledMessage2Schedule, [FKScheduledMessage3Schedule] = @FKScheduledMessage3Schedule WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_Plan] ([Pkey], [Name], [Decision1Active], [FKDecision1Variable], [FKDecision1Evaluation], [Decision1Threshold], [FKDecision1Message], [Decision1Beep], [Decision2Active], [FKDecision2Variable], [FKDecision2Evaluation], [Decision2Threshold], [FKDecision2Message], [Decision2Beep], [Decision3Active], [FKDecision3Variable], [FKDecision3Evaluation], [Decision3Threshold], [FKDecision3Message], [Decision3Beep], [Decision4Active], [FKDecision4Variable], [FKDecision4Evaluation], [Decision4Threshold], [FKDecision4Message], [Decision4Beep], [FKElseMessage], [ElseMessageBeep], [FKSite], [FKMessageOutsideBusinessHours], [FKBusinessHours], [FKSignGroup], [ScheduledMessage1Active], [ScheduledMessage2Active], [ScheduledMessage3Active], [FKScheduledMessage1Pkey], [FKScheduledMessage2Pkey], [FKScheduledMessage3Pkey], [FKScheduledMessage1Schedule], [FKScheduledMessage2Schedule], [FKScheduledMessage3Schedule]) VALUES (@Pkey, @Name, @Decision1Active, @FKDecision1Variable, @FKDecision1Evaluation, @Decision1Threshold, @FKDecision1Message, @Decision1Beep, @Decision2Active, @FKDecision2Variable, @FKDecision2Evaluation, @Decision2Threshold, @FKDecision2Message, @Decision2Beep, @Decision3Active, @FKDecision3Variable, @FKDecision3Evaluation, @Decision3Threshold, @FKDecision3Message, @Decision3Beep, @Decision4Active, @FKDecision4Variable, @FKDecision4Evaluation, @Decision4Threshold, @FKDecision4Message, @Decision4Beep, @FKElseMessage, @ElseMessageBeep, @FKSite, @FKMessageOutsideBusinessHours, @FKBusinessHours, @FKSignGroup, @ScheduledMessage1Active, @ScheduledMessage2Active, @ScheduledMessage3Active, @FKScheduledMessage1Pkey, @FKScheduledMessage2Pkey, @FKScheduledMessage3Pkey, @FKScheduledMessage1Schedule, @FKScheduledMessage2Schedule, @FKScheduledMessage3Schedule);";
            adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The update command needs its own parameter collection; SqlParameter objects cannot
            // be shared between commands, so this list repeats the insert list one for one.
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 100, "Name"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision1Active", global::System.Data.SqlDbType.Bit, 1, "Decision1Active"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision1Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision1Variable"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision1Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision1Evaluation"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision1Threshold", global::System.Data.SqlDbType.Int, 4, "Decision1Threshold"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision1Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision1Message"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision1Beep", global::System.Data.SqlDbType.Bit, 1, "Decision1Beep"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision2Active", global::System.Data.SqlDbType.Int, 4, "Decision2Active"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision2Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision2Variable"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision2Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision2Evaluation"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision2Threshold", global::System.Data.SqlDbType.Int, 4, "Decision2Threshold"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision2Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision2Message"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision2Beep", global::System.Data.SqlDbType.Bit, 1, "Decision2Beep"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision3Active", global::System.Data.SqlDbType.Bit, 1, "Decision3Active"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision3Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision3Variable"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision3Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision3Evaluation"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision3Threshold", global::System.Data.SqlDbType.Int, 4, "Decision3Threshold"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision3Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision3Message"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision3Beep", global::System.Data.SqlDbType.Bit, 1, "Decision3Beep"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision4Active", global::System.Data.SqlDbType.Bit, 1, "Decision4Active"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision4Variable", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision4Variable"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision4Evaluation", global::System.Data.SqlDbType.Int, 4, "FKDecision4Evaluation"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision4Threshold", global::System.Data.SqlDbType.Int, 4, "Decision4Threshold"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDecision4Message", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDecision4Message"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Decision4Beep", global::System.Data.SqlDbType.Bit, 1, "Decision4Beep"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKElseMessage", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKElseMessage"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ElseMessageBeep", global::System.Data.SqlDbType.Bit, 1, "ElseMessageBeep"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKMessageOutsideBusinessHours", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKMessageOutsideBusinessHours"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKBusinessHours", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKBusinessHours"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSignGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSignGroup"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduledMessage1Active", global::System.Data.SqlDbType.Bit, 1, "ScheduledMessage1Active"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduledMessage2Active", global::System.Data.SqlDbType.Bit, 1, "ScheduledMessage2Active"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduledMessage3Active", global::System.Data.SqlDbType.Bit, 1, "ScheduledMessage3Active"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage1Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage1Pkey"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage2Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage2Pkey"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage3Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage3Pkey"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage1Schedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage1Schedule"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage2Schedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage2Schedule"));
            // The update parameter list ends here with the same 41 names, types and sizes as the
            // insert list, which keeps the two identical SQL texts bound alike.
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKScheduledMessage3Schedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKScheduledMessage3Schedule"));
            // Deletes by key only, with no check on the other columns. If no row with that Pkey
            // remains, zero rows are affected, and DataAdapter.Update reports that as a
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblWallBoarder_Plan] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            // Uses the same transaction as the other commands, so deletes made during one Update
            // can be rolled back together with the inserts and updates.
            adapter.DeleteCommand.Transaction = transaction;
            // Only @Pkey is bound for delete, so a deleted DataRow needs nothing but its key
            // column to be removed from the database.
            adapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The adapter is returned with no table mappings, so Update uses the default mapping
            // of a DataTable's own column names to the SourceColumn names above.
            return adapter;
        }

        /// <summary>
        /// Saves the table with an adapter from the parameterless Get_tblWallBoarder_PlanAdapter
        /// overload, then disposes that adapter and the connection on its select command. No
        /// transaction is passed here, so each row's statement commits on its own, and rows saved
        /// before a failing row stay saved.
        /// </summary>
        public static void Update_tblWallBoarder_Plan(global::System.Data.DataTable table) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblWallBoarder_PlanAdapter();
            // The connection is taken from the select command before the adapter is used. The
            // using blocks dispose the adapter first and the connection last, including when
            // Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Runs with whatever connection state the factory left. SqlDataAdapter.Update
                // opens a closed connection for the call and closes it again afterwards.
                Update_tblWallBoarder_Plan(table, adapter);
            }
        }

        /// <summary>
        /// For callers that batch this save with other work. The adapter is built on their
        /// connection and transaction and is not disposed here. The connection stays open or closed
        /// as the caller left it, and committing or rolling back is left to the caller.
        /// </summary>
        public static void Update_tblWallBoarder_Plan(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            // A new adapter is built on every call, so nothing carries over between saves except
            // the caller's connection and transaction.
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblWallBoarder_PlanAdapter(connection, transaction);
            Update_tblWallBoarder_Plan(table, adapter);
        }

        /// <summary>
        /// The common end point of both overloads above. It also lets a caller reuse one adapter,
        /// for example one from Get_tblWallBoarder_PlanAdapter, across several tables.
        /// </summary>
        public static void Update_tblWallBoarder_Plan(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter) {
            // Walks the rows with pending changes and runs the insert command for Added rows, the
            // update command for Modified rows and the delete command for Deleted rows. Unchanged
            // rows send nothing. By default, each row that saves is accepted, so it becomes
            // Unchanged, and saved deleted rows leave the table. An exception stops the walk at
            // the failing row.
            adapter.Update(table);
        }

        /// <summary>
        /// Factory for the tblWallBoarder_Service adapter that supplies its own connection, built
        /// from ConnectionUtilty.GetConnectionString(), and no transaction.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblWallBoarder_ServiceAdapter() {
            // A new SqlConnection starts closed. Nothing here opens or disposes it; it is handed
            // straight to the two-argument overload along with a null transaction.
            return Get_tblWallBoarder_ServiceAdapter(new global::System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Same as the overload above but on the caller's connection, which the caller keeps
        /// owning; the transaction is always null on this path.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblWallBoarder_ServiceAdapter(global::System.Data.SqlClient.SqlConnection connection) {
            // Passing null means the commands built by the two-argument overload are not enlisted
            // in any local transaction, so this overload suits a connection with no transaction
            // pending.
            return Get_tblWallBoarder_ServiceAdapter(connection, null);
        }
    }
}

#pragma warning restore 1591
