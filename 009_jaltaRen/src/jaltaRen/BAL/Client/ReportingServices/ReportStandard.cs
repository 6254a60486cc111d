using System;
using System.Text;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// This class defines a report.
	/// </summary>
	public class ReportStandard : ReportBase, jaltaRen.Interfaces.IValidate
	{
		public ReportStandard() 
		{
			InializeObject();
		}

		#region Static Methods
		/// <summary>
		/// This queue is static and shared by every caller in the process. Add fills it and Update
		/// drains it, and nothing here locks it.
		/// </summary>
		static private ReportStandardCollection m_Reports = new ReportStandardCollection();
		/// <summary>
		/// Add stamps the report as a standard report and sets its request time, then validates it.
		/// It is queued only if Validate does not throw, so an invalid report never reaches
		/// m_Reports.
		/// </summary>
		static public void Add(ReportStandard report)
		{
			report.ReportType = ReportTypes.Standard;
			// RequestDate uses local time, and FlatRequestDate keeps only its date part. For
			// example, 14:30 on a given day becomes midnight of that same day.
			report.RequestDate = System.DateTime.Now;
			report.FlatRequestDate = report.RequestDate.Date;
			report.Validate();

			m_Reports.Add(report);
		}

		/// <summary>
		/// Update sends all queued reports to the central reporting service in a single batch. With
		/// an empty queue it still sends a request, carrying an empty dataset.
		/// </summary>
		static public void Update()
		{
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting ds = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// Constraints are off while the rows are built, so a standard row can point at its
			// base report row without the typed dataset checking that link.
			ds.EnforceConstraints = false;

			// Every report queued since the last Update goes into one dataset and one AddReports
			// call.
			foreach (ReportStandard standardReport in m_Reports)
			{
				// The base row is added before the standard row. The standard row refers to it
				// through ReportUniqueID in FKBaseReport.
				ds.tblReport_Base.Rows.Add(standardReport.CreateBaseTableRow(ds));

				jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_StandardRow standardReportRow = ds.tblReport_Standard.NewtblReport_StandardRow();

				standardReportRow.FKBaseReport = standardReport.ReportUniqueID;
				standardReportRow.FKDevice = standardReport.DeviceKey;
				standardReportRow.FKDeviceType = (int)standardReport.DeviceType;
				standardReportRow.FKHighTimeInterval = (int)standardReport.HighTimeIntervalKey;
				standardReportRow.FKLowTimeInterval = (int)standardReport.LowTimeIntervalKey;
				// The period interval column is set only for reports that support it, so for the
				// others the column keeps whatever value the dataset gives a new row.
				if (ReportStandard.SupportsPeriodInterval(standardReport.ReportIdentifier))
				{
					standardReportRow.FKReportPeriodInterval = (int)standardReport.ReportPeriodIntervalKey;
				}
				standardReportRow.IncludeDataForFri = standardReport.IncludeDataForFri;
				standardReportRow.IncludeDataForMon = standardReport.IncludeDataForMon;
				standardReportRow.IncludeDataForSat = standardReport.IncludeDataForSat;
				standardReportRow.IncludeDataForSun = standardReport.IncludeDataForSun;
				standardReportRow.IncludeDataForThu = standardReport.IncludeDataForThu;
				standardReportRow.IncludeDataForTue = standardReport.IncludeDataForTue;
				standardReportRow.IncludeDataForWed = standardReport.IncludeDataForWed;
				standardReportRow.OverMidnight = standardReport.OverMidnight;
				// The start and end dates are written only for unscheduled reports, which have an
				// empty ScheduleUniqueID. A scheduled report leaves both columns unset.
				if (standardReport.ScheduleUniqueID == System.Guid.Empty)
				{
					standardReportRow.EndDate = standardReport.EndDate;
					standardReportRow.StartDate = standardReport.StartDate;
				}

				ds.tblReport_Standard.Rows.Add(standardReportRow);
			}

			jaltaRen.Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService reportingClient = 
				jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest request = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();

			jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse response = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();
			// The dataset namespace is set before the dataset is attached to the request, so it
			// travels with the request data.
			ds.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSStandardReport.xsd";
			request.ReportingDataSet = ds ;
			try
			{
				// The response object built above is replaced here. Errors are raised only through
				// CheckErrorsAndThrow.
				response = reportingClient.AddReports(request);
				response.CheckErrorsAndThrow();
			}
			finally
			{
				// The queue is cleared in the finally block, so it is emptied even when the
				// service call or CheckErrorsAndThrow throws. Reports that fail to send are
				// dropped, not kept for a retry, and the exception still reaches the caller.
				m_Reports.Clear();
			}
		}


		/// <summary>
		/// IsRDLReport returns true only for the identifiers listed here. Any other value,
		/// including one outside the enum, returns false.
		/// </summary>
		public static bool IsRDLReport( ReportIndentifiers eReportID )
		{
			switch ( eReportID )
			{
				//Call Handling by Interval
				case ReportBase.ReportIndentifiers.CallsSummaryArrivedTerminated:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//Call Detail Report
				case ReportBase.ReportIndentifiers.CallDetailLegsFiltered:
				case ReportBase.ReportIndentifiers.CallDetailLegsTransferredFiltered:
				case ReportBase.ReportIndentifiers.CallDetailCallsFiltered:
				case ReportBase.ReportIndentifiers.CallDetailCallsTransferredFiltered:
				case ReportBase.ReportIndentifiers.CallDetailCallsTransferredCompleteFiltered:
				//Caller ID Call Summary
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryIndividual:
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryByDate:
				//Groups
				case ReportBase.ReportIndentifiers.GroupSummary:
				case ReportBase.ReportIndentifiers.GroupSummaryByInterval:
				case ReportBase.ReportIndentifiers.GroupSummaryByHour:
				case ReportBase.ReportIndentifiers.GroupSummaryByDate:
				case ReportBase.ReportIndentifiers.GroupSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupExtensionSummary:
				case ReportBase.ReportIndentifiers.GroupExtensionSummaryByInterval:
				case ReportBase.ReportIndentifiers.GroupExtensionSummaryByHour:
				case ReportBase.ReportIndentifiers.GroupExtensionDetailByHour:
				case ReportBase.ReportIndentifiers.GroupExtensionDetail:
				case ReportBase.ReportIndentifiers.GroupExtensionDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupExtensionDetailByDate:
				case ReportBase.ReportIndentifiers.GroupExtensionSummaryByDate:
				//Group Number Dialed
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				//Group Number Dialed Consolidated
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:

				//Number by Device
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnly:

				//Number by Device  Consolidated
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyConsolidated:
				//Trunks
				case ReportBase.ReportIndentifiers.TrunkTrafficInbound:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutbound:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetail:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummary:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueInbound:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueOutbound:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueDetail:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueSummary:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//VoiceMail Mailbox Activity
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetail:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByHour:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByLocation:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByCallerID:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxCallerIDDetail:
				//CallerID Numbers Dialed
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:

				//CallerID Numbers Dialed Consolidated
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:

				//CallerID Devices
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnly:
				//CallerID Devices  Consolidated
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyConsolidated:

				//Voicemail daily activity
				case ReportBase.ReportIndentifiers.VoiceMailDailyTraffic:
				case ReportBase.ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailDailySummary:
				case ReportBase.ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummary:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//Extensions
				case ReportBase.ReportIndentifiers.ExtensionDetail:
				case ReportBase.ReportIndentifiers.ExtensionDetailByInterval:
				case ReportBase.ReportIndentifiers.ExtensionDetailByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummary:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportBase.ReportIndentifiers.ExtensionDetailByDate:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportBase.ReportIndentifiers.RetrialReportIncomplete:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportBase.ReportIndentifiers.RetrialReportComplete:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Releasee
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportBase.ReportIndentifiers.RetrialErrorsByTN:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportBase.ReportIndentifiers.RetrailResultSumByDate:
				case ReportBase.ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
				//Callback Upcoming
				case ReportBase.ReportIndentifiers.CallbackUpcomming:
				//Wizard Request Callback
				case ReportBase.ReportIndentifiers.WizardRequestCallbackFailed:
				//Wizard Callback Abandonned
				case ReportBase.ReportIndentifiers.WizardCallbackAbandonned:
				//Wizard Forwarding
				case ReportBase.ReportIndentifiers.WizardFailedForwardCaller:
				//Wizard Callback
				case ReportBase.ReportIndentifiers.WizardCallbackFailed:
				//Wizard Call Outcome
				case ReportBase.ReportIndentifiers.WizardCallOutcome:
				//Call Costing
				case ReportBase.ReportIndentifiers.CallCostingSummary:
				case ReportBase.ReportIndentifiers.CallCostingSummaryByDate:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivity:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportBase.ReportIndentifiers.CallCostingDetail:
				case ReportBase.ReportIndentifiers.CallCostingDetailByDate:
				//Wizard Call Response
				case ReportBase.ReportIndentifiers.WizardCallResponse:
				case ReportBase.ReportIndentifiers.WizardCallResponseByDate:
				//Wizard Callback Management
				case ReportBase.ReportIndentifiers.WizardCallbackManagement:
				case ReportBase.ReportIndentifiers.WizardCallbackManagementByDate:
				//Consolidated Callback Upcoming
				case ReportBase.ReportIndentifiers.CallbackUpcommingConsolidated:
				//Dial By Name
				case ReportBase.ReportIndentifiers.DailByNameDayWeekly:
				case ReportBase.ReportIndentifiers.DailByNameMthly:
				case ReportBase.ReportIndentifiers.DailByNameConsolidated:
				//Direct Inward Dailing
				case ReportBase.ReportIndentifiers.DirectInwardDialingByRange:
				case ReportBase.ReportIndentifiers.DirectInwardDialingByRangeConsolidated:
				//Dynamic Call Manager(DCM)
				case ReportBase.ReportIndentifiers.DynamicCallManagerDetail:
				case ReportBase.ReportIndentifiers.DynamicCallManagerSumByContactType:
				case ReportBase.ReportIndentifiers.DynamicCallManagerSumByConversationResult:
				case ReportBase.ReportIndentifiers.DynamicCallManagerSumByListGroupMembers:
				case ReportBase.ReportIndentifiers.DynamicCallManagerConsolidated:
				//Third Party Call Control Service Statistics
				case ReportBase.ReportIndentifiers.TPCCServiceStatisticsByDate:
				case ReportBase.ReportIndentifiers.TPCCServiceStatisticsByDetail:
				case ReportBase.ReportIndentifiers.TPCCServiceStatisticsConsolidated:
				//Outbound Campaign Agent Activity
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityByAgent:
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityByTimeSlot:
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityConsolidated:
				//Outbound Campaign Dialer Activity
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByNumberReturned:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByResultCode:
				case ReportBase.ReportIndentifiers.OutboundCampaignDailerActivityByCampaignResultNumberOfCall:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByQueryAndResultCode:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByQuery:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityConsolidated:
				//Outbound Campaign Detail
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByMultipleCampaigns:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByCampaign:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByAgentFirstName:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByAgentLastName:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByAgentID:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByCampaignCallResult:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByHour:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityConsolidated:
				//Outbound Campaign Query
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByMultipleCampaigns:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByCampaign:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentID:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentLastName:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityConsolidated:
				//Outbound Campaign Query Agent Last Saved
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByQuery:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByAgentFirstName:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByAgentLastName:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByAgentID:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentConsolidated:

				//General Queue Fax Report
				case ReportBase.ReportIndentifiers.GeneralQueueFaxSumByDate:
				case ReportBase.ReportIndentifiers.GeneralQueueFaxSumByDateConsolidated:
				case ReportBase.ReportIndentifiers.GeneralQueueFaxSumByUser:
				// Message Waiting for Contact Centre
				case ReportBase.ReportIndentifiers.MessageWaitAgentSumByDate:
				case ReportBase.ReportIndentifiers.MessageWaitAgentSumByGroup:
				case ReportBase.ReportIndentifiers.MessageWaitAgentSumConsolidated:
				//Tranfering to Imaging Service Activity Report
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryByDate:
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryBySupervisor:
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryByUser:
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryConsolidated:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// GetDeviceTypeForReportIdentifier maps a report identifier, by its raw numeric value, to
		/// the device type that report is run against. The numbers are compared as plain integers,
		/// so renumbering either enum silently changes the result.
		/// </summary>
		static public DeviceTypes GetDeviceTypeForReportIdentifier(ReportBase.ReportIndentifiers eReportID)
		{
			switch (eReportID)
			{
				case (ReportBase.ReportIndentifiers)404:
					return (DeviceTypes)40;
				case (ReportBase.ReportIndentifiers)405:
					return (DeviceTypes)41;
				case (ReportBase.ReportIndentifiers)248:
				case (ReportBase.ReportIndentifiers)249:
				case (ReportBase.ReportIndentifiers)250:
				case (ReportBase.ReportIndentifiers)251:
					return (DeviceTypes)1;
				// Identifier 247 is listed here and in no later case, and C# forbids duplicate
				// case labels, so each identifier maps to exactly one device type.
				case (ReportBase.ReportIndentifiers)247:
				case (ReportBase.ReportIndentifiers)242:
					return (DeviceTypes)31;
				case (ReportBase.ReportIndentifiers)243:
				case (ReportBase.ReportIndentifiers)244:
				case (ReportBase.ReportIndentifiers)245:
				case (ReportBase.ReportIndentifiers)246:
					return (DeviceTypes)4;
				case (ReportBase.ReportIndentifiers)5:
				case (ReportBase.ReportIndentifiers)18:
				case (ReportBase.ReportIndentifiers)29:
				case (ReportBase.ReportIndentifiers)30:
				case (ReportBase.ReportIndentifiers)31:
				case (ReportBase.ReportIndentifiers)62:
				case (ReportBase.ReportIndentifiers)63:
				case (ReportBase.ReportIndentifiers)74:
				case (ReportBase.ReportIndentifiers)90:
				case (ReportBase.ReportIndentifiers)102:
				case (ReportBase.ReportIndentifiers)103:
				case (ReportBase.ReportIndentifiers)111:
				case (ReportBase.ReportIndentifiers)112:
				case (ReportBase.ReportIndentifiers)113:
				case (ReportBase.ReportIndentifiers)114:
				case (ReportBase.ReportIndentifiers)115:
				case (ReportBase.ReportIndentifiers)116:
				case (ReportBase.ReportIndentifiers)117:
				case (ReportBase.ReportIndentifiers)151:
				case (ReportBase.ReportIndentifiers)152:
				case (ReportBase.ReportIndentifiers)155:
				case (ReportBase.ReportIndentifiers)156:
				case (ReportBase.ReportIndentifiers)159:
				case (ReportBase.ReportIndentifiers)160:
				case (ReportBase.ReportIndentifiers)205:
				case (ReportBase.ReportIndentifiers)207:
				case (ReportBase.ReportIndentifiers)209:
				case (ReportBase.ReportIndentifiers)252:
				case (ReportBase.ReportIndentifiers)253:
				case (ReportBase.ReportIndentifiers)254:
				case (ReportBase.ReportIndentifiers)255:
				case (ReportBase.ReportIndentifiers)330:
					return (DeviceTypes)2;
				case (ReportBase.ReportIndentifiers)4:
				case (ReportBase.ReportIndentifiers)6:
				case (ReportBase.ReportIndentifiers)17:
				case (ReportBase.ReportIndentifiers)32:
				case (ReportBase.ReportIndentifiers)33:
				case (ReportBase.ReportIndentifiers)34:
				case (ReportBase.ReportIndentifiers)64:
				case (ReportBase.ReportIndentifiers)65:
				case (ReportBase.ReportIndentifiers)75:
				case (ReportBase.ReportIndentifiers)91:
				case (ReportBase.ReportIndentifiers)104:
				case (ReportBase.ReportIndentifiers)105:
				case (ReportBase.ReportIndentifiers)106:
				case (ReportBase.ReportIndentifiers)107:
				case (ReportBase.ReportIndentifiers)108:
				case (ReportBase.ReportIndentifiers)109:
				case (ReportBase.ReportIndentifiers)110:
				case (ReportBase.ReportIndentifiers)153:
				case (ReportBase.ReportIndentifiers)154:
				case (ReportBase.ReportIndentifiers)157:
				case (ReportBase.ReportIndentifiers)158:
				case (ReportBase.ReportIndentifiers)161:
				case (ReportBase.ReportIndentifiers)162:
				case (ReportBase.ReportIndentifiers)163:
				case (ReportBase.ReportIndentifiers)164:
				case (ReportBase.ReportIndentifiers)206:
				case (ReportBase.ReportIndentifiers)208:
				case (ReportBase.ReportIndentifiers)210:
				case (ReportBase.ReportIndentifiers)211:
				case (ReportBase.ReportIndentifiers)256:
				case (ReportBase.ReportIndentifiers)257:
				case (ReportBase.ReportIndentifiers)258:
				case (ReportBase.ReportIndentifiers)259:
				case (ReportBase.ReportIndentifiers)260:
				case (ReportBase.ReportIndentifiers)325:
				case (ReportBase.ReportIndentifiers)326:
				case (ReportBase.ReportIndentifiers)327:
				case (ReportBase.ReportIndentifiers)334:
				case (ReportBase.ReportIndentifiers)335:
				case (ReportBase.ReportIndentifiers)399:
				case (ReportBase.ReportIndentifiers)514:
				case (ReportBase.ReportIndentifiers)530:
				case (ReportBase.ReportIndentifiers)746:
					return (DeviceTypes)3;
				case (ReportBase.ReportIndentifiers)79:
				case (ReportBase.ReportIndentifiers)80:
				case (ReportBase.ReportIndentifiers)81:
				case (ReportBase.ReportIndentifiers)82:
				case (ReportBase.ReportIndentifiers)83:
				case (ReportBase.ReportIndentifiers)89:
				case (ReportBase.ReportIndentifiers)265:
				case (ReportBase.ReportIndentifiers)266:
				case (ReportBase.ReportIndentifiers)267:
				case (ReportBase.ReportIndentifiers)268:
				case (ReportBase.ReportIndentifiers)269:
				case (ReportBase.ReportIndentifiers)517:
				case (ReportBase.ReportIndentifiers)519:
				case (ReportBase.ReportIndentifiers)521:
				case (ReportBase.ReportIndentifiers)523:
				case (ReportBase.ReportIndentifiers)525:
				case (ReportBase.ReportIndentifiers)526:
					return (DeviceTypes)6;
				case (ReportBase.ReportIndentifiers)84:
				case (ReportBase.ReportIndentifiers)85:
				case (ReportBase.ReportIndentifiers)86:
				case (ReportBase.ReportIndentifiers)87:
				case (ReportBase.ReportIndentifiers)88:
				case (ReportBase.ReportIndentifiers)261:
				case (ReportBase.ReportIndentifiers)262:
				case (ReportBase.ReportIndentifiers)263:
				case (ReportBase.ReportIndentifiers)264:
				case (ReportBase.ReportIndentifiers)516:
				case (ReportBase.ReportIndentifiers)518:
				case (ReportBase.ReportIndentifiers)520:
				case (ReportBase.ReportIndentifiers)522:
				case (ReportBase.ReportIndentifiers)524:
					return (DeviceTypes)5;
				case (ReportBase.ReportIndentifiers)56:
				case (ReportBase.ReportIndentifiers)78:
				case (ReportBase.ReportIndentifiers)92:
				case (ReportBase.ReportIndentifiers)93:
				case (ReportBase.ReportIndentifiers)94:
				case (ReportBase.ReportIndentifiers)95:
				case (ReportBase.ReportIndentifiers)96:
				case (ReportBase.ReportIndentifiers)118:
				case (ReportBase.ReportIndentifiers)126:
				case (ReportBase.ReportIndentifiers)127:
				case (ReportBase.ReportIndentifiers)128:
				case (ReportBase.ReportIndentifiers)129:
				case (ReportBase.ReportIndentifiers)270:
				case (ReportBase.ReportIndentifiers)271:
				case (ReportBase.ReportIndentifiers)272:
				case (ReportBase.ReportIndentifiers)273:
				case (ReportBase.ReportIndentifiers)308:
				case (ReportBase.ReportIndentifiers)309:
				case (ReportBase.ReportIndentifiers)310:
				case (ReportBase.ReportIndentifiers)328:
				case (ReportBase.ReportIndentifiers)329:
				case (ReportBase.ReportIndentifiers)337:
				case (ReportBase.ReportIndentifiers)339:
				case (ReportBase.ReportIndentifiers)343:
				case (ReportBase.ReportIndentifiers)344:
				case (ReportBase.ReportIndentifiers)345:
				case (ReportBase.ReportIndentifiers)346:
				case (ReportBase.ReportIndentifiers)347:
				case (ReportBase.ReportIndentifiers)354:
				case (ReportBase.ReportIndentifiers)355:
				case (ReportBase.ReportIndentifiers)356:
				case (ReportBase.ReportIndentifiers)363:
				case (ReportBase.ReportIndentifiers)364:
				case (ReportBase.ReportIndentifiers)367:
				case (ReportBase.ReportIndentifiers)369:
				case (ReportBase.ReportIndentifiers)370:
				case (ReportBase.ReportIndentifiers)390:
				case (ReportBase.ReportIndentifiers)391:
				case (ReportBase.ReportIndentifiers)728:
					return (DeviceTypes)7;
				case (ReportBase.ReportIndentifiers)57:
				case (ReportBase.ReportIndentifiers)97:
				case (ReportBase.ReportIndentifiers)98:
				case (ReportBase.ReportIndentifiers)99:
				case (ReportBase.ReportIndentifiers)100:
				case (ReportBase.ReportIndentifiers)101:
				case (ReportBase.ReportIndentifiers)119:
				case (ReportBase.ReportIndentifiers)120:
				case (ReportBase.ReportIndentifiers)121:
				case (ReportBase.ReportIndentifiers)122:
				case (ReportBase.ReportIndentifiers)123:
				case (ReportBase.ReportIndentifiers)124:
				case (ReportBase.ReportIndentifiers)125:
				case (ReportBase.ReportIndentifiers)200:
				case (ReportBase.ReportIndentifiers)201:
				case (ReportBase.ReportIndentifiers)274:
				case (ReportBase.ReportIndentifiers)275:
				case (ReportBase.ReportIndentifiers)276:
				case (ReportBase.ReportIndentifiers)277:
				case (ReportBase.ReportIndentifiers)278:
				case (ReportBase.ReportIndentifiers)311:
				case (ReportBase.ReportIndentifiers)312:
				case (ReportBase.ReportIndentifiers)313:
				case (ReportBase.ReportIndentifiers)332:
				case (ReportBase.ReportIndentifiers)333:
				case (ReportBase.ReportIndentifiers)338:
				case (ReportBase.ReportIndentifiers)340:
				case (ReportBase.ReportIndentifiers)348:
				case (ReportBase.ReportIndentifiers)349:
				case (ReportBase.ReportIndentifiers)350:
				case (ReportBase.ReportIndentifiers)351:
				case (ReportBase.ReportIndentifiers)352:
				case (ReportBase.ReportIndentifiers)353:
				case (ReportBase.ReportIndentifiers)357:
				case (ReportBase.ReportIndentifiers)358:
				case (ReportBase.ReportIndentifiers)359:
				case (ReportBase.ReportIndentifiers)360:
				case (ReportBase.ReportIndentifiers)365:
				case (ReportBase.ReportIndentifiers)366:
				case (ReportBase.ReportIndentifiers)368:
				case (ReportBase.ReportIndentifiers)384:
				case (ReportBase.ReportIndentifiers)385:
				case (ReportBase.ReportIndentifiers)386:
				case (ReportBase.ReportIndentifiers)387:
				case (ReportBase.ReportIndentifiers)400:
				case (ReportBase.ReportIndentifiers)401:
				case (ReportBase.ReportIndentifiers)402:
				case (ReportBase.ReportIndentifiers)408:
				case (ReportBase.ReportIndentifiers)414:
				case (ReportBase.ReportIndentifiers)527:
				case (ReportBase.ReportIndentifiers)726:
				case (ReportBase.ReportIndentifiers)735:
				case (ReportBase.ReportIndentifiers)737:
					return (DeviceTypes)8;
				case (ReportBase.ReportIndentifiers)45:
				case (ReportBase.ReportIndentifiers)46:
				case (ReportBase.ReportIndentifiers)55:
				case (ReportBase.ReportIndentifiers)131:
				case (ReportBase.ReportIndentifiers)143:
				case (ReportBase.ReportIndentifiers)144:
				case (ReportBase.ReportIndentifiers)284:
				case (ReportBase.ReportIndentifiers)285:
				case (ReportBase.ReportIndentifiers)286:
				case (ReportBase.ReportIndentifiers)287:
				case (ReportBase.ReportIndentifiers)288:
				case (ReportBase.ReportIndentifiers)323:
				case (ReportBase.ReportIndentifiers)324:
				case (ReportBase.ReportIndentifiers)403:
				case (ReportBase.ReportIndentifiers)407:
				case (ReportBase.ReportIndentifiers)397:
					return (DeviceTypes)10;
				case (ReportBase.ReportIndentifiers)43:
				case (ReportBase.ReportIndentifiers)44:
				case (ReportBase.ReportIndentifiers)130:
				case (ReportBase.ReportIndentifiers)141:
				case (ReportBase.ReportIndentifiers)142:
				case (ReportBase.ReportIndentifiers)280:
				case (ReportBase.ReportIndentifiers)281:
				case (ReportBase.ReportIndentifiers)282:
				case (ReportBase.ReportIndentifiers)283:
				case (ReportBase.ReportIndentifiers)314:
				case (ReportBase.ReportIndentifiers)316:
					return (DeviceTypes)9;
				case (ReportBase.ReportIndentifiers)1:
				case (ReportBase.ReportIndentifiers)7:
				case (ReportBase.ReportIndentifiers)8:
				case (ReportBase.ReportIndentifiers)15:
				case (ReportBase.ReportIndentifiers)20:
				case (ReportBase.ReportIndentifiers)22:
				case (ReportBase.ReportIndentifiers)23:
				case (ReportBase.ReportIndentifiers)24:
				case (ReportBase.ReportIndentifiers)25:
				case (ReportBase.ReportIndentifiers)35:
				case (ReportBase.ReportIndentifiers)41:
				case (ReportBase.ReportIndentifiers)47:
				case (ReportBase.ReportIndentifiers)49:
				case (ReportBase.ReportIndentifiers)51:
				case (ReportBase.ReportIndentifiers)53:
				case (ReportBase.ReportIndentifiers)76:
				case (ReportBase.ReportIndentifiers)137:
				case (ReportBase.ReportIndentifiers)138:
				case (ReportBase.ReportIndentifiers)139:
				case (ReportBase.ReportIndentifiers)145:
				case (ReportBase.ReportIndentifiers)147:
				case (ReportBase.ReportIndentifiers)174:
				case (ReportBase.ReportIndentifiers)175:
				case (ReportBase.ReportIndentifiers)176:
				case (ReportBase.ReportIndentifiers)177:
				case (ReportBase.ReportIndentifiers)178:
				case (ReportBase.ReportIndentifiers)179:
				case (ReportBase.ReportIndentifiers)192:
				case (ReportBase.ReportIndentifiers)193:
				case (ReportBase.ReportIndentifiers)194:
				case (ReportBase.ReportIndentifiers)195:
				case (ReportBase.ReportIndentifiers)196:
				case (ReportBase.ReportIndentifiers)197:
				case (ReportBase.ReportIndentifiers)198:
				case (ReportBase.ReportIndentifiers)199:
				case (ReportBase.ReportIndentifiers)202:
				case (ReportBase.ReportIndentifiers)221:
				case (ReportBase.ReportIndentifiers)222:
				case (ReportBase.ReportIndentifiers)223:
				case (ReportBase.ReportIndentifiers)224:
				case (ReportBase.ReportIndentifiers)225:
				case (ReportBase.ReportIndentifiers)226:
				case (ReportBase.ReportIndentifiers)289:
				case (ReportBase.ReportIndentifiers)290:
				case (ReportBase.ReportIndentifiers)291:
				case (ReportBase.ReportIndentifiers)292:
				case (ReportBase.ReportIndentifiers)406:
				case (ReportBase.ReportIndentifiers)409:
				case (ReportBase.ReportIndentifiers)410:
				case (ReportBase.ReportIndentifiers)415:
				case (ReportBase.ReportIndentifiers)416:
				case (ReportBase.ReportIndentifiers)528:
					return (DeviceTypes)11;
				case (ReportBase.ReportIndentifiers)2:
				case (ReportBase.ReportIndentifiers)3:
				case (ReportBase.ReportIndentifiers)9:
				case (ReportBase.ReportIndentifiers)10:
				case (ReportBase.ReportIndentifiers)11:
				case (ReportBase.ReportIndentifiers)12:
				case (ReportBase.ReportIndentifiers)13:
				case (ReportBase.ReportIndentifiers)14:
				case (ReportBase.ReportIndentifiers)21:
				case (ReportBase.ReportIndentifiers)26:
				case (ReportBase.ReportIndentifiers)27:
				case (ReportBase.ReportIndentifiers)28:
				case (ReportBase.ReportIndentifiers)36:
				case (ReportBase.ReportIndentifiers)42:
				case (ReportBase.ReportIndentifiers)48:
				case (ReportBase.ReportIndentifiers)50:
				case (ReportBase.ReportIndentifiers)52:
				case (ReportBase.ReportIndentifiers)58:
				case (ReportBase.ReportIndentifiers)77:
				case (ReportBase.ReportIndentifiers)132:
				case (ReportBase.ReportIndentifiers)133:
				case (ReportBase.ReportIndentifiers)134:
				case (ReportBase.ReportIndentifiers)135:
				case (ReportBase.ReportIndentifiers)136:
				case (ReportBase.ReportIndentifiers)140:
				case (ReportBase.ReportIndentifiers)146:
				case (ReportBase.ReportIndentifiers)148:
				case (ReportBase.ReportIndentifiers)149:
				case (ReportBase.ReportIndentifiers)150:
				case (ReportBase.ReportIndentifiers)165:
				case (ReportBase.ReportIndentifiers)166:
				case (ReportBase.ReportIndentifiers)167:
				case (ReportBase.ReportIndentifiers)168:
				case (ReportBase.ReportIndentifiers)169:
				case (ReportBase.ReportIndentifiers)170:
				case (ReportBase.ReportIndentifiers)171:
				case (ReportBase.ReportIndentifiers)172:
				case (ReportBase.ReportIndentifiers)173:
				case (ReportBase.ReportIndentifiers)180:
				case (ReportBase.ReportIndentifiers)181:
				case (ReportBase.ReportIndentifiers)182:
				case (ReportBase.ReportIndentifiers)183:
				case (ReportBase.ReportIndentifiers)184:
				case (ReportBase.ReportIndentifiers)185:
				case (ReportBase.ReportIndentifiers)186:
				case (ReportBase.ReportIndentifiers)187:
				case (ReportBase.ReportIndentifiers)188:
				case (ReportBase.ReportIndentifiers)189:
				case (ReportBase.ReportIndentifiers)190:
				case (ReportBase.ReportIndentifiers)191:
				case (ReportBase.ReportIndentifiers)203:
				case (ReportBase.ReportIndentifiers)204:
				case (ReportBase.ReportIndentifiers)212:
				case (ReportBase.ReportIndentifiers)213:
				case (ReportBase.ReportIndentifiers)214:
				case (ReportBase.ReportIndentifiers)215:
				case (ReportBase.ReportIndentifiers)216:
				case (ReportBase.ReportIndentifiers)217:
				case (ReportBase.ReportIndentifiers)218:
				case (ReportBase.ReportIndentifiers)219:
				case (ReportBase.ReportIndentifiers)220:
				case (ReportBase.ReportIndentifiers)293:
				case (ReportBase.ReportIndentifiers)294:
				case (ReportBase.ReportIndentifiers)295:
				case (ReportBase.ReportIndentifiers)296:
				case (ReportBase.ReportIndentifiers)297:
				case (ReportBase.ReportIndentifiers)331:
				case (ReportBase.ReportIndentifiers)411:
				case (ReportBase.ReportIndentifiers)412:
				case (ReportBase.ReportIndentifiers)413:
				case (ReportBase.ReportIndentifiers)515:
				case (ReportBase.ReportIndentifiers)529:
				case (ReportBase.ReportIndentifiers)747:
				case (ReportBase.ReportIndentifiers)752:
					return (DeviceTypes)12;
				case (ReportBase.ReportIndentifiers)66:
				case (ReportBase.ReportIndentifiers)67:
				case (ReportBase.ReportIndentifiers)68:
				case (ReportBase.ReportIndentifiers)69:
				case (ReportBase.ReportIndentifiers)70:
				case (ReportBase.ReportIndentifiers)71:
				case (ReportBase.ReportIndentifiers)72:
				case (ReportBase.ReportIndentifiers)73:
					return (DeviceTypes)13;
				case (ReportBase.ReportIndentifiers)39:
				case (ReportBase.ReportIndentifiers)40:
				case (ReportBase.ReportIndentifiers)54:
				case (ReportBase.ReportIndentifiers)59:
				case (ReportBase.ReportIndentifiers)303:
				case (ReportBase.ReportIndentifiers)304:
				case (ReportBase.ReportIndentifiers)305:
				case (ReportBase.ReportIndentifiers)306:
				case (ReportBase.ReportIndentifiers)307:
				case (ReportBase.ReportIndentifiers)317:
				case (ReportBase.ReportIndentifiers)318:
				case (ReportBase.ReportIndentifiers)319:
				case (ReportBase.ReportIndentifiers)320:
				case (ReportBase.ReportIndentifiers)375:
				case (ReportBase.ReportIndentifiers)381:
				case (ReportBase.ReportIndentifiers)382:
					return (DeviceTypes)15;
				case (ReportBase.ReportIndentifiers)37:
				case (ReportBase.ReportIndentifiers)38:
				case (ReportBase.ReportIndentifiers)299:
				case (ReportBase.ReportIndentifiers)300:
				case (ReportBase.ReportIndentifiers)301:
				case (ReportBase.ReportIndentifiers)302:
				case (ReportBase.ReportIndentifiers)321:
				case (ReportBase.ReportIndentifiers)322:
				case (ReportBase.ReportIndentifiers)371:
				case (ReportBase.ReportIndentifiers)376:
				case (ReportBase.ReportIndentifiers)383:
					return (DeviceTypes)14;
				case (ReportBase.ReportIndentifiers)279:
				case (ReportBase.ReportIndentifiers)336:
				case (ReportBase.ReportIndentifiers)341:
				case (ReportBase.ReportIndentifiers)342:
				case (ReportBase.ReportIndentifiers)362:
				case (ReportBase.ReportIndentifiers)388:
					return (DeviceTypes)31;
				case (ReportBase.ReportIndentifiers)298:
				case (ReportBase.ReportIndentifiers)315:
					return (DeviceTypes)29;
				case (ReportBase.ReportIndentifiers)398:
					return (DeviceTypes)32;
				case (ReportBase.ReportIndentifiers)380:
					return (DeviceTypes)38;
				case (ReportBase.ReportIndentifiers)379:
					return (DeviceTypes)37;
				case (ReportBase.ReportIndentifiers)378:
					return (DeviceTypes)36;
				case (ReportBase.ReportIndentifiers)377:
					return (DeviceTypes)39;
				case (ReportBase.ReportIndentifiers)373:
					return (DeviceTypes)34;
				case (ReportBase.ReportIndentifiers)372:
					return (DeviceTypes)33;
				case (ReportBase.ReportIndentifiers)374:
					return (DeviceTypes)35;
				case (ReportBase.ReportIndentifiers)738:
					return (DeviceTypes)48;
				// An identifier with no mapping throws rather than returning a default. Both
				// IsGroupReport overloads that take an identifier therefore throw for such reports
				// too.
				default:
					throw new InvalidReportIdentifierException(rm.GetString("INVALIDREPORTIDENTIFIER"));
			}
		}

		/// <summary>
		/// This overload first resolves the device type for the identifier and then checks that
		/// type, so it throws whenever the identifier has no mapping.
		/// </summary>
		static public bool IsGroupReport(ReportBase.ReportIndentifiers eReportID)
		{
			DeviceTypes eDeviceType = ReportStandard.GetDeviceTypeForReportIdentifier(eReportID);
			return ReportStandard.IsGroupReport(eDeviceType, true);
		}

		/// <summary>
		/// The result depends only on the device type, and bOn does not affect it.
		/// </summary>
		static public bool IsGroupReport(DeviceTypes eDeviceType, bool bOn)
		{
			switch (eDeviceType)
			{
				case DeviceTypes.GroupExtension:
				case DeviceTypes.FilteredGroup:
				case DeviceTypes.UCDGroup:
				case DeviceTypes.UCDGroupExtension:
				case DeviceTypes.ListGroup:
				case DeviceTypes.ListGroupExtension:
				case DeviceTypes.AccessCodeGroup:
				case DeviceTypes.ServicesGroup:
				case DeviceTypes.DNIS:
				case DeviceTypes.CampaignQuery:
				case DeviceTypes.EmailService:
				case DeviceTypes.MultiFunctionMailbox:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Only Email_CategoryToInbox may have its end time before its start time without the
		/// over-midnight flag.
		/// </summary>
		static public bool AllowsEndTimeBeforeStartTime(ReportBase.ReportIndentifiers eReportID)
		{
			switch (eReportID)
			{
				case ReportBase.ReportIndentifiers.Email_CategoryToInbox:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Supports answers whether a report offers a given option. A property value not covered by
		/// this switch returns false.
		/// </summary>
		static public bool Supports(SupportedProperties eProperty, ReportBase.ReportIndentifiers eReportIdentifier)
		{
			switch (eProperty)
			{
				case SupportedProperties.EndDate:
					return ReportStandard.SupportsEndDate(eReportIdentifier);
				case SupportedProperties.EndInterval:
					return ReportStandard.SupportsEndInterval(eReportIdentifier);
				case SupportedProperties.OverMidnight:
					return ReportStandard.SupportsOverMidnight(eReportIdentifier);
				case SupportedProperties.PeriodInterval:
					return ReportStandard.SupportsPeriodInterval(eReportIdentifier);
				case SupportedProperties.StartInterval:
					return ReportStandard.SupportsStartInterval(eReportIdentifier);
				case SupportedProperties.WeekDays:
					return ReportStandard.SupportsWeekDays(eReportIdentifier);
				default:
					return false;
			}
		}

		/// <summary>
		/// SupportsEndInterval works by exclusion. The reports listed return false, and every other
		/// identifier, including any added to the enum later, returns true.
		/// </summary>
		static private bool SupportsEndInterval(ReportBase.ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryByDate:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//consolidated
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				//consolidated
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:

				
				//CallerID Devices
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportBase.ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByHour:
				//Extensions
				case ReportBase.ReportIndentifiers.ExtensionDetailByInterval:
				case ReportBase.ReportIndentifiers.ExtensionDetailByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportBase.ReportIndentifiers.ExtensionDetailByDate:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportBase.ReportIndentifiers.RetrialReportIncomplete:
				case ReportBase.ReportIndentifiers.RetrialReportComplete:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportBase.ReportIndentifiers.RetrialErrorsByTN:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportBase.ReportIndentifiers.RetrailResultSumByDate:
				case ReportBase.ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// SupportsStartInterval uses the same exclusion list as SupportsEndInterval, and
		/// SupportsOverMidnight relies on both. Change the two lists together, or over-midnight
		/// support will follow whichever list is stricter.
		/// </summary>
		static private bool SupportsStartInterval(ReportBase.ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryByDate:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//consolidated
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				//consolidated
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//CallerID Devices
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportBase.ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByHour:
				//Extensions
				case ReportBase.ReportIndentifiers.ExtensionDetailByInterval:
				case ReportBase.ReportIndentifiers.ExtensionDetailByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportBase.ReportIndentifiers.ExtensionDetailByDate:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportBase.ReportIndentifiers.RetrialReportIncomplete:
				case ReportBase.ReportIndentifiers.RetrialReportComplete:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportBase.ReportIndentifiers.RetrialErrorsByTN:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportBase.ReportIndentifiers.RetrailResultSumByDate:
				case ReportBase.ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// Every report supports an end date.
		/// </summary>
		static private bool SupportsEndDate(ReportBase.ReportIndentifiers eReportIdentifier)
		{
			return true;
		}

		static private bool SupportsOverMidnight(ReportBase.ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryIndividual:
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryByDate:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//Account Code Call Detail Activity - Call Costing
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummaryByNumberDiged:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummaryByAccessCodeGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummaryByOutgoingGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCall:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCallByAccessCodeGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCallByOutgoingGroup:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//CallerID Devices
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportBase.ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByHour:
				//Extensions
				case ReportBase.ReportIndentifiers.ExtensionDetailByInterval:
				case ReportBase.ReportIndentifiers.ExtensionDetailByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportBase.ReportIndentifiers.ExtensionDetailByDate:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportBase.ReportIndentifiers.RetrialReportIncomplete:
				case ReportBase.ReportIndentifiers.RetrialReportComplete:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportBase.ReportIndentifiers.RetrialErrorsByTN:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportBase.ReportIndentifiers.RetrailResultSumByDate:
				case ReportBase.ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
				//Callback Upcoming
				case ReportBase.ReportIndentifiers.CallbackUpcomming:
				//Wizard Request Callback
				case ReportBase.ReportIndentifiers.WizardRequestCallbackFailed:
				//Wizard Callback Abandonned
				case ReportBase.ReportIndentifiers.WizardCallbackAbandonned:
				//Wizard Forwarding
				case ReportBase.ReportIndentifiers.WizardFailedForwardCaller:
				//Wizard Callback
				case ReportBase.ReportIndentifiers.WizardCallbackFailed:
				//Wizard Call Outcome
				case ReportBase.ReportIndentifiers.WizardCallOutcome:
				//Call Costing
				case ReportBase.ReportIndentifiers.CallCostingSummary:
				case ReportBase.ReportIndentifiers.CallCostingSummaryByDate:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivity:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportBase.ReportIndentifiers.CallCostingDetail:
				case ReportBase.ReportIndentifiers.CallCostingDetailByDate:
				//Wizard Call Response
				case ReportBase.ReportIndentifiers.WizardCallResponse:
				case ReportBase.ReportIndentifiers.WizardCallResponseByDate:
				//Wizard Callback Management
				case ReportBase.ReportIndentifiers.WizardCallbackManagement:
				case ReportBase.ReportIndentifiers.WizardCallbackManagementByDate:
					// Every report in this list is refused over-midnight outright, whatever
					// SupportsStartInterval and SupportsEndInterval say for it.
					return false;		
				default:
					// Reports not named above get over-midnight only if they are not call costing
					// reports and also support both a start and an end interval. A report that
					// loses either interval option loses over-midnight with it.
					return !IsCallCostingReport(eReportIdentifier) && SupportsStartInterval(eReportIdentifier) && SupportsEndInterval(eReportIdentifier);
			}
		}

		/// <summary>
		/// Only SupportsOverMidnight consults this list, in its default branch, so adding an
		/// identifier here takes the over-midnight option away from that report.
		/// </summary>
		static bool IsCallCostingReport(ReportBase.ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//CallerID Call Costing Detail Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:

				//Account Code Call Detail Activity - Call Costing
				case ReportBase.ReportIndentifiers.AccountCodeCallDetailActivity:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetail:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCall:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCallByAccessCodeGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCallByOutgoingGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCosting:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummary:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummaryByAccessCodeGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummaryByOutgoingGroup:
				//Call Costing
				case ReportBase.ReportIndentifiers.CallCostingSummary:
				case ReportBase.ReportIndentifiers.CallCostingSummaryByDate:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivity:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportBase.ReportIndentifiers.CallCostingDetail:
				case ReportBase.ReportIndentifiers.CallCostingDetailByDate:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// SupportsPeriodInterval works by exclusion. The listed reports return false, and any
		/// unlisted identifier supports a period interval. Update uses this to decide whether the
		/// period column is written.
		/// </summary>
		static private bool SupportsPeriodInterval(ReportBase.ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Agent ASA Summary
				case ReportBase.ReportIndentifiers.AgentASASummary:
				case ReportBase.ReportIndentifiers.AgentASASummaryConsolidated:
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedAnsweredByAgent:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedAnsweredBySupervisor:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedOverflowed:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedFollow:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedDisconnectedWhileRinging:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedDisconnectedWhileWaiting:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedOngoingAfterInterval:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrived:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAnsweredByAgent:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAnsweredBySupervisor:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminatedOverflowed:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandoned:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandonedInDelayQWhileRinding:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandonedInDelayQWhileWaiting:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandonedDefiniteWithAsa:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsTerminated:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryByDate:
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryIndividual:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnly:
				//Consolidated
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportBase.ReportIndentifiers.TrunkTrafficInbound:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutbound:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetail:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummary:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueInbound:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueOutbound:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportBase.ReportIndentifiers.TrunkQueueDetail:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueSummary:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportBase.ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//Account Code Call Detail Activity - Call Costing
				case ReportBase.ReportIndentifiers.AccountCodeCallDetailActivity:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetail:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCall:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCallByAccessCodeGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingDetailCallByOutgoingGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCosting:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummary:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummaryByAccessCodeGroup:
				case ReportBase.ReportIndentifiers.AccountCodeCallCostingSummaryByOutgoingGroup:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//CallerID Devices
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnly:
				//Consolidated
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportBase.ReportIndentifiers.VoiceMailDailyTraffic:
				case ReportBase.ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailDailySummary:
				case ReportBase.ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummary:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByHour:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByLocation:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxDetailByCallerID:
				case ReportBase.ReportIndentifiers.VoiceMailMailboxCallerIDDetail:
				//-----------------------------------------------------------------
				//Extensions
				case ReportBase.ReportIndentifiers.ExtensionDetailByInterval:
				case ReportBase.ReportIndentifiers.ExtensionDetailByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportBase.ReportIndentifiers.ExtensionDetailByDate:
				case ReportBase.ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//-----------------------------------------------------------------
				//Queue Handling by Interval
				case ReportBase.ReportIndentifiers.QueueHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.GroupQueueHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.QueueHandlingByIntervalWithConferenceTransfer:
				//Retrials
				case ReportBase.ReportIndentifiers.RetrialReportIncomplete:
				case ReportBase.ReportIndentifiers.RetrialReportComplete:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportBase.ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportBase.ReportIndentifiers.RetrialErrorsByTN:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportBase.ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportBase.ReportIndentifiers.RetrailResultSumByDate:
				case ReportBase.ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportBase.ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportBase.ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportBase.ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
				//Callback Upcoming
				case ReportBase.ReportIndentifiers.CallbackUpcomming:
				//Wizard Request Callback
				case ReportBase.ReportIndentifiers.WizardRequestCallbackFailed:
				//Wizard Callback Abandonned
				case ReportBase.ReportIndentifiers.WizardCallbackAbandonned:
				//Wizard Forwarding
				case ReportBase.ReportIndentifiers.WizardFailedForwardCaller:
				//Wizard Callback
				case ReportBase.ReportIndentifiers.WizardCallbackFailed:
				//Wizard Call Outcome
				case ReportBase.ReportIndentifiers.WizardCallOutcome:
				//Call Costing
				case ReportBase.ReportIndentifiers.CallCostingSummary:
				case ReportBase.ReportIndentifiers.CallCostingSummaryByDate:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivity:
				case ReportBase.ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportBase.ReportIndentifiers.CallCostingDetail:
				case ReportBase.ReportIndentifiers.CallCostingDetailByDate:
				//Wizard Call Response
				case ReportBase.ReportIndentifiers.WizardCallResponse:
				case ReportBase.ReportIndentifiers.WizardCallResponseByDate:
				//Wizard Callback Management
				case ReportBase.ReportIndentifiers.WizardCallbackManagement:
				case ReportBase.ReportIndentifiers.WizardCallbackManagementByDate:
				//Dial By Name
				case ReportBase.ReportIndentifiers.DailByNameDayWeekly:
				case ReportBase.ReportIndentifiers.DailByNameMthly:
				case ReportBase.ReportIndentifiers.DailByNameConsolidated:
				//Direct Inward Dailing
				case ReportBase.ReportIndentifiers.DirectInwardDialingByRange:
				case ReportBase.ReportIndentifiers.DirectInwardDialingByRangeConsolidated:
				//Dynamic Call Manager(DCM)
				case ReportBase.ReportIndentifiers.DynamicCallManagerDetail:
				case ReportBase.ReportIndentifiers.DynamicCallManagerSumByContactType:
				case ReportBase.ReportIndentifiers.DynamicCallManagerSumByConversationResult:
				case ReportBase.ReportIndentifiers.DynamicCallManagerSumByListGroupMembers:
				case ReportBase.ReportIndentifiers.DynamicCallManagerConsolidated:
				//In Queue Agent Statistics
				case ReportBase.ReportIndentifiers.InQueueAgentStatisticsDetail:
				case ReportBase.ReportIndentifiers.InQueueAgentStatisticsSummary:
				case ReportBase.ReportIndentifiers.InQueueAgentStatisticsConsolidated:
				//Focus Operator Queue Statistics
				case ReportBase.ReportIndentifiers.FocusOperatorQueueByDate:
				case ReportBase.ReportIndentifiers.FocusOperatorQueueByGroup:
				case ReportBase.ReportIndentifiers.FocusOperatorQueueConsolidated:
				//Outbound Agent Statistics
				case ReportBase.ReportIndentifiers.OutboundAgentStatisticsDetail:
				case ReportBase.ReportIndentifiers.OutboundAgentStatisticsSummary:
				case ReportBase.ReportIndentifiers.OutboundAgentStatisticsConsolidated:
				//Third Party Call Control Service Statistics
				case ReportBase.ReportIndentifiers.TPCCServiceStatisticsByDate:
				case ReportBase.ReportIndentifiers.TPCCServiceStatisticsByDetail:
				case ReportBase.ReportIndentifiers.TPCCServiceStatisticsConsolidated:
				//Outbound Campaign Agent Activity
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityByAgent:
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityByTimeSlot:
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignAgentActivityConsolidated:
				//Outbound Campaign Dialer Activity
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByNumberReturned:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByResultCode:
				case ReportBase.ReportIndentifiers.OutboundCampaignDailerActivityByCampaignResultNumberOfCall:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByQueryAndResultCode:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityByQuery:
				case ReportBase.ReportIndentifiers.OutboundCampaignDialerActivityConsolidated:
				//Outbound Campaign Detail
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByMultipleCampaigns:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByCampaign:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByAgentFirstName:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByAgentLastName:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByAgentID:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByCampaignCallResult:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityByHour:
				case ReportBase.ReportIndentifiers.OutboundCampaignDetailActivityConsolidated:
				//Outbound Campaign Query
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByMultipleCampaigns:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByCampaign:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentID:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentLastName:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryActivityConsolidated:
				//Outbound Campaign Query Agent Last Saved
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByQuery:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByAgentFirstName:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByAgentLastName:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByAgentID:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentByDate:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryAgentConsolidated:
				//Outbound Campaign Query Database Last Saved
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryDatabaseByQuery:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryDatabaseByLastName:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryDatabaseByLastUpdated:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryDatabaseByResult:
				case ReportBase.ReportIndentifiers.OutboundCampaignQueryDatabaseConsolidated:
				//E-mail
				case ReportBase.ReportIndentifiers.EmailAgentUsageByIndividual:
				case ReportBase.ReportIndentifiers.EmailGeneralUsageByIndividual:
				case ReportBase.ReportIndentifiers.EmailUsageByDate:

				//Skill Performance
				case ReportBase.ReportIndentifiers.SkillPerformanceFactsByDate:
				case ReportBase.ReportIndentifiers.SkillPerformanceFactsByGroup:
				case ReportBase.ReportIndentifiers.SkillPerformanceFactsByQueue:
				case ReportBase.ReportIndentifiers.SkillPerformanceFactsConsolidated:
				case ReportBase.ReportIndentifiers.SkillPerformanceCampaignFactsByDate:
				case ReportBase.ReportIndentifiers.SkillPerformanceCampaignFactsByCampaign:
				case ReportBase.ReportIndentifiers.SkillPerformanceCampaignFactsByQuery:
				case ReportBase.ReportIndentifiers.SkillPerformanceCampaignFactsQueue:
				case ReportBase.ReportIndentifiers.SkillPerformanceCampaignFactsConsolidated:
				case ReportBase.ReportIndentifiers.SkillPerformanceViewReport:
				//30 Minutes
				case ReportBase.ReportIndentifiers.SkillPerformanceFactsByGroup30Minutes:
				case ReportBase.ReportIndentifiers.SkillPerformanceFactsByGroupConsolidated30Minutes:
				case ReportBase.ReportIndentifiers.SkillPerformanceCampaignFactsByQuery30Minutes:
				case ReportBase.ReportIndentifiers.SkillPerformanceCampaignFactsByQueryConsolidated30Minutes:

				//General Queue Fax Report
				case ReportBase.ReportIndentifiers.GeneralQueueFaxSumByDate:
				case ReportBase.ReportIndentifiers.GeneralQueueFaxSumByDateConsolidated:
				case ReportBase.ReportIndentifiers.GeneralQueueFaxSumByUser:
				//Outbound Queued FAX Campaign Activity Report
				case ReportBase.ReportIndentifiers.OutboundFaxCampaignActivityAgent:
				case ReportBase.ReportIndentifiers.OutboundFaxCampaignActivityDay:
				case ReportBase.ReportIndentifiers.OutboundFaxCampaignActivityPerDay:
				case ReportBase.ReportIndentifiers.OutboundFaxCampaignActivityConsolidated:
				// Message Waiting for Contact Centre
				case ReportBase.ReportIndentifiers.MessageWaitAgentSumByDate:
				case ReportBase.ReportIndentifiers.MessageWaitAgentSumByGroup:
				case ReportBase.ReportIndentifiers.MessageWaitAgentSumConsolidated:
				//Tranfering to Imaging Service Activity Report
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryByDate:
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryBySupervisor:
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryByUser:
				case ReportBase.ReportIndentifiers.TransferringToImagingSummaryConsolidated:
				//Transmitted Queued FAX Campaign Activity Report
				case ReportBase.ReportIndentifiers.TransmittedFaxAgentCampaignActivitySumByAgent:
				case ReportBase.ReportIndentifiers.TransmittedFaxAgentCampaignActivitySumByDate:
				case ReportBase.ReportIndentifiers.TransmittedFaxAgentCampaignActivitySumConsolidated:
				//Transmitted Queued FAX Outbound Agent Activity Report
				case ReportBase.ReportIndentifiers.TransmittedFaxOutboundAgentActivitySumByAgent:
				case ReportBase.ReportIndentifiers.TransmittedFaxOutboundAgentActivitySumByDate:
				case ReportBase.ReportIndentifiers.TransmittedFaxOutboundAgentActivitySumConsolidated:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// SupportsWeekDays works by exclusion. Only the listed reports skip the weekday selection,
		/// and ValidateWeekDays uses this to decide whether at least one day is required.
		/// </summary>
		static private bool SupportsWeekDays(ReportBase.ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				case ReportBase.ReportIndentifiers.AgentASASummaryByDate:
				case ReportBase.ReportIndentifiers.AgentASASummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryByDate:
				case ReportBase.ReportIndentifiers.CallerIDCallSummaryConsolidated:
				case ReportBase.ReportIndentifiers.CallHandlingByIntervalCallsArrivedAnsweredByAgent:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnly:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportBase.ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyConsolidated:
				case ReportBase.ReportIndentifiers.QueueHandlingByIntervalOverflowed:
				case ReportBase.ReportIndentifiers.QueueHandlingByIntervalFiltered:
				case ReportBase.ReportIndentifiers.GroupQueueHandlingByIntervalFiltered:
					return false;
				default:
					return true;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Validate runs the checks in a fixed order, and the first failure throws. The date range
		/// is checked before the device, then the time range, the user and the weekdays, so an
		/// error message reflects only the first problem found.
		/// </summary>
		public void Validate()
		{
			ValidateDateRange();
			ValidateDeviceID();
			ValidateTimeRange();
			ValidateUserID();
			ValidateWeekDays();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// New reports start with a 15-minute period interval. Update sends that default for any
		/// report that supports a period interval and was not given another.
		/// </summary>
		private void InializeObject()
		{
			ReportPeriodIntervalKey = PeriodIntervals.Per15Minutes;
		}

		private void ValidateDateRange()
		{
			// Equal start and end dates pass this check, so a single-day range is allowed.
			// DateTime.Compare also compares the time of day, so on one date an earlier end time
			// fails.
			if (System.DateTime.Compare(m_StartDate, m_EndDate) > 0)
			{
				throw new InvalidDateRangeException(rm.GetString("FROMDATELATERTHENTODATE"));
			}
		}

		private void ValidateTimeRange()
		{
			if (!m_OverMidnight)
			{
				// This check runs only when the request does not span midnight. Over midnight, a
				// low interval above the high one is the expected shape, for example from a late
				// evening interval to an early morning one.
				if (!ReportStandard.AllowsEndTimeBeforeStartTime(m_ReportIdentifier) && (m_LowTimeIntervalKey > m_HighTimeIntervalKey))
				{
					throw new InvalidTimeRangeException(rm.GetString("TIMEFROMLATERTHENTIMETO"));
				}
			}
		}

		private void ValidateDeviceID()
		{
			// A device must be chosen. The empty Guid, which is what an unset DeviceKey holds, is
			// rejected.
			if (m_DeviceKey.Equals(System.Guid.Empty))
			{
				throw new InvalidDeviceIDException(rm.GetString("ATLEASTONEDN"));
			}
		}

		private void ValidateWeekDays()
		{
			// The weekday check applies only to reports that support weekday selection. For those,
			// turning all seven days off fails, and for the others the flags are not checked.
			if (SupportsWeekDays(m_ReportIdentifier))
			{
				// A new instance has every weekday flag false. A report that supports weekdays
				// must have at least one day set before Add, or validation throws.
				if (!m_IncludeDataForMon && !m_IncludeDataForTue && !m_IncludeDataForWed && !m_IncludeDataForThu && !m_IncludeDataForFri && !m_IncludeDataForSat && !m_IncludeDataForSun)
				{
					throw new MissingWeekDaysException(rm.GetString("ATLEASTONEWEEKDAY"));
				}
			}
		}
		#endregion

		#region Properties
		public System.DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}

		public System.DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; }
		}

		public bool IncludeDataForMon
		{
			get { return m_IncludeDataForMon; }
			set { m_IncludeDataForMon = value; }
		}

		public bool IncludeDataForTue
		{
			get { return m_IncludeDataForTue; }
			set { m_IncludeDataForTue = value; }
		}

		public bool IncludeDataForWed
		{
			get { return m_IncludeDataForWed; }
			set { m_IncludeDataForWed = value; }
		}

		public bool IncludeDataForThu
		{
			get { return m_IncludeDataForThu; }
			set { m_IncludeDataForThu = value; }
		}

		public bool IncludeDataForFri
		{
			get { return m_IncludeDataForFri; }
			set { m_IncludeDataForFri = value; }
		}

		public bool IncludeDataForSat
		{
			get { return m_IncludeDataForSat; }
			set { m_IncludeDataForSat = value; }
		}

		public bool IncludeDataForSun
		{
			get { return m_IncludeDataForSun; }
			set { m_IncludeDataForSun = value; }
		}

		public bool OverMidnight
		{
			get { return m_OverMidnight; }
			set { m_OverMidnight = value; }
		}

		public System.Guid DeviceKey
		{
			get { return m_DeviceKey; }
			set { m_DeviceKey = value; }
		}

		/// <summary>
		/// DeviceType is not derived from the report identifier here. Update writes whatever was
		/// last assigned, and GetDeviceTypeForReportIdentifier is a separate lookup.
		/// </summary>
		public DeviceTypes DeviceType
		{
			get { return m_DeviceType; }
			set { m_DeviceType = value; }
		}

		/// <summary>
		/// The low and high interval keys are compared by enum order in ValidateTimeRange, and
		/// Update writes them as integers.
		/// </summary>
		public TimeIntervals LowTimeIntervalKey
		{
			get { return m_LowTimeIntervalKey; }
			set { m_LowTimeIntervalKey = value; }
		}

		public TimeIntervals HighTimeIntervalKey
		{
			get { return m_HighTimeIntervalKey; }
			set { m_HighTimeIntervalKey = value; }
		}

		public PeriodIntervals ReportPeriodIntervalKey
		{
			get { return m_ReportPeriodIntervalKey; }
			set { m_ReportPeriodIntervalKey = value; }
		}

		public System.Guid FlexibleReportID
		{
			get { return m_FlexibleReport; }
			set { m_FlexibleReport = value; }
		}

		public short RenderType
		{
			get
			{
				return m_RenderType;
			}
			set
			{
				m_RenderType = value;
			}
		}
		#endregion

		#region Private Attributes
		private System.DateTime m_StartDate;
		private System.DateTime m_EndDate;
		private bool m_IncludeDataForMon, m_IncludeDataForTue, m_IncludeDataForWed, m_IncludeDataForThu, m_IncludeDataForFri, m_IncludeDataForSat, m_IncludeDataForSun;
		private bool m_OverMidnight;
		private System.Guid m_DeviceKey;
		private DeviceTypes m_DeviceType;
		private TimeIntervals m_LowTimeIntervalKey, m_HighTimeIntervalKey;
		private PeriodIntervals m_ReportPeriodIntervalKey;
		#endregion

		/// <summary>
		/// Supports dispatches on these values. A member added here without a matching case in
		/// Supports always reports false.
		/// </summary>
		public enum SupportedProperties
		{
			EndDate,
			EndInterval,
			OverMidnight,
			PeriodInterval,
			StartInterval,
			WeekDays,
		};
	}
}
