/*
 * Builds a SqlDataAdapter that reads every row of tblConfig_WorkLoadMediaType and writes DataTable
 * changes back to it, then applies a table's pending changes through such an adapter. The adapter
 * builder binds all four commands to one connection and an optional transaction. The Update
 * overloads differ only in who owns that connection: one gets its own adapter and disposes it with
 * its connection, one builds an adapter on the caller's connection and transaction and leaves both
 * to the caller. Both end in the overload that calls adapter.Update. Rows are matched to the
 * database by the Pkey GUID alone.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Returns an adapter whose commands are configured but not run, and the connection is not
        /// opened here. The transaction may be null; if the connection already has an open
        /// transaction, that same transaction must be passed or SqlClient throws
        /// InvalidOperationException when a command runs.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_WorkLoadMediaTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter datAdapter = new System.Data.SqlClient.SqlDataAdapter();

            // All four commands are created first so that no slot is null. Update on a table with
            // Added, Modified or Deleted rows throws if the matching command is missing.
            datAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            datAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            datAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            datAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // With no WHERE clause, Fill loads the whole table. The column list matches the source
            // columns of the insert and update parameters, so a table filled here can be saved
            // back without renaming columns.
            datAdapter.SelectCommand.CommandText = "SELECT [Pkey], [MediaType], [WorkLoadID], [MaxContacts], [IsExcludedForVoice], [IsExcludedForChat], [IsExcludedForEmail], [IsExcludedForOpenMedia], [IsExcludedForSMS], [IsOnHoldForVoice], [IsOnHoldForChat], [IsOnHoldForEmail], [IsOnHoldForOpenMedia], [IsOnHoldForSMS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_WorkLoadMediaType";//select
            datAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.SelectCommand.Connection = connection;
            datAdapter.SelectCommand.Transaction = transaction;

            // The insert command is an upsert: if the Pkey already exists it updates that row,
            // otherwise it inserts. So an Added row whose Pkey is already stored overwrites it
            // instead of failing with a duplicate-key error. For example, two callers each adding
            // a row with the same GUID leave the second caller's values in place.
            datAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_WorkLoadMediaType] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_WorkLoadMediaType] SET [MediaType] = @MediaType, [WorkLoadID] = @WorkLoadID, [MaxContacts] = @MaxContacts, [IsExcludedForVoice] = @IsExcludedForVoice, [IsExcludedForChat] = @IsExcludedForChat, [IsExcludedForEmail] = @IsExcludedForEmail, [IsExcludedForOpenMedia] = @IsExcludedForOpenMedia, [IsExcludedForSMS] = @IsExcludedForSMS, [IsOnHoldForVoice] = @IsOnHoldForVoice, [IsOnHoldForChat] = @IsOnHoldForChat, [IsOnHoldForEmail] = @IsOnHoldForEmail, [IsOnHoldForOpenMedia] = @IsOnHoldForOpenMedia, [IsOnHoldForSMS] = @IsOnHoldForSMS, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_WorkLoadMediaType] ([Pkey], [MediaType], [WorkLoadID], [MaxContacts], [IsExcludedForVoice], [IsExcludedForChat], [IsExcludedForEmail], [IsExcludedForOpenMedia], [IsExcludedForSMS], [IsOnHoldForVoice], [IsOnHoldForChat], [IsOnHoldForEmail], [IsOnHoldForOpenMedia], [IsOnHoldForSMS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @MediaType, @WorkLoadID, @MaxContacts, @IsExcludedForVoice, @IsExcludedForChat, @IsExcludedForEmail, @IsExcludedForOpenMedia, @IsExcludedForSMS, @IsOnHoldForVoice, @IsOnHoldForChat, @IsOnHoldForEmail, @IsOnHoldForOpenMedia, @IsOnHoldForSMS, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            datAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.InsertCommand.Connection = connection;
            datAdapter.InsertCommand.Transaction = transaction;
            // Each parameter is built from a name, SQL type, size and source column. At save time
            // the adapter copies that column's value from the row into the parameter, so the
            // DataTable must have columns with exactly these names. A DBNull value is sent as SQL
            // NULL.
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MediaType", System.Data.SqlDbType.Int, 4, "MediaType"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WorkLoadID", System.Data.SqlDbType.UniqueIdentifier, 16, "WorkLoadID"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxContacts", System.Data.SqlDbType.Int, 4, "MaxContacts"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForVoice", System.Data.SqlDbType.Bit, 1, "IsExcludedForVoice"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForChat", System.Data.SqlDbType.Bit, 1, "IsExcludedForChat"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForEmail", System.Data.SqlDbType.Bit, 1, "IsExcludedForEmail"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsExcludedForOpenMedia"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForSMS", System.Data.SqlDbType.Bit, 1, "IsExcludedForSMS"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForVoice", System.Data.SqlDbType.Bit, 1, "IsOnHoldForVoice"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForChat", System.Data.SqlDbType.Bit, 1, "IsOnHoldForChat"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForEmail", System.Data.SqlDbType.Bit, 1, "IsOnHoldForEmail"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsOnHoldForOpenMedia"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForSMS", System.Data.SqlDbType.Bit, 1, "IsOnHoldForSMS"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // For NVarChar the size caps what is sent, so a CreatedBy value longer than 255
            // characters is cut to its first 255 rather than raising an error.
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // The update command carries the same upsert text. A Modified row whose record was
            // deleted meanwhile is inserted again rather than reported as a concurrency failure,
            // and original values are never compared, so the last writer wins.
            datAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_WorkLoadMediaType] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_WorkLoadMediaType] SET [MediaType] = @MediaType, [WorkLoadID] = @WorkLoadID, [MaxContacts] = @MaxContacts, [IsExcludedForVoice] = @IsExcludedForVoice, [IsExcludedForChat] = @IsExcludedForChat, [IsExcludedForEmail] = @IsExcludedForEmail, [IsExcludedForOpenMedia] = @IsExcludedForOpenMedia, [IsExcludedForSMS] = @IsExcludedForSMS, [IsOnHoldForVoice] = @IsOnHoldForVoice, [IsOnHoldForChat] = @IsOnHoldForChat, [IsOnHoldForEmail] = @IsOnHoldForEmail, [IsOnHoldForOpenMedia] = @IsOnHoldForOpenMedia, [IsOnHoldForSMS] = @IsOnHoldForSMS, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_WorkLoadMediaType] ([Pkey], [MediaType], [WorkLoadID], [MaxContacts], [IsExcludedForVoice], [IsExcludedForChat], [IsExcludedForEmail], [IsExcludedForOpenMedia], [IsExcludedForSMS], [IsOnHoldForVoice], [IsOnHoldForChat], [IsOnHoldForEmail], [IsOnHoldForOpenMedia], [IsOnHoldForSMS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @MediaType, @WorkLoadID, @MaxContacts, @IsExcludedForVoice, @IsExcludedForChat, @IsExcludedForEmail, @IsExcludedForOpenMedia, @IsExcludedForSMS, @IsOnHoldForVoice, @IsOnHoldForChat, @IsOnHoldForEmail, @IsOnHoldForOpenMedia, @IsOnHoldForSMS, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            datAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.UpdateCommand.Connection = connection;
            datAdapter.UpdateCommand.Transaction = transaction;
            // A separate parameter set is built because a SqlParameter can belong to only one
            // parameter collection; reusing the insert command's objects would throw.
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MediaType", System.Data.SqlDbType.Int, 4, "MediaType"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WorkLoadID", System.Data.SqlDbType.UniqueIdentifier, 16, "WorkLoadID"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxContacts", System.Data.SqlDbType.Int, 4, "MaxContacts"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForVoice", System.Data.SqlDbType.Bit, 1, "IsExcludedForVoice"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForChat", System.Data.SqlDbType.Bit, 1, "IsExcludedForChat"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForEmail", System.Data.SqlDbType.Bit, 1, "IsExcludedForEmail"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsExcludedForOpenMedia"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForSMS", System.Data.SqlDbType.Bit, 1, "IsExcludedForSMS"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForVoice", System.Data.SqlDbType.Bit, 1, "IsOnHoldForVoice"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForChat", System.Data.SqlDbType.Bit, 1, "IsOnHoldForChat"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForEmail", System.Data.SqlDbType.Bit, 1, "IsOnHoldForEmail"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsOnHoldForOpenMedia"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForSMS", System.Data.SqlDbType.Bit, 1, "IsOnHoldForSMS"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Deletes match on Pkey alone. If the row is already gone, the statement affects zero
            // rows, and by default the adapter treats that as a concurrency violation and throws
            // DBConcurrencyException.
            datAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_WorkLoadMediaType] WHERE [Pkey] = @Pkey";
            datAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.DeleteCommand.Connection = connection;
            datAdapter.DeleteCommand.Transaction = transaction;
            // Only Pkey is bound, so a delete succeeds whatever other columns changed since the
            // row was read.
            datAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return datAdapter;
        }

        /// <summary>
        /// Saves a table on a connection this call owns from start to finish, so the save cannot
        /// join a caller's transaction.
        /// </summary>
        public static void Update_tblConfig_WorkLoadMediaType(System.Data.DataTable table)
        {
            // The adapter comes from the parameterless overload, and its connection is treated
            // below as belonging to this method.
            System.Data.SqlClient.SqlDataAdapter datAdapter = Get_tblConfig_WorkLoadMediaTypeAdapter();

            // All four commands share the SelectCommand's connection, so disposing it releases
            // that one connection. The nested usings dispose the adapter first and then the
            // connection, and both happen even when Update throws partway through.
            using (datAdapter.SelectCommand.Connection)
            using (datAdapter)
            {
                Update_tblConfig_WorkLoadMediaType(table, datAdapter);
            }
        }

        /// <summary>
        /// Saves inside the caller's connection and transaction, so several tables can be written
        /// atomically. Nothing is committed or disposed here; the caller must commit or roll back
        /// and close the connection.
        /// </summary>
        public static void Update_tblConfig_WorkLoadMediaType(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter datAdapter = Get_tblConfig_WorkLoadMediaTypeAdapter(connection, transaction);

            Update_tblConfig_WorkLoadMediaType(table, datAdapter);
        }

        public static void Update_tblConfig_WorkLoadMediaType(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Update goes through the rows by RowState: Added rows run the insert command,
            // Modified rows the update command, and Deleted rows the delete command, while
            // Unchanged rows are skipped. It opens the connection if it is closed and closes it
            // again afterwards. Each row that saves is accepted, so a failure midway leaves
            // earlier rows accepted and later ones pending. An empty or unchanged table sends
            // nothing.
            adapter.Update(table);
        }


    }
}
