/*
 * Builds SqlDataAdapter objects that read and write whole rows of two configuration tables, and
 * wraps the Update calls that push DataTable changes back to SQL Server. Each three-argument
 * Get_…Adapter puts four text commands on the same connection and transaction: select loads every
 * row, insert and update run one shared upsert keyed on Pkey, and delete removes by Pkey. Update
 * overloads either dispose the connection and adapter they obtained themselves, or use a
 * connection and transaction the caller owns and leave their disposal and commit to the caller.
 * Parameters find their values by source-column name, so the DataTable's column names must match
 * the SQL column names exactly.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{

	public partial class Tables
	{
        /// <summary>
        /// Returns an unopened adapter bound to the given connection and transaction; the
        /// connection is not opened here, because adapter.Update opens a closed connection itself
        /// and closes it again afterwards.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter(SqlConnection connection, SqlTransaction transaction) {		
			// All four commands are created because adapter.Update picks insert, update or delete
			// by each row's RowState, and it throws InvalidOperationException when it reaches a
			// row whose matching command is missing.
			SqlDataAdapter adapter=new SqlDataAdapter();
			adapter.SelectCommand=new SqlCommand();
			adapter.InsertCommand=new SqlCommand();
			adapter.UpdateCommand=new SqlCommand();
			adapter.DeleteCommand=new SqlCommand();
			
			// There is no WHERE clause, so filling a DataTable with this command loads the entire
			// table, one DataRow per database row.
			adapter.SelectCommand.CommandText="SELECT [Pkey], [DeleteAgentSentOlderThan], [EnableDeleteAgentSent], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [FKResponseRoutingWorkflow], [QueueStatsInterval], [TrnsfrMakeBusyAgents], [MediaHandledServiceLevel], [MediaHandlingStartTime], [AutoCaseTicketNumberGeneration], [CaseNumberPrefix], [TicketNumberPrefix] FROM tblEnterpriseConfig_Node_Attributes_Exchange";
			adapter.SelectCommand.CommandType=CommandType.Text;
			adapter.SelectCommand.Connection=connection;
			// When a local transaction is pending on the connection, every command run on it must
			// carry that transaction or SqlClient throws, so each command receives the same one;
			// null is accepted when no transaction is in use.
			adapter.SelectCommand.Transaction=transaction;

			// The insert is really an upsert: if a row with @Pkey already exists it is updated
			// instead. An Added DataRow whose Pkey is already stored therefore overwrites that
			// record rather than failing on a duplicate key.
			adapter.InsertCommand.CommandText="IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_Exchange] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_Exchange] SET [DeleteAgentSentOlderThan] = @DeleteAgentSentOlderThan, [EnableDeleteAgentSent] = @EnableDeleteAgentSent, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKInboundRoutingWorkflow] = @FKInboundRoutingWorkflow, [FKOutboundRoutingWorkflow] = @FKOutboundRoutingWorkflow, [FKResponseRoutingWorkflow] = @FKResponseRoutingWorkflow, [QueueStatsInterval] = @QueueStatsInterval, [TrnsfrMakeBusyAgents] = @TrnsfrMakeBusyAgents, [MediaHandledServiceLevel] = @MediaHandledServiceLevel, [MediaHandlingStartTime] = @MediaHandlingStartTime, [AutoCaseTicketNumberGeneration] = @AutoCaseTicketNumberGeneration, [CaseNumberPrefix] = @CaseNumberPrefix, [TicketNumberPrefix] = @TicketNumberPrefix WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_Exchange] ([Pkey], [DeleteAgentSentOlderThan], [EnableDeleteAgentSent], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [FKResponseRoutingWorkflow], [QueueStatsInterval], [TrnsfrMakeBusyAgents], [MediaHandledServiceLevel], [MediaHandlingStartTime], [AutoCaseTicketNumberGeneration], [CaseNumberPrefix], [TicketNumberPrefix]) VALUES (@Pkey, @DeleteAgentSentOlderThan, @EnableDeleteAgentSent, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKInboundRoutingWorkflow, @FKOutboundRoutingWorkflow, @FKResponseRoutingWorkflow, @QueueStatsInterval, @TrnsfrMakeBusyAgents, @MediaHandledServiceLevel, @MediaHandlingStartTime, @AutoCaseTicketNumberGeneration, @CaseNumberPrefix, @TicketNumberPrefix);";
			adapter.InsertCommand.CommandType=CommandType.Text;
			adapter.InsertCommand.Connection=connection;
			adapter.InsertCommand.Transaction=transaction;
			// The fourth argument is the DataTable column the value comes from for each row; 16 is
			// the byte size of a uniqueidentifier.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey",SqlDbType.UniqueIdentifier,16,"Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeleteAgentSentOlderThan",SqlDbType.Int,4,"DeleteAgentSentOlderThan"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableDeleteAgentSent",SqlDbType.Bit,1,"EnableDeleteAgentSent"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode",SqlDbType.UniqueIdentifier,16,"FKNode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn",SqlDbType.DateTime,8,"CreatedOn"));
			// 255 matches the column width; a string longer than the parameter's Size is cut to
			// that length before it is sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy",SqlDbType.NVarChar,255,"CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn",SqlDbType.DateTime,8,"ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy",SqlDbType.NVarChar,255,"ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId",SqlDbType.UniqueIdentifier,16,"CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId",SqlDbType.UniqueIdentifier,16,"ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow",SqlDbType.UniqueIdentifier,16,"FKInboundRoutingWorkflow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow",SqlDbType.UniqueIdentifier,16,"FKOutboundRoutingWorkflow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow",SqlDbType.UniqueIdentifier,16,"FKResponseRoutingWorkflow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueStatsInterval",SqlDbType.Int,4,"QueueStatsInterval"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TrnsfrMakeBusyAgents",SqlDbType.Bit,1,"TrnsfrMakeBusyAgents"));
			// NChar with size 3 is fixed-length, so SQL Server pads a shorter value, such as "5",
			// with trailing spaces to three characters, and reading it back returns the padded
			// string.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaHandledServiceLevel",SqlDbType.NChar,3,"MediaHandledServiceLevel"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaHandlingStartTime",SqlDbType.NChar,3,"MediaHandlingStartTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoCaseTicketNumberGeneration",SqlDbType.Bit,1,"AutoCaseTicketNumberGeneration"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CaseNumberPrefix",SqlDbType.NVarChar,50,"CaseNumberPrefix"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TicketNumberPrefix",SqlDbType.NVarChar,50,"TicketNumberPrefix"));

			// The update text is identical to the insert text and matches only on Pkey. The
			// database row is therefore overwritten with the DataRow's current values whatever it
			// held, and a Modified row whose record has been deleted is inserted again rather than
			// touching zero rows.
			adapter.UpdateCommand.CommandText="IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_Exchange] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_Exchange] SET [DeleteAgentSentOlderThan] = @DeleteAgentSentOlderThan, [EnableDeleteAgentSent] = @EnableDeleteAgentSent, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKInboundRoutingWorkflow] = @FKInboundRoutingWorkflow, [FKOutboundRoutingWorkflow] = @FKOutboundRoutingWorkflow, [FKResponseRoutingWorkflow] = @FKResponseRoutingWorkflow, [QueueStatsInterval] = @QueueStatsInterval, [TrnsfrMakeBusyAgents] = @TrnsfrMakeBusyAgents, [MediaHandledServiceLevel] = @MediaHandledServiceLevel, [MediaHandlingStartTime] = @MediaHandlingStartTime, [AutoCaseTicketNumberGeneration] = @AutoCaseTicketNumberGeneration, [CaseNumberPrefix] = @CaseNumberPrefix, [TicketNumberPrefix] = @TicketNumberPrefix WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_Exchange] ([Pkey], [DeleteAgentSentOlderThan], [EnableDeleteAgentSent], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [FKResponseRoutingWorkflow], [QueueStatsInterval], [TrnsfrMakeBusyAgents], [MediaHandledServiceLevel], [MediaHandlingStartTime], [AutoCaseTicketNumberGeneration], [CaseNumberPrefix], [TicketNumberPrefix]) VALUES (@Pkey, @DeleteAgentSentOlderThan, @EnableDeleteAgentSent, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKInboundRoutingWorkflow, @FKOutboundRoutingWorkflow, @FKResponseRoutingWorkflow, @QueueStatsInterval, @TrnsfrMakeBusyAgents, @MediaHandledServiceLevel, @MediaHandlingStartTime, @AutoCaseTicketNumberGeneration, @CaseNumberPrefix, @TicketNumberPrefix);";
			adapter.UpdateCommand.CommandType=CommandType.Text;
			adapter.UpdateCommand.Connection=connection;
			adapter.UpdateCommand.Transaction=transaction;
			// The parameters are created again rather than shared, because a SqlParameter can
			// belong to only one command's collection and adding it to a second one throws.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey",SqlDbType.UniqueIdentifier,16,"Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeleteAgentSentOlderThan",SqlDbType.Int,4,"DeleteAgentSentOlderThan"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableDeleteAgentSent",SqlDbType.Bit,1,"EnableDeleteAgentSent"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode",SqlDbType.UniqueIdentifier,16,"FKNode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn",SqlDbType.DateTime,8,"CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy",SqlDbType.NVarChar,255,"CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn",SqlDbType.DateTime,8,"ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy",SqlDbType.NVarChar,255,"ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId",SqlDbType.UniqueIdentifier,16,"CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId",SqlDbType.UniqueIdentifier,16,"ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow",SqlDbType.UniqueIdentifier,16,"FKInboundRoutingWorkflow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow",SqlDbType.UniqueIdentifier,16,"FKOutboundRoutingWorkflow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow",SqlDbType.UniqueIdentifier,16,"FKResponseRoutingWorkflow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueStatsInterval",SqlDbType.Int,4,"QueueStatsInterval"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TrnsfrMakeBusyAgents",SqlDbType.Bit,1,"TrnsfrMakeBusyAgents"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaHandledServiceLevel",SqlDbType.NChar,3,"MediaHandledServiceLevel"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaHandlingStartTime",SqlDbType.NChar,3,"MediaHandlingStartTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoCaseTicketNumberGeneration",SqlDbType.Bit,1,"AutoCaseTicketNumberGeneration"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CaseNumberPrefix",SqlDbType.NVarChar,50,"CaseNumberPrefix"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TicketNumberPrefix",SqlDbType.NVarChar,50,"TicketNumberPrefix"));
			
			// Delete matches on Pkey alone, so a Deleted DataRow removes its database record no
			// matter what the other columns now hold there.
			adapter.DeleteCommand.CommandText="DELETE FROM [tblEnterpriseConfig_Node_Attributes_Exchange] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType=CommandType.Text;
			adapter.DeleteCommand.Connection=connection;
			adapter.DeleteCommand.Transaction=transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey",SqlDbType.UniqueIdentifier,16,"Pkey"));
			
			// The caller owns the returned adapter and its commands; this method never disposes or
			// opens anything.
			return adapter;
		}
		
		/// <summary>
		/// Single-argument form: it gets an adapter from the parameterless getter, then disposes
		/// the adapter and, after it, the connection held by the select command. All four commands
		/// share that connection, so disposing it once covers all of them.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_Exchange(DataTable table) {
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// If the update throws, both using blocks still dispose the connection and adapter
				// before the exception reaches the caller.
				Update_tblEnterpriseConfig_Node_Attributes_Exchange(table, adapter);
			}
		}
		
		/// <summary>
		/// Runs the update on a caller-owned connection and transaction. Nothing is disposed,
		/// committed or rolled back here, so the caller must finish the transaction and close the
		/// connection.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_Exchange(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter(connection, transaction);
			Update_tblEnterpriseConfig_Node_Attributes_Exchange(table, adapter);
		}
		
		
		/// <summary>
		/// adapter.Update walks the table's rows and runs the command chosen by each RowState,
		/// calling AcceptChanges on each row it saves. On the first failing row it throws and
		/// stops; rows sent before that stay in the database unless the caller rolls back an
		/// enclosing transaction.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_Exchange(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}
        /// <summary>
        /// Creates a new SqlConnection from ConnectionUtilty.GetConnectionString() with no
        /// transaction. The connection is handed over unopened, and whoever uses the adapter must
        /// dispose it, as the single-argument Update overload does.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter() {
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

        /// <summary>
        /// Uses the given connection with a null transaction, so every command runs in autocommit
        /// mode unless the caller sets a transaction on the commands later.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter(SqlConnection connection) {
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter(connection, null);
		}

        /// <summary>
        /// Same pattern as the Exchange adapter, but for a table with nine columns: a select of the
        /// whole table, an upsert for both insert and update, and a delete by Pkey.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter(SqlConnection connection, SqlTransaction transaction) {		
			SqlDataAdapter adapter=new SqlDataAdapter();
			adapter.SelectCommand=new SqlCommand();
			adapter.InsertCommand=new SqlCommand();
			adapter.UpdateCommand=new SqlCommand();
			adapter.DeleteCommand=new SqlCommand();
			
			// Column order here sets the column order of a DataTable filled from this adapter; the
			// upsert parameters map by name, so reordering this list does not affect saving.
			adapter.SelectCommand.CommandText="SELECT [Pkey], [ActiveMailServers], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer";
			adapter.SelectCommand.CommandType=CommandType.Text;
			adapter.SelectCommand.Connection=connection;
			adapter.SelectCommand.Transaction=transaction;

			// As with the other table, an Added row whose Pkey already exists updates the stored
			// record instead of raising a duplicate-key error.
			adapter.InsertCommand.CommandText="IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] SET [ActiveMailServers] = @ActiveMailServers, [PreferredMakeBusyAgents] = @PreferredMakeBusyAgents, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] ([Pkey], [ActiveMailServers], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @ActiveMailServers, @PreferredMakeBusyAgents, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType=CommandType.Text;
			adapter.InsertCommand.Connection=connection;
			adapter.InsertCommand.Transaction=transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey",SqlDbType.UniqueIdentifier,16,"Pkey"));
			// A size of -1 marks nvarchar(max), so ActiveMailServers is sent whole, with no length
			// limit or truncation.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ActiveMailServers",SqlDbType.NVarChar,-1,"ActiveMailServers"));
			// Bit columns take a bool or DBNull from the DataRow; a null value is stored as NULL,
			// not false.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PreferredMakeBusyAgents",SqlDbType.Bit,1,"PreferredMakeBusyAgents"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn",SqlDbType.DateTime,8,"CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy",SqlDbType.NVarChar,255,"CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn",SqlDbType.DateTime,8,"ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy",SqlDbType.NVarChar,255,"ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId",SqlDbType.UniqueIdentifier,16,"CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId",SqlDbType.UniqueIdentifier,16,"ModifiedByClientId"));

			// The update shares the upsert text, so a Modified row is written back in full by
			// Pkey, or inserted if its record is gone.
			adapter.UpdateCommand.CommandText="IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] SET [ActiveMailServers] = @ActiveMailServers, [PreferredMakeBusyAgents] = @PreferredMakeBusyAgents, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] ([Pkey], [ActiveMailServers], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @ActiveMailServers, @PreferredMakeBusyAgents, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType=CommandType.Text;
			adapter.UpdateCommand.Connection=connection;
			adapter.UpdateCommand.Transaction=transaction;
			// This collection repeats the insert parameters one for one, because each SqlParameter
			// may belong to only one command.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey",SqlDbType.UniqueIdentifier,16,"Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ActiveMailServers",SqlDbType.NVarChar,-1,"ActiveMailServers"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PreferredMakeBusyAgents",SqlDbType.Bit,1,"PreferredMakeBusyAgents"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn",SqlDbType.DateTime,8,"CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy",SqlDbType.NVarChar,255,"CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn",SqlDbType.DateTime,8,"ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy",SqlDbType.NVarChar,255,"ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId",SqlDbType.UniqueIdentifier,16,"CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId",SqlDbType.UniqueIdentifier,16,"ModifiedByClientId"));
			
			// Only @Pkey is needed, so a Deleted DataRow just needs its Pkey value for the delete
			// to find its record.
			adapter.DeleteCommand.CommandText="DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType=CommandType.Text;
			adapter.DeleteCommand.Connection=connection;
			adapter.DeleteCommand.Transaction=transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey",SqlDbType.UniqueIdentifier,16,"Pkey"));
			
			// The adapter is returned unopened; opening and closing are left to adapter.Update or
			// to the caller.
			return adapter;
		}
		
		/// <summary>
		/// Disposes both the adapter and the connection that the parameterless getter created,
		/// after the update or after an exception.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer(DataTable table) {
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer(table, adapter);
			}
		}
		
		/// <summary>
		/// Nothing here commits, rolls back or disposes anything; the caller keeps the connection
		/// and transaction.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter(connection, transaction);
			Update_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer(table, adapter);
		}
		
		
		/// <summary>
		/// Every overload ends here, so any extra handling around adapter.Update for this table
		/// would go in this method.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}
        /// <summary>
        /// Creates an unopened connection from ConnectionUtilty.GetConnectionString() and passes a
        /// null transaction to the three-argument SMS overload; the caller must dispose that
        /// connection.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter() {
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

        /// <summary>
        /// Forwards the given connection with a null transaction, so commands built for the SMS
        /// table run in autocommit mode on that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter(SqlConnection connection) {
			return Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter(connection, null);
		}
	}
}
