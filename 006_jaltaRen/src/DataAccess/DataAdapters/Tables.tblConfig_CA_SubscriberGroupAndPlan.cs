/*
 * Builds SqlDataAdapters for the subscriber group, group member, subscriber plan and plan
 * billing-period member configuration tables, and pushes edited DataTable rows back through them.
 * Each three-argument factory wires one shared connection and transaction into four commands: a
 * select of every row, an insert and an update that both run an exists-then-update-else-insert
 * statement, and a delete by key. The shorter factories either create a connection from
 * ConnectionUtilty.GetConnectionString or pass a null transaction. The Update_ overloads end in
 * adapter.Update(table), which runs one of these commands for each changed row according to its
 * RowState.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    public partial class Tables
    {    
        /// <summary>
        /// Builds the group adapter on the caller's connection and transaction. Nothing here opens
        /// the connection or starts the transaction. If a transaction is passed, it must belong to
        /// this connection, and the connection must be open before Update runs.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            
            // There is no WHERE clause, so a Fill through this adapter loads the whole
            // tblConfig_CA_SubscriberGroup table.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberGroup";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // Each of the four commands gets the same connection and transaction. A command left
            // without the transaction would fail while a local transaction is pending on that
            // connection.
            adapter.SelectCommand.Transaction = transaction;
            
            // This is an upsert on Pkey. An Added row whose Pkey already exists in the table
            // overwrites that row's columns instead of failing with a duplicate-key error. A new
            // Pkey goes down the INSERT branch.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_SubscriberGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_SubscriberGroup] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_SubscriberGroup] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument is the source column. At Update time the parameter takes its
            // value from the DataRow column of that name, so the DataTable must carry every column
            // listed here.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name and Reporting are sent as VarChar, while CreatedBy and ModifiedBy are sent as
            // NVarChar. All four are sized at 255 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.VarChar, 255, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // The update text is the same as the insert text, and it matches on the row's current
            // Pkey. A Modified row whose database row has already gone is inserted again rather
            // than reported as missing.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_SubscriberGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_SubscriberGroup] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_SubscriberGroup] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.VarChar, 255, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // The delete matches on Pkey alone. If no row matches, zero rows are affected, and
            // adapter.Update raises a DBConcurrencyException unless ContinueUpdateOnError is set
            // on the adapter.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        /// <summary>
        /// Runs the update on a connection built by the parameterless factory, with no transaction.
        /// Each row's command commits as it runs, so a failure partway through leaves the earlier
        /// rows written.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberGroup(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberGroupAdapter();
            // The using blocks dispose the adapter first and then its connection once Update
            // returns or throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_SubscriberGroup(table, adapter);
            }
        }
        
        /// <summary>
        /// Runs the update inside the caller's transaction. Neither the connection nor the adapter
        /// is disposed here, and commit or rollback is left to the caller.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberGroupAdapter(connection, transaction);
            Update_tblConfig_CA_SubscriberGroup(table, adapter);
        }
        
        /// <summary>
        /// Every Update_ overload ends here. adapter.Update sends Added rows through InsertCommand,
        /// Modified rows through UpdateCommand and Deleted rows through DeleteCommand. Each row
        /// that succeeds has its changes accepted. An empty table, or one with no changes, sends
        /// nothing.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberGroup(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        
        
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberGroup_MembersAdapter()
        {
            // The new connection is not opened here; the adapter opens and closes it for each Fill
            // or Update call, and nothing here disposes it afterward.
            return Get_tblConfig_CA_SubscriberGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Works on the caller's connection with no transaction. The adapter opens and closes the
        /// connection itself only if it is closed when Fill or Update starts.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberGroup_MembersAdapter(SqlConnection connection)
        {
            return Get_tblConfig_CA_SubscriberGroup_MembersAdapter(connection, null);
        }
        
        /// <summary>
        /// Member rows have no Pkey. A row is identified by the FKSubscriberGroup and FKSubscriber
        /// pair, so every command here matches on both columns.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberGroup_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            
            // This reads every membership row across all groups. The list is not filtered by
            // group.
            adapter.SelectCommand.CommandText = "SELECT [FKSubscriberGroup], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberGroup_Members";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // Upsert on the key pair. Because the pair is the match condition, only the six audit
            // columns can change when the row already exists.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKSubscriberGroup] , [FKSubscriber] FROM [tblConfig_CA_SubscriberGroup_Members] WHERE [FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber) UPDATE [tblConfig_CA_SubscriberGroup_Members] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber ELSE INSERT INTO [tblConfig_CA_SubscriberGroup_Members] ([FKSubscriberGroup], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriberGroup, @FKSubscriber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Both key parameters use the current row version. On an insert, that means the pair
            // the row holds now.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // Identical to the insert text after a leading DELETE; changing a key column on a
            // Modified row inserts or updates a row under the new pair, and the DELETE removes the
            // old pair, matched using original values.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberGroup_Members] WHERE [FKSubscriberGroup] = @Original_FKSubscriberGroup AND [FKSubscriber] = @Original_FKSubscriber AND NOT ([FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber); IF EXISTS(SELECT [FKSubscriberGroup] , [FKSubscriber] FROM [tblConfig_CA_SubscriberGroup_Members] WHERE [FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber) UPDATE [tblConfig_CA_SubscriberGroup_Members] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber ELSE INSERT INTO [tblConfig_CA_SubscriberGroup_Members] ([FKSubscriberGroup], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriberGroup, @FKSubscriber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // Worked example: a row loaded as (G1, S1) and edited to (G1, S2) sends @Original_
            // values (G1, S1) and current values (G1, S2). The DELETE removes (G1, S1), and the IF
            // EXISTS branch then updates or inserts (G1, S2). With unchanged keys, the NOT clause
            // is false and nothing is deleted.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            // SourceVersion Original makes this parameter read the value the row had when it was
            // loaded or last accepted, not the edited value.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // The delete needs both key columns to match. A pair that is no longer in the table
            // affects zero rows, and Update then raises a DBConcurrencyException by default.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberGroup_Members] WHERE [FKSubscriberGroup] = @FKSubscriberGroup AND [FKSubscriber] = @FKSubscriber";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriberGroup", SqlDbType.UniqueIdentifier, 16, "FKSubscriberGroup"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            return adapter;
        }
        
        /// <summary>
        /// Same connection-owning flow as the group overload, applied to membership rows.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberGroup_Members(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberGroup_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_SubscriberGroup_Members(table, adapter);
            }
        }
        
        /// <summary>
        /// Membership edits are written inside the caller's transaction. The caller decides commit
        /// or rollback.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberGroup_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberGroup_MembersAdapter(connection, transaction);
            Update_tblConfig_CA_SubscriberGroup_Members(table, adapter);
        }
        
        /// <summary>
        /// One adapter.Update call covers inserts, key changes and deletes on the membership table,
        /// in the order the rows appear.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberGroup_Members(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        
        
        /// <summary>
        /// The plan adapter gets a fresh unopened connection and no transaction.
        /// Update_tblConfig_CA_SubscriberPlan(DataTable) disposes it, and any other caller of this
        /// overload owns it.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlanAdapter()
        {
            return Get_tblConfig_CA_SubscriberPlanAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// The plan adapter runs on the caller's connection and never enlists in a transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlanAdapter(SqlConnection connection)
        {
            return Get_tblConfig_CA_SubscriberPlanAdapter(connection, null);
        }
        
        /// <summary>
        /// Plan rows are keyed by Pkey. Besides the audit columns, they carry pricing values and
        /// three pattern-root references, all of which are sent by every insert and update.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlanAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            
            // This loads every plan, with all sixteen columns in the order the commands below
            // expect them by name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [SimplePercentMarkup], [FixedCostMarkup], [CostCeiling], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [FixedCost], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberPlan";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // Upsert on Pkey over the sixteen columns. An Added plan whose Pkey already exists
            // updates that plan in place.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_SubscriberPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_SubscriberPlan] SET [Name] = @Name, [MinDurationToCost] = @MinDurationToCost, [SimplePercentMarkup] = @SimplePercentMarkup, [FixedCostMarkup] = @FixedCostMarkup, [CostCeiling] = @CostCeiling, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKInboundPatternRoot] = @FKInboundPatternRoot, [FKInternalPatternRoot] = @FKInternalPatternRoot, [FKOutboundPatternRoot] = @FKOutboundPatternRoot, [FixedCost] = @FixedCost, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_SubscriberPlan] ([Pkey], [Name], [MinDurationToCost], [SimplePercentMarkup], [FixedCostMarkup], [CostCeiling], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [FixedCost], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @MinDurationToCost, @SimplePercentMarkup, @FixedCostMarkup, @CostCeiling, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKInboundPatternRoot, @FKInternalPatternRoot, @FKOutboundPatternRoot, @FixedCost, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Plan names are NVarChar with size 50, unlike the VarChar 255 used for group names.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            // MinDurationToCost is sent as a four-byte Int, so the column value must fit in an
            // Int32.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinDurationToCost", SqlDbType.Int, 4, "MinDurationToCost"));
            // SimplePercentMarkup is an eight-byte Float, while FixedCostMarkup, CostCeiling and
            // FixedCost are Money. Money keeps four decimal places.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SimplePercentMarkup", SqlDbType.Float, 8, "SimplePercentMarkup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FixedCostMarkup", SqlDbType.Money, 8, "FixedCostMarkup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CostCeiling", SqlDbType.Money, 8, "CostCeiling"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The three pattern-root references are uniqueidentifier values. A DBNull in the row
            // is sent as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInternalPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOutboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FixedCost", SqlDbType.Money, 8, "FixedCost"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // This is the same upsert as the insert command, so a Modified plan that no longer
            // exists in the table is inserted again under its current Pkey.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_SubscriberPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_SubscriberPlan] SET [Name] = @Name, [MinDurationToCost] = @MinDurationToCost, [SimplePercentMarkup] = @SimplePercentMarkup, [FixedCostMarkup] = @FixedCostMarkup, [CostCeiling] = @CostCeiling, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKInboundPatternRoot] = @FKInboundPatternRoot, [FKInternalPatternRoot] = @FKInternalPatternRoot, [FKOutboundPatternRoot] = @FKOutboundPatternRoot, [FixedCost] = @FixedCost, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_SubscriberPlan] ([Pkey], [Name], [MinDurationToCost], [SimplePercentMarkup], [FixedCostMarkup], [CostCeiling], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [FixedCost], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @MinDurationToCost, @SimplePercentMarkup, @FixedCostMarkup, @CostCeiling, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKInboundPatternRoot, @FKInternalPatternRoot, @FKOutboundPatternRoot, @FixedCost, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinDurationToCost", SqlDbType.Int, 4, "MinDurationToCost"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SimplePercentMarkup", SqlDbType.Float, 8, "SimplePercentMarkup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FixedCostMarkup", SqlDbType.Money, 8, "FixedCostMarkup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CostCeiling", SqlDbType.Money, 8, "CostCeiling"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInternalPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOutboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FixedCost", SqlDbType.Money, 8, "FixedCost"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // The delete matches on Pkey only. A plan with no matching row affects zero rows, and
            // Update raises a DBConcurrencyException unless ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberPlan] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        /// <summary>
        /// Disposes the adapter and the connection it created once the plan rows are written,
        /// whether Update succeeds or throws.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberPlan(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberPlanAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_SubscriberPlan(table, adapter);
            }
        }
        
        /// <summary>
        /// Plan edits are written inside the caller's transaction. The connection and the adapter
        /// stay with the caller.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberPlan(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberPlanAdapter(connection, transaction);
            Update_tblConfig_CA_SubscriberPlan(table, adapter);
        }
        
        /// <summary>
        /// Plan rows flow through the same RowState dispatch as the other tables.
        /// </summary>
        public static void Update_tblConfig_CA_SubscriberPlan(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        
        
        /// <summary>
        /// Creates an unopened connection from ConnectionUtilty.GetConnectionString and passes a
        /// null transaction. Whoever receives the adapter becomes responsible for disposing that
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter()
        {
            return Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Uses the caller's connection with a null transaction, so the commands run outside any
        /// transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter(SqlConnection connection)
        {
            return Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter(connection, null);
        }
        
    }
}
