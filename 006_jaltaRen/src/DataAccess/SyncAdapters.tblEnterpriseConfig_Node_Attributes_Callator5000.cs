/*
 * Builds the server-side Sync Services for ADO.NET adapter for the
 * tblEnterpriseConfig_Node_Attributes_Callator5000 table, as one part of the partial SyncAdapters
 * class. The single static method creates a SyncAdapter and gives it parameterized SQL text for
 * three jobs: applying a client's inserts, updates and deletes; re-reading a server row when a
 * change conflicts; and selecting the server's inserts, updates and deletes between two anchors.
 * Each call returns a new adapter with its own command objects, so callers share no state. The
 * @sync_ parameters are left unset here because the sync runtime fills them for each session.
 * Every other parameter is bound to a row column.
 */
namespace jaltaRen.DataAccess
{
    /// <summary>
    /// Contains the SyncAdapters used to synchronize each supported table.
    /// </summary>
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a configured adapter with no connection or transaction set on any command. Eight
        /// command slots are filled: three apply commands and five select commands, and each uses
        /// CommandType Text.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter()
        {
            Microsoft.Synchronization.Data.Server.SyncAdapter sa1;
            sa1 = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // The three apply commands must exist before their CommandText and parameters are set
            // below. Setting properties on a null command would throw NullReferenceException.
            sa1.InsertCommand = new System.Data.SqlClient.SqlCommand();
            sa1.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            sa1.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            //
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter
            //
            sa1.TableName = "tblEnterpriseConfig_Node_Attributes_Callator5000";
            // The runtime pairs adapters with synchronized tables by TableName, so this string
            // must match the table name used for this table during synchronization. The five
            // select commands are created here and filled in further down.
            sa1.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            sa1.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            sa1.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            sa1.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            sa1.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.InsertCommand
            // 
            sa1.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_Callator5000] ([Pkey], [Connection" +
                "String], [GatewayID], [FileAllACDStreamRedundantEvents], [IgnoreStreamSequenceNu" +
                "mberErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtT" +
                "hisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulati" +
                "onMode], [CalcRingState], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], " +
                "[CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @ConnectionString, @Ga" +
                "tewayID, @FileAllACDStreamRedundantEvents, @IgnoreStreamSequenceNumberErrors, @F" +
                "KNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @R" +
                "unSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingStat" +
                "e, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedBy" +
                "ClientId) SET @sync_row_count = @@rowcount;";
            // The INSERT above writes every column of a client row, except that CreatedByClientId
            // takes @sync_client_id instead of the row's own value. This marks the row as created
            // by the uploading client. The incremental insert select below skips rows whose
            // creator equals the requesting client, so a client does not download its own inserts
            // back. The trailing SET copies @@rowcount into the output parameter.
            sa1.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The last constructor argument is the source column. The adapter reads that column
            // from each changed row, so @Pkey carries the row's uniqueidentifier key.
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConnectionString", System.Data.SqlDbType.NVarChar, 250, "ConnectionString"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GatewayID", System.Data.SqlDbType.NVarChar, 7, "GatewayID"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreStreamSequenceNumberErrors", System.Data.SqlDbType.Bit, 1, "IgnoreStreamSequenceNumberErrors"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is taken from the row as uploaded, unlike CreatedByClientId,
            // which the statement fills from the session's client id.
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // No source column is given, so the value comes from the sync session: the id of the
            // client whose changes are being applied.
            sa1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This output parameter receives @@rowcount. The runtime reads it after execution and
            // treats 0 as a change that was not applied.
            System.Data.SqlClient.SqlParameter p1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            p1.Direction = System.Data.ParameterDirection.Output;
            sa1.InsertCommand.Parameters.Add(p1);
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.UpdateCommand
            // 
            sa1.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_Attributes_Callator5000] SET [ConnectionString]" +
                " = @ConnectionString, [GatewayID] = @GatewayID, [FileAllACDStreamRedundantEvents" +
                "] = @FileAllACDStreamRedundantEvents, [IgnoreStreamSequenceNumberErrors] = @Ignor" +
                "eStreamSequenceNumberErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays" +
                "] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @Run" +
                "SimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTi" +
                "me, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunI" +
                "nSimulationMode, [CalcRingState] = @CalcRingState, [CreatedOn] = @CreatedOn, [Cre" +
                "atedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Cr" +
                "eatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHE" +
                "RE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_re" +
                "ceived_anchor)) SET @sync_row_count = @@rowcount";
            // The UPDATE only changes a row whose ModifiedOn is not later than
            // @sync_last_received_anchor, unless @sync_force_write is 1. Example: the client's
            // last anchor is 10:00 and the server row was modified at 10:03. The test fails,
            // @sync_row_count becomes 0, and the change surfaces as a conflict instead of
            // overwriting the newer server data. Pkey is only matched, never set.
            // ModifiedByClientId is written from @sync_client_id, which keeps the uploader from
            // later downloading its own update.
            sa1.UpdateCommand.CommandType = System.Data.CommandType.Text;
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ConnectionString", System.Data.SqlDbType.NVarChar, 250, "ConnectionString"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GatewayID", System.Data.SqlDbType.NVarChar, 7, "GatewayID"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreStreamSequenceNumberErrors", System.Data.SqlDbType.Bit, 1, "IgnoreStreamSequenceNumberErrors"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The update writes CreatedByClientId from the uploaded row, whereas the insert fills
            // that column from @sync_client_id, so only this command binds it.
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The runtime sets this to 1 when a conflict resolution asks the client's change to
            // win. The anchor test is then bypassed and the write goes through regardless of
            // ModifiedOn.
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The anchor is compared with the DateTime ModifiedOn column, so it is declared with
            // the same type.
            sa1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A separate output parameter instance is needed because a SqlParameter can belong to
            // only one command's collection.
            System.Data.SqlClient.SqlParameter p2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            p2.Direction = System.Data.ParameterDirection.Output;
            sa1.UpdateCommand.Parameters.Add(p2);
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.DeleteCommand
            // 
            sa1.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_Callator5000] WHERE ([Pkey] = @" +
                "Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)" +
                ") SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRec" +
                "ordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterpriseConfi" +
                "g_Node_Attributes_Callator5000\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT " +
                "INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedBy" +
                "ClientId]) VALUES (\'tblEnterpriseConfig_Node_Attributes_Callator5000\', @Pkey, @sync" +
                "_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClient" +
                "Id] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node_Attributes_C" +
                "allator5000\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The DELETE uses the same anchor test as the update. Only when it removed a row does
            // it record a tombstone in tblConfig_DeleteTracking, keyed by table name and
            // DeletedRecordId1. If no entry exists for that key, a new one is inserted. If one
            // exists, it gets the deleting client and DeletedOn is reset to its column default. A
            // key that is deleted, reinserted and deleted again therefore keeps a single tracking
            // row. Without the tombstone, other clients' incremental delete selects would never
            // see this deletion.
            sa1.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is bound from the row, because the delete and the tombstone need no
            // other column values.
            sa1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sa1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            sa1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            sa1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // When the anchor test fails, the count is 0 and the whole tracking block is skipped,
            // so no tombstone is written for a delete that did not happen.
            System.Data.SqlClient.SqlParameter p3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            p3.Direction = System.Data.ParameterDirection.Output;
            sa1.DeleteCommand.Parameters.Add(p3);
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.SelectConflictDeletedRowsCommand
            // 
            sa1.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablen" +
                "ame = \'tblEnterpriseConfig_Node_Attributes_Callator5000\') AND ([DeletedRecordId1" +
                "] = @Pkey)";
            // This command is used when an apply reports 0 rows. It looks up a tombstone for the
            // key, which lets the runtime tell a row already deleted on the server apart from one
            // merely changed there. It returns no row if the key has no tombstone.
            sa1.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            sa1.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.SelectConflictUpdatedRowsCommand
            // 
            sa1.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [ConnectionString], [GatewayID], [FileAllACDStreamRedundantEvents], " +
                "[IgnoreStreamSequenceNumberErrors], [FKNode], [RunSimulationForThisManyPBXDays]," +
                " [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEn" +
                "dTime], [RunInSimulationMode], [CalcRingState], [CreatedOn], [CreatedBy], [Modifie" +
                "dOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCo" +
                "nfig_Node_Attributes_Callator5000 WHERE ([Pkey] = @Pkey)";
            // This companion conflict lookup returns the current server row for the key. It uses
            // the same column list as the incremental selects, so the conflicting server version
            // has the same shape as the client's row.
            sa1.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            sa1.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.SelectIncrementalInsertsCommand
            // 
            sa1.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [ConnectionString], [GatewayID], [FileAllACDStreamRedundantEvents], " +
                "[IgnoreStreamSequenceNumberErrors], [FKNode], [RunSimulationForThisManyPBXDays]," +
                " [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEn" +
                "dTime], [RunInSimulationMode], [CalcRingState], [CreatedOn], [CreatedBy], [Modifie" +
                "dOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCo" +
                "nfig_Node_Attributes_Callator5000 WHERE (([CreatedOn] > @sync_last_received_ancho" +
                "r AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @syn" +
                "c_client_id OR [CreatedByClientId] is NULL))";
            // Inserts are rows created after the last anchor and up to and including the new
            // anchor, excluding rows this client created. Example: last anchor 10:00, new anchor
            // 10:05. A row created at 10:05 is included; one created at 10:00 is not, since it
            // fell in the previous window. Rows with a NULL CreatedByClientId are kept by the
            // explicit IS NULL test, because comparing NULL with <> is never true in SQL.
            sa1.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The three parameters have no source column. The runtime supplies the requesting
            // client and the two window bounds.
            sa1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            sa1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            sa1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.SelectIncrementalDeletesCommand
            // 
            sa1.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHER" +
                "E (Tablename = \'tblEnterpriseConfig_Node_Attributes_Callator5000\') AND ([Deleted" +
                "ByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @syn" +
                "c_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Deletes come from the tombstones rather than the table, with DeletedRecordId1
            // aliased to Pkey so each result carries the table's key column. @sync_initialized
            // must be 1, so a client's first synchronization receives no deletes. Tombstones left
            // by this client are skipped, and the DeletedOn window uses the same bounds as
            // inserts.
            sa1.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            sa1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This is the only select that takes @sync_initialized. The insert and update selects
            // rely on their anchor window alone.
            sa1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            sa1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            sa1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // tblEnterpriseConfig_Node_Attributes_Callator5000SyncAdapter.SelectIncrementalUpdatesCommand
            // 
            sa1.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [ConnectionString], [GatewayID], [FileAllACDStreamRedundantEvents], " +
                "[IgnoreStreamSequenceNumberErrors], [FKNode], [RunSimulationForThisManyPBXDays]," +
                " [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEn" +
                "dTime], [RunInSimulationMode], [CalcRingState], [CreatedOn], [CreatedBy], [Modifie" +
                "dOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCo" +
                "nfig_Node_Attributes_Callator5000 WHERE (([ModifiedOn] > @sync_last_received_anch" +
                "or AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClien" +
                "tId] is NULL))";
            // A row qualifies as an update when ModifiedOn falls in the window and either it
            // existed before the window (CreatedOn not after the last anchor) or this client
            // created it and another client changed it. Rows created in the window by other
            // clients are left to the insert select, so no row is sent twice. Example: window
            // 10:00 to 10:05; this client inserts a row at 10:01 and another client edits it at
            // 10:03. The insert select skips it as this client's own, and this select picks it up.
            // Rows last modified by this client are excluded; NULL ModifiedByClientId is kept.
            sa1.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // These parameters carry the same session values as those of the insert select, so
            // both selects see one window for a given sync.
            sa1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            sa1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            sa1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // The adapter is returned unshared: each call builds new command and parameter
            // objects.
            return sa1;
        }
    }
}
