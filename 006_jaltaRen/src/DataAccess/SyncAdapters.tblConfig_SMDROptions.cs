/*
 * Builds the server-side Sync Framework adapter that moves rows of tblConfig_SMDROptions between a
 * SQL Server database and its clients. A single static method creates eight SqlCommand objects,
 * gives each one a text batch and its parameters, and returns the adapter. Changes go out to a
 * client through three incremental selects. These pick rows whose CreatedOn, ModifiedOn or
 * DeletedOn falls between the last and new received anchors, and they skip rows stamped with the
 * requesting client's id. Changes come in through the insert, update and delete batches, each of
 * which reports the rows it touched in @sync_row_count. Deletes are recorded in
 * tblConfig_DeleteTracking under the table's name and key, and the delete-related selects read
 * them back from there.
 */
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_SMDROptionsAdapter()
        {
            // The adapter is filled in place and returned at the end. Each command property must
            // be assigned before its CommandText or Parameters are touched further down.
            global::Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_SMDROptionsAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight commands are created up front because the statements below use them
            // directly. Dropping one of these assignments would make the later CommandText line
            // for that command throw a NullReferenceException.
            _tblConfig_SMDROptionsAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_SMDROptionsAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_SMDROptionsAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // The two conflict commands do not apply changes. They read back the current server
            // state for a single key: its delete-tracking entry in the first case and its live row
            // in the second.
            _tblConfig_SMDROptionsAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_SMDROptionsAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            // The three incremental selects produce the changes sent to a client, one each for
            // inserts, deletes and updates. All three bound their window by the same pair of
            // anchor parameters.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_SMDROptionsAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_SMDROptionsAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // TableName must agree with the table named in every statement below. That includes
            // the quoted literal 'tblConfig_SMDROptions' that filters the shared
            // tblConfig_DeleteTracking table, so renaming the table means changing all of them
            // together.
            _tblConfig_SMDROptionsAdapter.TableName = "tblConfig_SMDROptions";
            // The insert writes every column. CreatedByClientId is filled from @sync_client_id
            // rather than from the row, which stamps the row with the uploading client, and
            // SelectIncrementalInsertsCommand relies on that stamp to avoid sending the row back
            // to that client. ModifiedByClientId, by contrast, is copied from the incoming row.
            // The SET must follow the INSERT directly, because any later statement would reset
            // @@rowcount. A successful insert leaves @sync_row_count at 1.
            _tblConfig_SMDROptionsAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_SMDROptions] ([Pkey], [ExtendedDigitLength], [McdReportTran" +
                "sfers], [NetworkFormat], [ReportAccountCodes], [ReportIncomingCalls], [ReportInt" +
                "ernalCalls], [ReportMeterPulses], [ReportOutgoingCalls], [SmdrRecordTransfer], [" +
                "SystemIdentification], [TimeChangeReporting], [TwentyFourHourTimeReporting], [Nu" +
                "mberDeliveryReporting], [OliNodeIdFormatForIncomingTrunkCalls], [ExtendedTimeToA" +
                "nswer], [StandardizedNetworkOli], [StandardizedCallIdFormat], [SuiteServicesRepor" +
                "ting], [ReportInternalUnansweredCalls], [SmdrExtendedReportingLevel1], [SmdrExten" +
                "dedReportingLevel2], [ReportAttendantName], [AccountCodeReportingForInternalCalls" +
                "], [PathReportingForInternalAcd2Calls], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [SmdrMeterUnitP" +
                "erStation], [ExternalHotDeskUserReporting], [LocationInformationReporting], [Two" +
                "BChannelTransferReporting]) VALUES (@Pkey, @ExtendedDigitLength, @McdReportTrans" +
                "fers, @NetworkFormat, @ReportAccountCodes, @ReportIncomingCalls, @ReportInternal" +
                "Calls, @ReportMeterPulses, @ReportOutgoingCalls, @SmdrRecordTransfer, @SystemIden" +
                "tification, @TimeChangeReporting, @TwentyFourHourTimeReporting, @NumberDelivery" +
                "Reporting, @OliNodeIdFormatForIncomingTrunkCalls, @ExtendedTimeToAnswer, @Standa" +
                "rdizedNetworkOli, @StandardizedCallIdFormat, @SuiteServicesReporting, @ReportInte" +
                "rnalUnansweredCalls, @SmdrExtendedReportingLevel1, @SmdrExtendedReportingLevel2, " +
                "@ReportAttendantName, @AccountCodeReportingForInternalCalls, @PathReportingForInt" +
                "ernalAcd2Calls, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKNode, @sync_" +
                "client_id, @ModifiedByClientId, @SmdrMeterUnitPerStation, @ExternalHotDeskUserRep" +
                "orting, @LocationInformationReporting, @TwoBChannelTransferReporting) SET @sync_r" +
                "ow_count = @@rowcount;";
            // Text makes SqlClient run CommandText as an ad hoc batch rather than as a stored
            // procedure name. Every batch here holds the write plus the SET that captures
            // @@rowcount.
            _tblConfig_SMDROptionsAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Pkey is the only key column, and the same parameter shape recurs in every command
            // that targets one row. Size 16 is the byte length of a uniqueidentifier.
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExtendedDigitLength", global::System.Data.SqlDbType.Bit, 1, "ExtendedDigitLength"));
            // McdReportTransfers is the one text option column, sized to 50 characters. The other
            // option columns are bits, apart from SystemIdentification, which is a 4-byte int.
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@McdReportTransfers", global::System.Data.SqlDbType.NVarChar, 50, "McdReportTransfers"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@NetworkFormat", global::System.Data.SqlDbType.Bit, 1, "NetworkFormat"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportAccountCodes", global::System.Data.SqlDbType.Bit, 1, "ReportAccountCodes"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportIncomingCalls", global::System.Data.SqlDbType.Bit, 1, "ReportIncomingCalls"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportInternalCalls", global::System.Data.SqlDbType.Bit, 1, "ReportInternalCalls"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportMeterPulses", global::System.Data.SqlDbType.Bit, 1, "ReportMeterPulses"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportOutgoingCalls", global::System.Data.SqlDbType.Bit, 1, "ReportOutgoingCalls"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrRecordTransfer", global::System.Data.SqlDbType.Bit, 1, "SmdrRecordTransfer"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SystemIdentification", global::System.Data.SqlDbType.Int, 4, "SystemIdentification"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TimeChangeReporting", global::System.Data.SqlDbType.Bit, 1, "TimeChangeReporting"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TwentyFourHourTimeReporting", global::System.Data.SqlDbType.Bit, 1, "TwentyFourHourTimeReporting"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@NumberDeliveryReporting", global::System.Data.SqlDbType.Bit, 1, "NumberDeliveryReporting"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OliNodeIdFormatForIncomingTrunkCalls", global::System.Data.SqlDbType.Bit, 1, "OliNodeIdFormatForIncomingTrunkCalls"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExtendedTimeToAnswer", global::System.Data.SqlDbType.Bit, 1, "ExtendedTimeToAnswer"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StandardizedNetworkOli", global::System.Data.SqlDbType.Bit, 1, "StandardizedNetworkOli"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StandardizedCallIdFormat", global::System.Data.SqlDbType.Bit, 1, "StandardizedCallIdFormat"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SuiteServicesReporting", global::System.Data.SqlDbType.Bit, 1, "SuiteServicesReporting"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportInternalUnansweredCalls", global::System.Data.SqlDbType.Bit, 1, "ReportInternalUnansweredCalls"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrExtendedReportingLevel1", global::System.Data.SqlDbType.Bit, 1, "SmdrExtendedReportingLevel1"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrExtendedReportingLevel2", global::System.Data.SqlDbType.Bit, 1, "SmdrExtendedReportingLevel2"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportAttendantName", global::System.Data.SqlDbType.Bit, 1, "ReportAttendantName"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AccountCodeReportingForInternalCalls", global::System.Data.SqlDbType.Bit, 1, "AccountCodeReportingForInternalCalls"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PathReportingForInternalAcd2Calls", global::System.Data.SqlDbType.Bit, 1, "PathReportingForInternalAcd2Calls"));
            // CreatedOn and ModifiedOn are taken from the client's row as sent, not from the
            // server clock. These values therefore decide which later anchor window the row falls
            // into when the incremental selects run.
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            // The insert has no @CreatedByClientId parameter, because its SQL takes that column
            // from @sync_client_id. Adding a parameter here changes nothing unless the INSERT text
            // changes with it.
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrMeterUnitPerStation", global::System.Data.SqlDbType.Bit, 1, "SmdrMeterUnitPerStation"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExternalHotDeskUserReporting", global::System.Data.SqlDbType.Bit, 1, "ExternalHotDeskUserReporting"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationInformationReporting", global::System.Data.SqlDbType.Bit, 1, "LocationInformationReporting"));
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TwoBChannelTransferReporting", global::System.Data.SqlDbType.Bit, 1, "TwoBChannelTransferReporting"));
            // @sync_client_id has no source column, so its value comes from the sync session. In
            // this command it becomes CreatedByClientId.
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count is declared as an output parameter so that the value set inside the
            // batch is visible after execution. Each command gets its own instance because a
            // SqlParameter cannot belong to two parameter collections at once.
            global::System.Data.SqlClient.SqlParameter _OutputParameter1 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            _OutputParameter1.Direction = global::System.Data.ParameterDirection.Output;
            _tblConfig_SMDROptionsAdapter.InsertCommand.Parameters.Add(_OutputParameter1);
            // The WHERE clause compares the server's ModifiedOn as it was before the update with
            // the client's last received anchor. Example: with an anchor of 10:00 and a server
            // ModifiedOn of 09:58, the test 09:58 <= 10:00 passes, one row is updated and
            // @sync_row_count is 1. If the server row was changed at 10:03, no row matches and the
            // count is 0, unless @sync_force_write is 1. ModifiedByClientId is stamped from
            // @sync_client_id, while CreatedByClientId is written back from the row.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_SMDROptions] SET [ExtendedDigitLength] = @ExtendedDigitLength, " +
                "[McdReportTransfers] = @McdReportTransfers, [NetworkFormat] = @NetworkFormat, [R" +
                "eportAccountCodes] = @ReportAccountCodes, [ReportIncomingCalls] = @ReportIncoming" +
                "Calls, [ReportInternalCalls] = @ReportInternalCalls, [ReportMeterPulses] = @Repor" +
                "tMeterPulses, [ReportOutgoingCalls] = @ReportOutgoingCalls, [SmdrRecordTransfer] " +
                "= @SmdrRecordTransfer, [SystemIdentification] = @SystemIdentification, [TimeChang" +
                "eReporting] = @TimeChangeReporting, [TwentyFourHourTimeReporting] = @TwentyFourHo" +
                "urTimeReporting, [NumberDeliveryReporting] = @NumberDeliveryReporting, [OliNodeId" +
                "FormatForIncomingTrunkCalls] = @OliNodeIdFormatForIncomingTrunkCalls, [ExtendedTi" +
                "meToAnswer] = @ExtendedTimeToAnswer, [StandardizedNetworkOli] = @StandardizedNetw" +
                "orkOli, [StandardizedCallIdFormat] = @StandardizedCallIdFormat, [SuiteServicesRep" +
                "orting] = @SuiteServicesReporting, [ReportInternalUnansweredCalls] = @ReportInter" +
                "nalUnansweredCalls, [SmdrExtendedReportingLevel1] = @SmdrExtendedReportingLevel1, " +
                "[SmdrExtendedReportingLevel2] = @SmdrExtendedReportingLevel2, [ReportAttendantName" +
                "] = @ReportAttendantName, [AccountCodeReportingForInternalCalls] = @AccountCodeRep" +
                "ortingForInternalCalls, [PathReportingForInternalAcd2Calls] = @PathReportingForIn" +
                "ternalAcd2Calls, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn" +
                "] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKNode] = @FKNode, [CreatedByClient" +
                "Id] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [SmdrMeterUnitPe" +
                "rStation] = @SmdrMeterUnitPerStation, [ExternalHotDeskUserReporting] = @ExternalHo" +
                "tDeskUserReporting, [LocationInformationReporting] = @LocationInformationReportin" +
                "g, [TwoBChannelTransferReporting] = @TwoBChannelTransferReporting WHERE ([Pkey] =" +
                " @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)" +
                ") SET @sync_row_count = @@rowcount";
            // A zero row count from this batch can mean either that no row with that Pkey exists
            // or that the anchor test failed. The batch itself does not tell the two apart.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // @Pkey is used only in the WHERE clause. The UPDATE never reassigns the key column.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExtendedDigitLength", global::System.Data.SqlDbType.Bit, 1, "ExtendedDigitLength"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@McdReportTransfers", global::System.Data.SqlDbType.NVarChar, 50, "McdReportTransfers"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@NetworkFormat", global::System.Data.SqlDbType.Bit, 1, "NetworkFormat"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportAccountCodes", global::System.Data.SqlDbType.Bit, 1, "ReportAccountCodes"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportIncomingCalls", global::System.Data.SqlDbType.Bit, 1, "ReportIncomingCalls"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportInternalCalls", global::System.Data.SqlDbType.Bit, 1, "ReportInternalCalls"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportMeterPulses", global::System.Data.SqlDbType.Bit, 1, "ReportMeterPulses"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportOutgoingCalls", global::System.Data.SqlDbType.Bit, 1, "ReportOutgoingCalls"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrRecordTransfer", global::System.Data.SqlDbType.Bit, 1, "SmdrRecordTransfer"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SystemIdentification", global::System.Data.SqlDbType.Int, 4, "SystemIdentification"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TimeChangeReporting", global::System.Data.SqlDbType.Bit, 1, "TimeChangeReporting"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TwentyFourHourTimeReporting", global::System.Data.SqlDbType.Bit, 1, "TwentyFourHourTimeReporting"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@NumberDeliveryReporting", global::System.Data.SqlDbType.Bit, 1, "NumberDeliveryReporting"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@OliNodeIdFormatForIncomingTrunkCalls", global::System.Data.SqlDbType.Bit, 1, "OliNodeIdFormatForIncomingTrunkCalls"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExtendedTimeToAnswer", global::System.Data.SqlDbType.Bit, 1, "ExtendedTimeToAnswer"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StandardizedNetworkOli", global::System.Data.SqlDbType.Bit, 1, "StandardizedNetworkOli"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StandardizedCallIdFormat", global::System.Data.SqlDbType.Bit, 1, "StandardizedCallIdFormat"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SuiteServicesReporting", global::System.Data.SqlDbType.Bit, 1, "SuiteServicesReporting"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportInternalUnansweredCalls", global::System.Data.SqlDbType.Bit, 1, "ReportInternalUnansweredCalls"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrExtendedReportingLevel1", global::System.Data.SqlDbType.Bit, 1, "SmdrExtendedReportingLevel1"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrExtendedReportingLevel2", global::System.Data.SqlDbType.Bit, 1, "SmdrExtendedReportingLevel2"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportAttendantName", global::System.Data.SqlDbType.Bit, 1, "ReportAttendantName"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AccountCodeReportingForInternalCalls", global::System.Data.SqlDbType.Bit, 1, "AccountCodeReportingForInternalCalls"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PathReportingForInternalAcd2Calls", global::System.Data.SqlDbType.Bit, 1, "PathReportingForInternalAcd2Calls"));
            // CreatedOn and CreatedBy are rewritten from the incoming row on every update, so the
            // server keeps whatever creation values the client sends.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            // The client's ModifiedOn becomes the new server value. A later update from another
            // client passes the WHERE test only if this value is at or before that client's own
            // last received anchor.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            // Unlike the insert, the update takes CreatedByClientId from the row. The creator's id
            // therefore stays intact only as long as clients send it back unchanged.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmdrMeterUnitPerStation", global::System.Data.SqlDbType.Bit, 1, "SmdrMeterUnitPerStation"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExternalHotDeskUserReporting", global::System.Data.SqlDbType.Bit, 1, "ExternalHotDeskUserReporting"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LocationInformationReporting", global::System.Data.SqlDbType.Bit, 1, "LocationInformationReporting"));
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TwoBChannelTransferReporting", global::System.Data.SqlDbType.Bit, 1, "TwoBChannelTransferReporting"));
            // Here @sync_client_id fills ModifiedByClientId. SelectIncrementalUpdatesCommand uses
            // that stamp to keep a client's own edits from being sent back to it.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // Setting @sync_force_write to 1 bypasses the ModifiedOn check, so the row is
            // overwritten even if the server copy changed after the client's anchor.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            // The anchor is a DateTime, matching the ModifiedOn column it is compared with. All
            // anchors in these commands are timestamps on the same scale as the audit columns.
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // This is the update's own @sync_row_count instance, set from @@rowcount at the end of
            // the batch.
            global::System.Data.SqlClient.SqlParameter _OutputParameter2 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            _OutputParameter2.Direction = global::System.Data.ParameterDirection.Output;
            _tblConfig_SMDROptionsAdapter.UpdateCommand.Parameters.Add(_OutputParameter2);
            // The delete runs only when the caller forces the write or the server row has not
            // changed since the client's last received anchor. The tracking step after it runs
            // only if a row was deleted. That step keeps one tracking row per key: it
            // inserts a row if the key has none, and otherwise restamps DeletedByClientId and
            // DeletedOn. A key deleted twice therefore leaves a single tracking row that names the
            // most recent deleting client.
            _tblConfig_SMDROptionsAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_SMDROptions] WHERE ([Pkey] = @Pkey) AND (@sync_force_write" +
                " = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowc" +
                "ount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_Delete" +
                "Tracking] WHERE ([Tablename] = \'tblConfig_SMDROptions\') AND ([DeletedRecordId1] = @" +
                "Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecord" +
                "Id1], [DeletedByClientId]) VALUES (\'tblConfig_SMDROptions\', @Pkey, @sync_client_id) E" +
                "ND ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_cl" +
                "ient_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_SMDROptions\') AND ([DeletedRecordId1] = @Pke" +
                "y) END END";
            // Only @Pkey is bound to the row. The tracking row is built from the table-name
            // literal, the key and @sync_client_id, so no other column values are needed.
            _tblConfig_SMDROptionsAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _tblConfig_SMDROptionsAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_SMDROptionsAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor play the same role as in the
            // update. A server row changed after the anchor survives the delete unless the write
            // is forced. @sync_row_count then stays 0, and no tracking row is written or
            // restamped.
            _tblConfig_SMDROptionsAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            _tblConfig_SMDROptionsAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The IF in the batch tests this same output variable, so it must be declared for the
            // tracking step to work.
            global::System.Data.SqlClient.SqlParameter _OutputParameter3 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            _OutputParameter3.Direction = global::System.Data.ParameterDirection.Output;
            _tblConfig_SMDROptionsAdapter.DeleteCommand.Parameters.Add(_OutputParameter3);
            // Reads the tombstone for one key. The delete batch restamps an existing tracking row
            // rather than adding a second one, so it leaves one entry per key. An empty result
            // means the key has no recorded delete.
            _tblConfig_SMDROptionsAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblConfig_SMDROptions\') AND ([DeletedRecordId1] = @Pkey)";
            _tblConfig_SMDROptionsAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            _tblConfig_SMDROptionsAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of one row, using the same column list as the
            // incremental selects so it lines up with the client's version. An empty result means
            // the row is absent from the live table.
            _tblConfig_SMDROptionsAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [ExtendedDigitLength], [McdReportTransfers], [NetworkFormat], [Re" +
                "portAccountCodes], [ReportIncomingCalls], [ReportInternalCalls], [ReportMeterPul" +
                "ses], [ReportOutgoingCalls], [SmdrRecordTransfer], [SystemIdentification], [Time" +
                "ChangeReporting], [TwentyFourHourTimeReporting], [NumberDeliveryReporting], [Oli" +
                "NodeIdFormatForIncomingTrunkCalls], [ExtendedTimeToAnswer], [StandardizedNetwork" +
                "Oli], [StandardizedCallIdFormat], [SuiteServicesReporting], [ReportInternalUnans" +
                "weredCalls], [SmdrExtendedReportingLevel1], [SmdrExtendedReportingLevel2], [Repor" +
                "tAttendantName], [AccountCodeReportingForInternalCalls], [PathReportingForIntern" +
                "alAcd2Calls], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [SmdrMeterUnitPerStation], [ExternalHotDe" +
                "skUserReporting], [LocationInformationReporting], [TwoBChannelTransferReporting] " +
                "FROM tblConfig_SMDROptions WHERE ([Pkey] = @Pkey)";
            _tblConfig_SMDROptionsAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            _tblConfig_SMDROptionsAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Rows created strictly after the last anchor and at or before the new one are sent as
            // inserts. Example: with a last anchor of 10:00 and a new one of 10:05, a CreatedOn of
            // 10:00 is excluded because it belonged to the previous window, while 10:05 is
            // included. Rows stamped with this client's id are skipped. The explicit IS NULL test
            // is needed because NULL <> @sync_client_id is unknown in SQL and would otherwise drop
            // rows with no creating client.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [ExtendedDigitLength], [McdReportTransfers], [NetworkFormat], [Re" +
                "portAccountCodes], [ReportIncomingCalls], [ReportInternalCalls], [ReportMeterPul" +
                "ses], [ReportOutgoingCalls], [SmdrRecordTransfer], [SystemIdentification], [Time" +
                "ChangeReporting], [TwentyFourHourTimeReporting], [NumberDeliveryReporting], [Oli" +
                "NodeIdFormatForIncomingTrunkCalls], [ExtendedTimeToAnswer], [StandardizedNetwork" +
                "Oli], [StandardizedCallIdFormat], [SuiteServicesReporting], [ReportInternalUnans" +
                "weredCalls], [SmdrExtendedReportingLevel1], [SmdrExtendedReportingLevel2], [Repor" +
                "tAttendantName], [AccountCodeReportingForInternalCalls], [PathReportingForIntern" +
                "alAcd2Calls], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [SmdrMeterUnitPerStation], [ExternalHotDe" +
                "skUserReporting], [LocationInformationReporting], [TwoBChannelTransferReporting] " +
                "FROM tblConfig_SMDROptions WHERE (([CreatedOn] > @sync_last_received_anchor AND [" +
                "CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_" +
                "id OR [CreatedByClientId] is NULL))";
            // This select takes no @sync_initialized parameter, so on a first sync the anchor
            // window alone decides which rows are sent.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            _tblConfig_SMDROptionsAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_SMDROptionsAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblConfig_SMDROptionsAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Tombstones for this table become deletes for the client. DeletedRecordId1 is aliased
            // to Pkey so the result carries the key under the table's own column name. Deletes
            // stamped with this client's id are skipped, and the IS NULL test keeps tombstones
            // that have no deleting client. The window bounds on DeletedOn work the same way as
            // CreatedOn does for inserts.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_SMDROptions\') AND ([DeletedByClientId] <> @sync_client" +
                "_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [" +
                "DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_SMDROptionsAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            // @sync_client_id is compared with DeletedByClientId, the id the delete batch stored
            // from its own @sync_client_id.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // If @sync_initialized is anything but 1, NULL included, the whole WHERE clause is
            // false and the select returns no deletes. A client that has never synchronized
            // therefore receives none.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            _tblConfig_SMDROptionsAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblConfig_SMDROptionsAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // A row counts as an update only if it was created at or before the last anchor. A row
            // both created and modified inside the window is sent once, as an insert, and is not
            // sent again as an update. Example: last anchor 10:00, new anchor 10:05, CreatedOn
            // 10:02, ModifiedOn 10:04 gives an insert only. With CreatedOn 09:50 and the same
            // ModifiedOn, it gives an update only.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [ExtendedDigitLength], [McdReportTransfers], [NetworkFormat], [Re" +
                "portAccountCodes], [ReportIncomingCalls], [ReportInternalCalls], [ReportMeterPul" +
                "ses], [ReportOutgoingCalls], [SmdrRecordTransfer], [SystemIdentification], [Time" +
                "ChangeReporting], [TwentyFourHourTimeReporting], [NumberDeliveryReporting], [Oli" +
                "NodeIdFormatForIncomingTrunkCalls], [ExtendedTimeToAnswer], [StandardizedNetwork" +
                "Oli], [StandardizedCallIdFormat], [SuiteServicesReporting], [ReportInternalUnans" +
                "weredCalls], [SmdrExtendedReportingLevel1], [SmdrExtendedReportingLevel2], [Repor" +
                "tAttendantName], [AccountCodeReportingForInternalCalls], [PathReportingForIntern" +
                "alAcd2Calls], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [SmdrMeterUnitPerStation], [ExternalHotDe" +
                "skUserReporting], [LocationInformationReporting], [TwoBChannelTransferReporting] " +
                "FROM tblConfig_SMDROptions WHERE (([ModifiedOn] > @sync_last_received_anchor AND " +
                "[ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NU" +
                "LL))";
            // The final clause drops rows that this client modified last, so a client never
            // receives its own edit back. A NULL ModifiedByClientId still passes through the IS
            // NULL test.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            // @sync_client_id appears in several places in this query. A row created by this
            // client with a NULL ModifiedByClientId fails the creator branch, because the <> test
            // there is unknown for NULL. Such a row qualifies only through the CreatedOn test.
            _tblConfig_SMDROptionsAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_SMDROptionsAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblConfig_SMDROptionsAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The adapter is returned with all eight commands configured. This method attaches
            // none of them to a connection.
            return _tblConfig_SMDROptionsAdapter;
        }
    }
}
