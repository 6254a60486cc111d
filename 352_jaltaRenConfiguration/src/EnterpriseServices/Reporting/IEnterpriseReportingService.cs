using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	//***************************************************************************
	// service contract: IEnterpriseReportingService
	//***************************************************************************
	/// <summary>
	/// WCF service contract EnterpriseReportingService
	/// </summary>
	[ServiceContract]
	public interface IEnterpriseReportingService 
	{
		//***************************************************************************
		// GetReportStateCounts
		//***************************************************************************
		/// <summary>
		/// Gets the current report state counts
		/// </summary>
		/// <param name="request">GetReportStateCountsRequest</param>
		/// <returns>GetReportStateCountsResponse</returns>
		/// <GetReportStateCounts AuthorizationOperation="Query" AuthorizationType="HSP20DB" AuthorizationResource="Server1"/>
		[OperationContract]
		GetReportStateCountsResponse GetReportStateCounts(GetReportStateCountsRequest request);

		//***************************************************************************
		// GetReportPropertyBag
		//***************************************************************************
		/// <summary>
		/// Retrieve the report property bag entries.
		/// </summary>
		/// <param name="request">GetReportPropertyBagRequest</param>
		/// <returns>GetReportPropertyBagResponse</returns>
		/// <GetReportPropertyBag AuthorizationOperation="Query" AuthorizationType="HSP20DB" AuthorizationResource="Server1"/>
		[OperationContract]
		GetReportPropertyBagResponse GetReportPropertyBag(GetReportPropertyBagRequest request);


		//***************************************************************************
		// DeleteReportsInBulk
		//***************************************************************************
		/// <summary>
		/// Delete selected reports in bulk
		/// </summary>
		/// <param name="request">Delete report in bulk request</param>
		/// <returns>Delete reports in bulk response</returns>
		/// <DeleteReportsInBulk AuthorizationOperation="Delete" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		DeleteReportsInBulkResponse DeleteReportsInBulk(DeleteReportsInBulkRequest request);


		//***************************************************************************
		// GetGeneratedReportStatisticsForUser
		//***************************************************************************
		/// <summary>
		/// Get generated report statistics for the user
		/// </summary>
		/// <param name="request">Report statistics request</param>
		/// <returns>Report statistics response</returns>
		/// <GetGeneratedReportStatisticsForUser AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser(GetGeneratedReportStatisticsForUserRequest request);

		//***************************************************************************
		// DeleteReportBaseForDateRangeByStateByUser
		//***************************************************************************
		/// <summary>
		/// Delete a set of reports by date range and state
		/// </summary>
		/// <param name="request">Delete report request</param>
		/// <returns>Response to delete report</returns>
		/// <DeleteReportBaseForDateRangeByStateByUser AuthorizationOperation="Delete" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser(DeleteReportBaseForDateRangeByStateByUserRequest request);


		//***************************************************************************
		// DeleteReportSchedule
		//***************************************************************************
		/// <summary>
		/// Delete report schedule
		/// </summary>
		/// <param name="request">Delete report schedule request</param>
		/// <returns>Delete report schedule response</returns>
		/// <DeleteReportSchedule AuthorizationOperation="Delete" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		DeleteReportScheduleResponse DeleteReportSchedule(DeleteReportScheduleRequest request);


		//***************************************************************************
		// GetAllReportSchedulesForUser
		//***************************************************************************
		/// <summary>
		/// Retrieve all report schedules for the provided user
		/// </summary>
		/// <param name="request">Report schedules request</param>
		/// <returns>Report schedules response</returns>
		/// <GetAllReportSchedulesForUser AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser(GetAllReportSchedulesForUserRequest request);

		//***************************************************************************
		// AddReportSchedule
		//***************************************************************************
		/// <summary>
		/// Add a new report schedule for the provided user
		/// </summary>
		/// <param name="request">Add new Report schedule request</param>
		/// <returns>Add new Report schedule response</returns>
		/// <AddReportSchedule AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		AddReportScheduleResponse AddReportSchedule(AddReportScheduleRequest request);

		//***************************************************************************
		// UpdateReportSchedule
		//***************************************************************************
		/// <summary>
		/// Update a specified report schedule
		/// </summary>
		/// <param name="request">Report schedule update</param>
		/// <returns>Response to update report schedule</returns>
		/// <UpdateReportSchedule AuthorizationOperation="Update" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		UpdateReportScheduleResponse UpdateReportSchedule(UpdateReportScheduleRequest request);

		//***************************************************************************
		// GetReportsForSchedule
		//***************************************************************************
		/// <summary>
		/// Get the report manager reports for the schedule
		/// </summary>
		/// <param name="request">Reports for report schedule request</param>
		/// <returns>Reports for the report schedule</returns>
		/// <GetReportsForSchedule AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetReportsForScheduleResponse GetReportsForSchedule(GetReportsForScheduleRequest request);

		//***************************************************************************
		// ExecuteScheduleNow
		//***************************************************************************
		/// <summary>
		/// Execute the schedule now
		/// </summary>
		/// <param name="request">Execute schedule now request</param>
		/// <returns>Execute schedule now response</returns>
		/// <ExecuteScheduleNow AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		ExecuteScheduleNowResponse ExecuteScheduleNow(ExecuteScheduleNowRequest request);

		//***************************************************************************
		// GetSingleReportSchedule
		//***************************************************************************
		/// <summary>
		/// Get a single report schedule
		/// </summary>
		/// <param name="request">Get single report schedule request</param>
		/// <returns>Get single report schedule response</returns>
		/// <GetSingleReportSchedule AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetSingleReportScheduleResponse GetSingleReportSchedule(GetSingleReportScheduleRequest request);


		//***************************************************************************
		// AddReports
		//***************************************************************************
		/// <summary>
		/// Add multiple reports to the schedule
		/// </summary>
		/// <param name="request">Add multiple reports request</param>
		/// <returns>Add reports response</returns>
		/// <AddReports AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		AddReportsResponse AddReports(AddReportsRequest request);


		//***************************************************************************
		// GetReportsForDateRange_All
		//***************************************************************************
		/// <summary>
		/// Get all reports for the provided date range. Reports w/ a state > NOT STARTED will not be retrieved
		/// </summary>
		/// <param name="request">Get reports for date range request</param>
		/// <returns>Reports for date range response</returns>
		/// <GetReportsForDateRange_All AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetReportsForDateRange_AllResponse GetReportsForDateRange_All(GetReportsForDateRange_AllRequest request);

		//***************************************************************************
		// GetReportsForDateRange_NotScheduled
		//***************************************************************************
		/// <summary>
		/// Get unscheduled reports.  Reports w/ a state > NOT STARTED will not be retrieved
		/// </summary>
		/// <param name="request">Get reports not in a schedule</param>
		/// <returns>Reports not in a schedule</returns>
		/// <GetReportsForDateRange_NotScheduled AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled(GetReportsForDateRange_NotScheduledRequest request);

		//***************************************************************************
		// GetReportsForDateRange_Scheduled
		//***************************************************************************
		/// <summary>
		/// Get scheduled reports. Reports w/ a state > NOT STARTED will not be retrieved
		/// </summary>
		/// <param name="request">Get scheduled reports request</param>
		/// <returns>Scheduled reports response</returns>
		/// <GetScheduledReportsForDateRange AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled(GetReportsForDateRange_ScheduledRequest request);

		//***************************************************************************
		// GetReportsForScheduleForDisplay
		//***************************************************************************
		/// <summary>
		/// Get the reports in the schedule for display
		/// </summary>
		/// <param name="request">Get the reports in the schedule for display</param>
		/// <returns>Get the reports in the schedule for display. Note: the GetReportsForSchedule_Response will be only populated w/ reports from this response</returns>
		/// <GetReportsForScheduleForDisplay AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay(GetReportsForScheduleForDisplayRequest request);


		//***************************************************************************
		// GetReportXML
		//***************************************************************************
		/// <summary>
		/// Get the report XML
		/// </summary>
		/// <param name="request">Get the report XML request</param>
		/// <returns>Get the report XML response</returns>
		///<GetReportXML AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetReportXMLResponse GetReportXML(GetReportXMLRequest request);

		//***************************************************************************
		// GetReportsForDistribution
		//***************************************************************************
		/// <summary>
		/// Get reports that need distributing
		/// </summary>
		/// <param name="request">Get reports for distribution request</param>
		/// <returns>Reports for distribution response</returns>
		/// <GetReportsForDistribution AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetReportsForDistributionResponse GetReportsForDistribution(GetReportsForDistributionRequest request);

		//***************************************************************************
        // PurgeLifeCycleReports
        //***************************************************************************
        /// <summary>
        /// Purge LifeCycle Reports
        /// </summary>
        /// <param name="request">Purge LifeCycle Reports request</param>
        /// <returns>Purge LifeCycle Reports response</returns>
		/// <PurgeLifeCycleReports AuthorizationOperation="Delete" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
        PurgeLifeCycleReportsResponse PurgeLifeCycleReports(PurgeLifeCycleReportsRequest request);

        //***************************************************************************
		// GetForecastingHistoricalData
		//***************************************************************************
		/// <summary>
		/// Get historical forecast data
		/// </summary>
		/// <param name="request">Get historical forecast data request</param>
		/// <returns>Get historical forecast data response</returns>
		/// <GetForecastingHistoricalData AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetForecastingHistoricalDataResponse GetForecastingHistoricalData(GetForecastingHistoricalDataRequest request);

		//***************************************************************************
		// GetDaysWithStoredForecastDataForSchedule
		//***************************************************************************
		/// <summary>
		/// Get Days with stored forecast data for schedule
		/// </summary>
		/// <param name="request"> Get history data request</param>
		/// <returns>Days with forecast data response</returns>
		/// <GetDaysWithStoredForecastDataForSchedule AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule(GetDaysWithStoredForecastDataForScheduleRequest request);

		//***************************************************************************
		// UpdateDistributedReports
		//***************************************************************************
		/// <summary>
		/// Update the state of the reports to distributed. This helps prevent duplicate distributions
		/// </summary>
		/// <param name="request">Update distributed request</param>
		/// <returns>Update distributed response</returns>
		/// <UpdateDistributedReports AuthorizationOperation="Update" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		UpdateDistributedReportsResponse UpdateDistributedReports(UpdateDistributedReportsRequest request);

		//***************************************************************************
		// GetDistributionUsers
		//***************************************************************************
		/// <summary>
		/// Get distribution users. A user must have an email address set up.
		/// </summary>
		/// <param name="request">Get distribution users request</param>
		/// <returns>Get distribution users response</returns>
		///<GetDistributionUsers AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetDistributionUsersResponse GetDistributionUsers(GetDistributionUsersRequest request);

		//***************************************************************************
		// StoreForecastData
		//***************************************************************************
		/// <summary>
		/// Store forecast data
		/// </summary>
		/// <param name="request">Store forecast request</param>
		/// <returns>Store forecast response</returns>
		/// <StoreForecastData AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		StoreForecastDataResponse StoreForecastData(StoreForecastDataRequest request);

		//***************************************************************************
		// GetFlexibleReports
		//***************************************************************************
		/// <summary>
		/// Get flexible reports that the user has access to.
		/// </summary>
		/// <param name="request">Get flexible reports request</param>
		/// <returns>Flexible report response</returns>
		/// <GetFlexibleReports AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetFlexibleReportsResponse GetFlexibleReports(GetFlexibleReportsRequest request);

        //***************************************************************************
        // GetRDLReports
        //***************************************************************************
        /// <summary>
        /// Get RDL reports that the user has access to.
        /// </summary>
        /// <param name="request">Get RDL reports request</param>
        /// <returns>RDL report response</returns>
        /// <GetRDLReports AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
        [OperationContract]
        GetRDLReportsResponse GetRDLReports(GetRDLReportsRequest request);

		//***************************************************************************
		// GetFriendlyDevicesForReports
		//***************************************************************************
		/// <summary>
		/// Get friendly device names for reports. Devices on terminals.
		/// </summary>
		/// <param name="request">Get friendly device data for reports request</param>
		/// <returns>Friendly device data for reports response</returns>
		/// <GetFriendlyDevicesForReports AuthorizationOperation="Query" AuthorizationType="Schedule" AuthorizationResource="Schedule"/>
		[OperationContract]
		GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports(GetFriendlyDevicesForReportsRequest request);

		//***************************************************************************
		// SaveFlexibleReport
		//***************************************************************************
		/// <summary>
		/// Save a user defined flexible report.
		/// </summary>
		/// <param name="request">The request which indicates the report to save</param>
		/// <returns>A kind of response which is returned for the save of the report</returns>
		/// <SaveFlexibleReport AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		SaveFlexibleReportResponse SaveFlexibleReport(SaveFlexibleReportRequest request);

		//***************************************************************************
		// DeleteFlexibleReport
		//***************************************************************************
		/// <summary>
		/// Delete stored flexible reports.
		/// </summary>
		/// <param name="request">The request which indicates the report to delete</param>
		/// <returns>A kind of response which is returned for the delete of the report</returns>
		/// <DeleteFlexibleReport AuthorizationOperation="Delete" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		DeleteFlexibleReportsResponse DeleteFlexibleReport(DeleteFlexibleReportsRequest request);

		//***************************************************************************
		// LoadReportData
		//***************************************************************************
		/// <summary>
		/// Load the report data based on the request
		/// </summary>
		/// <param name="request">A kind of request indicates the report will be loaded</param>
		/// <returns>A kind of response which is returned for the save of the report</returns>
		/// <LoadReportData AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		LoadReportDataResponse LoadReportData(LoadReportDataRequest request);

		//***************************************************************************
		// GetFlexibleSearchData
		//***************************************************************************
		/// <summary>
		/// Get the data results for flexible search request
		/// </summary>
		/// <param name="request">A kind of request indicates the report will be loaded</param>
		/// <returns>A kind of response which is returned for the save of the report</returns>
		/// <GetFlexibleSearchData AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		//***************************************************************************
		
		[OperationContract]
		GetFlexibleSearchResponse GetFlexibleSearchData(GetFlexibleSearchRequest request);

		//***************************************************************************
        // GetRenderedReportLocation
        //***************************************************************************
        /// <summary>
        /// Get the location of the RDL report file.
        /// </summary>
        /// <param name="request">The request to get RDL rendered file</param>
        /// <returns>The location of RDL rendered file</returns>
        /// <GetRenderedReportLocation AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
        [OperationContract]
        GetRenderedReportLocationResponse GetRenderedReportLocation(GetRenderedReportLocationRequest request);

        //***************************************************************************
        // GetRenderedRDLReport
        //***************************************************************************
        /// <summary>
        /// Get rendered report based on the request.
        /// </summary>
        /// <param name="request">The request to get rendered RDL report</param>
        /// <returns>Rendered RDL report</returns>
        /// <GetRenderedRDLReport AuthorizationOperation="Query" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
        [OperationContract]
        GetRenderedRDLReportResponse GetRenderedRDLReport(GetRenderedRDLReportRequest request);

        //***************************************************************************
		// GetPreCannedReports
		//***************************************************************************
		/// <summary>
		/// Get the precanned flexible reports from file system.
		/// </summary>
		/// <param name="request">The request to fetch the precanned reports</param>
		/// <returns>A kind of response which is returned for the precanned reports</returns>
		/// <GetPreCannedReports AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		GetPreCannedReportResponse GetPreCannedReports(GetPreCannedReportRequest request);

		//***************************************************************************
		// SaveManagedFlexibleReport
		//***************************************************************************
		/// <summary>
		/// Save a managed flexible report.
		/// </summary>
		/// <param name="request">The request which indicates the report to save</param>
		/// <returns>A kind of response which is returned for the save of the report</returns>
		/// <SaveFlexibleReport AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		SaveFlexibleReportResponse SaveManagedFlexibleReport(SaveFlexibleReportRequest request);

		//***************************************************************************
		// MoveFlexibleReportToUser
		//***************************************************************************
		/// <summary>
		/// Move managed flexible report to current user.
		/// </summary>
		/// <param name="request">The request which indicates the report to move</param>
		/// <returns>A kind of response which is returned for moving the report</returns>
		/// <SaveFlexibleReport AuthorizationOperation="Add" AuthorizationType="ReportBase" AuthorizationResource="ReportBase"/>
		[OperationContract]
		MoveFlexibleReportToUserResponse MoveFlexibleReportToUser(MoveFlexibleReportToUserRequest request);
	}
}
