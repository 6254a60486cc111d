/*
 * Builds and uses a SqlDataAdapter that moves rows of a DataTable to and from
 * tblConfig_QueueSpectrums, whose rows are keyed by the pair FKQueue and FKSpectrumType. The
 * adapter's insert and update commands are both written as upserts, so saving a row whose key pair
 * already exists overwrites that row instead of failing on a duplicate key. The Update_ overloads
 * differ only in who owns the connection: one builds and disposes its own, one borrows the
 * caller's connection and transaction, and all of them end in SqlDataAdapter.Update. The
 * schedule-adapter overloads at the end fill in a fresh connection or a null transaction and
 * forward to a two-argument overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.DataAccess;


namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
        #region Data Adapters

        #region Public Methods

        /// <summary>
        /// All four commands share the given connection and transaction, so one Update call runs
        /// every statement inside the caller's transaction. The caller keeps ownership of both: the
        /// adapter neither opens, commits nor disposes them.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_QueueSpectrumsAdapter(SqlConnection connection, SqlTransaction transaction)
        {
			SqlDataAdapter da = new SqlDataAdapter();
			da.SelectCommand = new SqlCommand();
			da.InsertCommand = new SqlCommand();
			da.UpdateCommand = new SqlCommand();
			da.DeleteCommand = new SqlCommand();
			// There is no WHERE clause, so Fill loads the whole table. The 17 column names match
			// the source columns that the parameters below read, which keeps filled tables usable
			// with Update.
			da.SelectCommand.CommandText = "SELECT [FKSpectrumType], [FKQueue], [ThreshHold1], [ThreshHold2], [ThreshHold3], [ThreshHold4], " +
				"[ThreshHold5], [ThreshHold6], [ThreshHold7], [ThreshHold8], [ThreshHold9], [CreatedOn], " +
				"[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
				"FROM tblConfig_QueueSpectrums";
			da.SelectCommand.CommandType = CommandType.Text;
			da.SelectCommand.Connection = connection;
			da.SelectCommand.Transaction = transaction;
			// The IF EXISTS check turns an insert into an overwrite when the key pair is already
			// stored. All columns, CreatedOn and CreatedBy among them, are then taken from the
			// DataRow.
			da.InsertCommand.CommandText = "IF EXISTS(SELECT [FKQueue] , [FKSpectrumType] FROM [tblConfig_QueueSpectrums] " +
				"WHERE [FKQueue] = @FKQueue AND [FKSpectrumType] = @FKSpectrumType) " +
				"UPDATE [tblConfig_QueueSpectrums] SET [ThreshHold1] = @ThreshHold1, " +
				"[ThreshHold2] = @ThreshHold2, [ThreshHold3] = @ThreshHold3, " +
				"[ThreshHold4] = @ThreshHold4, [ThreshHold5] = @ThreshHold5, [ThreshHold6] = @ThreshHold6, " +
				"[ThreshHold7] = @ThreshHold7, [ThreshHold8] = @ThreshHold8, [ThreshHold9] = @ThreshHold9, " +
				"[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, " +
				"[ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId " +
				"WHERE [FKQueue] = @FKQueue AND [FKSpectrumType] = @FKSpectrumType " +
				"ELSE INSERT INTO [tblConfig_QueueSpectrums] ([FKSpectrumType], [FKQueue], [ThreshHold1], " +
				"[ThreshHold2], [ThreshHold3], [ThreshHold4], [ThreshHold5], [ThreshHold6], [ThreshHold7], " +
				"[ThreshHold8], [ThreshHold9], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], " +
				"[CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSpectrumType, @FKQueue, " +
				"@ThreshHold1, @ThreshHold2, @ThreshHold3, @ThreshHold4, @ThreshHold5, @ThreshHold6, @ThreshHold7, " +
				"@ThreshHold8, @ThreshHold9, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, " +
				"@CreatedByClientId, @ModifiedByClientId);";
			da.InsertCommand.CommandType = CommandType.Text;
			da.InsertCommand.Connection = connection;
			da.InsertCommand.Transaction = transaction;
			// Each parameter's last argument is the DataTable column it reads when Update
			// processes a row. Parameter names must match the @ names in the SQL text above.
			da.InsertCommand.Parameters.Add(new SqlParameter("@FKSpectrumType", SqlDbType.Int, 4, "FKSpectrumType"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold1", SqlDbType.Int, 4, "ThreshHold1"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold2", SqlDbType.Int, 4, "ThreshHold2"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold3", SqlDbType.Int, 4, "ThreshHold3"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold4", SqlDbType.Int, 4, "ThreshHold4"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold5", SqlDbType.Int, 4, "ThreshHold5"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold6", SqlDbType.Int, 4, "ThreshHold6"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold7", SqlDbType.Int, 4, "ThreshHold7"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold8", SqlDbType.Int, 4, "ThreshHold8"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ThreshHold9", SqlDbType.Int, 4, "ThreshHold9"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			da.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Worked example: a row loaded as (Q1, 3) and edited to (Q1, 5) first deletes (Q1, 3),
			// then overwrites (Q1, 5) if it exists or inserts it if not. When neither key column
			// changed, the NOT (...) condition makes the DELETE match no row, and the statement
			// acts as a plain upsert.
			da.UpdateCommand.CommandText = "DELETE FROM [tblConfig_QueueSpectrums] WHERE [FKQueue] = @Original_FKQueue AND [FKSpectrumType] = @Original_FKSpectrumType AND NOT ([FKQueue] = @FKQueue AND [FKSpectrumType] = @FKSpectrumType); " +
				"IF EXISTS(SELECT [FKQueue] , [FKSpectrumType] FROM [tblConfig_QueueSpectrums] " +
				"WHERE [FKQueue] = @FKQueue AND [FKSpectrumType] = @FKSpectrumType) " +
				"UPDATE [tblConfig_QueueSpectrums] SET [ThreshHold1] = @ThreshHold1, [ThreshHold2] = @ThreshHold2, " +
				"[ThreshHold3] = @ThreshHold3, [ThreshHold4] = @ThreshHold4, [ThreshHold5] = @ThreshHold5, " +
				"[ThreshHold6] = @ThreshHold6, [ThreshHold7] = @ThreshHold7, [ThreshHold8] = @ThreshHold8, " +
				"[ThreshHold9] = @ThreshHold9, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, " +
				"[ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId" +
				", [ModifiedByClientId] = @ModifiedByClientId WHERE [FKQueue] = @FKQueue " +
				"AND [FKSpectrumType] = @FKSpectrumType " +
				"ELSE INSERT INTO [tblConfig_QueueSpectrums] ([FKSpectrumType], [FKQueue], [ThreshHold1], [ThreshHold2], " +
				"[ThreshHold3], [ThreshHold4], [ThreshHold5], [ThreshHold6], [ThreshHold7], [ThreshHold8], [ThreshHold9], " +
				"[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) " +
				"VALUES (@FKSpectrumType, @FKQueue, @ThreshHold1, @ThreshHold2, @ThreshHold3, @ThreshHold4, @ThreshHold5, " +
				"@ThreshHold6, @ThreshHold7, @ThreshHold8, @ThreshHold9, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, " +
				"@CreatedByClientId, @ModifiedByClientId);";
			da.UpdateCommand.CommandType = CommandType.Text;
			da.UpdateCommand.Connection = connection;
			da.UpdateCommand.Transaction = transaction;
			// The key parameters read the row's current values and the @Original_ ones its original
			// values. If FKQueue or FKSpectrumType is edited on a row, the row under the old pair is
			// deleted and the new pair is upserted.
			da.UpdateCommand.Parameters.Add(new SqlParameter("@FKSpectrumType", SqlDbType.Int, 4, "FKSpectrumType"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSpectrumType", SqlDbType.Int, 4, "FKSpectrumType")).SourceVersion = DataRowVersion.Original;
			da.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue")).SourceVersion = DataRowVersion.Original;
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold1", SqlDbType.Int, 4, "ThreshHold1"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold2", SqlDbType.Int, 4, "ThreshHold2"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold3", SqlDbType.Int, 4, "ThreshHold3"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold4", SqlDbType.Int, 4, "ThreshHold4"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold5", SqlDbType.Int, 4, "ThreshHold5"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold6", SqlDbType.Int, 4, "ThreshHold6"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold7", SqlDbType.Int, 4, "ThreshHold7"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold8", SqlDbType.Int, 4, "ThreshHold8"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ThreshHold9", SqlDbType.Int, 4, "ThreshHold9"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			da.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// The match is on the key pair only and does not compare the other columns. If no row
			// matches, zero rows are affected, and SqlDataAdapter.Update reports this as a
			// concurrency failure.
			da.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueSpectrums] WHERE [FKQueue] = @FKQueue AND " +
				"[FKSpectrumType] = @FKSpectrumType";
			da.DeleteCommand.CommandType = CommandType.Text;
			da.DeleteCommand.Connection = connection;
			da.DeleteCommand.Transaction = transaction;
			// Parameters are added by name, and SqlClient binds them by name, so their order here
			// does not need to follow the SQL text.
			da.DeleteCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			da.DeleteCommand.Parameters.Add(new SqlParameter("@FKSpectrumType", SqlDbType.Int, 4, "FKSpectrumType"));
			return (da);
		}
		#endregion
		#region Update Methods

		/// <summary>
		/// The connection comes from the parameterless adapter overload and is owned here. The two
		/// using blocks dispose the adapter and then its connection once Update returns or throws.
		/// Update opens the closed connection itself, and each statement commits on its own because
		/// no transaction is set.
		/// </summary>
		public static void Update_tblConfig_QueueSpectrums(System.Data.DataTable table)
		{
			SqlDataAdapter da = Tables.Get_tblConfig_QueueSpectrumsAdapter();
			using (da.SelectCommand.Connection)
			using (da)
			{
				Tables.Update_tblConfig_QueueSpectrums(table, da);
			}
		}

		/// <summary>
		/// This overload disposes nothing, so the caller must commit or roll back the transaction
		/// and close the connection afterwards. A new adapter is built on every call.
		/// </summary>
		public static void Update_tblConfig_QueueSpectrums(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection,
			System.Data.SqlClient.SqlTransaction transaction
			)
		{
			SqlDataAdapter da = Tables.Get_tblConfig_QueueSpectrumsAdapter(connection, transaction);
			Tables.Update_tblConfig_QueueSpectrums(table, da);
		}

		/// <summary>
		/// Update sends each Added row through InsertCommand, each Modified row through
		/// UpdateCommand and each Deleted row through DeleteCommand, and skips Unchanged rows. It
		/// accepts changes on the rows it saves successfully.
		/// </summary>
		public static void Update_tblConfig_QueueSpectrums(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}

		#endregion
		#region Public Methods


        /// <summary>
        /// Each call opens a new SqlConnection from ConnectionUtilty.GetConnectionString() with no
        /// transaction. The caller owns that connection and must dispose it, for example through
        /// da.SelectCommand.Connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ScheduleAdapter()
        {
            return (Get_tblConfig_ScheduleAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null));
        }

        /// <summary>
        /// Reuses the caller's connection without a transaction, so each statement the adapter runs
        /// commits on its own.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ScheduleAdapter(SqlConnection connection)
        {
            return (Get_tblConfig_ScheduleAdapter(connection, (SqlTransaction)null));
        }
		#endregion
		#endregion
	}
}
