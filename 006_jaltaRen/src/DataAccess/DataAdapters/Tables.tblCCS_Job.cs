/*
 * Builds SqlDataAdapter objects that read and write the tblCCS_JobTimeEvent, tblCCS_JobType and
 * tblCCS_JobTypeSkillTypeRelation tables, and sends a DataTable's pending row changes back through
 * them. Each Get_*Adapter overload that takes a connection and a transaction wires both into all
 * four of the adapter's commands. The shorter overloads supply a new connection from
 * ConnectionUtilty or a null transaction. Each Update_* family ends in adapter.Update(table): the
 * table-only overload builds its own adapter and disposes its connection, while the
 * connection-and-transaction overload leaves both to the caller. Insert and update commands are
 * written as upserts keyed on each table's ID columns.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Every command built here gets the same connection and transaction. One Update call
        /// therefore runs all its row commands on that connection and, when transaction is not
        /// null, inside that transaction. The caller keeps ownership of both.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_JobTimeEventAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = new SqlDataAdapter();
            // All four commands are created up front because the steps below set properties on
            // each of them; leaving one out would make those steps throw NullReferenceException.
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Set up the select command.
            adapter.SelectCommand.CommandText = "SELECT [TimeEventID], [StartDelta], [Duration], [ParentShiftID], [JobTypeID], [Notes] FROM tblCCS_JobTimeEvent";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // SqlClient throws InvalidOperationException if a command runs on a connection with an
            // open local transaction without carrying that transaction, so the same object is put
            // on every command.
            adapter.SelectCommand.Transaction = transaction;

            // Set up the insert command.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_JobTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_JobTimeEvent] SET [StartDelta] = @StartDelta, [Duration] = @Duration, [ParentShiftID] = @ParentShiftID, [JobTypeID] = @JobTypeID, [Notes] = @Notes WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_JobTimeEvent] ([TimeEventID], [StartDelta], [Duration], [ParentShiftID], [JobTypeID], [Notes]) VALUES (@TimeEventID, @StartDelta, @Duration, @ParentShiftID, @JobTypeID, @Notes);";
            // The insert text is an upsert. If a row with this TimeEventID is already stored it is
            // updated, otherwise it is inserted, so an Added DataRow whose key already exists
            // overwrites the stored row instead of being inserted a second time.
            adapter.InsertCommand.CommandType = CommandType.Text; 
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument names the DataTable source column. With the default Current
            // SourceVersion, Update reads the row's current values. Sizes follow the SQL types: 16
            // bytes for uniqueidentifier and 8 for bigint.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@StartDelta", SqlDbType.BigInt, 8, "StartDelta"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Duration", SqlDbType.BigInt, 8, "Duration"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ParentShiftID", SqlDbType.UniqueIdentifier, 16, "ParentShiftID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            // Notes is bounded at 1000 characters; SqlParameter truncates longer variable-length
            // values to Size when it sends them.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Notes", SqlDbType.NVarChar, 1000, "Notes"));

            // Set up the update command.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_JobTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_JobTimeEvent] SET [StartDelta] = @StartDelta, [Duration] = @Duration, [ParentShiftID] = @ParentShiftID, [JobTypeID] = @JobTypeID, [Notes] = @Notes WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_JobTimeEvent] ([TimeEventID], [StartDelta], [Duration], [ParentShiftID], [JobTypeID], [Notes]) VALUES (@TimeEventID, @StartDelta, @Duration, @ParentShiftID, @JobTypeID, @Notes);";
            // The update text is the same as the insert text, so a Modified row whose TimeEventID
            // is no longer stored is inserted again. Because it filters on the current
            // TimeEventID, changing a row's TimeEventID in the DataTable writes a row under the
            // new key and leaves the old row in place.
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StartDelta", SqlDbType.BigInt, 8, "StartDelta"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Duration", SqlDbType.BigInt, 8, "Duration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ParentShiftID", SqlDbType.UniqueIdentifier, 16, "ParentShiftID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Notes", SqlDbType.NVarChar, 1000, "Notes"));

            // Set up the delete command.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_JobTimeEvent] WHERE [TimeEventID] = @TimeEventID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Deletion matches on TimeEventID alone. If no stored row matches, the command reports
            // zero rows affected, which DataAdapter.Update treats as a concurrency violation and
            // raises DBConcurrencyException unless ContinueUpdateOnError is set.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@TimeEventID", SqlDbType.UniqueIdentifier, 16, "TimeEventID"));

            // The caller owns the returned adapter and its commands. Nothing here opens the
            // connection, because DataAdapter.Update opens a closed connection itself and closes
            // it again afterwards.
            return adapter;
        }

        /// <summary>
        /// The adapter comes with its own new connection, which the outer using disposes. All four
        /// commands share that one connection, so disposing it through SelectCommand covers every
        /// command. No transaction is used, so if a row fails midway, the rows already sent stay
        /// written.
        /// </summary>
        public static void Update_tblCCS_JobTimeEvent(DataTable table)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = Get_tblCCS_JobTimeEventAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_JobTimeEvent(table, adapter);
            }
        }

        /// <summary>
        /// Use this overload to save several tables in one transaction. Nothing is disposed here,
        /// so the connection and transaction stay open for the caller to commit or roll back.
        /// </summary>
        public static void Update_tblCCS_JobTimeEvent(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = Get_tblCCS_JobTimeEventAdapter(connection, transaction);
            Update_tblCCS_JobTimeEvent(table, adapter);
        }

        /// <summary>
        /// DataAdapter.Update walks the rows by RowState: InsertCommand runs for Added rows,
        /// UpdateCommand for Modified rows and DeleteCommand for Deleted rows, and Unchanged rows
        /// send nothing. By default it calls AcceptChanges on each row that succeeds. For example,
        /// one Added and two Deleted rows produce one upsert and two deletes.
        /// </summary>
        public static void Update_tblCCS_JobTimeEvent(DataTable table, SqlDataAdapter adapter)
        {
            // Update the table.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a fresh, unopened connection from ConnectionUtilty's connection string, with no
        /// transaction. The caller must dispose that connection, as
        /// Update_tblCCS_JobType(DataTable) does.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_JobTypeAdapter()
        {
            return Get_tblCCS_JobTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }

        /// <summary>
        /// Passes a null transaction, so the commands run on the given connection outside any
        /// explicit transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_JobTypeAdapter(SqlConnection connection)
        {
            return Get_tblCCS_JobTypeAdapter(connection, (SqlTransaction)null);
        }

        /// <summary>
        /// Follows the same pattern as the time-event adapter, for the seven job-type columns keyed
        /// by JobTypeID.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_JobTypeAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Set up the select command.
            adapter.SelectCommand.CommandText = "SELECT [JobTypeID], [DisplayName], [IsACD], [StartFromShiftStart], [Duration], [Color], [IsFixed] FROM tblCCS_JobType";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Set up the insert command.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [JobTypeID] FROM [tblCCS_JobType] WHERE [JobTypeID] = @JobTypeID) UPDATE [tblCCS_JobType] SET [DisplayName] = @DisplayName, [IsACD] = @IsACD, [StartFromShiftStart] = @StartFromShiftStart, [Duration] = @Duration, [Color] = @Color, [IsFixed] = @IsFixed WHERE [JobTypeID] = @JobTypeID ELSE INSERT INTO [tblCCS_JobType] ([JobTypeID], [DisplayName], [IsACD], [StartFromShiftStart], [Duration], [Color], [IsFixed]) VALUES (@JobTypeID, @DisplayName, @IsACD, @StartFromShiftStart, @Duration, @Color, @IsFixed);";
            // Upsert keyed on JobTypeID: an existing row has its six other columns overwritten,
            // otherwise all seven columns are inserted.
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            // DisplayName is bounded at 50 characters. IsACD and IsFixed are sent as bit, Color as
            // a 4-byte int, and StartFromShiftStart and Duration as bigint.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsACD", SqlDbType.Bit, 1, "IsACD"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@StartFromShiftStart", SqlDbType.BigInt, 8, "StartFromShiftStart"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Duration", SqlDbType.BigInt, 8, "Duration"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Color", SqlDbType.Int, 4, "Color"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFixed", SqlDbType.Bit, 1, "IsFixed"));

            // Set up the update command.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [JobTypeID] FROM [tblCCS_JobType] WHERE [JobTypeID] = @JobTypeID) UPDATE [tblCCS_JobType] SET [DisplayName] = @DisplayName, [IsACD] = @IsACD, [StartFromShiftStart] = @StartFromShiftStart, [Duration] = @Duration, [Color] = @Color, [IsFixed] = @IsFixed WHERE [JobTypeID] = @JobTypeID ELSE INSERT INTO [tblCCS_JobType] ([JobTypeID], [DisplayName], [IsACD], [StartFromShiftStart], [Duration], [Color], [IsFixed]) VALUES (@JobTypeID, @DisplayName, @IsACD, @StartFromShiftStart, @Duration, @Color, @IsFixed);";
            // The text matches the insert command, so Added and Modified rows behave alike and
            // only the current JobTypeID decides which stored row is written.
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsACD", SqlDbType.Bit, 1, "IsACD"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StartFromShiftStart", SqlDbType.BigInt, 8, "StartFromShiftStart"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Duration", SqlDbType.BigInt, 8, "Duration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Color", SqlDbType.Int, 4, "Color"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFixed", SqlDbType.Bit, 1, "IsFixed"));

            // Set up the delete command.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_JobType] WHERE [JobTypeID] = @JobTypeID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Deletion matches on the single key column JobTypeID.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));

            return adapter;
        }

        /// <summary>
        /// Gets its own connection through the parameterless overload and disposes it when Update
        /// returns or throws.
        /// </summary>
        public static void Update_tblCCS_JobType(DataTable table)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = Get_tblCCS_JobTypeAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_JobType(table, adapter);
            }
        }

        /// <summary>
        /// Leaves the connection and transaction open so the caller can group this save with others
        /// before committing.
        /// </summary>
        public static void Update_tblCCS_JobType(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = Get_tblCCS_JobTypeAdapter(connection, transaction);
            Update_tblCCS_JobType(table, adapter);
        }

        public static void Update_tblCCS_JobType(DataTable table, SqlDataAdapter adapter)
        {
            // Update the table.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Builds an adapter on a new, unopened connection that the caller must dispose.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_JobTypeSkillTypeRelationAdapter()
        {
            return Get_tblCCS_JobTypeSkillTypeRelationAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }

        public static SqlDataAdapter Get_tblCCS_JobTypeSkillTypeRelationAdapter(SqlConnection connection)
        {
            return Get_tblCCS_JobTypeSkillTypeRelationAdapter(connection, (SqlTransaction)null);
        }

        /// <summary>
        /// The relation table has a two-column key, JobTypeID plus SkillTypeID. Every write command
        /// matches on both, and SkillLevel is the only non-key value.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_JobTypeSkillTypeRelationAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Set up the select command.
            adapter.SelectCommand.CommandText = "SELECT [JobTypeID], [SkillTypeID], [SkillLevel] FROM tblCCS_JobTypeSkillTypeRelation";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Set up the insert command.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [JobTypeID] , [SkillTypeID] FROM [tblCCS_JobTypeSkillTypeRelation] WHERE [JobTypeID] = @JobTypeID AND [SkillTypeID] = @SkillTypeID) UPDATE [tblCCS_JobTypeSkillTypeRelation] SET [SkillLevel] = @SkillLevel WHERE [JobTypeID] = @JobTypeID AND [SkillTypeID] = @SkillTypeID ELSE INSERT INTO [tblCCS_JobTypeSkillTypeRelation] ([JobTypeID], [SkillTypeID], [SkillLevel]) VALUES (@JobTypeID, @SkillTypeID, @SkillLevel);";
            // Upsert on the key pair: if the pair exists only SkillLevel is updated, otherwise the
            // whole row is inserted.
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SkillLevel", SqlDbType.Int, 4, "SkillLevel"));

            // Set up the update command.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_JobTypeSkillTypeRelation] WHERE [JobTypeID] = @Original_JobTypeID AND [SkillTypeID] = @Original_SkillTypeID AND NOT ([JobTypeID] = @JobTypeID AND [SkillTypeID] = @SkillTypeID); IF EXISTS(SELECT [JobTypeID] , [SkillTypeID] FROM [tblCCS_JobTypeSkillTypeRelation] WHERE [JobTypeID] = @JobTypeID AND [SkillTypeID] = @SkillTypeID) UPDATE [tblCCS_JobTypeSkillTypeRelation] SET [SkillLevel] = @SkillLevel WHERE [JobTypeID] = @JobTypeID AND [SkillTypeID] = @SkillTypeID ELSE INSERT INTO [tblCCS_JobTypeSkillTypeRelation] ([JobTypeID], [SkillTypeID], [SkillLevel]) VALUES (@JobTypeID, @SkillTypeID, @SkillLevel);";
            // The update text first deletes the row stored under the original key pair, but only
            // when the key has changed, and then upserts under the current pair. Example: a row
            // loaded as (J1, S1) and edited to (J1, S2) deletes (J1, S1), then updates or inserts
            // (J1, S2). If only SkillLevel changed, the NOT clause makes the delete match nothing
            // and just the upsert runs.
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SkillLevel", SqlDbType.Int, 4, "SkillLevel"));
            // These two parameters read the DataRow's Original version, which holds the key values
            // as loaded or last accepted. The three parameters above read the current values.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID")).SourceVersion = DataRowVersion.Original;

            // Set up the delete command.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_JobTypeSkillTypeRelation] WHERE [JobTypeID] = @JobTypeID AND [SkillTypeID] = @SkillTypeID";
            // Deletes the single row that matches both key columns.
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));

            return adapter;
        }

        /// <summary>
        /// Disposes the adapter and then, through the outer using, its connection once Update
        /// finishes.
        /// </summary>
        public static void Update_tblCCS_JobTypeSkillTypeRelation(DataTable table)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = Get_tblCCS_JobTypeSkillTypeRelationAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_JobTypeSkillTypeRelation(table, adapter);
            }
        }

        /// <summary>
        /// Runs on the caller's connection and transaction and disposes neither.
        /// </summary>
        public static void Update_tblCCS_JobTypeSkillTypeRelation(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Create and initialize the data adapter.
            SqlDataAdapter adapter = Get_tblCCS_JobTypeSkillTypeRelationAdapter(connection, transaction);
            Update_tblCCS_JobTypeSkillTypeRelation(table, adapter);
        }

        /// <summary>
        /// Saves row by row as for the other tables. Here a Modified row can produce two
        /// statements: the delete of its old key and the upsert.
        /// </summary>
        public static void Update_tblCCS_JobTypeSkillTypeRelation(DataTable table, SqlDataAdapter adapter)
        {
            // Update the table.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new, unopened connection from ConnectionUtilty, with no transaction; the
        /// caller must dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_OvertimeTypeAdapter()
        {
            return Get_tblCCS_OvertimeTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }

        /// <summary>
        /// Forwards the given connection with a null transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_OvertimeTypeAdapter(SqlConnection connection)
        {
            return Get_tblCCS_OvertimeTypeAdapter(connection, (SqlTransaction)null);
        }
    }
}
