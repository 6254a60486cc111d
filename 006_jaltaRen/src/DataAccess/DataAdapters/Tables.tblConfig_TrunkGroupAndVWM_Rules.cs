/*
 * Builds SqlDataAdapters that load and save the tblConfig_TrunkGroup, tblConfig_TrunkGroupMembers
 * and tblConfig_VWM_Rules tables, plus a default adapter entry point for
 * tblConfig_VWM_Rules_RoutingRules. For each table, the overloads with fewer arguments chain into
 * one that takes a connection and transaction and attaches that same pair to the select, insert,
 * update and delete commands. The Update overloads then funnel a DataTable into
 * SqlDataAdapter.Update. The table-only form builds its own adapter and disposes its connection.
 * The connection-and-transaction form binds the save to the caller's transaction. The adapter form
 * runs the save. Inserts and updates are written as upserts, so saving a row whose key already
 * exists overwrites it rather than failing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        #region Get Adapter.
     
        /// <summary>
        /// Creates a new [tblConfig_TrunkGroup] adapter.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_TrunkGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
        // Each call returns a fresh adapter with four separate command objects, and all four get
        // the given connection and transaction. A null transaction leaves the commands outside any
        // transaction.
        SqlDataAdapter buffer = new SqlDataAdapter();
        buffer.SelectCommand = new SqlCommand();
        buffer.InsertCommand = new SqlCommand();
        buffer.UpdateCommand = new SqlCommand();
        buffer.DeleteCommand = new SqlCommand();
        // With no WHERE clause, Fill loads every row. The selected column names are the DataTable
        // column names that the parameters' source columns below read from, so renaming one side
        // alone breaks the mapping.
        buffer.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CallCosting_DoNotCostCalls], [CallCosting_IsIntraSwitch], [CallCosting_OutboundCarrierPlan], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_TrunkGroup";
        buffer.SelectCommand.CommandType = CommandType.Text;
        buffer.SelectCommand.Connection = connection;
        buffer.SelectCommand.Transaction = transaction;
        // This is an upsert keyed on Pkey: an Added row whose Pkey already exists takes the UPDATE
        // branch and overwrites that row instead of raising a duplicate-key error. Pkey comes from
        // the row itself, so each row must carry its uniqueidentifier before Update runs. No
        // generated value is read back into the row.
        buffer.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_TrunkGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_TrunkGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CallCosting_DoNotCostCalls] = @CallCosting_DoNotCostCalls, [CallCosting_IsIntraSwitch] = @CallCosting_IsIntraSwitch, [CallCosting_OutboundCarrierPlan] = @CallCosting_OutboundCarrierPlan, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_TrunkGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CallCosting_DoNotCostCalls], [CallCosting_IsIntraSwitch], [CallCosting_OutboundCarrierPlan], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CallCosting_DoNotCostCalls, @CallCosting_IsIntraSwitch, @CallCosting_OutboundCarrierPlan, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
        buffer.InsertCommand.CommandType = CommandType.Text;
        buffer.InsertCommand.Connection = connection;
        buffer.InsertCommand.Transaction = transaction;
        // In this four-argument constructor the last argument is the DataTable column the adapter
        // reads for each row. The size matches the column type: 16 bytes for a uniqueidentifier, 8
        // for datetime, 1 for bit.
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        // Name and Reporting are capped at 50 characters by the parameter size, so a longer string
        // is cut to 50 when sent.
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
        // SqlDbType.DateTime covers only the SQL datetime range, so a value such as
        // DateTime.MinValue fails when the command runs.
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CallCosting_DoNotCostCalls", SqlDbType.Bit, 1, "CallCosting_DoNotCostCalls"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CallCosting_IsIntraSwitch", SqlDbType.Bit, 1, "CallCosting_IsIntraSwitch"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CallCosting_OutboundCarrierPlan", SqlDbType.UniqueIdentifier, 16, "CallCosting_OutboundCarrierPlan"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
        // The update text is the same upsert as the insert. A modified row whose Pkey no longer
        // exists in the database is therefore re-inserted rather than reported as a conflict. Pkey
        // is read from the current row version, so editing Pkey in a loaded row writes a row under
        // the new key and leaves the old one in place.
        buffer.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_TrunkGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_TrunkGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CallCosting_DoNotCostCalls] = @CallCosting_DoNotCostCalls, [CallCosting_IsIntraSwitch] = @CallCosting_IsIntraSwitch, [CallCosting_OutboundCarrierPlan] = @CallCosting_OutboundCarrierPlan, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_TrunkGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CallCosting_DoNotCostCalls], [CallCosting_IsIntraSwitch], [CallCosting_OutboundCarrierPlan], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CallCosting_DoNotCostCalls, @CallCosting_IsIntraSwitch, @CallCosting_OutboundCarrierPlan, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
        buffer.UpdateCommand.CommandType = CommandType.Text;
        buffer.UpdateCommand.Connection = connection;
        buffer.UpdateCommand.Transaction = transaction;
        // SqlClient matches these parameters by name against the @ placeholders, so their order
        // here does not matter, but every placeholder in the text needs one.
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CallCosting_DoNotCostCalls", SqlDbType.Bit, 1, "CallCosting_DoNotCostCalls"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CallCosting_IsIntraSwitch", SqlDbType.Bit, 1, "CallCosting_IsIntraSwitch"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CallCosting_OutboundCarrierPlan", SqlDbType.UniqueIdentifier, 16, "CallCosting_OutboundCarrierPlan"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
        // The delete matches on Pkey alone and checks no other column, so it removes the row
        // whatever another writer changed. If no row matches, zero rows are affected, which the
        // adapter treats by default as a concurrency violation.
        buffer.DeleteCommand.CommandText = "DELETE FROM [tblConfig_TrunkGroup] WHERE [Pkey] = @Pkey";
        buffer.DeleteCommand.CommandType = CommandType.Text;
        buffer.DeleteCommand.Connection = connection;
        buffer.DeleteCommand.Transaction = transaction;
        buffer.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        // The caller receives the adapter with the connection it passed in; nothing here opens or
        // disposes that connection.
        return buffer;
        }

        #endregion
        #region Update Methods.

        /// <summary>
        /// Updates the 'tblConfig_TrunkGroup' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        public static void Update_tblConfig_TrunkGroup(System.Data.DataTable table)
        {
        // The table-only save builds its adapter through the parameterless overload and owns
        // everything it creates.
        SqlDataAdapter adapter = Get_tblConfig_TrunkGroupAdapter();
        // The inner using disposes the adapter first, then the outer one disposes the connection
        // read from the select command, after the save has finished or thrown.
        using (adapter.SelectCommand.Connection)
        using (adapter)
        {
            // All three overloads end in the adapter form, so the save logic lives in one place.
            Update_tblConfig_TrunkGroup(table, adapter);
        }
        }

        /// <summary>
        /// Updates the 'tblConfig_TrunkGroup' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        /// <param name="connection">A valid database connection.</param>
        /// <param name="transaction">A valid database transaction.</param>
        public static void Update_tblConfig_TrunkGroup(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
        // The caller's connection and transaction are used but not disposed here. Commit or
        // rollback is left to the caller, and rolling back undoes rows already written if a later
        // row fails.
        SqlDataAdapter adapter = Get_tblConfig_TrunkGroupAdapter(connection, transaction);
        Update_tblConfig_TrunkGroup(table, adapter);
        }

        /// <summary>
        /// Updates the 'tblConfig_TrunkGroup' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        /// <param name="adapter">A valid database adapter.</param>
        public static void Update_tblConfig_TrunkGroup(System.Data.DataTable table, SqlDataAdapter adapter)
        {
        // SqlDataAdapter.Update sends each Added row through InsertCommand, each Modified row
        // through UpdateCommand and each Deleted row through DeleteCommand, skipping unchanged
        // rows. It accepts changes on each row that succeeds, and it opens a closed connection for
        // the duration of the call. By default it stops at the first row that fails.
        adapter.Update(table);
        }

        #endregion
        #region Get Adapter.
     
        /// <summary>
        /// Gets the default [tblConfig_TrunkGroupMembers] adapter.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_TrunkGroupMembersAdapter()
        {
            // Each call builds a new, unopened connection from the configured connection string,
            // with no transaction. The table-only Update overload disposes the connection; other
            // callers must dispose it.
            return Tables.Get_tblConfig_TrunkGroupMembersAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Creates a new [tblConfig_TrunkGroupMembers] adapter.
        /// </summary>
        /// <param name="connection">A valid database connection.</param>
        public static SqlDataAdapter Get_tblConfig_TrunkGroupMembersAdapter(SqlConnection connection)
        {
            // Passing a null transaction means that if this connection already has a local
            // transaction open, running any of the commands throws.
            return Tables.Get_tblConfig_TrunkGroupMembersAdapter(connection, null);
        }
        
        /// <summary>
        /// Creates a new [tblConfig_TrunkGroupMembers] adapter.
        /// </summary>
        /// <param name="connection">A valid database connection.</param>
        /// <param name="transaction">A valid database transaction.</param>
        public static SqlDataAdapter Get_tblConfig_TrunkGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
        // Same layout as the trunk group adapter, except that rows are identified by the FKTrunk
        // and FKTrunkGroup pair rather than a single Pkey.
        SqlDataAdapter buffer = new SqlDataAdapter();
        buffer.SelectCommand = new SqlCommand();
        buffer.InsertCommand = new SqlCommand();
        buffer.UpdateCommand = new SqlCommand();
        buffer.DeleteCommand = new SqlCommand();
        // The table has no Pkey column of its own; each row is one membership link, identified by
        // its two foreign keys.
        buffer.SelectCommand.CommandText = "SELECT [FKTrunk], [FKTrunkGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_TrunkGroupMembers";
        buffer.SelectCommand.CommandType = CommandType.Text;
        buffer.SelectCommand.Connection = connection;
        buffer.SelectCommand.Transaction = transaction;
        // The SET list leaves out FKTrunk and FKTrunkGroup because they form the key. Changing
        // either one in a loaded row upserts the new pair; the update command first deletes the
        // old membership row.
        buffer.InsertCommand.CommandText = "IF EXISTS(SELECT [FKTrunk] , [FKTrunkGroup] FROM [tblConfig_TrunkGroupMembers] WHERE [FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup) UPDATE [tblConfig_TrunkGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup ELSE INSERT INTO [tblConfig_TrunkGroupMembers] ([FKTrunk], [FKTrunkGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKTrunk, @FKTrunkGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
        // Text command type means the upsert batch is sent as written, with the parameters bound
        // by name.
        buffer.InsertCommand.CommandType = CommandType.Text;
        buffer.InsertCommand.Connection = connection;
        buffer.InsertCommand.Transaction = transaction;
        // The key parameters read the row's current values, so an Added row is stored under the
        // pair it holds at save time.
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        // If a row loaded as (T1, G1) is edited to (T1, G2), the DELETE removes (T1, G1) and the
        // upsert writes (T1, G2); if (T1, G2) already existed, it is updated in place instead. The
        // NOT clause keeps the DELETE from removing the row when the pair is unchanged, which
        // would otherwise force a needless delete and re-insert.
        buffer.UpdateCommand.CommandText = "DELETE FROM [tblConfig_TrunkGroupMembers] WHERE [FKTrunk] = @Original_FKTrunk AND [FKTrunkGroup] = @Original_FKTrunkGroup AND NOT ([FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup); IF EXISTS(SELECT [FKTrunk] , [FKTrunkGroup] FROM [tblConfig_TrunkGroupMembers] WHERE [FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup) UPDATE [tblConfig_TrunkGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup ELSE INSERT INTO [tblConfig_TrunkGroupMembers] ([FKTrunk], [FKTrunkGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKTrunk, @FKTrunkGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
        buffer.UpdateCommand.CommandType = CommandType.Text;
        buffer.UpdateCommand.Connection = connection;
        buffer.UpdateCommand.Transaction = transaction;
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
        // SourceVersion Original makes these two parameters carry the pair as it was loaded or
        // last accepted, while @FKTrunk and @FKTrunkGroup carry the edited values.
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk")).SourceVersion = DataRowVersion.Original;
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup")).SourceVersion = DataRowVersion.Original;
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        // Removes one membership link by its pair; other memberships of the same trunk or group
        // are untouched.
        buffer.DeleteCommand.CommandText = "DELETE FROM [tblConfig_TrunkGroupMembers] WHERE [FKTrunk] = @FKTrunk AND [FKTrunkGroup] = @FKTrunkGroup";
        buffer.DeleteCommand.CommandType = CommandType.Text;
        buffer.DeleteCommand.Connection = connection;
        buffer.DeleteCommand.Transaction = transaction;
        buffer.DeleteCommand.Parameters.Add(new SqlParameter("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk"));
        buffer.DeleteCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
        // As with the trunk group adapter, the returned adapter holds the caller's connection and
        // transaction.
        return buffer;
        }

        #endregion
        #region Update Methods.

        /// <summary>
        /// Updates the 'tblConfig_TrunkGroupMembers' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        public static void Update_tblConfig_TrunkGroupMembers(System.Data.DataTable table)
        {
        // Like the trunk group save, this builds a default adapter on a new connection and
        // disposes both when done.
        SqlDataAdapter adapter = Get_tblConfig_TrunkGroupMembersAdapter();
        // Disposing the connection taken from the select command releases the one shared by all
        // four commands built above.
        using (adapter.SelectCommand.Connection)
        using (adapter)
        {
            // Runs the save through the adapter overload inside the using blocks.
            Update_tblConfig_TrunkGroupMembers(table, adapter);
        }
        }

        /// <summary>
        /// Updates the 'tblConfig_TrunkGroupMembers' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        /// <param name="connection">A valid database connection.</param>
        /// <param name="transaction">A valid database transaction.</param>
        public static void Update_tblConfig_TrunkGroupMembers(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
        // Builds an adapter bound to the caller's transaction. The adapter is not disposed here,
        // and the connection stays open or closed as the caller left it.
        SqlDataAdapter adapter = Get_tblConfig_TrunkGroupMembersAdapter(connection, transaction);
        // Hands the transaction-bound adapter to the shared save path.
        Update_tblConfig_TrunkGroupMembers(table, adapter);
        }

        /// <summary>
        /// Updates the 'tblConfig_TrunkGroupMembers' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        /// <param name="adapter">A valid database adapter.</param>
        public static void Update_tblConfig_TrunkGroupMembers(System.Data.DataTable table, SqlDataAdapter adapter)
        {
        // Key edits on membership rows go through the delete-then-upsert update command above,
        // because these rows come through as Modified, not as a delete plus an insert.
        adapter.Update(table);
        }

        #endregion
        #region Get Adapter.
     
        /// <summary>
        /// Gets the default [tblConfig_VWM_Rules] adapter.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_RulesAdapter()
        {
            // Builds a new, unopened connection on each call, with no transaction, as the members
            // default does.
            return Tables.Get_tblConfig_VWM_RulesAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Creates a new [tblConfig_VWM_Rules] adapter.
        /// </summary>
        /// <param name="connection">A valid database connection.</param>
        public static SqlDataAdapter Get_tblConfig_VWM_RulesAdapter(SqlConnection connection)
        {
            // Uses a null transaction, so the connection must not have an open local transaction
            // when the commands run.
            return Tables.Get_tblConfig_VWM_RulesAdapter(connection, null);
        }
        
        /// <summary>
        /// Creates a new [tblConfig_VWM_Rules] adapter.
        /// </summary>
        /// <param name="connection">A valid database connection.</param>
        /// <param name="transaction">A valid database transaction.</param>
        public static SqlDataAdapter Get_tblConfig_VWM_RulesAdapter(SqlConnection connection, SqlTransaction transaction)
        {
        // Same four-command layout, keyed on a single Pkey like the trunk group table.
        SqlDataAdapter buffer = new SqlDataAdapter();
        buffer.SelectCommand = new SqlCommand();
        buffer.InsertCommand = new SqlCommand();
        buffer.UpdateCommand = new SqlCommand();
        buffer.DeleteCommand = new SqlCommand();
        // Type, Groupings and FKSite are selected after the audit columns; column order here has
        // no effect on the parameter mapping, which goes by name.
        buffer.SelectCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Type], [Groupings], [FKSite] FROM tblConfig_VWM_Rules";
        buffer.SelectCommand.CommandType = CommandType.Text;
        buffer.SelectCommand.Connection = connection;
        buffer.SelectCommand.Transaction = transaction;
        // Upsert on Pkey, like the trunk group insert. Name here is sized 255 rather than the 50
        // used for trunk groups.
        buffer.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Rules] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Rules] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [Type] = @Type, [Groupings] = @Groupings, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Rules] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Type], [Groupings], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @Type, @Groupings, @FKSite);";
        buffer.InsertCommand.CommandType = CommandType.Text;
        buffer.InsertCommand.Connection = connection;
        buffer.InsertCommand.Transaction = transaction;
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        // Type is sent as a 4-byte SQL int, so the DataTable column must hold values that convert
        // to Int32.
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, "Type"));
        // Groupings is sent as non-Unicode VarChar, unlike the NVarChar text columns, and is
        // capped at 8000, the largest fixed varchar size.
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@Groupings", SqlDbType.VarChar, 8000, "Groupings"));
        buffer.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
        // Same upsert as the insert, so a modified rule whose Pkey has vanished is written back as
        // a new row.
        buffer.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Rules] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Rules] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [Type] = @Type, [Groupings] = @Groupings, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Rules] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Type], [Groupings], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @Type, @Groupings, @FKSite);";
        buffer.UpdateCommand.CommandType = CommandType.Text;
        buffer.UpdateCommand.Connection = connection;
        buffer.UpdateCommand.Transaction = transaction;
        // Every column in the SET and VALUES lists needs its parameter here; adding a column to
        // the text without one fails when the command runs.
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, "Type"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@Groupings", SqlDbType.VarChar, 8000, "Groupings"));
        buffer.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
        // Deletes by Pkey only, matching the trunk group delete.
        buffer.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Rules] WHERE [Pkey] = @Pkey";
        buffer.DeleteCommand.CommandType = CommandType.Text;
        buffer.DeleteCommand.Connection = connection;
        buffer.DeleteCommand.Transaction = transaction;
        // Pkey is the only value the delete reads from the row.
        buffer.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        // The caller is responsible for the connection carried by the returned adapter.
        return buffer;
        }

        #endregion
        #region Update Methods.

        /// <summary>
        /// Updates the 'tblConfig_VWM_Rules' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        public static void Update_tblConfig_VWM_Rules(System.Data.DataTable table)
        {
        // Owns both the adapter and its new connection for the length of the save.
        SqlDataAdapter adapter = Get_tblConfig_VWM_RulesAdapter();
        // The connection is disposed after the adapter, once Update has returned or thrown.
        using (adapter.SelectCommand.Connection)
        using (adapter)
        {
            // Delegates to the adapter overload, which does the actual save.
            Update_tblConfig_VWM_Rules(table, adapter);
        }
        }

        /// <summary>
        /// Updates the 'tblConfig_VWM_Rules' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        /// <param name="connection">A valid database connection.</param>
        /// <param name="transaction">A valid database transaction.</param>
        public static void Update_tblConfig_VWM_Rules(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
        // The caller's connection and transaction are attached to all four commands, and the
        // caller commits or rolls back.
        SqlDataAdapter adapter = Get_tblConfig_VWM_RulesAdapter(connection, transaction);
        // The adapter built here is not disposed; it holds only the caller's connection and
        // transaction.
        Update_tblConfig_VWM_Rules(table, adapter);
        }

        /// <summary>
        /// Updates the 'tblConfig_VWM_Rules' database table.
        /// </summary>
        /// <param name="table">A data table containing data to be saved.</param>
        /// <param name="adapter">A valid database adapter.</param>
        public static void Update_tblConfig_VWM_Rules(System.Data.DataTable table, SqlDataAdapter adapter)
        {
        // A row that fails, such as a datetime out of range, stops the save at that row by
        // default, leaving earlier rows written unless a surrounding transaction is rolled back.
        adapter.Update(table);
        }

        #endregion
        #region Get Adapter.
     
        /// <summary>
        /// Gets the default [tblConfig_VWM_Rules_RoutingRules] adapter.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_Rules_RoutingRulesAdapter()
        {
            // Like the other default adapters, this opens nothing: it passes a new connection from
            // ConnectionUtilty.GetConnectionString() and a null transaction, and the caller must
            // dispose that connection.
            return Tables.Get_tblConfig_VWM_Rules_RoutingRulesAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        #endregion
    }
}
