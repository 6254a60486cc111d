/*
 * Builds SqlDataAdapter objects for tblConfig_SMDROptions and pushes a DataTable's pending row
 * changes to the database through them. Two overloads also hand out adapters for
 * tblConfig_ExtensionDivision. Get_tblConfig_SMDROptionsAdapter puts a select command, identical
 * upsert-style insert and update commands, and a key-based delete command onto the caller's
 * connection and transaction. Every Update_tblConfig_SMDROptions overload ends in the adapter
 * overload, which calls adapter.Update. The overloads differ in who owns the connection. The
 * table-only form disposes its adapter and connection when it is done. The
 * connection-and-transaction form disposes neither, so its work can join a larger transaction the
 * caller commits or rolls back.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Get_tblConfig_SMDROptions table as new SqlDataAdapter instance
        /// </summary>
        /// <returns>SqlDataAdapter</returns>
        /// -----------------------------------------------------------------------------
        public static SqlDataAdapter Get_tblConfig_SMDROptionsAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Each call returns a new adapter with new commands, so two callers never share
            // parameter state. Callers that do not go through the table-only Update overload must
            // dispose it themselves.
            var adpTblConfig_SMDROptions = new System.Data.SqlClient.SqlDataAdapter();
            {
                // All four commands are created up front so adapter.Update has a command for every
                // row state it meets: Added rows run InsertCommand, Modified rows run
                // UpdateCommand and Deleted rows run DeleteCommand. Without one of these, Update
                // throws InvalidOperationException when it reaches a row needing it.
                adpTblConfig_SMDROptions.SelectCommand = new SqlCommand();
                adpTblConfig_SMDROptions.InsertCommand = new SqlCommand();
                adpTblConfig_SMDROptions.UpdateCommand = new SqlCommand();
                adpTblConfig_SMDROptions.DeleteCommand = new SqlCommand();            

                // Build SelectCommand.CommandText
                adpTblConfig_SMDROptions.SelectCommand.CommandText = "SELECT [Pkey], [ExtendedDigitLength], [McdReportTransfers], [NetworkFormat], [ReportAccountCodes], [ReportIncomingCalls], [ReportInternalCalls], [ReportMeterPulses], [ReportOutgoingCalls], [SmdrRecordTransfer], [SystemIdentification], [TimeChangeReporting], [TwentyFourHourTimeReporting], [NumberDeliveryReporting], [OliNodeIdFormatForIncomingTrunkCalls], [ExtendedTimeToAnswer], [StandardizedNetworkOli], [StandardizedCallIdFormat], [SuiteServicesReporting], [ReportInternalUnansweredCalls], [SmdrExtendedReportingLevel1], [SmdrExtendedReportingLevel2], [ReportAttendantName], [AccountCodeReportingForInternalCalls], [PathReportingForInternalAcd2Calls], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [SmdrMeterUnitPerStation], [ExternalHotDeskUserReporting], [LocationInformationReporting], [TwoBChannelTransferReporting] FROM tblConfig_SMDROptions";
                // The query has no WHERE clause, so Fill loads every row of the table. Its column
                // names match the source columns of the parameters below, which lets rows filled
                // by this adapter be written back without remapping.
                adpTblConfig_SMDROptions.SelectCommand.CommandType = CommandType.Text;
                // Every command gets the same connection and transaction. SqlClient requires a
                // non-null transaction to belong to that connection, or the command throws when it
                // executes. A null transaction makes each statement run on its own.
                adpTblConfig_SMDROptions.SelectCommand.Connection = connection;
                adpTblConfig_SMDROptions.SelectCommand.Transaction = transaction;

                // Build InsertCommand.CommandText
                adpTblConfig_SMDROptions.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_SMDROptions] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_SMDROptions] SET [ExtendedDigitLength] = @ExtendedDigitLength, [McdReportTransfers] = @McdReportTransfers, [NetworkFormat] = @NetworkFormat, [ReportAccountCodes] = @ReportAccountCodes, [ReportIncomingCalls] = @ReportIncomingCalls, [ReportInternalCalls] = @ReportInternalCalls, [ReportMeterPulses] = @ReportMeterPulses, [ReportOutgoingCalls] = @ReportOutgoingCalls, [SmdrRecordTransfer] = @SmdrRecordTransfer, [SystemIdentification] = @SystemIdentification, [TimeChangeReporting] = @TimeChangeReporting, [TwentyFourHourTimeReporting] = @TwentyFourHourTimeReporting, [NumberDeliveryReporting] = @NumberDeliveryReporting, [OliNodeIdFormatForIncomingTrunkCalls] = @OliNodeIdFormatForIncomingTrunkCalls, [ExtendedTimeToAnswer] = @ExtendedTimeToAnswer, [StandardizedNetworkOli] = @StandardizedNetworkOli, [StandardizedCallIdFormat] = @StandardizedCallIdFormat, [SuiteServicesReporting] = @SuiteServicesReporting, [ReportInternalUnansweredCalls] = @ReportInternalUnansweredCalls, [SmdrExtendedReportingLevel1] = @SmdrExtendedReportingLevel1, [SmdrExtendedReportingLevel2] = @SmdrExtendedReportingLevel2, [ReportAttendantName] = @ReportAttendantName, [AccountCodeReportingForInternalCalls] = @AccountCodeReportingForInternalCalls, [PathReportingForInternalAcd2Calls] = @PathReportingForInternalAcd2Calls, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKNode] = @FKNode, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [SmdrMeterUnitPerStation] = @SmdrMeterUnitPerStation, [ExternalHotDeskUserReporting] = @ExternalHotDeskUserReporting, [LocationInformationReporting] = @LocationInformationReporting, [TwoBChannelTransferReporting] = @TwoBChannelTransferReporting WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_SMDROptions] ([Pkey], [ExtendedDigitLength], [McdReportTransfers], [NetworkFormat], [ReportAccountCodes], [ReportIncomingCalls], [ReportInternalCalls], [ReportMeterPulses], [ReportOutgoingCalls], [SmdrRecordTransfer], [SystemIdentification], [TimeChangeReporting], [TwentyFourHourTimeReporting], [NumberDeliveryReporting], [OliNodeIdFormatForIncomingTrunkCalls], [ExtendedTimeToAnswer], [StandardizedNetworkOli], [StandardizedCallIdFormat], [SuiteServicesReporting], [ReportInternalUnansweredCalls], [SmdrExtendedReportingLevel1], [SmdrExtendedReportingLevel2], [ReportAttendantName], [AccountCodeReportingForInternalCalls], [PathReportingForInternalAcd2Calls], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [SmdrMeterUnitPerStation], [ExternalHotDeskUserReporting], [LocationInformationReporting], [TwoBChannelTransferReporting]) VALUES (@Pkey, @ExtendedDigitLength, @McdReportTransfers, @NetworkFormat, @ReportAccountCodes, @ReportIncomingCalls, @ReportInternalCalls, @ReportMeterPulses, @ReportOutgoingCalls, @SmdrRecordTransfer, @SystemIdentification, @TimeChangeReporting, @TwentyFourHourTimeReporting, @NumberDeliveryReporting, @OliNodeIdFormatForIncomingTrunkCalls, @ExtendedTimeToAnswer, @StandardizedNetworkOli, @StandardizedCallIdFormat, @SuiteServicesReporting, @ReportInternalUnansweredCalls, @SmdrExtendedReportingLevel1, @SmdrExtendedReportingLevel2, @ReportAttendantName, @AccountCodeReportingForInternalCalls, @PathReportingForInternalAcd2Calls, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKNode, @CreatedByClientId, @ModifiedByClientId, @SmdrMeterUnitPerStation, @ExternalHotDeskUserReporting, @LocationInformationReporting, @TwoBChannelTransferReporting);";
                // The insert text is the same upsert as the update text. If a row with @Pkey
                // already exists it is overwritten, and otherwise a new row is inserted. For
                // example, an Added DataRow whose Pkey is already stored replaces all other 35
                // columns, CreatedOn and CreatedBy included, rather than failing on a duplicate
                // key.
                adpTblConfig_SMDROptions.InsertCommand.CommandType = CommandType.Text;
                adpTblConfig_SMDROptions.InsertCommand.Connection = connection;
                // Like the select command, this must use the transaction that belongs to the
                // connection, or SqlClient rejects the command when it runs.
                adpTblConfig_SMDROptions.InsertCommand.Transaction = transaction;
                // The fourth constructor argument is the source column. For each row, Update
                // copies that column's value into the parameter, taken from the Current row
                // version by default. The IF EXISTS check and the UPDATE WHERE clause both use
                // this current Pkey, so a row whose Pkey was edited is written under the new key.
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // Bit parameters take the boolean column values. A DBNull in the row is sent as
                // SQL NULL, and whether that is accepted depends on the column's nullability in
                // the database.
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ExtendedDigitLength", SqlDbType.Bit, 1, "ExtendedDigitLength"));
                // For this variable-length NVarChar parameter, the size of 50 is the most
                // characters it sends for McdReportTransfers. CreatedBy and ModifiedBy below use
                // 255.
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@McdReportTransfers", SqlDbType.NVarChar, 50, "McdReportTransfers"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@NetworkFormat", SqlDbType.Bit, 1, "NetworkFormat"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ReportAccountCodes", SqlDbType.Bit, 1, "ReportAccountCodes"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ReportIncomingCalls", SqlDbType.Bit, 1, "ReportIncomingCalls"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ReportInternalCalls", SqlDbType.Bit, 1, "ReportInternalCalls"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ReportMeterPulses", SqlDbType.Bit, 1, "ReportMeterPulses"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ReportOutgoingCalls", SqlDbType.Bit, 1, "ReportOutgoingCalls"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@SmdrRecordTransfer", SqlDbType.Bit, 1, "SmdrRecordTransfer"));
                // SystemIdentification is the only Int column in the list, with a fixed size of 4
                // bytes.
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@SystemIdentification", SqlDbType.Int, 4, "SystemIdentification"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@TimeChangeReporting", SqlDbType.Bit, 1, "TimeChangeReporting"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@TwentyFourHourTimeReporting", SqlDbType.Bit, 1, "TwentyFourHourTimeReporting"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@NumberDeliveryReporting", SqlDbType.Bit, 1, "NumberDeliveryReporting"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@OliNodeIdFormatForIncomingTrunkCalls", SqlDbType.Bit, 1, "OliNodeIdFormatForIncomingTrunkCalls"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ExtendedTimeToAnswer", SqlDbType.Bit, 1, "ExtendedTimeToAnswer"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@StandardizedNetworkOli", SqlDbType.Bit, 1, "StandardizedNetworkOli"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@StandardizedCallIdFormat", SqlDbType.Bit, 1, "StandardizedCallIdFormat"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@SuiteServicesReporting", SqlDbType.Bit, 1, "SuiteServicesReporting"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ReportInternalUnansweredCalls", SqlDbType.Bit, 1, "ReportInternalUnansweredCalls"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@SmdrExtendedReportingLevel1", SqlDbType.Bit, 1, "SmdrExtendedReportingLevel1"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@SmdrExtendedReportingLevel2", SqlDbType.Bit, 1, "SmdrExtendedReportingLevel2"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ReportAttendantName", SqlDbType.Bit, 1, "ReportAttendantName"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@AccountCodeReportingForInternalCalls", SqlDbType.Bit, 1, "AccountCodeReportingForInternalCalls"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@PathReportingForInternalAcd2Calls", SqlDbType.Bit, 1, "PathReportingForInternalAcd2Calls"));
                // SqlDbType.DateTime has a smaller range than .NET DateTime. A value below its
                // lower bound, such as DateTime.MinValue left in CreatedOn or ModifiedOn, makes
                // the command fail when Update executes it.
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
                // FKNode, CreatedByClientId and ModifiedByClientId are GUIDs like Pkey, fixed at
                // 16 bytes, and are written as given. No lookup or check is done here.
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@SmdrMeterUnitPerStation", SqlDbType.Bit, 1, "SmdrMeterUnitPerStation"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@ExternalHotDeskUserReporting", SqlDbType.Bit, 1, "ExternalHotDeskUserReporting"));
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@LocationInformationReporting", SqlDbType.Bit, 1, "LocationInformationReporting"));
                // The parameter list matches the 36 columns of the select text one to one. A
                // column added to the table must be added to both SQL strings and to both
                // parameter lists, or it is silently left unwritten.
                adpTblConfig_SMDROptions.InsertCommand.Parameters.Add(new SqlParameter("@TwoBChannelTransferReporting", SqlDbType.Bit, 1, "TwoBChannelTransferReporting"));

                // Build UpdateCommand.CommandText
                adpTblConfig_SMDROptions.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_SMDROptions] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_SMDROptions] SET [ExtendedDigitLength] = @ExtendedDigitLength, [McdReportTransfers] = @McdReportTransfers, [NetworkFormat] = @NetworkFormat, [ReportAccountCodes] = @ReportAccountCodes, [ReportIncomingCalls] = @ReportIncomingCalls, [ReportInternalCalls] = @ReportInternalCalls, [ReportMeterPulses] = @ReportMeterPulses, [ReportOutgoingCalls] = @ReportOutgoingCalls, [SmdrRecordTransfer] = @SmdrRecordTransfer, [SystemIdentification] = @SystemIdentification, [TimeChangeReporting] = @TimeChangeReporting, [TwentyFourHourTimeReporting] = @TwentyFourHourTimeReporting, [NumberDeliveryReporting] = @NumberDeliveryReporting, [OliNodeIdFormatForIncomingTrunkCalls] = @OliNodeIdFormatForIncomingTrunkCalls, [ExtendedTimeToAnswer] = @ExtendedTimeToAnswer, [StandardizedNetworkOli] = @StandardizedNetworkOli, [StandardizedCallIdFormat] = @StandardizedCallIdFormat, [SuiteServicesReporting] = @SuiteServicesReporting, [ReportInternalUnansweredCalls] = @ReportInternalUnansweredCalls, [SmdrExtendedReportingLevel1] = @SmdrExtendedReportingLevel1, [SmdrExtendedReportingLevel2] = @SmdrExtendedReportingLevel2, [ReportAttendantName] = @ReportAttendantName, [AccountCodeReportingForInternalCalls] = @AccountCodeReportingForInternalCalls, [PathReportingForInternalAcd2Calls] = @PathReportingForInternalAcd2Calls, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKNode] = @FKNode, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [SmdrMeterUnitPerStation] = @SmdrMeterUnitPerStation, [ExternalHotDeskUserReporting] = @ExternalHotDeskUserReporting, [LocationInformationReporting] = @LocationInformationReporting, [TwoBChannelTransferReporting] = @TwoBChannelTransferReporting WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_SMDROptions] ([Pkey], [ExtendedDigitLength], [McdReportTransfers], [NetworkFormat], [ReportAccountCodes], [ReportIncomingCalls], [ReportInternalCalls], [ReportMeterPulses], [ReportOutgoingCalls], [SmdrRecordTransfer], [SystemIdentification], [TimeChangeReporting], [TwentyFourHourTimeReporting], [NumberDeliveryReporting], [OliNodeIdFormatForIncomingTrunkCalls], [ExtendedTimeToAnswer], [StandardizedNetworkOli], [StandardizedCallIdFormat], [SuiteServicesReporting], [ReportInternalUnansweredCalls], [SmdrExtendedReportingLevel1], [SmdrExtendedReportingLevel2], [ReportAttendantName], [AccountCodeReportingForInternalCalls], [PathReportingForInternalAcd2Calls], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [SmdrMeterUnitPerStation], [ExternalHotDeskUserReporting], [LocationInformationReporting], [TwoBChannelTransferReporting]) VALUES (@Pkey, @ExtendedDigitLength, @McdReportTransfers, @NetworkFormat, @ReportAccountCodes, @ReportIncomingCalls, @ReportInternalCalls, @ReportMeterPulses, @ReportOutgoingCalls, @SmdrRecordTransfer, @SystemIdentification, @TimeChangeReporting, @TwentyFourHourTimeReporting, @NumberDeliveryReporting, @OliNodeIdFormatForIncomingTrunkCalls, @ExtendedTimeToAnswer, @StandardizedNetworkOli, @StandardizedCallIdFormat, @SuiteServicesReporting, @ReportInternalUnansweredCalls, @SmdrExtendedReportingLevel1, @SmdrExtendedReportingLevel2, @ReportAttendantName, @AccountCodeReportingForInternalCalls, @PathReportingForInternalAcd2Calls, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKNode, @CreatedByClientId, @ModifiedByClientId, @SmdrMeterUnitPerStation, @ExternalHotDeskUserReporting, @LocationInformationReporting, @TwoBChannelTransferReporting);";
                // The update command repeats the insert's upsert text. A Modified row whose Pkey
                // is no longer in the table is inserted again instead of affecting zero rows.
                // Either branch of the upsert affects one row when Pkey is unique, so Update never
                // sees a zero count here and raises no DBConcurrencyException for these rows.
                adpTblConfig_SMDROptions.UpdateCommand.CommandType = CommandType.Text;
                adpTblConfig_SMDROptions.UpdateCommand.Connection = connection;
                adpTblConfig_SMDROptions.UpdateCommand.Transaction = transaction;
                // There is no original-value check in the WHERE clause, so the last write wins.
                // Whatever the database holds for this Pkey is overwritten with the row's current
                // values.
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ExtendedDigitLength", SqlDbType.Bit, 1, "ExtendedDigitLength"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@McdReportTransfers", SqlDbType.NVarChar, 50, "McdReportTransfers"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@NetworkFormat", SqlDbType.Bit, 1, "NetworkFormat"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ReportAccountCodes", SqlDbType.Bit, 1, "ReportAccountCodes"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ReportIncomingCalls", SqlDbType.Bit, 1, "ReportIncomingCalls"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ReportInternalCalls", SqlDbType.Bit, 1, "ReportInternalCalls"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ReportMeterPulses", SqlDbType.Bit, 1, "ReportMeterPulses"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ReportOutgoingCalls", SqlDbType.Bit, 1, "ReportOutgoingCalls"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@SmdrRecordTransfer", SqlDbType.Bit, 1, "SmdrRecordTransfer"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@SystemIdentification", SqlDbType.Int, 4, "SystemIdentification"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@TimeChangeReporting", SqlDbType.Bit, 1, "TimeChangeReporting"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@TwentyFourHourTimeReporting", SqlDbType.Bit, 1, "TwentyFourHourTimeReporting"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@NumberDeliveryReporting", SqlDbType.Bit, 1, "NumberDeliveryReporting"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@OliNodeIdFormatForIncomingTrunkCalls", SqlDbType.Bit, 1, "OliNodeIdFormatForIncomingTrunkCalls"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ExtendedTimeToAnswer", SqlDbType.Bit, 1, "ExtendedTimeToAnswer"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@StandardizedNetworkOli", SqlDbType.Bit, 1, "StandardizedNetworkOli"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@StandardizedCallIdFormat", SqlDbType.Bit, 1, "StandardizedCallIdFormat"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@SuiteServicesReporting", SqlDbType.Bit, 1, "SuiteServicesReporting"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ReportInternalUnansweredCalls", SqlDbType.Bit, 1, "ReportInternalUnansweredCalls"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@SmdrExtendedReportingLevel1", SqlDbType.Bit, 1, "SmdrExtendedReportingLevel1"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@SmdrExtendedReportingLevel2", SqlDbType.Bit, 1, "SmdrExtendedReportingLevel2"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ReportAttendantName", SqlDbType.Bit, 1, "ReportAttendantName"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@AccountCodeReportingForInternalCalls", SqlDbType.Bit, 1, "AccountCodeReportingForInternalCalls"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@PathReportingForInternalAcd2Calls", SqlDbType.Bit, 1, "PathReportingForInternalAcd2Calls"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@SmdrMeterUnitPerStation", SqlDbType.Bit, 1, "SmdrMeterUnitPerStation"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@ExternalHotDeskUserReporting", SqlDbType.Bit, 1, "ExternalHotDeskUserReporting"));
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@LocationInformationReporting", SqlDbType.Bit, 1, "LocationInformationReporting"));
                // This list must stay identical in names and order to the insert parameters, since
                // both commands run the same text.
                adpTblConfig_SMDROptions.UpdateCommand.Parameters.Add(new SqlParameter("@TwoBChannelTransferReporting", SqlDbType.Bit, 1, "TwoBChannelTransferReporting"));

                // Build DeleteCommand.CommandText
                adpTblConfig_SMDROptions.DeleteCommand.CommandText = "DELETE FROM [tblConfig_SMDROptions] WHERE [Pkey] = @Pkey";
                // Deleted rows expose no Current version, so the key for this command comes from
                // the row's stored values as the adapter handles deletions. The statement removes
                // at most one row per Pkey.
                adpTblConfig_SMDROptions.DeleteCommand.CommandType = CommandType.Text;
                adpTblConfig_SMDROptions.DeleteCommand.Connection = connection;
                adpTblConfig_SMDROptions.DeleteCommand.Transaction = transaction;
                // If no row with this Pkey exists, the DELETE affects zero rows. adapter.Update
                // treats that as a concurrency violation and throws DBConcurrencyException unless
                // ContinueUpdateOnError is set.
                adpTblConfig_SMDROptions.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            }
            // The adapter is returned without opening the connection. Fill and Update open a
            // closed connection themselves and close it again afterward, while an open connection
            // is left open.
            return adpTblConfig_SMDROptions;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Updates passed in tblConfig_SMDROptions table with respect to SqlAdapter defined by 
        /// internal Get_tblConfig_SMDROptions
        /// </summary>
        /// <param name="table">System.Data.DataTable</param>
        /// -----------------------------------------------------------------------------
        public static void Update_tblConfig_SMDROptions(System.Data.DataTable table)
        {
            // This overload gets its adapter through the call that takes no arguments, so it needs
            // no connection or transaction from the caller.
            SqlDataAdapter adpTblConfig_SMDROptions = Get_tblConfig_SMDROptionsAdapter();
            // The connection reached through SelectCommand is disposed at the end of the block,
            // and the adapter after it. The adapter is disposed first, since using blocks unwind
            // inner to outer, and the connection last, even when Update throws.
            using (adpTblConfig_SMDROptions.SelectCommand.Connection)
            using (adpTblConfig_SMDROptions)
            {
                // All writes happen inside the using blocks. Once they exit, the adapter and its
                // connection can no longer be used.
                Update_tblConfig_SMDROptions(table, adpTblConfig_SMDROptions);
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Updates <paramref name="table"/> with respect to SqlAdapter defined by internal Get_tblConfig_SMDROptions()
        /// </summary>
        /// <param name="table">System.Data.DataTable</param>
        /// <param name="connection">System.Data.SqlClient.SqlConnection</param>
        /// <param name="transaction">System.Data.SqlClient.SqlTransaction</param>
        /// -----------------------------------------------------------------------------
        public static void Update_tblConfig_SMDROptions(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The adapter is bound to the caller's connection and transaction and is neither
            // disposed nor committed here. The caller keeps ownership of both and decides whether
            // the changes stay, for example by rolling the transaction back after a later failure.
            SqlDataAdapter adpTblConfig_SMDROptions = Get_tblConfig_SMDROptionsAdapter(connection, transaction);
            // If Update throws partway, rows already sent have run inside the caller's transaction
            // and remain pending until the caller commits or rolls back.
            Update_tblConfig_SMDROptions(table, adpTblConfig_SMDROptions);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Updates <paramref name="table"/> using <paramref name="adapter"/> SqlDataAdapter
        /// </summary>
        /// <param name="table">The DataTable to be updated.</param>
        /// <param name="adapter">The SqlDataAdapter that is responsible for updating the table.</param>
        /// -----------------------------------------------------------------------------
        public static void Update_tblConfig_SMDROptions(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Update walks the rows and runs the matching command for each Added, Modified or
            // Deleted row, skipping Unchanged ones. By default each successful row is accepted, so
            // its RowState becomes Unchanged, or the row is removed if it was deleted. An empty
            // table or one with no changes sends nothing and returns 0. A null table throws
            // ArgumentNullException. If a command fails, rows processed before it stay accepted
            // and the rest keep their pending state.
            adapter.Update(table);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Tables.Get_tblConfig_ExtensionDivisionAdapter returns SqlDataAdapter with default SelectCommand, InsertCommand, 
        /// UpdateCommand, and DelteCommand CommandText
        /// </summary>
        /// <returns>SqlDataAdapter</returns>
        /// -----------------------------------------------------------------------------
        public static SqlDataAdapter Get_tblConfig_ExtensionDivisionAdapter()
        {
            // A new connection is built from ConnectionUtilty.GetConnectionString and is not
            // opened here. Disposing it is left to whoever receives the adapter.
            SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
            // Passing null for the transaction means the commands of the returned adapter run
            // without a transaction.
            return Get_tblConfig_ExtensionDivisionAdapter(connection, null);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Get_tblConfig_ExtensionDivision table as new SqlDataAdapter instance
        /// </summary>
        /// <returns>SqlDataAdapter</returns>
        /// -----------------------------------------------------------------------------
        public static SqlDataAdapter Get_tblConfig_ExtensionDivisionAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            // This overload uses the caller's connection with no transaction, so each statement
            // sent through the adapter stands on its own. The caller still owns the connection and
            // must dispose it.
            return Get_tblConfig_ExtensionDivisionAdapter(connection, null);
        }
    }
}
