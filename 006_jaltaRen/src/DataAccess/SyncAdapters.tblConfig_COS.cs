/*
 * Builds the sync adapter that moves rows of the tblConfig_COS table between a server database and
 * sync clients, using the server-side types of Microsoft Sync Framework for ADO.NET. The single
 * static method creates eight SQL commands. Three apply client changes (insert, update, delete),
 * three collect server changes inside an anchor window, and two read back the server's current row
 * or tombstone when an applied change is refused. The update and delete succeed only when forced
 * or when the server row has not changed since the client's last received anchor, and every apply
 * command reports rows affected through @sync_row_count. Deletes are recorded in the shared
 * tblConfig_DeleteTracking table, which the delete-enumeration and deleted-conflict queries read
 * back.
 */
using Microsoft.Synchronization.Data.Server;
using jaltaRen.DataAccess;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    /// <summary>
    ///    Initializes and provides access to the sync adapters
    /// </summary>
    public partial class SyncAdapters
    {
        /// <summary>
        ///    Gets the tblConfig_COSAdapter.
        /// </summary>
        public static SyncAdapter Get_tblConfig_COSAdapter()
        {
            SyncAdapter tblConfig_COSAdapter = new SyncAdapter();
            tblConfig_COSAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_COSAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_COSAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The two conflict commands are run only after an apply command reports 0 rows; the
            // three incremental commands build the change set that is sent down to clients.
            tblConfig_COSAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_COSAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_COSAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_COSAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_COSAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The SQL below repeats this name as a literal in every statement, including the
            // Tablename filter on the shared tracking table, so a rename has to be made in all of
            // those strings as well as here.
            tblConfig_COSAdapter.TableName = "tblConfig_COS";
            // Inserts take every column from the client row except CreatedByClientId, which is
            // filled from @sync_client_id. The inserts query later filters on that column, so the
            // row is not sent back to the client that created it. ModifiedOn is copied from the
            // client row rather than set by this statement. The insert has no anchor or force
            // guard, and @sync_row_count receives the INSERT's @@rowcount.
            tblConfig_COSAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_COS] ([Pkey], [Name], [Comment], [FKNode], [HCI_CTI_TAPI_Call" +
                "_Control_Allowed], [HCI_CTI_TAPI_Monitor_Allowed], [SMDRExternal], [SMDRInternal" +
                "], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [M" +
                "odifiedByClientId], [SinglePresenceControl], [ThirdPartyPresenceControl], [NoPre" +
                "senceControl], [CallForwardDelaySeconds], [CallForwardNoAnswerTimerSeconds], [Me" +
                "ssageWaiting], [MessageWaitingAudibleToneNotification], [DoNotDisbturb], [DoNotD" +
                "isbturbPermanent], [PublicNetworkAccessViaDpnss], [SuppressSimulatedCallConnectM" +
                "essageAfterIsdnProgress], [RecordedAnnouncementDevice], [DefaultType], [AcceptHo" +
                "tDeskLogin], [VoiceMailPort], [MessageLengthTimerSeconds], [ExpectedOffHookTimer" +
                "Seconds], [ExternalHotDeskUserAnswerConfirmation], [WorkTimerSeconds]) VALUES (@P" +
                "key, @Name, @Comment, @FKNode, @HCI_CTI_TAPI_Call_Control_Allowed, @HCI_CTI_TAPI_" +
                "Monitor_Allowed, @SMDRExternal, @SMDRInternal, @CreatedOn, @CreatedBy, @ModifiedO" +
                "n, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @SinglePresenceControl, @Th" +
                "irdPartyPresenceControl, @NoPresenceControl, @CallForwardDelaySeconds, @CallForw" +
                "ardNoAnswerTimerSeconds, @MessageWaiting, @MessageWaitingAudibleToneNotification," +
                " @DoNotDisbturb, @DoNotDisbturbPermanent, @PublicNetworkAccessViaDpnss, @Suppress" +
                "SimulatedCallConnectMessageAfterIsdnProgress, @RecordedAnnouncementDevice, @Defau" +
                "ltType, @AcceptHotDeskLogin, @VoiceMailPort, @MessageLengthTimerSeconds, @Expecte" +
                "dOffHookTimerSeconds, @ExternalHotDeskUserAnswerConfirmation, @WorkTimerSeconds)" +
                " SET @sync_row_count = @@rowcount;";
            // CommandType.Text runs the string as one batch. The SET must directly follow the
            // INSERT, because @@rowcount describes only the statement just before it.
            tblConfig_COSAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each row-bound parameter is built from a name, SQL type, size and source column; the
            // source column tells the framework which field of the incoming row supplies the
            // value. For strings the size also caps what is sent, so a Name longer than 50
            // characters reaches the server cut to 50.
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.VarChar, 255, "Comment"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            // Bit parameters carry the row's boolean values as 1 or 0, and a DBNull value is sent
            // as SQL NULL.
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HCI_CTI_TAPI_Call_Control_Allowed", System.Data.SqlDbType.Bit, 1, "HCI_CTI_TAPI_Call_Control_Allowed"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HCI_CTI_TAPI_Monitor_Allowed", System.Data.SqlDbType.Bit, 1, "HCI_CTI_TAPI_Monitor_Allowed"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRExternal", System.Data.SqlDbType.Bit, 1, "SMDRExternal"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRInternal", System.Data.SqlDbType.Bit, 1, "SMDRInternal"));
            // CreatedOn and ModifiedOn are the columns that the guards and enumeration queries
            // compare against the anchors, so the values bound here decide which later sync
            // windows pick the row up.
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is taken from the row here, while the update command overwrites
            // it with @sync_client_id instead.
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SinglePresenceControl", System.Data.SqlDbType.Bit, 1, "SinglePresenceControl"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThirdPartyPresenceControl", System.Data.SqlDbType.Bit, 1, "ThirdPartyPresenceControl"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NoPresenceControl", System.Data.SqlDbType.Bit, 1, "NoPresenceControl"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallForwardDelaySeconds", System.Data.SqlDbType.Int, 4, "CallForwardDelaySeconds"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallForwardNoAnswerTimerSeconds", System.Data.SqlDbType.Int, 4, "CallForwardNoAnswerTimerSeconds"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageWaiting", System.Data.SqlDbType.Bit, 1, "MessageWaiting"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageWaitingAudibleToneNotification", System.Data.SqlDbType.Bit, 1, "MessageWaitingAudibleToneNotification"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DoNotDisbturb", System.Data.SqlDbType.Bit, 1, "DoNotDisbturb"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DoNotDisbturbPermanent", System.Data.SqlDbType.Bit, 1, "DoNotDisbturbPermanent"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicNetworkAccessViaDpnss", System.Data.SqlDbType.Bit, 1, "PublicNetworkAccessViaDpnss"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SuppressSimulatedCallConnectMessageAfterIsdnProgress", System.Data.SqlDbType.Bit, 1, "SuppressSimulatedCallConnectMessageAfterIsdnProgress"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecordedAnnouncementDevice", System.Data.SqlDbType.Bit, 1, "RecordedAnnouncementDevice"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DefaultType", System.Data.SqlDbType.Int, 4, "DefaultType"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AcceptHotDeskLogin", System.Data.SqlDbType.Bit, 1, "AcceptHotDeskLogin"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VoiceMailPort", System.Data.SqlDbType.Bit, 1, "VoiceMailPort"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageLengthTimerSeconds", System.Data.SqlDbType.Int, 4, "MessageLengthTimerSeconds"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExpectedOffHookTimerSeconds", System.Data.SqlDbType.Int, 4, "ExpectedOffHookTimerSeconds"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExternalHotDeskUserAnswerConfirmation", System.Data.SqlDbType.Bit, 1, "ExternalHotDeskUserAnswerConfirmation"));
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WorkTimerSeconds", System.Data.SqlDbType.Int, 4, "WorkTimerSeconds"));
            // Parameters named @sync_ have no source column; the framework fills them per session,
            // and here @sync_client_id supplies the CreatedByClientId value.
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // An output parameter lets the framework read back how many rows the batch applied; a
            // value of 0 is how it learns that a change did not take effect.
            System.Data.SqlClient.SqlParameter tblConfig_COSAdapter_InsertCommand_Param1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_COSAdapter_InsertCommand_Param1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_COSAdapter.InsertCommand.Parameters.Add(tblConfig_COSAdapter_InsertCommand_Param1);
            // The update rewrites every column except Pkey, which only selects the row. It stamps
            // ModifiedByClientId with @sync_client_id so the updates query skips this change for
            // the sending client, and it copies CreatedByClientId back from the client's row. For
            // example, with a last received anchor of 09:00, a server row modified at 09:30 is not
            // touched unless forced, @sync_row_count is 0, and the framework handles it as a
            // conflict using the queries below. A NULL ModifiedOn makes the comparison unknown, so
            // such a row is updated only when forced.
            tblConfig_COSAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_COS] SET [Name] = @Name, [Comment] = @Comment, [FKNode] = @FKNo" +
                "de, [HCI_CTI_TAPI_Call_Control_Allowed] = @HCI_CTI_TAPI_Call_Control_Allowed, [H" +
                "CI_CTI_TAPI_Monitor_Allowed] = @HCI_CTI_TAPI_Monitor_Allowed, [SMDRExternal] = @S" +
                "MDRExternal, [SMDRInternal] = @SMDRInternal, [CreatedOn] = @CreatedOn, [CreatedBy" +
                "] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedB" +
                "yClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [SinglePr" +
                "esenceControl] = @SinglePresenceControl, [ThirdPartyPresenceControl] = @ThirdPart" +
                "yPresenceControl, [NoPresenceControl] = @NoPresenceControl, [CallForwardDelaySeco" +
                "nds] = @CallForwardDelaySeconds, [CallForwardNoAnswerTimerSeconds] = @CallForwardN" +
                "oAnswerTimerSeconds, [MessageWaiting] = @MessageWaiting, [MessageWaitingAudibleToneNo" +
                "tification] = @MessageWaitingAudibleToneNotification, [DoNotDisbturb] = @DoNotDisb" +
                "turb, [DoNotDisbturbPermanent] = @DoNotDisbturbPermanent, [PublicNetworkAccessViaD" +
                "pnss] = @PublicNetworkAccessViaDpnss, [SuppressSimulatedCallConnectMessageAfterIsd" +
                "nProgress] = @SuppressSimulatedCallConnectMessageAfterIsdnProgress, [RecordedAnnou" +
                "ncementDevice] = @RecordedAnnouncementDevice, [DefaultType] = @DefaultType, [Accept" +
                "HotDeskLogin] = @AcceptHotDeskLogin, [VoiceMailPort] = @VoiceMailPort, [MessageLen" +
                "gthTimerSeconds] = @MessageLengthTimerSeconds, [ExpectedOffHookTimerSeconds] = @Exp" +
                "ectedOffHookTimerSeconds, [ExternalHotDeskUserAnswerConfirmation] = @ExternalHotDeskUs" +
                "erAnswerConfirmation, [WorkTimerSeconds] = @WorkTimerSeconds WHERE ([Pkey] = @Pkey" +
                ") AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET" +
                " @sync_row_count = @@rowcount";
            tblConfig_COSAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.VarChar, 255, "Comment"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HCI_CTI_TAPI_Call_Control_Allowed", System.Data.SqlDbType.Bit, 1, "HCI_CTI_TAPI_Call_Control_Allowed"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HCI_CTI_TAPI_Monitor_Allowed", System.Data.SqlDbType.Bit, 1, "HCI_CTI_TAPI_Monitor_Allowed"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRExternal", System.Data.SqlDbType.Bit, 1, "SMDRExternal"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRInternal", System.Data.SqlDbType.Bit, 1, "SMDRInternal"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The update binds CreatedByClientId from the row in place of ModifiedByClientId,
            // because the statement fills ModifiedByClientId from the session instead.
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SinglePresenceControl", System.Data.SqlDbType.Bit, 1, "SinglePresenceControl"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThirdPartyPresenceControl", System.Data.SqlDbType.Bit, 1, "ThirdPartyPresenceControl"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NoPresenceControl", System.Data.SqlDbType.Bit, 1, "NoPresenceControl"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallForwardDelaySeconds", System.Data.SqlDbType.Int, 4, "CallForwardDelaySeconds"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallForwardNoAnswerTimerSeconds", System.Data.SqlDbType.Int, 4, "CallForwardNoAnswerTimerSeconds"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageWaiting", System.Data.SqlDbType.Bit, 1, "MessageWaiting"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageWaitingAudibleToneNotification", System.Data.SqlDbType.Bit, 1, "MessageWaitingAudibleToneNotification"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DoNotDisbturb", System.Data.SqlDbType.Bit, 1, "DoNotDisbturb"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DoNotDisbturbPermanent", System.Data.SqlDbType.Bit, 1, "DoNotDisbturbPermanent"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicNetworkAccessViaDpnss", System.Data.SqlDbType.Bit, 1, "PublicNetworkAccessViaDpnss"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SuppressSimulatedCallConnectMessageAfterIsdnProgress", System.Data.SqlDbType.Bit, 1, "SuppressSimulatedCallConnectMessageAfterIsdnProgress"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecordedAnnouncementDevice", System.Data.SqlDbType.Bit, 1, "RecordedAnnouncementDevice"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DefaultType", System.Data.SqlDbType.Int, 4, "DefaultType"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AcceptHotDeskLogin", System.Data.SqlDbType.Bit, 1, "AcceptHotDeskLogin"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VoiceMailPort", System.Data.SqlDbType.Bit, 1, "VoiceMailPort"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageLengthTimerSeconds", System.Data.SqlDbType.Int, 4, "MessageLengthTimerSeconds"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExpectedOffHookTimerSeconds", System.Data.SqlDbType.Int, 4, "ExpectedOffHookTimerSeconds"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExternalHotDeskUserAnswerConfirmation", System.Data.SqlDbType.Bit, 1, "ExternalHotDeskUserAnswerConfirmation"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WorkTimerSeconds", System.Data.SqlDbType.Int, 4, "WorkTimerSeconds"));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The framework sets @sync_force_write to 1 when a change must be written regardless
            // of server edits, for example when a conflict is retried as a forced write; the
            // ModifiedOn check is then skipped.
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tblConfig_COSAdapter_UpdateCommand_Param1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_COSAdapter_UpdateCommand_Param1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_COSAdapter.UpdateCommand.Parameters.Add(tblConfig_COSAdapter_UpdateCommand_Param1);
            // The row delete uses the same force-or-unchanged guard as the update, and
            // @sync_row_count is captured straight after it, before the tracking statements can
            // change @@rowcount. The tracking step then upserts one entry per table and Pkey: it
            // inserts the entry if none exists, otherwise it rewrites DeletedByClientId and
            // DeletedOn. Because of this, deleting the same key twice never leaves duplicate
            // tracking rows. The tracking step runs only when the guarded delete removed a row.
            // DeletedOn only gets its default here, so its value comes from the tracking table.
            tblConfig_COSAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_COS] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR" +
                " ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount;" +
                " IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTrac" +
                "king] WHERE ([Tablename] = \'tblConfig_COS\') AND ([DeletedRecordId1] = @Pkey)) BEGIN" +
                " INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [Dele" +
                "tedByClientId]) VALUES (\'tblConfig_COS\', @Pkey, @sync_client_id) END ELSE BEGIN U" +
                "PDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE " +
                "([Tablename] = \'tblConfig_COS\') AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_COSAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only Pkey comes from the row. The delete needs no other column, and the tracking
            // entry is keyed by the table name literal plus this Pkey stored in DeletedRecordId1.
            tblConfig_COSAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_COSAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_COSAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_COSAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The output value reflects only the DELETE, so a 0 both skips the tracking step and
            // tells the framework the delete was refused, as with the update guard.
            System.Data.SqlClient.SqlParameter tblConfig_COSAdapter_DeleteCommand_Param1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_COSAdapter_DeleteCommand_Param1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_COSAdapter.DeleteCommand.Parameters.Add(tblConfig_COSAdapter_DeleteCommand_Param1);
            // When a client update or delete is refused, this returns the server's tombstone for
            // that key; an empty result means no tracking entry exists for it. The Tablename
            // filter keeps out entries recorded under other table names, which share the
            // DeletedRecordId1 column.
            tblConfig_COSAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (T" +
                "ablename = \'tblConfig_COS\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_COSAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_COSAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's full current copy of the row, so the framework can weigh it
            // against the refused client change. It has no anchor filter and returns the row
            // whatever its ModifiedOn, or nothing if the row has been deleted.
            tblConfig_COSAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [FKNode], [HCI_CTI_TAPI_Call_Control_Allowe" +
                "d], [HCI_CTI_TAPI_Monitor_Allowed], [SMDRExternal], [SMDRInternal], [CreatedOn], " +
                "[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                ", [SinglePresenceControl], [ThirdPartyPresenceControl], [NoPresenceControl], [Cal" +
                "lForwardDelaySeconds], [CallForwardNoAnswerTimerSeconds], [MessageWaiting], [Mess" +
                "ageWaitingAudibleToneNotification], [DoNotDisbturb], [DoNotDisbturbPermanent], [P" +
                "ublicNetworkAccessViaDpnss], [SuppressSimulatedCallConnectMessageAfterIsdnProgres" +
                "s], [RecordedAnnouncementDevice], [DefaultType], [AcceptHotDeskLogin], [VoiceMailP" +
                "ort], [MessageLengthTimerSeconds], [ExpectedOffHookTimerSeconds], [ExternalHotDes" +
                "kUserAnswerConfirmation], [WorkTimerSeconds] FROM tblConfig_COS WHERE ([Pkey] = @P" +
                "key)";
            tblConfig_COSAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            // The key is bound from the conflicting row's Pkey, so the lookup targets exactly the
            // row the client tried to change.
            tblConfig_COSAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // A row counts as an insert for this client when its CreatedOn falls after the last
            // anchor, up to and including the new one, and another client created it. With anchors
            // of 09:00 and 10:00, a row created at 09:00 is excluded as part of the earlier
            // window, and one created at 10:00 is included. The IS NULL branch is needed because
            // NULL <> @sync_client_id is unknown in SQL, so rows with no creating client would
            // otherwise never be sent. A row whose CreatedOn is NULL never matches the window.
            tblConfig_COSAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [FKNode], [HCI_CTI_TAPI_Call_Control_Allowed" +
                "], [HCI_CTI_TAPI_Monitor_Allowed], [SMDRExternal], [SMDRInternal], [CreatedOn], [" +
                "CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]," +
                " [SinglePresenceControl], [ThirdPartyPresenceControl], [NoPresenceControl], [Call" +
                "ForwardDelaySeconds], [CallForwardNoAnswerTimerSeconds], [MessageWaiting], [Messa" +
                "geWaitingAudibleToneNotification], [DoNotDisbturb], [DoNotDisbturbPermanent], [Pu" +
                "blicNetworkAccessViaDpnss], [SuppressSimulatedCallConnectMessageAfterIsdnProgress" +
                "], [RecordedAnnouncementDevice], [DefaultType], [AcceptHotDeskLogin], [VoiceMailPo" +
                "rt], [MessageLengthTimerSeconds], [ExpectedOffHookTimerSeconds], [ExternalHotDesk" +
                "UserAnswerConfirmation], [WorkTimerSeconds] FROM tblConfig_COS WHERE (([CreatedOn]" +
                " > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([" +
                "CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_COSAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // None of these parameters has a source column; all three values come from the sync
            // session rather than from a row.
            tblConfig_COSAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_COSAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The updates and deletes queries use the same pair of anchors, so one pass collects
            // inserts, updates and deletes for the same time window.
            tblConfig_COSAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Only tombstones from other clients inside the anchor window are returned. While
            // @sync_initialized is 0, as on a first sync, the query returns nothing, because the
            // client starts from a full snapshot that has no deleted rows. This query has an IS
            // NULL branch, so a tracking row with a NULL DeletedByClientId also matches.
            // DeletedRecordId1 is aliased to Pkey so the result lines up with the table's key
            // column.
            tblConfig_COSAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTrackin" +
                "g WHERE (Tablename = \'tblConfig_COS\') AND ([DeletedByClientId] <> @sync_client_id" +
                " OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [De" +
                "letedOn] <= @sync_new_received_anchor)";
            tblConfig_COSAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_COSAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The flag is compared with 1, so a NULL value behaves like 0 and the query returns no
            // rows.
            tblConfig_COSAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_COSAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // DeletedOn is bounded the same way as CreatedOn in the inserts query: strictly after
            // the last anchor and up to and including the new one.
            tblConfig_COSAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The condition CreatedOn <= last anchor leaves out rows created inside the current
            // window. Those rows are already sent by the inserts query, so no row is sent as both
            // an insert and an update in one pass. For example, with a window from 09:00 to 10:00,
            // a row created at 09:30 and edited at 09:45 goes out only as an insert. The IS NULL
            // branch keeps rows with no modifying client, for the same reason as in the inserts
            // query.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_COSAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [FKNode], [HCI_CTI_TAPI_Call_Control_Allowed" +
                "], [HCI_CTI_TAPI_Monitor_Allowed], [SMDRExternal], [SMDRInternal], [CreatedOn], [" +
                "CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]," +
                " [SinglePresenceControl], [ThirdPartyPresenceControl], [NoPresenceControl], [Call" +
                "ForwardDelaySeconds], [CallForwardNoAnswerTimerSeconds], [MessageWaiting], [Messa" +
                "geWaitingAudibleToneNotification], [DoNotDisbturb], [DoNotDisbturbPermanent], [Pu" +
                "blicNetworkAccessViaDpnss], [SuppressSimulatedCallConnectMessageAfterIsdnProgress" +
                "], [RecordedAnnouncementDevice], [DefaultType], [AcceptHotDeskLogin], [VoiceMailPo" +
                "rt], [MessageLengthTimerSeconds], [ExpectedOffHookTimerSeconds], [ExternalHotDesk" +
                "UserAnswerConfirmation], [WorkTimerSeconds] FROM tblConfig_COS WHERE (([ModifiedOn" +
                "] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_clie" +
                "nt_id OR [ModifiedByClientId] is NULL))";
            // With a last anchor of 09:00, a row this client created at 09:10 and another client
            // edited at 09:20 is picked up by the OR branch and sent as an update, since the
            // inserts query skipped it. If only this client edited it, the final
            // ModifiedByClientId filter drops the row, so a client is never sent its own edit.
            tblConfig_COSAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_COSAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_COSAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_COSAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // Nothing is cached in the class, so every call builds all eight commands anew and
            // returns an adapter whose commands and parameters are shared with no other caller.
            return tblConfig_COSAdapter;
        }
    }
}
