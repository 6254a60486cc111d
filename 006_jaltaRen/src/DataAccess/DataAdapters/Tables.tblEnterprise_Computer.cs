/*
 * Builds SQL Server data adapters for the tblEnterprise_Computer table and pushes DataTable
 * changes back to it, alongside entry points that produce adapters for
 * tblEnterpriseConfig_Enterprise. The adapter factory attaches four commands to one connection and
 * transaction: a select, an identical upsert for both inserts and updates, and a delete keyed on
 * Pkey. Every Update overload ends in SqlDataAdapter.Update, which sends each changed row through
 * the command matching its RowState. The overloads differ only in who supplies the connection and
 * who closes it. A table filled by this select has column names that match every parameter's
 * source column.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    
    public partial class Tables {

        /// <summary>
        /// Only wires up commands and opens nothing, so the caller owns the connection and its
        /// lifetime. A null transaction is allowed and leaves the commands outside any transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterprise_ComputerAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            
            // The explicit column list sets the column names a Fill creates. These names must stay
            // identical to the SourceColumn strings of the parameters below, or Update cannot find
            // the values.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [ComputerName], [ComputerIP], [ExchangeRouterInboundPort], [CallsWaitingIntervalSeconds], [PollingDelayMilliseconds], [AlternateDomainRoot], [DiagnosticsIntervalMinutes], [MiXMLUsername], [MiXMLPassword], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [AppTypeValue], [Domain], [MitaiBindingIP], [MaxAllowedConcurrentUpdateDownloaders] FROM tblEnterprise_Computer";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // SqlClient refuses to run a command on a connection with a pending local transaction
            // unless the command carries that same transaction. This is why each of the four
            // commands gets it.
            adapter.SelectCommand.Transaction = transaction;
            
            // Acts as an upsert rather than a plain insert. An Added row whose Pkey already exists
            // overwrites that row instead of failing on a duplicate key. For example, re-adding a
            // computer under an existing Pkey updates ComputerName and the other columns in place.
            // There is no check on ModifiedOn or other columns, so the last write wins.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterprise_Computer] WHERE [Pkey] = @Pkey) UPDATE [tblEnterprise_Computer] SET [ComputerName] = @ComputerName, [ComputerIP] = @ComputerIP, [ExchangeRouterInboundPort] = @ExchangeRouterInboundPort, [CallsWaitingIntervalSeconds] = @CallsWaitingIntervalSeconds, [PollingDelayMilliseconds] = @PollingDelayMilliseconds, [AlternateDomainRoot] = @AlternateDomainRoot, [DiagnosticsIntervalMinutes] = @DiagnosticsIntervalMinutes, [MiXMLUsername] = @MiXMLUsername, [MiXMLPassword] = @MiXMLPassword, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [AppTypeValue] = @AppTypeValue, [Domain] = @Domain, [MitaiBindingIP] = @MitaiBindingIP, [MaxAllowedConcurrentUpdateDownloaders] = @MaxAllowedConcurrentUpdateDownloaders WHERE [Pkey] = @Pkey " +
                "ELSE INSERT INTO [tblEnterprise_Computer] ([Pkey], [ComputerName], [ComputerIP], [ExchangeRouterInboundPort], [CallsWaitingIntervalSeconds], [PollingDelayMilliseconds], [AlternateDomainRoot], [DiagnosticsIntervalMinutes], [MiXMLUsername], [MiXMLPassword], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [AppTypeValue], [Domain], [MitaiBindingIP], [MaxAllowedConcurrentUpdateDownloaders]) VALUES (@Pkey, @ComputerName, @ComputerIP, @ExchangeRouterInboundPort, @CallsWaitingIntervalSeconds, @PollingDelayMilliseconds, @AlternateDomainRoot, @DiagnosticsIntervalMinutes, @MiXMLUsername, @MiXMLPassword, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @AppTypeValue, @Domain, @MitaiBindingIP, @MaxAllowedConcurrentUpdateDownloaders);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter binds by name to the DataTable column given as the last argument and
            // takes that column's value for the row being sent. For NVarChar, the Size argument
            // caps the length sent, so a 60-character ComputerName is cut to 50.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ComputerName", System.Data.SqlDbType.NVarChar, 50, "ComputerName"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ComputerIP", System.Data.SqlDbType.NVarChar, 50, "ComputerIP"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExchangeRouterInboundPort", System.Data.SqlDbType.Int, 4, "ExchangeRouterInboundPort"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallsWaitingIntervalSeconds", System.Data.SqlDbType.Int, 4, "CallsWaitingIntervalSeconds"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PollingDelayMilliseconds", System.Data.SqlDbType.Int, 4, "PollingDelayMilliseconds"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AlternateDomainRoot", System.Data.SqlDbType.NVarChar, 255, "AlternateDomainRoot"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DiagnosticsIntervalMinutes", System.Data.SqlDbType.Int, 4, "DiagnosticsIntervalMinutes"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiXMLUsername", System.Data.SqlDbType.NVarChar, 50, "MiXMLUsername"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiXMLPassword", System.Data.SqlDbType.NVarChar, 50, "MiXMLPassword"));
            // SqlDbType.DateTime only holds dates from 1753 on, so a row holding DateTime.MinValue
            // here makes the update throw instead of saving.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AppTypeValue", System.Data.SqlDbType.Int, 4, "AppTypeValue"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Domain", System.Data.SqlDbType.NVarChar, 300, "Domain"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MitaiBindingIP", System.Data.SqlDbType.NVarChar, 50, "MitaiBindingIP"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxAllowedConcurrentUpdateDownloaders", System.Data.SqlDbType.Int, 4, "MaxAllowedConcurrentUpdateDownloaders"));
            
            // Uses the same upsert text as the insert command. A Modified row whose record was
            // deleted elsewhere is therefore inserted again, not reported as a concurrency
            // conflict, because one row is affected in either branch for a unique Pkey.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterprise_Computer] WHERE [Pkey] = @Pkey) UPDATE [tblEnterprise_Computer] SET [ComputerName] = @ComputerName, [ComputerIP] = @ComputerIP, [ExchangeRouterInboundPort] = @ExchangeRouterInboundPort, [CallsWaitingIntervalSeconds] = @CallsWaitingIntervalSeconds, [PollingDelayMilliseconds] = @PollingDelayMilliseconds, [AlternateDomainRoot] = @AlternateDomainRoot, [DiagnosticsIntervalMinutes] = @DiagnosticsIntervalMinutes, [MiXMLUsername] = @MiXMLUsername, [MiXMLPassword] = @MiXMLPassword, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [AppTypeValue] = @AppTypeValue, [Domain] = @Domain, [MitaiBindingIP] = @MitaiBindingIP, [MaxAllowedConcurrentUpdateDownloaders] = @MaxAllowedConcurrentUpdateDownloaders WHERE [Pkey] = @Pkey " +
                "ELSE INSERT INTO [tblEnterprise_Computer] ([Pkey], [ComputerName], [ComputerIP], [ExchangeRouterInboundPort], [CallsWaitingIntervalSeconds], [PollingDelayMilliseconds], [AlternateDomainRoot], [DiagnosticsIntervalMinutes], [MiXMLUsername], [MiXMLPassword], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [AppTypeValue], [Domain], [MitaiBindingIP], [MaxAllowedConcurrentUpdateDownloaders]) VALUES (@Pkey, @ComputerName, @ComputerIP, @ExchangeRouterInboundPort, @CallsWaitingIntervalSeconds, @PollingDelayMilliseconds, @AlternateDomainRoot, @DiagnosticsIntervalMinutes, @MiXMLUsername, @MiXMLPassword, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @AppTypeValue, @Domain, @MitaiBindingIP, @MaxAllowedConcurrentUpdateDownloaders);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These are new parameter objects, not the insert command's. A SqlParameter can belong
            // to only one parameter collection, and adding the same instance twice throws.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ComputerName", System.Data.SqlDbType.NVarChar, 50, "ComputerName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ComputerIP", System.Data.SqlDbType.NVarChar, 50, "ComputerIP"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExchangeRouterInboundPort", System.Data.SqlDbType.Int, 4, "ExchangeRouterInboundPort"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallsWaitingIntervalSeconds", System.Data.SqlDbType.Int, 4, "CallsWaitingIntervalSeconds"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PollingDelayMilliseconds", System.Data.SqlDbType.Int, 4, "PollingDelayMilliseconds"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AlternateDomainRoot", System.Data.SqlDbType.NVarChar, 255, "AlternateDomainRoot"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DiagnosticsIntervalMinutes", System.Data.SqlDbType.Int, 4, "DiagnosticsIntervalMinutes"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiXMLUsername", System.Data.SqlDbType.NVarChar, 50, "MiXMLUsername"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiXMLPassword", System.Data.SqlDbType.NVarChar, 50, "MiXMLPassword"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AppTypeValue", System.Data.SqlDbType.Int, 4, "AppTypeValue"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Domain", System.Data.SqlDbType.NVarChar, 300, "Domain"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MitaiBindingIP", System.Data.SqlDbType.NVarChar, 50, "MitaiBindingIP"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxAllowedConcurrentUpdateDownloaders", System.Data.SqlDbType.Int, 4, "MaxAllowedConcurrentUpdateDownloaders"));
            
            // Matches on Pkey alone. If the row is already gone, zero rows are affected, and
            // SqlDataAdapter.Update raises a DBConcurrencyException for that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterprise_Computer] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // The delete needs only the key, taken from the Pkey column of the row marked Deleted.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }

        #region Update

        /// <summary>
        /// Uses the parameterless adapter overload and owns whatever connection it carries. The
        /// nested using blocks dispose the adapter first and then the select command's connection,
        /// which the insert, update and delete commands built by the factory share.
        /// SqlDataAdapter.Update opens a closed connection itself and closes it afterwards, so
        /// nothing is opened here.
        /// </summary>
        public static void Update_tblEnterprise_Computer(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblEnterprise_ComputerAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblEnterprise_Computer((table), adapter);
            }
        }

        /// <summary>
        /// Works on the caller's connection and transaction and disposes neither. Committing or
        /// rolling back, and closing the connection, stay with the caller. Passing the transaction
        /// used for related writes lets this table's changes commit or roll back together with
        /// them.
        /// </summary>
        public static void Update_tblEnterprise_Computer(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblEnterprise_ComputerAdapter((connection), (transaction));
            Update_tblEnterprise_Computer((table), adapter);
        }

        /// <summary>
        /// Shared end point of the other overloads, and usable directly with any adapter whose
        /// commands have this shape.
        /// </summary>
        public static void Update_tblEnterprise_Computer(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Sends Added, Modified and Deleted rows one at a time through the matching command
            // and accepts each row's changes once it succeeds, leaving Unchanged rows alone. An
            // error stops the loop with an exception. Rows sent before it stay written unless a
            // transaction around the call is rolled back.
            adapter.Update(table);
        }

        #endregion

        #region SELECT adapter builder

        #region Select_tblEnterpriseConfig_EnterpriseAdapter

        /// <summary>
        /// Creates a new connection from ConnectionUtilty.GetConnectionString() and passes a null
        /// transaction. The returned adapter's caller must dispose that connection, as the
        /// tblEnterprise_Computer update does with its own adapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_EnterpriseAdapter() {
            return Get_tblEnterpriseConfig_EnterpriseAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        /// <summary>
        /// Reuses the given connection without a transaction. The connection stays the caller's to
        /// open, close and dispose.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_EnterpriseAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblEnterpriseConfig_EnterpriseAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        #endregion
        #endregion
    }
}
