/*
 * Builds a SyncAdapter that synchronizes rows of tblEnterpriseConfig_Node_Attributes_SIP between a
 * client and this SQL Server database, using timestamp anchors and client ids instead of
 * change-tracking tables. The upload commands (insert, update, delete) write client changes and
 * report through @sync_row_count whether a row was affected. The conflict commands read the
 * current server row or its tombstone by Pkey. The incremental select commands return rows
 * created, modified or deleted by other clients inside the half-open window from the last received
 * anchor to the new one. Deletes are recorded as tombstones in tblConfig_DeleteTracking.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new, fully configured adapter on every call, so callers can change its
        /// commands without affecting other adapters.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter()
        {
        
            // All eight commands are created before any text or parameter is set, because each
            // section below fills an existing command object.
            Microsoft.Synchronization.Data.Server.SyncAdapter tblEnterpriseConfig_Node_Attributes_SIPAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand = new SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand = new SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand = new SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // This name has to match the synchronized table's name. The same literal also appears
            // inside the delete and tombstone queries, so a rename must change every copy.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.TableName = "tblEnterpriseConfig_Node_Attributes_SIP";

            // Insert Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.CommandText = 
    @"INSERT INTO [tblEnterpriseConfig_Node_Attributes_SIP] ([Pkey], [FKNode], [IsProtocolUDP], [IsTLS_Supported], [SRTP_Cert_Pass], [Use_SIP_Port_Range], [SIP_Port_Range_Min], [SIP_Port_Range_Max], [Use_RTP_Port_Ranges], [RTP_Audio_Port_Range_Min], [RTP_Audio_Port_Range_Max], [IsDirectMediaEnabled], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKGateway], [AudioCodecsSupported], [ServerType], [CTIServer], [PresenceServer], [ConferenceDN], [LocalOfficeNumber]) VALUES (@Pkey, @FKNode, @IsProtocolUDP, @IsTLS_Supported, @SRTP_Cert_Pass, @Use_SIP_Port_Range, @SIP_Port_Range_Min, @SIP_Port_Range_Max, @Use_RTP_Port_Ranges, @RTP_Audio_Port_Range_Min, @RTP_Audio_Port_Range_Max, @IsDirectMediaEnabled, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKGateway, @AudioCodecsSupported, @ServerType, @CTIServer, @PresenceServer, @ConferenceDN, @LocalOfficeNumber); " + 
    "SET @sync_row_count = @@rowcount;";
            // Each parameter's fourth constructor argument is its source column, which binds the
            // value from the DataRow column of the same name. The sizes (16 for uniqueidentifier,
            // 8 for datetime, 4 for int) match the SQL types.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.CommandType = CommandType.Text;
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsProtocolUDP", SqlDbType.Bit, 1, "IsProtocolUDP"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsTLS_Supported", SqlDbType.Bit, 1, "IsTLS_Supported"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SRTP_Cert_Pass", SqlDbType.NVarChar, 255, "SRTP_Cert_Pass"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Use_SIP_Port_Range", SqlDbType.Bit, 1, "Use_SIP_Port_Range"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Min", SqlDbType.Int, 4, "SIP_Port_Range_Min"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Max", SqlDbType.Int, 4, "SIP_Port_Range_Max"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Use_RTP_Port_Ranges", SqlDbType.Bit, 1, "Use_RTP_Port_Ranges"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Min", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Min"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Max", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Max"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDirectMediaEnabled", SqlDbType.Bit, 1, "IsDirectMediaEnabled"));
            // CreatedOn and ModifiedOn are sent as the client supplies them. The incremental
            // selects compare these values with the anchors, so a row's timestamps decide which
            // window it is downloaded in.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId comes from the row. CreatedByClientId has no parameter here,
            // because the INSERT text fills that column from @sync_client_id, so the server
            // records the uploading client as the creator.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKGateway", SqlDbType.UniqueIdentifier, 16, "FKGateway"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AudioCodecsSupported", SqlDbType.NVarChar, 255, "AudioCodecsSupported"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CTIServer", SqlDbType.NVarChar, 255, "CTIServer"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PresenceServer", SqlDbType.NVarChar, 255, "PresenceServer"));
            // The sizes 10 and 50 set the most data sent for these columns. They are repeated in
            // the update parameters, so a change in column width has to be made in both places.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ConferenceDN", SqlDbType.VarChar, 10, "ConferenceDN"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LocalOfficeNumber", SqlDbType.NVarChar, 50, "LocalOfficeNumber"));
            // Parameters named @sync_ have no source column. Their values do not come from the row
            // but are supplied per session by the synchronization runtime.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Output parameter that receives @@rowcount after the INSERT. The insert has no anchor
            // guard, so it is 1 when the row is added. A failed insert, such as one with a
            // duplicate Pkey, raises an error rather than returning 0.
            SqlParameter tblEnterpriseConfig_Node_Attributes_SIP_insert_syncparam = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblEnterpriseConfig_Node_Attributes_SIP_insert_syncparam.Direction = ParameterDirection.Output;
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Node_Attributes_SIP_insert_syncparam);

            // Update Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.CommandText = 
    @"UPDATE [tblEnterpriseConfig_Node_Attributes_SIP] SET [FKNode] = @FKNode, [IsProtocolUDP] = @IsProtocolUDP, [IsTLS_Supported] = @IsTLS_Supported, [SRTP_Cert_Pass] = @SRTP_Cert_Pass, [Use_SIP_Port_Range] = @Use_SIP_Port_Range, [SIP_Port_Range_Min] = @SIP_Port_Range_Min, [SIP_Port_Range_Max] = @SIP_Port_Range_Max, [Use_RTP_Port_Ranges] = @Use_RTP_Port_Ranges, [RTP_Audio_Port_Range_Min] = @RTP_Audio_Port_Range_Min, [RTP_Audio_Port_Range_Max] = @RTP_Audio_Port_Range_Max, [IsDirectMediaEnabled] = @IsDirectMediaEnabled, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKGateway] = @FKGateway, [AudioCodecsSupported] = @AudioCodecsSupported, [ServerType] = @ServerType, [CTIServer] = @CTIServer, [PresenceServer] = @PresenceServer, [ConferenceDN] = @ConferenceDN, [LocalOfficeNumber] = @LocalOfficeNumber WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)); " + 
    "SET @sync_row_count = @@rowcount";
            // In the WHERE clause, ModifiedOn is the value already stored on the server, not the
            // incoming one. For example, with a last anchor of 10:00, a server row last modified
            // at 10:02 matches nothing and @sync_row_count is 0. With @sync_force_write = 1 the
            // same row is overwritten.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.CommandType = CommandType.Text;
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsProtocolUDP", SqlDbType.Bit, 1, "IsProtocolUDP"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsTLS_Supported", SqlDbType.Bit, 1, "IsTLS_Supported"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SRTP_Cert_Pass", SqlDbType.NVarChar, 255, "SRTP_Cert_Pass"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Use_SIP_Port_Range", SqlDbType.Bit, 1, "Use_SIP_Port_Range"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Min", SqlDbType.Int, 4, "SIP_Port_Range_Min"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Max", SqlDbType.Int, 4, "SIP_Port_Range_Max"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Use_RTP_Port_Ranges", SqlDbType.Bit, 1, "Use_RTP_Port_Ranges"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Min", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Min"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Max", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Max"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDirectMediaEnabled", SqlDbType.Bit, 1, "IsDirectMediaEnabled"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The update passes CreatedByClientId through from the row but sets ModifiedByClientId
            // from @sync_client_id. The incremental selects then skip this edit when the same
            // client downloads.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKGateway", SqlDbType.UniqueIdentifier, 16, "FKGateway"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AudioCodecsSupported", SqlDbType.NVarChar, 255, "AudioCodecsSupported"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CTIServer", SqlDbType.NVarChar, 255, "CTIServer"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PresenceServer", SqlDbType.NVarChar, 255, "PresenceServer"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConferenceDN", SqlDbType.VarChar, 10, "ConferenceDN"));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LocalOfficeNumber", SqlDbType.NVarChar, 50, "LocalOfficeNumber"));
            // Appears once in the parameter list even though the SQL uses it only in the SET
            // clause; SqlClient binds parameters by name, so order in this list does not matter.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // @sync_force_write is 1 when the runtime retries a conflicting change to make the
            // client's version win. Otherwise only the anchor test decides.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // Typed DateTime because it is compared directly with the ModifiedOn column. The
            // anchors for this table are therefore timestamps, not row versions.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // After execution, 0 tells the runtime that the row was missing or changed on the
            // server after the anchor, which it treats as a conflict. 1 means the update was
            // applied.
            SqlParameter tblEnterpriseConfig_Node_Attributes_SIP_update_syncparam = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblEnterpriseConfig_Node_Attributes_SIP_update_syncparam.Direction = ParameterDirection.Output;
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Node_Attributes_SIP_update_syncparam);

            // Delete Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand.CommandText = 
    @"DELETE FROM [tblEnterpriseConfig_Node_Attributes_SIP] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)); " + 
    "SET @sync_row_count = @@rowcount; " + 
    "IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Node_Attributes_SIP') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Node_Attributes_SIP', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Node_Attributes_SIP') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete uses the same anchor or force-write guard as the update, so
            // @sync_row_count is 0 when the row was changed on the server after the client's last
            // sync. The tombstone in tblConfig_DeleteTracking is written or refreshed only when
            // a row was removed. Its IF NOT EXISTS branch keeps at most one tombstone per key
            // from this command and records the latest deleting client.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the key and the session values are needed. The delete text reads no other
            // column, and the tombstone stores the key and the deleting client.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Used only when a row was actually removed, to record the deleting client in the
            // tombstone. The incremental deletes select then leaves that client out.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // A value of 0 here after execution is what raises a delete conflict, and then the
            // tombstone is not written.
            SqlParameter tblEnterpriseConfig_Node_Attributes_SIP_delete_syncparam = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblEnterpriseConfig_Node_Attributes_SIP_delete_syncparam.Direction = ParameterDirection.Output;
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.DeleteCommand.Parameters.Add(tblEnterpriseConfig_Node_Attributes_SIP_delete_syncparam);

            // Conflict Delete Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_Attributes_SIP') AND ([DeletedRecordId1] = @Pkey)";
            // Returns the tombstone for the key, if any, so the runtime can tell when a client
            // change targets a row that another client already deleted.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            // The key is bound from the Pkey column of the conflicting client row and compared
            // with DeletedRecordId1, which holds this table's keys.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Conflict update Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKNode], [IsProtocolUDP], [IsTLS_Supported], [SRTP_Cert_Pass], [Use_SIP_Port_Range], [SIP_Port_Range_Min], [SIP_Port_Range_Max], [Use_RTP_Port_Ranges], [RTP_Audio_Port_Range_Min], [RTP_Audio_Port_Range_Max], [IsDirectMediaEnabled], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKGateway], [AudioCodecsSupported], [ServerType], [CTIServer], [PresenceServer], [ConferenceDN], [LocalOfficeNumber] FROM tblEnterpriseConfig_Node_Attributes_SIP WHERE ([Pkey] = @Pkey)";
            // Reads the full current server row for the key, with the same column list as the
            // incremental selects, so the runtime can show the server's version beside the
            // client's.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            // If no row matches, this returns an empty result, and the runtime then checks the
            // deleted-rows command.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Select Incremental Inserts Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKNode], [IsProtocolUDP], [IsTLS_Supported], [SRTP_Cert_Pass], [Use_SIP_Port_Range], [SIP_Port_Range_Min], [SIP_Port_Range_Max], [Use_RTP_Port_Ranges], [RTP_Audio_Port_Range_Min], [RTP_Audio_Port_Range_Max], [IsDirectMediaEnabled], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKGateway], [AudioCodecsSupported], [ServerType], [CTIServer], [PresenceServer], [ConferenceDN], [LocalOfficeNumber] FROM tblEnterpriseConfig_Node_Attributes_SIP WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // The window is open at the last anchor and closed at the new one. With anchors 10:00
            // and 10:05, a row created at 10:05 is sent, and one created at exactly 10:00 is not,
            // because the previous window already covered it. Back-to-back windows therefore send
            // each creation once.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // Rows this client created are left out because it already has them. The OR ... IS
            // NULL test keeps rows with no recorded creator, since comparing NULL with <> is
            // unknown and would drop them.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Unlike the deletes select, this command has no @sync_initialized test, so inserts in
            // the window are returned on a client's first sync as well.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // The same pair of anchors bounds the deletes and updates selects too, so one session
            // reads all three kinds of change up to the same point.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
    
            // Select Incremental Deletes Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_Attributes_SIP') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Aliasing DeletedRecordId1 as [Pkey] lets the runtime match each tombstone with the
            // client row by its key column name.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            // Tombstones written by this client are skipped, and tombstones with a NULL
            // DeletedByClientId are still returned.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When @sync_initialized is 0 the whole predicate is false and no deletes are
            // returned. A client that is not yet initialized gets nothing to remove.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
    
            // Select Incremental Updates Command
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKNode], [IsProtocolUDP], [IsTLS_Supported], [SRTP_Cert_Pass], [Use_SIP_Port_Range], [SIP_Port_Range_Min], [SIP_Port_Range_Max], [Use_RTP_Port_Ranges], [RTP_Audio_Port_Range_Min], [RTP_Audio_Port_Range_Max], [IsDirectMediaEnabled], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKGateway], [AudioCodecsSupported], [ServerType], [CTIServer], [PresenceServer], [ConferenceDN], [LocalOfficeNumber] FROM tblEnterpriseConfig_Node_Attributes_SIP WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // A row is sent as an update only if it was modified inside the window and created at
            // or before the last anchor. Example: with a last anchor of 10:00 and a new anchor of
            // 10:05, a row created at 09:00 and modified at 10:03 is sent here. A row created at
            // 10:02 is sent only by the inserts command, even if it was edited later. The NULL
            // test keeps rows whose ModifiedByClientId is empty, because "<> @sync_client_id" is
            // unknown for NULL and would drop them.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // @sync_client_id appears several times in the update query text but is declared once;
            // every reference binds to this single parameter.
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblEnterpriseConfig_Node_Attributes_SIPAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // None of the commands is given a connection or transaction here. They must be
            // provided before the adapter runs.
            return tblEnterpriseConfig_Node_Attributes_SIPAdapter;
            
        }
    }
}
