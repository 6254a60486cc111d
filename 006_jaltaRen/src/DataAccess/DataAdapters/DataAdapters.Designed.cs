/*
 * Builds SqlDataAdapters that carry DataTable changes to SQL Server tables, mostly
 * tblConfig_DNISGroupMembers, and runs DataAdapter updates through them. For each table, the Get_
 * overloads fill in a new connection or a null transaction and pass both to the overload that
 * takes a connection and a transaction, which wires every command to them. The Update_ overloads
 * either get an adapter for the caller's connection and transaction or use one passed in, then
 * call adapter.Update on the table. Only the table-only Update_ overload creates its own
 * connection, and it disposes that connection when it is done.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using jaltaRen.Framework.Common;


namespace jaltaRen.DataAccess.DataAdapters {
	public partial class Tables {		
        /// <summary>
        /// The adapter is bound to the caller's connection and transaction and is not disposed
        /// here, so the caller keeps ownership and must commit, roll back and close them.
        /// </summary>
        public static void Update_tblConfig_DNISGroup(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {				
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_DNISGroupAdapter(connection, transaction);
			Update_tblConfig_DNISGroup(table, adapter);
		}
        
		public static void Update_tblConfig_DNISGroup(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {	
			// Update sends each Added, Modified and Deleted row to the matching command and skips
			// Unchanged rows; a command that reports zero affected rows raises
			// DBConcurrencyException for that row.
			adapter.Update(table);
		}			
        
		/// <summary>
		/// The new SqlConnection is created but not opened, and nothing here disposes it; the
		/// caller must, as the table-only Update_tblConfig_DNISGroupMembers overload does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DNISGroupMembersAdapter() {
			return Get_tblConfig_DNISGroupMembersAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), (System.Data.SqlClient.SqlTransaction)null);		
		}		
        
		public static SqlDataAdapter Get_tblConfig_DNISGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection) {					
			return Get_tblConfig_DNISGroupMembersAdapter(connection, (System.Data.SqlClient.SqlTransaction)null);
		}					
        
		/// <summary>
		/// All four commands share one connection and transaction. A null transaction makes them
		/// run outside any transaction; a non-null one must belong to the given connection or
		/// execution fails.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DNISGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
			SqlDataAdapter adapter = new SqlDataAdapter();
            
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			
			// All eight columns are selected, so a table filled by this command has the column
			// names that the parameters below use as source columns.
			adapter.SelectCommand.CommandText = "SELECT [FKDNIS], [FKDNISGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DNISGroupMembers";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;			
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			
			
			// Works as an upsert: an Added row whose FKDNIS and FKDNISGroup pair already exists
			// overwrites that row instead of failing on a duplicate key, so it still reports one
			// affected row.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKDNIS] , [FKDNISGroup] FROM [tblConfig_DNISGroupMembers] WHERE [FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup) UPDATE [tblConfig_DNISGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup ELSE INSERT INTO [tblConfig_DNISGroupMembers] ([FKDNIS], [FKDNISGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKDNIS, @FKDNISGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter's last argument is the DataRow column it reads, taken from the row's
			// Current version by default; 16 is the byte size of a uniqueidentifier.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// The size of 255 caps the NVarChar parameter, so longer CreatedBy text is cut to that
			// length when the parameter value is set.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// Apart from first removing the row stored under the original key when a key column
			// has changed, keep this text the same as the insert command. The row is matched only on FKDNIS and
			// FKDNISGroup, and every other column, CreatedOn and CreatedBy included, is
			// overwritten with the values in the DataRow.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_DNISGroupMembers] WHERE [FKDNIS] = @Original_FKDNIS AND [FKDNISGroup] = @Original_FKDNISGroup AND ([FKDNIS] <> @FKDNIS OR [FKDNISGroup] <> @FKDNISGroup); IF EXISTS(SELECT [FKDNIS] , [FKDNISGroup] FROM [tblConfig_DNISGroupMembers] WHERE [FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup) UPDATE [tblConfig_DNISGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup ELSE INSERT INTO [tblConfig_DNISGroupMembers] ([FKDNIS], [FKDNISGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKDNIS, @FKDNISGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Only these two parameters read the key as it was loaded. For example, a row loaded
			// with FKDNIS A and FKDNISGroup G, then changed to FKDNIS B, deletes (A, G) because B
			// differs from A, then upserts (B, G); with unchanged keys the inequality is false and
			// nothing is deleted.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS")).SourceVersion = System.Data.DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup")).SourceVersion = System.Data.DataRowVersion.Original;
			
			// Matches only on the two key columns, so the row is removed whatever its other
			// columns hold; if the pair is already gone, no row is affected.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DNISGroupMembers] WHERE [FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));

			return adapter;
		}		

        
		/// <summary>
		/// The two using blocks dispose the adapter and then the connection it created, even if
		/// Update throws. Rows sent before a failure stay written, because no transaction is used.
		/// </summary>
		public static void Update_tblConfig_DNISGroupMembers(System.Data.DataTable table) {				
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_DNISGroupMembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_DNISGroupMembers(table, adapter);
			}
		}		
        
		/// <summary>
		/// Same as the table-only overload, but it runs on the caller's connection and transaction
		/// and disposes neither, so several tables can be updated in one transaction.
		/// </summary>
		public static void Update_tblConfig_DNISGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {				
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_DNISGroupMembersAdapter(connection, transaction);
			Update_tblConfig_DNISGroupMembers(table, adapter);
		}
        
		public static void Update_tblConfig_DNISGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {	
			// Any adapter whose commands match the table's columns works here; the table passed in
			// is changed, because rows that are saved have their changes accepted.
			adapter.Update(table);
		}			


        
		/// <summary>
		/// Like the DNISGroupMembers default, this creates an unopened connection from
		/// ConnectionUtilty.GetConnectionString that the caller must dispose.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_EmployeeAdapter() {
			return Get_tblConfig_EmployeeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), (System.Data.SqlClient.SqlTransaction)null);		
		}		
        
		/// <summary>
		/// Passes a null transaction, so the adapter's commands run outside any transaction on the
		/// given connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_EmployeeAdapter(System.Data.SqlClient.SqlConnection connection) {					
			return Get_tblConfig_EmployeeAdapter(connection, (System.Data.SqlClient.SqlTransaction)null);
		}					
	}
}
