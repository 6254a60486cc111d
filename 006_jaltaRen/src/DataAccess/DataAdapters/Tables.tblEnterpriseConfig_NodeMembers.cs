/*
 * Builds a SqlDataAdapter for tblEnterpriseConfig_NodeMembers and saves DataTable changes through
 * it, matching rows by their Pkey GUID. The parameterless adapter overload creates a fresh,
 * unopened connection from the configured connection string, and the one-argument overload
 * supplies a null transaction. Both end in the full builder, which ties every command to the same
 * connection and transaction. The Update overloads then either own and dispose that connection,
 * reuse the caller's connection and transaction, or run an adapter given to them.
 */
using System;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// The new connection is neither opened nor disposed here, so whoever calls this takes
        /// ownership of it, as the table-only Update overload does through
        /// SelectCommand.Connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_NodeMembersAdapter()
        {
            return Get_tblEnterpriseConfig_NodeMembersAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_NodeMembersAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblEnterpriseConfig_NodeMembersAdapter(connection, null);
        }

        /// <summary>
        /// Wires the select, insert, update and delete commands to one connection and transaction;
        /// nothing runs until Fill or Update is called on the result.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_NodeMembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter datAdapter = new System.Data.SqlClient.SqlDataAdapter();

            datAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            datAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            datAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            datAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Reads every row with no filter. The selected columns are the same fourteen that the
            // insert and update parameters map, so a filled table can be saved back unchanged.
            datAdapter.SelectCommand.CommandText = "SELECT [Pkey], [FKComputer], [FKNode], [Priority], [Threshold], [ApplicationId], [ApplicationGruu], [TrustedApplicationPort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_NodeMembers";//select
            datAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.SelectCommand.Connection = connection;
            datAdapter.SelectCommand.Transaction = transaction;

            // Although this is the insert command, it updates the row when its Pkey already exists
            // and inserts otherwise. Re-adding a row with a known Pkey therefore replaces the
            // stored values instead of raising a primary-key error.
            datAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_NodeMembers] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_NodeMembers] SET [FKComputer] = @FKComputer, [FKNode] = @FKNode, [Priority] = @Priority, [Threshold] = @Threshold, [ApplicationId] = @ApplicationId, [ApplicationGruu] = @ApplicationGruu, [TrustedApplicationPort] = @TrustedApplicationPort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_NodeMembers] ([Pkey], [FKComputer], [FKNode], [Priority], [Threshold], [ApplicationId], [ApplicationGruu], [TrustedApplicationPort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKComputer, @FKNode, @Priority, @Threshold, @ApplicationId, @ApplicationGruu, @TrustedApplicationPort, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            datAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.InsertCommand.Connection = connection;
            datAdapter.InsertCommand.Transaction = transaction;
            // Each parameter takes its value from the row column named last. FKComputer and FKNode
            // are bound as uniqueidentifier, like Pkey.
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKComputer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Threshold", System.Data.SqlDbType.Int, 4, "Threshold"));
            // ApplicationId and ApplicationGruu are capped at 250 characters, unlike the 255 of
            // the audit name columns; longer values are truncated when sent.
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationId", System.Data.SqlDbType.NVarChar, 250, "ApplicationId"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationGruu", System.Data.SqlDbType.NVarChar, 250, "ApplicationGruu"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrustedApplicationPort", System.Data.SqlDbType.Int, 4, "TrustedApplicationPort"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            datAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // The update command repeats the upsert, so a Modified row deleted elsewhere
            // reappears. Original column values are never compared, so the last save wins.
            datAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_NodeMembers] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_NodeMembers] SET [FKComputer] = @FKComputer, [FKNode] = @FKNode, [Priority] = @Priority, [Threshold] = @Threshold, [ApplicationId] = @ApplicationId, [ApplicationGruu] = @ApplicationGruu, [TrustedApplicationPort] = @TrustedApplicationPort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_NodeMembers] ([Pkey], [FKComputer], [FKNode], [Priority], [Threshold], [ApplicationId], [ApplicationGruu], [TrustedApplicationPort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKComputer, @FKNode, @Priority, @Threshold, @ApplicationId, @ApplicationGruu, @TrustedApplicationPort, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            datAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.UpdateCommand.Connection = connection;
            datAdapter.UpdateCommand.Transaction = transaction;
            // These parameters are new objects rather than the insert command's, since one
            // SqlParameter cannot be in two collections.
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKComputer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Threshold", System.Data.SqlDbType.Int, 4, "Threshold"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationId", System.Data.SqlDbType.NVarChar, 250, "ApplicationId"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationGruu", System.Data.SqlDbType.NVarChar, 250, "ApplicationGruu"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrustedApplicationPort", System.Data.SqlDbType.Int, 4, "TrustedApplicationPort"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            datAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // A delete whose Pkey no longer exists affects no rows, and by default the adapter
            // reports that by throwing DBConcurrencyException.
            datAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_NodeMembers] WHERE [Pkey] = @Pkey";
            datAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            datAdapter.DeleteCommand.Connection = connection;
            datAdapter.DeleteCommand.Transaction = transaction;
            datAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return datAdapter;
        }

        /// <summary>
        /// Saves on a connection created and owned by this call, outside any caller's transaction.
        /// </summary>
        public static void Update_tblEnterpriseConfig_NodeMembers(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter datAdapter = Get_tblEnterpriseConfig_NodeMembersAdapter();

            // The SelectCommand's connection is the one all commands share, so disposing it
            // releases the connection made by the parameterless overload, even if Update throws.
            using (datAdapter.SelectCommand.Connection)
            using (datAdapter)
            {
                Update_tblEnterpriseConfig_NodeMembers(table, datAdapter);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction and disposes neither, so the caller can
        /// save several tables and commit them together.
        /// </summary>
        public static void Update_tblEnterpriseConfig_NodeMembers(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter datAdapter = Get_tblEnterpriseConfig_NodeMembersAdapter(connection, transaction);

            Update_tblEnterpriseConfig_NodeMembers(table, datAdapter);
        }

        public static void Update_tblEnterpriseConfig_NodeMembers(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Applies inserts, updates and deletes according to each row's state. The connection
            // is opened and closed only if it was closed, and each row's changes are accepted once
            // its command succeeds; rows after a failing one stay pending.
            adapter.Update(table);
        }


    }
}
