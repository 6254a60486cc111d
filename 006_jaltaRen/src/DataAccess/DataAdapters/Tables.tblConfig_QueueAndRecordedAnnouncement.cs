/*
 * Builds SqlDataAdapter objects that read and write the queue announcement and recorded
 * announcement configuration tables, and pushes changed DataTable rows back to SQL Server through
 * them. Each table gets a factory that wires a select, an upsert shared by the insert and update
 * commands, and a delete by Pkey, all on one connection and transaction. The Update overloads form
 * a chain. The one-argument form gets an adapter from the parameterless factory and disposes it.
 * The connection form builds an adapter on the caller's connection and transaction. The adapter
 * form runs SqlDataAdapter.Update. The link-table section only forwards its convenience overloads
 * with a null transaction.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using jaltaRen.Common;
using jaltaRen.DataAccess.DataAdapters;


namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		#region tblConfig_QueueAnnouncement
		#region Adapter
		/// <summary>
		/// Wires all four commands to the same connection and transaction, so a later Update runs
		/// every insert, update and delete inside that transaction. The caller keeps ownership of
		/// both, and nothing here opens the connection. The DataTable later passed to Update must
		/// have columns named after the source columns below, because each parameter reads its
		/// value from the row column of that name.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueAnnouncementAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Selects the same 19 columns that the insert and update parameters bind, so a table
			// filled through this command can be written back column for column. There is no WHERE
			// clause, so Fill returns every row of the table.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [FKWelcomeGreeting], [FKEstimatedWaitTimeMessage], [FKQueueClosedAnnouncement], [FKCallLoadAnnouncement], [CallLoad], [TimeBeforeNextAnnouncement], [TimeBetweenCallLoadAnnouncements], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RepeatLastAnnouncementIndefinitely], [FKDialOutOfQueueAvailability], [FKDialOutOfQueueConfiguration] FROM tblConfig_QueueAnnouncement";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;			

			// Upsert: if a row with this Pkey exists it is overwritten, otherwise a row is
			// inserted with the caller's Pkey, so the key comes from the client rather than the
			// database. An Added row whose Pkey is already stored therefore replaces the stored
			// row instead of failing on the key. For a unique Pkey either branch affects one row,
			// so Update does not report a zero-row concurrency failure for it.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueAnnouncement] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueAnnouncement] SET [Name] = @Name, [Comment] = @Comment, [FKWelcomeGreeting] = @FKWelcomeGreeting, [FKEstimatedWaitTimeMessage] = @FKEstimatedWaitTimeMessage, [FKQueueClosedAnnouncement] = @FKQueueClosedAnnouncement, [FKCallLoadAnnouncement] = @FKCallLoadAnnouncement, [CallLoad] = @CallLoad, [TimeBeforeNextAnnouncement] = @TimeBeforeNextAnnouncement, [TimeBetweenCallLoadAnnouncements] = @TimeBetweenCallLoadAnnouncements, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [RepeatLastAnnouncementIndefinitely] = @RepeatLastAnnouncementIndefinitely, [FKDialOutOfQueueAvailability] = @FKDialOutOfQueueAvailability, [FKDialOutOfQueueConfiguration] = @FKDialOutOfQueueConfiguration WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueAnnouncement] ([Pkey], [Name], [Comment], [FKWelcomeGreeting], [FKEstimatedWaitTimeMessage], [FKQueueClosedAnnouncement], [FKCallLoadAnnouncement], [CallLoad], [TimeBeforeNextAnnouncement], [TimeBetweenCallLoadAnnouncements], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RepeatLastAnnouncementIndefinitely], [FKDialOutOfQueueAvailability], [FKDialOutOfQueueConfiguration]) VALUES (@Pkey, @Name, @Comment, @FKWelcomeGreeting, @FKEstimatedWaitTimeMessage, @FKQueueClosedAnnouncement, @FKCallLoadAnnouncement, @CallLoad, @TimeBeforeNextAnnouncement, @TimeBetweenCallLoadAnnouncements, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @RepeatLastAnnouncementIndefinitely, @FKDialOutOfQueueAvailability, @FKDialOutOfQueueConfiguration);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter names its source column, so the adapter copies that column of the row
			// being saved into the parameter before the command runs. A DBNull column value is
			// sent as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Name is ANSI VarChar sized 50 and Comment 255, and these sizes count bytes. A longer
			// string is cut to the declared size when sent, so a 60-character Name reaches the
			// server as its first 50 characters.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Comment", SqlDbType.VarChar, 255, "Comment"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKWelcomeGreeting", SqlDbType.UniqueIdentifier, 16, "FKWelcomeGreeting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEstimatedWaitTimeMessage", SqlDbType.UniqueIdentifier, 16, "FKEstimatedWaitTimeMessage"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueClosedAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKQueueClosedAnnouncement"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallLoadAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKCallLoadAnnouncement"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallLoad", SqlDbType.Int, 4, "CallLoad"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeBeforeNextAnnouncement", SqlDbType.Int, 4, "TimeBeforeNextAnnouncement"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeBetweenCallLoadAnnouncements", SqlDbType.Int, 4, "TimeBetweenCallLoadAnnouncements"));
			// CreatedOn and CreatedBy are in the SET list as well, so every save rewrites them
			// from the row. A modified row must still carry its creation values or they are
			// overwritten. CreatedBy and ModifiedBy are Unicode NVarChar, where the size 255
			// counts characters rather than bytes.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Bit takes the boolean column value: true is stored as 1 and false as 0.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RepeatLastAnnouncementIndefinitely", SqlDbType.Bit, 1, "RepeatLastAnnouncementIndefinitely"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDialOutOfQueueAvailability", SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueAvailability"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDialOutOfQueueConfiguration", SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueConfiguration"));
			
			// Same upsert text as the insert command. A Modified row whose stored record has since
			// been deleted is therefore inserted again rather than reported as a concurrency
			// conflict.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueAnnouncement] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueAnnouncement] SET [Name] = @Name, [Comment] = @Comment, [FKWelcomeGreeting] = @FKWelcomeGreeting, [FKEstimatedWaitTimeMessage] = @FKEstimatedWaitTimeMessage, [FKQueueClosedAnnouncement] = @FKQueueClosedAnnouncement, [FKCallLoadAnnouncement] = @FKCallLoadAnnouncement, [CallLoad] = @CallLoad, [TimeBeforeNextAnnouncement] = @TimeBeforeNextAnnouncement, [TimeBetweenCallLoadAnnouncements] = @TimeBetweenCallLoadAnnouncements, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [RepeatLastAnnouncementIndefinitely] = @RepeatLastAnnouncementIndefinitely, [FKDialOutOfQueueAvailability] = @FKDialOutOfQueueAvailability, [FKDialOutOfQueueConfiguration] = @FKDialOutOfQueueConfiguration WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueAnnouncement] ([Pkey], [Name], [Comment], [FKWelcomeGreeting], [FKEstimatedWaitTimeMessage], [FKQueueClosedAnnouncement], [FKCallLoadAnnouncement], [CallLoad], [TimeBeforeNextAnnouncement], [TimeBetweenCallLoadAnnouncements], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [RepeatLastAnnouncementIndefinitely], [FKDialOutOfQueueAvailability], [FKDialOutOfQueueConfiguration]) VALUES (@Pkey, @Name, @Comment, @FKWelcomeGreeting, @FKEstimatedWaitTimeMessage, @FKQueueClosedAnnouncement, @FKCallLoadAnnouncement, @CallLoad, @TimeBeforeNextAnnouncement, @TimeBetweenCallLoadAnnouncements, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @RepeatLastAnnouncementIndefinitely, @FKDialOutOfQueueAvailability, @FKDialOutOfQueueConfiguration);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// This list mirrors the insert parameters one for one. A column added to the table
			// needs an entry in the SELECT, in both SQL strings and in both parameter lists.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Comment", SqlDbType.VarChar, 255, "Comment"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKWelcomeGreeting", SqlDbType.UniqueIdentifier, 16, "FKWelcomeGreeting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEstimatedWaitTimeMessage", SqlDbType.UniqueIdentifier, 16, "FKEstimatedWaitTimeMessage"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueClosedAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKQueueClosedAnnouncement"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallLoadAnnouncement", SqlDbType.UniqueIdentifier, 16, "FKCallLoadAnnouncement"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallLoad", SqlDbType.Int, 4, "CallLoad"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeBeforeNextAnnouncement", SqlDbType.Int, 4, "TimeBeforeNextAnnouncement"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeBetweenCallLoadAnnouncements", SqlDbType.Int, 4, "TimeBetweenCallLoadAnnouncements"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RepeatLastAnnouncementIndefinitely", SqlDbType.Bit, 1, "RepeatLastAnnouncementIndefinitely"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDialOutOfQueueAvailability", SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueAvailability"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDialOutOfQueueConfiguration", SqlDbType.UniqueIdentifier, 16, "FKDialOutOfQueueConfiguration"));

			// Deletes by Pkey alone and compares no other column values, so the last writer wins.
			// If no stored row matches, zero rows are affected and Update raises
			// DBConcurrencyException for that row.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueAnnouncement] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}
		#endregion
			
		#region Update
		/// <summary>
		/// Gets its adapter from the parameterless factory overload. The nested usings dispose the
		/// adapter first and then the select command's connection, which all four commands share.
		/// This form runs with no caller transaction.
		/// </summary>
		public static void Update_tblConfig_QueueAnnouncement(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_QueueAnnouncementAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_QueueAnnouncement(table, adapter);
			}
		}

		/// <summary>
		/// Uses the caller's connection and transaction and disposes neither, so the caller commits
		/// or rolls back. The transaction must belong to that connection. It can be null only when
		/// the connection has no pending local transaction.
		/// </summary>
		public static void Update_tblConfig_QueueAnnouncement(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_QueueAnnouncementAdapter(connection, transaction);
			Update_tblConfig_QueueAnnouncement(table, adapter);
		}

		/// <summary>
		/// Single point where rows are written. Added rows run the insert command, Modified rows
		/// the update command and Deleted rows the delete command, and Unchanged rows are skipped.
		/// Saved rows are accepted on success, so a second call with the same table sends nothing.
		/// </summary>
		public static void Update_tblConfig_QueueAnnouncement(System.Data.DataTable table, SqlDataAdapter adapter)
		{
			// Update opens a closed connection and closes it again afterwards, and leaves an
			// already open connection open. An exception on any row stops the run. Rows already
			// sent stay written unless a transaction is rolled back.
			adapter.Update(table);
		}
		#endregion
		#endregion
		#region tblConfig_RecordedAnnouncement
		#region Adapter
		/// <summary>
		/// Creates a new, unopened connection from the configured connection string, with no
		/// transaction. Whoever uses the returned adapter owns that connection and must dispose it,
		/// as the one-argument Update_tblConfig_RecordedAnnouncement does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_RecordedAnnouncementAdapter()
		{
			return Get_tblConfig_RecordedAnnouncementAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Uses the given connection without a transaction. If that connection already has a local
		/// transaction open, the commands built here cannot run on it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_RecordedAnnouncementAdapter(SqlConnection connection)
		{
			return Get_tblConfig_RecordedAnnouncementAdapter(connection, null);
		}

		/// <summary>
		/// Same wiring as the queue announcement factory, over ten columns. Besides Pkey, Name,
		/// Comment and the audit columns, the only column is AnnouncementFile.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_RecordedAnnouncementAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Selects the ten columns bound by the insert and update parameters, with no filter,
			// so Fill loads the whole table.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [AnnouncementFile], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_RecordedAnnouncement";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;			

			// Upsert keyed on the client-supplied Pkey. An existing row is overwritten, including
			// its creation columns, and a missing one is inserted, so an Added row never fails on
			// a duplicate key.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_RecordedAnnouncement] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_RecordedAnnouncement] SET [Name] = @Name, [Comment] = @Comment, [AnnouncementFile] = @AnnouncementFile, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_RecordedAnnouncement] ([Pkey], [Name], [Comment], [AnnouncementFile], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Comment, @AnnouncementFile, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Comment", SqlDbType.VarChar, 255, "Comment"));
			// AnnouncementFile is ANSI VarChar sized 255, so a longer value is cut to its first
			// 255 characters when sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AnnouncementFile", SqlDbType.VarChar, 255, "AnnouncementFile"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// Identical to the insert text, so a Modified row whose record is gone is inserted
			// again rather than raising a concurrency error.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_RecordedAnnouncement] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_RecordedAnnouncement] SET [Name] = @Name, [Comment] = @Comment, [AnnouncementFile] = @AnnouncementFile, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_RecordedAnnouncement] ([Pkey], [Name], [Comment], [AnnouncementFile], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Comment, @AnnouncementFile, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Comment", SqlDbType.VarChar, 255, "Comment"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AnnouncementFile", SqlDbType.VarChar, 255, "AnnouncementFile"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Deletes by Pkey only. A Pkey with no stored row affects zero rows, and Update then
			// throws DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_RecordedAnnouncement] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}
		#endregion
			
		#region Update
		/// <summary>
		/// Takes a fresh adapter and connection from the parameterless factory. The nested usings
		/// dispose the adapter and then that connection, even when Update throws, so nothing stays
		/// open after the call.
		/// </summary>
		public static void Update_tblConfig_RecordedAnnouncement(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_RecordedAnnouncementAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_RecordedAnnouncement(table, adapter);
			}
		}

		/// <summary>
		/// Writes on the caller's connection and inside the caller's transaction, disposing
		/// neither, so several tables can be saved and committed together.
		/// </summary>
		public static void Update_tblConfig_RecordedAnnouncement(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_RecordedAnnouncementAdapter(connection, transaction);
			Update_tblConfig_RecordedAnnouncement(table, adapter);
		}

		/// <summary>
		/// Runs the adapter's insert, update and delete commands for the Added, Modified and
		/// Deleted rows of the table. Rows are accepted once they are saved.
		/// </summary>
		public static void Update_tblConfig_RecordedAnnouncement(System.Data.DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		#endregion
		#endregion
		#region tblConfig_QueueAnnouncement_RecordedAnnouncement
		#region Adapter
		/// <summary>
		/// Builds the link-table adapter on a new, unopened connection from the configured
		/// connection string, with a null transaction. The caller owns that connection and must
		/// dispose it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter()
		{
			return Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Forwards to the two-argument overload with a null transaction, so the given connection
		/// must not have a local transaction pending.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter(SqlConnection connection)
		{
			return Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter(connection, null);
		}
		#endregion
			
		#endregion
	}
}
