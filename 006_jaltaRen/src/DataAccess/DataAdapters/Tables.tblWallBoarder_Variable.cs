/*
 * Builds and runs SqlDataAdapters that read and write the whole tblWallBoarder_Variable table, and
 * starts the connection-creating overloads for the tblWallBoarder_WallSign_FirmWare adapter. The
 * two-argument factory attaches one caller-supplied connection and transaction to all four
 * commands. The Update overloads then differ only in who owns the connection: the single-argument
 * form disposes what it obtained, and the other two leave it to the caller. Each path ends in
 * adapter.Update(table), which sends every pending row change through the matching command.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Get the tblWallBoarder_Variable DataAdapter
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblWallBoarder_VariableAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            // The adapter is returned unopened and undisposed; the caller owns it and the
            // connection set on its commands.
            global::System.Data.SqlClient.SqlDataAdapter tableAdapter = new global::System.Data.SqlClient.SqlDataAdapter();
            tableAdapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            tableAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            tableAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            tableAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // There is no WHERE clause, so a Fill through this adapter loads every row of the
            // table, with sixteen columns in this order.
            tableAdapter.SelectCommand.CommandText = @"SELECT [Pkey], [VariableID], [Name], [LongName], [IsActive], [Width], [FKDeviceKey], [Color1Threshold], [Color2Threshold], [FKColor1], [FKColor2], [FKACDVariableType], [FKSite], [FKJustification], [FKElseColor], [FKVariableSourceType] FROM tblWallBoarder_Variable";
            tableAdapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            // The same connection and transaction are given to all four commands, so reads and
            // writes from one adapter run inside one transaction when a non-null transaction is
            // passed.
            tableAdapter.SelectCommand.Connection = connection;
            tableAdapter.SelectCommand.Transaction = transaction;
            // This is an upsert rather than a plain insert. If a row marked Added already has its
            // Pkey in the table, its columns are overwritten instead of failing on a duplicate
            // key. For example, re-adding a row with an existing Pkey updates that record in
            // place.
            tableAdapter.InsertCommand.CommandText = @"
IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Variable] WHERE [Pkey] = @Pkey) 
UPDATE [tblWallBoarder_Variable] SET [VariableID] = @VariableID, [Name] = @Name, [LongName] = @LongName, [IsActive] = @IsActive, [Width] = @Width, [FKDeviceKey] = @FKDeviceKey, [Color1Threshold] = @Color1Threshold, [Color2Threshold] = @Color2Threshold, [FKColor1] = @FKColor1, [FKColor2] = @FKColor2, [FKACDVariableType] = @FKACDVariableType, [FKSite] = @FKSite, [FKJustification] = @FKJustification, [FKElseColor] = @FKElseColor, [FKVariableSourceType] = @FKVariableSourceType WHERE [Pkey] = @Pkey
ELSE
INSERT INTO [tblWallBoarder_Variable] ([Pkey], [VariableID], [Name], [LongName], [IsActive], [Width], [FKDeviceKey], [Color1Threshold], [Color2Threshold], [FKColor1], [FKColor2], [FKACDVariableType], [FKSite], [FKJustification], [FKElseColor], [FKVariableSourceType]) VALUES (@Pkey, @VariableID, @Name, @LongName, @IsActive, @Width, @FKDeviceKey, @Color1Threshold, @Color2Threshold, @FKColor1, @FKColor2, @FKACDVariableType, @FKSite, @FKJustification, @FKElseColor, @FKVariableSourceType);";
            tableAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            tableAdapter.InsertCommand.Connection = connection;
            tableAdapter.InsertCommand.Transaction = transaction;
            // Each parameter takes its value from the DataRow column named in the last argument,
            // so the DataTable's column names must match these source column strings exactly.
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VariableID", global::System.Data.SqlDbType.Int, 4, "VariableID"));
            // Name is sized to 20 characters and LongName to 30. Keep these in step with the
            // table's column definitions if either changes.
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 20, "Name"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LongName", global::System.Data.SqlDbType.NVarChar, 30, "LongName"));
            // Bit, UniqueIdentifier and Int parameters carry IsActive, the three key-like Guid
            // columns and the integer columns. A DataTable column type that does not convert to
            // these fails when the row is sent.
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsActive", global::System.Data.SqlDbType.Bit, 1, "IsActive"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Width", global::System.Data.SqlDbType.Int, 4, "Width"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDeviceKey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceKey"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Color1Threshold", global::System.Data.SqlDbType.Int, 4, "Color1Threshold"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Color2Threshold", global::System.Data.SqlDbType.Int, 4, "Color2Threshold"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKColor1", global::System.Data.SqlDbType.Int, 4, "FKColor1"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKColor2", global::System.Data.SqlDbType.Int, 4, "FKColor2"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKACDVariableType", global::System.Data.SqlDbType.Int, 4, "FKACDVariableType"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKJustification", global::System.Data.SqlDbType.Int, 4, "FKJustification"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKElseColor", global::System.Data.SqlDbType.Int, 4, "FKElseColor"));
            tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKVariableSourceType", global::System.Data.SqlDbType.Int, 4, "FKVariableSourceType"));
            // The update text is identical to the insert text. A Modified row whose Pkey no longer
            // exists in the table is therefore inserted again rather than affecting zero rows.
            // Changes to one statement should be mirrored in the other.
            tableAdapter.UpdateCommand.CommandText = @"
IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Variable] WHERE [Pkey] = @Pkey) 
UPDATE [tblWallBoarder_Variable] SET [VariableID] = @VariableID, [Name] = @Name, [LongName] = @LongName, [IsActive] = @IsActive, [Width] = @Width, [FKDeviceKey] = @FKDeviceKey, [Color1Threshold] = @Color1Threshold, [Color2Threshold] = @Color2Threshold, [FKColor1] = @FKColor1, [FKColor2] = @FKColor2, [FKACDVariableType] = @FKACDVariableType, [FKSite] = @FKSite, [FKJustification] = @FKJustification, [FKElseColor] = @FKElseColor, [FKVariableSourceType] = @FKVariableSourceType WHERE [Pkey] = @Pkey
ELSE
INSERT INTO [tblWallBoarder_Variable] ([Pkey], [VariableID], [Name], [LongName], [IsActive], [Width], [FKDeviceKey], [Color1Threshold], [Color2Threshold], [FKColor1], [FKColor2], [FKACDVariableType], [FKSite], [FKJustification], [FKElseColor], [FKVariableSourceType]) VALUES (@Pkey, @VariableID, @Name, @LongName, @IsActive, @Width, @FKDeviceKey, @Color1Threshold, @Color2Threshold, @FKColor1, @FKColor2, @FKACDVariableType, @FKSite, @FKJustification, @FKElseColor, @FKVariableSourceType);";
            tableAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            tableAdapter.UpdateCommand.Connection = connection;
            tableAdapter.UpdateCommand.Transaction = transaction;
            // This parameter list repeats the insert list one for one. The two commands are
            // separate objects, so any added or renamed column must be added to both.
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VariableID", global::System.Data.SqlDbType.Int, 4, "VariableID"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 20, "Name"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LongName", global::System.Data.SqlDbType.NVarChar, 30, "LongName"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsActive", global::System.Data.SqlDbType.Bit, 1, "IsActive"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Width", global::System.Data.SqlDbType.Int, 4, "Width"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDeviceKey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceKey"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Color1Threshold", global::System.Data.SqlDbType.Int, 4, "Color1Threshold"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Color2Threshold", global::System.Data.SqlDbType.Int, 4, "Color2Threshold"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKColor1", global::System.Data.SqlDbType.Int, 4, "FKColor1"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKColor2", global::System.Data.SqlDbType.Int, 4, "FKColor2"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKACDVariableType", global::System.Data.SqlDbType.Int, 4, "FKACDVariableType"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKJustification", global::System.Data.SqlDbType.Int, 4, "FKJustification"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKElseColor", global::System.Data.SqlDbType.Int, 4, "FKElseColor"));
            tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKVariableSourceType", global::System.Data.SqlDbType.Int, 4, "FKVariableSourceType"));
            // Delete matches only on Pkey. With the default ContinueUpdateOnError of false,
            // deleting a Pkey that is already gone affects zero rows, and DbDataAdapter.Update
            // reports that as a concurrency exception.
            tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblWallBoarder_Variable] WHERE [Pkey] = @Pkey";
            tableAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            tableAdapter.DeleteCommand.Connection = connection;
            tableAdapter.DeleteCommand.Transaction = transaction;
            // The delete command needs only the key, so it has a single parameter.
            tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return tableAdapter;
        }

        /// <summary>
        /// Update rows in top-level DataTables through top-level DataAdapters, in the right order
        /// </summary>
        public static void Update_tblWallBoarder_Variable(global::System.Data.DataTable table) {
            // This overload gets its adapter from the parameterless factory and so does not take a
            // connection from the caller.
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblWallBoarder_VariableAdapter();
            // Both using blocks dispose the select command's connection and the adapter after the
            // update. This is safe only because the connection came from the factory and not from
            // the caller.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The work is handed to the adapter overload, so all three Update paths share one
                // write step.
                Update_tblWallBoarder_Variable(table, adapter);
            }
        }

        /// <summary>
        /// Update rows in top-level DataTables through top-level DataAdapters, in the right order
        /// </summary>
        public static void Update_tblWallBoarder_Variable(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            // Nothing is disposed here. The caller keeps ownership of the connection and
            // transaction and must commit, roll back and close them itself.
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblWallBoarder_VariableAdapter(connection, transaction);
            Update_tblWallBoarder_Variable(table, adapter);
        }

        /// <summary>
        /// Update rows in top-level DataTables through a top-level DataAdapter, in the right order
        /// </summary>
        public static void Update_tblWallBoarder_Variable(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter) {
            // Update sends each Added, Modified and Deleted row in the table through the insert,
            // update or delete command and accepts the changes on success. An unchanged table
            // sends nothing. If the connection is closed, the adapter opens it for the call and
            // closes it again.
            adapter.Update(table);
        }

        /// <summary>
        /// Get the tblWallBoarder_WallSign_FirmWare DataAdapter
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblWallBoarder_WallSign_FirmWareAdapter() {
            // A new SqlConnection is built from ConnectionUtilty.GetConnectionString() with no
            // transaction. The returned adapter's commands then hold the only reference to it, so
            // the caller must dispose it.
            return Get_tblWallBoarder_WallSign_FirmWareAdapter(new global::System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get the tblWallBoarder_WallSign_FirmWare DataAdapter
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblWallBoarder_WallSign_FirmWareAdapter(global::System.Data.SqlClient.SqlConnection connection) {
            // This passes a null transaction to the two-argument overload, so commands on the
            // caller's connection run outside any explicit transaction.
            return Get_tblWallBoarder_WallSign_FirmWareAdapter(connection, null);
        }
    }
}
