/*
 * Builds SqlDataAdapter objects that read and save rows of several tblConfig_CA tables, and saves
 * a DataTable's pending changes through them. For each table, the shorter Get overloads supply a
 * new connection from ConnectionUtilty.GetConnectionString or a null transaction and pass on to a
 * three-argument overload, which sets the SQL text, connection and transaction on the select,
 * insert, update and delete commands. The Update overloads likewise end in one that calls
 * SqlDataAdapter.Update, which walks the table's rows and runs the command that matches each row's
 * state. The insert and update commands are written as upserts on the table's key columns, so
 * saving an Added or Modified row works whether or not its key is already stored.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {		
        
        /// <summary>
        /// Gives all four commands the same connection and transaction, so a caller's transaction
        /// covers the read and every write made through this adapter. A transaction passed here
        /// must belong to this connection, because SqlCommand will not run with a transaction from
        /// another connection. With a null transaction, the connection must have no local
        /// transaction pending.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_CarrierPlanDNISRatesAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // The column names in this list become the DataTable's column names on Fill. Each
            // parameter below names one of them as its source column, so a table whose columns are
            // named differently makes Update fail when it looks up that source column.
            adapter.SelectCommand.CommandText = "SELECT [FKCarrier], [FKDNIS], [FKRate], [FKCallType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlanDNISRates";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Runs for Added rows. It first checks for a stored (FKCarrier, FKDNIS) pair, so
            // adding a row whose pair is already stored overwrites that row's other columns,
            // CreatedOn and CreatedBy included, instead of failing on a duplicate key. Example: a
            // stored row (A, D1, rate R1) and an Added row (A, D1, rate R2) leave one stored row
            // with rate R2.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKCarrier] , [FKDNIS] FROM [tblConfig_CA_CarrierPlanDNISRates] WHERE [FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS) UPDATE [tblConfig_CA_CarrierPlanDNISRates] SET [FKRate] = @FKRate, [FKCallType] = @FKCallType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS ELSE INSERT INTO [tblConfig_CA_CarrierPlanDNISRates] ([FKCarrier], [FKDNIS], [FKRate], [FKCallType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKCarrier, @FKDNIS, @FKRate, @FKCallType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // No SourceVersion is set on the insert parameters, so each one takes the row's
            // Current value of its source column.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCarrier", SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallType", SqlDbType.UniqueIdentifier, 16, "FKCallType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Runs for Modified rows. Trace a row first read as (A, D2) and changed to (A, D3):
            // the DELETE removes (A, D2) because the NOT guard is true. The upsert then updates
            // (A, D3) if it is stored, or inserts it otherwise, so an existing (A, D3) row is
            // overwritten rather than duplicated. When the key is unchanged the guard is false,
            // nothing is deleted, and the UPDATE rewrites the row in place.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_CA_CarrierPlanDNISRates] WHERE [FKCarrier] = @Original_FKCarrier AND [FKDNIS] = @Original_FKDNIS AND NOT ([FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS); IF EXISTS(SELECT [FKCarrier] , [FKDNIS] FROM [tblConfig_CA_CarrierPlanDNISRates] WHERE [FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS) UPDATE [tblConfig_CA_CarrierPlanDNISRates] SET [FKRate] = @FKRate, [FKCallType] = @FKCallType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS ELSE INSERT INTO [tblConfig_CA_CarrierPlanDNISRates] ([FKCarrier], [FKDNIS], [FKRate], [FKCallType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKCarrier, @FKDNIS, @FKRate, @FKCallType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The upsert binds the current values of each column, and its WHERE clause matches on
            // the key pair alone. A row whose FKCarrier or FKDNIS was edited in the DataTable
            // writes to the new key pair, and the leading DELETE removes the row under the old pair.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCarrier", SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
            // Only these two parameters read DataRowVersion.Original. Set to Current, the DELETE
            // would compare the new pair with itself, the NOT guard would always be false, and the
            // row stored under the old pair would stay.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKCarrier", SqlDbType.UniqueIdentifier, 16, "FKCarrier")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallType", SqlDbType.UniqueIdentifier, 16, "FKCallType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Runs for Deleted rows and matches on the key pair alone, so edits to other columns
            // before the delete do not change which row is removed. A Deleted row keeps only its
            // Original values. If no stored row matches, the delete affects zero records, and
            // SqlDataAdapter.Update treats that as a concurrency violation.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_CarrierPlanDNISRates] WHERE [FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKCarrier", SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
            // The connection is returned as the caller passed it. Fill and Update open a closed
            // connection for the length of the call and close it afterwards, and they leave an
            // already open connection open.
            return adapter;
        }
        
        /// <summary>
        /// Saves the table on the connection that the parameterless adapter overload creates, and
        /// disposes of both afterwards.
        /// </summary>
        public static void Update_tblConfig_CA_CarrierPlanDNISRates(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_CA_CarrierPlanDNISRatesAdapter();
            // The using blocks nest, so the adapter is disposed first and the connection last.
            // Both are disposed even when Update throws, and the connection is closed in either
            // case.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_CarrierPlanDNISRates(table, adapter);
            }
        }
        
        /// <summary>
        /// Uses the caller's connection and transaction. It does not commit, roll back or dispose
        /// of either, so several tables can be saved in one transaction that the caller finishes.
        /// </summary>
        public static void Update_tblConfig_CA_CarrierPlanDNISRates(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_CA_CarrierPlanDNISRatesAdapter(connection, transaction);
            Update_tblConfig_CA_CarrierPlanDNISRates(table, adapter);
        }
        
        /// <summary>
        /// Every other Update overload for this table ends here. SqlDataAdapter.Update goes through
        /// the rows in table order, skips Unchanged rows, runs the insert, update or delete command
        /// for each of the rest, and accepts each row's changes once its command succeeds. The
        /// count of affected rows it returns is discarded.
        /// </summary>
        public static void Update_tblConfig_CA_CarrierPlanDNISRates(DataTable table, SqlDataAdapter adapter) {
            // Row order matters when a key is both deleted and re-added. With a Deleted (A, D1)
            // row before an Added (A, D1) row, the delete runs first and the new row ends up
            // stored. With the Added row first, its upsert overwrites the stored row and the later
            // delete then removes it.
            adapter.Update(table);
        }
		
        /// <summary>
        /// Opens nothing yet. It creates a new SqlConnection from
        /// ConnectionUtilty.GetConnectionString, with no transaction. The caller owns the returned
        /// adapter and its connection and must dispose of them, as the one-argument Update overload
        /// does.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_DigitPatternsAdapter() {
            return Get_tblConfig_CA_DigitPatternsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Gives every command a null transaction, so the connection must not have a local
        /// transaction pending when the adapter runs.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_DigitPatternsAdapter(SqlConnection connection) {
            return Get_tblConfig_CA_DigitPatternsAdapter(connection, null);
        }
        
        /// <summary>
        /// Follows the same layout as the carrier-plan adapter, but the key is the single Pkey
        /// column, so no parameter reads Original values.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_DigitPatternsAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // IsTollFraud is read as a bit column and bound below as SqlDbType.Bit, so the
            // DataTable column holds bool values or DBNull.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Pattern], [FKRate], [FKCallType], [FKParent], [IsTollFraud], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_DigitPatterns";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Runs for Added rows. An Added row whose Pkey is already stored overwrites every
            // other column of that stored row, including Pattern, FKParent and the Created audit
            // columns. Example: a stored row with Pkey K and an Added row with the same K leave
            // one stored row with the Added row's values.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_DigitPatterns] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_DigitPatterns] SET [Pattern] = @Pattern, [FKRate] = @FKRate, [FKCallType] = @FKCallType, [FKParent] = @FKParent, [IsTollFraud] = @IsTollFraud, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_DigitPatterns] ([Pkey], [Pattern], [FKRate], [FKCallType], [FKParent], [IsTollFraud], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Pattern, @FKRate, @FKCallType, @FKParent, @IsTollFraud, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pattern", SqlDbType.NVarChar, 50, "Pattern"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallType", SqlDbType.UniqueIdentifier, 16, "FKCallType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKParent", SqlDbType.UniqueIdentifier, 16, "FKParent"));
            // IsTollFraud is bound with size 1 as a bit. Pattern is bound above as NVarChar with
            // size 50, and the audit name columns with size 255.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsTollFraud", SqlDbType.Bit, 1, "IsTollFraud"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Modified rows run the same text as the insert command, and every parameter reads the
            // Current version. The row is therefore found by its current Pkey value, and each
            // non-key column is overwritten with the row's current value.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_DigitPatterns] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_DigitPatterns] SET [Pattern] = @Pattern, [FKRate] = @FKRate, [FKCallType] = @FKCallType, [FKParent] = @FKParent, [IsTollFraud] = @IsTollFraud, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_DigitPatterns] ([Pkey], [Pattern], [FKRate], [FKCallType], [FKParent], [IsTollFraud], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Pattern, @FKRate, @FKCallType, @FKParent, @IsTollFraud, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pattern", SqlDbType.NVarChar, 50, "Pattern"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallType", SqlDbType.UniqueIdentifier, 16, "FKCallType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKParent", SqlDbType.UniqueIdentifier, 16, "FKParent"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsTollFraud", SqlDbType.Bit, 1, "IsTollFraud"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deleted rows match on Pkey alone. As with the other deletes, a Pkey that is no
            // longer stored affects zero records and Update reports a concurrency violation.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_DigitPatterns] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        /// <summary>
        /// Saves the digit-pattern table on the connection that the parameterless overload creates.
        /// The adapter and then the connection are disposed when the save ends, even if it throws.
        /// </summary>
        public static void Update_tblConfig_CA_DigitPatterns(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_CA_DigitPatternsAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_DigitPatterns(table, adapter);
            }
        }
        
        /// <summary>
        /// Enlists in the caller's transaction and leaves committing, rolling back and disposing of
        /// the connection to the caller.
        /// </summary>
        public static void Update_tblConfig_CA_DigitPatterns(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_CA_DigitPatternsAdapter(connection, transaction);
            Update_tblConfig_CA_DigitPatterns(table, adapter);
        }
        
        /// <summary>
        /// The single call to SqlDataAdapter.Update for digit patterns. Rows are saved in table
        /// order, one command per changed row.
        /// </summary>
        public static void Update_tblConfig_CA_DigitPatterns(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new SqlConnection from ConnectionUtilty.GetConnectionString with a null
        /// transaction. Disposing of the adapter and the connection is left to the caller.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter() {
            return Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Uses a null transaction, so the connection must have no local transaction pending.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter(SqlConnection connection) {
            return Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter(connection, null);
        }
        
        /// <summary>
        /// FKPattern, FKRate and FKSubscriber together form the key. The only other columns are the
        /// six audit columns, so a membership row carries no data beyond its key and audit fields.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKPattern], [FKRate], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_DigitPatterns_SubscriberRate_Members";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Runs for Added rows. If all three keys are already stored, only the audit columns
            // are rewritten. Example: adding (P, R, S) when (P, R, S) is stored leaves one row
            // with the Added row's ModifiedOn and ModifiedBy.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKPattern] , [FKRate] , [FKSubscriber] FROM [tblConfig_CA_DigitPatterns_SubscriberRate_Members] WHERE [FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscriber] = @FKSubscriber) UPDATE [tblConfig_CA_DigitPatterns_SubscriberRate_Members] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscriber] = @FKSubscriber ELSE INSERT INTO [tblConfig_CA_DigitPatterns_SubscriberRate_Members] ([FKPattern], [FKRate], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPattern, @FKRate, @FKSubscriber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKPattern", SqlDbType.UniqueIdentifier, 16, "FKPattern"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Saving a Modified membership row can only change its audit columns, or insert the
            // row again under the three keys it currently holds, first removing it under its
            // original keys.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_CA_DigitPatterns_SubscriberRate_Members] WHERE [FKPattern] = @Original_FKPattern AND [FKRate] = @Original_FKRate AND [FKSubscriber] = @Original_FKSubscriber AND NOT ([FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscriber] = @FKSubscriber); IF EXISTS(SELECT [FKPattern] , [FKRate] , [FKSubscriber] FROM [tblConfig_CA_DigitPatterns_SubscriberRate_Members] WHERE [FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscriber] = @FKSubscriber) UPDATE [tblConfig_CA_DigitPatterns_SubscriberRate_Members] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscriber] = @FKSubscriber ELSE INSERT INTO [tblConfig_CA_DigitPatterns_SubscriberRate_Members] ([FKPattern], [FKRate], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPattern, @FKRate, @FKSubscriber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKPattern", SqlDbType.UniqueIdentifier, 16, "FKPattern"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            // These three parameters alone read DataRowVersion.Original, and they feed only the
            // DELETE. All other update parameters take Current values.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKPattern", SqlDbType.UniqueIdentifier, 16, "FKPattern")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deleted rows must match on all three keys. A membership already gone from the
            // database affects zero records, which Update reports as a concurrency violation.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_DigitPatterns_SubscriberRate_Members] WHERE [FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscriber] = @FKSubscriber";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKPattern", SqlDbType.UniqueIdentifier, 16, "FKPattern"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            return adapter;
        }
        
        /// <summary>
        /// Saves the membership table on a connection of its own and disposes of the adapter and
        /// then the connection, even on failure.
        /// </summary>
        public static void Update_tblConfig_CA_DigitPatterns_SubscriberRate_Members(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_DigitPatterns_SubscriberRate_Members(table, adapter);
            }
        }
        
        /// <summary>
        /// Enlists in the caller's transaction and does not commit, roll back or dispose of
        /// anything.
        /// </summary>
        public static void Update_tblConfig_CA_DigitPatterns_SubscriberRate_Members(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter(connection, transaction);
            Update_tblConfig_CA_DigitPatterns_SubscriberRate_Members(table, adapter);
        }
        
        /// <summary>
        /// The single call to SqlDataAdapter.Update for membership rows. Rows are processed in
        /// table order, so a key deleted in one row and re-added in another ends up stored only if
        /// the delete comes first.
        /// </summary>
        public static void Update_tblConfig_CA_DigitPatterns_SubscriberRate_Members(DataTable table, SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Builds the phone-number-group adapter on a new SqlConnection from
        /// ConnectionUtilty.GetConnectionString with a null transaction. The caller must dispose of
        /// the adapter and the connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_PhoneNumberGroupAdapter() {
            return Get_tblConfig_CA_PhoneNumberGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Passes a null transaction for every command, so the given connection must have no local
        /// transaction pending.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_PhoneNumberGroupAdapter(SqlConnection connection) {
            return Get_tblConfig_CA_PhoneNumberGroupAdapter(connection, null);
        }
	}
}
