/*
 * Builds and runs SqlDataAdapters that copy DataTable changes into four security tables: a
 * monitor-list membership table, a report list, a report-list membership table and a role table.
 * Each Get_ method fills in SELECT, INSERT, UPDATE and DELETE commands that share one connection
 * and transaction. Its parameters bind by name to the DataTable's same-named columns. The INSERT
 * and UPDATE texts are upserts, so an Added row whose key already exists overwrites that row. The
 * Update_ overloads pass the table to SqlDataAdapter.Update, either on an adapter built with its
 * own connection or on the caller's connection and transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        #region tblSecurity_RealTimeMonitorList_Members Adapter 

        /// <summary>
        /// Creates and configures an SqlDataAdapter for tblSecurity_RealTimeMonitorList_Members
        /// </summary>
        /// <param name="connection">
        /// The connection to use for the adapter.
        /// </param>
        /// <param name="transaction">
        /// The transaction to use for the adapter. Set this to a null reference 
        /// if you do not want the updates to be transactional.
        /// </param>
        /// <returns>
        /// The configured SqlDataAdapter.
        /// </returns>

        static public SqlDataAdapter Get_tblSecurity_RealTimeMonitorList_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            #region Setup the adapter

            // All four commands are created before any is configured, so the adapter can handle a
            // table holding Added, Modified and Deleted rows in a single Update call.
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();


            #endregion
            #region SqlCommand for SELECT

            // With no WHERE clause, Fill loads every row in the table. The selected column names
            // are the source columns the parameters below read from.
            adapter.SelectCommand.CommandText = "SELECT [FKMonitorType], [FKMonitorList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_RealTimeMonitorList_Members";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            #endregion
            #region SqlCommand for INSERT

            // Upsert keyed on the (FKMonitorType, FKMonitorList) pair. For an Added row (3, G), if
            // (3, G) is already stored, the UPDATE branch overwrites Pkey and the four audit
            // columns. Otherwise the INSERT branch adds the row. Pkey is written as a plain value
            // and plays no part in finding the row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKMonitorType] , [FKMonitorList] FROM [tblSecurity_RealTimeMonitorList_Members] WHERE [FKMonitorType] = @FKMonitorType AND [FKMonitorList] = @FKMonitorList) UPDATE [tblSecurity_RealTimeMonitorList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKMonitorType] = @FKMonitorType AND [FKMonitorList] = @FKMonitorList ELSE INSERT INTO [tblSecurity_RealTimeMonitorList_Members] ([FKMonitorType], [FKMonitorList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKMonitorType, @FKMonitorList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument is the DataTable column that supplies the value. A renamed
            // DataTable column must be renamed here, in the SELECT list and in the other commands.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMonitorType", SqlDbType.Int, 4, "FKMonitorType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMonitorList", SqlDbType.UniqueIdentifier, 16, "FKMonitorList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            // The two audit-user parameters are sized at 255 characters, and both commands use
            // that length.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            #endregion
            #region SqlCommand for UPDATE

            // This text is the insert text after a delete of the original pair, so a Modified row
            // whose key pair is no longer in the table is inserted again rather than affecting zero
            // rows. Any change to one upsert should be made to both.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_RealTimeMonitorList_Members] WHERE [FKMonitorType] = @Original_FKMonitorType AND [FKMonitorList] = @Original_FKMonitorList AND NOT ([FKMonitorType] = @FKMonitorType AND [FKMonitorList] = @FKMonitorList); IF EXISTS(SELECT [FKMonitorType] , [FKMonitorList] FROM [tblSecurity_RealTimeMonitorList_Members] WHERE [FKMonitorType] = @FKMonitorType AND [FKMonitorList] = @FKMonitorList) UPDATE [tblSecurity_RealTimeMonitorList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKMonitorType] = @FKMonitorType AND [FKMonitorList] = @FKMonitorList ELSE INSERT INTO [tblSecurity_RealTimeMonitorList_Members] ([FKMonitorType], [FKMonitorList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKMonitorType, @FKMonitorList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The parameter order and names must match the insert list, because both commands run
            // the same upsert.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMonitorType", SqlDbType.Int, 4, "FKMonitorType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMonitorList", SqlDbType.UniqueIdentifier, 16, "FKMonitorList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // These two parameters read the pair as it was loaded, not as edited. For a row loaded
            // as (3, G) and changed to (5, G), the NOT clause is true, so (3, G) is deleted and
            // (5, G) is then upserted. If the pair was not edited, the NOT clause is false,
            // nothing is deleted and only the UPDATE branch runs.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKMonitorType", SqlDbType.Int, 4, "FKMonitorType")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKMonitorList", SqlDbType.UniqueIdentifier, 16, "FKMonitorList")).SourceVersion = DataRowVersion.Original;

            #endregion
            #region SqlCommand for DELETE

            // Only the key pair is matched. Pkey and the audit columns are not compared, so a
            // deleted DataRow removes the stored row whatever those columns now hold. If no row
            // matches, SqlDataAdapter.Update raises DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_RealTimeMonitorList_Members] WHERE [FKMonitorType] = @FKMonitorType AND [FKMonitorList] = @FKMonitorList";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKMonitorType", SqlDbType.Int, 4, "FKMonitorType"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKMonitorList", SqlDbType.UniqueIdentifier, 16, "FKMonitorList"));


            #endregion

            // The adapter does not own the connection. Whoever supplied it must dispose it, and it
            // stays reachable through any command's Connection property.
            return adapter;
        }

        /// <summary>
        /// Update the tblSecurity_RealTimeMonitorList_Members with the specified DataTable.
        /// </summary>
        /// <param name="table">
        /// The DataTable to use in the update.
        /// </param>

        static public void Update_tblSecurity_RealTimeMonitorList_Members(System.Data.DataTable table)
        {
            // Update the database

            SqlDataAdapter adapter = Tables.Get_tblSecurity_RealTimeMonitorList_MembersAdapter();
            // Disposing the connection here ends the connection that came with the adapter. While
            // the connection is closed, SqlDataAdapter.Update opens it for the call and closes it
            // again.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The actual write is delegated to the adapter overload, so all three entry points
                // share one update path.
                Tables.Update_tblSecurity_RealTimeMonitorList_Members(table, adapter);
            }
        }

        /// <summary>
        /// The caller owns the connection and the transaction. Nothing is disposed, committed or
        /// rolled back here. If a transaction is passed, it must belong to this connection and the
        /// connection must already be open.
        /// </summary>
        static public void Update_tblSecurity_RealTimeMonitorList_Members(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Update the database

            SqlDataAdapter adapter = Tables.Get_tblSecurity_RealTimeMonitorList_MembersAdapter(connection, transaction);
            // A fresh adapter is built on every call. Its commands carry the caller's transaction,
            // so all row writes commit or roll back together with the caller's other work.
            Tables.Update_tblSecurity_RealTimeMonitorList_Members(table, adapter);
        }

        /// <summary>
        /// Update runs the INSERT command for Added rows, the UPDATE command for Modified rows and
        /// the DELETE command for Deleted rows, and skips Unchanged ones. After each successful row
        /// it accepts that row's changes. By default it stops at the first failing row. Rows
        /// already written stay written unless a transaction is rolled back.
        /// </summary>
        static public void Update_tblSecurity_RealTimeMonitorList_Members(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            // Update the database

            adapter.Update(table);
        }


        #endregion

        #region tblSecurity_ReportList Adapter 

        /// <summary>
        /// Creates and configures an SqlDataAdapter for tblSecurity_ReportList
        /// </summary>
        static public SqlDataAdapter Get_tblSecurity_ReportListAdapter()
        {
            // The new connection is not opened here. Passing null leaves each command outside any
            // transaction, so each statement commits on its own.
            return Get_tblSecurity_ReportListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        static public SqlDataAdapter Get_tblSecurity_ReportListAdapter(SqlConnection connection)
        {
            // A null transaction makes the commands run in autocommit mode on the caller's
            // connection.
            return Get_tblSecurity_ReportListAdapter(connection, null);
        }

        /// <summary>
        /// Same layout as the membership adapter above, but the table has a single uniqueidentifier
        /// key, Pkey, and no separate original-key handling.
        /// </summary>
        static public SqlDataAdapter Get_tblSecurity_ReportListAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            #region Setup the adapter

            // Every command gets the same connection and transaction, so a transaction applies to
            // all four kinds of row write.
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();


            #endregion
            #region SqlCommand for SELECT

            // Every report list is loaded, because no site or other filter is applied.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite] FROM tblSecurity_ReportList";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            #endregion
            #region SqlCommand for INSERT

            // Upsert on Pkey alone. For an Added row with Pkey K, if K is stored, the name,
            // description, the two dates and FKSite are overwritten. Otherwise a new row with K is
            // inserted. Pkey must therefore be set on the DataRow before Update, because the
            // database does not generate it in this statement.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_ReportList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_ReportList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_ReportList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // ListName and ListDescription are both sized at 50 characters, both here and in the
            // UPDATE command.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            // FKSite is bound as a uniqueidentifier. A DBNull value in the row is sent as SQL
            // NULL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            #endregion
            #region SqlCommand for UPDATE

            // This is the same text as the INSERT command. Because there is no Original_
            // parameter, the row is found by its current Pkey. A Modified row with Pkey K
            // therefore updates K, or inserts K if it is not stored.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_ReportList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_ReportList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_ReportList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The parameter list repeats the INSERT list name for name, because the SQL text is
            // the same.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            #endregion
            #region SqlCommand for DELETE

            // Deletes by Pkey only, so other columns edited in the DataTable before the delete do
            // not affect which row is removed.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_ReportList] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));


            #endregion

            // The returned adapter is not disposed here. Its lifetime, and the connection's,
            // belong to the caller.
            return adapter;
        }

        /// <summary>
        /// Update the tblSecurity_ReportList with the specified DataTable.
        /// </summary>
        /// <param name="table">
        /// The DataTable to use in the update.
        /// </param>

        static public void Update_tblSecurity_ReportList(System.Data.DataTable table)
        {
            // Update the database

            SqlDataAdapter adapter = Tables.Get_tblSecurity_ReportListAdapter();
            // Disposes the connection created by the parameterless
            // Get_tblSecurity_ReportListAdapter once the update is done or has thrown.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Any exception from the update passes out of this method after both using blocks
                // dispose their objects.
                Tables.Update_tblSecurity_ReportList(table, adapter);
            }
        }

        /// <summary>
        /// Use this overload to write the report list and its members in one transaction. Pass the
        /// same connection and transaction to each Update_ call, then commit.
        /// </summary>
        static public void Update_tblSecurity_ReportList(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Update the database

            SqlDataAdapter adapter = Tables.Get_tblSecurity_ReportListAdapter(connection, transaction);
            // No using block here, because the connection and transaction stay with the caller.
            Tables.Update_tblSecurity_ReportList(table, adapter);
        }

        /// <summary>
        /// Also accepts an adapter the caller has changed, for example with different commands.
        /// Only the table's pending row changes are written.
        /// </summary>
        static public void Update_tblSecurity_ReportList(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            // Update the database

            adapter.Update(table);
        }


        #endregion
        #region tblSecurity_ReportList_Members Adapter 

        /// <summary>
        /// Creates and configures an SqlDataAdapter for tblSecurity_ReportList_Members
        /// </summary>
        static public SqlDataAdapter Get_tblSecurity_ReportList_MembersAdapter()
        {
            // Creates an unopened connection from ConnectionUtilty.GetConnectionString() with no
            // transaction. The connection is disposed by
            // Update_tblSecurity_ReportList_Members(table), or by whoever calls this directly.
            return Get_tblSecurity_ReportList_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        static public SqlDataAdapter Get_tblSecurity_ReportList_MembersAdapter(SqlConnection connection)
        {
            // The commands run on the given connection without a transaction.
            return Get_tblSecurity_ReportList_MembersAdapter(connection, null);
        }

        /// <summary>
        /// Mirrors the monitor-list membership adapter, with the key pair (FKReport, FKReportList):
        /// an int and a uniqueidentifier.
        /// </summary>
        static public SqlDataAdapter Get_tblSecurity_ReportList_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            #region Setup the adapter

            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();


            #endregion
            #region SqlCommand for SELECT

            // FKReport and FKReportList come first in the SELECT list, matching the key pair used
            // by every write command.
            adapter.SelectCommand.CommandText = "SELECT [FKReport], [FKReportList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_ReportList_Members";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            #endregion
            #region SqlCommand for INSERT

            // Upsert on the key pair. For an Added row (7, L), an existing (7, L) has Pkey, the
            // two dates and the two user names overwritten. Otherwise the row is inserted. A
            // duplicate pair in the DataTable is therefore written twice to one stored row, and
            // the later row's values remain.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKReport] , [FKReportList] FROM [tblSecurity_ReportList_Members] WHERE [FKReport] = @FKReport AND [FKReportList] = @FKReportList) UPDATE [tblSecurity_ReportList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKReport] = @FKReport AND [FKReportList] = @FKReportList ELSE INSERT INTO [tblSecurity_ReportList_Members] ([FKReport], [FKReportList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKReport, @FKReportList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // FKReport is bound as a 4-byte int and FKReportList as a 16-byte uniqueidentifier.
            // Their types must match the table's key columns for the equality tests in the SQL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKReport", SqlDbType.Int, 4, "FKReport"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKReportList", SqlDbType.UniqueIdentifier, 16, "FKReportList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            #endregion
            #region SqlCommand for UPDATE

            // The update text's upsert must stay identical to the insert text, because either
            // command may run for a row depending on its RowState.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_ReportList_Members] WHERE [FKReport] = @Original_FKReport AND [FKReportList] = @Original_FKReportList AND NOT ([FKReport] = @FKReport AND [FKReportList] = @FKReportList); IF EXISTS(SELECT [FKReport] , [FKReportList] FROM [tblSecurity_ReportList_Members] WHERE [FKReport] = @FKReport AND [FKReportList] = @FKReportList) UPDATE [tblSecurity_ReportList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKReport] = @FKReport AND [FKReportList] = @FKReportList ELSE INSERT INTO [tblSecurity_ReportList_Members] ([FKReport], [FKReportList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKReport, @FKReportList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The current-version parameters feed the upsert and the NOT clause of the DELETE that
            // precedes it.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKReport", SqlDbType.Int, 4, "FKReport"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKReportList", SqlDbType.UniqueIdentifier, 16, "FKReportList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The loaded key pair feeds the leading DELETE. For a row loaded as (7, L) and edited
            // to (8, L), (7, L) is removed and (8, L) is then upserted. If the pair is unchanged,
            // the DELETE matches nothing.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKReport", SqlDbType.Int, 4, "FKReport")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKReportList", SqlDbType.UniqueIdentifier, 16, "FKReportList")).SourceVersion = DataRowVersion.Original;

            #endregion
            #region SqlCommand for DELETE

            // Removes exactly one membership pair. Other rows for the same report or the same list
            // are not touched.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_ReportList_Members] WHERE [FKReport] = @FKReport AND [FKReportList] = @FKReportList";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKReport", SqlDbType.Int, 4, "FKReport"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKReportList", SqlDbType.UniqueIdentifier, 16, "FKReportList"));


            #endregion

            // The caller disposes the connection set on these commands. The Update_ overload that
            // takes only a table does this through SelectCommand.Connection.
            return adapter;
        }

        /// <summary>
        /// Update the tblSecurity_ReportList_Members with the specified DataTable.
        /// </summary>
        /// <param name="table">
        /// The DataTable to use in the update.
        /// </param>

        static public void Update_tblSecurity_ReportList_Members(System.Data.DataTable table)
        {
            // Update the database

            SqlDataAdapter adapter = Tables.Get_tblSecurity_ReportList_MembersAdapter();
            // The connection comes from the parameterless factory, and this using disposes it
            // after the update, including when the update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Passes on to the adapter overload, which holds the single adapter.Update call.
                Tables.Update_tblSecurity_ReportList_Members(table, adapter);
            }
        }

        /// <summary>
        /// Both the connection and the transaction come from the caller and are neither disposed
        /// nor finished here.
        /// </summary>
        static public void Update_tblSecurity_ReportList_Members(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Update the database

            SqlDataAdapter adapter = Tables.Get_tblSecurity_ReportList_MembersAdapter(connection, transaction);
            // Any exception reaches the caller, who decides whether to roll back the transaction.
            Tables.Update_tblSecurity_ReportList_Members(table, adapter);
        }

        /// <summary>
        /// Each pending row is written with one command chosen by its RowState. After a successful
        /// write the row becomes Unchanged, so calling this again with the same table sends
        /// nothing.
        /// </summary>
        static public void Update_tblSecurity_ReportList_Members(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            // Update the database

            adapter.Update(table);
        }

        #endregion

        #region tblSecurity_Role Adapter 

        /// <summary>
        /// Creates and configures an SqlDataAdapter for tblSecurity_Role
        /// </summary>
        static public SqlDataAdapter Get_tblSecurity_RoleAdapter()
        {
            // Builds an unopened connection from ConnectionUtilty.GetConnectionString() with a
            // null transaction. The caller owns the returned adapter's connection and must dispose
            // it.
            return Get_tblSecurity_RoleAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        static public SqlDataAdapter Get_tblSecurity_RoleAdapter(SqlConnection connection)
        {
            // With a null transaction, each command run through this adapter commits on its own.
            return Get_tblSecurity_RoleAdapter(connection, null);
        }

        #endregion
    }
}
