/*
 * Builds SqlDataAdapter objects that read and save two configuration tables, routing rules and
 * rule variables, and starts the same setup for a condition-branches table. For each table, the
 * shorter Get overloads fill in a new connection or a null transaction and pass it to the full
 * builder. The full builder wires SELECT, INSERT, UPDATE and DELETE commands to one shared
 * connection and transaction. The three Update overloads then narrow down to a single
 * adapter.Update call, and they differ only in who supplies and disposes the connection. INSERT
 * and UPDATE run the same upsert SQL keyed on PKey, so a row is saved whether or not its key
 * already exists.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        #region tblConfig_VWM_Rules_RoutingRulesAdapter

            /// <summary>
            /// Passes a null transaction, so every command runs under the connection's autocommit.
            /// SqlClient rejects a command with no Transaction set when the connection already has
            /// a local transaction open, so use the two-argument overload in that case.
            /// </summary>
            public static SqlDataAdapter Get_tblConfig_VWM_Rules_RoutingRulesAdapter(
                SqlConnection connection)
            {
                return Get_tblConfig_VWM_Rules_RoutingRulesAdapter(connection, (SqlTransaction)null);
            }

            /// <summary>
            /// The adapter does not open the connection. Fill and Update open a closed connection
            /// themselves and close it again when they finish, while an already open connection is
            /// left open. The caller keeps ownership of the connection, the transaction and the
            /// returned adapter.
            /// </summary>
            public static SqlDataAdapter Get_tblConfig_VWM_Rules_RoutingRulesAdapter(
                SqlConnection connection,
                SqlTransaction transaction)
            {
                // Each command must be created before its properties are set below, because a new
                // SqlDataAdapter has no commands of its own.
                SqlDataAdapter _localAdapter = new SqlDataAdapter();
                _localAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
                _localAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
                _localAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
                _localAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

                // The selected column names become the DataTable column names that the parameters
                // below use as source columns. If a column is added here, it also needs a matching
                // parameter and a matching SQL clause in both upsert texts.
                _localAdapter.SelectCommand.CommandText = @"SELECT [PKey], [FKRule], [Value], [Type], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Operator], [CreatedByClientId], [ModifiedByClientId], [DisplayValue], [SequenceNumber] FROM tblConfig_VWM_Rules_RoutingRules";
                _localAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.SelectCommand.Connection = connection;
                _localAdapter.SelectCommand.Transaction = transaction;

                // This is an upsert rather than a plain insert. If a row with state Added has a
                // PKey that is already stored, the UPDATE branch overwrites that row, CreatedOn
                // and CreatedBy included, and no duplicate-key error is raised.
                _localAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [PKey] FROM [tblConfig_VWM_Rules_RoutingRules] WHERE [PKey] = @PKey) UPDATE [tblConfig_VWM_Rules_RoutingRules] SET [FKRule] = @FKRule, [Value] = @Value, [Type] = @Type, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Operator] = @Operator, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [DisplayValue] = @DisplayValue, [SequenceNumber] = @SequenceNumber WHERE [PKey] = @PKey ELSE INSERT INTO [tblConfig_VWM_Rules_RoutingRules] ([PKey], [FKRule], [Value], [Type], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Operator], [CreatedByClientId], [ModifiedByClientId], [DisplayValue], [SequenceNumber]) VALUES (@PKey, @FKRule, @Value, @Type, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Operator, @CreatedByClientId, @ModifiedByClientId, @DisplayValue, @SequenceNumber);";
                _localAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.InsertCommand.Connection = connection;
                _localAdapter.InsertCommand.Transaction = transaction;

                // The fourth argument names the DataTable source column, and the adapter copies
                // the row's value from that column into the parameter. SqlClient binds parameters
                // by name, so their order does not need to follow the SQL text.
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16 ,"PKey"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKRule"));
                // 1073741823 is 2^30 − 1, the largest character count an ntext value can hold.
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.NText, 1073741823 ,"Value"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4 ,"Type"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8 ,"CreatedOn"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255 ,"CreatedBy"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8 ,"ModifiedOn"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255 ,"ModifiedBy"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operator", System.Data.SqlDbType.Int, 4 ,"Operator"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"CreatedByClientId"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"ModifiedByClientId"));
                // DisplayValue goes out as non-Unicode varchar with a size of 8000, the largest
                // varchar length short of varchar(max). Value, by contrast, is sent as Unicode
                // ntext.
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayValue", System.Data.SqlDbType.VarChar, 8000 ,"DisplayValue"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SequenceNumber", System.Data.SqlDbType.Int, 4 ,"SequenceNumber"));

                // UPDATE carries the same upsert text, and its WHERE clause matches on PKey alone.
                // A Modified row whose record was deleted in the database is therefore inserted
                // again, and a stale edit overwrites newer data because original values are never
                // compared.
                _localAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [PKey] FROM [tblConfig_VWM_Rules_RoutingRules] WHERE [PKey] = @PKey) UPDATE [tblConfig_VWM_Rules_RoutingRules] SET [FKRule] = @FKRule, [Value] = @Value, [Type] = @Type, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Operator] = @Operator, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [DisplayValue] = @DisplayValue, [SequenceNumber] = @SequenceNumber WHERE [PKey] = @PKey ELSE INSERT INTO [tblConfig_VWM_Rules_RoutingRules] ([PKey], [FKRule], [Value], [Type], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Operator], [CreatedByClientId], [ModifiedByClientId], [DisplayValue], [SequenceNumber]) VALUES (@PKey, @FKRule, @Value, @Type, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Operator, @CreatedByClientId, @ModifiedByClientId, @DisplayValue, @SequenceNumber);";
                _localAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.UpdateCommand.Connection = connection;
                _localAdapter.UpdateCommand.Transaction = transaction;

                // This list repeats the INSERT parameters as new objects. A SqlParameter can
                // belong to only one parameter collection, so the instances above cannot be
                // shared.
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16 ,"PKey"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKRule"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.NText, 1073741823 ,"Value"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4 ,"Type"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8 ,"CreatedOn"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255 ,"CreatedBy"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8 ,"ModifiedOn"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255 ,"ModifiedBy"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operator", System.Data.SqlDbType.Int, 4 ,"Operator"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"CreatedByClientId"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"ModifiedByClientId"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayValue", System.Data.SqlDbType.VarChar, 8000 ,"DisplayValue"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SequenceNumber", System.Data.SqlDbType.Int, 4 ,"SequenceNumber"));

                // The delete matches on PKey only. If no stored row has that key, zero rows are
                // affected, and during Update that raises a DBConcurrencyException.
                _localAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_VWM_Rules_RoutingRules] WHERE [PKey] = @PKey";
                _localAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.DeleteCommand.Connection = connection;
                _localAdapter.DeleteCommand.Transaction = transaction;

                _localAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16 ,"PKey"));
                // The adapter comes back unopened and not yet used, and no command has been
                // executed at this point.
                return _localAdapter;
            }

            /// <summary>
            /// Saves the table with a connection built from the connection string, so the caller
            /// needs no connection of its own.
            /// </summary>
            public static void Update_tblConfig_VWM_Rules_RoutingRules(DataTable table)
            {
                // This uses a parameterless overload that builds its own connection. That
                // connection is disposed here, with the adapter, once the save ends.
                SqlDataAdapter _localAdapter = Get_tblConfig_VWM_Rules_RoutingRulesAdapter();
                // The connection is taken from SelectCommand because all four commands share it.
                // The inner using disposes the adapter first, and the outer using then disposes
                // the connection, even when Update throws.
                using (_localAdapter.SelectCommand.Connection)
                using (_localAdapter)
                {
                    // The connection is still closed here, so adapter.Update opens it for the save
                    // and closes it again afterwards.
                    Update_tblConfig_VWM_Rules_RoutingRules(table, _localAdapter);
                }
            }

            /// <summary>
            /// The caller's connection and transaction are used and left open, so the caller must
            /// commit or roll back. The adapter built here is not disposed.
            /// </summary>
            public static void Update_tblConfig_VWM_Rules_RoutingRules(DataTable table, SqlConnection connection, SqlTransaction transaction)
            {
                SqlDataAdapter _localAdapter = Get_tblConfig_VWM_Rules_RoutingRulesAdapter(connection, transaction);
                Update_tblConfig_VWM_Rules_RoutingRules(table, _localAdapter);
            }

            /// <summary>
            /// All three save paths end in this overload, so any code that has to act on every save
            /// belongs here.
            /// </summary>
            public static void Update_tblConfig_VWM_Rules_RoutingRules(DataTable table, SqlDataAdapter adapter)
            {
                // Each row is sent according to its RowState: Added rows use InsertCommand,
                // Modified rows UpdateCommand and Deleted rows DeleteCommand, while Unchanged rows
                // are skipped. An empty table, or one that holds only Unchanged rows, sends
                // nothing. A row that saves successfully gets AcceptChanges. The first failure
                // throws, which leaves that row and the rows after it still pending. The count of
                // rows that Update returns is discarded.
                adapter.Update(table);
            }
        #endregion

        #region tblConfig_VWM_Rules_VariablesAdapter

            /// <summary>
            /// Creates a new SqlConnection that is never opened, and whoever calls this overload
            /// owns and must dispose that connection. The table-only Update overload disposes it
            /// through SelectCommand.Connection.
            /// </summary>
            public static SqlDataAdapter Get_tblConfig_VWM_Rules_VariablesAdapter()
            {
                return Get_tblConfig_VWM_Rules_VariablesAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), (System.Data.SqlClient.SqlTransaction)null);
            }

            public static SqlDataAdapter Get_tblConfig_VWM_Rules_VariablesAdapter(
                SqlConnection connection)
            {
                // Passes a null transaction, just like the one-argument routing-rules overload, so
                // the same autocommit rule applies.
                return Get_tblConfig_VWM_Rules_VariablesAdapter(connection, (SqlTransaction)null);
            }

            /// <summary>
            /// Builds the adapter in the same way as the routing-rules builder, but with 11
            /// columns. FKRule and FKCallVariable are uniqueidentifier columns in this table, and
            /// there is no SequenceNumber or DisplayValue column.
            /// </summary>
            public static SqlDataAdapter Get_tblConfig_VWM_Rules_VariablesAdapter(
                SqlConnection connection,
                SqlTransaction transaction)
            {
                SqlDataAdapter _localAdapter = new SqlDataAdapter();
                _localAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
                _localAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
                _localAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
                _localAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

                // These 11 column names must match the parameter source columns below, one for
                // one.
                _localAdapter.SelectCommand.CommandText = @"SELECT [PKey], [FKRule], [FKCallVariable], [Action], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_VWM_Rules_Variables";
                _localAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.SelectCommand.Connection = connection;
                _localAdapter.SelectCommand.Transaction = transaction;

                // This upsert works like the one for routing rules: an Added row whose PKey is
                // already stored updates that row instead of failing.
                _localAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [PKey] FROM [tblConfig_VWM_Rules_Variables] WHERE [PKey] = @PKey) UPDATE [tblConfig_VWM_Rules_Variables] SET [FKRule] = @FKRule, [FKCallVariable] = @FKCallVariable, [Action] = @Action, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [PKey] = @PKey ELSE INSERT INTO [tblConfig_VWM_Rules_Variables] ([PKey], [FKRule], [FKCallVariable], [Action], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@PKey, @FKRule, @FKCallVariable, @Action, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
                _localAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.InsertCommand.Connection = connection;
                _localAdapter.InsertCommand.Transaction = transaction;

                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16 ,"PKey"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKRule"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallVariable", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKCallVariable"));
                // Action is sent as non-Unicode varchar with a size of 8000.
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Action", System.Data.SqlDbType.VarChar, 8000 ,"Action"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8 ,"CreatedOn"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255 ,"CreatedBy"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8 ,"ModifiedOn"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255 ,"ModifiedBy"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"CreatedByClientId"));
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"ModifiedByClientId"));
                // FKSite comes last in both the SELECT and the upsert, but parameters bind by
                // name, so the order of this list has no effect.
                _localAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKSite"));

                // The same upsert text serves UPDATE, so a Modified row whose record has been
                // deleted is written back, and no concurrency error is raised.
                _localAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [PKey] FROM [tblConfig_VWM_Rules_Variables] WHERE [PKey] = @PKey) UPDATE [tblConfig_VWM_Rules_Variables] SET [FKRule] = @FKRule, [FKCallVariable] = @FKCallVariable, [Action] = @Action, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [PKey] = @PKey ELSE INSERT INTO [tblConfig_VWM_Rules_Variables] ([PKey], [FKRule], [FKCallVariable], [Action], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@PKey, @FKRule, @FKCallVariable, @Action, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
                _localAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.UpdateCommand.Connection = connection;
                _localAdapter.UpdateCommand.Transaction = transaction;

                // These are new parameter objects, because the INSERT parameters are already held
                // by InsertCommand's collection.
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16 ,"PKey"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKRule"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallVariable", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKCallVariable"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Action", System.Data.SqlDbType.VarChar, 8000 ,"Action"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8 ,"CreatedOn"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255 ,"CreatedBy"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8 ,"ModifiedOn"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255 ,"ModifiedBy"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"CreatedByClientId"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16 ,"ModifiedByClientId"));
                _localAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16 ,"FKSite"));

                // Deleting by PKey alone means a key that is already gone affects zero rows, and
                // Update then throws a DBConcurrencyException.
                _localAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_VWM_Rules_Variables] WHERE [PKey] = @PKey";
                _localAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                _localAdapter.DeleteCommand.Connection = connection;
                _localAdapter.DeleteCommand.Transaction = transaction;

                _localAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16 ,"PKey"));
                return _localAdapter;
            }

            /// <summary>
            /// Builds a private adapter with its own connection, saves the table, and disposes
            /// both, just as the routing-rules version does.
            /// </summary>
            public static void Update_tblConfig_VWM_Rules_Variables(DataTable table)
            {
                SqlDataAdapter _localAdapter = Get_tblConfig_VWM_Rules_VariablesAdapter();
                // The adapter is disposed before the connection, and both are disposed whether or
                // not Update succeeds.
                using (_localAdapter.SelectCommand.Connection)
                using (_localAdapter)
                {
                    Update_tblConfig_VWM_Rules_Variables(table, _localAdapter);
                }
            }

            /// <summary>
            /// Runs the save in the caller's transaction, which lets a variables save commit or
            /// roll back together with a routing-rules save that uses the same connection and
            /// transaction.
            /// </summary>
            public static void Update_tblConfig_VWM_Rules_Variables(DataTable table, SqlConnection connection, SqlTransaction transaction)
            {
                SqlDataAdapter _localAdapter = Get_tblConfig_VWM_Rules_VariablesAdapter(connection, transaction);
                Update_tblConfig_VWM_Rules_Variables(table, _localAdapter);
            }

            public static void Update_tblConfig_VWM_Rules_Variables(DataTable table, SqlDataAdapter adapter)
            {
                // Rows are sent by RowState, as in the routing-rules save: Added rows are
                // inserted, Modified rows updated, Deleted rows removed and Unchanged rows
                // skipped. The returned row count is dropped.
                adapter.Update(table);
            }
        #endregion

        #region tblConfig_VWM_ConditionBranchesAdapter

            /// <summary>
            /// Creates a new SqlConnection that is not opened, and the caller of this overload must
            /// dispose it.
            /// </summary>
            public static SqlDataAdapter Get_tblConfig_VWM_ConditionBranchesAdapter()
            {
                return Get_tblConfig_VWM_ConditionBranchesAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), (System.Data.SqlClient.SqlTransaction)null);
            }

            /// <summary>
            /// Passes a null transaction to the two-argument overload, so the commands run under
            /// autocommit on the connection given.
            /// </summary>
            public static SqlDataAdapter Get_tblConfig_VWM_ConditionBranchesAdapter(
                SqlConnection connection)
            {
                return Get_tblConfig_VWM_ConditionBranchesAdapter(connection, (SqlTransaction)null);
            }
        #endregion
    }
}
