/*
 * Builds, checks and batches standard report requests, and answers questions about which report
 * options apply to each report identifier. Callers fill a ReportStandard through its properties
 * and pass it to Add, which stamps the request kind and time, runs Validate and queues the report
 * in a process-wide static collection. Update later swaps that collection out under the lock and
 * turns each report into a tblReport_Base row and a tblReport_Standard row in one typed dataset,
 * then sends the dataset in a single AddReports call. The static lookups are switch tables over
 * ReportIndentifiers: Supports routes each SupportedProperties value to one private table, and
 * Update and the validation steps read these tables to decide which fields are written or checked.
 * GetDeviceTypeForReportIdentifier maps raw identifier values to device types and throws for any
 * value it does not list.
 */
using System;
using System.Text;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// This class defines a report.
	/// </summary>
	public class ReportStandard : ReportBase, jaltaRen.Interfaces.IValidate
	{
		/// <summary>
		/// Each new instance gets its period interval preset by InializeObject, and every other
		/// field declared here keeps its CLR default. So dates are DateTime.MinValue, all seven
		/// week-day flags are false and DeviceKey is Guid.Empty until the caller sets them. An
		/// untouched instance therefore fails Validate at ValidateDeviceID. Its equal MinValue
		/// dates would pass the date check.
		/// </summary>
		public ReportStandard() 
		{
			// Runs before any caller code can set properties, so a ReportPeriodIntervalKey the
			// caller assigns afterwards replaces the default set here.
			InializeObject();
		}

		#region Static Methods
		/// <summary>
		/// This queue is static and shared by every caller in the process. Add fills it and Update
		/// takes it whole, both under m_ReportsLock.
		/// </summary>
		static private ReportStandardCollection m_Reports = new ReportStandardCollection();
		/// <summary>
		/// Dedicated lock object, readonly so every thread locks the same instance. m_Reports
		/// cannot serve as the lock because Update replaces it with a new collection: two threads
		/// could then lock different objects and both touch the queue at once.
		/// </summary>
		static private readonly object m_ReportsLock = new object();
		/// <summary>
		/// Stamps, checks and queues one report for the next Update. The report is changed in place
		/// before validation. A caller whose report fails Validate still sees ReportType,
		/// RequestDate and FlatRequestDate overwritten, but the exception leaves before the lock,
		/// so the report never reaches the queue.
		/// </summary>
		static public void Add(ReportStandard report)
		{
			// Every report queued here is tagged with the Standard member of SupportedReportTypes,
			// cast to short for the ReportType property, whatever value the caller had set before.
			report.ReportType = (short)jaltaRen.Lookup.SupportedReportTypes.Standard;
			// DateTime.Now is local time, so RequestDate reflects the clock and time zone of the
			// machine that calls Add, not of the service that later receives the batch.
			report.RequestDate = System.DateTime.Now;
			// The Date property keeps the day and zeroes the time of day. A request stamped at
			// 14:37:05 gets a FlatRequestDate of 00:00:00 on that same day, which gives a
			// day-level value next to the precise RequestDate.
			report.FlatRequestDate = report.RequestDate.Date;
			// Validation runs after the stamping and before the lock. A failing report throws
			// InvalidDateRangeException, InvalidDeviceIDException, InvalidTimeRangeException,
			// MissingWeekDaysException or whatever ValidateUserID throws straight to the caller,
			// and nothing is queued.
			report.Validate();

			// Only the append is locked. Stamping and validation above touch only the caller's
			// object, so they run outside the lock and do not hold up other threads calling Add or
			// Update.
			lock (m_ReportsLock)
			{
				// The report stays in this collection until an Update swaps the whole collection
				// out; no code in this class removes a single report from it.
				m_Reports.Add(report);
			}
		}

		/// <summary>
		/// Drains the whole queue and sends it in one service request. The steps run in a fixed
		/// order: take the batch under the lock, build rows outside it, call the service, then
		/// clear the taken batch in the finally block. With an empty queue the loop adds no rows,
		/// but the method still creates a client and sends a request holding an empty dataset.
		/// Exceptions from AddReports or CheckErrorsAndThrow reach the caller after the finally
		/// block runs.
		/// </summary>
		static public void Update()
		{
			// One typed dataset carries every report in the batch. Each report adds one row to
			// tblReport_Base and one to tblReport_Standard, so n queued reports give n rows in
			// each table.
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting ds = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// Turning EnforceConstraints off suspends the dataset's constraint checks while rows
			// are added. Standard rows can then be added without the checks that would otherwise
			// run at Rows.Add, even though some of their columns are set only for certain reports.
			ds.EnforceConstraints = false;

			// Local handle to the batch that this call owns once the swap below completes; from
			// then on no other thread reaches it through m_Reports.
			ReportStandardCollection reports;
			// The lock is held only for the swap, so Add never waits on row building or on the
			// network call further down.
			lock (m_ReportsLock)
			{
				// The swap hands this call the current collection and installs a fresh empty one
				// in the same locked step. An Add that runs while the service call is in flight
				// goes into the new collection and waits for the next Update, and two concurrent
				// Update calls never receive the same report.
				reports = m_Reports;
				m_Reports = new ReportStandardCollection();
			}
			// Rows are built in the batch's iteration order. For each report the base row is added
			// before the standard row that refers to it.
			foreach (ReportStandard standardReport in reports)
			{
				// CreateBaseTableRow builds the base row from the report against this same
				// dataset. It joins tblReport_Base here, before the matching standard row is even
				// created.
				ds.tblReport_Base.Rows.Add(standardReport.CreateBaseTableRow(ds));

				// NewtblReport_StandardRow gives a detached row with the table's schema. It is not
				// part of tblReport_Standard until Rows.Add below. An exception while filling it
				// leaves no partial standard row for this report, although the report's base row
				// is already in the dataset.
				jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_StandardRow standardReportRow = ds.tblReport_Standard.NewtblReport_StandardRow();

				// FKBaseReport carries the report's ReportUniqueID, which links this standard row
				// to the base row of the same report within the dataset.
				standardReportRow.FKBaseReport = standardReport.ReportUniqueID;
				// DeviceKey was non-empty when Add validated this report, because ValidateDeviceID
				// rejects Guid.Empty.
				standardReportRow.FKDevice = standardReport.DeviceKey;
				// Enum values are written as their underlying integers. DeviceType and both
				// time-interval keys are cast to int for the dataset columns, so renumbering any
				// of those enums changes what is stored for the same named value.
				standardReportRow.FKDeviceType = (int)standardReport.DeviceType;
				// The low and high interval keys are copied as they are. Validate already rejected
				// a low key above the high one unless OverMidnight was set or the identifier is
				// Email_CategoryToInbox.
				standardReportRow.FKHighTimeInterval = (int)standardReport.HighTimeIntervalKey;
				standardReportRow.FKLowTimeInterval = (int)standardReport.LowTimeIntervalKey;
				// FKReportPeriodInterval is written only for identifiers that
				// SupportsPeriodInterval accepts, which are those not in its list. For listed
				// identifiers the key is not sent and the column keeps the new row's default.
				// Example: TrunkTrafficInbound is listed, so its period interval is not written;
				// AgentASASummaryByDate is not listed, so its key (By_15_Minutes unless changed)
				// is written.
				if (ReportStandard.SupportsPeriodInterval(standardReport.ReportIdentifier))
				{
					standardReportRow.FKReportPeriodInterval = (int)standardReport.ReportPeriodIntervalKey;
				}
				// The seven week-day flags are copied whatever their values. For identifiers where
				// SupportsWeekDays returns false, Validate did not check them, so all seven may be
				// false here.
				standardReportRow.IncludeDataForFri = standardReport.IncludeDataForFri;
				standardReportRow.IncludeDataForMon = standardReport.IncludeDataForMon;
				standardReportRow.IncludeDataForSat = standardReport.IncludeDataForSat;
				standardReportRow.IncludeDataForSun = standardReport.IncludeDataForSun;
				standardReportRow.IncludeDataForThu = standardReport.IncludeDataForThu;
				standardReportRow.IncludeDataForTue = standardReport.IncludeDataForTue;
				standardReportRow.IncludeDataForWed = standardReport.IncludeDataForWed;
				// OverMidnight is copied without consulting SupportsOverMidnight. In Validate it
				// was used only to skip the low/high interval comparison.
				standardReportRow.OverMidnight = standardReport.OverMidnight;
				// Start and end dates are written only for a report with no schedule, where
				// ScheduleUniqueID equals Guid.Empty. A scheduled report sends no dates, and both
				// date columns keep the new row's default, although ValidateDateRange still
				// compared them in Add.
				if (standardReport.ScheduleUniqueID == System.Guid.Empty)
				{
					standardReportRow.EndDate = standardReport.EndDate;
					standardReportRow.StartDate = standardReport.StartDate;
				}

				// The standard row joins the table only after every column above has been set, so
				// the dataset never holds a half-filled standard row.
				ds.tblReport_Standard.Rows.Add(standardReportRow);
			}

			// The client is created from the service factory on every Update, and only after all
			// rows are built. An exception while building rows therefore leaves the method before
			// any service call is made.
			jaltaRen.Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService reportingClient = 
				jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			// One request carries the whole dataset, so a single AddReports call covers every
			// report queued since the previous Update, however many there were.
			jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest request = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();

			jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse response = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();
			// The namespace is set on the dataset just before it is attached to the request, so it
			// is part of the dataset the service receives. Changing this string changes the data
			// sent on every call.
			ds.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSStandardReport.xsd";
			request.ReportingDataSet = ds ;
			try
			{
				// AddReports returns the response object directly, so the method waits here until
				// the service answers or the call throws.
				response = reportingClient.AddReports(request);
				// The response is passed through CheckErrorsAndThrow before Update can return
				// normally. If that throws, the exception travels through the finally block below
				// to the caller.
				response.CheckErrorsAndThrow();
			}
			finally
			{
				// The batch taken above is cleared in the finally block, even when the
				// service call or CheckErrorsAndThrow throws. Reports that fail to send are
				// dropped, not kept for a retry, and the exception still reaches the caller.
				reports.Clear();
			}
		}


		/// <summary>
		/// Answers by membership in one fall-through case list. Every identifier named below
		/// returns true, and any other value returns false, including integers cast to the enum
		/// that name no member, so the method never throws. Nothing else in this class calls it.
		/// Adding or removing an identifier here changes neither what Update writes nor what
		/// Validate checks.
		/// </summary>
		public static bool IsRDLReport( ReportIndentifiers eReportID )
		{
			switch ( eReportID )
			{
				//Call Handling by Interval
				case ReportIndentifiers.CallsSummaryArrivedTerminated:
				// Each case label without a statement falls through to the shared return true at
				// the end. C# allows stacked labels only when the earlier labels have no
				// statements, so putting a statement between two labels would need its own return
				// or break.
				case ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				case ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//Call Detail Report
				case ReportIndentifiers.CallDetailLegsFiltered:
				// These call detail identifiers also appear in none of the Supports tables' lists,
				// so each Supports table reports true for them through its default branch.
				case ReportIndentifiers.CallDetailLegsTransferredFiltered:
				case ReportIndentifiers.CallDetailCallsFiltered:
				case ReportIndentifiers.CallDetailCallsTransferredFiltered:
				case ReportIndentifiers.CallDetailCallsTransferredCompleteFiltered:
				//Caller ID Call Summary
				case ReportIndentifiers.CallerIDCallSummaryIndividual:
				// CallerIDCallSummaryByDate is true here while both interval tables return false
				// for it. This list and the Supports tables are separate and do not constrain each
				// other.
				case ReportIndentifiers.CallerIDCallSummaryByDate:
				//Groups
				case ReportIndentifiers.GroupSummary:
				// The plain and Consolidated forms of each family are listed as separate labels. A
				// new Consolidated member added to the enum is not counted here until its own
				// label is added.
				case ReportIndentifiers.GroupSummaryByInterval:
				case ReportIndentifiers.GroupSummaryByHour:
				case ReportIndentifiers.GroupSummaryByDate:
				case ReportIndentifiers.GroupSummaryConsolidated:
				case ReportIndentifiers.GroupExtensionSummary:
				case ReportIndentifiers.GroupExtensionSummaryByInterval:
				case ReportIndentifiers.GroupExtensionSummaryByHour:
				case ReportIndentifiers.GroupExtensionDetailByHour:
				case ReportIndentifiers.GroupExtensionDetail:
				case ReportIndentifiers.GroupExtensionDetailByInterval:
				case ReportIndentifiers.GroupExtensionDetailByDate:
				case ReportIndentifiers.GroupExtensionSummaryByDate:
				//Group Number Dialed
				case ReportIndentifiers.GroupNumberDialedSummary:
				// Both the plain and the Consolidated Group Number Dialed identifiers are listed,
				// including the GroupDetail and NumberDetail forms that the interval tables leave
				// at true.
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				//Group Number Dialed Consolidated
				case ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:

				//Number by Device
				case ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				// The Number by Device identifiers include NumberDetailOnly and
				// NumberDetailOnlyByDate. The interval tables treat these two differently, listing
				// only the ByDate form.
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnly:

				//Number by Device  Consolidated
				case ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyConsolidated:
				//Trunks
				case ReportIndentifiers.TrunkTrafficInbound:
				// Trunk identifiers appear here even though SupportsPeriodInterval lists all of
				// them. A report can be true here and still send no period interval, because the
				// two answers come from unrelated tables.
				case ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportIndentifiers.TrunkTrafficOutbound:
				case ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportIndentifiers.TrunkTrafficDetail:
				case ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportIndentifiers.TrunkTrafficSummary:
				case ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportIndentifiers.TrunkQueueInbound:
				case ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportIndentifiers.TrunkQueueOutbound:
				case ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportIndentifiers.TrunkQueueDetail:
				case ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportIndentifiers.TrunkQueueSummary:
				case ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportIndentifiers.TrunkTrafficInboundByDevice:
				// The ByDevice trunk identifiers mirror the plain trunk block above label for
				// label. A trunk identifier added to one block is not added to the other
				// automatically.
				case ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueInboundByDevice:
				case ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueOutboundByDevice:
				case ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueDetailByDevice:
				case ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//VoiceMail Mailbox Activity
				case ReportIndentifiers.VoiceMailMailboxDetail:
				// VoiceMailMailboxDetail itself is listed here. In the interval tables only its
				// ByInterval and ByHour forms are listed, so the plain form keeps both intervals
				// there.
				case ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportIndentifiers.VoiceMailMailboxDetailByHour:
				case ReportIndentifiers.VoiceMailMailboxDetailByLocation:
				case ReportIndentifiers.VoiceMailMailboxDetailByCallerID:
				case ReportIndentifiers.VoiceMailMailboxCallerIDDetail:
				//CallerID Numbers Dialed
				case ReportIndentifiers.CallerIDNumberDialedSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				// The CallerID Numbers Dialed block includes the unqualified
				// CallerIDNumberDialedSummary, which the interval tables leave at true and
				// SupportsPeriodInterval lists.
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:

				//CallerID Numbers Dialed Consolidated
				case ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:

				//CallerID Devices
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnly:
				//CallerID Devices  Consolidated
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyConsolidated:

				//Voicemail daily activity
				case ReportIndentifiers.VoiceMailDailyTraffic:
				case ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportIndentifiers.VoiceMailDailySummary:
				case ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportIndentifiers.VoiceMailMailboxSummary:
				case ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//Extensions
				case ReportIndentifiers.ExtensionDetail:
				// The Extensions block covers the detail and heavy-hangup identifiers.
				// ExtensionDetail itself also counts, as the first label under its heading.
				case ReportIndentifiers.ExtensionDetailByInterval:
				case ReportIndentifiers.ExtensionDetailByHour:
				case ReportIndentifiers.ExtensionHeavyHangupSummary:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportIndentifiers.ExtensionDetailByDate:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportIndentifiers.RetrialReportIncomplete:
				// Every retrial identifier listed here is also listed in the interval,
				// over-midnight and period-interval tables, so each of those reports false for
				// them.
				case ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportIndentifiers.RetrialReportComplete:
				case ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Releasee
				case ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportIndentifiers.RetrialErrorsByTN:
				case ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportIndentifiers.RetrailResultSumByDate:
				case ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportIndentifiers.CallerIDCallCostingDetailActivity:
				// The CallerID call-costing identifiers here are the same ones IsCallCostingReport
				// lists under its CallerID headings.
				case ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
				//Callback Upcoming
				case ReportIndentifiers.CallbackUpcomming:
				//Wizard Request Callback
				case ReportIndentifiers.WizardRequestCallbackFailed:
				//Wizard Callback Abandonned
				case ReportIndentifiers.WizardCallbackAbandonned:
				//Wizard Forwarding
				case ReportIndentifiers.WizardFailedForwardCaller:
				//Wizard Callback
				case ReportIndentifiers.WizardCallbackFailed:
				//Wizard Call Outcome
				case ReportIndentifiers.WizardCallOutcome:
				//Call Costing
				case ReportIndentifiers.CallCostingSummary:
				// The Call Costing identifiers are true here and are also marked by
				// IsCallCostingReport. The two lists answer different questions and must be edited
				// separately.
				case ReportIndentifiers.CallCostingSummaryByDate:
				case ReportIndentifiers.CallCostingTrunkActivity:
				case ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportIndentifiers.CallCostingDetail:
				case ReportIndentifiers.CallCostingDetailByDate:
				//Wizard Call Response
				case ReportIndentifiers.WizardCallResponse:
				case ReportIndentifiers.WizardCallResponseByDate:
				//Wizard Callback Management
				case ReportIndentifiers.WizardCallbackManagement:
				case ReportIndentifiers.WizardCallbackManagementByDate:
				//Consolidated Callback Upcoming
				case ReportIndentifiers.CallbackUpcommingConsolidated:
				//Dial By Name
				case ReportIndentifiers.DailByNameDayWeekly:
				// DailByName identifiers keep their enum spelling; the names in the labels must
				// match the enum members exactly.
				case ReportIndentifiers.DailByNameMthly:
				case ReportIndentifiers.DailByNameConsolidated:
				//Direct Inward Dailing
				case ReportIndentifiers.DirectInwardDialingByRange:
				case ReportIndentifiers.DirectInwardDialingByRangeConsolidated:
				//Dynamic Call Manager(DCM)
				case ReportIndentifiers.DynamicCallManagerDetail:
				// The DynamicCallManager identifiers are true here and are also listed in
				// SupportsPeriodInterval, so for them no period interval is sent.
				case ReportIndentifiers.DynamicCallManagerSumByContactType:
				case ReportIndentifiers.DynamicCallManagerSumByConversationResult:
				case ReportIndentifiers.DynamicCallManagerSumByListGroupMembers:
				case ReportIndentifiers.DynamicCallManagerConsolidated:
				//Third Party Call Control Service Statistics
				case ReportIndentifiers.TPCCServiceStatisticsByDate:
				case ReportIndentifiers.TPCCServiceStatisticsByDetail:
				case ReportIndentifiers.TPCCServiceStatisticsConsolidated:
				//Outbound Campaign Agent Activity
				case ReportIndentifiers.OutboundCampaignAgentActivityByAgent:
				// Outbound campaign identifiers from the agent, dialer, detail, query and
				// query-agent families all count. The query-database identifiers that
				// SupportsPeriodInterval lists are not named here and return false.
				case ReportIndentifiers.OutboundCampaignAgentActivityByTimeSlot:
				case ReportIndentifiers.OutboundCampaignAgentActivityByDate:
				case ReportIndentifiers.OutboundCampaignAgentActivityConsolidated:
				//Outbound Campaign Dialer Activity
				case ReportIndentifiers.OutboundCampaignDialerActivityByNumberReturned:
				case ReportIndentifiers.OutboundCampaignDialerActivityByResultCode:
				case ReportIndentifiers.OutboundCampaignDailerActivityByCampaignResultNumberOfCall:
				case ReportIndentifiers.OutboundCampaignDialerActivityByQueryAndResultCode:
				case ReportIndentifiers.OutboundCampaignDialerActivityByQuery:
				case ReportIndentifiers.OutboundCampaignDialerActivityConsolidated:
				//Outbound Campaign Detail
				case ReportIndentifiers.OutboundCampaignDetailActivityByMultipleCampaigns:
				case ReportIndentifiers.OutboundCampaignDetailActivityByCampaign:
				case ReportIndentifiers.OutboundCampaignDetailActivityByAgentFirstName:
				case ReportIndentifiers.OutboundCampaignDetailActivityByAgentLastName:
				case ReportIndentifiers.OutboundCampaignDetailActivityByAgentID:
				case ReportIndentifiers.OutboundCampaignDetailActivityByCampaignCallResult:
				case ReportIndentifiers.OutboundCampaignDetailActivityByDate:
				case ReportIndentifiers.OutboundCampaignDetailActivityByHour:
				case ReportIndentifiers.OutboundCampaignDetailActivityConsolidated:
				//Outbound Campaign Query
				case ReportIndentifiers.OutboundCampaignQueryActivityByMultipleCampaigns:
				case ReportIndentifiers.OutboundCampaignQueryActivityByCampaign:
				case ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentID:
				case ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentLastName:
				case ReportIndentifiers.OutboundCampaignQueryActivityByDate:
				case ReportIndentifiers.OutboundCampaignQueryActivityConsolidated:
				//Outbound Campaign Query Agent Last Saved
				case ReportIndentifiers.OutboundCampaignQueryAgentByQuery:
				case ReportIndentifiers.OutboundCampaignQueryAgentByAgentFirstName:
				case ReportIndentifiers.OutboundCampaignQueryAgentByAgentLastName:
				case ReportIndentifiers.OutboundCampaignQueryAgentByAgentID:
				case ReportIndentifiers.OutboundCampaignQueryAgentByDate:
				case ReportIndentifiers.OutboundCampaignQueryAgentConsolidated:

				//General Queue Fax Report
				case ReportIndentifiers.GeneralQueueFaxSumByDate:
				// The fax, message-waiting and imaging families close the list; each of their
				// identifiers reaches the same return true.
				case ReportIndentifiers.GeneralQueueFaxSumByDateConsolidated:
				case ReportIndentifiers.GeneralQueueFaxSumByUser:
				// Message Waiting for Contact Centre
				case ReportIndentifiers.MessageWaitAgentSumByDate:
				case ReportIndentifiers.MessageWaitAgentSumByGroup:
				case ReportIndentifiers.MessageWaitAgentSumConsolidated:
				//Tranfering to Imaging Service Activity Report
				case ReportIndentifiers.TransferringToImagingSummaryByDate:
				case ReportIndentifiers.TransferringToImagingSummaryBySupervisor:
				case ReportIndentifiers.TransferringToImagingSummaryByUser:
				case ReportIndentifiers.TransferringToImagingSummaryConsolidated:
					// Reached by every label above through fall-through.
					return true;
				default:
					// Unlisted members and undefined numeric values end here, so the method
					// answers false rather than throwing.
					return false;
			}
		}

		/// <summary>
		/// Maps a report identifier to a DeviceTypes value using raw integers cast to both enums
		/// rather than named members, so the table is read against the numbers the enums define.
		/// Several identifiers share one device type through stacked labels. Any value with no
		/// label reaches default and throws InvalidReportIdentifierException, which IsGroupReport
		/// passes on to its own caller.
		/// </summary>
		static public DeviceTypes GetDeviceTypeForReportIdentifier(ReportIndentifiers eReportID)
		{
			switch (eReportID)
			{
				// Trace: an identifier whose underlying value is 404 returns the DeviceTypes value
				// 40, and 405 returns 41. The casts match and return underlying integers, not
				// names.
				case (ReportIndentifiers)404:
					return (DeviceTypes)40;
				case (ReportIndentifiers)405:
					return (DeviceTypes)41;
				// Stacked labels share the return below: each of the values 248, 249, 250 and 251
				// yields the DeviceTypes value 1.
				case (ReportIndentifiers)248:
				case (ReportIndentifiers)249:
				case (ReportIndentifiers)250:
				case (ReportIndentifiers)251:
					return (DeviceTypes)1;
				// The DeviceTypes value 31 is returned by this group and again by the group of
				// 279, 336, 341, 342, 362 and 388 further down. C# rejects a duplicate case label,
				// so each identifier value sits in only one group, but one device type may be
				// returned by many groups.
				case (ReportIndentifiers)247:
				case (ReportIndentifiers)242:
					return (DeviceTypes)31;
				case (ReportIndentifiers)243:
				case (ReportIndentifiers)244:
				case (ReportIndentifiers)245:
				case (ReportIndentifiers)246:
					return (DeviceTypes)4;
				// Labels need not be sorted or contiguous. The switch matches by value, so the
				// order of groups and of labels inside a group does not change the result.
				case (ReportIndentifiers)5:
				case (ReportIndentifiers)18:
				case (ReportIndentifiers)29:
				case (ReportIndentifiers)30:
				case (ReportIndentifiers)31:
				case (ReportIndentifiers)62:
				case (ReportIndentifiers)63:
				case (ReportIndentifiers)74:
				case (ReportIndentifiers)90:
				case (ReportIndentifiers)102:
				case (ReportIndentifiers)103:
				case (ReportIndentifiers)111:
				case (ReportIndentifiers)112:
				case (ReportIndentifiers)113:
				case (ReportIndentifiers)114:
				case (ReportIndentifiers)115:
				case (ReportIndentifiers)116:
				case (ReportIndentifiers)117:
				case (ReportIndentifiers)151:
				case (ReportIndentifiers)152:
				case (ReportIndentifiers)155:
				case (ReportIndentifiers)156:
				case (ReportIndentifiers)159:
				case (ReportIndentifiers)160:
				case (ReportIndentifiers)205:
				case (ReportIndentifiers)207:
				case (ReportIndentifiers)209:
				case (ReportIndentifiers)252:
				case (ReportIndentifiers)253:
				case (ReportIndentifiers)254:
				case (ReportIndentifiers)255:
				case (ReportIndentifiers)330:
					return (DeviceTypes)2;
				// Finding an identifier's device type means searching for its number across every
				// group. Values such as 514, 530 and 746 in this group sit far from their
				// neighbours.
				case (ReportIndentifiers)4:
				case (ReportIndentifiers)6:
				case (ReportIndentifiers)17:
				case (ReportIndentifiers)32:
				case (ReportIndentifiers)33:
				case (ReportIndentifiers)34:
				case (ReportIndentifiers)64:
				case (ReportIndentifiers)65:
				case (ReportIndentifiers)75:
				case (ReportIndentifiers)91:
				case (ReportIndentifiers)104:
				case (ReportIndentifiers)105:
				case (ReportIndentifiers)106:
				case (ReportIndentifiers)107:
				case (ReportIndentifiers)108:
				case (ReportIndentifiers)109:
				case (ReportIndentifiers)110:
				case (ReportIndentifiers)153:
				case (ReportIndentifiers)154:
				case (ReportIndentifiers)157:
				case (ReportIndentifiers)158:
				case (ReportIndentifiers)161:
				case (ReportIndentifiers)162:
				case (ReportIndentifiers)163:
				case (ReportIndentifiers)164:
				case (ReportIndentifiers)206:
				case (ReportIndentifiers)208:
				case (ReportIndentifiers)210:
				case (ReportIndentifiers)211:
				case (ReportIndentifiers)256:
				case (ReportIndentifiers)257:
				case (ReportIndentifiers)258:
				case (ReportIndentifiers)259:
				case (ReportIndentifiers)260:
				case (ReportIndentifiers)325:
				case (ReportIndentifiers)326:
				case (ReportIndentifiers)327:
				case (ReportIndentifiers)334:
				case (ReportIndentifiers)335:
				case (ReportIndentifiers)399:
				case (ReportIndentifiers)514:
				case (ReportIndentifiers)530:
				case (ReportIndentifiers)746:
					return (DeviceTypes)3;
				// Values 79 to 83 map to 6 here, while the neighbouring run 84 to 88 maps to 5 in
				// the next group. Adjacent identifier values do not imply the same device type.
				case (ReportIndentifiers)79:
				case (ReportIndentifiers)80:
				case (ReportIndentifiers)81:
				case (ReportIndentifiers)82:
				case (ReportIndentifiers)83:
				case (ReportIndentifiers)89:
				case (ReportIndentifiers)265:
				case (ReportIndentifiers)266:
				case (ReportIndentifiers)267:
				case (ReportIndentifiers)268:
				case (ReportIndentifiers)269:
				case (ReportIndentifiers)517:
				case (ReportIndentifiers)519:
				case (ReportIndentifiers)521:
				case (ReportIndentifiers)523:
				case (ReportIndentifiers)525:
				case (ReportIndentifiers)526:
					return (DeviceTypes)6;
				case (ReportIndentifiers)84:
				case (ReportIndentifiers)85:
				case (ReportIndentifiers)86:
				case (ReportIndentifiers)87:
				case (ReportIndentifiers)88:
				case (ReportIndentifiers)261:
				case (ReportIndentifiers)262:
				case (ReportIndentifiers)263:
				case (ReportIndentifiers)264:
				case (ReportIndentifiers)516:
				case (ReportIndentifiers)518:
				case (ReportIndentifiers)520:
				case (ReportIndentifiers)522:
				case (ReportIndentifiers)524:
					return (DeviceTypes)5;
				// Value 56 maps to 7 here, while the next value 57 maps to 8 in the group below.
				// Membership depends on the exact value.
				case (ReportIndentifiers)56:
				case (ReportIndentifiers)78:
				case (ReportIndentifiers)92:
				case (ReportIndentifiers)93:
				case (ReportIndentifiers)94:
				case (ReportIndentifiers)95:
				case (ReportIndentifiers)96:
				case (ReportIndentifiers)118:
				case (ReportIndentifiers)126:
				case (ReportIndentifiers)127:
				case (ReportIndentifiers)128:
				case (ReportIndentifiers)129:
				case (ReportIndentifiers)270:
				case (ReportIndentifiers)271:
				case (ReportIndentifiers)272:
				case (ReportIndentifiers)273:
				case (ReportIndentifiers)308:
				case (ReportIndentifiers)309:
				case (ReportIndentifiers)310:
				case (ReportIndentifiers)328:
				case (ReportIndentifiers)329:
				case (ReportIndentifiers)337:
				case (ReportIndentifiers)339:
				case (ReportIndentifiers)343:
				case (ReportIndentifiers)344:
				case (ReportIndentifiers)345:
				case (ReportIndentifiers)346:
				case (ReportIndentifiers)347:
				case (ReportIndentifiers)354:
				case (ReportIndentifiers)355:
				case (ReportIndentifiers)356:
				case (ReportIndentifiers)363:
				case (ReportIndentifiers)364:
				case (ReportIndentifiers)367:
				case (ReportIndentifiers)369:
				case (ReportIndentifiers)370:
				case (ReportIndentifiers)390:
				case (ReportIndentifiers)391:
				case (ReportIndentifiers)728:
					return (DeviceTypes)7;
				case (ReportIndentifiers)57:
				case (ReportIndentifiers)97:
				case (ReportIndentifiers)98:
				case (ReportIndentifiers)99:
				case (ReportIndentifiers)100:
				case (ReportIndentifiers)101:
				case (ReportIndentifiers)119:
				case (ReportIndentifiers)120:
				case (ReportIndentifiers)121:
				case (ReportIndentifiers)122:
				case (ReportIndentifiers)123:
				case (ReportIndentifiers)124:
				case (ReportIndentifiers)125:
				case (ReportIndentifiers)200:
				case (ReportIndentifiers)201:
				case (ReportIndentifiers)274:
				case (ReportIndentifiers)275:
				case (ReportIndentifiers)276:
				case (ReportIndentifiers)277:
				case (ReportIndentifiers)278:
				case (ReportIndentifiers)311:
				case (ReportIndentifiers)312:
				case (ReportIndentifiers)313:
				case (ReportIndentifiers)332:
				case (ReportIndentifiers)333:
				case (ReportIndentifiers)338:
				case (ReportIndentifiers)340:
				case (ReportIndentifiers)348:
				case (ReportIndentifiers)349:
				case (ReportIndentifiers)350:
				case (ReportIndentifiers)351:
				case (ReportIndentifiers)352:
				case (ReportIndentifiers)353:
				case (ReportIndentifiers)357:
				case (ReportIndentifiers)358:
				case (ReportIndentifiers)359:
				case (ReportIndentifiers)360:
				case (ReportIndentifiers)365:
				case (ReportIndentifiers)366:
				case (ReportIndentifiers)368:
				case (ReportIndentifiers)384:
				case (ReportIndentifiers)385:
				case (ReportIndentifiers)386:
				case (ReportIndentifiers)387:
				case (ReportIndentifiers)400:
				case (ReportIndentifiers)401:
				case (ReportIndentifiers)402:
				case (ReportIndentifiers)408:
				case (ReportIndentifiers)414:
				case (ReportIndentifiers)527:
				case (ReportIndentifiers)726:
				case (ReportIndentifiers)735:
				case (ReportIndentifiers)737:
					return (DeviceTypes)8;
				// Value 397 is listed after 407 in this group. Order inside a group has no effect
				// on matching.
				case (ReportIndentifiers)45:
				case (ReportIndentifiers)46:
				case (ReportIndentifiers)55:
				case (ReportIndentifiers)131:
				case (ReportIndentifiers)143:
				case (ReportIndentifiers)144:
				case (ReportIndentifiers)284:
				case (ReportIndentifiers)285:
				case (ReportIndentifiers)286:
				case (ReportIndentifiers)287:
				case (ReportIndentifiers)288:
				case (ReportIndentifiers)323:
				case (ReportIndentifiers)324:
				case (ReportIndentifiers)403:
				case (ReportIndentifiers)407:
				case (ReportIndentifiers)397:
					return (DeviceTypes)10;
				case (ReportIndentifiers)43:
				case (ReportIndentifiers)44:
				case (ReportIndentifiers)130:
				case (ReportIndentifiers)141:
				case (ReportIndentifiers)142:
				case (ReportIndentifiers)280:
				case (ReportIndentifiers)281:
				case (ReportIndentifiers)282:
				case (ReportIndentifiers)283:
				case (ReportIndentifiers)314:
				case (ReportIndentifiers)316:
					return (DeviceTypes)9;
				// Value 1 maps to DeviceTypes 11 here and value 2 maps to 12 in the next group.
				// The identifier and device-type numbers follow no formula, so every new
				// identifier needs its own label.
				case (ReportIndentifiers)1:
				case (ReportIndentifiers)7:
				case (ReportIndentifiers)8:
				case (ReportIndentifiers)15:
				case (ReportIndentifiers)20:
				case (ReportIndentifiers)22:
				case (ReportIndentifiers)23:
				case (ReportIndentifiers)24:
				case (ReportIndentifiers)25:
				case (ReportIndentifiers)35:
				case (ReportIndentifiers)41:
				case (ReportIndentifiers)47:
				case (ReportIndentifiers)49:
				case (ReportIndentifiers)51:
				case (ReportIndentifiers)53:
				case (ReportIndentifiers)76:
				case (ReportIndentifiers)137:
				case (ReportIndentifiers)138:
				case (ReportIndentifiers)139:
				case (ReportIndentifiers)145:
				case (ReportIndentifiers)147:
				case (ReportIndentifiers)174:
				case (ReportIndentifiers)175:
				case (ReportIndentifiers)176:
				case (ReportIndentifiers)177:
				case (ReportIndentifiers)178:
				case (ReportIndentifiers)179:
				case (ReportIndentifiers)192:
				case (ReportIndentifiers)193:
				case (ReportIndentifiers)194:
				case (ReportIndentifiers)195:
				case (ReportIndentifiers)196:
				case (ReportIndentifiers)197:
				case (ReportIndentifiers)198:
				case (ReportIndentifiers)199:
				case (ReportIndentifiers)202:
				case (ReportIndentifiers)221:
				case (ReportIndentifiers)222:
				case (ReportIndentifiers)223:
				case (ReportIndentifiers)224:
				case (ReportIndentifiers)225:
				case (ReportIndentifiers)226:
				case (ReportIndentifiers)289:
				case (ReportIndentifiers)290:
				case (ReportIndentifiers)291:
				case (ReportIndentifiers)292:
				case (ReportIndentifiers)406:
				case (ReportIndentifiers)409:
				case (ReportIndentifiers)410:
				case (ReportIndentifiers)415:
				case (ReportIndentifiers)416:
				case (ReportIndentifiers)528:
					return (DeviceTypes)11;
				case (ReportIndentifiers)2:
				case (ReportIndentifiers)3:
				case (ReportIndentifiers)9:
				case (ReportIndentifiers)10:
				case (ReportIndentifiers)11:
				case (ReportIndentifiers)12:
				case (ReportIndentifiers)13:
				case (ReportIndentifiers)14:
				case (ReportIndentifiers)21:
				case (ReportIndentifiers)26:
				case (ReportIndentifiers)27:
				case (ReportIndentifiers)28:
				case (ReportIndentifiers)36:
				case (ReportIndentifiers)42:
				case (ReportIndentifiers)48:
				case (ReportIndentifiers)50:
				case (ReportIndentifiers)52:
				case (ReportIndentifiers)58:
				case (ReportIndentifiers)77:
				case (ReportIndentifiers)132:
				case (ReportIndentifiers)133:
				case (ReportIndentifiers)134:
				case (ReportIndentifiers)135:
				case (ReportIndentifiers)136:
				case (ReportIndentifiers)140:
				case (ReportIndentifiers)146:
				case (ReportIndentifiers)148:
				case (ReportIndentifiers)149:
				case (ReportIndentifiers)150:
				case (ReportIndentifiers)165:
				case (ReportIndentifiers)166:
				case (ReportIndentifiers)167:
				case (ReportIndentifiers)168:
				case (ReportIndentifiers)169:
				case (ReportIndentifiers)170:
				case (ReportIndentifiers)171:
				case (ReportIndentifiers)172:
				case (ReportIndentifiers)173:
				case (ReportIndentifiers)180:
				case (ReportIndentifiers)181:
				case (ReportIndentifiers)182:
				case (ReportIndentifiers)183:
				case (ReportIndentifiers)184:
				case (ReportIndentifiers)185:
				case (ReportIndentifiers)186:
				case (ReportIndentifiers)187:
				case (ReportIndentifiers)188:
				case (ReportIndentifiers)189:
				case (ReportIndentifiers)190:
				case (ReportIndentifiers)191:
				case (ReportIndentifiers)203:
				case (ReportIndentifiers)204:
				case (ReportIndentifiers)212:
				case (ReportIndentifiers)213:
				case (ReportIndentifiers)214:
				case (ReportIndentifiers)215:
				case (ReportIndentifiers)216:
				case (ReportIndentifiers)217:
				case (ReportIndentifiers)218:
				case (ReportIndentifiers)219:
				case (ReportIndentifiers)220:
				case (ReportIndentifiers)293:
				case (ReportIndentifiers)294:
				case (ReportIndentifiers)295:
				case (ReportIndentifiers)296:
				case (ReportIndentifiers)297:
				case (ReportIndentifiers)331:
				case (ReportIndentifiers)411:
				case (ReportIndentifiers)412:
				case (ReportIndentifiers)413:
				case (ReportIndentifiers)515:
				case (ReportIndentifiers)529:
				case (ReportIndentifiers)747:
				case (ReportIndentifiers)752:
					return (DeviceTypes)12;
				// The values 66 through 73 form one unbroken run, and every one of them maps to
				// 13.
				case (ReportIndentifiers)66:
				case (ReportIndentifiers)67:
				case (ReportIndentifiers)68:
				case (ReportIndentifiers)69:
				case (ReportIndentifiers)70:
				case (ReportIndentifiers)71:
				case (ReportIndentifiers)72:
				case (ReportIndentifiers)73:
					return (DeviceTypes)13;
				case (ReportIndentifiers)39:
				case (ReportIndentifiers)40:
				case (ReportIndentifiers)54:
				case (ReportIndentifiers)59:
				case (ReportIndentifiers)303:
				case (ReportIndentifiers)304:
				case (ReportIndentifiers)305:
				case (ReportIndentifiers)306:
				case (ReportIndentifiers)307:
				case (ReportIndentifiers)317:
				case (ReportIndentifiers)318:
				case (ReportIndentifiers)319:
				case (ReportIndentifiers)320:
				case (ReportIndentifiers)375:
				case (ReportIndentifiers)381:
				case (ReportIndentifiers)382:
					return (DeviceTypes)15;
				// Values 37 and 38 map to 14, while 39 and 40 in the previous group map to 15.
				case (ReportIndentifiers)37:
				case (ReportIndentifiers)38:
				case (ReportIndentifiers)299:
				case (ReportIndentifiers)300:
				case (ReportIndentifiers)301:
				case (ReportIndentifiers)302:
				case (ReportIndentifiers)321:
				case (ReportIndentifiers)322:
				case (ReportIndentifiers)371:
				case (ReportIndentifiers)376:
				case (ReportIndentifiers)383:
					return (DeviceTypes)14;
				case (ReportIndentifiers)279:
				case (ReportIndentifiers)336:
				case (ReportIndentifiers)341:
				case (ReportIndentifiers)342:
				case (ReportIndentifiers)362:
				case (ReportIndentifiers)388:
					// Second group for the DeviceTypes value 31; the first is the group of 242 and
					// 247 above.
					return (DeviceTypes)31;
				case (ReportIndentifiers)298:
				case (ReportIndentifiers)315:
					return (DeviceTypes)29;
				// From here on each case holds a single identifier value mapped to its own device
				// type.
				case (ReportIndentifiers)398:
					return (DeviceTypes)32;
				case (ReportIndentifiers)380:
					return (DeviceTypes)38;
				case (ReportIndentifiers)379:
					return (DeviceTypes)37;
				case (ReportIndentifiers)378:
					return (DeviceTypes)36;
				case (ReportIndentifiers)377:
					return (DeviceTypes)39;
				case (ReportIndentifiers)373:
					return (DeviceTypes)34;
				case (ReportIndentifiers)372:
					return (DeviceTypes)33;
				case (ReportIndentifiers)374:
					return (DeviceTypes)35;
				case (ReportIndentifiers)738:
					return (DeviceTypes)48;
				// Values with no label, whether named enum members absent from every group or
				// undefined numbers, throw instead of getting a fallback device type.
				// IsGroupReport therefore throws for them as well.
				default:
					// The message text comes from rm.GetString with the key
					// INVALIDREPORTIDENTIFIER. Callers can tell this failure apart by the
					// exception type, not by the text.
					throw new InvalidReportIdentifierException(rm.GetString("INVALIDREPORTIDENTIFIER"));
			}
		}

		/// <summary>
		/// Classifies by device type rather than by a list of identifiers. The identifier is first
		/// mapped with GetDeviceTypeForReportIdentifier, so an identifier missing from that table
		/// throws InvalidReportIdentifierException here instead of returning false.
		/// </summary>
		static public bool IsGroupReport(ReportIndentifiers eReportID)
		{
			DeviceTypes eDeviceType = ReportStandard.GetDeviceTypeForReportIdentifier(eReportID);
			// The decision itself is made by the DeviceTypes overload below.
			return ReportStandard.IsGroupReport(eDeviceType, true);
		}

		/// <summary>
		/// Returns true only for DeviceTypes.DNIS and false for every other device type. Example:
		/// an identifier that maps to DNIS gives true through the overload above, and one mapping
		/// to any other value gives false.
		/// </summary>
		static public bool IsGroupReport(DeviceTypes eDeviceType, bool bOn)
		{
			switch (eDeviceType)
			{
				case DeviceTypes.DNIS:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Only Email_CategoryToInbox returns true. ValidateTimeRange uses this to skip its
		/// low-above-high check for that identifier, so such a report passes with a low interval
		/// key above the high one even when OverMidnight is false.
		/// </summary>
		static public bool AllowsEndTimeBeforeStartTime(ReportIndentifiers eReportID)
		{
			switch (eReportID)
			{
				case ReportIndentifiers.Email_CategoryToInbox:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Public entry point for per-identifier option support; each SupportedProperties member
		/// routes to one private table. A value outside the enum, such as a cast integer, reaches
		/// default and gets false, and a newly added enum member also reads as unsupported until a
		/// case is added here.
		/// </summary>
		static public bool Supports(SupportedProperties eProperty, ReportIndentifiers eReportIdentifier)
		{
			switch (eProperty)
			{
				case SupportedProperties.EndDate:
					// SupportsEndDate returns true for every identifier, so this property is never
					// reported as unsupported.
					return ReportStandard.SupportsEndDate(eReportIdentifier);
				case SupportedProperties.EndInterval:
					// SupportsEndInterval and SupportsStartInterval list the same identifiers, so
					// these two properties currently give the same answer for any identifier.
					return ReportStandard.SupportsEndInterval(eReportIdentifier);
				case SupportedProperties.OverMidnight:
					// SupportsOverMidnight combines its own list with IsCallCostingReport and both
					// interval tables, so this answer can change when any of those lists is
					// edited.
					return ReportStandard.SupportsOverMidnight(eReportIdentifier);
				case SupportedProperties.PeriodInterval:
					// SupportsPeriodInterval is also what Update consults before writing
					// FKReportPeriodInterval, so this answer matches what is sent.
					return ReportStandard.SupportsPeriodInterval(eReportIdentifier);
				case SupportedProperties.StartInterval:
					return ReportStandard.SupportsStartInterval(eReportIdentifier);
				case SupportedProperties.WeekDays:
					// SupportsWeekDays is also what ValidateWeekDays consults, so a false answer
					// here means the at-least-one-day rule is not enforced.
					return ReportStandard.SupportsWeekDays(eReportIdentifier);
				default:
					return false;
			}
		}

		/// <summary>
		/// Listed identifiers return false and every other identifier returns true, so the list
		/// names the reports that lack an end interval, not those that have one. It holds the same
		/// identifiers as SupportsStartInterval, group for group. SupportsOverMidnight's default
		/// branch needs both to be true, so adding an identifier to only one of them still turns
		/// its over-midnight support off.
		/// </summary>
		static private bool SupportsEndInterval(ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				// Only the Filtered and WithConferenceTransfer call-handling identifiers are
				// listed. The CallHandlingByIntervalCalls identifiers return true here.
				case ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportIndentifiers.CallerIDCallSummaryByDate:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				// The plain Group Number Dialed block leaves out GroupNumberDialedSummary,
				// GroupDetail and NumberDetail, so those three reach default and return true.
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//consolidated
				case ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				// The consolidated block leaves out GroupDetailConsolidated and
				// NumberDetailConsolidated, which therefore return true, while
				// GroupNumberDialedSummaryConsolidated is listed and returns false.
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				// NumberByDeviceSummaryNumberDetailOnly is not listed and returns true, while its
				// ByDate form above is listed and returns false; the consolidated block below
				// follows the same split.
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				//consolidated
				case ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportIndentifiers.TrunkTrafficInboundMonthly:
				// The unqualified trunk identifiers, such as TrunkTrafficInbound,
				// TrunkTrafficDetail and TrunkQueueSummary, are absent from this block and its
				// ByDevice counterpart, so they return true.
				case ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				// Unlike the Group Number Dialed block, GroupDetail and NumberDetail are listed
				// here, and only the unqualified CallerIDNumberDialedSummary is left to return
				// true.
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				// The consolidated CallerID Numbers Dialed block leaves out
				// GroupDetailConsolidated and NumberDetailConsolidated, which return true.
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:

				
				//CallerID Devices
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				// NumberDetailOnly and NumberDetailOnlyConsolidated are absent from the CallerID
				// Devices blocks, as in Number by Device, so they return true.
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				// VoiceMailDailyTraffic, VoiceMailDailySummary and VoiceMailMailboxSummary are not
				// listed, while the Consolidated forms of the first two are, so plain and
				// consolidated forms get opposite answers.
				case ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportIndentifiers.VoiceMailMailboxDetailByHour:
				//Extensions
				case ReportIndentifiers.ExtensionDetailByInterval:
				case ReportIndentifiers.ExtensionDetailByHour:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportIndentifiers.ExtensionDetailByDate:
				// ExtensionDetail and ExtensionHeavyHangupSummary are not listed and return true;
				// their ByInterval, ByHour and ByDate forms return false.
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportIndentifiers.RetrialReportIncomplete:
				case ReportIndentifiers.RetrialReportComplete:
				case ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportIndentifiers.RetrialErrorsByTN:
				case ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportIndentifiers.RetrailResultSumByDate:
				case ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
					// Shared false for every label above.
					return false;
				default:
					// Every unlisted identifier, including members added to the enum later, is
					// treated as having an end interval.
					return true;
			}
		}

		/// <summary>
		/// Same shape as SupportsEndInterval: listed identifiers return false and others return
		/// true. The two lists match, so an edit to one without the other makes start and end
		/// support disagree and changes SupportsOverMidnight's default result for that identifier.
		/// </summary>
		static private bool SupportsStartInterval(ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				// The CallHandlingByIntervalCalls identifiers are not listed here and keep a start
				// interval, matching the end-interval table.
				case ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportIndentifiers.CallerIDCallSummaryByDate:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				// The unqualified GroupNumberDialedSummary, GroupDetail and NumberDetail fall to
				// default and return true, as in the end-interval table.
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//consolidated
				case ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				//consolidated
				case ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				// NumberDetailOnly and its Consolidated form are the Number by Device identifiers
				// left to default here.
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportIndentifiers.TrunkQueueSummaryByHour:
				// Only the Hourly, Daily, Monthly, Consolidated, ByInterval and ByHour trunk forms
				// are listed; unqualified trunk identifiers return true.
				case ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				// Consolidated GroupDetail and NumberDetail for CallerID Numbers Dialed are absent
				// here as well, so both interval tables accept them.
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//CallerID Devices
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				// The voicemail labels match the end-interval table exactly, including the split
				// between plain and Consolidated daily identifiers.
				case ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportIndentifiers.VoiceMailMailboxDetailByHour:
				//Extensions
				case ReportIndentifiers.ExtensionDetailByInterval:
				case ReportIndentifiers.ExtensionDetailByHour:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportIndentifiers.ExtensionDetailByDate:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportIndentifiers.RetrialReportIncomplete:
				case ReportIndentifiers.RetrialReportComplete:
				case ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportIndentifiers.RetrialErrorsByTN:
				case ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportIndentifiers.RetrailResultSumByDate:
				case ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
					// Shared false for every label above.
					return false;
				default:
					// Unlisted identifiers, including new enum members, are treated as having a
					// start interval.
					return true;
			}
		}

		/// <summary>
		/// Returns true for every identifier, so Supports never reports EndDate as unsupported.
		/// </summary>
		static private bool SupportsEndDate(ReportIndentifiers eReportIdentifier)
		{
			return true;
		}

		/// <summary>
		/// Decided in two stages. Listed identifiers return false outright; any other identifier
		/// returns true only if it is not a call-costing report and both interval tables accept it.
		/// Example: AccountCodeCallDetailActivity is not listed, but IsCallCostingReport returns
		/// true for it, so the result is false. AgentASASummary is in none of the lists, so it gets
		/// true.
		/// </summary>
		static private bool SupportsOverMidnight(ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportIndentifiers.CallHandlingByIntervalFiltered:
				case ReportIndentifiers.GroupCallHandlingByIntervalFiltered:
				// The listed call-handling identifiers return false; the
				// CallHandlingByIntervalCalls identifiers reach default and, being in none of the
				// three lists consulted there, return true.
				case ReportIndentifiers.CallHandlingByIntervalWithConferenceTransfer:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportIndentifiers.CallerIDCallSummaryIndividual:
				// CallerIDCallSummaryIndividual is listed here but in neither interval table, so
				// without this label it would reach default and return true.
				case ReportIndentifiers.CallerIDCallSummaryByDate:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportIndentifiers.GroupNumberDialedSummary:
				// This block lists GroupNumberDialedSummary, GroupDetail and NumberDetail, which
				// the interval tables accept. Listing them here makes them false even though
				// default would have returned true.
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				// GroupDetailConsolidated and NumberDetailConsolidated are listed here, unlike in
				// the interval tables, so they do not support over midnight.
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				// The Number by Device labels repeat the interval tables' lists, so default would
				// return false for them too; the explicit labels give the same answer.
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				// The trunk blocks also repeat the interval tables; unqualified trunk identifiers
				// reach default and return true.
				case ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//Account Code Call Detail Activity - Call Costing
				case ReportIndentifiers.AccountCodeCallCostingSummaryByNumberDiged:
				// Of the Account Code identifiers, only these are listed.
				// AccountCodeCallDetailActivity, AccountCodeCallCostingDetail,
				// AccountCodeCallCosting and AccountCodeCallCostingSummary reach default, where
				// IsCallCostingReport makes them false. AccountCodeCallCostingSummaryByNumberDiged
				// is absent from IsCallCostingReport, so this label alone makes it false.
				case ReportIndentifiers.AccountCodeCallCostingSummaryByAccessCodeGroup:
				case ReportIndentifiers.AccountCodeCallCostingSummaryByOutgoingGroup:
				case ReportIndentifiers.AccountCodeCallCostingDetailCall:
				case ReportIndentifiers.AccountCodeCallCostingDetailCallByAccessCodeGroup:
				case ReportIndentifiers.AccountCodeCallCostingDetailCallByOutgoingGroup:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				// Unlike the interval tables, the consolidated block here includes
				// CallerIDNumberDialedSummaryGroupDetailConsolidated and NumberDetailConsolidated,
				// so both return false.
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//CallerID Devices
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				//Consolidated
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				// NumberDetailOnly and NumberDetailOnlyConsolidated for CallerID Devices are still
				// not listed. They reach default and, being absent from the three lists consulted
				// there, return true.
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportIndentifiers.VoiceMailMailboxDetailByHour:
				//Extensions
				case ReportIndentifiers.ExtensionDetailByInterval:
				case ReportIndentifiers.ExtensionDetailByHour:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportIndentifiers.ExtensionDetailByDate:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//Retrials
				case ReportIndentifiers.RetrialReportIncomplete:
				case ReportIndentifiers.RetrialReportComplete:
				case ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportIndentifiers.RetrialErrorsByTN:
				case ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportIndentifiers.RetrailResultSumByDate:
				case ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				// The CallerID call-costing identifiers listed here are also in
				// IsCallCostingReport and in both interval tables, so they would return false
				// through default as well.
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
				//Callback Upcoming
				case ReportIndentifiers.CallbackUpcomming:
				//Wizard Request Callback
				case ReportIndentifiers.WizardRequestCallbackFailed:
				//Wizard Callback Abandonned
				case ReportIndentifiers.WizardCallbackAbandonned:
				//Wizard Forwarding
				case ReportIndentifiers.WizardFailedForwardCaller:
				//Wizard Callback
				case ReportIndentifiers.WizardCallbackFailed:
				//Wizard Call Outcome
				case ReportIndentifiers.WizardCallOutcome:
				//Call Costing
				case ReportIndentifiers.CallCostingSummary:
				// The Call Costing identifiers are also in IsCallCostingReport, so default would
				// return false for them too; these labels make the result independent of that
				// helper.
				case ReportIndentifiers.CallCostingSummaryByDate:
				case ReportIndentifiers.CallCostingTrunkActivity:
				case ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportIndentifiers.CallCostingDetail:
				case ReportIndentifiers.CallCostingDetailByDate:
				//Wizard Call Response
				case ReportIndentifiers.WizardCallResponse:
				case ReportIndentifiers.WizardCallResponseByDate:
				//Wizard Callback Management
				case ReportIndentifiers.WizardCallbackManagement:
				case ReportIndentifiers.WizardCallbackManagementByDate:
					// Shared false for every label above.
					return false;		
				default:
					// && evaluates left to right and stops at the first false, so
					// IsCallCostingReport runs first and the interval tables are consulted only
					// for other identifiers. Example: QueueHandlingByIntervalFiltered is in none
					// of the three lists, so the result is true.
					return !IsCallCostingReport(eReportIdentifier) && SupportsStartInterval(eReportIdentifier) && SupportsEndInterval(eReportIdentifier);
			}
		}

		/// <summary>
		/// Has no access modifier, so it is private like the other tables. Within this class, only
		/// SupportsOverMidnight's default branch calls it, and identifiers that
		/// SupportsOverMidnight lists never get there. Returns true for the CallerID call-costing,
		/// Account Code and Call Costing identifiers named below, false for all others.
		/// </summary>
		static bool IsCallCostingReport(ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//CallerID Call Costing Detail Reports
				case ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				// CallerIDCallCostingSummaryActivity sits under the Detail heading. The headings
				// are comments only; the switch treats all stacked labels alike.
				case ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:

				//Account Code Call Detail Activity - Call Costing
				case ReportIndentifiers.AccountCodeCallDetailActivity:
				case ReportIndentifiers.AccountCodeCallCostingDetail:
				case ReportIndentifiers.AccountCodeCallCostingDetailCall:
				case ReportIndentifiers.AccountCodeCallCostingDetailCallByAccessCodeGroup:
				case ReportIndentifiers.AccountCodeCallCostingDetailCallByOutgoingGroup:
				// AccountCodeCallCostingSummaryByNumberDiged is not among the Account Code labels
				// here, so it returns false.
				case ReportIndentifiers.AccountCodeCallCosting:
				case ReportIndentifiers.AccountCodeCallCostingSummary:
				case ReportIndentifiers.AccountCodeCallCostingSummaryByAccessCodeGroup:
				case ReportIndentifiers.AccountCodeCallCostingSummaryByOutgoingGroup:
				//Call Costing
				case ReportIndentifiers.CallCostingSummary:
				case ReportIndentifiers.CallCostingSummaryByDate:
				case ReportIndentifiers.CallCostingTrunkActivity:
				case ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportIndentifiers.CallCostingDetail:
				case ReportIndentifiers.CallCostingDetailByDate:
					// Shared true for every label above.
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Listed identifiers return false, so Update does not write FKReportPeriodInterval for
		/// them. Every other identifier returns true and gets ReportPeriodIntervalKey written. This
		/// list reaches well beyond the interval tables: it includes the unqualified trunk and
		/// number-dialed identifiers, the CallHandlingByIntervalCalls identifiers, and families
		/// such as Skill Performance and Outbound Campaign.
		/// </summary>
		static private bool SupportsPeriodInterval(ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				//-----------------------------------------------------------------
				//Agent ASA Summary
				case ReportIndentifiers.AgentASASummary:
				// AgentASASummary and its Consolidated form are listed, while
				// AgentASASummaryByDate is not and returns true.
				case ReportIndentifiers.AgentASASummaryConsolidated:
				//-----------------------------------------------------------------
				//Call Handling by Interval
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedAnsweredByAgent:
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedAnsweredBySupervisor:
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedOverflowed:
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedFollow:
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedDisconnectedWhileRinging:
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedDisconnectedWhileWaiting:
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedOngoingAfterInterval:
				// Only the CallHandlingByIntervalCalls identifiers are listed.
				// CallHandlingByIntervalFiltered and its siblings from the interval tables are
				// absent and return true.
				case ReportIndentifiers.CallHandlingByIntervalCallsArrived:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAnsweredByAgent:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAnsweredBySupervisor:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminatedOverflowed:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandoned:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandonedInDelayQWhileRinding:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandonedInDelayQWhileWaiting:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminatedAbandonedDefiniteWithAsa:
				case ReportIndentifiers.CallHandlingByIntervalCallsTerminated:
				//-----------------------------------------------------------------
				//Caller ID Call Summary
				case ReportIndentifiers.CallerIDCallSummaryByDate:
				// Both CallerID call summary identifiers here are listed, while
				// CallerIDCallSummaryConsolidated is not and returns true.
				case ReportIndentifiers.CallerIDCallSummaryIndividual:
				//-----------------------------------------------------------------
				//Group Number Dialed Summary
				case ReportIndentifiers.GroupNumberDialedSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummary:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDate:
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportIndentifiers.GroupNumberDialedSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.GroupNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//Number by Device
				case ReportIndentifiers.NumberByDeviceSummaryDateSummary:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummary:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummary:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHour:
				// NumberDetailOnly and NumberDetailOnlyConsolidated are listed here, unlike in the
				// interval tables.
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnly:
				//Consolidated
				case ReportIndentifiers.NumberByDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyConsolidated:
				//-----------------------------------------------------------------
				//Trunks
				case ReportIndentifiers.TrunkTrafficInbound:
				case ReportIndentifiers.TrunkTrafficInboundHourly:
				case ReportIndentifiers.TrunkTrafficInboundDaily:
				case ReportIndentifiers.TrunkTrafficInboundMonthly:
				case ReportIndentifiers.TrunkTrafficInboundConsolidated:
				case ReportIndentifiers.TrunkTrafficOutbound:
				case ReportIndentifiers.TrunkTrafficOutboundHourly:
				case ReportIndentifiers.TrunkTrafficOutboundDaily:
				case ReportIndentifiers.TrunkTrafficOutboundMonthly:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidated:
				case ReportIndentifiers.TrunkTrafficDetail:
				case ReportIndentifiers.TrunkTrafficDetailByInterval:
				case ReportIndentifiers.TrunkTrafficDetailByHour:
				case ReportIndentifiers.TrunkTrafficSummary:
				case ReportIndentifiers.TrunkTrafficSummaryByInterval:
				case ReportIndentifiers.TrunkTrafficSummaryByHour:
				case ReportIndentifiers.TrunkTrafficConsolidated:
				case ReportIndentifiers.TrunkQueueInbound:
				case ReportIndentifiers.TrunkQueueInboundHourly:
				case ReportIndentifiers.TrunkQueueInboundDaily:
				case ReportIndentifiers.TrunkQueueInboundMonthly:
				case ReportIndentifiers.TrunkQueueInboundConsolidated:
				case ReportIndentifiers.TrunkQueueOutbound:
				case ReportIndentifiers.TrunkQueueOutboundHourly:
				case ReportIndentifiers.TrunkQueueOutboundDaily:
				case ReportIndentifiers.TrunkQueueOutboundMonthly:
				case ReportIndentifiers.TrunkQueueOutboundConsolidated:
				case ReportIndentifiers.TrunkQueueDetail:
				case ReportIndentifiers.TrunkQueueDetailByInterval:
				case ReportIndentifiers.TrunkQueueDetailByHour:
				case ReportIndentifiers.TrunkQueueSummary:
				case ReportIndentifiers.TrunkQueueSummaryByInterval:
				case ReportIndentifiers.TrunkQueueSummaryByHour:
				case ReportIndentifiers.TrunkQueueConsolidated:
				//Trunk by Device
				case ReportIndentifiers.TrunkTrafficInboundByDevice:
				case ReportIndentifiers.TrunkTrafficInboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundDailyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkTrafficOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficDetailByHourByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkTrafficSummaryByHourByDevice:
				case ReportIndentifiers.TrunkTrafficConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueInboundByDevice:
				case ReportIndentifiers.TrunkQueueInboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueInboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueInboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueOutboundByDevice:
				case ReportIndentifiers.TrunkQueueOutboundHourlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundDailyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundMonthlyByDevice:
				case ReportIndentifiers.TrunkQueueOutboundConsolidatedByDevice:
				case ReportIndentifiers.TrunkQueueDetailByDevice:
				case ReportIndentifiers.TrunkQueueDetailByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueDetailByHourByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByIntervalByDevice:
				case ReportIndentifiers.TrunkQueueSummaryByHourByDevice:
				case ReportIndentifiers.TrunkQueueConsolidatedByDevice:
				//-----------------------------------------------------------------
				//Account Code Call Detail Activity - Call Costing
				case ReportIndentifiers.AccountCodeCallDetailActivity:
				// Each Account Code identifier that IsCallCostingReport names appears here too.
				// AccountCodeCallCostingSummaryByNumberDiged does not, so it returns true and
				// keeps a period interval.
				case ReportIndentifiers.AccountCodeCallCostingDetail:
				case ReportIndentifiers.AccountCodeCallCostingDetailCall:
				case ReportIndentifiers.AccountCodeCallCostingDetailCallByAccessCodeGroup:
				case ReportIndentifiers.AccountCodeCallCostingDetailCallByOutgoingGroup:
				case ReportIndentifiers.AccountCodeCallCosting:
				case ReportIndentifiers.AccountCodeCallCostingSummary:
				case ReportIndentifiers.AccountCodeCallCostingSummaryByAccessCodeGroup:
				case ReportIndentifiers.AccountCodeCallCostingSummaryByOutgoingGroup:
				//-----------------------------------------------------------------
				//CallerID Numbers Dialed
				case ReportIndentifiers.CallerIDNumberDialedSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummary:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetail:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummary:
				//Consolidated
				case ReportIndentifiers.CallerIDNumberDialedSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryGroupDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDNumberDialedSummaryDateSummaryConsolidated:
				//-----------------------------------------------------------------
				//CallerID Devices
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummary:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHour:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDate:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByInterval:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHour:
				// CallerIDDeviceSummaryNumberDetailOnly and its Consolidated form are listed here,
				// as in the Number by Device block above.
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnly:
				//Consolidated
				case ReportIndentifiers.CallerIDDeviceSummaryDateSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryIntervalSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryHourSummaryConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByDateConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByIntervalConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryDeviceDetailByHourConsolidated:
				case ReportIndentifiers.CallerIDDeviceSummaryNumberDetailOnlyConsolidated:
				//-----------------------------------------------------------------
				//VoiceMail Daily Activity
				case ReportIndentifiers.VoiceMailDailyTraffic:
				case ReportIndentifiers.VoiceMailDailyTrafficConsolidated:
				case ReportIndentifiers.VoiceMailDailySummary:
				case ReportIndentifiers.VoiceMailDailySummaryConsolidated:
				case ReportIndentifiers.VoiceMailMailboxSummary:
				case ReportIndentifiers.VoiceMailMailboxSummaryByHour:
				case ReportIndentifiers.VoiceMailMailboxSummaryIndividual:
				//VoiceMail Mailbox
				case ReportIndentifiers.VoiceMailMailboxDetailByInterval:
				case ReportIndentifiers.VoiceMailMailboxDetailByHour:
				case ReportIndentifiers.VoiceMailMailboxDetailByLocation:
				case ReportIndentifiers.VoiceMailMailboxDetailByCallerID:
				// The plain VoiceMailDailyTraffic, VoiceMailDailySummary and
				// VoiceMailMailboxSummary are listed here alongside their other forms, unlike in
				// the interval tables.
				case ReportIndentifiers.VoiceMailMailboxCallerIDDetail:
				//-----------------------------------------------------------------
				//Extensions
				case ReportIndentifiers.ExtensionDetailByInterval:
				case ReportIndentifiers.ExtensionDetailByHour:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByHour:
				case ReportIndentifiers.ExtensionHeavyHangupTotal:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryDaily:
				case ReportIndentifiers.ExtensionDetailByDate:
				case ReportIndentifiers.ExtensionHeavyHangupSummaryByDate:
				//-----------------------------------------------------------------
				//Queue Handling by Interval
				case ReportIndentifiers.QueueHandlingByIntervalFiltered:
				// QueueHandlingByIntervalFiltered and GroupQueueHandlingByIntervalFiltered are
				// also in SupportsWeekDays' list, so for them neither the period interval nor the
				// at-least-one-day rule applies.
				case ReportIndentifiers.GroupQueueHandlingByIntervalFiltered:
				case ReportIndentifiers.QueueHandlingByIntervalWithConferenceTransfer:
				//Retrials
				case ReportIndentifiers.RetrialReportIncomplete:
				case ReportIndentifiers.RetrialReportComplete:
				case ReportIndentifiers.RetrialReportIncompleteByInterval:
				case ReportIndentifiers.RetrialReportIncompleteByHour:
				case ReportIndentifiers.RetrialReportIncompleteByDate:
				case ReportIndentifiers.RetrialReportCompleteByInterval:
				case ReportIndentifiers.RetrialReportCompleteByHour:
				case ReportIndentifiers.RetrialReportCompleteByDate:
				//Retrial Callback Release
				case ReportIndentifiers.RetrialCallbackReleSumByDate:
				case ReportIndentifiers.RetrialCallbackReleSumByPath:
				//Retrial errors
				case ReportIndentifiers.RetrialErrorsByTN:
				case ReportIndentifiers.RetrialErrorsByTNByInterval:
				case ReportIndentifiers.RetrialErrorsByTNByHour:
				case ReportIndentifiers.RetrialErrorsByTNByDate:
				case ReportIndentifiers.RetrialErrorsByTNByExtension:
				//Retrial Callback Abounded
				case ReportIndentifiers.RetrialCallbackAbandonedByTN:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByInterval:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByHour:
				case ReportIndentifiers.RetrialCallbackAbandonedByTNByDate:
				case ReportIndentifiers.RetrialCallbackAbandonedByExtension:
				//Retrial result
				case ReportIndentifiers.RetrailResultSumByDate:
				case ReportIndentifiers.RetrailResultSumByTN:
				//Retrial TransferToSupeior
				case ReportIndentifiers.RetrialTransferToSupeiorByDates:
				case ReportIndentifiers.RetrialTransferToSupeiorByTN:
				//Retrial Callback
				case ReportIndentifiers.RetrialCaleBackReportByDate:
				case ReportIndentifiers.RetrialCaleBackReportBySlot:
				case ReportIndentifiers.RetrialCaleBackReportByPath:
				//CallerID Call Costing Detail Reports
				case ReportIndentifiers.CallerIDCallCostingDetailActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailActivityIndividual:
				//CallerID Call Costing Summary Reports
				case ReportIndentifiers.CallerIDCallCostingSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingSummaryActivityIndividual:
				//CallerID Call Costing Detail/Summary Reports
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivity:
				case ReportIndentifiers.CallerIDCallCostingDetailSummaryActivityIndividual:
				//Callback Upcoming
				case ReportIndentifiers.CallbackUpcomming:
				//Wizard Request Callback
				case ReportIndentifiers.WizardRequestCallbackFailed:
				//Wizard Callback Abandonned
				case ReportIndentifiers.WizardCallbackAbandonned:
				//Wizard Forwarding
				case ReportIndentifiers.WizardFailedForwardCaller:
				//Wizard Callback
				case ReportIndentifiers.WizardCallbackFailed:
				//Wizard Call Outcome
				case ReportIndentifiers.WizardCallOutcome:
				//Call Costing
				case ReportIndentifiers.CallCostingSummary:
				case ReportIndentifiers.CallCostingSummaryByDate:
				case ReportIndentifiers.CallCostingTrunkActivity:
				case ReportIndentifiers.CallCostingTrunkActivityByDate:
				case ReportIndentifiers.CallCostingDetail:
				case ReportIndentifiers.CallCostingDetailByDate:
				//Wizard Call Response
				case ReportIndentifiers.WizardCallResponse:
				case ReportIndentifiers.WizardCallResponseByDate:
				//Wizard Callback Management
				case ReportIndentifiers.WizardCallbackManagement:
				case ReportIndentifiers.WizardCallbackManagementByDate:
				//Dial By Name
				case ReportIndentifiers.DailByNameDayWeekly:
				case ReportIndentifiers.DailByNameMthly:
				case ReportIndentifiers.DailByNameConsolidated:
				//Direct Inward Dailing
				case ReportIndentifiers.DirectInwardDialingByRange:
				case ReportIndentifiers.DirectInwardDialingByRangeConsolidated:
				//Dynamic Call Manager(DCM)
				case ReportIndentifiers.DynamicCallManagerDetail:
				case ReportIndentifiers.DynamicCallManagerSumByContactType:
				case ReportIndentifiers.DynamicCallManagerSumByConversationResult:
				case ReportIndentifiers.DynamicCallManagerSumByListGroupMembers:
				case ReportIndentifiers.DynamicCallManagerConsolidated:
				//In Queue Agent Statistics
				case ReportIndentifiers.InQueueAgentStatisticsDetail:
				case ReportIndentifiers.InQueueAgentStatisticsSummary:
				// The In Queue Agent, Focus Operator Queue and Outbound Agent statistics families
				// appear only in this table among the Supports lists, so the other Supports tables
				// return true for them.
				case ReportIndentifiers.InQueueAgentStatisticsConsolidated:
				//Focus Operator Queue Statistics
				case ReportIndentifiers.FocusOperatorQueueByDate:
				case ReportIndentifiers.FocusOperatorQueueByGroup:
				case ReportIndentifiers.FocusOperatorQueueConsolidated:
				//Outbound Agent Statistics
				case ReportIndentifiers.OutboundAgentStatisticsDetail:
				case ReportIndentifiers.OutboundAgentStatisticsSummary:
				case ReportIndentifiers.OutboundAgentStatisticsConsolidated:
				//Third Party Call Control Service Statistics
				case ReportIndentifiers.TPCCServiceStatisticsByDate:
				case ReportIndentifiers.TPCCServiceStatisticsByDetail:
				case ReportIndentifiers.TPCCServiceStatisticsConsolidated:
				//Outbound Campaign Agent Activity
				case ReportIndentifiers.OutboundCampaignAgentActivityByAgent:
				case ReportIndentifiers.OutboundCampaignAgentActivityByTimeSlot:
				case ReportIndentifiers.OutboundCampaignAgentActivityByDate:
				case ReportIndentifiers.OutboundCampaignAgentActivityConsolidated:
				//Outbound Campaign Dialer Activity
				case ReportIndentifiers.OutboundCampaignDialerActivityByNumberReturned:
				case ReportIndentifiers.OutboundCampaignDialerActivityByResultCode:
				case ReportIndentifiers.OutboundCampaignDailerActivityByCampaignResultNumberOfCall:
				case ReportIndentifiers.OutboundCampaignDialerActivityByQueryAndResultCode:
				case ReportIndentifiers.OutboundCampaignDialerActivityByQuery:
				case ReportIndentifiers.OutboundCampaignDialerActivityConsolidated:
				//Outbound Campaign Detail
				case ReportIndentifiers.OutboundCampaignDetailActivityByMultipleCampaigns:
				case ReportIndentifiers.OutboundCampaignDetailActivityByCampaign:
				case ReportIndentifiers.OutboundCampaignDetailActivityByAgentFirstName:
				case ReportIndentifiers.OutboundCampaignDetailActivityByAgentLastName:
				case ReportIndentifiers.OutboundCampaignDetailActivityByAgentID:
				case ReportIndentifiers.OutboundCampaignDetailActivityByCampaignCallResult:
				case ReportIndentifiers.OutboundCampaignDetailActivityByDate:
				case ReportIndentifiers.OutboundCampaignDetailActivityByHour:
				case ReportIndentifiers.OutboundCampaignDetailActivityConsolidated:
				//Outbound Campaign Query
				case ReportIndentifiers.OutboundCampaignQueryActivityByMultipleCampaigns:
				case ReportIndentifiers.OutboundCampaignQueryActivityByCampaign:
				case ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentID:
				case ReportIndentifiers.OutboundCampaignQueryActivityByCampaignAgentLastName:
				case ReportIndentifiers.OutboundCampaignQueryActivityByDate:
				case ReportIndentifiers.OutboundCampaignQueryActivityConsolidated:
				//Outbound Campaign Query Agent Last Saved
				case ReportIndentifiers.OutboundCampaignQueryAgentByQuery:
				case ReportIndentifiers.OutboundCampaignQueryAgentByAgentFirstName:
				case ReportIndentifiers.OutboundCampaignQueryAgentByAgentLastName:
				case ReportIndentifiers.OutboundCampaignQueryAgentByAgentID:
				case ReportIndentifiers.OutboundCampaignQueryAgentByDate:
				case ReportIndentifiers.OutboundCampaignQueryAgentConsolidated:
				//Outbound Campaign Query Database Last Saved
				case ReportIndentifiers.OutboundCampaignQueryDatabaseByQuery:
				case ReportIndentifiers.OutboundCampaignQueryDatabaseByLastName:
				case ReportIndentifiers.OutboundCampaignQueryDatabaseByLastUpdated:
				case ReportIndentifiers.OutboundCampaignQueryDatabaseByResult:
				case ReportIndentifiers.OutboundCampaignQueryDatabaseConsolidated:
				//E-mail
				case ReportIndentifiers.EmailAgentUsageByIndividual:
				case ReportIndentifiers.EmailGeneralUsageByIndividual:
				// Email_CategoryToInbox, the one identifier that AllowsEndTimeBeforeStartTime
				// accepts, is not among these e-mail labels and returns true here.
				case ReportIndentifiers.EmailUsageByDate:

				//Skill Performance
				case ReportIndentifiers.SkillPerformanceFactsByDate:
				case ReportIndentifiers.SkillPerformanceFactsByGroup:
				case ReportIndentifiers.SkillPerformanceFactsByQueue:
				case ReportIndentifiers.SkillPerformanceFactsConsolidated:
				case ReportIndentifiers.SkillPerformanceCampaignFactsByDate:
				case ReportIndentifiers.SkillPerformanceCampaignFactsByCampaign:
				case ReportIndentifiers.SkillPerformanceCampaignFactsByQuery:
				case ReportIndentifiers.SkillPerformanceCampaignFactsQueue:
				case ReportIndentifiers.SkillPerformanceCampaignFactsConsolidated:
				case ReportIndentifiers.SkillPerformanceViewReport:
				//30 Minutes
				case ReportIndentifiers.SkillPerformanceFactsByGroup30Minutes:
				case ReportIndentifiers.SkillPerformanceFactsByGroupConsolidated30Minutes:
				case ReportIndentifiers.SkillPerformanceCampaignFactsByQuery30Minutes:
				// The 30Minutes identifiers are listed, so their period interval is not written
				// and the constructor's By_15_Minutes default is not sent for them.
				case ReportIndentifiers.SkillPerformanceCampaignFactsByQueryConsolidated30Minutes:

				//General Queue Fax Report
				case ReportIndentifiers.GeneralQueueFaxSumByDate:
				case ReportIndentifiers.GeneralQueueFaxSumByDateConsolidated:
				case ReportIndentifiers.GeneralQueueFaxSumByUser:
				//Outbound Queued FAX Campaign Activity Report
				case ReportIndentifiers.OutboundFaxCampaignActivityAgent:
				case ReportIndentifiers.OutboundFaxCampaignActivityDay:
				case ReportIndentifiers.OutboundFaxCampaignActivityPerDay:
				case ReportIndentifiers.OutboundFaxCampaignActivityConsolidated:
				// Message Waiting for Contact Centre
				case ReportIndentifiers.MessageWaitAgentSumByDate:
				case ReportIndentifiers.MessageWaitAgentSumByGroup:
				case ReportIndentifiers.MessageWaitAgentSumConsolidated:
				//Tranfering to Imaging Service Activity Report
				case ReportIndentifiers.TransferringToImagingSummaryByDate:
				case ReportIndentifiers.TransferringToImagingSummaryBySupervisor:
				case ReportIndentifiers.TransferringToImagingSummaryByUser:
				case ReportIndentifiers.TransferringToImagingSummaryConsolidated:
				//Transmitted Queued FAX Campaign Activity Report
				case ReportIndentifiers.TransmittedFaxAgentCampaignActivitySumByAgent:
				case ReportIndentifiers.TransmittedFaxAgentCampaignActivitySumByDate:
				case ReportIndentifiers.TransmittedFaxAgentCampaignActivitySumConsolidated:
				//Transmitted Queued FAX Outbound Agent Activity Report
				case ReportIndentifiers.TransmittedFaxOutboundAgentActivitySumByAgent:
				case ReportIndentifiers.TransmittedFaxOutboundAgentActivitySumByDate:
				// The fax and message-waiting families end the list; each label above falls
				// through to the shared false below.
				case ReportIndentifiers.TransmittedFaxOutboundAgentActivitySumConsolidated:
					// Shared false for every label above.
					return false;
				default:
					// Unlisted identifiers, including new enum members, get a period interval
					// written by Update.
					return true;
			}
		}

		/// <summary>
		/// Listed identifiers return false and are exempt from ValidateWeekDays' at-least-one-day
		/// rule. Every other identifier must have at least one day flag set. Example:
		/// ExtensionDetail with all seven flags false throws MissingWeekDaysException in Validate,
		/// while CallerIDCallSummaryByDate with all flags false passes.
		/// </summary>
		static private bool SupportsWeekDays(ReportIndentifiers eReportIdentifier)
		{
			switch (eReportIdentifier)
			{
				case ReportIndentifiers.AgentASASummaryByDate:
				case ReportIndentifiers.AgentASASummaryConsolidated:
				case ReportIndentifiers.CallerIDCallSummaryByDate:
				case ReportIndentifiers.CallerIDCallSummaryConsolidated:
				// CallHandlingByIntervalCallsArrivedAnsweredByAgent is the only call-handling
				// identifier listed; the other CallHandlingByIntervalCalls identifiers still
				// require a week day.
				case ReportIndentifiers.CallHandlingByIntervalCallsArrivedAnsweredByAgent:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnly:
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyByDateConsolidated:
				// Only the NumberDetailOnly Number by Device forms are exempt here;
				// NumberByDeviceSummaryNumberDetailOnlyByDate itself is not listed and still
				// requires a day.
				case ReportIndentifiers.NumberByDeviceSummaryNumberDetailOnlyConsolidated:
				case ReportIndentifiers.QueueHandlingByIntervalOverflowed:
				case ReportIndentifiers.QueueHandlingByIntervalFiltered:
				case ReportIndentifiers.GroupQueueHandlingByIntervalFiltered:
					// Shared false for every label above.
					return false;
				default:
					// Unlisted identifiers, including new enum members, require at least one week
					// day.
					return true;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Implements IValidate by running the checks in a fixed order and stopping at the first
		/// exception: date range, device key, time range, user ID, week days. A report with both an
		/// empty DeviceKey and no week days therefore reports only the device error. Add calls this
		/// before queuing, and callers may also call it directly to check a report without queuing
		/// it.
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
		/// Sets the only initial value that differs from the CLR defaults. The period interval
		/// starts at By_15_Minutes, so a caller who never sets ReportPeriodIntervalKey still sends
		/// that value for reports where SupportsPeriodInterval is true.
		/// </summary>
		private void InializeObject()
		{
			ReportPeriodIntervalKey = PeriodIntervals.By_15_Minutes;
		}

		/// <summary>
		/// DateTime.Compare orders by tick count, ignoring DateTimeKind, and returns a positive
		/// value only when the start is strictly later than the end. Equal values pass, including
		/// the default MinValue pair. Example: start and end both at 00:00 on one day pass, while a
		/// start one tick after the end throws InvalidDateRangeException.
		/// </summary>
		private void ValidateDateRange()
		{
			if (System.DateTime.Compare(m_StartDate, m_EndDate) > 0)
			{
				throw new InvalidDateRangeException(rm.GetString("FROMDATELATERTHENTODATE"));
			}
		}

		/// <summary>
		/// The interval check is skipped when OverMidnight is set, so a low key above the high key
		/// is then accepted. Otherwise, unless the identifier is Email_CategoryToInbox, a low key
		/// greater than the high key throws. Example: a low key with underlying value 10 and a high
		/// key of 8 throws InvalidTimeRangeException when OverMidnight is false and passes when it
		/// is true; equal keys pass either way.
		/// </summary>
		private void ValidateTimeRange()
		{
			if (!m_OverMidnight)
			{
				// The > operator on the enum compares underlying values, so the order of
				// TimeIntervals members decides which keys count as later.
				if (!ReportStandard.AllowsEndTimeBeforeStartTime(m_ReportIdentifier) && (m_LowTimeIntervalKey > m_HighTimeIntervalKey))
				{
					throw new InvalidTimeRangeException(rm.GetString("TIMEFROMLATERTHENTIMETO"));
				}
			}
		}

		/// <summary>
		/// Guid.Empty is also the default for a DeviceKey that was never assigned, so such a report
		/// fails here with InvalidDeviceIDException.
		/// </summary>
		private void ValidateDeviceID()
		{
			if (m_DeviceKey.Equals(System.Guid.Empty))
			{
				throw new InvalidDeviceIDException(rm.GetString("ATLEASTONEDN"));
			}
		}

		/// <summary>
		/// All seven flags false fails only when SupportsWeekDays accepts the identifier. The flags
		/// start false, so the caller must set at least one day for every identifier not in that
		/// table's list.
		/// </summary>
		private void ValidateWeekDays()
		{
			if (SupportsWeekDays(m_ReportIdentifier))
			{
				// One true flag is enough; which days are chosen is not checked further.
				if (!m_IncludeDataForMon && !m_IncludeDataForTue && !m_IncludeDataForWed && !m_IncludeDataForThu && !m_IncludeDataForFri && !m_IncludeDataForSat && !m_IncludeDataForSun)
				{
					throw new MissingWeekDaysException(rm.GetString("ATLEASTONEWEEKDAY"));
				}
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Plain read/write properties with no checks on set. Bad values or combinations are caught
		/// only when Validate runs, either directly or through Add.
		/// </summary>
		public System.DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}

		/// <summary>
		/// May be earlier than StartDate until Validate runs; Update sends it only for reports with
		/// no schedule.
		/// </summary>
		public System.DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; }
		}

		/// <summary>
		/// The seven day flags are independent; ValidateWeekDays requires at least one for
		/// identifiers that SupportsWeekDays accepts, and Update copies all seven.
		/// </summary>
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

		/// <summary>
		/// Setting this lets ValidateTimeRange accept a low interval above the high one; Update
		/// copies it to the OverMidnight column whatever SupportsOverMidnight says.
		/// </summary>
		public bool OverMidnight
		{
			get { return m_OverMidnight; }
			set { m_OverMidnight = value; }
		}

		/// <summary>
		/// Must not be Guid.Empty when Validate runs, or ValidateDeviceID throws.
		/// </summary>
		public System.Guid DeviceKey
		{
			get { return m_DeviceKey; }
			set { m_DeviceKey = value; }
		}

		/// <summary>
		/// Not checked by Validate and not derived from the identifier.
		/// GetDeviceTypeForReportIdentifier gives the mapped value, but nothing in this class
		/// assigns that value here, so the caller sets it, and Update writes it as an int.
		/// </summary>
		public DeviceTypes DeviceType
		{
			get { return m_DeviceType; }
			set { m_DeviceType = value; }
		}

		/// <summary>
		/// Compared with HighTimeIntervalKey in ValidateTimeRange and written to FKLowTimeInterval
		/// as an int.
		/// </summary>
		public TimeIntervals LowTimeIntervalKey
		{
			get { return m_LowTimeIntervalKey; }
			set { m_LowTimeIntervalKey = value; }
		}

		/// <summary>
		/// Written to FKHighTimeInterval as an int; must not be below LowTimeIntervalKey unless
		/// OverMidnight is set or the identifier is Email_CategoryToInbox.
		/// </summary>
		public TimeIntervals HighTimeIntervalKey
		{
			get { return m_HighTimeIntervalKey; }
			set { m_HighTimeIntervalKey = value; }
		}

		/// <summary>
		/// Starts at By_15_Minutes and is written by Update only when SupportsPeriodInterval
		/// accepts the report identifier.
		/// </summary>
		public PeriodIntervals ReportPeriodIntervalKey
		{
			get { return m_ReportPeriodIntervalKey; }
			set { m_ReportPeriodIntervalKey = value; }
		}

		/// <summary>
		/// Passes m_FlexibleReport through with no check on set.
		/// </summary>
		public System.Guid FlexibleReportID
		{
			get { return m_FlexibleReport; }
			set { m_FlexibleReport = value; }
		}

		/// <summary>
		/// Passes m_RenderType through with no check on set.
		/// </summary>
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
		/// <summary>
		/// Backing fields for the properties above. Validate and the private checks read them
		/// directly rather than through the properties.
		/// </summary>
		private System.DateTime m_StartDate;
		private System.DateTime m_EndDate;
		/// <summary>
		/// Seven separate flags rather than one set, so ValidateWeekDays and Update each name every
		/// day explicitly.
		/// </summary>
		private bool m_IncludeDataForMon, m_IncludeDataForTue, m_IncludeDataForWed, m_IncludeDataForThu, m_IncludeDataForFri, m_IncludeDataForSat, m_IncludeDataForSun;
		private bool m_OverMidnight;
		private System.Guid m_DeviceKey;
		private DeviceTypes m_DeviceType;
		/// <summary>
		/// Compared by underlying value in ValidateTimeRange and cast to int in Update.
		/// </summary>
		private TimeIntervals m_LowTimeIntervalKey, m_HighTimeIntervalKey;
		/// <summary>
		/// Holds By_15_Minutes from construction until the caller changes it.
		/// </summary>
		private PeriodIntervals m_ReportPeriodIntervalKey;
		#endregion

		/// <summary>
		/// Selects which private table Supports consults; each member has its own case there.
		/// Members are numbered from zero in declaration order, so reordering them changes the
		/// number behind any value that has been stored or cast.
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
