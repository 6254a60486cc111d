/*
 * Mirrors media-server-level configuration from a PBX MediaServerRow into the in-memory ZENVAFEN
 * dataset (the DSYourSite tables in ZenvafenDataset). Most Synchronize methods loop over one kind
 * of PBX row and look for the matching ZENVAFEN row, either by name within the node or by the node
 * key. If no row is found, they create one with a fresh Guid, apply UpdateCreated and add it to
 * the table. If a row is found, they pass a column-to-value dictionary to UpdateFields.
 * AlignExistsOnPbx instead hands PBX Dialable values to ResetExistsOnPbxFor for each object table.
 * Everything is written to the dataset only; nothing here persists it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.DataSynchronizationEngine
{
	public partial class DeviceSyncEngine
	{
		#region Private Methods

		/// <summary>
		/// Make the ExistsOnPbx column accurately reflect the state of the items in the ZENVAFEN against what is presently configured on the actual PBX.
		/// </summary>
		/// <param name="aZenvafenMediaServerId">The guid by which we can match the ZENVAFEN record to the media server record.</param>
		/// <param name="aPbxMediaServer">The PBX media server record to consider as the source of truth.</param>
		private void AlignExistsOnPbx(Guid aZenvafenMediaServerId, MediaServerRow aPbxMediaServer)
		{
			// Queues and ring groups share the queue table on the ZENVAFEN side, so both sets of
			// dialable numbers are combined before the ExistsOnPbx flags are reset.
			ResetExistsOnPbxFor(ZenvafenDataset.tblConfig_Queue, ZenvafenDataset.tblConfig_Queue.DialableColumn, aZenvafenMediaServerId, aPbxMediaServer.GetQueueRows().Select(aRow => aRow.Dialable).Union(aPbxMediaServer.GetRingGroupRows().Select(aRow => aRow.Dialable)));
			// Agent groups are reset against the agent-group Dialable values alone, keyed on the
			// ZENVAFEN Dialable column.
			ResetExistsOnPbxFor(ZenvafenDataset.tblConfig_AgentGroup, ZenvafenDataset.tblConfig_AgentGroup.DialableColumn, aZenvafenMediaServerId, aPbxMediaServer.GetAgentGroupRows().Select(aRow => aRow.Dialable));
			// Agents and extensions are matched on the ZENVAFEN Reporting column, while queues, agent
			// groups and hunt groups are matched on Dialable; the PBX side always supplies
			// Dialable.
			ResetExistsOnPbxFor(ZenvafenDataset.tblConfig_Agent, ZenvafenDataset.tblConfig_Agent.ReportingColumn, aZenvafenMediaServerId, aPbxMediaServer.GetAgentRows().Select(aRow => aRow.Dialable));
			// Extensions are checked against the PBX extension Dialable values, but the ZENVAFEN
			// side is compared through its Reporting column, the same as agents.
			ResetExistsOnPbxFor(ZenvafenDataset.tblConfig_Extension, ZenvafenDataset.tblConfig_Extension.ReportingColumn, aZenvafenMediaServerId, aPbxMediaServer.GetExtensionRows().Select(aRow => aRow.Dialable));
			// Hunt groups use the Dialable column on both sides, like queues and agent groups.
			ResetExistsOnPbxFor(ZenvafenDataset.tblConfig_HuntGroup, ZenvafenDataset.tblConfig_HuntGroup.DialableColumn, aZenvafenMediaServerId, aPbxMediaServer.GetHuntGroupRows().Select(aRow => aRow.Dialable));
		}

		/// <summary>
		/// Synchronizes Class of Service between ZENVAFEN and the PBX media server
		/// </summary>
		private void SynchronizeClassOfService(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, MediaServerRow aPbxMediaServer)
		{
			// Each PBX class of service is looked up or created on its own. ZENVAFEN COS rows with
			// no PBX counterpart are neither removed nor changed by this loop.
			foreach (ClassOfServiceRow lNightVideoClassOfServiceRow in aPbxMediaServer.GetClassOfServiceRows())
			{
				DSYourSite.tblConfig_COSDataTable lCOSTable = ZenvafenDataset.tblConfig_COS;

				// Matches on name within this node only, so the same name on another node is a
				// separate row. Single quotes are doubled for the DataTable filter syntax: a
				// Dialable of O'Brien is searched as 'O''Brien'. A null Dialable is searched as an
				// empty name.
				var lZenvafenClassOfServiceRows = (DSYourSite.tblConfig_COSRow[])lCOSTable.Select(String.Format("[Name] = '{0}' AND [FKNode] = '{1}'", (lNightVideoClassOfServiceRow.Dialable ?? String.Empty).Replace("'", "''"), aZenvafenMediaServer.Pkey));
				// An empty result means no row of this name exists on the node yet, so a new row
				// is created; otherwise the first match is updated.
				if (lZenvafenClassOfServiceRows.Length == 0)
				{
					// not found, so add it..
					var lCOSRow = (DSYourSite.tblConfig_COSRow)lCOSTable.NewRow();
					// The new row gets its own key, separate from anything on the PBX side.
					lCOSRow.Pkey = Guid.NewGuid();
					// FKNode ties the row to the node; together with Name it is the lookup key on
					// the next run.
					lCOSRow.FKNode = aZenvafenMediaServer.Pkey;
					lCOSRow.SMDRExternal = lNightVideoClassOfServiceRow.SmdrExternal;
					lCOSRow.SMDRInternal = lNightVideoClassOfServiceRow.SmdrInternal;
					lCOSRow.HCI_CTI_TAPI_Call_Control_Allowed = lNightVideoClassOfServiceRow.CallControlAllowed;
					lCOSRow.HCI_CTI_TAPI_Monitor_Allowed = lNightVideoClassOfServiceRow.MonitorAllowed;
					lCOSRow.Name = lNightVideoClassOfServiceRow.Dialable;
					lCOSRow.Comment = lNightVideoClassOfServiceRow.Comment;
					lCOSRow.CallForwardDelaySeconds = lNightVideoClassOfServiceRow.CallForwardDelaySeconds;
					lCOSRow.CallForwardNoAnswerTimerSeconds = lNightVideoClassOfServiceRow.CallForwardNoAnswerTimerSeconds;
					lCOSRow.MessageWaiting = lNightVideoClassOfServiceRow.MessageWaiting;
					lCOSRow.MessageWaitingAudibleToneNotification = lNightVideoClassOfServiceRow.MessageWaitingAudibleToneNotification;
					lCOSRow.DoNotDisbturb = lNightVideoClassOfServiceRow.DoNotDisturb;
					lCOSRow.DoNotDisbturbPermanent = lNightVideoClassOfServiceRow.DoNotDisturbPermanent;
					lCOSRow.PublicNetworkAccessViaDpnss = lNightVideoClassOfServiceRow.PublicNetworkAccess;
					lCOSRow.SuppressSimulatedCallConnectMessageAfterIsdnProgress = lNightVideoClassOfServiceRow.SuppressSimulatedCallConnectMessage;
					lCOSRow.RecordedAnnouncementDevice = lNightVideoClassOfServiceRow.RecordedAnnouncementDevice;
					lCOSRow.AcceptHotDeskLogin = lNightVideoClassOfServiceRow.AcceptHotDeskLogin;
					lCOSRow.VoiceMailPort = lNightVideoClassOfServiceRow.VoiceMailPort;
					// The (int) cast truncates fractional seconds, so a 90.7-second timer is
					// stored as 90. The update dictionary uses the same casts, which keeps the
					// create and update results equal.
					lCOSRow.MessageLengthTimerSeconds = (int)lNightVideoClassOfServiceRow.MessageLengthTimer.TotalSeconds;
					lCOSRow.ExpectedOffHookTimerSeconds = (int)lNightVideoClassOfServiceRow.ExpectedOffHookTimer.TotalSeconds;
					lCOSRow.ExternalHotDeskUserAnswerConfirmation = lNightVideoClassOfServiceRow.ExternalHotDeskUserAnswerConfirmation;
					lCOSRow.WorkTimerSeconds = (int)lNightVideoClassOfServiceRow.WorkTimer.TotalSeconds;
					// UpdateCreated is applied before the row joins its table, as on every create
					// path in this file.
					UpdateCreated(lCOSRow);

					// Once added, the row is visible to later Select calls in the same pass, so a
					// repeated PBX name on this node updates this row instead of adding a second
					// one.
					lCOSTable.AddtblConfig_COSRow(lCOSRow);
				}
				else
				{
					// Lists every column set on create except Pkey, FKNode and Name. Those three
					// identify the row and are left untouched on update.
					Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>()
                    {
                        { lCOSTable.CommentColumn, lNightVideoClassOfServiceRow.Comment },
                        { lCOSTable.SMDRExternalColumn, lNightVideoClassOfServiceRow.SmdrExternal },
                        { lCOSTable.SMDRInternalColumn, lNightVideoClassOfServiceRow.SmdrInternal },
                        { lCOSTable.HCI_CTI_TAPI_Call_Control_AllowedColumn, lNightVideoClassOfServiceRow.CallControlAllowed },
                        { lCOSTable.HCI_CTI_TAPI_Monitor_AllowedColumn, lNightVideoClassOfServiceRow.MonitorAllowed },
                        { lCOSTable.CallForwardDelaySecondsColumn, lNightVideoClassOfServiceRow.CallForwardDelaySeconds },
                        { lCOSTable.CallForwardNoAnswerTimerSecondsColumn, lNightVideoClassOfServiceRow.CallForwardNoAnswerTimerSeconds },
                        { lCOSTable.MessageWaitingColumn, lNightVideoClassOfServiceRow.MessageWaiting },
                        { lCOSTable.MessageWaitingAudibleToneNotificationColumn, lNightVideoClassOfServiceRow.MessageWaitingAudibleToneNotification },
                        { lCOSTable.DoNotDisbturbColumn, lNightVideoClassOfServiceRow.DoNotDisturb },
                        { lCOSTable.DoNotDisbturbPermanentColumn, lNightVideoClassOfServiceRow.DoNotDisturbPermanent },
                        { lCOSTable.PublicNetworkAccessViaDpnssColumn, lNightVideoClassOfServiceRow.PublicNetworkAccess },
                        { lCOSTable.SuppressSimulatedCallConnectMessageAfterIsdnProgressColumn, lNightVideoClassOfServiceRow.SuppressSimulatedCallConnectMessage },
                        { lCOSTable.RecordedAnnouncementDeviceColumn, lNightVideoClassOfServiceRow.RecordedAnnouncementDevice },
                        { lCOSTable.AcceptHotDeskLoginColumn, lNightVideoClassOfServiceRow.AcceptHotDeskLogin },
                        { lCOSTable.VoiceMailPortColumn, lNightVideoClassOfServiceRow.VoiceMailPort },
                        { lCOSTable.MessageLengthTimerSecondsColumn, (int)lNightVideoClassOfServiceRow.MessageLengthTimer.TotalSeconds },
                        { lCOSTable.ExpectedOffHookTimerSecondsColumn, (int)lNightVideoClassOfServiceRow.ExpectedOffHookTimer.TotalSeconds },
                        { lCOSTable.ExternalHotDeskUserAnswerConfirmationColumn, lNightVideoClassOfServiceRow.ExternalHotDeskUserAnswerConfirmation },
                        { lCOSTable.WorkTimerSecondsColumn, (int)lNightVideoClassOfServiceRow.WorkTimer.TotalSeconds }
                    };

					// If several ZENVAFEN rows share this name on the node, only the first one returned
					// by Select is updated.
					UpdateFields(lZenvafenClassOfServiceRows[0], lSpec);
				}
			}
		}

		/// <summary>
		/// Synchronizes Class of Restriction between ZENVAFEN and the PBX media server
		/// </summary>
		private void SynchronizeClassOfRestriction(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, MediaServerRow aPbxMediaServer)
		{
			// Class of restriction follows the same find-or-create pattern as class of service,
			// keyed by name and node.
			foreach (var lNightVideoClassOfRestriction in aPbxMediaServer.GetClassOfRestrictionRows())
			{
				// Unlike class of service, a COR with a null or empty Dialable is skipped with a
				// warning rather than searched as an empty name.
				if (String.IsNullOrEmpty(lNightVideoClassOfRestriction.Dialable))
				{
					// The log names the node key and CorForGroup because the record has no usable
					// name to identify it.
					var lLogMessage = $"Ignoring COR record for MediaServerKey = {aZenvafenMediaServer.Pkey} AND CorForGroup = { lNightVideoClassOfRestriction.CorForGroup } as Name field is empty";
					Logger.Log(this, Level.Warning, lLogMessage);
					continue;
				}

				var lCORTable = ZenvafenDataset.tblConfig_COR;

				// Dialable is known to be non-empty here, so Replace is called on it directly.
				// Quotes are doubled as in the class-of-service filter.
				var lZenvafenClassOfRestrictionRows = (DSYourSite.tblConfig_CORRow[])lCORTable.Select(String.Format("[Name] = '{0}' AND [FKNode] = '{1}'", lNightVideoClassOfRestriction.Dialable.Replace("'", "''"), aZenvafenMediaServer.Pkey));

				if (lZenvafenClassOfRestrictionRows.Length == 0)
				{
					// not found, so add it..
					var lCORRow = (DSYourSite.tblConfig_CORRow)lCORTable.NewRow();
					lCORRow.Pkey = Guid.NewGuid();
					lCORRow.FKNode = aZenvafenMediaServer.Pkey;
					lCORRow.Name = lNightVideoClassOfRestriction.Dialable;
					// CorForGroup is the only PBX value copied besides the name.
					lCORRow.ClassRestrictionGroup = lNightVideoClassOfRestriction.CorForGroup;
					UpdateCreated(lCORRow);

					lCORTable.AddtblConfig_CORRow(lCORRow);
				}
				else
				{
					// On update only the restriction group column can change; the name is the
					// match key and stays as it is.
					Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>()
                    {
                        { lCORTable.ClassRestrictionGroupColumn, lNightVideoClassOfRestriction.CorForGroup }
                    };

					UpdateFields(lZenvafenClassOfRestrictionRows[0], lSpec);
				}
			}
		}

		/// <summary>
		/// Keeps at most one system-options row per node in step with the PBX. The match is by node
		/// key, not by name.
		/// </summary>
		private void SynchronizeSystemOptions(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, MediaServerRow aPbxMediaServer)
		{
			// Every PBX system-options row targets the same ZENVAFEN row. The first may create it,
			// and later rows then find it and update it, so with several PBX rows the last one's
			// values are the ones written.
			foreach (SystemOptionsRow pbxSystemOptionsRow in aPbxMediaServer.GetSystemOptionsRows())
			{
				var zenvafenSystemOptionsTable = ZenvafenDataset.tblConfig_SystemOptions;

				// A row's node key is its FKNode, or its own Pkey when FKNode is null. For
				// example, a row with null FKNode and a Pkey equal to the node's Pkey counts as
				// this node's options. FirstOrDefault takes the first match only.
				var zenvafenSystemOptionsRow = zenvafenSystemOptionsTable.AsEnumerable().FirstOrDefault(aSystemOptions => aZenvafenMediaServer.Pkey == (aSystemOptions.IsFKNodeNull() ? aSystemOptions.Pkey : aSystemOptions.FKNode));
				if (zenvafenSystemOptionsRow == null)
				{
					// not found, so add it..
					var lNewSysOpsRow = (DSYourSite.tblConfig_SystemOptionsRow)zenvafenSystemOptionsTable.NewRow();
					lNewSysOpsRow.Pkey = Guid.NewGuid();
					// New rows always set FKNode, so they match through FKNode on later lookups.
					lNewSysOpsRow.FKNode = aZenvafenMediaServer.Pkey;
					// The login reason code is set to 0 only when the row is created; updates
					// never touch it, so a value edited later in the ZENVAFEN is kept.
					lNewSysOpsRow.ACD_MB_Login_Reason_Code = 0;
					// The PBX values copied here are the same five that the update dictionary
					// carries.
					lNewSysOpsRow.ACD_MB_Walk_Away_Codes = pbxSystemOptionsRow.AcdMakeBusyWalkAwayCodes;
					lNewSysOpsRow.ACD_Real_Time_Event_Feature_Level = pbxSystemOptionsRow.AcdRealTimeEventsFeatureLevel;
					lNewSysOpsRow.ACD2000_LastLogOn = pbxSystemOptionsRow.AutoLogoutLastAgentOnNoAnswer;
					lNewSysOpsRow.RegistrationAccessCode = pbxSystemOptionsRow.SetRegistrationAccessCode;
					lNewSysOpsRow.ReplacementAccessCode = pbxSystemOptionsRow.SetReplacementAccessCode;
					UpdateCreated(lNewSysOpsRow);
					zenvafenSystemOptionsTable.AddtblConfig_SystemOptionsRow(lNewSysOpsRow);
				}
				else
				{
					// This dictionary leaves out the login reason code, so the ZENVAFEN value of
					// that column survives every update.
					Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>()
                    {
                        { zenvafenSystemOptionsTable.ACD_MB_Walk_Away_CodesColumn, pbxSystemOptionsRow.AcdMakeBusyWalkAwayCodes },
                        { zenvafenSystemOptionsTable.ACD_Real_Time_Event_Feature_LevelColumn, pbxSystemOptionsRow.AcdRealTimeEventsFeatureLevel },
                        { zenvafenSystemOptionsTable.ACD2000_LastLogOnColumn, pbxSystemOptionsRow.AutoLogoutLastAgentOnNoAnswer },
                        { zenvafenSystemOptionsTable.RegistrationAccessCodeColumn, pbxSystemOptionsRow.SetRegistrationAccessCode },
                        { zenvafenSystemOptionsTable.ReplacementAccessCodeColumn, pbxSystemOptionsRow.SetReplacementAccessCode }
                    };

					UpdateFields(zenvafenSystemOptionsRow, lSpec);
				}
			}
		}

		/// <summary>
		/// Mirrors PBX SMDR reporting options into the node's single SMDR options row, using the
		/// same node-key rule as system options.
		/// </summary>
		private void SynchronizeSmdrOptions(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, MediaServerRow aPbxMediaServer)
		{
			foreach (SmdrOptionsRow pbxSmdrOptionsRow in aPbxMediaServer.GetSmdrOptionsRows())
			{
				var zenvafenSmdrOptionsTable = ZenvafenDataset.tblConfig_SMDROptions;
				// Uses FKNode when set and the row's own Pkey otherwise. All matches are
				// collected, but only the first is used below.
				List<DSYourSite.tblConfig_SMDROptionsRow> zenvafenSmdrOptionsRow = zenvafenSmdrOptionsTable.AsEnumerable().Where((lOptionsRow) => ((lOptionsRow.IsFKNodeNull()) ? lOptionsRow.Pkey : lOptionsRow.FKNode) == aZenvafenMediaServer.Pkey).ToList();
				if (zenvafenSmdrOptionsRow.Count == 0)
				{
					// not found, so add it..
					var lNewSmdrRow = (DSYourSite.tblConfig_SMDROptionsRow)zenvafenSmdrOptionsTable.NewRow();
					lNewSmdrRow.Pkey = Guid.NewGuid();
					lNewSmdrRow.FKNode = aZenvafenMediaServer.Pkey;
					lNewSmdrRow.ExtendedDigitLength = pbxSmdrOptionsRow.ExtendedDigitLength;
					// The ZENVAFEN column holds text, so the value is stored through ToString in both
					// the create and update paths; keep the two conversions identical or every run
					// will see a change.
					lNewSmdrRow.McdReportTransfers = pbxSmdrOptionsRow.McdReportTransfers.ToString();
					lNewSmdrRow.NetworkFormat = pbxSmdrOptionsRow.NetworkFormat;
					lNewSmdrRow.ReportAccountCodes = pbxSmdrOptionsRow.ReportAccountCodes;
					lNewSmdrRow.ReportIncomingCalls = pbxSmdrOptionsRow.ReportIncomingCalls;
					lNewSmdrRow.ReportInternalCalls = pbxSmdrOptionsRow.ReportInternalCalls;
					lNewSmdrRow.ReportMeterPulses = pbxSmdrOptionsRow.ReportMeterPulses;
					lNewSmdrRow.ReportOutgoingCalls = pbxSmdrOptionsRow.ReportOutgoingCalls;
					lNewSmdrRow.SmdrRecordTransfer = pbxSmdrOptionsRow.SmdrRecordTransfer;
					lNewSmdrRow.SystemIdentification = pbxSmdrOptionsRow.SystemIdentification;
					lNewSmdrRow.TimeChangeReporting = pbxSmdrOptionsRow.TimeChangeReporting;
					lNewSmdrRow.TwentyFourHourTimeReporting = pbxSmdrOptionsRow.TwentyFourHourTimeReporting;
					lNewSmdrRow.NumberDeliveryReporting = pbxSmdrOptionsRow.NumberDeliveryReporting;
					lNewSmdrRow.OliNodeIdFormatForIncomingTrunkCalls = pbxSmdrOptionsRow.OliNodeIdFormatForIncomingTrunkCalls;
					lNewSmdrRow.ExtendedTimeToAnswer = pbxSmdrOptionsRow.ExtendedTimeToAnswer;
					lNewSmdrRow.StandardizedNetworkOli = pbxSmdrOptionsRow.StandardizedNetworkOli;
					lNewSmdrRow.StandardizedCallIdFormat = pbxSmdrOptionsRow.StandardizedCallIdFormat;
					lNewSmdrRow.SuiteServicesReporting = pbxSmdrOptionsRow.SuiteServicesReporting;
					lNewSmdrRow.ReportInternalUnansweredCalls = pbxSmdrOptionsRow.ReportInternalUnansweredCalls;
					lNewSmdrRow.SmdrExtendedReportingLevel1 = pbxSmdrOptionsRow.SmdrExtendedReportingLevel1;
					lNewSmdrRow.SmdrExtendedReportingLevel2 = pbxSmdrOptionsRow.SmdrExtendedReportingLevel2;
					lNewSmdrRow.ReportAttendantName = pbxSmdrOptionsRow.ReportAttendantName;
					lNewSmdrRow.AccountCodeReportingForInternalCalls = pbxSmdrOptionsRow.AccountCodeReportingForInternalCalls;
					// Column and PBX field names differ here: the ZENVAFEN path-reporting column
					// takes the PBX QueueReportingForInternalAcdCalls value. The update dictionary
					// pairs them the same way.
					lNewSmdrRow.PathReportingForInternalAcd2Calls = pbxSmdrOptionsRow.QueueReportingForInternalAcdCalls;
					lNewSmdrRow.SmdrMeterUnitPerStation = pbxSmdrOptionsRow.SmdrMeterUnitPerStation;
					lNewSmdrRow.ExternalHotDeskUserReporting = pbxSmdrOptionsRow.ExternalHotDeskUserReporting;
					lNewSmdrRow.LocationInformationReporting = pbxSmdrOptionsRow.LocationInformationReporting;
					lNewSmdrRow.TwoBChannelTransferReporting = pbxSmdrOptionsRow.TwoBChannelTransferReporting;
					UpdateCreated(lNewSmdrRow);
					zenvafenSmdrOptionsTable.AddtblConfig_SMDROptionsRow(lNewSmdrRow);
				}
				else
				{
					// Covers every column written on create except Pkey and FKNode.
					// McdReportTransfers goes through the same ToString as in the create path.
					Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>()
                    {
                        { zenvafenSmdrOptionsTable.ExtendedDigitLengthColumn, pbxSmdrOptionsRow.ExtendedDigitLength },
                        { zenvafenSmdrOptionsTable.McdReportTransfersColumn, pbxSmdrOptionsRow.McdReportTransfers.ToString() },
                        { zenvafenSmdrOptionsTable.NetworkFormatColumn, pbxSmdrOptionsRow.NetworkFormat },
                        { zenvafenSmdrOptionsTable.ReportAccountCodesColumn, pbxSmdrOptionsRow.ReportAccountCodes },
                        { zenvafenSmdrOptionsTable.ReportIncomingCallsColumn, pbxSmdrOptionsRow.ReportIncomingCalls },
                        { zenvafenSmdrOptionsTable.ReportInternalCallsColumn, pbxSmdrOptionsRow.ReportInternalCalls },
                        { zenvafenSmdrOptionsTable.ReportMeterPulsesColumn, pbxSmdrOptionsRow.ReportMeterPulses },
                        { zenvafenSmdrOptionsTable.ReportOutgoingCallsColumn, pbxSmdrOptionsRow.ReportOutgoingCalls },
                        { zenvafenSmdrOptionsTable.SmdrRecordTransferColumn, pbxSmdrOptionsRow.SmdrRecordTransfer },
                        { zenvafenSmdrOptionsTable.SystemIdentificationColumn, pbxSmdrOptionsRow.SystemIdentification },
                        { zenvafenSmdrOptionsTable.TimeChangeReportingColumn, pbxSmdrOptionsRow.TimeChangeReporting },
                        { zenvafenSmdrOptionsTable.TwentyFourHourTimeReportingColumn, pbxSmdrOptionsRow.TwentyFourHourTimeReporting },
                        { zenvafenSmdrOptionsTable.NumberDeliveryReportingColumn, pbxSmdrOptionsRow.NumberDeliveryReporting },
                        { zenvafenSmdrOptionsTable.OliNodeIdFormatForIncomingTrunkCallsColumn, pbxSmdrOptionsRow.OliNodeIdFormatForIncomingTrunkCalls },
                        { zenvafenSmdrOptionsTable.ExtendedTimeToAnswerColumn, pbxSmdrOptionsRow.ExtendedTimeToAnswer },
                        { zenvafenSmdrOptionsTable.StandardizedNetworkOliColumn, pbxSmdrOptionsRow.StandardizedNetworkOli },
                        { zenvafenSmdrOptionsTable.StandardizedCallIdFormatColumn, pbxSmdrOptionsRow.StandardizedCallIdFormat },
                        { zenvafenSmdrOptionsTable.SuiteServicesReportingColumn, pbxSmdrOptionsRow.SuiteServicesReporting },
                        { zenvafenSmdrOptionsTable.ReportInternalUnansweredCallsColumn, pbxSmdrOptionsRow.ReportInternalUnansweredCalls },
                        { zenvafenSmdrOptionsTable.SmdrExtendedReportingLevel1Column, pbxSmdrOptionsRow.SmdrExtendedReportingLevel1 },
                        { zenvafenSmdrOptionsTable.SmdrExtendedReportingLevel2Column, pbxSmdrOptionsRow.SmdrExtendedReportingLevel2 },
                        { zenvafenSmdrOptionsTable.ReportAttendantNameColumn, pbxSmdrOptionsRow.ReportAttendantName },
                        { zenvafenSmdrOptionsTable.AccountCodeReportingForInternalCallsColumn, pbxSmdrOptionsRow.AccountCodeReportingForInternalCalls },
                        { zenvafenSmdrOptionsTable.PathReportingForInternalAcd2CallsColumn, pbxSmdrOptionsRow.QueueReportingForInternalAcdCalls },
                        { zenvafenSmdrOptionsTable.SmdrMeterUnitPerStationColumn, pbxSmdrOptionsRow.SmdrMeterUnitPerStation },
                        { zenvafenSmdrOptionsTable.ExternalHotDeskUserReportingColumn, pbxSmdrOptionsRow.ExternalHotDeskUserReporting },
                        { zenvafenSmdrOptionsTable.LocationInformationReportingColumn, pbxSmdrOptionsRow.LocationInformationReporting },
                        { zenvafenSmdrOptionsTable.TwoBChannelTransferReportingColumn, pbxSmdrOptionsRow.TwoBChannelTransferReporting }
                    };

					// When several ZENVAFEN rows carry this node key, only the first in table
					// order is updated.
					UpdateFields(zenvafenSmdrOptionsRow[0], lSpec);
				}
			}
		}

		/// <summary>
		/// The parameter order here is PBX row first, then the ZENVAFEN node, the reverse of the
		/// Synchronize methods above.
		/// </summary>
		private void SynchronizeFeatureAccessCodes(MediaServerRow pbxMediaServer, DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer)
		{
			// Takes the first PBX feature access code whose Name is the string "1". Its
			// PrimaryCode is the value copied to the node's SilentMonitor column.
			var silentMonitorFeatureAccessCodeRow = pbxMediaServer.GetFeatureAccessCodeRows().FirstOrDefault(row => row.Name == "1");
			if (silentMonitorFeatureAccessCodeRow == null)
			{
				// The warning identifies the media server by its IP address.
				Logger.Log(this, Level.Warning, "No silent monitor feature access code found for media server {0}", pbxMediaServer.IPAddress);
				// Returning early leaves the node's SilentMonitor column at whatever value it
				// already held.
				return;
			}

			var zenvafenMediaServerTable = ZenvafenDataset.tblEnterpriseConfig_Node;

			// A null PrimaryCode is stored as an empty string, so the column is never set to null
			// from this path.
			Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>()
            {
                { zenvafenMediaServerTable.SilentMonitorColumn, silentMonitorFeatureAccessCodeRow.PrimaryCode ?? String.Empty }
            };

			// The value is written straight onto the node row itself, not onto an attribute row.
			UpdateFields(zenvafenMediaServer, lSpec);
		}

		/// <summary>
		/// Cluster name, ID, ID digits and primary node ID come from the PBX media server row
		/// itself, not from child rows.
		/// </summary>
		private void SynchronizeClusterSettings(MediaServerRow pbxMediaServer, DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer)
		{
			// The cluster name is resolved first and set on the node row, whether or not an
			// attribute row exists below.
			SynchronizeClusterName(pbxMediaServer, zenvafenMediaServer);

			// When GetAttributeRowFor returns null, the cluster ID fields are skipped and nothing
			// is logged.
			var zenvafenAttributeRow = GetAttributeRowFor(pbxMediaServer);
			if (zenvafenAttributeRow != null)
			{
				var zenvafenAttributeTable = ZenvafenDataset.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;

				Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>
                {
                    {zenvafenAttributeTable.ClusterIDColumn, pbxMediaServer.ClusterId},
                    {zenvafenAttributeTable.ClusterIdDigitsColumn, pbxMediaServer.ClusterIdDigits},
                    {zenvafenAttributeTable.PrimaryNodeIdColumn,pbxMediaServer.PrimaryNodeId}
                };

				// The parent node row is marked modified only when UpdateFields returns true for
				// the attribute row.
				if (UpdateFields(zenvafenAttributeRow, lSpec))
				{
					UpdateModified(zenvafenAttributeRow.tblEnterpriseConfig_NodeRow);
				}
			}
		}

		/// <summary>
		/// Points the node's FKClusterName at a shared cluster-name row, creating that row the
		/// first time a name is seen.
		/// </summary>
		private void SynchronizeClusterName(MediaServerRow aPbxMediaServer, DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer)
		{
			var lIncomingClusterName = aPbxMediaServer.ClusterName;
			// With a null or empty PBX cluster name this DBNull is written, clearing the node's
			// link to any cluster name.
			object lClusterNameKey = DBNull.Value;

			if (!String.IsNullOrEmpty(lIncomingClusterName))
			{
				var lClusterNameTable = ZenvafenDataset.tblEnterprise_ClusterName;
				// Cluster names are shared across nodes and looked up by Name alone, with no node
				// filter. Two nodes reporting "ClusterA" therefore point at the same row.
				var lClusterNameRow = (DSYourSite.tblEnterprise_ClusterNameRow)DataSetUtil.SelectSingle(lClusterNameTable, lClusterNameTable.NameColumn, lIncomingClusterName);

				if (lClusterNameRow == null)
				{
					lClusterNameRow = lClusterNameTable.NewtblEnterprise_ClusterNameRow();
					lClusterNameRow.Pkey = Guid.NewGuid();
					lClusterNameRow.Name = lIncomingClusterName;
					UpdateCreated(lClusterNameRow);
					lClusterNameTable.AddtblEnterprise_ClusterNameRow(lClusterNameRow);
				}

				// Whether the row was found or just created, its key is what the node will
				// reference.
				lClusterNameKey = lClusterNameRow.Pkey;
			}

			var lMediaServerTable = ZenvafenDataset.tblEnterpriseConfig_Node;
			Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>()
            {
                { lMediaServerTable.FKClusterNameColumn, lClusterNameKey }
            };
			// Only the FK column is set here. The parent node is not passed to UpdateModified in
			// this method.
			UpdateFields(aZenvafenMediaServer, lSpec);
		}

		/// <summary>
		/// Copies GDM mode, PBX version and maximum work timer onto the node's attribute row, when
		/// one exists.
		/// </summary>
		private void SynchronizeMediaServerSettings(MediaServerRow pbxMediaServer)
		{
			var zenvafenAttributeRow = GetAttributeRowFor(pbxMediaServer);

			if (zenvafenAttributeRow != null)
			{
				var zenvafenAttributeTable = ZenvafenDataset.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;

				// MaxWorkTimer is truncated to whole seconds by the (int) cast, so 45.9 seconds is
				// stored as 45.
				Dictionary<DataColumn, object> lSpec = new Dictionary<DataColumn, object>
                {
                    {zenvafenAttributeTable.IsInGdmModeColumn,pbxMediaServer.IsInGdmMode},
                    {zenvafenAttributeTable.PbxVersionColumn,pbxMediaServer.Version},
                    {zenvafenAttributeTable.MaxWorkTimerSecondsColumn,(int)pbxMediaServer.MaxWorkTimer.TotalSeconds}
                };

				// As in SynchronizeClusterSettings, the owning node row is marked modified only
				// when UpdateFields returns true.
				if (UpdateFields(zenvafenAttributeRow, lSpec))
				{
					UpdateModified(zenvafenAttributeRow.tblEnterpriseConfig_NodeRow);
				}
			}
		}

		#endregion Private Methods
	}
}
