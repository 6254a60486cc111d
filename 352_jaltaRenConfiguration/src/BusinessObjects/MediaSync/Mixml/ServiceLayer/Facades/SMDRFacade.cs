/*
 * Writes SMDR reporting options to the PBX by reading the first row of the
 * SX2K_SMDR_OPTION_ASSIGNMENT table, cloning it, setting every option on the clone from the
 * arguments and sending the original and the clone to UpdateRow. The table name is fixed, so the
 * GDM flag only reaches the base constructor. Boolean options go through MixmlUtility.ToPbxBool;
 * integer options are written as strings.
 */
using System;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class SMDRFacade : MixmlConnectorFacade
	{
		public SMDRFacade(string aIpAddress, string aUsername, string aPassword, bool aIsInGdmMode)
			: base(aIpAddress, aUsername, aPassword, aIsInGdmMode)
		{ }

		/// <summary>
		/// Every argument is written on each call, so callers must pass the current value of any
		/// option they don't mean to change. The table must hold at least one row, because Rows[0]
		/// is read without a check.
		/// </summary>
		public void Update(
			bool aExtendedDigitLength,
			int aMcdReportTransfers,
			bool aNetworkFormat,
			bool aReportAccountCodes,
			bool aReportIncomingCalls,
			bool aReportInternalCalls,
			bool aReportMeterPulses,
			bool aReportOutgoingCalls,
			bool aSmdrRecordTransfer,
			int aSystemIdentification,
			bool aTimeChangeReporting,
			bool aTwentyFourHourTimeReporting,
			bool aNumberDeliveryReporting,
			bool aOliNodeIdFormatForIncomingTrunkCalls,
			bool aExtendedTimeToAnswer,
			bool aStandardizedNetworkOli,
			bool aStandardizedCallIdFormat,
			bool aSuiteServicesReporting,
			bool aReportInternalUnansweredCalls,
			bool aSmdrExtendedReportingLevel1,
			bool aSmdrExtendedReportingLevel2,
			bool aReportAttendantName,
			bool aAccountCodeReportingForInternalCalls,
			bool aPathReportingForInternalAcd2Calls,
			bool aSmdrMeterUnitPerStation,
			bool aExternalHotDeskUserReporting,
			bool aLocationInformationReporting,
			bool aTwoBChannelTransferReporting)
		{
			// Only the first row is read and updated; the untouched original is kept so it can be
			// passed to UpdateRow.
			var previousSettingsRow = mMixmlNode.ReadTable("SX2K_SMDR_OPTION_ASSIGNMENT").Rows[0];
			var updatedSettingsRow = DataSetUtil.Clone(previousSettingsRow);
			updatedSettingsRow["Extended Digit Length"] = MixmlUtility.ToPbxBool(aExtendedDigitLength);
			// Written as the integer's decimal text, unlike the boolean options.
			updatedSettingsRow["MCD - Report Transfers"] = aMcdReportTransfers.ToString();
			updatedSettingsRow["Network Format"] = MixmlUtility.ToPbxBool(aNetworkFormat);
			updatedSettingsRow["Report Account Codes"] = MixmlUtility.ToPbxBool(aReportAccountCodes);
			updatedSettingsRow["Report Incoming Calls"] = MixmlUtility.ToPbxBool(aReportIncomingCalls);
			updatedSettingsRow["Report Internal Calls"] = MixmlUtility.ToPbxBool(aReportInternalCalls);
			updatedSettingsRow["Report Meter Pulses"] = MixmlUtility.ToPbxBool(aReportMeterPulses);
			updatedSettingsRow["Report Outgoing Calls"] = MixmlUtility.ToPbxBool(aReportOutgoingCalls);
			updatedSettingsRow["SMDR Meter Unit Per Station"] = MixmlUtility.ToPbxBool(aSmdrMeterUnitPerStation);
			updatedSettingsRow["SMDR Record Transfer"] = MixmlUtility.ToPbxBool(aSmdrRecordTransfer);
			// -1 means no value and sets the column to DBNull; any other number is stored as text.
			// Example: 3 → "3".
			updatedSettingsRow["System Identification"] = aSystemIdentification == -1 ? DBNull.Value : (object)aSystemIdentification.ToString();
			updatedSettingsRow["Time Change Reporting"] = MixmlUtility.ToPbxBool(aTimeChangeReporting);
			updatedSettingsRow["Twenty-four Hour Time Reporting"] = MixmlUtility.ToPbxBool(aTwentyFourHourTimeReporting);
			updatedSettingsRow["ANI/DNIS/ISDN/CLASS Number Delivery Reporting"] = MixmlUtility.ToPbxBool(aNumberDeliveryReporting);
			updatedSettingsRow["OLI Node ID Format for Incoming Trunk Calls"] = MixmlUtility.ToPbxBool(aOliNodeIdFormatForIncomingTrunkCalls);
			updatedSettingsRow["Extended Time To Answer"] = MixmlUtility.ToPbxBool(aExtendedTimeToAnswer);
			updatedSettingsRow["Standardized Network OLI"] = MixmlUtility.ToPbxBool(aStandardizedNetworkOli);
			updatedSettingsRow["Standardized Call ID Format"] = MixmlUtility.ToPbxBool(aStandardizedCallIdFormat);
			updatedSettingsRow["Suite Services Reporting"] = MixmlUtility.ToPbxBool(aSuiteServicesReporting);
			updatedSettingsRow["Report Internal Unanswered Calls"] = MixmlUtility.ToPbxBool(aReportInternalUnansweredCalls);
			updatedSettingsRow["SMDR Extended Reporting Level 1"] = MixmlUtility.ToPbxBool(aSmdrExtendedReportingLevel1);
			updatedSettingsRow["Report Attendant Name"] = MixmlUtility.ToPbxBool(aReportAttendantName);
			updatedSettingsRow["Account Code Reporting for Internal Calls"] = MixmlUtility.ToPbxBool(aAccountCodeReportingForInternalCalls);
			updatedSettingsRow["Path Reporting for Internal ACD2 Calls"] = MixmlUtility.ToPbxBool(aPathReportingForInternalAcd2Calls);
			updatedSettingsRow["SMDR Extended Reporting Level 2"] = MixmlUtility.ToPbxBool(aSmdrExtendedReportingLevel2);
			updatedSettingsRow["Two B-Channel Transfer Reporting"] = MixmlUtility.ToPbxBool(aTwoBChannelTransferReporting);
			// These two columns go through the base-class UpdateIfExists rather than the row
			// indexer, unlike every other option here.
			UpdateIfExists(updatedSettingsRow, "External Hot Desk User Reporting", MixmlUtility.ToPbxBool(aExternalHotDeskUserReporting));
			UpdateIfExists(updatedSettingsRow, "Location Information Reporting", MixmlUtility.ToPbxBool(aLocationInformationReporting));
			// One write for all options; nothing reaches the PBX before this call.
			mMixmlNode.UpdateRow("SX2K_SMDR_OPTION_ASSIGNMENT", previousSettingsRow, updatedSettingsRow);
		}
	}
}
