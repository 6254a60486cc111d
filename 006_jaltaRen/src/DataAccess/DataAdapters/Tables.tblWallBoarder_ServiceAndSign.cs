/*
 * Builds SqlDataAdapter objects for the tblWallBoarder_Service, tblWallBoarder_Sign and
 * tblWallBoarder_SignGroup tables and saves DataTable changes back to them, and also provides two
 * adapter factories for tblWallBoarder_Variable. Every table follows the same pattern. A factory
 * binds a select of all columns, an upsert used for both inserts and updates, and a delete by key
 * to one shared connection and optional transaction. The Update overloads all funnel into the one
 * taking an adapter, which calls SqlDataAdapter.Update. The single-argument Update disposes the
 * connection it gets from the parameterless factory, while the overload taking a connection and
 * transaction leaves their lifetime, commit and rollback to the caller.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_Service table
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_ServiceAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Four separate commands are created so each can hold its own text and parameters. All
            // four receive the same connection and transaction below, which lets one Update call
            // run every row's statement inside the caller's transaction.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Reads every row with no filter or ordering, so a Fill loads the whole table and row
            // order is whatever the server returns. These column names are the DataTable columns
            // that the parameter mappings below read from.
            adapter.SelectCommand.CommandText = @"SELECT [FKSite], [FKComputerName], [DateAssigned], [OnLine], [PriorityMessageActive], [FKPriorityMessage], [dbLastLoaded], [dbLoadedLog], [ErrorsInResponding], [PriorityMessageBeep], [CountDown] FROM tblWallBoarder_Service";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // The insert text is an upsert keyed on FKSite: if a row with that key already exists
            // it is overwritten, otherwise a new row is inserted. For example, an Added row with
            // FKSite G and CountDown 30, saved while the database already holds G with CountDown
            // 10, leaves G holding 30 instead of raising a duplicate-key error.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKSite] FROM [tblWallBoarder_Service] WHERE [FKSite] = @FKSite) UPDATE [tblWallBoarder_Service] SET [FKComputerName] = @FKComputerName, [DateAssigned] = @DateAssigned, [OnLine] = @OnLine, [PriorityMessageActive] = @PriorityMessageActive, [FKPriorityMessage] = @FKPriorityMessage, [dbLastLoaded] = @dbLastLoaded, [dbLoadedLog] = @dbLoadedLog, [ErrorsInResponding] = @ErrorsInResponding, [PriorityMessageBeep] = @PriorityMessageBeep, [CountDown] = @CountDown WHERE [FKSite] = @FKSite ELSE INSERT INTO [tblWallBoarder_Service] ([FKSite], [FKComputerName], [DateAssigned], [OnLine], [PriorityMessageActive], [FKPriorityMessage], [dbLastLoaded], [dbLoadedLog], [ErrorsInResponding], [PriorityMessageBeep], [CountDown]) VALUES (@FKSite, @FKComputerName, @DateAssigned, @OnLine, @PriorityMessageActive, @FKPriorityMessage, @dbLastLoaded, @dbLoadedLog, @ErrorsInResponding, @PriorityMessageBeep, @CountDown);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            // The transaction is set on every command because SqlClient refuses to run a command
            // on a connection with a pending local transaction unless the command is enlisted in
            // it.
            adapter.InsertCommand.Transaction = transaction;
            // The last argument of each parameter is the DataTable column it reads from, and
            // during Update the adapter copies that column's value from the row being saved. A
            // DBNull in the row is sent as SQL NULL. The sizes line up with the storage widths: 16
            // for uniqueidentifier, 8 for datetime, 4 for int and 1 for bit.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKComputerName", SqlDbType.UniqueIdentifier, 16, "FKComputerName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DateAssigned", SqlDbType.DateTime, 8, "DateAssigned"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@OnLine", SqlDbType.Bit, 1, "OnLine"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PriorityMessageActive", SqlDbType.Bit, 1, "PriorityMessageActive"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKPriorityMessage", SqlDbType.UniqueIdentifier, 16, "FKPriorityMessage"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@dbLastLoaded", SqlDbType.DateTime, 8, "dbLastLoaded"));
            // dbLoadedLog is the only string column in this table and is declared as nvarchar with
            // a size of 2000 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@dbLoadedLog", SqlDbType.NVarChar, 2000, "dbLoadedLog"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ErrorsInResponding", SqlDbType.Int, 4, "ErrorsInResponding"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PriorityMessageBeep", SqlDbType.Bit, 1, "PriorityMessageBeep"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CountDown", SqlDbType.Int, 4, "CountDown"));

            // The update text is identical to the insert text, so a Modified row is also written
            // as an upsert. If its FKSite no longer exists in the database, the row is inserted
            // again rather than affecting zero rows. The key is matched on the row's current
            // FKSite value, so editing FKSite in the DataTable makes the statement target the new
            // key and leaves any row under the old key as it was.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [FKSite] FROM [tblWallBoarder_Service] WHERE [FKSite] = @FKSite) UPDATE [tblWallBoarder_Service] SET [FKComputerName] = @FKComputerName, [DateAssigned] = @DateAssigned, [OnLine] = @OnLine, [PriorityMessageActive] = @PriorityMessageActive, [FKPriorityMessage] = @FKPriorityMessage, [dbLastLoaded] = @dbLastLoaded, [dbLoadedLog] = @dbLoadedLog, [ErrorsInResponding] = @ErrorsInResponding, [PriorityMessageBeep] = @PriorityMessageBeep, [CountDown] = @CountDown WHERE [FKSite] = @FKSite ELSE INSERT INTO [tblWallBoarder_Service] ([FKSite], [FKComputerName], [DateAssigned], [OnLine], [PriorityMessageActive], [FKPriorityMessage], [dbLastLoaded], [dbLoadedLog], [ErrorsInResponding], [PriorityMessageBeep], [CountDown]) VALUES (@FKSite, @FKComputerName, @DateAssigned, @OnLine, @PriorityMessageActive, @FKPriorityMessage, @dbLastLoaded, @dbLoadedLog, @ErrorsInResponding, @PriorityMessageBeep, @CountDown);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // This set must mirror the insert parameters exactly, because the shared batch
            // references all eleven names in both its UPDATE and INSERT branches. If one is
            // removed here, SQL Server rejects the batch for an undeclared variable.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKComputerName", SqlDbType.UniqueIdentifier, 16, "FKComputerName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateAssigned", SqlDbType.DateTime, 8, "DateAssigned"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OnLine", SqlDbType.Bit, 1, "OnLine"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PriorityMessageActive", SqlDbType.Bit, 1, "PriorityMessageActive"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKPriorityMessage", SqlDbType.UniqueIdentifier, 16, "FKPriorityMessage"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@dbLastLoaded", SqlDbType.DateTime, 8, "dbLastLoaded"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@dbLoadedLog", SqlDbType.NVarChar, 2000, "dbLoadedLog"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ErrorsInResponding", SqlDbType.Int, 4, "ErrorsInResponding"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PriorityMessageBeep", SqlDbType.Bit, 1, "PriorityMessageBeep"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CountDown", SqlDbType.Int, 4, "CountDown"));

            // The delete matches on FKSite alone and compares no other column, so the stored row
            // is removed even if its values changed after it was loaded. If the key is already
            // gone, the statement affects no rows, and by default the adapter reports that as a
            // concurrency violation and stops the update.
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblWallBoarder_Service] WHERE [FKSite] = @FKSite";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // For a row in the Deleted state the adapter takes the row's original FKSite, because
            // a deleted row has no current values.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // The connection is returned unopened, so the caller decides when it opens and who
            // disposes the connection and the adapter.
            return adapter;
        }
        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>

        public static void Update_tblWallBoarder_Service(DataTable table)
        {
            // The adapter comes from the parameterless factory, so its connection is not one the
            // caller supplied.
            SqlDataAdapter adapter = Get_tblWallBoarder_ServiceAdapter();
            // The nested using blocks dispose the adapter first and then the connection held by
            // its select command. Since all four commands share that connection, this releases it
            // for every command. An exception thrown by the update still passes through both
            // disposals before it propagates.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // No transaction is involved on this path, so each row's statement commits on its
                // own, and rows written before a failing row stay written.
                Update_tblWallBoarder_Service(table, adapter);
            }
        }
        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public static void Update_tblWallBoarder_Service(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // A fresh adapter is built on the caller's connection and transaction, and nothing is
            // disposed here because both belong to the caller. The caller must commit or roll back
            // after this returns. The transaction has to belong to the same connection, otherwise
            // the commands fail when they run.
            SqlDataAdapter adapter = Get_tblWallBoarder_ServiceAdapter(connection, transaction);
            Update_tblWallBoarder_Service(table, adapter);
        }

        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="adapter"></param>

        public static void Update_tblWallBoarder_Service(DataTable table, SqlDataAdapter adapter)
        {
            // Update walks the table's changed rows: Added rows run InsertCommand, Modified rows
            // run UpdateCommand and Deleted rows run DeleteCommand. Unchanged rows send nothing,
            // so a table with no pending changes makes no database calls. Rows saved successfully
            // have their changes accepted. If the connection is closed, Update opens it for the
            // call and closes it afterwards. The returned row count is discarded here.
            adapter.Update(table);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_Sign table
        /// </summary>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_SignAdapter()
        {
            // Creates a new, unopened connection from ConnectionUtilty.GetConnectionString(), with
            // no transaction. The cast on null selects the overload that takes a transaction. The
            // caller owns this connection, and Update_tblWallBoarder_Sign(DataTable) disposes it
            // through the adapter's select command.
            return Get_tblWallBoarder_SignAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_Sign table
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_SignAdapter(SqlConnection connection)
        {
            // The transaction is left null, so the commands run on the given connection and each
            // statement commits on its own.
            return Get_tblWallBoarder_SignAdapter(connection, (SqlTransaction)null);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_Sign table
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_SignAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // The sign adapter has the same four-command shape as the service adapter but is keyed
            // on Pkey instead of FKSite.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Loads all nine columns of every sign row without a filter. These names are the
            // DataTable columns that the parameters below read from.
            adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [Address], [Connectivity], [FKSignMemory], [FKSignGroup], [ComportsOK], [ComportString], [ResetSignNoRespondMidnight] FROM tblWallBoarder_Sign";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert on Pkey: an Added row whose Pkey already exists overwrites the stored sign,
            // and any other Added row is inserted. The inserted Pkey is the row's own value, so
            // the DataTable row must carry its key before it is saved.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Sign] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_Sign] SET [Name] = @Name, [Address] = @Address, [Connectivity] = @Connectivity, [FKSignMemory] = @FKSignMemory, [FKSignGroup] = @FKSignGroup, [ComportsOK] = @ComportsOK, [ComportString] = @ComportString, [ResetSignNoRespondMidnight] = @ResetSignNoRespondMidnight WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_Sign] ([Pkey], [Name], [Address], [Connectivity], [FKSignMemory], [FKSignGroup], [ComportsOK], [ComportString], [ResetSignNoRespondMidnight]) VALUES (@Pkey, @Name, @Address, @Connectivity, @FKSignMemory, @FKSignGroup, @ComportsOK, @ComportString, @ResetSignNoRespondMidnight);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name and ComportString are sent as nvarchar of 100 characters and Connectivity as
            // nvarchar of 50. Address and FKSignMemory go as int, while FKSignGroup is a
            // uniqueidentifier.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 100, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Address", SqlDbType.Int, 4, "Address"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Connectivity", SqlDbType.NVarChar, 50, "Connectivity"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSignMemory", SqlDbType.Int, 4, "FKSignMemory"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSignGroup", SqlDbType.UniqueIdentifier, 16, "FKSignGroup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ComportsOK", SqlDbType.Bit, 1, "ComportsOK"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ComportString", SqlDbType.NVarChar, 100, "ComportString"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ResetSignNoRespondMidnight", SqlDbType.Bit, 1, "ResetSignNoRespondMidnight"));

            // This text is identical to the insert text. A Modified sign whose Pkey has vanished
            // from the database is therefore inserted again. An edited Pkey targets the new key
            // rather than the row the sign was loaded from.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_Sign] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_Sign] SET [Name] = @Name, [Address] = @Address, [Connectivity] = @Connectivity, [FKSignMemory] = @FKSignMemory, [FKSignGroup] = @FKSignGroup, [ComportsOK] = @ComportsOK, [ComportString] = @ComportString, [ResetSignNoRespondMidnight] = @ResetSignNoRespondMidnight WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_Sign] ([Pkey], [Name], [Address], [Connectivity], [FKSignMemory], [FKSignGroup], [ComportsOK], [ComportString], [ResetSignNoRespondMidnight]) VALUES (@Pkey, @Name, @Address, @Connectivity, @FKSignMemory, @FKSignGroup, @ComportsOK, @ComportString, @ResetSignNoRespondMidnight);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // All nine parameters must be present because the shared batch references each of them
            // in both its UPDATE and INSERT branches.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 100, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Address", SqlDbType.Int, 4, "Address"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Connectivity", SqlDbType.NVarChar, 50, "Connectivity"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSignMemory", SqlDbType.Int, 4, "FKSignMemory"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSignGroup", SqlDbType.UniqueIdentifier, 16, "FKSignGroup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ComportsOK", SqlDbType.Bit, 1, "ComportsOK"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ComportString", SqlDbType.NVarChar, 100, "ComportString"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResetSignNoRespondMidnight", SqlDbType.Bit, 1, "ResetSignNoRespondMidnight"));

            // Deletes by Pkey only, so changes another writer made to that sign since it was
            // loaded do not stop the delete. A Pkey that is already gone affects no rows.
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblWallBoarder_Sign] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Only the key parameter is needed for a delete, and for a Deleted row its value comes
            // from the row's original version.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The adapter is returned with an unopened connection, and ownership stays with the
            // caller.
            return adapter;
        }
        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>

        public static void Update_tblWallBoarder_Sign(DataTable table)
        {
            // The parameterless factory creates a connection that nothing else holds, so this
            // method is responsible for releasing it.
            SqlDataAdapter adapter = Get_tblWallBoarder_SignAdapter();
            // Disposal goes inner first: the adapter, then the shared connection. This happens
            // even when the update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Each row commits on its own here, so a failure part way through leaves the
                // earlier rows saved.
                Update_tblWallBoarder_Sign(table, adapter);
            }
        }
        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public static void Update_tblWallBoarder_Sign(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The connection and transaction are owned by the caller. Nothing is disposed here, so
            // the caller must commit or roll back and close the connection.
            SqlDataAdapter adapter = Get_tblWallBoarder_SignAdapter(connection, transaction);
            Update_tblWallBoarder_Sign(table, adapter);
        }

        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="adapter"></param>

        public static void Update_tblWallBoarder_Sign(DataTable table, SqlDataAdapter adapter)
        {
            // Works the same way as the service save. A SqlException on one row stops processing
            // of later rows and propagates to the caller.
            adapter.Update(table);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_SignGroup table
        /// </summary>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_SignGroupAdapter()
        {
            // Creates its own new, unopened connection with no transaction.
            // Update_tblWallBoarder_SignGroup(DataTable) disposes it after the update.
            return Get_tblWallBoarder_SignGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_SignGroup table
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_SignGroupAdapter(SqlConnection connection)
        {
            // Passing null leaves the commands outside any transaction, so each statement commits
            // individually.
            return Get_tblWallBoarder_SignGroupAdapter(connection, (SqlTransaction)null);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_SignGroup table
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_SignGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // The sign-group adapter uses the same four-command shape, keyed on Pkey.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Selects eleven columns with no filter. FKSite here is an ordinary uniqueidentifier
            // column of the group, not its key, and is updated like any other value.
            adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [SecondsToUpdateWallsigns], [FKSite], [FullRefreshAllWallSigns], [FullRefreshAllACDVariables], [AllTransSingleSign], [VariableUpdatesToSingleSign], [MinQuietTimeBetweenAnyUpdateToWallboarder], [MinDisplayTimeForAMessage], [MinQuietTimeAfterBeepIsSent] FROM tblWallBoarder_SignGroup";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert on Pkey. For example, an Added group with Pkey P and SecondsToUpdateWallsigns
            // 5, saved while P already exists with 10, leaves P with 5. A group with no stored
            // match is inserted with the row's own Pkey.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_SignGroup] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_SignGroup] SET [Name] = @Name, [SecondsToUpdateWallsigns] = @SecondsToUpdateWallsigns, [FKSite] = @FKSite, [FullRefreshAllWallSigns] = @FullRefreshAllWallSigns, [FullRefreshAllACDVariables] = @FullRefreshAllACDVariables, [AllTransSingleSign] = @AllTransSingleSign, [VariableUpdatesToSingleSign] = @VariableUpdatesToSingleSign, [MinQuietTimeBetweenAnyUpdateToWallboarder] = @MinQuietTimeBetweenAnyUpdateToWallboarder, [MinDisplayTimeForAMessage] = @MinDisplayTimeForAMessage, [MinQuietTimeAfterBeepIsSent] = @MinQuietTimeAfterBeepIsSent WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_SignGroup] ([Pkey], [Name], [SecondsToUpdateWallsigns], [FKSite], [FullRefreshAllWallSigns], [FullRefreshAllACDVariables], [AllTransSingleSign], [VariableUpdatesToSingleSign], [MinQuietTimeBetweenAnyUpdateToWallboarder], [MinDisplayTimeForAMessage], [MinQuietTimeAfterBeepIsSent]) VALUES (@Pkey, @Name, @SecondsToUpdateWallsigns, @FKSite, @FullRefreshAllWallSigns, @FullRefreshAllACDVariables, @AllTransSingleSign, @VariableUpdatesToSingleSign, @MinQuietTimeBetweenAnyUpdateToWallboarder, @MinDisplayTimeForAMessage, @MinQuietTimeAfterBeepIsSent);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 100, "Name"));
            // SecondsToUpdateWallsigns, the two FullRefresh columns and the three timing columns
            // are sent as int. AllTransSingleSign and VariableUpdatesToSingleSign are sent as bit.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SecondsToUpdateWallsigns", SqlDbType.Int, 4, "SecondsToUpdateWallsigns"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FullRefreshAllWallSigns", SqlDbType.Int, 4, "FullRefreshAllWallSigns"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FullRefreshAllACDVariables", SqlDbType.Int, 4, "FullRefreshAllACDVariables"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@AllTransSingleSign", SqlDbType.Bit, 1, "AllTransSingleSign"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@VariableUpdatesToSingleSign", SqlDbType.Bit, 1, "VariableUpdatesToSingleSign"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinQuietTimeBetweenAnyUpdateToWallboarder", SqlDbType.Int, 4, "MinQuietTimeBetweenAnyUpdateToWallboarder"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinDisplayTimeForAMessage", SqlDbType.Int, 4, "MinDisplayTimeForAMessage"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinQuietTimeAfterBeepIsSent", SqlDbType.Int, 4, "MinQuietTimeAfterBeepIsSent"));

            // Identical to the insert text, so a Modified group whose Pkey is missing in the
            // database is inserted rather than skipped.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_SignGroup] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_SignGroup] SET [Name] = @Name, [SecondsToUpdateWallsigns] = @SecondsToUpdateWallsigns, [FKSite] = @FKSite, [FullRefreshAllWallSigns] = @FullRefreshAllWallSigns, [FullRefreshAllACDVariables] = @FullRefreshAllACDVariables, [AllTransSingleSign] = @AllTransSingleSign, [VariableUpdatesToSingleSign] = @VariableUpdatesToSingleSign, [MinQuietTimeBetweenAnyUpdateToWallboarder] = @MinQuietTimeBetweenAnyUpdateToWallboarder, [MinDisplayTimeForAMessage] = @MinDisplayTimeForAMessage, [MinQuietTimeAfterBeepIsSent] = @MinQuietTimeAfterBeepIsSent WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_SignGroup] ([Pkey], [Name], [SecondsToUpdateWallsigns], [FKSite], [FullRefreshAllWallSigns], [FullRefreshAllACDVariables], [AllTransSingleSign], [VariableUpdatesToSingleSign], [MinQuietTimeBetweenAnyUpdateToWallboarder], [MinDisplayTimeForAMessage], [MinQuietTimeAfterBeepIsSent]) VALUES (@Pkey, @Name, @SecondsToUpdateWallsigns, @FKSite, @FullRefreshAllWallSigns, @FullRefreshAllACDVariables, @AllTransSingleSign, @VariableUpdatesToSingleSign, @MinQuietTimeBetweenAnyUpdateToWallboarder, @MinDisplayTimeForAMessage, @MinQuietTimeAfterBeepIsSent);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // All eleven names must be declared because the shared batch uses every one of them in
            // both branches.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 100, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SecondsToUpdateWallsigns", SqlDbType.Int, 4, "SecondsToUpdateWallsigns"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FullRefreshAllWallSigns", SqlDbType.Int, 4, "FullRefreshAllWallSigns"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FullRefreshAllACDVariables", SqlDbType.Int, 4, "FullRefreshAllACDVariables"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AllTransSingleSign", SqlDbType.Bit, 1, "AllTransSingleSign"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@VariableUpdatesToSingleSign", SqlDbType.Bit, 1, "VariableUpdatesToSingleSign"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinQuietTimeBetweenAnyUpdateToWallboarder", SqlDbType.Int, 4, "MinQuietTimeBetweenAnyUpdateToWallboarder"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinDisplayTimeForAMessage", SqlDbType.Int, 4, "MinDisplayTimeForAMessage"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinQuietTimeAfterBeepIsSent", SqlDbType.Int, 4, "MinQuietTimeAfterBeepIsSent"));

            // Deletes the group by Pkey alone, without comparing any other column.
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblWallBoarder_SignGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Returned unopened, and the caller decides when the connection opens and who disposes
            // it.
            return adapter;
        }
        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>

        public static void Update_tblWallBoarder_SignGroup(DataTable table)
        {
            // The connection comes from the parameterless factory and is released by the using
            // blocks below.
            SqlDataAdapter adapter = Get_tblWallBoarder_SignGroupAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Runs without a transaction, so rows saved before an error are kept.
                Update_tblWallBoarder_SignGroup(table, adapter);
            }
        }
        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public static void Update_tblWallBoarder_SignGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Uses the caller's connection and transaction and disposes neither. Committing or
            // rolling back remains the caller's job.
            SqlDataAdapter adapter = Get_tblWallBoarder_SignGroupAdapter(connection, transaction);
            Update_tblWallBoarder_SignGroup(table, adapter);
        }

        /// <summary>
        /// Updates the database table based on the changes made to the datatable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="adapter"></param>

        public static void Update_tblWallBoarder_SignGroup(DataTable table, SqlDataAdapter adapter)
        {
            // Added, Modified and Deleted rows go to the matching commands, and Unchanged rows are
            // skipped.
            adapter.Update(table);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_Variable table
        /// </summary>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_VariableAdapter()
        {
            // Creates a new, unopened connection from the application connection string for the
            // variable-table adapter, with no transaction. Disposing the connection is left to
            // whoever uses the returned adapter.
            return Get_tblWallBoarder_VariableAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }
        /// <summary>
        /// Creates the adapter for the tblWallBoarder_Variable table
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>

        public static SqlDataAdapter Get_tblWallBoarder_VariableAdapter(SqlConnection connection)
        {
            // Passes a null transaction, so the adapter's commands run on the given connection
            // outside any transaction.
            return Get_tblWallBoarder_VariableAdapter(connection, (SqlTransaction)null);
        }
    }
}
