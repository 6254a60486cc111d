/*
 * Builds a Microsoft Sync Framework server-side SyncAdapter for the
 * tblEnterpriseConfig_Node_Attributes_Exchange table. It creates eight SqlCommands and fills each
 * one with its SQL text and parameters. The commands apply uploaded inserts, updates and deletes,
 * read the server row or its tombstone when a change conflicts, and select the rows to download
 * between two timestamp anchors. Changes are tracked through the CreatedOn and ModifiedOn
 * timestamps, the CreatedByClientId and ModifiedByClientId columns, and tombstones in
 * tblConfig_DeleteTracking. Parameters named @sync_* have no source column and are filled per
 * session by the sync provider.
 */
using System;
using System.Data;
using Microsoft.Synchronization.Data.Server;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
		/// <summary>
		/// Each call builds and returns a new, fully configured adapter and keeps no state between
		/// calls. None of its commands is given a connection here.
		/// </summary>
		public static SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter()
		{
			SyncAdapter tblEnterpriseConfig_Node_Attributes_ExchangeAdapter = new SyncAdapter();
			// All eight commands are created before any of them is configured, because the lines
			// below set CommandText and Parameters on each one. A command left unassigned would
			// throw NullReferenceException at its first use.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand = new SqlCommand();
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand = new SqlCommand();
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand = new SqlCommand();
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();

			
			// The sync provider uses this name to pair the adapter with the sync table of the same
			// name. If the two names differ, this adapter's commands are not used for that table.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.TableName = "tblEnterpriseConfig_Node_Attributes_Exchange";
			


			// CreatedByClientId is written from @sync_client_id, not from the uploaded row, so the
			// stored creator is always the uploading client. The inserts query relies on that
			// column to avoid sending a client's own new rows back to it. ModifiedByClientId, by
			// contrast, is taken from the row. The count placed in @sync_row_count tells the
			// provider whether the insert took effect.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_Exchange] ([Pkey], [DeleteAgentSentOlderThan], [EnableDeleteAgentSent], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [FKResponseRoutingWorkflow], [QueueStatsInterval], [TrnsfrMakeBusyAgents], [MediaHandledServiceLevel], [MediaHandlingStartTime], [AutoCaseTicketNumberGeneration], [CaseNumberPrefix], [TicketNumberPrefix]) VALUES (@Pkey, @DeleteAgentSentOlderThan, @EnableDeleteAgentSent, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKInboundRoutingWorkflow, @FKOutboundRoutingWorkflow, @FKResponseRoutingWorkflow, @QueueStatsInterval, @TrnsfrMakeBusyAgents, @MediaHandledServiceLevel, @MediaHandlingStartTime, @AutoCaseTicketNumberGeneration, @CaseNumberPrefix, @TicketNumberPrefix) SET @sync_row_count = @@rowcount;";
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.CommandType = CommandType.Text;
			// The four-argument SqlParameter constructor sets SourceColumn, so each value is read
			// from the DataRow column of that name when the change is applied. The sizes match the
			// SqlDbType, for example 16 bytes for a uniqueidentifier.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeleteAgentSentOlderThan", SqlDbType.Int, 4, "DeleteAgentSentOlderThan"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableDeleteAgentSent", SqlDbType.Bit, 1, "EnableDeleteAgentSent"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// The insert has no @CreatedByClientId parameter because the SQL text fills that
			// column from @sync_client_id instead.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInboundRoutingWorkflow"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKOutboundRoutingWorkflow"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKResponseRoutingWorkflow"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueStatsInterval", SqlDbType.Int, 4, "QueueStatsInterval"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TrnsfrMakeBusyAgents", SqlDbType.Bit, 1, "TrnsfrMakeBusyAgents"));
			// Both NChar parameters are declared with a fixed length of three characters.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaHandledServiceLevel", SqlDbType.NChar, 3, "MediaHandledServiceLevel"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaHandlingStartTime", SqlDbType.NChar, 3, "MediaHandlingStartTime"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoCaseTicketNumberGeneration", SqlDbType.Bit, 1, "AutoCaseTicketNumberGeneration"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CaseNumberPrefix", SqlDbType.NVarChar, 50, "CaseNumberPrefix"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TicketNumberPrefix", SqlDbType.NVarChar, 50, "TicketNumberPrefix"));
			// This parameter has no source column and is filled with the uploading client's id
			// rather than a row value.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// The SQL copies @@rowcount into this output parameter, and the provider reads it once
			// the command has run. A value of 0 means the insert did not take effect.
			SqlParameter p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter1.Direction = ParameterDirection.Output;
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.InsertCommand.Parameters.Add(p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter1);			
			// Only a server row not modified since this client's last download is overwritten
			// (ModifiedOn <= @sync_last_received_anchor), unless @sync_force_write is 1. For
			// example, with an anchor of 10:00 and a server row modified at 10:20, no row matches
			// and @sync_row_count returns 0. The provider treats that as a conflict and can rerun
			// the command with force write set. ModifiedOn is written from the incoming row's
			// value, so later anchor windows compare against the timestamp the row carries.
			// ModifiedByClientId is set to the uploading client.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_Attributes_Exchange] SET [DeleteAgentSentOlderThan] = @DeleteAgentSentOlderThan, [EnableDeleteAgentSent] = @EnableDeleteAgentSent, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKInboundRoutingWorkflow] = @FKInboundRoutingWorkflow, [FKOutboundRoutingWorkflow] = @FKOutboundRoutingWorkflow, [FKResponseRoutingWorkflow] = @FKResponseRoutingWorkflow, [QueueStatsInterval] = @QueueStatsInterval, [TrnsfrMakeBusyAgents] = @TrnsfrMakeBusyAgents, [MediaHandledServiceLevel] = @MediaHandledServiceLevel, [MediaHandlingStartTime] = @MediaHandlingStartTime, [AutoCaseTicketNumberGeneration] = @AutoCaseTicketNumberGeneration, [CaseNumberPrefix] = @CaseNumberPrefix, [TicketNumberPrefix] = @TicketNumberPrefix WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.CommandType = CommandType.Text;
			// Pkey appears only in the WHERE clause and is never in SET, so an update can't change
			// a row's key.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeleteAgentSentOlderThan", SqlDbType.Int, 4, "DeleteAgentSentOlderThan"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableDeleteAgentSent", SqlDbType.Bit, 1, "EnableDeleteAgentSent"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// Unlike the insert, the update copies CreatedByClientId from the row, so the original
			// creator is kept.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInboundRoutingWorkflow"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKOutboundRoutingWorkflow"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKResponseRoutingWorkflow"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueStatsInterval", SqlDbType.Int, 4, "QueueStatsInterval"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TrnsfrMakeBusyAgents", SqlDbType.Bit, 1, "TrnsfrMakeBusyAgents"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaHandledServiceLevel", SqlDbType.NChar, 3, "MediaHandledServiceLevel"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaHandlingStartTime", SqlDbType.NChar, 3, "MediaHandlingStartTime"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoCaseTicketNumberGeneration", SqlDbType.Bit, 1, "AutoCaseTicketNumberGeneration"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CaseNumberPrefix", SqlDbType.NVarChar, 50, "CaseNumberPrefix"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TicketNumberPrefix", SqlDbType.NVarChar, 50, "TicketNumberPrefix"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Both values come from the provider. @sync_last_received_anchor is the anchor the
			// client last downloaded up to, and it is the bound for the conflict guard above.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// This needs a separate output parameter object because a SqlParameter can belong to
			// only one command's collection.
			SqlParameter p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter2.Direction = ParameterDirection.Output;
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.UpdateCommand.Parameters.Add(p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter2);			
			// The delete runs only when the server row has not changed since this client's last
			// download (ModifiedOn <= @sync_last_received_anchor), unless @sync_force_write is 1.
			// A row edited on the server after that anchor is left in place, @sync_row_count comes
			// back 0, and that zero is what reports the conflict. The tombstone step runs only
			// if a row was deleted, so a delete that removed no row leaves tracking untouched.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_Exchange] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Node_Attributes_Exchange') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Node_Attributes_Exchange', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Node_Attributes_Exchange') AND ([DeletedRecordId1] = @Pkey) END END";
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand.CommandType = CommandType.Text;
			// Pkey is the only value taken from the row. Everything else the delete needs comes
			// from the sync session.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// The delete batch reads @sync_row_count itself to decide whether to write a
			// tombstone. It must therefore be assigned from @@rowcount before the IF, and the
			// provider also reads it afterwards to detect a conflict.
			SqlParameter p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter3.Direction = ParameterDirection.Output;
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.DeleteCommand.Parameters.Add(p_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter3);			
			
			// When an uploaded update or delete matches no row, this lookup shows whether the
			// server row was deleted. Any tombstone found for the key comes back with its
			// DeletedOn time, and an empty result means there is no tombstone.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_Attributes_Exchange') AND ([DeletedRecordId1] = @Pkey)";
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));			
			// This returns the current server row for the key with no anchor filter, so it finds
			// the row whenever it still exists. Its column list matches the incremental queries,
			// so a conflicting row has the same shape as a downloaded one.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [DeleteAgentSentOlderThan], [EnableDeleteAgentSent], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [FKResponseRoutingWorkflow], [QueueStatsInterval], [TrnsfrMakeBusyAgents], [MediaHandledServiceLevel], [MediaHandlingStartTime], [AutoCaseTicketNumberGeneration], [CaseNumberPrefix], [TicketNumberPrefix] FROM tblEnterpriseConfig_Node_Attributes_Exchange WHERE ([Pkey] = @Pkey)";
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));			
			// The window is half-open, (last anchor, new anchor]. With a last anchor of 10:00 and
			// a new anchor of 11:00, a row created at exactly 10:00 is left out because the
			// previous window already covered it, while a row created at 11:00 is included. Rows
			// created by the requesting client are skipped, but a NULL creator still matches
			// through the IS NULL branch.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [DeleteAgentSentOlderThan], [EnableDeleteAgentSent], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [FKResponseRoutingWorkflow], [QueueStatsInterval], [TrnsfrMakeBusyAgents], [MediaHandledServiceLevel], [MediaHandlingStartTime], [AutoCaseTicketNumberGeneration], [CaseNumberPrefix], [TicketNumberPrefix] FROM tblEnterpriseConfig_Node_Attributes_Exchange WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			// The new anchor is the upper bound for this session. The same value serves as the
			// last anchor on the client's next download, so consecutive windows neither overlap
			// nor leave gaps.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// No deletes are returned until @sync_initialized is 1, so a client's first download
			// gets only current rows and no tombstones. DeletedRecordId1 is renamed to Pkey so the
			// result matches the table's key column. Like the inserts and updates queries, this
			// one has an IS NULL branch, so a tombstone with a NULL DeletedByClientId is still
			// returned.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_Attributes_Exchange') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			// @sync_client_id keeps a client from downloading tombstones for deletes it uploaded
			// itself.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// While this bit is 0, the AND clause is false for every row, so the query returns
			// nothing regardless of the anchors.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// A row whose CreatedOn falls inside the window is left out here, because the inserts
			// query already returns it, so a row created and edited in the same window is sent
			// once, as an insert. For example, with a last anchor of 10:00 and a new anchor of
			// 11:00, a row created at 09:00 and modified at 10:30 is returned. A row created at
			// 10:15 and modified at 10:30 is not.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [DeleteAgentSentOlderThan], [EnableDeleteAgentSent], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [FKResponseRoutingWorkflow], [QueueStatsInterval], [TrnsfrMakeBusyAgents], [MediaHandledServiceLevel], [MediaHandlingStartTime], [AutoCaseTicketNumberGeneration], [CaseNumberPrefix], [TicketNumberPrefix] FROM tblEnterpriseConfig_Node_Attributes_Exchange WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// The final condition leaves out rows last modified by the requesting client, so its
			// own uploaded edits are not sent back to it. Rows whose ModifiedByClientId is NULL
			// are still returned.
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblEnterpriseConfig_Node_Attributes_ExchangeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The adapter is returned with all eight commands configured.
			return tblEnterpriseConfig_Node_Attributes_ExchangeAdapter;
		}
    }
}
