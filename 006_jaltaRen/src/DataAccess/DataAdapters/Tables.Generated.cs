/*
 * Builds SqlDataAdapters that write changed rows of a DataTable back to SQL Server config tables
 * and read each table in full, and runs those adapters. Each table has a set of Get…Adapter
 * overloads that all end in the (connection, transaction) builder, which puts one connection and
 * one transaction on all four commands. Each table also has Update_… overloads that all end in
 * adapter.Update. Insert commands act as upserts on the key, and for the composite-key tables the
 * update command first removes the row under the original key. Only the table-only Update_…
 * overload disposes its connection; every other overload leaves the connection and transaction to
 * the caller.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Security.Claims;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.IO.Compression;
using System.Xml.XPath;
using System.Drawing.Imaging;

using Pfsys = jaltaRen.DataAccess;
using jaltaRen.DataAccess;


namespace jaltaRen.DataAccess.DataAdapters {
        //<remarks>Callers are responsible for closing these connections and transactions after usage</remarks>
        public partial class Tables {

                //<summary>
                //Creates the Get_tblConfig_EmployeeExtensionMembersAdapter to db
                //</summary>
                //<param name="connection">Connection to pass to adapter</param>
                //<param name="transaction">Transaction to pass to adapter</param>
                public static SqlDataAdapter Get_tblConfig_EmployeeExtensionMembersAdapter(SqlConnection connection, SqlTransaction transaction) {
                        // All four commands are created empty and filled in below; adapter.Update
                        // uses InsertCommand, UpdateCommand or DeleteCommand by each row's
                        // RowState, and Fill uses SelectCommand.
                        SqlDataAdapter _adapter = new SqlDataAdapter();
                        _adapter.SelectCommand = new SqlCommand();
                        _adapter.InsertCommand = new SqlCommand();
                        _adapter.UpdateCommand = new SqlCommand();
                        _adapter.DeleteCommand = new SqlCommand();
                        // There is no WHERE clause, so Fill on this adapter loads every row of the
                        // table into the DataTable.
                        _adapter.SelectCommand.CommandText = @"SELECT [FKEmployee], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeExtensionMembers";
                        _adapter.SelectCommand.CommandType = CommandType.Text;
                        // Every command gets the same connection and transaction; if one command
                        // were left without the transaction while the connection has a pending
                        // local transaction, SqlClient refuses to run it.
                        _adapter.SelectCommand.Connection = connection;
                        _adapter.SelectCommand.Transaction = transaction;
                        // An Added row is upserted: if a row with the same (FKEmployee,
                        // FKExtension) pair already exists its other columns are overwritten,
                        // otherwise a new row is inserted. Pushing the same Added row twice
                        // therefore leaves one row, not two.
                        _adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKEmployee] , [FKExtension] FROM [tblConfig_EmployeeExtensionMembers] WHERE [FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension) UPDATE [tblConfig_EmployeeExtensionMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension ELSE INSERT INTO [tblConfig_EmployeeExtensionMembers] ([FKEmployee], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKEmployee, @FKExtension, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
                        _adapter.InsertCommand.CommandType = CommandType.Text;
                        _adapter.InsertCommand.Connection = connection;
                        _adapter.InsertCommand.Transaction = transaction;
                        // Each parameter is bound through its source column, so adapter.Update
                        // fills it from that column of the row being saved. Strings longer than
                        // the given size, 255 for the NVarChar audit columns, are cut to that size
                        // when sent.
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                        // The DELETE runs only when the key pair was edited. For example, a row
                        // changed from (E1, X1) to (E1, X2) gives NOT (E1 = E1 AND X1 = X2), which
                        // is true, so (E1, X1) is removed and the upsert then writes (E1, X2). If
                        // the key is unchanged the NOT clause is false, nothing is deleted and the
                        // upsert just updates the row.
                        _adapter.UpdateCommand.CommandText = @"DELETE FROM [tblConfig_EmployeeExtensionMembers] WHERE [FKEmployee] = @Original_FKEmployee AND [FKExtension] = @Original_FKExtension AND NOT ([FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension); IF EXISTS(SELECT [FKEmployee] , [FKExtension] FROM [tblConfig_EmployeeExtensionMembers] WHERE [FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension) UPDATE [tblConfig_EmployeeExtensionMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension ELSE INSERT INTO [tblConfig_EmployeeExtensionMembers] ([FKEmployee], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKEmployee, @FKExtension, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
                        _adapter.UpdateCommand.CommandType = CommandType.Text;
                        _adapter.UpdateCommand.Connection = connection;
                        _adapter.UpdateCommand.Transaction = transaction;
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                        // SourceVersion Original makes these two parameters read the key as it was
                        // when the row was last loaded or accepted, not the edited value. The
                        // DELETE above depends on this to find the row to move.
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee")).SourceVersion = DataRowVersion.Original;
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension")).SourceVersion = DataRowVersion.Original;
                        // The delete matches on the composite key alone, so a row deleted in the
                        // table removes the matching database row whatever its other columns now
                        // hold. A Deleted row keeps only its original values, and those are what
                        // the key parameters are filled from.
                        _adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_EmployeeExtensionMembers] WHERE [FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension";
                        _adapter.DeleteCommand.CommandType = CommandType.Text;
                        _adapter.DeleteCommand.Connection = connection;
                        _adapter.DeleteCommand.Transaction = transaction;
                        _adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
                        _adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
                        // The adapter is returned unopened and not disposed; whoever holds it owns
                        // its connection.
                        return _adapter;
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeExtensionMembersAdapter to db
                //</summary>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeExtensionMembers(DataTable table) {
                        // The adapter built here is disposed along with its connection once the
                        // update ends.
                        SqlDataAdapter _adapter = Get_tblConfig_EmployeeExtensionMembersAdapter();
                        // The using is on SelectCommand.Connection because all four commands share
                        // that one connection, so disposing it closes the connection every command
                        // used.
                        using (_adapter.SelectCommand.Connection)
                        using (_adapter)
                        {
                            // The call delegates to the adapter overload so that all ways of
                            // saving this table run the same commands.
                            Update_tblConfig_EmployeeExtensionMembers(table, _adapter);
                        }
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeExtensionMembersAdapter to db
                //</summary>
                //<param name="transaction">transaction</param>
                //<param name="connection">connection</param>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeExtensionMembers(DataTable table, SqlConnection connection, SqlTransaction transaction) {
                        // The adapter is bound to the caller's connection and transaction and is
                        // not disposed here. Committing or rolling back, and closing the
                        // connection, stay with the caller.
                        SqlDataAdapter _adapter = Get_tblConfig_EmployeeExtensionMembersAdapter(connection, transaction);
                        Update_tblConfig_EmployeeExtensionMembers(table, _adapter);
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeExtensionMembersAdapter to db
                //</summary>
                //<param name="adapter">data adapater to pass to the update</param>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeExtensionMembers(DataTable table, SqlDataAdapter adapter) {
                        // Each Added, Modified or Deleted row runs its matching command, and the
                        // table's changes are accepted afterwards. If the connection is closed,
                        // Update opens it for the call and closes it again. An error on a row
                        // throws out of this method, and the rows after it are not sent.
                        adapter.Update(table);
                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupAdapter to db
                //</summary>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupAdapter() {
        
                        // The new connection is only created here, not opened. It carries no
                        // transaction, and ownership passes to the caller, which must dispose it,
                        // for example through the table-only Update_tblConfig_EmployeeGroup.
                        return Get_tblConfig_EmployeeGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);

                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupAdapter to db
                //</summary>
                //<param name="connection">Connection to pass to adapter</param>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupAdapter(SqlConnection connection) {

                        // Passing null leaves the commands outside any transaction, so each row's
                        // command commits on its own.
                        return Get_tblConfig_EmployeeGroupAdapter(connection, null);

                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupAdapter to db
                //</summary>
                //<param name="connection">Connection to pass to adapter</param>
                //<param name="transaction">Transaction to pass to adapter</param>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupAdapter(SqlConnection connection, SqlTransaction transaction) {
                        // This table has a single key column, Pkey, so its commands match rows on
                        // Pkey alone.
                        SqlDataAdapter _adapter = new SqlDataAdapter();
                        _adapter.SelectCommand = new SqlCommand();
                        _adapter.InsertCommand = new SqlCommand();
                        _adapter.UpdateCommand = new SqlCommand();
                        _adapter.DeleteCommand = new SqlCommand();
                        // Fill loads every group row, since there is no filter.
                        _adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Reporting], [Name], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_EmployeeGroup";
                        _adapter.SelectCommand.CommandType = CommandType.Text;
                        _adapter.SelectCommand.Connection = connection;
                        _adapter.SelectCommand.Transaction = transaction;
                        // An Added row with a Pkey already present in the database updates the
                        // existing row's other columns instead of adding a second row.
                        _adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_EmployeeGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_EmployeeGroup] SET [Reporting] = @Reporting, [Name] = @Name, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_EmployeeGroup] ([Pkey], [Reporting], [Name], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
                        _adapter.InsertCommand.CommandType = CommandType.Text;
                        _adapter.InsertCommand.Connection = connection;
                        _adapter.InsertCommand.Transaction = transaction;
                        // Pkey is sent from the row, so the caller must set it before saving;
                        // nothing here creates the key.
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
                        // Name is sent as VarChar while the audit strings are NVarChar, and
                        // Reporting is limited to 50 characters before it is sent.
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
                        // This is the same upsert text as the insert, keyed on the row's current
                        // Pkey. A Modified row therefore updates the row with that Pkey, or
                        // inserts one if none exists.
                        _adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_EmployeeGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_EmployeeGroup] SET [Reporting] = @Reporting, [Name] = @Name, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_EmployeeGroup] ([Pkey], [Reporting], [Name], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
                        _adapter.UpdateCommand.CommandType = CommandType.Text;
                        _adapter.UpdateCommand.Connection = connection;
                        _adapter.UpdateCommand.Transaction = transaction;
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
                        // Deleting a row removes the database row that has the row's Pkey.
                        _adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_EmployeeGroup] WHERE [Pkey] = @Pkey";
                        _adapter.DeleteCommand.CommandType = CommandType.Text;
                        _adapter.DeleteCommand.Connection = connection;
                        _adapter.DeleteCommand.Transaction = transaction;
                        _adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                        // The caller must dispose the returned adapter's connection.
                        return _adapter;
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeGroupAdapter to db
                //</summary>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeGroup(DataTable table) {
                        // The using blocks below dispose the adapter's own connection and the
                        // adapter after the save, even when Update throws.
                        SqlDataAdapter _adapter = Get_tblConfig_EmployeeGroupAdapter();
                        using (_adapter.SelectCommand.Connection)
                        using (_adapter)
                        {
                            // The adapter overload does the work, as for the other tables.
                            Update_tblConfig_EmployeeGroup(table, _adapter);
                        }
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeGroupAdapter to db
                //</summary>
                //<param name="transaction">transaction</param>
                //<param name="connection">connection</param>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeGroup(DataTable table, SqlConnection connection, SqlTransaction transaction) {
                        // The caller's connection and transaction are reused and nothing is
                        // disposed here.
                        SqlDataAdapter _adapter = Get_tblConfig_EmployeeGroupAdapter(connection, transaction);
                        Update_tblConfig_EmployeeGroup(table, _adapter);
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeGroupAdapter to db
                //</summary>
                //<param name="adapter">data adapater to pass to the update</param>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeGroup(DataTable table, SqlDataAdapter adapter) {
                        // Rows are sent one at a time through the insert, update or delete command
                        // that matches their RowState.
                        adapter.Update(table);
                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupDivisionMembersAdapter to db
                //</summary>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupDivisionMembersAdapter() {
        
                        // The unopened connection built from
                        // ConnectionUtilty.GetConnectionString() belongs to the caller from here
                        // on.
                        return Get_tblConfig_EmployeeGroupDivisionMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);

                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupDivisionMembersAdapter to db
                //</summary>
                //<param name="connection">Connection to pass to adapter</param>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupDivisionMembersAdapter(SqlConnection connection) {

                        // With no transaction, each row's statement stands alone.
                        return Get_tblConfig_EmployeeGroupDivisionMembersAdapter(connection, null);

                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupDivisionMembersAdapter to db
                //</summary>
                //<param name="connection">Connection to pass to adapter</param>
                //<param name="transaction">Transaction to pass to adapter</param>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupDivisionMembersAdapter(SqlConnection connection, SqlTransaction transaction) {
                        // This table holds only the two key columns, and every command matches on
                        // the pair.
                        SqlDataAdapter _adapter = new SqlDataAdapter();
                        _adapter.SelectCommand = new SqlCommand();
                        _adapter.InsertCommand = new SqlCommand();
                        _adapter.UpdateCommand = new SqlCommand();
                        _adapter.DeleteCommand = new SqlCommand();
                        // Fill returns every division and group pair in the table.
                        _adapter.SelectCommand.CommandText = @"SELECT [FKDivision], [FKEmployeeGroup] FROM tblConfig_EmployeeGroupDivisionMembers";
                        _adapter.SelectCommand.CommandType = CommandType.Text;
                        _adapter.SelectCommand.Connection = connection;
                        _adapter.SelectCommand.Transaction = transaction;
                        // Because the table has no columns outside the key, the UPDATE branch sets
                        // the key to itself and changes nothing. Saving an Added pair that already
                        // exists is therefore harmless, and a missing pair is inserted.
                        _adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKDivision] , [FKEmployeeGroup] FROM [tblConfig_EmployeeGroupDivisionMembers] WHERE [FKDivision] = @FKDivision AND [FKEmployeeGroup] = @FKEmployeeGroup) UPDATE [tblConfig_EmployeeGroupDivisionMembers] SET [FKDivision] = @FKDivision, [FKEmployeeGroup] = @FKEmployeeGroup WHERE [FKDivision] = @FKDivision AND [FKEmployeeGroup] = @FKEmployeeGroup ELSE INSERT INTO [tblConfig_EmployeeGroupDivisionMembers] ([FKDivision], [FKEmployeeGroup]) VALUES (@FKDivision, @FKEmployeeGroup);";
                        _adapter.InsertCommand.CommandType = CommandType.Text;
                        _adapter.InsertCommand.Connection = connection;
                        _adapter.InsertCommand.Transaction = transaction;
                        // Both key values come from the row's current version.
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision"));
                        _adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
                        // This is the same no-op upsert as the insert, after deleting the original
                        // pair, so a Modified row moves a membership to its new pair, which is
                        // inserted if it is missing.
                        _adapter.UpdateCommand.CommandText = @"DELETE FROM [tblConfig_EmployeeGroupDivisionMembers] WHERE [FKDivision] = @Original_FKDivision AND [FKEmployeeGroup] = @Original_FKEmployeeGroup AND NOT ([FKDivision] = @FKDivision AND [FKEmployeeGroup] = @FKEmployeeGroup); IF EXISTS(SELECT [FKDivision] , [FKEmployeeGroup] FROM [tblConfig_EmployeeGroupDivisionMembers] WHERE [FKDivision] = @FKDivision AND [FKEmployeeGroup] = @FKEmployeeGroup) UPDATE [tblConfig_EmployeeGroupDivisionMembers] SET [FKDivision] = @FKDivision, [FKEmployeeGroup] = @FKEmployeeGroup WHERE [FKDivision] = @FKDivision AND [FKEmployeeGroup] = @FKEmployeeGroup ELSE INSERT INTO [tblConfig_EmployeeGroupDivisionMembers] ([FKDivision], [FKEmployeeGroup]) VALUES (@FKDivision, @FKEmployeeGroup);";
                        _adapter.UpdateCommand.CommandType = CommandType.Text;
                        _adapter.UpdateCommand.Connection = connection;
                        _adapter.UpdateCommand.Transaction = transaction;
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision"));
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
                        // These read the pair as it was before the edit; the DELETE in the update
                        // text uses them to find and remove the old membership.
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision")).SourceVersion = DataRowVersion.Original;
                        _adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup")).SourceVersion = DataRowVersion.Original;
                        // The row is removed only when both keys match, so other memberships of
                        // the same division or group are kept.
                        _adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_EmployeeGroupDivisionMembers] WHERE [FKDivision] = @FKDivision AND [FKEmployeeGroup] = @FKEmployeeGroup";
                        _adapter.DeleteCommand.CommandType = CommandType.Text;
                        _adapter.DeleteCommand.Connection = connection;
                        _adapter.DeleteCommand.Transaction = transaction;
                        _adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision"));
                        _adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
                        return _adapter;
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeGroupDivisionMembersAdapter to db
                //</summary>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeGroupDivisionMembers(DataTable table) {
                        // The adapter and its connection are disposed when the save ends.
                        SqlDataAdapter _adapter = Get_tblConfig_EmployeeGroupDivisionMembersAdapter();
                        using (_adapter.SelectCommand.Connection)
                        using (_adapter)
                        {
                            Update_tblConfig_EmployeeGroupDivisionMembers(table, _adapter);
                        }
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeGroupDivisionMembersAdapter to db
                //</summary>
                //<param name="transaction">transaction</param>
                //<param name="connection">connection</param>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeGroupDivisionMembers(DataTable table, SqlConnection connection, SqlTransaction transaction) {
                        // The adapter runs inside the caller's transaction and is left undisposed
                        // for the caller.
                        SqlDataAdapter _adapter = Get_tblConfig_EmployeeGroupDivisionMembersAdapter(connection, transaction);
                        Update_tblConfig_EmployeeGroupDivisionMembers(table, _adapter);
                }

                //<summary>
                //Updates the Get_tblConfig_EmployeeGroupDivisionMembersAdapter to db
                //</summary>
                //<param name="adapter">data adapater to pass to the update</param>
                //<param name="table">table</param>
                public static void Update_tblConfig_EmployeeGroupDivisionMembers(DataTable table, SqlDataAdapter adapter) {
                        // Each pending row change runs as one command, in the table's row order.
                        adapter.Update(table);
                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupMembersAdapter to db
                //</summary>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupMembersAdapter() {
        
                        // The connection is created unopened and has no transaction; the caller
                        // takes ownership of it.
                        return Get_tblConfig_EmployeeGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);

                }

                //<summary>
                //Creates the Get_tblConfig_EmployeeGroupMembersAdapter to db
                //</summary>
                //<param name="connection">Connection to pass to adapter</param>
                public static SqlDataAdapter Get_tblConfig_EmployeeGroupMembersAdapter(SqlConnection connection) {

                        // A null transaction leaves each statement this adapter runs to commit on
                        // its own.
                        return Get_tblConfig_EmployeeGroupMembersAdapter(connection, null);

                }
        }
}
