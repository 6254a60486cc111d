using jaltaRen.Configuration.BusinessObjects.Reporting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using System.ComponentModel;
using System.Globalization;

namespace DalvoRia
{
    /// <summary>
    /// Builds the report inbox list for one user: it fetches by inbox mode, translates titles, then
    /// sorts. Show mode and culture are held in fields for the fetch helpers, so one instance
    /// should serve one call at a time.
    /// </summary>
    public class ReportInboxController
    {
        #region Global Vars
        int mShowMode;
        CultureInfo mCurrentCulture;
        #endregion
        #region Constants for sort expressions
        const string DeviceNameSortExpression = "DeviceName";
        const string ReportTitleSortExpression = "ReportTitle";
        const string MediaServerNameSortExpression = "MediaServerName";
        const string StatusSortExpression = "Status";
        const string ReportingNumberSortExpression = "Reporting";
        #endregion

        /// <summary>
        /// Default constructor for the ReportInboxController
        /// </summary>
        public ReportInboxController()
        {

        }

        /// <summary>
        /// Main method to accomplish what Property Gateway Method handleInbox used to.  Gets inbox reports
        /// before the report is displayed on the Inbox tab.
        /// </summary>
        /// <param name="aStartDate">Starting date for the inbox</param>
        /// <param name="aEndDate">Ending date for the inbox</param>
        /// <param name="aUserId">Current User</param>
        /// <param name="inboxMode">2:  Get Schedule Inbox Reports;  1:  Get All Except Scheduled;  3:  Get All (inbox drop down selection)</param>
        /// <param name="aShowMode">Selection for if we only show range or to today and be ongoing day.  (global default to 0 display all)</param>
        /// <param name="aCulture">This is used in the translation of the report title</param>
        public IEnumerable<Report> GetInboxReportsForDisplay(DateTime aStartDate, DateTime aEndDate, Guid aUserId, int inboxMode, int aShowMode, CultureInfo aCulture, string sortExpression, string sortOrder)
        {

            IEnumerable<Report> result;
            IEnumerable<Report> inboxReports = null;
            TranslationControllerVB trasController = new TranslationControllerVB();
            // Set this before the switch because GetAllInboxReports reads mShowMode rather than
            // taking it as a parameter.
            mShowMode = aShowMode;
            mCurrentCulture = aCulture;
            //get reports
            switch (inboxMode)
            {
                //get all rows 
                case (int)InboxMode.AllInbox:
                    // Every fetch branch uses the session user key from LoginHelper.
                    inboxReports = GetAllInboxReports(aStartDate, aEndDate, LoginHelper.GetSessionUserKey());
                    break;
                //get all rows except scheduled reports
                case (int)InboxMode.AllInboxExceptScheduled:
                    inboxReports = GetAllExceptScheduledInboxReports(aStartDate, aEndDate, LoginHelper.GetSessionUserKey());
                    break;
                case (int)InboxMode.ScheduledInbox:
                    inboxReports = GetScheduledInboxReports(aStartDate, aEndDate, LoginHelper.GetSessionUserKey());
                    break;
            }

            // get translated reports
            inboxReports = trasController.TranslateReportTitles(inboxReports, mCurrentCulture);

            // re-sort reports
            inboxReports = SortReportsForDisplay(inboxReports, sortExpression, sortOrder);

            result = inboxReports;
            return result;

        }

        /// <summary>
        /// This was created to carry over the grid sorting done in HandleInbox from the property gateway method.  
        /// The sorting had to be changed so that VB sorted by default and it had to be moved from the Web forms in page life cycle.
        /// </summary>
        /// <param name="reports">Reports list that is coming back from report collection</param>
        /// <param name="sortExpression">Which column is being requested</param>
        /// <param name="sortOrder">Sorting order ASC or DESC</param>
        private IEnumerable<Report> SortReportsForDisplay(IEnumerable<Report> reports, string sortExpression, string sortOrder)
        {
            IEnumerable<Report> result;

            // Load the device information for every report.
            foreach (Report reportResult in reports)
            {
                // Device name, media server and reporting number are sort keys below, so device
                // information has to be loaded on every report before any OrderBy runs.
                reportResult.LoadDeviceInformation();
            }
            
            // The match is exact, leading space included: only " ASC" or " DESC" sorts. Any other
            // order value, an empty expression or an unknown expression returns the list in query
            // order.
            if(sortOrder == " ASC")
            {
                if (sortExpression != string.Empty)
                {
                    switch (sortExpression)
                    {
                        case ReportTitleSortExpression:
                            // ToList materializes the sorted list so that later enumerations by
                            // the grid do not re-run the ordering.
                            reports = reports.OrderBy(r => r.Name).ToList();
                            break;
                        case DeviceNameSortExpression:
                            reports = reports.OrderBy(r => r.DeviceName).ToList();
                            break;
                        case MediaServerNameSortExpression:
                            reports = reports.OrderBy(r => r.DeviceMediaServerName).ToList();
                            break;
                        case ReportingNumberSortExpression:
                            reports = reports.OrderBy(r => r.DeviceReporting).ToList();
                            break;
                        case StatusSortExpression:
                            reports = reports.OrderBy(r => r.State).ToList();
                            break;
                    }
                }
            }

            // The ascending and descending blocks are separate checks, and sortOrder can only
            // equal one of the two values, so at most one sort is ever applied.
            if (sortOrder == " DESC" && sortExpression != string.Empty)
            {
                switch (sortExpression)
                {
                    case ReportTitleSortExpression:
                        reports = reports.OrderByDescending(r => r.Name).ToList();
                        break;
                    case DeviceNameSortExpression:
                        reports = reports.OrderByDescending(r => r.DeviceName).ToList();
                        break;
                    case MediaServerNameSortExpression:
                        reports = reports.OrderByDescending(r => r.DeviceMediaServerName).ToList();
                        break;
                    case ReportingNumberSortExpression:
                        reports = reports.OrderByDescending(r => r.DeviceReporting).ToList();
                        break;
                    case StatusSortExpression:
                        reports = reports.OrderByDescending(r => r.State).ToList();
                        break;
                }
            }

            result = reports;
            return result;
        }

        /// <summary>
        /// Get all reports if all inbox is selected
        /// Take in session is from the LoginHelper
        /// </summary>
        /// <param name="aStartDate">Lower bound to compare to the flat request date</param>
        /// <param name="aEndDate">Upper bound to compare to the flat request date</param>
        /// <param name="aUserId">Current user</param>
        public IEnumerable<Report> GetAllInboxReports(DateTime aStartDate, DateTime aEndDate, Guid aUserId)
        {
            IEnumerable<Report> result;

            ReportCollection reportColl = new ReportCollection();

            // We are showing all reports, so the date filter is skipped.
            if (mShowMode == (int)InboxDateRange.ShowAll)
            {
                // No date filter is applied here, so the start and end dates are ignored in this
                // mode.
                reportColl = new ReportCollection()
                                   .Where(Report.Properties.RequestDate, SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                                   .WhereIsNotNull(Report.Properties.RequestDate)
                                   .Where(Report.Properties.User, aUserId)
                                   .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                                   .Load();
            }
            // This could probably be allowed to fall to the default case after the tests, but I'm leaving
            // it this way for readability.
            else if (mShowMode == (int)InboxDateRange.CurrentOnly)
            {
                // The flat request date must equal the calendar day of aStartDate, and aEndDate is
                // not used. For example, a start of 3 March 14:00 matches every report flat-dated
                // 3 March.
                reportColl = new ReportCollection()
                    .Where(Report.Properties.RequestDate, SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                    .WhereIsNotNull(Report.Properties.RequestDate)
                    .Where(Report.Properties.User, aUserId)
                    .Where(Report.Properties.FlatRequestDate, aStartDate.Date)
                    .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                    .Load();
            }
            else if (mShowMode == (int)InboxDateRange.Ongoing)
            {
                // We're showing dates that intesect the filtered daterange
                reportColl = new ReportCollection()
                                    .Where(Report.Properties.RequestDate, SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                                    .Where(Report.Properties.User, aUserId)
                                    .WhereIsNotNull(Report.Properties.RequestDate)
                                    .BeginWhereGroup()
                                        .Where(Report.Properties.FlatRequestDate, aStartDate.Date, CriteriaOperator.GreaterThanOrEqual, CombinationOperator.OrElse)
                                        .Where(Report.Properties.FlatRequestDate, aStartDate.Date, CriteriaOperator.Equals, CombinationOperator.OrElse)
                                    .EndWhereGroup()
                                    .BeginWhereGroup(CombinationOperator.Or)
                                        .Where(Report.Properties.FlatRequestDate, aEndDate.Date, CriteriaOperator.LessThanOrEqual, CombinationOperator.OrElse)
                                        .Where(Report.Properties.FlatRequestDate, aEndDate.Date, CriteriaOperator.Equals, CombinationOperator.OrElse)
                                    .EndWhereGroup()
                                    .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                                    .Load();
            }

            // If mShowMode matches none of the branches, the empty collection created above is
            // returned.
            result = reportColl;
            return result;
        }

        /// <summary>
        /// This method will get the scheduled reports if scheduled inbox is selected.
        /// Take in session is from the LoginHelper
        /// </summary>
        /// <param name="aStartDate">Lower bound to compare to the flat request date</param>
        /// <param name="aEndDate">Upper bound to compare to the flat request date</param>
        public IEnumerable<Report> GetScheduledInboxReports(DateTime aStartDate, DateTime aEndDate, Guid aUserId)
        {
            // Here we don't need to test the show mode since we want reports that intersect the filter, if filtering, regardless of whether
            // filtering is on or off.
            ReportCollection reportColl = new ReportCollection()
                                                .Where(Report.Properties.RequestDate, SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                                                .WhereIsNotNull(Report.Properties.RequestDate)
                                                .WhereIsNotNull(Report.Properties.Schedule)
                                                .Where(Report.Properties.User, aUserId)
                                                .BeginWhereGroup()
                                                    .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.LessThanOrEqual, CombinationOperator.OrElse)
                                                    .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.Equals, CombinationOperator.OrElse)
                                                .EndWhereGroup()
                                                .BeginWhereGroup(CombinationOperator.Or)
                                                .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.GreaterThanOrEqual, CombinationOperator.OrElse)
                                                    .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.Equals, CombinationOperator.OrElse)
                                                .EndWhereGroup()
                                                .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                                                .Load();

            return reportColl;
        }

        /// <summary>
        /// This method will get the reports without schedules if that was selected.
        /// Take in session is from the LoginHelper
        /// </summary>
        /// <param name="aStartDate">Lower bound to compare to the flat request date</param>
        /// <param name="aEndDate">Upper bound to compare to the flat request date</param>
        /// <param name="aUserId">Current user</param>
        public IEnumerable<Report> GetAllExceptScheduledInboxReports(DateTime aStartDate, DateTime aEndDate, Guid aUserId)
        {
            IEnumerable<Report> result;
            // Only reports with a null Schedule are listed here. Unlike the other queries, this
            // one has no RequestDate minimum or not-null test, so reports are filtered only by
            // user and flat request date range.
            ReportCollection reportColl = new ReportCollection()
                                           .WhereIsNull(Report.Properties.Schedule)
                                           .Where(Report.Properties.User, aUserId)
                                           .BeginWhereGroup()
                                               .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.LessThanOrEqual, CombinationOperator.OrElse)
                                               .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.Equals, CombinationOperator.OrElse)
                                           .EndWhereGroup()
                                           .BeginWhereGroup(CombinationOperator.Or)
                                               .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.GreaterThanOrEqual, CombinationOperator.OrElse)
                                               .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.Equals, CombinationOperator.OrElse)
                                           .EndWhereGroup()
                                           .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                                           .Load();
            result = reportColl;
            return result;
        }

    }
}
