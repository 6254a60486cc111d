/*
 * Collects report requests in one static queue shared by every caller and sends them to the
 * enterprise reporting service in batches. Add stamps each report with a type and request date,
 * validates it, and appends it under a lock. Update swaps the queue for an empty one, turns each
 * report into a base-table row and a linked flexible-report submit row in one DSReporting dataset,
 * and sends that dataset in a single AddReports call. Static predicates answer, per report
 * identifier, which scheduling options apply. Each is a switch whose listed identifiers share one
 * answer while every other identifier gets the opposite default. Instance properties hold the date
 * range, weekday flags, interval keys, devices and the RDL document that Update reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Interfaces;
using jaltaRen.RDL;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
using EnterpriseReportingService = jaltaRen.Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService;
namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// ReportType, RequestDate, FlatRequestDate, ScheduleUniqueID, ReportUniqueID,
    /// FlexibleReportID, CreateBaseTableRow, ValidateUserID and rm are used here but not declared
    /// in this class, so they come through ReportBase. Validate is the IValidate member, and Add
    /// calls it before a report is queued.
    /// </summary>
    public class FlexibleReport : ReportBase, IValidate
    {
        #region Constructor

        /// <summary>
        /// Runs InializeObject, so a new report starts with a Day period interval until
        /// ReportPeriodIntervalKey is set to something else.
        /// </summary>
        public FlexibleReport()
        {
            InializeObject();
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Queues one report for the next Update. A null report throws NullReferenceException on
        /// the first assignment. RequestDate is the local time of the call and FlatRequestDate
        /// drops the time part, so a request at 14:35 gets a flat date of 00:00 on the same day.
        /// The stamps are written before Validate, so a report that fails validation keeps its new
        /// stamps but is not queued.
        /// </summary>
        public static void Add(FlexibleReport report)
        {
            report.ReportType = 1;
            report.RequestDate = DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
            // Validation must finish before the lock is taken, so an exception here leaves the
            // shared queue unchanged.
            report.Validate();

            lock (m_ReportsLock)
            {
                m_Reports.Add(report);
            }
        }

        /// <summary>
        /// Sends every queued report in one service request. With an empty queue the loop adds no
        /// rows, and a dataset with no rows is still sent. Reports added by other threads while
        /// this runs go into the new collection and wait for the next Update.
        /// </summary>
        public static void Update()
        {
            DSReporting reportingDataset = new DSReporting();
            // Constraint checking is switched off while rows are added, so the dataset does not
            // check its relations or keys as each base row and its submit row go in.
            reportingDataset.EnforceConstraints = false;

            FlexibleReportCollection reports;
            // The lock covers only the swap and not the service call, so Add is never blocked by
            // network time. Once the swap is done, the taken batch is no longer in the shared
            // queue, and that includes the case where an exception is thrown later in this method.
            lock (m_ReportsLock)
            {
                reports = m_Reports;
                m_Reports = new FlexibleReportCollection();
            }

            // Each report yields exactly two rows. The base row comes from CreateBaseTableRow, and
            // the submit row points back to it through FKBaseReport.
            foreach (FlexibleReport report in reports)
            {
                reportingDataset.tblReport_Base.Rows.Add(report.CreateBaseTableRow(reportingDataset));

                DSReporting.tblReport_SubmitFlexibleReportRow submitRow = reportingDataset.tblReport_SubmitFlexibleReport.NewtblReport_SubmitFlexibleReportRow();

                submitRow.FKBaseReport = report.ReportUniqueID;
                submitRow.FKFlexibleReport = report.FlexibleReportID;

                // Only reports without a schedule (ScheduleUniqueID equal to Guid.Empty) copy
                // their start and end dates. For a scheduled report both date columns stay at
                // whatever value a new row holds.
                if (report.ScheduleUniqueID == Guid.Empty)
                {
                    submitRow.EndDate = report.EndDate;
                    submitRow.StartDate = report.StartDate;
                }

                submitRow.FullName = report.FullName;
                submitRow.MediaServerName = report.MediaServerName;
                submitRow.Reporting = report.Reporting;
                // The execute string comes from the report's RDL document. If RDLDocument was
                // never set, this line throws NullReferenceException before the try block, so the
                // finally clear below does not run for that batch.
                submitRow.ExecuteString = report.RDLDocument.GetExecuteString();

                reportingDataset.tblReport_SubmitFlexibleReport.AddtblReport_SubmitFlexibleReportRow(submitRow);
            }

            // A new service client is created on every call. None is kept between batches.
            EnterpriseReportingService service = ServiceFactory.Reporting.CreateEnterpriseReportingService();

            AddReportsRequest request = new AddReportsRequest();
            // This initial response is always replaced by the value the service call returns.
            AddReportsResponse response = new AddReportsResponse();
            // The schema namespace is set on the dataset before it is attached to the request, so
            // the serialized rows carry it.
            reportingDataset.Namespace= "http://schemas.jaltaren.example/reporting/07/05/DSFlexibleReports.xsd";

            request.ReportingDataSet = reportingDataset;

            try
            {
                // An error the service reports in its response is turned into an exception by
                // ESException.FromESException. That exception is thrown from inside the try, so
                // the caller sees it exactly as it would see a transport failure.
                response = service.AddReports(request);
                if (response.HasErrors)
                {
                    throw ESException.FromESException(response.Error);
                }
            }
            catch
            {
                // A bare throw rethrows the same exception with its stack trace kept. The catch
                // only lets the finally block run and does nothing else.
                throw;
            }
            finally
            {
                // The batch taken above is cleared whether or not the service call succeeds, so a
                // failed batch is dropped and must be re-added with Add before calling Update
                // again.
                reports.Clear();
            }

        }

        #endregion

        #region public and protected methods

        /// <summary>
        /// Returns false for every identifier, so no flexible report is treated as a group report.
        /// </summary>
        public static bool IsGroupReport(ReportIndentifiers eReportID)
        {
            return false;
        }

        /// <summary>
        /// Only the two end-user log identifiers return true. Every other identifier must keep its
        /// end time at or after its start time.
        /// </summary>
        public static bool AllowsEndTimeBeforeStartTime(ReportIndentifiers eReportID)
        {
            switch (eReportID)
            {
                case ReportIndentifiers.EndUser_Security_Log:
                case ReportIndentifiers.EndUser_Media_Log:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Routes a property question to the matching private check. Any SupportedProperties value
        /// outside the six named members, such as a cast integer, reaches the final return and gets
        /// false.
        /// </summary>
        public static bool Supports(SupportedProperties eProperty, ReportIndentifiers eReportIdentifier)
        {

            switch (eProperty)
            {
                case SupportedProperties.EndDate:
                    return SupportsEndDate(eReportIdentifier);
                case SupportedProperties.EndInterval:
                    return SupportsEndInterval(eReportIdentifier);
                case SupportedProperties.OverMidnight:
                    return SupportsOverMidnight(eReportIdentifier);
                case SupportedProperties.PeriodInterval:
                    return SupportsPeriodInterval(eReportIdentifier);
                case SupportedProperties.StartInterval:
                    return SupportsStartInterval(eReportIdentifier);
                case SupportedProperties.WeekDays:
                    return SupportsWeekDays(eReportIdentifier);
            }

            return false;
        }

        /// <summary>
        /// The listed identifiers return false and every identifier not listed returns true. The
        /// list matches the one in SupportsStartInterval, so the two checks agree for every
        /// identifier. SupportsOverMidnight depends on both, so adding an identifier to only one
        /// list changes the over-midnight answer too.
        /// </summary>
        private static bool SupportsEndInterval(ReportIndentifiers eReportIdentifier)
        {
            switch (eReportIdentifier)
            {
                #region Phone System

                //LOG REPORTS
                case ReportIndentifiers.PhoneSystem_Audit_Trail_Log:
                case ReportIndentifiers.PhoneSystem_OAI_Log:
                case ReportIndentifiers.PhoneSystem_OAI_Error_Log:
                case ReportIndentifiers.PhoneSystem_Critical_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Minor_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Warning_Alarm_Log:

                //FAULT MANAGEMENT REPORTS
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Critical_Alarm:
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Maintenance_Alarm:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Cause:
                case ReportIndentifiers.PhoneSystem_Critical_Alarms_by_Resolution_Cause:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Resolution_Cause:         
         
                //SLA REPORTS
                case ReportIndentifiers.PhoneSystem_SLA_IVR_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Agent_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Dependent_Systems_Status: 
                #endregion

                #region Network
                case ReportIndentifiers.Network_Audit_Trail_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Critical_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Debug_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Error_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Warning_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Informational_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Security_Log:

                //FAULT MANAGEMENT REPORTS
                case ReportIndentifiers.Network_IP_Logs_Bandwidth_Data:
                case ReportIndentifiers.Network_IP_Logs_Bytes_Per_Source_IP:
                case ReportIndentifiers.Network_IP_Logs_Email_Servers:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Country:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Destination_IP_From_Day_To_Day:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Reason:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Source_IP:
                case ReportIndentifiers.Network_IP_Logs_Web_Servers:
                case ReportIndentifiers.Network_IP_Logs_Total_Bytes_Per_Day: 
                #endregion

                #region VCIP SERVER
                case ReportIndentifiers.VCIP_IVR_Application_Log:
                case ReportIndentifiers.VCIP_SafeResponse_Application_Log:
                case ReportIndentifiers.VCIP_System_Manager_Log:
                #endregion

                #region System Services
                case ReportIndentifiers.SystemServices_Averaged_System_Performance:
                case ReportIndentifiers.SystemServices_Failure_Log:
                case ReportIndentifiers.SystemServices_Log:
                case ReportIndentifiers.SystemServices_Historical_Operational_Status:
                case ReportIndentifiers.SystemServices_Application_Event_Log:
                case ReportIndentifiers.SystemServices_Security_Event_Log:
                case ReportIndentifiers.SystemServices_System_Event_Log:
                #endregion

                #region Event Log
                case ReportIndentifiers.Event_Log:
                #endregion

                #region Recording Usage
                case ReportIndentifiers.Recording_Usage_Details:
                case ReportIndentifiers.Recording_Usage_Summary:
                #endregion

                #region Site Report
                case ReportIndentifiers.Site_Access_Information:
                case ReportIndentifiers.Site_Content_Duration:
                case ReportIndentifiers.Site_Recording_Usage:
                case ReportIndentifiers.Site_Session_Details:
                case ReportIndentifiers.Site_Session_Information:
                case ReportIndentifiers.Site_Session_Overview: 
                #endregion


                #region Device Connectivity
                case ReportIndentifiers.DeviceConnectivity_Audit_Trail:
                case ReportIndentifiers.DeviceConnectivity_AverageByShiftRange_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Agent_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Interface_Type_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Skill_Group_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Team_DC:
                #endregion

                #region Workforce Management - Automatic Call Distribution - Call Details
                case ReportIndentifiers.WF_ACD_Call_Details:    
                #endregion

                #region Workforce Management - Automatic Call Distribution - Calls By Day
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_3_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_4_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_5_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_6_Column: 
                #endregion

                #region Workforce Management - Automatic Call Distribution - Callbacks
                case ReportIndentifiers.WF_ACD_Callbacks:
                    // The stacked case labels above all fall through to this one return. The
                    // region markers in between are editor folds and do not split the group.
                    return false;
                #endregion
            }

            return true;
        }

        /// <summary>
        /// Same rule as SupportsEndInterval: the listed identifiers cannot take a start interval,
        /// and any unlisted identifier can.
        /// </summary>
        private static bool SupportsStartInterval(ReportIndentifiers eReportIdentifier)
        {
            switch (eReportIdentifier)
            {
                #region Phone System

                //LOG REPORTS
                case ReportIndentifiers.PhoneSystem_Audit_Trail_Log:
                case ReportIndentifiers.PhoneSystem_OAI_Log:
                case ReportIndentifiers.PhoneSystem_OAI_Error_Log:
                case ReportIndentifiers.PhoneSystem_Critical_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Minor_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Warning_Alarm_Log:

                //FAULT MANAGEMENT REPORTS
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Critical_Alarm:
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Maintenance_Alarm:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Cause:
                case ReportIndentifiers.PhoneSystem_Critical_Alarms_by_Resolution_Cause:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Resolution_Cause:

                //SLA REPORTS
                case ReportIndentifiers.PhoneSystem_SLA_IVR_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Agent_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Dependent_Systems_Status:
                #endregion

                #region Network
                case ReportIndentifiers.Network_Audit_Trail_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Critical_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Debug_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Error_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Warning_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Informational_Log:
                case ReportIndentifiers.Network_SyslogASA5500Series_Security_Log:

                //FAULT MANAGEMENT REPORTS
                case ReportIndentifiers.Network_IP_Logs_Bandwidth_Data:
                case ReportIndentifiers.Network_IP_Logs_Bytes_Per_Source_IP:
                case ReportIndentifiers.Network_IP_Logs_Email_Servers:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Country:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Destination_IP_From_Day_To_Day:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Reason:
                case ReportIndentifiers.Network_IP_Logs_External_Denied_Attempts_By_Source_IP:
                case ReportIndentifiers.Network_IP_Logs_Web_Servers:
                case ReportIndentifiers.Network_IP_Logs_Total_Bytes_Per_Day:
                #endregion

                #region VCIP SERVER
                case ReportIndentifiers.VCIP_IVR_Application_Log:
                case ReportIndentifiers.VCIP_SafeResponse_Application_Log:
                case ReportIndentifiers.VCIP_System_Manager_Log:
                #endregion

                #region System Services
                case ReportIndentifiers.SystemServices_Averaged_System_Performance:
                case ReportIndentifiers.SystemServices_Failure_Log:
                case ReportIndentifiers.SystemServices_Log:
                case ReportIndentifiers.SystemServices_Historical_Operational_Status:
                case ReportIndentifiers.SystemServices_Application_Event_Log:
                case ReportIndentifiers.SystemServices_Security_Event_Log:
                case ReportIndentifiers.SystemServices_System_Event_Log:
                #endregion

                #region Event Log
                case ReportIndentifiers.Event_Log:
                #endregion

                #region Recording Usage
                case ReportIndentifiers.Recording_Usage_Details:
                case ReportIndentifiers.Recording_Usage_Summary:
                #endregion

                #region Site Report
                case ReportIndentifiers.Site_Access_Information:
                case ReportIndentifiers.Site_Content_Duration:
                case ReportIndentifiers.Site_Recording_Usage:
                case ReportIndentifiers.Site_Session_Details:
                case ReportIndentifiers.Site_Session_Information:
                case ReportIndentifiers.Site_Session_Overview:
                #endregion


                #region Device Connectivity
                case ReportIndentifiers.DeviceConnectivity_Audit_Trail:
                case ReportIndentifiers.DeviceConnectivity_AverageByShiftRange_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Agent_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Interface_Type_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Skill_Group_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Team_DC:
                #endregion

                #region Workforce Management - Automatic Call Distribution - Call Details
                case ReportIndentifiers.WF_ACD_Call_Details:
                #endregion

                #region Workforce Management - Automatic Call Distribution - Calls By Day
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_3_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_4_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_5_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_6_Column:
                #endregion

                #region Workforce Management - Automatic Call Distribution - Callbacks
                case ReportIndentifiers.WF_ACD_Callbacks:
                    return false;
                #endregion
            }

            return true;
        }

        /// <summary>
        /// Returns true for every identifier, so Supports always reports EndDate as available.
        /// </summary>
        private static bool SupportsEndDate(ReportIndentifiers eReportIdentifier)
        {
            return true;
        }

        /// <summary>
        /// Decides in three stages. First, the explicit list returns false. Next, any call-costing
        /// identifier returns false. Otherwise the report needs both start and end interval
        /// support. For example, Network_Audit_Trail_Log is in neither of the first two sets, but
        /// SupportsStartInterval returns false for it, so the result is false. An identifier in
        /// none of these lists gets true &amp;&amp; true, which is true.
        /// </summary>
        private static bool SupportsOverMidnight(ReportIndentifiers eReportIdentifier)
        {
            switch (eReportIdentifier)
            {
                #region Reports that cannot support over midnight
                
                #region Reporting Usage
                case ReportIndentifiers.Recording_Usage_Details:
                case ReportIndentifiers.Recording_Usage_Summary:
                #endregion

                #region Email
                case ReportIndentifiers.Email_Message_Archive:
                #endregion

                #region Site Report
                case ReportIndentifiers.Site_Access_Information:
                case ReportIndentifiers.Site_Content_Duration:
                case ReportIndentifiers.Site_Recording_Usage:
                case ReportIndentifiers.Site_Session_Details:
                case ReportIndentifiers.Site_Session_Information:
                case ReportIndentifiers.Site_Session_Overview:
                #endregion

                #region Phone System 
                        
                //FAULT MANAGEMENT REPORTS
                case ReportIndentifiers.PhoneSystem_Email_Client_Logs:
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Critical_Alarm:
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Maintenance_Alarm:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Cause:
                case ReportIndentifiers.PhoneSystem_Critical_Alarms_by_Resolution_Cause:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Resolution_Cause:         
         
                //SLA REPORTS
                case ReportIndentifiers.PhoneSystem_SLA_Email_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_IVR_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Agent_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Dependent_Systems_Status:   
                #endregion

                #region Device Connectivity
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Agent_DC:
                #endregion

                #region Workforce Management - Automatic Call Distribution - Call Details
                case ReportIndentifiers.WF_ACD_Call_Details:    
                #endregion

                #region Workforce Management - Automatic Call Distribution - Calls By Day
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_3_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_4_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_5_Column:
                case ReportIndentifiers.WF_ACD_Calls_By_Day_Summary_6_Column:
                #endregion

                // This label comes after the Calls By Day region closes, but it belongs to the
                // same case group and shares the return false below.
                case ReportIndentifiers.VPN_User_Activity_Per_Gateway:
                    return false;
                #endregion
            }

            // Checked only after the switch, so call-costing identifiers are excluded here even
            // though the interval lists do not name them.
            if (IsCallCostingReport(eReportIdentifier))
            {
                return false;
            }

            return SupportsStartInterval(eReportIdentifier) && SupportsEndInterval(eReportIdentifier);
        }

        /// <summary>
        /// Returns true only for the listed CallCosting identifiers.
        /// CallCosting_Extension_ExtensionCount and CallCosting_Extension_IndividualExtensionCount
        /// are not in this list, so this check does not count them as call costing. Because of
        /// that, SupportsOverMidnight treats them like any other unlisted identifier.
        /// </summary>
        private static bool IsCallCostingReport(ReportIndentifiers eReportIdentifier)
        {
            switch (eReportIdentifier)
            {
                case ReportIndentifiers.CallCosting_Carrier:
                case ReportIndentifiers.CallCosting_Carrier_Aggregation:
                case ReportIndentifiers.CallCosting_Carrier_Aggregation_BH:
                case ReportIndentifiers.CallCosting_Carrier_Aggregation_OOBH:
                case ReportIndentifiers.CallCosting_Cost_Profile:
                case ReportIndentifiers.CallCosting_Cost_Profile_Aggregation:
                case ReportIndentifiers.CallCosting_Cost_Profile_Aggregation_BH:
                case ReportIndentifiers.CallCosting_Cost_Profile_Aggregation_OOBH:
                case ReportIndentifiers.CallCosting_Cost_Profile_CdPg:
                case ReportIndentifiers.CallCosting_Cost_Profile_CdPgGr_Fee:
                case ReportIndentifiers.CallCosting_Cost_Profile_CdPg_Gr:
                case ReportIndentifiers.CallCosting_Cost_Profile_Device_Page:
                case ReportIndentifiers.CallCosting_Cost_Profile_Device_Page_Grid:
                case ReportIndentifiers.CallCosting_Cost_Profile_ExtensionCount:
                case ReportIndentifiers.CallCosting_Cost_Profile_ExtensionPage:
                case ReportIndentifiers.CallCosting_Cost_Profile_ExtensionPage_ExtensionCount:
                case ReportIndentifiers.CallCosting_Cost_Profile_ExtensionSummary:
                case ReportIndentifiers.CallCosting_Cost_Profile_FeeGroup:
                case ReportIndentifiers.CallCosting_Cost_Profile_Page:
                case ReportIndentifiers.CallCosting_Cost_Profile_Page_Grid:
                case ReportIndentifiers.CallCosting_Cost_Profile_Summary:
                case ReportIndentifiers.CallCosting_ExtensionPage_ExtensionPage_Grid:
                case ReportIndentifiers.CallCosting_ExtensionSummary_ExtensionSummary_Grid:
                case ReportIndentifiers.CallCosting_Extension_Indivual:
                case ReportIndentifiers.CallCosting_Extension_Indivual_Aggregate:
                case ReportIndentifiers.CallCosting_Extension_Indivual_Aggregate_BH:
                case ReportIndentifiers.CallCosting_Extension_Indivual_Aggregate_OOBH:
                case ReportIndentifiers.CallCosting_Extension_Service_Level:
                case ReportIndentifiers.CallCosting_Extension_Service_Level_Aggregate:
                case ReportIndentifiers.CallCosting_Extension_Service_Level_Aggregate_BH:
                case ReportIndentifiers.CallCosting_Extension_Service_Level_Aggregate_OOBH:
                case ReportIndentifiers.CallCosting_Extension_Service_Level_Aggregation:
                case ReportIndentifiers.CallCosting_Extension_Service_Level_Aggregation_BH:
                case ReportIndentifiers.CallCosting_Extension_Service_Level_Aggregation_OOBH:
                case ReportIndentifiers.CallCosting_Site:
                case ReportIndentifiers.CallCosting_Site_Aggregation:
                case ReportIndentifiers.CallCosting_Site_Aggregation_BH:
                case ReportIndentifiers.CallCosting_Site_Aggregation_OOBH:
                case ReportIndentifiers.CallCosting_Call_Failures_Per_Device_Page:
                case ReportIndentifiers.CallCosting_Call_Failures_Per_Device_Page_Grid:
                case ReportIndentifiers.CallCosting_Call_Failures_Per_Device_Page_Grid_Graph:
                case ReportIndentifiers.CallCosting_Call_Failures_Per_Device_Page_Graph:                
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The listed identifiers cannot take a period interval, and every other identifier can.
        /// The constructor still sets the Day period on every report, whatever its identifier.
        /// </summary>
        private static bool SupportsPeriodInterval(ReportIndentifiers eReportIdentifier)
        {
            switch (eReportIdentifier)
            {
                #region Reports that do not support period interval
                case ReportIndentifiers.ACD_Call_Details_DAA:
                case ReportIndentifiers.ACD_Call_Details_OAA:
                case ReportIndentifiers.ACD_Call_Details_OIA:
                case ReportIndentifiers.ACD_Call_Details_VAA:
                case ReportIndentifiers.ACD_Call_Details_VIA:


                //FAULT MANAGEMENT REPORT
                case ReportIndentifiers.AppServer_Cisco_Network_Alerts_By_Estimated_Impact_Level:
                case ReportIndentifiers.AppServer_Cisco_Network_Alerts:
                case ReportIndentifiers.AppServer_Cisco_Event_Content_Error_Messages:
                case ReportIndentifiers.AppServer_Cisco_Event_Content_Trace_Messages:
                case ReportIndentifiers.AppServer_Cisco_Event_Content_Debug_Messages:

                case ReportIndentifiers.Call_Control_Service_Availability:
                case ReportIndentifiers.Conference_Room_Usage:
                case ReportIndentifiers.Conference_Room_Usage_Dynamic:
                case ReportIndentifiers.Conversation_and_Queue_Times_by_ContactType:   
                case ReportIndentifiers.Conversation_and_Queue_Times_by_Service:        
                case ReportIndentifiers.CallDuration:                                   

                case ReportIndentifiers.CallCosting_Extension_ExtensionCount:
                case ReportIndentifiers.CallCosting_Extension_IndividualExtensionCount:

                case ReportIndentifiers.CallControlServiceAvailability:
                case ReportIndentifiers.CallControlServiceAvailability_FlatReporting:
                case ReportIndentifiers.CallControlServiceAvailability_Dynamic:
                case ReportIndentifiers.CallControlServiceAvailability_Dynamic_FlatReporting:

                #region email 2008

                case ReportIndentifiers.Email_MessageArchive_By_BranchQueueDepartmentCustomer:
                case ReportIndentifiers.Email_MessageArchive_Summary_By_Agent:
                case ReportIndentifiers.Email_User_Activity:
                case ReportIndentifiers.Email_User_Activity_Percentages:
                case ReportIndentifiers.Email_Service_Distribution_Summary_By_Service:
                case ReportIndentifiers.Email_Message_Statistics_By_Campaign:

                #endregion

                #region agent

                case ReportIndentifiers.PhoneSystem_QI_Agent_Indicator_Summary_by_Site:
                case ReportIndentifiers.PhoneSystem_QI_Agent_Indicator_Summary_per_Agent_per_Site:
                case ReportIndentifiers.PhoneSystem_QI_Agent_Indicator_Summary_Day_Part_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_Agent_Indicator_Summary_Hourly_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_Contact_Media_Indicator_Summary_by_Site:
                case ReportIndentifiers.PhoneSystem_QI_Contact_Media_Indicator_Summary_per_Agent_per_Site:
                case ReportIndentifiers.PhoneSystem_QI_Contact_Media_Indicator_Summary_Day_Part_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_Contact_Media_Indicator_Summary_Hourly_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_IVR_Indicator_Summary_by_Site:
                case ReportIndentifiers.PhoneSystem_QI_IVR_Indicator_Summary_Day_Part_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_IVR_Indicator_Summary_Hourly_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_Service_Indicator_Summary_by_Site:
                case ReportIndentifiers.PhoneSystem_QI_Service_Indicator_Summary_Day_Part_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_Service_Indicator_Summary_Hourly_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_Quality_of_Conversation_Summary_Day_Part_Percentage:
                case ReportIndentifiers.PhoneSystem_QI_Quality_of_Conversation_Summary_Hourly_Percentage:

                #endregion

                #region Archiving
                case ReportIndentifiers.Archiving_NVEnterprise_Delete_Days_List:
                case ReportIndentifiers.Archiving_NVEnterprise_Delete_Session_By_Site:
                case ReportIndentifiers.Archiving_NVEnterprise_Delete_By_Session_Among_Sites:
                case ReportIndentifiers.Archiving_NVEnterprise_Delete_All_in_Sessions:
                case ReportIndentifiers.Archiving_NVEnterprise_Relocate_Site_Data:				
				#endregion
                #endregion
                    // This single return serves every label in the nested regions above, from the
                    // ACD call details to the archiving identifiers.
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The listed identifiers ignore the weekday filters, and every other identifier uses them.
        /// Site_Content_Duration and PhoneSystem_OAI_Error_Log are excluded from the interval
        /// checks but are not in this list, so they still return true here.
        /// </summary>
        private static bool SupportsWeekDays(ReportIndentifiers eReportIdentifier)
        {
            switch (eReportIdentifier)
            {
                #region Reports that do not support week days

                //SITE REPORTS
                case ReportIndentifiers.Site_Access_Information:
                case ReportIndentifiers.Site_Recording_Usage:
                case ReportIndentifiers.Site_Session_Details:
                case ReportIndentifiers.Site_Session_Information:
                case ReportIndentifiers.Site_Session_Overview:

                //PHONE SYSTEM REPORTS
                case ReportIndentifiers.PhoneSystem_Audit_Trail_Log:
                case ReportIndentifiers.PhoneSystem_OAI_Log:
                case ReportIndentifiers.PhoneSystem_Critical_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Minor_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Warning_Alarm_Log:
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Critical_Alarm:
                case ReportIndentifiers.PhoneSystem_Average_Response_Time_Per_Maintenance_Alarm:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Cause:
                case ReportIndentifiers.PhoneSystem_Critical_Alarms_by_Resolution_Cause:
                case ReportIndentifiers.PhoneSystem_Maintenance_Alarms_by_Resolution_Cause:  
                case ReportIndentifiers.PhoneSystem_SLA_IVR_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Agent_Login_Process_Status:
                case ReportIndentifiers.PhoneSystem_SLA_Dependent_Systems_Status:	
                
                 //Device connectivity
                case ReportIndentifiers.DeviceConnectivity_Audit_Trail:
                case ReportIndentifiers.DeviceConnectivity_AverageByShiftRange_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Agent_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Interface_Type_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Skill_Group_DC:
                case ReportIndentifiers.DeviceConnectivity_Summary_by_Team_DC:

                //VCIP SERVER REPORTS
                case ReportIndentifiers.VCIP_IVR_Application_Log:
                case ReportIndentifiers.VCIP_SafeResponse_Application_Log:
                case ReportIndentifiers.VCIP_System_Manager_Log:

                //VPN REPORTS
                case ReportIndentifiers.VPN_User_Activity_Per_Gateway:
                case ReportIndentifiers.VPN_User_Activity_Per_Hour:
                case ReportIndentifiers.VPN_User_Activity_Per_Minute:
                case ReportIndentifiers.VPN_User_Activity_Per_Second:

                //SYSTEM SERVICES
                case ReportIndentifiers.SystemServices_Averaged_System_Performance:
                case ReportIndentifiers.SystemServices_Failure_Log:
                case ReportIndentifiers.SystemServices_Log:
                case ReportIndentifiers.SystemServices_Historical_Operational_Status:
                case ReportIndentifiers.SystemServices_Application_Event_Log:
                case ReportIndentifiers.SystemServices_Security_Event_Log:
                case ReportIndentifiers.SystemServices_System_Event_Log:

                case ReportIndentifiers.RealTime_Indicator_Averages_By_Reason_Code:
                case ReportIndentifiers.RealTime_Indicator_Summary_by_Chat_Contact_Type:

                //Full-scale Recordring Statistics
                case ReportIndentifiers.Full_scale_Recordring_Storage_Data_Daily:
                case ReportIndentifiers.Full_scale_Recordring_Storage_Data_Monthly:
                    return false;
                #endregion
            }

            return true;
        }

        /// <summary>
        /// Checks the date range first and the user ID second. The first check that throws stops
        /// validation, so a bad date range hides any user ID problem.
        /// </summary>
        public void Validate()
        {
            ValidateDateRange();
            ValidateUserID();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets the only default applied at construction. All other fields keep their language
        /// defaults, and m_mediaServerName keeps its initializer.
        /// </summary>
        private void InializeObject()
        {
            //REPORT PERIOD INTERVAL
            ReportPeriodIntervalKey = PeriodIntervals.Day;
        }

        /// <summary>
        /// Throws only when the start is strictly later than the end, so equal dates pass. The
        /// comparison uses the full date and time. A start of 22:00 on one day with an end of 06:00
        /// the next day passes, while 10:00 to 09:00 on the same day throws.
        /// AllowsEndTimeBeforeStartTime is not consulted here. Two unset dates both equal
        /// DateTime.MinValue and pass.
        /// </summary>
        private void ValidateDateRange()
        {
            if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
            {
                throw new InvalidDateRangeException(rm.GetString(16));
            }
        }
        #endregion
        #region Private Property

        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// The seven weekday flags default to false, so every day is off until a caller sets it to
        /// true.
        /// </summary>
        private bool m_IncludeDataForMon;
        private bool m_IncludeDataForTue;
        private bool m_IncludeDataForWed;
        private bool m_IncludeDataForThu;
        private bool m_IncludeDataForFri;
        private bool m_IncludeDataForSat;
        private bool m_IncludeDataForSun;
        private bool m_OverMidnight;
        /// <summary>
        /// Stays null until Devices is assigned. Nothing in this class creates the list.
        /// </summary>
        private List<string> m_Devices;
        private TimeIntervals m_LowTimeIntervalKey;
        private TimeIntervals m_HighTimeIntervalKey;
        /// <summary>
        /// Starts at Day because the constructor sets it, not at the enum's default value.
        /// </summary>
        private PeriodIntervals m_ReportPeriodIntervalKey;
        /// <summary>
        /// Shared by all instances, so the queue holds reports from every caller of Add until the
        /// next Update. Add and Update take it under m_ReportsLock.
        /// </summary>
        private static FlexibleReportCollection m_Reports = new FlexibleReportCollection();
        /// <summary>
        /// Guards every read and replacement of m_Reports. Because it is static and readonly, all
        /// instances lock on the same object.
        /// </summary>
        private static readonly object m_ReportsLock = new object();
        /// <summary>
        /// Update reads this document for its execute string, so it must be set before the report
        /// is flushed.
        /// </summary>
        private RDLDocument m_rdlSubmitReport;
        private string m_fullName;
        private string m_reporting;
        /// <summary>
        /// Starts as an empty string, while m_fullName and m_reporting start as null. Update copies
        /// all three into the submit row as they are.
        /// </summary>
        private string m_mediaServerName = string.Empty;
        

        public string Reporting
        {
            get { return m_reporting; }
            set { m_reporting = value; }
        }

        public string FullName
        {
            get { return m_fullName; }
            set { m_fullName = value; }
        }

        public string MediaServerName
        {
            get { return m_mediaServerName; }
            set { m_mediaServerName = value; }
        }

        public DateTime StartDate
        {
            get{return m_StartDate;}
            set{m_StartDate=value;}
        }

        public DateTime EndDate
        {
            get{return m_EndDate;}
            set{m_EndDate=value;}
        }

        public bool IncludeDataForMon
        {
            get{return m_IncludeDataForMon;}
            set{m_IncludeDataForMon=value;}
        }

        public bool IncludeDataForTue
        {
            get{return m_IncludeDataForTue;}
            set{m_IncludeDataForTue=value;}
        }

        public bool IncludeDataForWed
        {
            get{return m_IncludeDataForWed;}
            set{m_IncludeDataForWed=value;}
        }

        public bool IncludeDataForThu
        {
            get{return m_IncludeDataForThu;}
            set{m_IncludeDataForThu=value;}
        }

        public bool IncludeDataForFri
        {
            get{return m_IncludeDataForFri;}
            set{m_IncludeDataForFri=value;}
        }

        public bool IncludeDataForSat
        {
            get{return m_IncludeDataForSat;}
            set{m_IncludeDataForSat=value;}
        }

        public bool IncludeDataForSun
        {
            get{return m_IncludeDataForSun;}
            set{m_IncludeDataForSun=value;}
        }

        public bool OverMidnight
        {
            get{return m_OverMidnight;}
            set{m_OverMidnight=value;}
        }

        /// <summary>
        /// The getter hands back the stored list itself, so a caller that changes the list changes
        /// this report's devices.
        /// </summary>
        public List<string> Devices
        {
            get{return m_Devices;}
            set{m_Devices=value;}
        }

        public TimeIntervals LowTimeIntervalKey
        {
            get{return m_LowTimeIntervalKey;}
            set{m_LowTimeIntervalKey=value;}
        }

        public TimeIntervals HighTimeIntervalKey
        {
            get{return m_HighTimeIntervalKey;}
            set{m_HighTimeIntervalKey=value;}
        }

        public PeriodIntervals ReportPeriodIntervalKey
        {
            get{return m_ReportPeriodIntervalKey;}
            set{m_ReportPeriodIntervalKey=value;}
        }

        /// <summary>
        /// The setter only stores the reference; the document is not checked or copied. Update
        /// later calls GetExecuteString on it.
        /// </summary>
        public RDLDocument RDLDocument
        {
            get { return m_rdlSubmitReport; }
            set
            {
                m_rdlSubmitReport = value;
            }
        }
        #endregion

        /// <summary>
        /// The names the caller can pass to Supports. Values run from 0 to 5 in the order declared,
        /// and Supports has one case for each.
        /// </summary>
        public enum SupportedProperties
        {
            EndDate = 0,
            EndInterval,
            OverMidnight,
            PeriodInterval,
            StartInterval,
            WeekDays,
        }
    }
}
