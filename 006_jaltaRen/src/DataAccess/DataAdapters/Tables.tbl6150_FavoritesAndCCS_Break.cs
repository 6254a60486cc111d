/*
 * Builds SqlDataAdapter objects that load and save five SQL Server tables (favorites folders,
 * favorites links, break time events, break types and business hours) through DataTable change
 * tracking. Each table has a Get_*Adapter family in which the parameterless overload opens nothing
 * but creates a fresh SqlConnection from ConnectionUtilty.GetConnectionString(), and the shorter
 * overloads pass a null transaction on to the full one. The full overload wires SELECT, INSERT,
 * UPDATE and DELETE commands to one shared connection and transaction. The Update_* methods hand a
 * changed DataTable to such an adapter, either owning a private connection or joining the caller's
 * connection and transaction.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {
        /// <summary>
        /// Creates a new connection that the adapter alone references, so the caller must dispose
        /// adapter.SelectCommand.Connection, as the one-argument Update_tbl6150_FavoritesFolder
        /// does.
        /// </summary>
        public static SqlDataAdapter Get_tbl6150_FavoritesFolderAdapter() {
            return Get_tbl6150_FavoritesFolderAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction on whatever
        /// connection the caller supplies.
        /// </summary>
        public static SqlDataAdapter Get_tbl6150_FavoritesFolderAdapter(SqlConnection connection) {
            return Get_tbl6150_FavoritesFolderAdapter(connection, null);
        }
        /// <summary>
        /// Gives all four commands the same connection and transaction; if a transaction is passed,
        /// it must belong to that connection, or SqlCommand rejects the pairing when the command
        /// runs.
        /// </summary>
        public static SqlDataAdapter Get_tbl6150_FavoritesFolderAdapter(SqlConnection connection, SqlTransaction transaction) {

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Has no WHERE clause, so Fill loads every folder row; the column names here become
            // the DataTable column names that the parameter source columns below must match.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Description], [owner], [ParentPKey] FROM tbl6150_FavoritesFolder";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // An upsert rather than a plain insert: if a row marked Added carries a Pkey that
            // already exists, the existing row is overwritten instead of failing on a duplicate
            // key. Example: two clients each add folder G; the first Update inserts G, the second
            // updates it with its own values.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tbl6150_FavoritesFolder] WHERE [Pkey] = @Pkey) UPDATE [tbl6150_FavoritesFolder] SET [Name] = @Name, [Description] = @Description, [owner] = @owner, [ParentPKey] = @ParentPKey WHERE [Pkey] = @Pkey ELSE INSERT INTO [tbl6150_FavoritesFolder] ([Pkey], [Name], [Description], [owner], [ParentPKey]) VALUES (@Pkey, @Name, @Description, @owner, @ParentPKey);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;

            // Each parameter reads the current value of the DataTable column named in its last
            // argument, so a renamed or missing column breaks the mapping for that row; Pkey is a
            // GUID the caller must supply, as nothing here generates it.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 255, "Description"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@owner", System.Data.SqlDbType.UniqueIdentifier, 16, "owner"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ParentPKey", System.Data.SqlDbType.UniqueIdentifier, 16, "ParentPKey"));

            // Uses the same upsert text as the insert command, so a Modified row whose Pkey no
            // longer exists in the table is inserted again rather than affecting zero rows.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tbl6150_FavoritesFolder] WHERE [Pkey] = @Pkey) UPDATE [tbl6150_FavoritesFolder] SET [Name] = @Name, [Description] = @Description, [owner] = @owner, [ParentPKey] = @ParentPKey WHERE [Pkey] = @Pkey ELSE INSERT INTO [tbl6150_FavoritesFolder] ([Pkey], [Name], [Description], [owner], [ParentPKey]) VALUES (@Pkey, @Name, @Description, @owner, @ParentPKey);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;

            // Mirrors the insert parameters one for one; both commands need their own parameter
            // objects because a SqlParameter can belong to only one command's collection.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 255, "Description"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@owner", System.Data.SqlDbType.UniqueIdentifier, 16, "owner"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ParentPKey", System.Data.SqlDbType.UniqueIdentifier, 16, "ParentPKey"));

            // Deletes by key alone with no check of other columns, so another user's later edits
            // to the same folder do not block the delete. If no row has that key, zero rows are
            // affected, which SqlDataAdapter.Update reports as a DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tbl6150_FavoritesFolder] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            // Only the key is bound, since the DELETE text references no other column.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Owns the whole connection lifetime: the outer using disposes the connection created by
        /// the parameterless factory and the inner one disposes the adapter, so no connection leaks
        /// even if Update throws.
        /// </summary>
        public static void Update_tbl6150_FavoritesFolder(System.Data.DataTable table) {
            SqlDataAdapter adapter = Get_tbl6150_FavoritesFolderAdapter();
            // The connection is never opened here; SqlDataAdapter.Update opens a closed connection
            // for the batch and closes it again afterwards.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tbl6150_FavoritesFolder(table, adapter);
            }
        }

        /// <summary>
        /// Leaves the connection and transaction with the caller, who must commit or roll back; the
        /// adapter itself is not disposed here and holds only references to them.
        /// </summary>
        public static void Update_tbl6150_FavoritesFolder(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tbl6150_FavoritesFolderAdapter(connection, transaction);
            Update_tbl6150_FavoritesFolder(table, adapter);
        }

        /// <summary>
        /// Runs the insert, update or delete command for each Added, Modified or Deleted row in the
        /// table and, by default, accepts each row's changes after its command succeeds; unchanged
        /// rows send nothing, so an unchanged or empty table makes no database calls.
        /// </summary>
        public static void Update_tbl6150_FavoritesFolder(System.Data.DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }


        /// <summary>
        /// Same pattern as the folder factory: a fresh connection the caller must dispose.
        /// </summary>
        public static SqlDataAdapter Get_tbl6150_FavoritesLinkAdapter() {
            return Get_tbl6150_FavoritesLinkAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction on the caller's
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tbl6150_FavoritesLinkAdapter(SqlConnection connection) {
            return Get_tbl6150_FavoritesLinkAdapter(connection, null);
        }
        /// <summary>
        /// Shares one connection and transaction across the four link commands, as with folders.
        /// </summary>
        public static SqlDataAdapter Get_tbl6150_FavoritesLinkAdapter(SqlConnection connection, SqlTransaction transaction) {

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Loads every link row; ParentPkey here is spelled with a lower-case k, unlike the
            // folder table's ParentPKey, and the parameter source columns below follow this
            // spelling.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Title], [url], [Description], [owner], [ParentPkey], [IsSystem] FROM tbl6150_FavoritesLink";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert keyed on Pkey: an existing link with that key is overwritten, otherwise a new
            // one is inserted, so a duplicate Added row does not raise a key violation.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tbl6150_FavoritesLink] WHERE [Pkey] = @Pkey) UPDATE [tbl6150_FavoritesLink] SET [Title] = @Title, [url] = @url, [Description] = @Description, [owner] = @owner, [ParentPkey] = @ParentPkey, [IsSystem] = @IsSystem WHERE [Pkey] = @Pkey ELSE INSERT INTO [tbl6150_FavoritesLink] ([Pkey], [Title], [url], [Description], [owner], [ParentPkey], [IsSystem]) VALUES (@Pkey, @Title, @url, @Description, @owner, @ParentPkey, @IsSystem);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;

            // Binds seven parameters in the same order as the SQL text; title, url and description
            // are NVarChar columns with the sizes given here, owner and ParentPkey are GUIDs.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Title", System.Data.SqlDbType.NVarChar, 50, "Title"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@url", System.Data.SqlDbType.NVarChar, 100, "url"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 255, "Description"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@owner", System.Data.SqlDbType.UniqueIdentifier, 16, "owner"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ParentPkey", System.Data.SqlDbType.UniqueIdentifier, 16, "ParentPkey"));
            // IsSystem is sent as a bit, so the DataTable column is expected to hold a Boolean or
            // DBNull value.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSystem", System.Data.SqlDbType.Bit, 1, "IsSystem"));

            // Same upsert text as the insert command, so Added and Modified rows take the same
            // path on the server.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tbl6150_FavoritesLink] WHERE [Pkey] = @Pkey) UPDATE [tbl6150_FavoritesLink] SET [Title] = @Title, [url] = @url, [Description] = @Description, [owner] = @owner, [ParentPkey] = @ParentPkey, [IsSystem] = @IsSystem WHERE [Pkey] = @Pkey ELSE INSERT INTO [tbl6150_FavoritesLink] ([Pkey], [Title], [url], [Description], [owner], [ParentPkey], [IsSystem]) VALUES (@Pkey, @Title, @url, @Description, @owner, @ParentPkey, @IsSystem);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;

            // Separate parameter objects from the insert command, with identical types, sizes and
            // source columns.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Title", System.Data.SqlDbType.NVarChar, 50, "Title"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@url", System.Data.SqlDbType.NVarChar, 100, "url"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 255, "Description"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@owner", System.Data.SqlDbType.UniqueIdentifier, 16, "owner"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ParentPkey", System.Data.SqlDbType.UniqueIdentifier, 16, "ParentPkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSystem", System.Data.SqlDbType.Bit, 1, "IsSystem"));

            // Removes a link by Pkey only; a key that no longer exists affects zero rows and makes
            // SqlDataAdapter.Update throw a DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tbl6150_FavoritesLink] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Disposes both the private connection and the adapter when the update finishes or throws.
        /// </summary>
        public static void Update_tbl6150_FavoritesLink(System.Data.DataTable table) {
            SqlDataAdapter adapter = Get_tbl6150_FavoritesLinkAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tbl6150_FavoritesLink(table, adapter);
            }
        }

        /// <summary>
        /// Joins the caller's connection and transaction; nothing is committed or disposed here.
        /// </summary>
        public static void Update_tbl6150_FavoritesLink(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tbl6150_FavoritesLinkAdapter(connection, transaction);
            Update_tbl6150_FavoritesLink(table, adapter);
        }

        /// <summary>
        /// Sends each changed link row through the command matching its row state.
        /// </summary>
        public static void Update_tbl6150_FavoritesLink(System.Data.DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }


        /// <summary>
        /// Creates a new connection for break time events that the caller must dispose through
        /// adapter.SelectCommand.Connection.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BreakTimeEventAdapter() {
            return Get_tblCCS_BreakTimeEventAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction on the caller's
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BreakTimeEventAdapter(SqlConnection connection) {
            return Get_tblCCS_BreakTimeEventAdapter(connection, null);
        }
        /// <summary>
        /// Builds the break time event adapter with all four commands on the same connection and
        /// transaction; the key column here is TimeEventID rather than Pkey.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BreakTimeEventAdapter(SqlConnection connection, SqlTransaction transaction) {

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Loads every break time event with no filter; StartDelta and Duration arrive as
            // 64-bit integers and ParentShiftID and BreakTypeID as GUIDs.
            adapter.SelectCommand.CommandText = "SELECT [TimeEventID], [StartDelta], [Duration], [ParentShiftID], [BreakTypeID], [Notes] FROM tblCCS_BreakTimeEvent";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert keyed on TimeEventID: existing events are overwritten with all five other
            // columns, new ones are inserted. Example: an Added row whose TimeEventID is already
            // stored updates that event and still reports one affected row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_BreakTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_BreakTimeEvent] SET [StartDelta] = @StartDelta, [Duration] = @Duration, [ParentShiftID] = @ParentShiftID, [BreakTypeID] = @BreakTypeID, [Notes] = @Notes WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_BreakTimeEvent] ([TimeEventID], [StartDelta], [Duration], [ParentShiftID], [BreakTypeID], [Notes]) VALUES (@TimeEventID, @StartDelta, @Duration, @ParentShiftID, @BreakTypeID, @Notes);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;

            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeEventID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            // StartDelta and Duration are bound as BigInt, so the DataTable columns should hold
            // values that convert to a 64-bit integer; the code itself places no range limit on
            // them.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@StartDelta", System.Data.SqlDbType.BigInt, 8, "StartDelta"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ParentShiftID", System.Data.SqlDbType.UniqueIdentifier, 16, "ParentShiftID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));
            // Notes allows up to 1000 characters, the widest string parameter in these adapters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Notes", System.Data.SqlDbType.NVarChar, 1000, "Notes"));

            // Same upsert statement as the insert command, so a Modified event that was deleted
            // elsewhere is recreated.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_BreakTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_BreakTimeEvent] SET [StartDelta] = @StartDelta, [Duration] = @Duration, [ParentShiftID] = @ParentShiftID, [BreakTypeID] = @BreakTypeID, [Notes] = @Notes WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_BreakTimeEvent] ([TimeEventID], [StartDelta], [Duration], [ParentShiftID], [BreakTypeID], [Notes]) VALUES (@TimeEventID, @StartDelta, @Duration, @ParentShiftID, @BreakTypeID, @Notes);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;

            // Duplicates the insert parameter list with fresh objects for the update command.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeEventID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StartDelta", System.Data.SqlDbType.BigInt, 8, "StartDelta"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ParentShiftID", System.Data.SqlDbType.UniqueIdentifier, 16, "ParentShiftID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Notes", System.Data.SqlDbType.NVarChar, 1000, "Notes"));

            // Deletes an event by TimeEventID only; a missing key affects zero rows and surfaces
            // as a DBConcurrencyException from the adapter.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_BreakTimeEvent] WHERE [TimeEventID] = @TimeEventID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@TimeEventID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeEventID"));

            return adapter;
        }

        /// <summary>
        /// Uses a private connection and disposes it and the adapter after the update.
        /// </summary>
        public static void Update_tblCCS_BreakTimeEvent(System.Data.DataTable table) {
            SqlDataAdapter adapter = Get_tblCCS_BreakTimeEventAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_BreakTimeEvent(table, adapter);
            }
        }

        /// <summary>
        /// Runs inside the caller's transaction, so the caller decides whether the event changes
        /// are committed.
        /// </summary>
        public static void Update_tblCCS_BreakTimeEvent(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_BreakTimeEventAdapter(connection, transaction);
            Update_tblCCS_BreakTimeEvent(table, adapter);
        }

        /// <summary>
        /// Applies Added, Modified and Deleted event rows through the matching commands.
        /// </summary>
        public static void Update_tblCCS_BreakTimeEvent(System.Data.DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }


        /// <summary>
        /// Creates a new connection for break types that the caller must dispose.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BreakTypeAdapter() {
            return Get_tblCCS_BreakTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction on the caller's
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BreakTypeAdapter(SqlConnection connection) {
            return Get_tblCCS_BreakTypeAdapter(connection, null);
        }
        /// <summary>
        /// Builds the break type adapter, keyed on BreakTypeID, with all commands sharing one
        /// connection and transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BreakTypeAdapter(SqlConnection connection, SqlTransaction transaction) {

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Loads every break type with its ten columns; the DataTable filled from this query
            // supplies the column names the parameters below read from.
            adapter.SelectCommand.CommandText = "SELECT [BreakTypeID], [DisplayName], [Duration], [IsPaid], [TimeWorkedToQualify], [MinimumStartFromShiftStart], [MaximumEndFromShiftStart], [MinimumTimeBeforeEndOfShift], [Color], [IsFixed] FROM tblCCS_BreakType";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert keyed on BreakTypeID that rewrites all nine non-key columns when the type
            // exists and inserts a full row otherwise.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [BreakTypeID] FROM [tblCCS_BreakType] WHERE [BreakTypeID] = @BreakTypeID) UPDATE [tblCCS_BreakType] SET [DisplayName] = @DisplayName, [Duration] = @Duration, [IsPaid] = @IsPaid, [TimeWorkedToQualify] = @TimeWorkedToQualify, [MinimumStartFromShiftStart] = @MinimumStartFromShiftStart, [MaximumEndFromShiftStart] = @MaximumEndFromShiftStart, [MinimumTimeBeforeEndOfShift] = @MinimumTimeBeforeEndOfShift, [Color] = @Color, [IsFixed] = @IsFixed WHERE [BreakTypeID] = @BreakTypeID ELSE INSERT INTO [tblCCS_BreakType] ([BreakTypeID], [DisplayName], [Duration], [IsPaid], [TimeWorkedToQualify], [MinimumStartFromShiftStart], [MaximumEndFromShiftStart], [MinimumTimeBeforeEndOfShift], [Color], [IsFixed]) VALUES (@BreakTypeID, @DisplayName, @Duration, @IsPaid, @TimeWorkedToQualify, @MinimumStartFromShiftStart, @MaximumEndFromShiftStart, @MinimumTimeBeforeEndOfShift, @Color, @IsFixed);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;

            // The ten parameters follow the column order of the SQL text; mixing up a name and its
            // source column would store a value in the wrong column without any error when the
            // types are compatible.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            // IsPaid and IsFixed are bits, while Duration and the four timing columns are BigInt.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsPaid", System.Data.SqlDbType.Bit, 1, "IsPaid"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeWorkedToQualify", System.Data.SqlDbType.BigInt, 8, "TimeWorkedToQualify"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumStartFromShiftStart", System.Data.SqlDbType.BigInt, 8, "MinimumStartFromShiftStart"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumEndFromShiftStart", System.Data.SqlDbType.BigInt, 8, "MaximumEndFromShiftStart"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumTimeBeforeEndOfShift", System.Data.SqlDbType.BigInt, 8, "MinimumTimeBeforeEndOfShift"));
            // Color is bound as a 32-bit Int, unlike the BigInt timing columns beside it.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Color", System.Data.SqlDbType.Int, 4, "Color"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFixed", System.Data.SqlDbType.Bit, 1, "IsFixed"));

            // Same upsert text as the insert command, so both row states end in either an update
            // or an insert of the full row.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [BreakTypeID] FROM [tblCCS_BreakType] WHERE [BreakTypeID] = @BreakTypeID) UPDATE [tblCCS_BreakType] SET [DisplayName] = @DisplayName, [Duration] = @Duration, [IsPaid] = @IsPaid, [TimeWorkedToQualify] = @TimeWorkedToQualify, [MinimumStartFromShiftStart] = @MinimumStartFromShiftStart, [MaximumEndFromShiftStart] = @MaximumEndFromShiftStart, [MinimumTimeBeforeEndOfShift] = @MinimumTimeBeforeEndOfShift, [Color] = @Color, [IsFixed] = @IsFixed WHERE [BreakTypeID] = @BreakTypeID ELSE INSERT INTO [tblCCS_BreakType] ([BreakTypeID], [DisplayName], [Duration], [IsPaid], [TimeWorkedToQualify], [MinimumStartFromShiftStart], [MaximumEndFromShiftStart], [MinimumTimeBeforeEndOfShift], [Color], [IsFixed]) VALUES (@BreakTypeID, @DisplayName, @Duration, @IsPaid, @TimeWorkedToQualify, @MinimumStartFromShiftStart, @MaximumEndFromShiftStart, @MinimumTimeBeforeEndOfShift, @Color, @IsFixed);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;

            // Fresh parameter objects for the update command, matching the insert list exactly.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsPaid", System.Data.SqlDbType.Bit, 1, "IsPaid"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeWorkedToQualify", System.Data.SqlDbType.BigInt, 8, "TimeWorkedToQualify"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumStartFromShiftStart", System.Data.SqlDbType.BigInt, 8, "MinimumStartFromShiftStart"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumEndFromShiftStart", System.Data.SqlDbType.BigInt, 8, "MaximumEndFromShiftStart"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumTimeBeforeEndOfShift", System.Data.SqlDbType.BigInt, 8, "MinimumTimeBeforeEndOfShift"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Color", System.Data.SqlDbType.Int, 4, "Color"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFixed", System.Data.SqlDbType.Bit, 1, "IsFixed"));

            // Deletes a break type by key only; whether rows in the break time event table that
            // refer to it block the delete depends on the database schema, not on this code.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_BreakType] WHERE [BreakTypeID] = @BreakTypeID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            // Only BreakTypeID is bound because the DELETE text uses no other column.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));

            return adapter;
        }

        /// <summary>
        /// Owns and disposes its own connection and adapter for a single update.
        /// </summary>
        public static void Update_tblCCS_BreakType(System.Data.DataTable table) {
            SqlDataAdapter adapter = Get_tblCCS_BreakTypeAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_BreakType(table, adapter);
            }
        }

        /// <summary>
        /// Shares the caller's connection and transaction; nothing is committed or disposed here.
        /// </summary>
        public static void Update_tblCCS_BreakType(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_BreakTypeAdapter(connection, transaction);
            Update_tblCCS_BreakType(table, adapter);
        }

        /// <summary>
        /// Pushes each changed break type row to the database through the command for its row
        /// state.
        /// </summary>
        public static void Update_tblCCS_BreakType(System.Data.DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }


        /// <summary>
        /// Creates a new connection for business hours and passes it with a null transaction to the
        /// overload that takes a connection and a transaction; the caller owns disposal of that
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BusinessHoursAdapter() {
            return Get_tblCCS_BusinessHoursAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Passes a null transaction on to the connection and transaction overload, so its commands
        /// run outside any transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_BusinessHoursAdapter(SqlConnection connection) {
            return Get_tblCCS_BusinessHoursAdapter(connection, null);
        }
    }
}
