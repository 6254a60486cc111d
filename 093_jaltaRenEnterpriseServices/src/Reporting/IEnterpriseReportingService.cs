/*
 * Declares the WCF contract for the reporting service: report state counts and property bags,
 * adding, listing, deleting and purging reports, report schedules, distribution, forecast data,
 * flexible and RDL reports, and rendered report output. Each operation takes one request message
 * and returns one response message, and several method names differ from their message type names.
 */
using System.CodeDom.Compiler;
using System.ServiceModel;
using jaltaRen.EnterpriseServices.Reporting.Messages;

namespace jaltaRen.EnterpriseServices.Reporting
{
	/// <summary>
	/// With no Namespace set on ServiceContract, WCF places this contract in its default contract
	/// namespace rather than one of the jaltaren XML namespaces the enums use.
	/// </summary>
	[ServiceContractAttribute]
	public interface IEnterpriseReportingService
	{
		[OperationContractAttribute]
		GetReportStateCountsResponse GetReportStateCounts(GetReportStateCountsRequest request);
		
		[OperationContractAttribute]
		GetReportPropertyBagResponse GetReportPropertyBag(GetReportPropertyBagRequest request);
		
		[OperationContractAttribute]
		DeleteReportsInBulkResponse DeleteReportsInBulk(DeleteReportsInBulkRequest request);
		
		[OperationContractAttribute]
		GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser(GetGeneratedReportStatisticsForUserRequest request);
		
		[OperationContractAttribute]
		DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser(DeleteReportBaseForDateRangeByStateByUserRequest request);
		
		[OperationContractAttribute]
		DeleteReportScheduleResponse DeleteReportSchedule(DeleteReportScheduleRequest request);
		
		[OperationContractAttribute]
		GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser(GetAllReportSchedulesForUserRequest request);
		
		[OperationContractAttribute]
		AddReportScheduleResponse AddReportSchedule(AddReportScheduleRequest request);
		
		[OperationContractAttribute]
		UpdateReportScheduleResponse UpdateReportSchedule(UpdateReportScheduleRequest request);
		
		[OperationContractAttribute]
		GetReportsForScheduleResponse GetReportsForSchedule(GetReportsForScheduleRequest request);
		
		/// <summary>
		/// OperationContract is not marked one-way, so the caller of ExecuteScheduleNow waits for
		/// its response message like every other operation here.
		/// </summary>
		[OperationContractAttribute]
		ExecuteScheduleNowResponse ExecuteScheduleNow(ExecuteScheduleNowRequest request);
		
		[OperationContractAttribute]
		GetSingleReportScheduleResponse GetSingleReportSchedule(GetSingleReportScheduleRequest request);
		
		[OperationContractAttribute]
		AddReportsResponse AddReports(AddReportsRequest request);
		
		/// <summary>
		/// The three date-range queries cover all, not scheduled and scheduled reports, each with
		/// its own request and response types, so one can change without touching the others.
		/// </summary>
		[OperationContractAttribute]
		GetReportsForDateRange_AllResponse GetReportsForDateRange_All(GetReportsForDateRange_AllRequest request);
		
		[OperationContractAttribute]
		GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled(GetReportsForDateRange_NotScheduledRequest request);
		
		[OperationContractAttribute]
		GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled(GetReportsForDateRange_ScheduledRequest request);
		
		[OperationContractAttribute]
		GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay(GetReportsForScheduleForDisplayRequest request);
		
		[OperationContractAttribute]
		GetReportXMLResponse GetReportXML(GetReportXMLRequest request);
		
		[OperationContractAttribute]
		GetReportsForDistributionResponse GetReportsForDistribution(GetReportsForDistributionRequest request);
		
		[OperationContractAttribute]
		PurgeReportsResponse PurgeReports(PurgeReportsRequest request);
		
		[OperationContractAttribute]
		PurgeLifeCycleReportsResponse PurgeLifeCycleReports(PurgeLifeCycleReportsRequest request);
		
		[OperationContractAttribute]
		GetForecastingHistoricalDataResponse GetForecastingHistoricalData(GetForecastingHistoricalDataRequest request);
		
		[OperationContractAttribute]
		GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule(GetDaysWithStoredForecastDataForScheduleRequest request);
		
		[OperationContractAttribute]
		UpdateDistributedReportsResponse UpdateDistributedReports(UpdateDistributedReportsRequest request);
		
		[OperationContractAttribute]
		GetDistributionUsersResponse GetDistributionUsers(GetDistributionUsersRequest request);
		
		[OperationContractAttribute]
		StoreForecastDataResponse StoreForecastData(StoreForecastDataRequest request);
		
		[OperationContractAttribute]
		GetFlexibleReportsResponse GetFlexibleReports(GetFlexibleReportsRequest request);
		
		[OperationContractAttribute]
		GetRDLReportsResponse GetRDLReports(GetRDLReportsRequest request);
		
		[OperationContractAttribute]
		GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports(GetFriendlyDevicesForReportsRequest request);
		
		[OperationContractAttribute]
		SaveFlexibleReportResponse SaveFlexibleReport(SaveFlexibleReportRequest request);
		
		/// <summary>
		/// The operation name is DeleteFlexibleReport, taken from the method, while its messages
		/// are the plural DeleteFlexibleReports types.
		/// </summary>
		[OperationContractAttribute]
		DeleteFlexibleReportsResponse DeleteFlexibleReport(DeleteFlexibleReportsRequest request);
		
		[OperationContractAttribute]
		LoadReportDataResponse LoadReportData(LoadReportDataRequest request);
		
		/// <summary>
		/// Method GetFlexibleSearchData uses the GetFlexibleSearch message types; the wire
		/// operation name is GetFlexibleSearchData.
		/// </summary>
		[OperationContractAttribute]
		GetFlexibleSearchResponse GetFlexibleSearchData(GetFlexibleSearchRequest request);
		
		[OperationContractAttribute]
		GetRenderedReportLocationResponse GetRenderedReportLocation(GetRenderedReportLocationRequest request);
		
		[OperationContractAttribute]
		GetRenderedRDLReportResponse GetRenderedRDLReport(GetRenderedRDLReportRequest request);
		
		/// <summary>
		/// GetPreCannedReports is the operation name, but its request and response types are
		/// singular.
		/// </summary>
		[OperationContractAttribute]
		GetPreCannedReportResponse GetPreCannedReports(GetPreCannedReportRequest request);
		
		/// <summary>
		/// Reuses the SaveFlexibleReport request and response types; WCF tells the two operations
		/// apart only by name, and names in a contract must be unique, so neither can be renamed to
		/// match the other.
		/// </summary>
		[OperationContractAttribute]
		SaveFlexibleReportResponse SaveManagedFlexibleReport(SaveFlexibleReportRequest request);
	}
}
