#region - _using References -
using System;
using System.Data;
using System.Data.SqlClient;
#endregion

namespace jaltaRen.DataAccess.DataAdapters
{  
	#region - _Header Documentation -
	/// <summary>	/// This file contains the following data classes:
	///				DataAdapters.cs contains the table specific data adapters.
	///				DataSets.cs contains the table specific datasets.
	///				DataTables.cs contains the table specific datatables.
	///				DataRows.cs contains the table specific datarows.
	///
	///				The Tables classes contain static methods for returning data adapters.
	///				The DataSet classes contain nested classes for Table and Row definitions.
	///				The DataTable classes contains a table-specific DataTable class.
	///				The DataRow classes contain a table-specific DataRow class</summary>
	#endregion
	#region - _Summary Documentation -
	/// <summary>	/// This class contains SQL specific methods for retrieving
	///				data adapters</summary>
	#endregion
	public partial class Tables	{  
		#region - _Members -
		#region - _Methods -
		#region Get_tblConfig_PlayListSongMembersAdapter
		/// <summary>		/// Gets the data adapter
		/// </summary>		/// <param name="connection">
		///	The active SqlConnection object
		/// </param>
		/// <param name="transaction">
		///	The active SqlTransaction object
		/// </param>
		/// <returns>		/// The default data adapter (SqlDataAdapter)
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_PlayListSongMembersAdapter(SqlConnection connection, SqlTransaction transaction)
    {
      SqlDataAdapter tableAdapter = new SqlDataAdapter();
      tableAdapter.SelectCommand	= new SqlCommand();
      tableAdapter.InsertCommand	= new SqlCommand();
      tableAdapter.UpdateCommand	= new SqlCommand();
      tableAdapter.DeleteCommand	= new SqlCommand();

			// The column list here must match the parameter source columns below by name, because
			// Update reads each parameter's value from the DataRow column given as its fourth
			// argument.
			tableAdapter.SelectCommand.CommandText	  = "SELECT [Pkey], [FKSong], [FKPlayList], [FKPrompt], [PlayOrder], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]"
																								+ " FROM tblConfig_PlayListSongMembers";
      tableAdapter.SelectCommand.CommandType		= CommandType.Text;
      tableAdapter.SelectCommand.Connection			= connection;
      tableAdapter.SelectCommand.Transaction		= transaction;

			// Upsert: when a row with this Pkey already exists it is overwritten, and otherwise it
			// is inserted, so a row marked Added never fails on a duplicate key. The IF EXISTS
			// check and the write are separate statements, so two sessions adding the same Pkey at
			// once can both reach the INSERT unless the surrounding transaction prevents it.
			tableAdapter.InsertCommand.CommandText	  = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayListSongMembers] WHERE [Pkey] = @Pkey)"
                                        + " UPDATE [tblConfig_PlayListSongMembers] SET [FKSong] = @FKSong, [FKPlayList] = @FKPlayList, [FKPrompt] =" 
																				+ " @FKPrompt, [PlayOrder] = @PlayOrder, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] ="
																				+ " @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey"
																				+ " ELSE INSERT INTO [tblConfig_PlayListSongMembers] ([Pkey], [FKSong], [FKPlayList], [FKPrompt], [PlayOrder], [CreatedOn],"
																				+ " [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSong, @FKPlayList, @FKPrompt,"
																				+ " @PlayOrder, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
      tableAdapter.InsertCommand.CommandType		= CommandType.Text;
      tableAdapter.InsertCommand.Connection			= connection;
      tableAdapter.InsertCommand.Transaction		= transaction;
      // Parameters bind by name against the command text, so their order does not matter, but
      // every @name used in the SQL must be added here or the statement fails at execution.
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSong", SqlDbType.UniqueIdentifier, 16, "FKSong"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKPrompt", SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
      // PlayOrder goes through as a 4-byte int. The adapter passes the value as stored in the row,
      // so the order of songs within a playlist is whatever the caller set.
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PlayOrder", SqlDbType.Int, 4, "PlayOrder"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

      // Same upsert text as the insert command, so a row marked Modified whose Pkey is no longer
      // in the table is inserted again instead of affecting zero rows. This also means no
      // concurrency violation is raised for a missing row, because the batch always writes one
      // row.
      tableAdapter.UpdateCommand.CommandText	  = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_PlayListSongMembers] WHERE [Pkey] = @Pkey)"
																				+ " UPDATE [tblConfig_PlayListSongMembers] SET [FKSong] = @FKSong, [FKPlayList] = @FKPlayList, [FKPrompt]"
																				+ " = @FKPrompt, [PlayOrder] = @PlayOrder, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] ="
																				+ " @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey"
                                        + " ELSE INSERT INTO [tblConfig_PlayListSongMembers] ([Pkey], [FKSong], [FKPlayList], [FKPrompt], [PlayOrder], [CreatedOn],"
																				+ " [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSong, @FKPlayList,"
																				+ " @FKPrompt, @PlayOrder, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
      tableAdapter.UpdateCommand.CommandType		= CommandType.Text;
      tableAdapter.UpdateCommand.Connection			= connection;
      tableAdapter.UpdateCommand.Transaction		= transaction;
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSong", SqlDbType.UniqueIdentifier, 16, "FKSong"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKPrompt", SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PlayOrder", SqlDbType.Int, 4, "PlayOrder"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Deletes match on Pkey only, with no check of the other columns, so a row removed in
			// the DataTable is deleted even if another session changed it since it was loaded.
			tableAdapter.DeleteCommand.CommandText		= "DELETE FROM [tblConfig_PlayListSongMembers] WHERE [Pkey] = @Pkey";
      tableAdapter.DeleteCommand.CommandType		= CommandType.Text;
      tableAdapter.DeleteCommand.Connection			= connection;
      tableAdapter.DeleteCommand.Transaction		= transaction;
      // The delete parameter takes the row's original Pkey version, so a key edited before
      // deletion still removes the stored row.
      tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return tableAdapter;
    }
	#endregion
		#region Update_tblConfig_PlayListSongMembers
		/// <summary>		/// Updates the underlying data store with the specified DataTable
		/// </summary>		/// <param name="table">
		///	A DataTable to be copied to the underlying data store
		/// </param>
		public static void Update_tblConfig_PlayListSongMembers(DataTable table)
    {
      // Uses the parameterless overload, which is not among the overloads shown here. Each call
      // builds a fresh adapter, so nothing is shared between saves.
      SqlDataAdapter tableAdapter = Get_tblConfig_PlayListSongMembersAdapter();
      using (tableAdapter.SelectCommand.Connection)
      using (tableAdapter)
      {
          Update_tblConfig_PlayListSongMembers(table, tableAdapter);
      }
    }
    #endregion
		#region Update_tblConfig_PlayListSongMembers
		/// <summary>		/// Updates the underlying data store with the specified DataTable
		/// </summary>		/// <param name="table">
		///	A DataTable to be copied to the underlying data store
		/// </param>
		/// <param name="connection">
		///	Connection
		/// </param>
		/// <param name="transaction">
		///	Transaction
		/// </param>
		public static void Update_tblConfig_PlayListSongMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
    {
      // Every command of the adapter uses the caller's connection and transaction. The caller owns
      // both and decides whether the transaction commits or rolls back.
      SqlDataAdapter tableAdapter = Get_tblConfig_PlayListSongMembersAdapter(connection, transaction);
      Update_tblConfig_PlayListSongMembers(table, tableAdapter);
    }
    #endregion
		#region Update_tblConfig_PlayListSongMembers
		/// <summary>		/// Updates the underlying data store with the specified DataTable
		/// </summary>		/// <param name="table">
		///	A DataTable to be copied to the underlying data store
		/// </param>
		/// <param name="adapter">
		///	A data adapter
		/// </param>
		public static void Update_tblConfig_PlayListSongMembers(DataTable table, SqlDataAdapter adapter)
    {
      // Update sends Deleted, Added and Modified rows in row order and calls AcceptChanges on each
      // row that succeeds. If a row throws, rows already sent stay written unless a transaction is
      // rolled back. A table with no changes issues no commands.
      adapter.Update(table);
    }
	#endregion
	#endregion
	#endregion
		#region Get_tblConfig_SongAdapter
		/// <returns>		/// The default data adapter (SqlDataAdapter)
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_SongAdapter()
    {
			// A new connection is created from the configured connection string and is never
			// opened here. SqlDataAdapter opens and closes it during Update, and no transaction is
			// used.
			return Get_tblConfig_SongAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <param name="connection">
		///	The active SqlConnection object
		/// </param>
		/// <returns>		/// The default data adapter (SqlDataAdapter)
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_SongAdapter(SqlConnection connection)
    {
			// A null transaction is passed, so the commands run in autocommit mode on the given
			// connection.
			return Get_tblConfig_SongAdapter(connection, null);
		}
		/// <summary>		/// Gets the data adapter
		/// </summary>		/// <param name="connection">
		///	The active SqlConnection object
		/// </param>
		/// <param name="transaction">
		///	The active SqlTransaction object
		/// </param>
		/// <returns>		/// The default data adapter (SqlDataAdapter)
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_SongAdapter(SqlConnection connection, SqlTransaction transaction)
    {
      SqlDataAdapter tableAdapter = new SqlDataAdapter();
      tableAdapter.SelectCommand	= new SqlCommand();
      tableAdapter.InsertCommand	= new SqlCommand();
      tableAdapter.UpdateCommand	= new SqlCommand();
      tableAdapter.DeleteCommand	= new SqlCommand();

			// The select reads every row of tblConfig_Song with no filter, so Fill loads the whole
			// table.
			tableAdapter.SelectCommand.CommandText	  = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Length], [ExistsOnDisk], [FKSite]"
																								+ " FROM tblConfig_Song";
      tableAdapter.SelectCommand.CommandType		= CommandType.Text;
      tableAdapter.SelectCommand.Connection			= connection;
      tableAdapter.SelectCommand.Transaction		= transaction;

			// Upsert keyed on Pkey, done the same way as for playlist song members.
			tableAdapter.InsertCommand.CommandText	  = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Song] WHERE [Pkey] = @Pkey)"
                                        + " UPDATE [tblConfig_Song] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy,"
																				+ " [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [Length] = @Length"
																				+ ", [ExistsOnDisk] = @ExistsOnDisk, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Song] ([Pkey], [Name],"
																				+ " [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Length], [ExistsOnDisk], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy,"
																				+ " @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @Length, @ExistsOnDisk, @FKSite);";
      tableAdapter.InsertCommand.CommandType		= CommandType.Text;
      tableAdapter.InsertCommand.Connection			= connection;
      tableAdapter.InsertCommand.Transaction		= transaction;
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
      // Name is VarChar rather than NVarChar, so characters outside the database code page may not
      // be stored as entered. Values longer than 255 characters are truncated by the parameter
      // size.
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
      // Length is held as text of up to 10 characters, not as a number. A longer value is cut to
      // 10 characters when sent.
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Length", SqlDbType.NVarChar, 10, "Length"));
      // ExistsOnDisk maps to a bit column, so the DataRow value must be a Boolean or DBNull.
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnDisk", SqlDbType.Bit, 1, "ExistsOnDisk"));
      tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

      // The update text matches the insert text, so a Modified row whose record was deleted
      // elsewhere is inserted again.
      tableAdapter.UpdateCommand.CommandText	  = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Song] WHERE [Pkey] = @Pkey)"
																				+ " UPDATE [tblConfig_Song] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] ="
																				+ " @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [Length] ="
																				+ " @Length, [ExistsOnDisk] = @ExistsOnDisk, [FKSite] = @FKSite WHERE [Pkey] = @Pkey"
                                        + " ELSE INSERT INTO [tblConfig_Song] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId],"
																				+ " [ModifiedByClientId], [Length], [ExistsOnDisk], [FKSite]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId,"
																				+ " @Length, @ExistsOnDisk, @FKSite);";
      tableAdapter.UpdateCommand.CommandType		= CommandType.Text;
      tableAdapter.UpdateCommand.Connection			= connection;
      tableAdapter.UpdateCommand.Transaction		= transaction;
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Length", SqlDbType.NVarChar, 10, "Length"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnDisk", SqlDbType.Bit, 1, "ExistsOnDisk"));
      tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

			// Deletes match on Pkey only, as for playlist song members.
			tableAdapter.DeleteCommand.CommandText		= "DELETE FROM [tblConfig_Song] WHERE [Pkey] = @Pkey";
      tableAdapter.DeleteCommand.CommandType		= CommandType.Text;
      tableAdapter.DeleteCommand.Connection			= connection;
      tableAdapter.DeleteCommand.Transaction		= transaction;
      tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return tableAdapter;
    }
	#endregion
		#region Update_tblConfig_Song
		/// <summary>		/// Updates the underlying data store with the specified DataTable
		/// </summary>		/// <param name="table">
		///	A DataTable to be copied to the underlying data store
		/// </param>
		public static void Update_tblConfig_Song(DataTable table)
    {
      // The default adapter opens its own connection for each Update call, so successive saves
      // through this overload are not in one transaction.
      SqlDataAdapter tableAdapter = Get_tblConfig_SongAdapter();
      using (tableAdapter.SelectCommand.Connection)
      using (tableAdapter)
      {
          Update_tblConfig_Song(table, tableAdapter);
      }
    }
    #endregion
		#region Update_tblConfig_Song
		/// <summary>		/// Updates the underlying data store with the specified DataTable
		/// </summary>		/// <param name="table">
		///	A DataTable to be copied to the underlying data store
		/// </param>
		/// <param name="connection">
		///	Connection
		/// </param>
		/// <param name="transaction">
		///	Transaction
		/// </param>
		public static void Update_tblConfig_Song(DataTable table, SqlConnection connection, SqlTransaction transaction)
    {
      // Lets the song table be saved in the same transaction as related tables such as playlist
      // song members.
      SqlDataAdapter tableAdapter = Get_tblConfig_SongAdapter(connection, transaction);
      Update_tblConfig_Song(table, tableAdapter);
    }
    #endregion
		#region Update_tblConfig_Song
		/// <summary>		/// Updates the underlying data store with the specified DataTable
		/// </summary>		/// <param name="table">
		///	A DataTable to be copied to the underlying data store
		/// </param>
		/// <param name="adapter">
		///	A data adapter
		/// </param>
		public static void Update_tblConfig_Song(DataTable table, SqlDataAdapter adapter)
    {
      // Same row-by-row semantics as the playlist song member update. Only rows with a pending
      // change are sent.
      adapter.Update(table);
    }
		#region Get_tblConfig_HuntGroupAdapter
		/// <returns>		/// The default data adapter (SqlDataAdapter)
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_HuntGroupAdapter()
    {
			// Builds a hunt group adapter on a new default connection with no transaction, in the
			// same way as the song adapter.
			return Get_tblConfig_HuntGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <param name="connection">
		///	The active SqlConnection object
		/// </param>
		/// <returns>		/// The default data adapter (SqlDataAdapter)
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_HuntGroupAdapter(SqlConnection connection)
    {
			// A null transaction is passed, so statements on this connection autocommit.
			return Get_tblConfig_HuntGroupAdapter(connection, null);
		}
		#endregion
	#endregion
	}
}
