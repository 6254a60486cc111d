/*
 * Builds ADO.NET SqlDataAdapters that copy DataTable rows into three tables and out of them, and
 * adds connection overloads for a fourth table. For each table, the Get overloads end in a builder
 * that takes a connection and a transaction and creates four commands: select, insert, update and
 * delete. All four use that connection and transaction, and their parameters take values from
 * DataTable columns by name. The Update overloads either get an adapter themselves and dispose its
 * connection afterwards, or use the caller's connection and transaction. Every path ends in the
 * adapter's Update call. The insert and update commands run one shared upsert keyed on Pkey, so a
 * row's state only chooses between writing it and deleting it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection.Emit;

using System.Workflow.ComponentModel;

using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using jaltaRen.Framework;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		#region tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer

		/// <summary>
		/// Builds the adapter for the SMSMediaServer table. Nothing is opened or executed here, so
		/// the connection may still be closed and the transaction may be null. All four commands
		/// get the same connection and transaction. One Update call therefore sends every row
		/// change over that one connection, inside the transaction when one is given.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter( SqlConnection connection, SqlTransaction transaction )
		{
			// Each command starts empty and is filled in below. The adapter needs InsertCommand,
			// UpdateCommand and DeleteCommand set before Update reaches a row in the matching
			// state, or that call throws an InvalidOperationException.
			System.Data.SqlClient.SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter = new System.Data.SqlClient.SqlDataAdapter();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			// 
			// SelectCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.SelectCommand.CommandText = "SELECT [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClien" +
				"tId], [ModifiedByClientId], [SessionIdleTimer], [SmsProvider] FROM tblEnterpriseC" +
				"onfig_Node_MCCMediaServer_SMSMediaServer";
			// The select has no WHERE clause, so Fill loads every row of the table. Text means the
			// string is sent as a SQL batch, not as the name of a stored procedure.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			// This is the property the single-argument Update overload disposes. It must be the
			// same object that the other three commands hold, or their connection would stay open.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.SelectCommand.Connection = connection;
			// SqlClient rejects a command with a null transaction when its connection has a
			// pending local transaction. A caller who began one must pass it here, and it must
			// belong to this same connection.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.SelectCommand.Transaction = transaction;

			// 
			// InsertCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaSer" +
				"ver] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_SMSMe" +
				"diaServer] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] " +
				"= @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClient" +
				"Id, [ModifiedByClientId] = @ModifiedByClientId, [SessionIdleTimer] = @SessionIdl" +
				"eTimer, [SmsProvider] = @SmsProvider WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblE" +
				"nterpriseConfig_Node_MCCMediaServer_SMSMediaServer] ([Pkey], [CreatedOn], [Creat" +
				"edBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [S" +
				"essionIdleTimer], [SmsProvider]) VALUES (@Pkey, @CreatedOn, @CreatedBy, @Modifie" +
				"dOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @SessionIdleTimer, @S" +
				"msProvider);";
			// The insert text is an upsert. If a row with @Pkey exists, every other column is
			// overwritten; otherwise a new row is inserted. An Added DataRow whose Pkey is already
			// stored therefore updates that row instead of failing on a duplicate key.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Transaction = transaction;
			// Each parameter takes its value from the DataTable column named in the last argument.
			// If that column is missing from the table, Update throws when it reaches the first
			// row that uses this command. A uniqueidentifier parameter carries 16 bytes, the size
			// of a Guid.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// Size 255 caps the text sent for an NVarChar parameter. A CreatedBy value of 300
			// characters is cut to its first 255 before it reaches the server.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			// The update part of the upsert also sets CreatedOn and CreatedBy from the row.
			// Whatever the DataTable holds for these audit columns replaces the stored values, not
			// just the Modified fields.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// SessionIdleTimer is sent as a 4-byte int. A DBNull in the row is sent as SQL NULL,
			// so the column's own rules decide whether the statement accepts it.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SessionIdleTimer", System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));
			// Size -1 marks a varchar(max) parameter, so SmsProvider text is sent without the
			// length cap used by the NVarChar columns.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SmsProvider", System.Data.SqlDbType.VarChar, -1, "SmsProvider"));

			// 
			// UpdateCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaSer" +
				"ver] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_SMSMe" +
				"diaServer] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] " +
				"= @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClient" +
				"Id, [ModifiedByClientId] = @ModifiedByClientId, [SessionIdleTimer] = @SessionIdl" +
				"eTimer, [SmsProvider] = @SmsProvider WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblE" +
				"nterpriseConfig_Node_MCCMediaServer_SMSMediaServer] ([Pkey], [CreatedOn], [Creat" +
				"edBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [S" +
				"essionIdleTimer], [SmsProvider]) VALUES (@Pkey, @CreatedOn, @CreatedBy, @Modifie" +
				"dOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @SessionIdleTimer, @S" +
				"msProvider);";
			// The update text is the same upsert as the insert. If a Modified row's Pkey no longer
			// exists in the table, the row is inserted again instead of affecting zero rows.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Transaction = transaction;
			// @Pkey takes the row's current value. If a row's Pkey is changed in the DataTable,
			// the write goes under the new key, and the row stored under the old key is left as it
			// was.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SessionIdleTimer", System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));
			// The WHERE clause matches on Pkey alone, so whichever Update runs last wins. Values
			// changed in the database since the table was filled are overwritten without any
			// check.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SmsProvider", System.Data.SqlDbType.VarChar, -1, "SmsProvider"));

			// 
			// DeleteCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer] WHERE [Pkey" +
				"] = @Pkey";
			// Deleted rows are removed by key alone. If no row has that Pkey, the command affects
			// zero rows. By default the adapter treats this as a DBConcurrencyException and stops
			// the update.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.DeleteCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.DeleteCommand.Transaction = transaction;
			// Delete sends only the key; none of the deleted row's other columns are sent.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The caller gets the adapter and the connection inside it. Neither is opened or
			// disposed here.
			return sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter;
		}

		/// <summary>
		/// Writes every pending change in the table through an adapter from the parameterless
		/// overload. Afterwards it disposes that adapter and the connection held by its select
		/// command, even if Update throws.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer( DataTable table )
		{
			SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter();
			// When the adapter comes from the connection-and-transaction builder, all four
			// commands share one connection. Disposing it through SelectCommand therefore closes
			// it for the insert, update and delete commands as well.
			using ( sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter.SelectCommand.Connection )
			using ( sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter )
			{
				// The connection is not opened here. SqlDataAdapter.Update opens a closed
				// connection for the length of the call and closes it again.
				Update_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer( table, sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter );
			}
		}

		/// <summary>
		/// Lets this table be written together with other work on a shared connection and
		/// transaction. Nothing here opens, closes, commits or rolls back them; the caller commits
		/// or rolls back once all of its writes are done.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer( DataTable table, SqlConnection connection, SqlTransaction transaction )
		{
			// A new adapter is built on every call, so its commands always carry the connection
			// and transaction passed in, never those of an earlier call.
			SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter( connection, transaction );
			Update_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer( table, sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter );
		}

		/// <summary>
		/// Every Update overload ends here. Rows are handled in table order. An Added row runs
		/// InsertCommand, a Modified row runs UpdateCommand, a Deleted row runs DeleteCommand, and
		/// an Unchanged row is skipped.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer( DataTable table, SqlDataAdapter adapter )
		{
			// After each row succeeds, the adapter accepts its changes, so calling again with the
			// same table sends nothing. A failure throws and leaves that row and every later row
			// pending. Rows already written stay written unless an enclosing transaction is rolled
			// back.
			adapter.Update( table );
		}

		#endregion // #region tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer

		#region tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer

		/// <summary>
		/// Creates a new connection from ConnectionUtilty.GetConnectionString(), with no
		/// transaction. The connection is not opened here. Whoever holds the adapter must dispose
		/// that connection, as the single-argument Update overload does.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter()
		{
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter( new SqlConnection( ConnectionUtilty.GetConnectionString() ), (System.Data.SqlClient.SqlTransaction)null );
		}
		
		/// <summary>
		/// Uses the caller's connection with no transaction. Commands will fail when they run if
		/// that connection has a pending transaction; use the three-argument overload for that
		/// case.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter( SqlConnection connection )
		{
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter( connection, (System.Data.SqlClient.SqlTransaction)null );
		}
		
		/// <summary>
		/// Same layout as the SMSMediaServer builder. PreferredMakeBusyAgents is this table's only
		/// column besides the key and the audit columns, and it comes second in the select list.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter( SqlConnection connection, SqlTransaction transaction )
		{
			System.Data.SqlClient.SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter = new System.Data.SqlClient.SqlDataAdapter();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			// 
			// SelectCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.SelectCommand.CommandText = "SELECT [Pkey], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [Mo" +
				"difiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Nod" +
				"e_MCCMediaServer_OpenMediaMediaServer";
			// The unfiltered select loads every row. Column order here sets the column order of a
			// table that Fill creates, but the parameters below find columns by name.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			// All four commands share this connection object, and the parameterless Update
			// overload disposes it through this property.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.SelectCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.SelectCommand.Transaction = transaction;

			// 
			// InsertCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMed" +
				"iaServer] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_" +
				"OpenMediaMediaServer] SET [PreferredMakeBusyAgents] = @PreferredMakeBusyAgents, " +
				"[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, " +
				"[ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedB" +
				"yClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterp" +
				"riseConfig_Node_MCCMediaServer_OpenMediaMediaServer] ([Pkey], [PreferredMakeBusyA" +
				"gents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId]" +
				", [ModifiedByClientId]) VALUES (@Pkey, @PreferredMakeBusyAgents, @CreatedOn, @Cr" +
				"eatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// Upsert on Pkey, as in the SMSMediaServer adapter: an Added row whose key already
			// exists overwrites that row, including its CreatedOn and CreatedBy values.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Transaction = transaction;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// A Bit parameter of size 1 carries a bool column. true is stored as 1, false as 0,
			// and DBNull as SQL NULL.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PreferredMakeBusyAgents", System.Data.SqlDbType.Bit, 1, "PreferredMakeBusyAgents"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// 
			// UpdateCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMed" +
				"iaServer] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_" +
				"OpenMediaMediaServer] SET [PreferredMakeBusyAgents] = @PreferredMakeBusyAgents, " +
				"[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, " +
				"[ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedB" +
				"yClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterp" +
				"riseConfig_Node_MCCMediaServer_OpenMediaMediaServer] ([Pkey], [PreferredMakeBusyA" +
				"gents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId]" +
				", [ModifiedByClientId]) VALUES (@Pkey, @PreferredMakeBusyAgents, @CreatedOn, @Cr" +
				"eatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// Same statement as the insert text, so a Modified row whose key has vanished from the
			// database is inserted again instead of raising a concurrency error.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Transaction = transaction;
			// The key is the row's current Pkey. Changing Pkey in the DataTable writes under the
			// new value and leaves the old stored row in place.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PreferredMakeBusyAgents", System.Data.SqlDbType.Bit, 1, "PreferredMakeBusyAgents"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// 
			// DeleteCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer] WHERE " +
				"[Pkey] = @Pkey";
			// Delete by key only. A Pkey that is already gone affects zero rows, which the adapter
			// reports as a concurrency exception by default.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.DeleteCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.DeleteCommand.Transaction = transaction;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// Returned unopened. The caller, or the Update overload that called this method,
			// decides when the connection is disposed.
			return sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter;
		}

		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer( DataTable table )
		{
			// Gets an adapter on its own new connection, so the write takes part in no caller
			// transaction.
			SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter();
			// Disposing the select command's connection also ends the connection used by the
			// insert, update and delete commands, because the builder gave all four the same
			// object.
			using ( sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter.SelectCommand.Connection )
			using ( sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter )
			{
				// Update opens the closed connection for this call and closes it afterwards. The
				// using blocks then dispose the connection and the adapter.
				Update_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer( table, sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter );
			}
		}

		/// <summary>
		/// Writes on a caller's connection and transaction. Commit, rollback and closing are left
		/// to the caller, so several tables can be written as one unit.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer( DataTable table, SqlConnection connection, SqlTransaction transaction )
		{
			SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter( connection, transaction );
			Update_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer( table, sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter );
		}

		/// <summary>
		/// Shared end point for this table. Each row's state picks which command runs, and each row
		/// that succeeds has its changes accepted.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer( DataTable table, SqlDataAdapter adapter )
		{
			adapter.Update( table );
		}

		#endregion // #region tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer

		#region tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer

		/// <summary>
		/// Builds a ChatMediaServer adapter on a new, unopened connection from
		/// ConnectionUtilty.GetConnectionString(), with no transaction. The caller must dispose
		/// that connection.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter()
		{
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter( new SqlConnection( ConnectionUtilty.GetConnectionString() ), (System.Data.SqlClient.SqlTransaction)null );
		}
		
		/// <summary>
		/// Uses the given connection with no transaction. It is unsuitable when that connection
		/// already has a transaction in progress.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter( SqlConnection connection )
		{
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter( connection, (System.Data.SqlClient.SqlTransaction)null );
		}
		
		/// <summary>
		/// Same layout as the other builders. This table adds Port, SessionIdleTimer, IsSecurePort
		/// and UseAgentNickname to the key and the audit columns.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter( SqlConnection connection, SqlTransaction transaction )
		{
			// The adapter and its four commands are created fresh on each call, so separate
			// callers never share parameter collections or connections through it.
			System.Data.SqlClient.SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter = new System.Data.SqlClient.SqlDataAdapter();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			// 
			// SelectCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Port], [SessionIdleTimer], [IsSecurePort], [UseAgentNickname], [Cre" +
				"atedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
				"ByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer";
			// The unfiltered select fills every ChatMediaServer row, in the column order listed
			// above.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.SelectCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.SelectCommand.Transaction = transaction;

			// 
			// InsertCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaSe" +
				"rver] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_Chat" +
				"MediaServer] SET [Port] = @Port, [SessionIdleTimer] = @SessionIdleTimer, [IsSecu" +
				"rePort] = @IsSecurePort, [UseAgentNickname] = @UseAgentNickname, [CreatedOn] = @" +
				"CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = " +
				"@ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @Mo" +
				"difiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_" +
				"MCCMediaServer_ChatMediaServer] ([Pkey], [Port], [SessionIdleTimer], [IsSecurePor" +
				"t], [UseAgentNickname], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
				"eatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Port, @SessionIdleTimer, " +
				"@IsSecurePort, @UseAgentNickname, @CreatedOn, @CreatedBy, @ModifiedOn, @Modified" +
				"By, @CreatedByClientId, @ModifiedByClientId);";
			// Upsert on Pkey, as for the other tables. An Added row with a stored key updates that
			// row, and every other column is written from the DataRow.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Transaction = transaction;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Port and SessionIdleTimer go as 4-byte ints. A value outside the int range cannot be
			// stored in the DataRow if its column is typed Int32.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Port", System.Data.SqlDbType.Int, 4, "Port"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SessionIdleTimer", System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));
			// IsSecurePort and UseAgentNickname map bool columns to bits: true becomes 1, false
			// becomes 0.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSecurePort", System.Data.SqlDbType.Bit, 1, "IsSecurePort"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseAgentNickname", System.Data.SqlDbType.Bit, 1, "UseAgentNickname"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// 
			// UpdateCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaSe" +
				"rver] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_Chat" +
				"MediaServer] SET [Port] = @Port, [SessionIdleTimer] = @SessionIdleTimer, [IsSecu" +
				"rePort] = @IsSecurePort, [UseAgentNickname] = @UseAgentNickname, [CreatedOn] = @" +
				"CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = " +
				"@ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @Mo" +
				"difiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_" +
				"MCCMediaServer_ChatMediaServer] ([Pkey], [Port], [SessionIdleTimer], [IsSecurePor" +
				"t], [UseAgentNickname], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
				"eatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Port, @SessionIdleTimer, " +
				"@IsSecurePort, @UseAgentNickname, @CreatedOn, @CreatedBy, @ModifiedOn, @Modified" +
				"By, @CreatedByClientId, @ModifiedByClientId);";
			// Same text as the insert. A Modified row is inserted if its key is missing, so no
			// update here ever finds zero rows through the missing-key path.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Transaction = transaction;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The parameter list matches the insert parameter list name for name. If a column is
			// added to the SQL, it must be added to both lists, or the statement fails with an
			// undeclared variable.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Port", System.Data.SqlDbType.Int, 4, "Port"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SessionIdleTimer", System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSecurePort", System.Data.SqlDbType.Bit, 1, "IsSecurePort"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseAgentNickname", System.Data.SqlDbType.Bit, 1, "UseAgentNickname"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// 
			// DeleteCommand
			// 
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer] WHERE [Pkey" +
				"] = @Pkey";
			// Deletes by key alone, with no check of other column values. A key that is not stored
			// leads to a DBConcurrencyException by default.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.DeleteCommand.Connection = connection;
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.DeleteCommand.Transaction = transaction;
			// Only the key column is needed for a Deleted row.
			sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// Returned without opening the connection. The Update overloads decide who disposes
			// it.
			return sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter;
		}

		/// <summary>
		/// Writes all of the table's pending changes on a private connection, then disposes that
		/// connection and the adapter, even when Update throws.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer( DataTable table )
		{
			SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter();
			// The connection is reached through the select command because all four commands hold
			// that same object.
			using ( sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter.SelectCommand.Connection )
			using ( sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter )
			{
				Update_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer( table, sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter );
			}
		}

		/// <summary>
		/// Uses the caller's connection and transaction and leaves their commit, rollback and
		/// disposal to the caller.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer( DataTable table, SqlConnection connection, SqlTransaction transaction )
		{
			SqlDataAdapter sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter( connection, transaction );
			Update_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer( table, sqlDataAdapter_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter );
		}

		/// <summary>
		/// Every Update path for this table ends here. Added, Modified and Deleted rows each run
		/// their matching command, and Unchanged rows are skipped.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer( DataTable table, SqlDataAdapter adapter )
		{
			// On the first failing row an exception is raised. That row and every later row keep
			// their pending state, while earlier rows have already been accepted.
			adapter.Update( table );
		}

		#endregion // #region tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer

		#region tblConfig_SmsProvider

		/// <summary>
		/// Builds the tblConfig_SmsProvider adapter on a new, unopened connection from
		/// ConnectionUtilty.GetConnectionString(), with no transaction. The caller disposes the
		/// connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_SmsProviderAdapter()
		{
			// The null is cast to SqlTransaction so that the call clearly picks the overload that
			// takes a connection and a transaction.
			return Get_tblConfig_SmsProviderAdapter( new SqlConnection( ConnectionUtilty.GetConnectionString() ), (SqlTransaction)null );
		}

		/// <summary>
		/// Uses the caller's connection with no transaction. Like the other single-connection
		/// overloads, it must not be used while that connection has a pending transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_SmsProviderAdapter( SqlConnection connection )
		{
			// Hands off to the overload that takes a connection and a transaction, with a null
			// transaction, so all adapter setup for this table happens there.
			return Get_tblConfig_SmsProviderAdapter( connection, (SqlTransaction)null );
		}

		#endregion // #region tblConfig_SmsProvider
	}
}
