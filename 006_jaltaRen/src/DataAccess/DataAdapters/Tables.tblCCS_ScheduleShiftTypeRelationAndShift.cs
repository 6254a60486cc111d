/*
 * Builds SqlDataAdapter objects whose fixed SQL text reads and writes several SQL Server tables,
 * and pushes a DataTable's pending changes through them. For each table the shorter factory
 * overloads fill in a new connection from ConnectionUtilty.GetConnectionString() or a null
 * transaction and pass on to the full overload, which wires every command to the same connection
 * and transaction. The insert and update commands shown are upserts keyed on the table's ID, so an
 * Added row whose key already exists overwrites it and a Modified row whose key has vanished is
 * inserted again. Of the Update overloads, the table-only one owns and disposes its adapter and
 * connection, the connection-and-transaction one leaves both to the caller, and all of them end in
 * the adapter overload's single Update call.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using jaltaRen.DataAccess;




namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {
        #region tblCCS_ScheduleShiftTypeRelation

        /// <summary>
        /// The relation table holds only a pair of GUIDs, and that pair is the whole key, so no
        /// command has other columns to write. All four commands share the connection and
        /// transaction passed in. A null transaction runs them on their own, while a non-null one
        /// must belong to this connection or SqlClient throws when a command runs.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ScheduleShiftTypeRelationAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // No WHERE clause, so Fill loads every pair in the table.
            adapter.SelectCommand.CommandText = "SELECT [ScheduleID], [ShiftTypeID] FROM tblCCS_ScheduleShiftTypeRelation";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // The UPDATE branch sets both columns to the values its WHERE already matched, so an
            // Added row for a pair that exists succeeds without a duplicate key error and changes
            // nothing.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ScheduleID] , [ShiftTypeID] FROM [tblCCS_ScheduleShiftTypeRelation] WHERE [ScheduleID] = @ScheduleID AND [ShiftTypeID] = @ShiftTypeID) UPDATE [tblCCS_ScheduleShiftTypeRelation] SET [ScheduleID] = @ScheduleID, [ShiftTypeID] = @ShiftTypeID WHERE [ScheduleID] = @ScheduleID AND [ShiftTypeID] = @ShiftTypeID ELSE INSERT INTO [tblCCS_ScheduleShiftTypeRelation] ([ScheduleID], [ShiftTypeID]) VALUES (@ScheduleID, @ShiftTypeID);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // With no SourceVersion set, each parameter reads the row's Current value from the
            // named column. A size of 16 is the byte width of a uniqueidentifier.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));

            // This text is the same as the insert command, so a Modified row whose pair was
            // deleted in the meantime is inserted again. Both WHERE clauses use the row's current
            // values. If a loaded row's ScheduleID or ShiftTypeID is edited, the new pair gets
            // written and the old pair is removed by a leading DELETE on the original values.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_ScheduleShiftTypeRelation] WHERE [ScheduleID] = @Original_ScheduleID AND [ShiftTypeID] = @Original_ShiftTypeID AND NOT ([ScheduleID] = @ScheduleID AND [ShiftTypeID] = @ShiftTypeID); IF EXISTS(SELECT [ScheduleID] , [ShiftTypeID] FROM [tblCCS_ScheduleShiftTypeRelation] WHERE [ScheduleID] = @ScheduleID AND [ShiftTypeID] = @ShiftTypeID) UPDATE [tblCCS_ScheduleShiftTypeRelation] SET [ScheduleID] = @ScheduleID, [ShiftTypeID] = @ShiftTypeID WHERE [ScheduleID] = @ScheduleID AND [ShiftTypeID] = @ShiftTypeID ELSE INSERT INTO [tblCCS_ScheduleShiftTypeRelation] ([ScheduleID], [ShiftTypeID]) VALUES (@ScheduleID, @ShiftTypeID);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            // Worked case: a row loaded as (S1,T1) and edited to (S1,T2) sends Original S1,T1 and
            // current S1,T2. The NOT clause is true, so (S1,T1) is deleted, and IF EXISTS for
            // (S1,T2) is false, so it is inserted. A row edited back to (S1,T1) but still Modified
            // makes the NOT clause false, so nothing is deleted and the upsert leaves that pair as
            // it was.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID")).SourceVersion = DataRowVersion.Original;

            // Removes only the one record whose pair matches both GUIDs. There is no other column
            // to compare.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ScheduleShiftTypeRelation] WHERE [ScheduleID] = @ScheduleID AND [ShiftTypeID] = @ShiftTypeID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            return adapter;
        }

        /// <summary>
        /// Uses an adapter that the caller never sees, so it disposes the adapter and its
        /// connection after Update.
        /// </summary>
        public static void Update_tblCCS_ScheduleShiftTypeRelation(DataTable table) {
            // The connection is reached through SelectCommand because the adapter exposes no
            // connection of its own. The inner using ends first, so the adapter is disposed before
            // the connection. Both are disposed even when Update throws.
            SqlDataAdapter adapter = Get_tblCCS_ScheduleShiftTypeRelationAdapter();

            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_ScheduleShiftTypeRelation(table, adapter);
            }
        }

        /// <summary>
        /// The caller owns the connection and the transaction. Nothing here opens, closes, commits
        /// or rolls them back, and the adapter built here is not disposed.
        /// </summary>
        public static void Update_tblCCS_ScheduleShiftTypeRelation(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_ScheduleShiftTypeRelationAdapter(connection, transaction);

            Update_tblCCS_ScheduleShiftTypeRelation(table, adapter);
        }

        /// <summary>
        /// Update runs InsertCommand for Added rows, UpdateCommand for Modified rows and
        /// DeleteCommand for Deleted rows, and accepts each row's changes once its command
        /// succeeds. If the connection is closed, the adapter opens it for the call and closes it
        /// afterwards. A table with no pending changes runs no command.
        /// </summary>
        public static void Update_tblCCS_ScheduleShiftTypeRelation(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        #endregion


        #region tblCCS_ShiftBulletinBoard

        /// <summary>
        /// The new connection is not opened here. Update opens it on demand, and disposing it is
        /// left to whoever holds the adapter, as the table-only Update overload does.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ShiftBulletinBoardAdapter() {
            return Get_tblCCS_ShiftBulletinBoardAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// A null transaction means the commands run outside any transaction. If this connection
        /// already has a local transaction pending, SqlClient throws when a command runs.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ShiftBulletinBoardAdapter(SqlConnection connection) {
            return Get_tblCCS_ShiftBulletinBoardAdapter(connection, null);
        }

        public static SqlDataAdapter Get_tblCCS_ShiftBulletinBoardAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // No WHERE clause, so Fill loads every bulletin row.
            adapter.SelectCommand.CommandText = "SELECT [RowID], [TimeEventID], [EmployeeID], [BidID], [BidEmployeeID], [BidNotes], [SupervisorNotes], [RequestState], [ViewState], [SubmissionDateTime] FROM tblCCS_ShiftBulletinBoard";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert keyed on RowID. The INSERT lists RowID explicitly, so each row must already
            // carry its RowID before Update. The UPDATE branch overwrites every other column, so
            // an Added row whose RowID exists replaces that record in full.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [RowID] FROM [tblCCS_ShiftBulletinBoard] WHERE [RowID] = @RowID) UPDATE [tblCCS_ShiftBulletinBoard] SET [TimeEventID] = @TimeEventID, [EmployeeID] = @EmployeeID, [BidID] = @BidID, [BidEmployeeID] = @BidEmployeeID, [BidNotes] = @BidNotes, [SupervisorNotes] = @SupervisorNotes, [RequestState] = @RequestState, [ViewState] = @ViewState, [SubmissionDateTime] = @SubmissionDateTime WHERE [RowID] = @RowID ELSE INSERT INTO [tblCCS_ShiftBulletinBoard] ([RowID], [TimeEventID], [EmployeeID], [BidID], [BidEmployeeID], [BidNotes], [SupervisorNotes], [RequestState], [ViewState], [SubmissionDateTime]) VALUES (@RowID, @TimeEventID, @EmployeeID, @BidID, @BidEmployeeID, @BidNotes, @SupervisorNotes, @RequestState, @ViewState, @SubmissionDateTime);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // BigInt binds the row's RowID as a 64-bit integer. The size of 8 is only its byte
            // width.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RowID", SqlDbType.BigInt, 8, "RowID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BidID", SqlDbType.UniqueIdentifier, 16, "BidID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BidEmployeeID", SqlDbType.UniqueIdentifier, 16, "BidEmployeeID"));
            // VarChar sends the notes as non-Unicode text. For variable-length types the size caps
            // how much is sent, so at most 1000 characters reach the server.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BidNotes", SqlDbType.VarChar, 1000, "BidNotes"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SupervisorNotes", SqlDbType.VarChar, 1000, "SupervisorNotes"));
            // TinyInt holds 0 to 255. A state value outside that range fails conversion when the
            // command runs.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RequestState", SqlDbType.TinyInt, 1, "RequestState"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ViewState", SqlDbType.TinyInt, 1, "ViewState"));
            // SqlDbType.DateTime covers the years 1753 to 9999. A value such as DateTime.MinValue
            // raises an overflow error instead of being stored.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SubmissionDateTime", SqlDbType.DateTime, 8, "SubmissionDateTime"));

            // The text is the same as the insert command, so a Modified row whose RowID was
            // deleted elsewhere is inserted again rather than updating nothing. Every parameter
            // reads the row's Current values.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [RowID] FROM [tblCCS_ShiftBulletinBoard] WHERE [RowID] = @RowID) UPDATE [tblCCS_ShiftBulletinBoard] SET [TimeEventID] = @TimeEventID, [EmployeeID] = @EmployeeID, [BidID] = @BidID, [BidEmployeeID] = @BidEmployeeID, [BidNotes] = @BidNotes, [SupervisorNotes] = @SupervisorNotes, [RequestState] = @RequestState, [ViewState] = @ViewState, [SubmissionDateTime] = @SubmissionDateTime WHERE [RowID] = @RowID ELSE INSERT INTO [tblCCS_ShiftBulletinBoard] ([RowID], [TimeEventID], [EmployeeID], [BidID], [BidEmployeeID], [BidNotes], [SupervisorNotes], [RequestState], [ViewState], [SubmissionDateTime]) VALUES (@RowID, @TimeEventID, @EmployeeID, @BidID, @BidEmployeeID, @BidNotes, @SupervisorNotes, @RequestState, @ViewState, @SubmissionDateTime);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RowID", SqlDbType.BigInt, 8, "RowID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BidID", SqlDbType.UniqueIdentifier, 16, "BidID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BidEmployeeID", SqlDbType.UniqueIdentifier, 16, "BidEmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BidNotes", SqlDbType.VarChar, 1000, "BidNotes"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SupervisorNotes", SqlDbType.VarChar, 1000, "SupervisorNotes"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequestState", SqlDbType.TinyInt, 1, "RequestState"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ViewState", SqlDbType.TinyInt, 1, "ViewState"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SubmissionDateTime", SqlDbType.DateTime, 8, "SubmissionDateTime"));

            // Matches on RowID alone. The other columns of the deleted row are not compared.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ShiftBulletinBoard] WHERE [RowID] = @RowID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@RowID", SqlDbType.BigInt, 8, "RowID"));
            return adapter;
        }

        /// <summary>
        /// Builds its own connection and disposes it together with the adapter. Work done through
        /// this overload therefore never joins a transaction the caller has open on another
        /// connection.
        /// </summary>
        public static void Update_tblCCS_ShiftBulletinBoard(DataTable table) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftBulletinBoardAdapter();

            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_ShiftBulletinBoard(table, adapter);
            }
        }

        /// <summary>
        /// The caller keeps ownership of the connection and transaction. The adapter created here
        /// is not disposed.
        /// </summary>
        public static void Update_tblCCS_ShiftBulletinBoard(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftBulletinBoardAdapter(connection, transaction);

            Update_tblCCS_ShiftBulletinBoard(table, adapter);
        }

        /// <summary>
        /// All bulletin Update overloads reach this one. The adapter decides per row state which of
        /// its commands runs.
        /// </summary>
        public static void Update_tblCCS_ShiftBulletinBoard(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        #endregion


        #region tblCCS_ShiftTimeEvent

        /// <summary>
        /// Creates an unopened connection, leaving its disposal to the holder of the returned
        /// adapter.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ShiftTimeEventAdapter() {
            return Get_tblCCS_ShiftTimeEventAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Commands run without a transaction, which fails if the connection has a local
        /// transaction pending.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ShiftTimeEventAdapter(SqlConnection connection) {
            return Get_tblCCS_ShiftTimeEventAdapter(connection, null);
        }

        /// <summary>
        /// All four commands share this connection and transaction. A non-null transaction must
        /// belong to the connection.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ShiftTimeEventAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // No WHERE clause, so Fill loads every time event.
            adapter.SelectCommand.CommandText = "SELECT [TimeEventID], [EmployeeID], [ScheduleID], [StartDateTime], [EndDateTime], [ShiftTypeID], [RecurrenceID], [RecurrenceExempted], [Notes], [Locked], [BidStatus], [EmployeeNotes] FROM tblCCS_ShiftTimeEvent";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert keyed on TimeEventID, which the row must supply because the INSERT lists it
            // explicitly. An Added row whose ID exists overwrites all eleven other columns.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_ShiftTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_ShiftTimeEvent] SET [EmployeeID] = @EmployeeID, [ScheduleID] = @ScheduleID, [StartDateTime] = @StartDateTime, [EndDateTime] = @EndDateTime, [ShiftTypeID] = @ShiftTypeID, [RecurrenceID] = @RecurrenceID, [RecurrenceExempted] = @RecurrenceExempted, [Notes] = @Notes, [Locked] = @Locked, [BidStatus] = @BidStatus, [EmployeeNotes] = @EmployeeNotes WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_ShiftTimeEvent] ([TimeEventID], [EmployeeID], [ScheduleID], [StartDateTime], [EndDateTime], [ShiftTypeID], [RecurrenceID], [RecurrenceExempted], [Notes], [Locked], [BidStatus], [EmployeeNotes]) VALUES (@TimeEventID, @EmployeeID, @ScheduleID, @StartDateTime, @EndDateTime, @ShiftTypeID, @RecurrenceID, @RecurrenceExempted, @Notes, @Locked, @BidStatus, @EmployeeNotes);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            // Both start and end use SqlDbType.DateTime, so each must fall between 1753 and 9999.
            // Nothing here checks that the end comes after the start.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@StartDateTime", SqlDbType.DateTime, 8, "StartDateTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EndDateTime", SqlDbType.DateTime, 8, "EndDateTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RecurrenceID", SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            // Bit sends a boolean as 1 or 0. The size of 1 matches that width.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RecurrenceExempted", SqlDbType.Bit, 1, "RecurrenceExempted"));
            // NVarChar keeps Unicode text, unlike the VarChar notes of the bulletin table. At most
            // 1000 characters are sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Notes", SqlDbType.NVarChar, 1000, "Notes"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Locked", SqlDbType.Bit, 1, "Locked"));
            // TinyInt limits the status to 0 to 255.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BidStatus", SqlDbType.TinyInt, 1, "BidStatus"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeNotes", SqlDbType.NVarChar, 1000, "EmployeeNotes"));

            // The text is the same as the insert command, so a Modified event deleted elsewhere is
            // written back as a new record with its current values.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_ShiftTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_ShiftTimeEvent] SET [EmployeeID] = @EmployeeID, [ScheduleID] = @ScheduleID, [StartDateTime] = @StartDateTime, [EndDateTime] = @EndDateTime, [ShiftTypeID] = @ShiftTypeID, [RecurrenceID] = @RecurrenceID, [RecurrenceExempted] = @RecurrenceExempted, [Notes] = @Notes, [Locked] = @Locked, [BidStatus] = @BidStatus, [EmployeeNotes] = @EmployeeNotes WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_ShiftTimeEvent] ([TimeEventID], [EmployeeID], [ScheduleID], [StartDateTime], [EndDateTime], [ShiftTypeID], [RecurrenceID], [RecurrenceExempted], [Notes], [Locked], [BidStatus], [EmployeeNotes]) VALUES (@TimeEventID, @EmployeeID, @ScheduleID, @StartDateTime, @EndDateTime, @ShiftTypeID, @RecurrenceID, @RecurrenceExempted, @Notes, @Locked, @BidStatus, @EmployeeNotes);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StartDateTime", SqlDbType.DateTime, 8, "StartDateTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EndDateTime", SqlDbType.DateTime, 8, "EndDateTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RecurrenceID", SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RecurrenceExempted", SqlDbType.Bit, 1, "RecurrenceExempted"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Notes", SqlDbType.NVarChar, 1000, "Notes"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Locked", SqlDbType.Bit, 1, "Locked"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BidStatus", SqlDbType.TinyInt, 1, "BidStatus"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeNotes", SqlDbType.NVarChar, 1000, "EmployeeNotes"));

            // Deletes by TimeEventID alone, without comparing the row's other values.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ShiftTimeEvent] WHERE [TimeEventID] = @TimeEventID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            return adapter;
        }

        /// <summary>
        /// Owns its adapter and connection and disposes both after Update, even on failure.
        /// </summary>
        public static void Update_tblCCS_ShiftTimeEvent(DataTable table) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftTimeEventAdapter();

            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_ShiftTimeEvent(table, adapter);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction without opening, committing or closing
        /// them.
        /// </summary>
        public static void Update_tblCCS_ShiftTimeEvent(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftTimeEventAdapter(connection, transaction);

            Update_tblCCS_ShiftTimeEvent(table, adapter);
        }

        /// <summary>
        /// Every time-event Update overload ends in this single adapter call.
        /// </summary>
        public static void Update_tblCCS_ShiftTimeEvent(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        #endregion


        #region tblCCS_ShiftType

        /// <summary>
        /// Passes an unopened connection built from ConnectionUtilty.GetConnectionString() with a
        /// null transaction to the full ShiftType overload.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeAdapter() {
            return Get_tblCCS_ShiftTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction on the given
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeAdapter(SqlConnection connection) {
            return Get_tblCCS_ShiftTypeAdapter(connection, null);
        }
        #endregion
    }

}
