/*
 * Builds SqlDataAdapters that read and write the tblConfig_VWM_Callflow and
 * tblConfig_VWM_Subroutine tables, and gives entry points for a tblConfig_DeleteTracking adapter.
 * For each table, the shorter factory overloads pass a connection and a null transaction down to
 * the two-argument factory. That factory wires select, insert, update and delete SQL to one shared
 * connection and transaction. The Update overloads either build an adapter on a new connection and
 * dispose both afterwards, or use a caller's connection and transaction; all of them end in
 * DataAdapter.Update. Every member is static and no state is kept between calls.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    
    
    /// <summary>
    ///Represents the adapter used to update and fill the DataSet and DataTable in the jaltaRen.DataAccess.DataSets layer.
    ///</summary>
    public partial class Tables {
        
        /// <summary>
        /// Creates the tblConfig_VWM_CallflowAdapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_VWM_CallflowAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // The adapter gets all four commands so one object can fill a DataTable and also write
            // back Added, Modified and Deleted rows. DataAdapter.Update throws if it meets a row
            // whose state needs a command that is missing.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The query returns 19 columns, and each insert and update parameter below maps back
            // to one of them by source-column name. A DataTable filled from this query therefore
            // lines up with the parameters. Renaming a column here without changing the matching
            // parameters would make Update fail to find the column.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Publish], [CreatedOn], [CreatedBy], [ModifiedOn], [Modified" +
                "By], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type" +
                "], [EnableValidationRule], [ReadOnly], [ContinuouslyExecute], [ThrottleOutBoundP" +
                "ortDelay], [LatestFileName], [SimultaneousCalls], [FKSite] FROM tblConfig_VWM_Ca" +
                "llflow";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            // All four commands get the same connection and transaction, so a whole Update runs
            // inside the caller's transaction when one is given. With a null transaction, each
            // command runs on its own. SqlClient rejects a command on a connection that has a
            // pending local transaction unless Transaction is set, so these assignments must stay
            // in step across all four commands.
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // The insert text is an upsert. If a row with @Pkey already exists it is updated,
            // otherwise it is inserted. An Added DataRow whose Pkey is already stored therefore
            // overwrites that row instead of failing on a key conflict. The text is identical to
            // the UpdateCommand text.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Callflow] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Callflow] SET [Name] = @Name, [Publish] = @Publish, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Visible] = @Visible, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ExistsOnDisk] = @ExistsOnDisk, [Type] = @Type, [EnableValidationRule] = @EnableValidationRule, [ReadOnly] = @ReadOnly, [ContinuouslyExecute] = @ContinuouslyExecute, [ThrottleOutBoundPortDelay] = @ThrottleOutBoundPortDelay, [LatestFileName] = @LatestFileName, [SimultaneousCalls] = @SimultaneousCalls, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Callflow] ([Pkey], [Name], [Publish], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [ContinuouslyExecute], [ThrottleOutBoundPortDelay], [LatestFileName], [SimultaneousCalls], [FKSite]) VALUES (@Pkey, @Name, @Publish, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Visible, @CreatedByClientId, @ModifiedByClientId, @ExistsOnDisk, @Type, @EnableValidationRule, @ReadOnly, @ContinuouslyExecute, @ThrottleOutBoundPortDelay, @LatestFileName, @SimultaneousCalls, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The last argument names the DataRow column that Update reads the parameter value
            // from. The size caps variable-length values, so a 300-character Name would be sent as
            // its first 255 characters. The sizes 16, 1, 8 and 4 match the fixed widths of
            // UniqueIdentifier, Bit, DateTime and Int.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Publish", System.Data.SqlDbType.Bit, 1, "Publish"));
            // SqlDbType.DateTime covers only the years 1753 to 9999. A row holding
            // DateTime.MinValue in CreatedOn or ModifiedOn therefore fails when the command runs,
            // rather than being stored.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Visible", System.Data.SqlDbType.Bit, 1, "Visible"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableValidationRule", System.Data.SqlDbType.Bit, 1, "EnableValidationRule"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReadOnly", System.Data.SqlDbType.Bit, 1, "ReadOnly"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContinuouslyExecute", System.Data.SqlDbType.Bit, 1, "ContinuouslyExecute"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThrottleOutBoundPortDelay", System.Data.SqlDbType.Int, 4, "ThrottleOutBoundPortDelay"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LatestFileName", System.Data.SqlDbType.NVarChar, 255, "LatestFileName"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimultaneousCalls", System.Data.SqlDbType.Int, 4, "SimultaneousCalls"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Update uses the same upsert, so a Modified row whose Pkey has since been removed
            // from the database is inserted again rather than reported. Rows are matched on Pkey
            // alone and the stored values of the other columns are not compared, so the
            // DataTable's current values replace whatever is in the database.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Callflow] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Callflow] SET [Name] = @Name, [Publish] = @Publish, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Visible] = @Visible, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ExistsOnDisk] = @ExistsOnDisk, [Type] = @Type, [EnableValidationRule] = @EnableValidationRule, [ReadOnly] = @ReadOnly, [ContinuouslyExecute] = @ContinuouslyExecute, [ThrottleOutBoundPortDelay] = @ThrottleOutBoundPortDelay, [LatestFileName] = @LatestFileName, [SimultaneousCalls] = @SimultaneousCalls, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Callflow] ([Pkey], [Name], [Publish], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [ContinuouslyExecute], [ThrottleOutBoundPortDelay], [LatestFileName], [SimultaneousCalls], [FKSite]) VALUES (@Pkey, @Name, @Publish, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Visible, @CreatedByClientId, @ModifiedByClientId, @ExistsOnDisk, @Type, @EnableValidationRule, @ReadOnly, @ContinuouslyExecute, @ThrottleOutBoundPortDelay, @LatestFileName, @SimultaneousCalls, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These are new SqlParameter objects because a parameter can belong to only one
            // SqlParameterCollection; adding the InsertCommand instances here would throw. Both
            // lists must keep the same names and source columns that the shared SQL text uses.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Publish", System.Data.SqlDbType.Bit, 1, "Publish"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Visible", System.Data.SqlDbType.Bit, 1, "Visible"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableValidationRule", System.Data.SqlDbType.Bit, 1, "EnableValidationRule"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReadOnly", System.Data.SqlDbType.Bit, 1, "ReadOnly"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContinuouslyExecute", System.Data.SqlDbType.Bit, 1, "ContinuouslyExecute"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThrottleOutBoundPortDelay", System.Data.SqlDbType.Int, 4, "ThrottleOutBoundPortDelay"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LatestFileName", System.Data.SqlDbType.NVarChar, 255, "LatestFileName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimultaneousCalls", System.Data.SqlDbType.Int, 4, "SimultaneousCalls"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Delete matches on Pkey alone. If no stored row has that key, the command affects
            // zero rows. DataAdapter.Update treats that as a concurrency violation and throws
            // DBConcurrencyException unless ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Callflow] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Pkey is the only value the delete needs, so the remaining columns of a deleted row
            // are never sent.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The connection is not opened here, because Fill and Update open a closed connection
            // themselves and close it again afterwards. The caller owns the returned adapter and
            // its connection.
            return adapter;
        }

        /// <summary>
        /// Update the SQL Database tables.
        /// </summary>
        public static void Update_tblConfig_VWM_Callflow(System.Data.DataTable table) {
            // The adapter's connection comes from the no-argument factory overload. This method
            // takes ownership of both that connection and the adapter.
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_VWM_CallflowAdapter();
            // SelectCommand.Connection is the connection shared by all four commands. The inner
            // using disposes the adapter first, then the outer one disposes the connection, and
            // both happen even when Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The adapter is passed on instead of calling adapter.Update directly, so all
                // three Update overloads end in the same call.
                Update_tblConfig_VWM_Callflow(table, adapter);
            }
        }

        /// <summary>
        /// Update the SQL Database tables.
        /// </summary>
        public static void Update_tblConfig_VWM_Callflow(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // The caller's connection and transaction are used and nothing is disposed here.
            // Several tables can then be written on one connection in one transaction and
            // committed or rolled back together.
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_VWM_CallflowAdapter(connection, transaction);
            Update_tblConfig_VWM_Callflow(table, adapter);
        }

        /// <summary>
        /// Update the SQL Database tables.
        /// </summary>
        public static void Update_tblConfig_VWM_Callflow(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // DataAdapter.Update walks the table's rows and sends one command per changed row:
            // InsertCommand for Added, UpdateCommand for Modified and DeleteCommand for Deleted;
            // Unchanged rows are skipped. For example, two added, one modified and one deleted row
            // give three upserts and one delete. Rows that succeed have their changes accepted, so
            // a second call with no new edits sends nothing.
            adapter.Update(table);
        }

        /// <summary>
        /// Creates the tblConfig_VWM_SubroutineAdapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_VWM_SubroutineAdapter() {
            // A new SqlConnection is built from ConnectionUtilty.GetConnectionString, unopened and
            // with no transaction. The caller must dispose it, as the one-argument
            // Update_tblConfig_VWM_Subroutine does.
            return Tables.Get_tblConfig_VWM_SubroutineAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Creates the tblConfig_VWM_SubroutineAdapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_VWM_SubroutineAdapter(System.Data.SqlClient.SqlConnection connection) {
            // The transaction is null, so this overload suits only a connection with no pending
            // local transaction. For a connection inside a transaction, use the three-argument
            // overload.
            return Tables.Get_tblConfig_VWM_SubroutineAdapter(connection, null);
        }

        /// <summary>
        /// Creates the tblConfig_VWM_SubroutineAdapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_VWM_SubroutineAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // The wiring follows the same pattern as the Callflow adapter, over a 17-column table
            // without Publish or ThrottleOutBoundPortDelay. The same rules about the shared
            // connection, the upsert and delete-by-Pkey hold here.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The query returns 17 columns, and the 17 parameters of each write command map back
            // to them by source-column name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible]" +
                ", [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValid" +
                "ationRule], [ReadOnly], [LatestFileName], [ContinuouslyExecute], [SimultaneousCa" +
                "lls], [FKSite] FROM tblConfig_VWM_Subroutine";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // This is the same upsert as the update text. An Added row whose Pkey already exists
            // in tblConfig_VWM_Subroutine overwrites the stored row instead of raising a key
            // conflict.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Subroutine] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Subroutine] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Visible] = @Visible, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ExistsOnDisk] = @ExistsOnDisk, [Type] = @Type, [EnableValidationRule] = @EnableValidationRule, [ReadOnly] = @ReadOnly, [LatestFileName] = @LatestFileName, [ContinuouslyExecute] = @ContinuouslyExecute, [SimultaneousCalls] = @SimultaneousCalls, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Subroutine] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [LatestFileName], [ContinuouslyExecute], [SimultaneousCalls], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Visible, @CreatedByClientId, @ModifiedByClientId, @ExistsOnDisk, @Type, @EnableValidationRule, @ReadOnly, @LatestFileName, @ContinuouslyExecute, @SimultaneousCalls, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Visible", System.Data.SqlDbType.Bit, 1, "Visible"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableValidationRule", System.Data.SqlDbType.Bit, 1, "EnableValidationRule"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReadOnly", System.Data.SqlDbType.Bit, 1, "ReadOnly"));
            // LatestFileName is bound here as VarChar, a non-Unicode type, whereas the Callflow
            // adapter binds its LatestFileName as NVarChar. Text copied between the two adapters
            // is not bound the same way.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LatestFileName", System.Data.SqlDbType.VarChar, 255, "LatestFileName"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContinuouslyExecute", System.Data.SqlDbType.Bit, 1, "ContinuouslyExecute"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimultaneousCalls", System.Data.SqlDbType.Int, 4, "SimultaneousCalls"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Rows are matched on Pkey alone. A Modified row missing from the database is inserted
            // again, and the stored values of the other columns are never compared before being
            // replaced.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Subroutine] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Subroutine] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Visible] = @Visible, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ExistsOnDisk] = @ExistsOnDisk, [Type] = @Type, [EnableValidationRule] = @EnableValidationRule, [ReadOnly] = @ReadOnly, [LatestFileName] = @LatestFileName, [ContinuouslyExecute] = @ContinuouslyExecute, [SimultaneousCalls] = @SimultaneousCalls, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Subroutine] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [LatestFileName], [ContinuouslyExecute], [SimultaneousCalls], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Visible, @CreatedByClientId, @ModifiedByClientId, @ExistsOnDisk, @Type, @EnableValidationRule, @ReadOnly, @LatestFileName, @ContinuouslyExecute, @SimultaneousCalls, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These are separate parameter objects, because one SqlParameter cannot sit in both
            // the InsertCommand and UpdateCommand collections.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Visible", System.Data.SqlDbType.Bit, 1, "Visible"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableValidationRule", System.Data.SqlDbType.Bit, 1, "EnableValidationRule"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReadOnly", System.Data.SqlDbType.Bit, 1, "ReadOnly"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LatestFileName", System.Data.SqlDbType.VarChar, 255, "LatestFileName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContinuouslyExecute", System.Data.SqlDbType.Bit, 1, "ContinuouslyExecute"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimultaneousCalls", System.Data.SqlDbType.Int, 4, "SimultaneousCalls"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // A Deleted row whose Pkey is no longer stored makes this command affect zero rows,
            // and Update raises DBConcurrencyException for it.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Subroutine] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The connection stays closed and is owned by the caller, together with the returned
            // adapter.
            return adapter;
        }

        /// <summary>
        /// Update the SQL Database tables.
        /// </summary>
        public static void Update_tblConfig_VWM_Subroutine(System.Data.DataTable table) {
            // This method takes ownership of the new connection that the no-argument overload
            // creates, and disposes it below.
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_VWM_SubroutineAdapter();
            // The adapter is disposed first and then the shared connection, including when Update
            // throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // This delegates to the two-argument overload so every path ends in the same
                // Update call.
                Update_tblConfig_VWM_Subroutine(table, adapter);
            }
        }

        /// <summary>
        /// Update the SQL Database tables.
        /// </summary>
        public static void Update_tblConfig_VWM_Subroutine(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // The caller's connection and transaction are used and neither is disposed, so this
            // write can join other table writes in one transaction.
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_VWM_SubroutineAdapter(connection, transaction);
            Update_tblConfig_VWM_Subroutine(table, adapter);
        }

        /// <summary>
        /// Update the SQL Database tables.
        /// </summary>
        public static void Update_tblConfig_VWM_Subroutine(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // Each Added, Modified or Deleted row is sent through its command, and successful rows
            // have their changes accepted. A closed connection is opened for the call and closed
            // again afterwards.
            adapter.Update(table);
        }

        /// <summary>
        /// Creates the tblConfig_DeleteTrackingAdapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DeleteTrackingAdapter() {
            // The DeleteTracking adapter follows the same pattern: a new, unopened connection from
            // ConnectionUtilty.GetConnectionString and a null transaction. The caller must dispose
            // the connection.
            return Tables.Get_tblConfig_DeleteTrackingAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Creates the tblConfig_DeleteTrackingAdapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DeleteTrackingAdapter(System.Data.SqlClient.SqlConnection connection) {
            // The transaction is null, so the connection must not have a pending local transaction
            // when the adapter's commands run.
            return Tables.Get_tblConfig_DeleteTrackingAdapter(connection, null);
        }
    }
}
