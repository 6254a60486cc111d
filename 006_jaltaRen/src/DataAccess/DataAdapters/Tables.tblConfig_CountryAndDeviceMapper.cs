/*
 * Builds SqlDataAdapter objects for four configuration tables, and for three of them provides
 * helpers that write a DataTable's pending changes back to SQL Server. The factories that take a
 * connection attach it and an optional transaction to a select, an insert, an update and a delete
 * command. Every parameter is bound to a DataTable column by name, so the table passed to Update
 * must use the selected column names. The insert and update texts are upserts: they test whether
 * the key exists and then update the stored row or insert a new one, so an Added or Modified row
 * succeeds whether or not its key is already stored. Where the key spans several columns, the
 * update text first removes the row under its original key values. The Update overloads either
 * dispose the connection of an adapter they build themselves, or use a caller's connection and
 * transaction and leave committing and disposal to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.Win32;

namespace jaltaRen.DataAccess.DataAdapters
{
#region Partial class
		
	public partial class Tables
	{
      	#region Get_tblConfig_CountryAdapter
					
		/// <summary>
		/// Builds the adapter for tblConfig_Country. All four commands get the same connection and
		/// transaction. Nothing is opened or begun here, so the caller decides whether Update opens
		/// the connection itself or runs inside an already open connection and transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CountryAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Create the adapter
			SqlDataAdapter dataAdapter = new SqlDataAdapter();

			// Create SelectCommand
			dataAdapter.SelectCommand = new SqlCommand();
			// Separate command objects are needed because DbDataAdapter.Update picks a command by
			// each row's RowState: Added rows go to InsertCommand, Modified rows to UpdateCommand
			// and Deleted rows to DeleteCommand.
			dataAdapter.InsertCommand = new SqlCommand();
			dataAdapter.UpdateCommand = new SqlCommand();
			dataAdapter.DeleteCommand = new SqlCommand();

			// A Fill through this text yields exactly these column names, and every parameter
			// below reads from a column of the same name, so a table filled here can be written
			// back without mappings. Adding a column means editing the select, both upsert texts
			// and both parameter lists together.
			dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [CountryCode], [FKRegion], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Country";
			dataAdapter.SelectCommand.CommandType = CommandType.Text;
			dataAdapter.SelectCommand.Connection = connection;
			dataAdapter.SelectCommand.Transaction = transaction;
			// Upsert keyed on Pkey: if a row with @Pkey is stored, every other column is
			// overwritten, otherwise a new row is inserted. An Added row whose Pkey is already
			// stored therefore replaces the stored values instead of failing on a duplicate key.
			// The insert lists Pkey explicitly, so each Added row must already carry its own key.
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Country] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Country] SET [Name] = @Name, [CountryCode] = @CountryCode, [FKRegion] = @FKRegion, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Country] ([Pkey], [Name], [CountryCode], [FKRegion], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CountryCode, @FKRegion, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			// The fourth argument is the source column, and the adapter reads each row's current
			// value from it. The sizes 16, 8 and 4 used throughout match the fixed storage of
			// uniqueidentifier, datetime and int.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For variable-length types the size caps what is sent, so a Name longer than 255
			// characters is cut to 255 rather than rejected. Widening the column in the database
			// also needs this size changed in both parameter lists.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CountryCode", SqlDbType.VarChar, 50, "CountryCode"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRegion", SqlDbType.UniqueIdentifier, 16, "FKRegion"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Same upsert text as the insert, matched on the row's current Pkey. A Modified row
			// whose stored record has been removed in the meantime is inserted again instead of
			// being reported as a conflict. No original values are compared, so the values written
			// last win.
			dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Country] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Country] SET [Name] = @Name, [CountryCode] = @CountryCode, [FKRegion] = @FKRegion, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Country] ([Pkey], [Name], [CountryCode], [FKRegion], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CountryCode, @FKRegion, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CountryCode", SqlDbType.VarChar, 50, "CountryCode"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRegion", SqlDbType.UniqueIdentifier, 16, "FKRegion"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Deletes by key alone. If no stored row matches, zero rows are affected, and
			// DbDataAdapter.Update reports that as a DBConcurrencyException unless
			// ContinueUpdateOnError is set.
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Country] WHERE [Pkey] = @Pkey";
			dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = transaction;
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// Nothing has run yet; the commands execute only when Fill or Update is called on the
			// returned adapter.
			return dataAdapter;
		}
		#endregion
        
        #region Update_tblConfig_Country
		
		/// <summary>
		/// Writes all pending changes of table through an adapter from the parameterless factory
		/// overload, with no caller transaction.
		/// </summary>
		public static void Update_tblConfig_Country(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_CountryAdapter();
			// The using blocks dispose the select command's connection and then the adapter, even
			// when Update throws. No Open call is needed, because DbDataAdapter.Update opens a
			// closed connection for the batch and closes it again afterwards.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_Country(table, adapter);
			}
		}
        
		/// <summary>
		/// Runs the changes on the caller's connection and transaction. Nothing is committed,
		/// rolled back or disposed here, so after a failure the caller must roll back. A non-null
		/// transaction has to belong to connection.
		/// </summary>
		public static void Update_tblConfig_Country(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_CountryAdapter(connection, transaction);
			Update_tblConfig_Country(table, adapter);
		}

		/// <summary>
		/// Final step shared by the overloads. Update walks the rows and skips Unchanged ones. Each
		/// other row goes through the command for its RowState, and by default AcceptChanges is
		/// called on each row that succeeds. It stops at the first failing row, so earlier rows are
		/// already accepted in the DataTable even if the caller later rolls back the transaction.
		/// </summary>
		public static void Update_tblConfig_Country(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update((DataTable)table);
		}
        #endregion
        
      	#region Get_tblConfig_CountryPrefixAdapter

		/// <summary>
		/// Creates a new, unopened connection from ConnectionUtilty.GetConnectionString(). The
		/// caller owns it; Update_tblConfig_CountryPrefix(DataTable) releases it through
		/// SelectCommand.Connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CountryPrefixAdapter()
		{
			return Get_tblConfig_CountryPrefixAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
        
		/// <summary>
		/// Same adapter without a transaction, for a caller that holds a connection but no
		/// transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CountryPrefixAdapter(SqlConnection connection)
		{
			return Get_tblConfig_CountryPrefixAdapter(connection, null);
		}

		/// <summary>
		/// Builds the adapter for tblConfig_CountryPrefix in the same way as the country adapter.
		/// Here Pkey is an int rather than a uniqueidentifier, so its parameters use SqlDbType.Int
		/// with size 4.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CountryPrefixAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Create the adapter
			SqlDataAdapter dataAdapter = new SqlDataAdapter();

			// Create SelectCommand
			dataAdapter.SelectCommand = new SqlCommand();
			dataAdapter.InsertCommand = new SqlCommand();
			dataAdapter.UpdateCommand = new SqlCommand();
			dataAdapter.DeleteCommand = new SqlCommand();

			// These column names are the source columns that the parameters below read from.
			dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [FKCountry], [Prefix], [IsNational], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CountryPrefix";
			dataAdapter.SelectCommand.CommandType = CommandType.Text;
			dataAdapter.SelectCommand.Connection = connection;
			dataAdapter.SelectCommand.Transaction = transaction;
			// Upsert on Pkey. For example, an Added row with Pkey 12 overwrites FKCountry, Prefix,
			// IsNational and the remaining columns of stored row 12 if it exists, and inserts row
			// 12 if it does not. Because Pkey is inserted as given, the DataTable must assign it
			// before Update.
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CountryPrefix] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CountryPrefix] SET [FKCountry] = @FKCountry, [Prefix] = @Prefix, [IsNational] = @IsNational, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CountryPrefix] ([Pkey], [FKCountry], [Prefix], [IsNational], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKCountry, @Prefix, @IsNational, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));
			// FKCountry is sent as a uniqueidentifier, the same type as Pkey in tblConfig_Country.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCountry", SqlDbType.UniqueIdentifier, 16, "FKCountry"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Prefix", SqlDbType.VarChar, 10, "Prefix"));
			// IsNational is sent as bit: a true column value becomes 1 and false becomes 0.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsNational", SqlDbType.Bit, 1, "IsNational"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Identical to the insert text, so Added and Modified rows go through the same upsert.
			// A changed Pkey is matched on its new value only, and the row stored under the old
			// value is left in place.
			dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CountryPrefix] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CountryPrefix] SET [FKCountry] = @FKCountry, [Prefix] = @Prefix, [IsNational] = @IsNational, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CountryPrefix] ([Pkey], [FKCountry], [Prefix], [IsNational], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKCountry, @Prefix, @IsNational, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCountry", SqlDbType.UniqueIdentifier, 16, "FKCountry"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Prefix", SqlDbType.VarChar, 10, "Prefix"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsNational", SqlDbType.Bit, 1, "IsNational"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Deletes by the integer key alone; no other column is compared, and a missing row
			// means zero rows affected.
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CountryPrefix] WHERE [Pkey] = @Pkey";
			dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = transaction;
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));

			return dataAdapter;
		}
		#endregion
        
        #region Update_tblConfig_CountryPrefix
		
		/// <summary>
		/// Writes table's pending changes through an adapter with its own new connection, which is
		/// disposed when done.
		/// </summary>
		public static void Update_tblConfig_CountryPrefix(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_CountryPrefixAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_CountryPrefix(table, adapter);
			}
		}
        
		/// <summary>
		/// The caller keeps ownership of connection and transaction and must commit or roll back.
		/// </summary>
		public static void Update_tblConfig_CountryPrefix(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_CountryPrefixAdapter(connection, transaction);
			Update_tblConfig_CountryPrefix(table, adapter);
		}

		/// <summary>
		/// Sends each changed row through the insert, update or delete command chosen by its
		/// RowState.
		/// </summary>
		public static void Update_tblConfig_CountryPrefix(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update((DataTable)table);
		}
        #endregion
        
      	#region Get_tblConfig_DeviceMapperAdapter

		/// <summary>
		/// New, unopened connection, released by the using blocks in
		/// Update_tblConfig_DeviceMapper(DataTable).
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DeviceMapperAdapter()
		{
			return Get_tblConfig_DeviceMapperAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
        
		/// <summary>
		/// Same adapter without a transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DeviceMapperAdapter(SqlConnection connection)
		{
			return Get_tblConfig_DeviceMapperAdapter(connection, null);
		}

		/// <summary>
		/// Builds the adapter for tblConfig_DeviceMapper, whose rows are identified by the pair
		/// DeviceType and DeviceID_Int, with DeviceID_Guid as the only other column. Because a
		/// Modified row may change its key, the update command also binds the original key values.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DeviceMapperAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Create the adapter
			SqlDataAdapter dataAdapter = new SqlDataAdapter();

			// Create SelectCommand
			dataAdapter.SelectCommand = new SqlCommand();
			dataAdapter.InsertCommand = new SqlCommand();
			dataAdapter.UpdateCommand = new SqlCommand();
			dataAdapter.DeleteCommand = new SqlCommand();

			// The three selected names are the source columns for every parameter below.
			dataAdapter.SelectCommand.CommandText = "SELECT [DeviceType], [DeviceID_Int], [DeviceID_Guid] FROM tblConfig_DeviceMapper";
			dataAdapter.SelectCommand.CommandType = CommandType.Text;
			dataAdapter.SelectCommand.Connection = connection;
			dataAdapter.SelectCommand.Transaction = transaction;
			// Only DeviceID_Guid is set when the pair already exists. Changing DeviceType or
			// DeviceID_Int in a row therefore adds a new mapping; the update command deletes the old pair.
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [DeviceType] , [DeviceID_Int] FROM [tblConfig_DeviceMapper] WHERE [DeviceType] = @DeviceType AND [DeviceID_Int] = @DeviceID_Int) UPDATE [tblConfig_DeviceMapper] SET [DeviceID_Guid] = @DeviceID_Guid WHERE [DeviceType] = @DeviceType AND [DeviceID_Int] = @DeviceID_Int ELSE INSERT INTO [tblConfig_DeviceMapper] ([DeviceType], [DeviceID_Int], [DeviceID_Guid]) VALUES (@DeviceType, @DeviceID_Int, @DeviceID_Guid);";
			dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			// Both key parts are int; DeviceID_Guid is the only value the upsert can change on an
			// existing pair.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceType", SqlDbType.Int, 4, "DeviceType"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceID_Int", SqlDbType.Int, 4, "DeviceID_Int"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceID_Guid", SqlDbType.UniqueIdentifier, 16, "DeviceID_Guid"));

			// Deletes the row under its original key unless the key is unchanged, then upserts
			// under the current key. Example: a row loaded as (2, 5) and edited to (2, 7) gives
			// NOT (2 = 2 AND 5 = 7), which is true, so (2, 5) is deleted and (2, 7) is inserted,
			// or gets the new DeviceID_Guid if it already exists. Left at (2, 5), the NOT is false
			// and the Guid is updated in place.
			dataAdapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_DeviceMapper] WHERE [DeviceType] = @Original_DeviceType AND [DeviceID_Int] = @Original_DeviceID_Int AND NOT ([DeviceType] = @DeviceType AND [DeviceID_Int] = @DeviceID_Int); IF EXISTS(SELECT [DeviceType] , [DeviceID_Int] FROM [tblConfig_DeviceMapper] WHERE [DeviceType] = @DeviceType AND [DeviceID_Int] = @DeviceID_Int) UPDATE [tblConfig_DeviceMapper] SET [DeviceID_Guid] = @DeviceID_Guid WHERE [DeviceType] = @DeviceType AND [DeviceID_Int] = @DeviceID_Int ELSE INSERT INTO [tblConfig_DeviceMapper] ([DeviceType], [DeviceID_Int], [DeviceID_Guid]) VALUES (@DeviceType, @DeviceID_Int, @DeviceID_Guid);";
			dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceType", SqlDbType.Int, 4, "DeviceType"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceID_Int", SqlDbType.Int, 4, "DeviceID_Int"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceID_Guid", SqlDbType.UniqueIdentifier, 16, "DeviceID_Guid"));
			// Original parameters read the value as last loaded or accepted, not the edited one.
			// They exist only on the update command because Added rows, which use the insert
			// command, have no original version to read.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_DeviceType", SqlDbType.Int, 4, "DeviceType")).SourceVersion = DataRowVersion.Original;
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_DeviceID_Int", SqlDbType.Int, 4, "DeviceID_Int")).SourceVersion = DataRowVersion.Original;

			// Deletes by the two key columns; DeviceID_Guid is not checked.
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DeviceMapper] WHERE [DeviceType] = @DeviceType AND [DeviceID_Int] = @DeviceID_Int";
			dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = transaction;
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@DeviceType", SqlDbType.Int, 4, "DeviceType"));
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@DeviceID_Int", SqlDbType.Int, 4, "DeviceID_Int"));

			return dataAdapter;
		}
		#endregion
        
        #region Update_tblConfig_DeviceMapper
		
		/// <summary>
		/// Writes table's pending changes on an adapter that owns a new connection, disposed
		/// afterwards.
		/// </summary>
		public static void Update_tblConfig_DeviceMapper(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_DeviceMapperAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_DeviceMapper(table, adapter);
			}
		}
        
		/// <summary>
		/// Runs inside the caller's transaction; commit, rollback and disposal stay with the
		/// caller.
		/// </summary>
		public static void Update_tblConfig_DeviceMapper(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_DeviceMapperAdapter(connection, transaction);
			Update_tblConfig_DeviceMapper(table, adapter);
		}

		/// <summary>
		/// Deleted rows remove their pair, and Added or Modified rows go through the upsert texts
		/// above.
		/// </summary>
		public static void Update_tblConfig_DeviceMapper(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update((DataTable)table);
		}
        #endregion
        
      	#region Get_tblConfig_DevicesNotProgrammedAdapter

		/// <summary>
		/// New, unopened connection that the caller must dispose.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DevicesNotProgrammedAdapter()
		{
			return Get_tblConfig_DevicesNotProgrammedAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
        
		/// <summary>
		/// Same adapter without a transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DevicesNotProgrammedAdapter(SqlConnection connection)
		{
			return Get_tblConfig_DevicesNotProgrammedAdapter(connection, null);
		}

		/// <summary>
		/// Builds the adapter for tblConfig_DevicesNotProgrammed, keyed by the three columns
		/// DateTime, FKNode and Reporting. It follows the device mapper pattern: an upsert insert,
		/// an update that first drops the row under its original key, and a delete on the full key.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_DevicesNotProgrammedAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Create the adapter
			SqlDataAdapter dataAdapter = new SqlDataAdapter();

			// Create SelectCommand
			dataAdapter.SelectCommand = new SqlCommand();
			dataAdapter.InsertCommand = new SqlCommand();
			dataAdapter.UpdateCommand = new SqlCommand();
			dataAdapter.DeleteCommand = new SqlCommand();

			// Nine columns; the first three form the key used by every write command.
			dataAdapter.SelectCommand.CommandText = "SELECT [DateTime], [FKNode], [Reporting], [Dialable], [Name], [Record], [FKStreamType], [FKDeviceType], [WasProgrammed] FROM tblConfig_DevicesNotProgrammed";
			dataAdapter.SelectCommand.CommandType = CommandType.Text;
			dataAdapter.SelectCommand.Connection = connection;
			dataAdapter.SelectCommand.Transaction = transaction;
			// Upsert on the three-column key: a stored entry gets its six other columns
			// overwritten, otherwise all nine columns are inserted. Two rows that differ only in
			// Reporting, such as "A" and "B" with the same DateTime and FKNode, are separate
			// entries.
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [DateTime] , [FKNode] , [Reporting] FROM [tblConfig_DevicesNotProgrammed] WHERE [DateTime] = @DateTime AND [FKNode] = @FKNode AND [Reporting] = @Reporting) UPDATE [tblConfig_DevicesNotProgrammed] SET [Dialable] = @Dialable, [Name] = @Name, [Record] = @Record, [FKStreamType] = @FKStreamType, [FKDeviceType] = @FKDeviceType, [WasProgrammed] = @WasProgrammed WHERE [DateTime] = @DateTime AND [FKNode] = @FKNode AND [Reporting] = @Reporting ELSE INSERT INTO [tblConfig_DevicesNotProgrammed] ([DateTime], [FKNode], [Reporting], [Dialable], [Name], [Record], [FKStreamType], [FKDeviceType], [WasProgrammed]) VALUES (@DateTime, @FKNode, @Reporting, @Dialable, @Name, @Record, @FKStreamType, @FKDeviceType, @WasProgrammed);";
			dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			// DateTime is both a data value and a key part, so the row's value must equal the
			// stored one exactly for the key match to find it.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DateTime", SqlDbType.DateTime, 8, "DateTime"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			// Reporting is the third key part and is limited to 20 characters, like Dialable.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 20, "Reporting"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.NVarChar, 20, "Dialable"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Record", SqlDbType.NVarChar, 200, "Record"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKStreamType", SqlDbType.Int, 4, "FKStreamType"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@WasProgrammed", SqlDbType.Bit, 1, "WasProgrammed"));

			// Apart from the leading DELETE of the original key, this must stay identical to the
			// insert text, so that Added and Modified rows are handled alike.
			dataAdapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_DevicesNotProgrammed] WHERE [DateTime] = @Original_DateTime AND [FKNode] = @Original_FKNode AND [Reporting] = @Original_Reporting AND NOT ([DateTime] = @DateTime AND [FKNode] = @FKNode AND [Reporting] = @Reporting); IF EXISTS(SELECT [DateTime] , [FKNode] , [Reporting] FROM [tblConfig_DevicesNotProgrammed] WHERE [DateTime] = @DateTime AND [FKNode] = @FKNode AND [Reporting] = @Reporting) UPDATE [tblConfig_DevicesNotProgrammed] SET [Dialable] = @Dialable, [Name] = @Name, [Record] = @Record, [FKStreamType] = @FKStreamType, [FKDeviceType] = @FKDeviceType, [WasProgrammed] = @WasProgrammed WHERE [DateTime] = @DateTime AND [FKNode] = @FKNode AND [Reporting] = @Reporting ELSE INSERT INTO [tblConfig_DevicesNotProgrammed] ([DateTime], [FKNode], [Reporting], [Dialable], [Name], [Record], [FKStreamType], [FKDeviceType], [WasProgrammed]) VALUES (@DateTime, @FKNode, @Reporting, @Dialable, @Name, @Record, @FKStreamType, @FKDeviceType, @WasProgrammed);";
			dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			// The current-value parameters repeat the insert list; the three original-key
			// parameters follow.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateTime", SqlDbType.DateTime, 8, "DateTime"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 20, "Reporting"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.NVarChar, 20, "Dialable"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Record", SqlDbType.NVarChar, 200, "Record"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKStreamType", SqlDbType.Int, 4, "FKStreamType"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@WasProgrammed", SqlDbType.Bit, 1, "WasProgrammed"));
			// The original key parts drive the leading DELETE. Example: a row loaded with
			// Reporting "A" and edited to "B" deletes the stored "A" entry and upserts "B". If a
			// "B" entry with the same DateTime and FKNode already exists, it takes this row's
			// values, and only one entry remains.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_DateTime", SqlDbType.DateTime, 8, "DateTime")).SourceVersion = DataRowVersion.Original;
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode")).SourceVersion = DataRowVersion.Original;
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_Reporting", SqlDbType.NVarChar, 20, "Reporting")).SourceVersion = DataRowVersion.Original;

			// Deletes on all three key parts; the descriptive columns are not compared.
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DevicesNotProgrammed] WHERE [DateTime] = @DateTime AND [FKNode] = @FKNode AND [Reporting] = @Reporting";
			dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = transaction;
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@DateTime", SqlDbType.DateTime, 8, "DateTime"));
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 20, "Reporting"));

			// The connection is left in whatever state the caller passed it; the adapter does not
			// open it.
			return dataAdapter;
		}
		#endregion
	}
	#endregion
}
