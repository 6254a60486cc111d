/*
 * Builds a user's web inbox of reports. GetInboxReportsForDisplay stores the show mode and culture
 * in fields, picks one of three queries by inbox mode, and hands the loaded reports to
 * TranslationController so that reports without a flexible name get a translated title. Each query
 * builds a ReportCollection filter chain for the given user, orders it by request date with the
 * newest first, and loads it. GetAllInboxReports reads the stored show mode, so it only follows
 * the caller's choice when it is reached through GetInboxReportsForDisplay. SplitDeviceNameString
 * stands apart and breaks a stored device string into media server, reporting number and device
 * name parts.
 */
namespace jaltaRen.ZenvafenWebControllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects.DataProviders;
    using jaltaRen.Configuration.BusinessObjects.Reporting;

    /// <summary>
    /// Use this class to tie INBOX functionality in the Contact CEnter Aministrator with business entities
    /// </summary>
    public class ReportInboxController
    {
        /// <summary>
        /// Date filter mode read by GetAllInboxReports: 0 means no date filter, 1 means only the
        /// start day, and 2 means the range from the start day to the end day. It stays 0 until
        /// GetInboxReportsForDisplay sets it.
        /// </summary>
        private int mShowMode;
        /// <summary>
        /// Culture last passed to GetInboxReportsForDisplay, used when titles are translated.
        /// </summary>
        private CultureInfo mCurrentCulture;

        /// <summary>
        /// gets a collection of reports based on the user and inbox filter options 
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aUserId"></param>
        /// <param name="inboxMode"></param>
        /// <param name="aShowMode"></param>
        /// <param name="aCulture"></param>
        /// <returns></returns>
        public IEnumerable<Report> GetInboxReportsForDisplay(DateTime aStartDate, DateTime aEndDate, Guid aUserId, int inboxMode, int aShowMode, CultureInfo aCulture)
        {
            IEnumerable<Report> reports = null;
            TranslationController mC = new TranslationController();

            // Both fields must be set before the switch, because GetAllInboxReports reads
            // mShowMode instead of taking it as a parameter.
            mShowMode = aShowMode;
            mCurrentCulture = aCulture;

            // Mode 3 returns every inbox report, mode 1 only reports without a schedule, and mode
            // 2 only scheduled reports; any other value leaves reports null.
            switch (inboxMode)
            {
                case 3:
                    reports = this.GetAllInboxReports(aStartDate, aEndDate, aUserId);
                    break;
                case 1:
                    reports = this.GetAllExceptScheduledInboxReports(aStartDate, aEndDate, aUserId);
                    break;
                case 2:
                    reports = this.GetScheduledInboxReports(aStartDate, aEndDate, aUserId);
                    break;
            }

            // Titles are translated after loading, so the same naming rule applies whichever inbox
            // mode was chosen.
            reports = mC.TranslateInboxReportTitles(reports, mCurrentCulture);

            return reports;
        }

        /// <summary>
        /// Get all Inbox reports that are a reports or schedules that are outputting to the WEBINBOX
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aUserId"></param>
        /// <returns></returns>
        public IEnumerable<Report> GetAllInboxReports(DateTime aStartDate, DateTime aEndDate, Guid aUserId)
        {
            var reports = new ReportCollection();

            // A show mode other than 0, 1 or 2 skips every branch and returns the empty collection
            // created above.
            if (this.mShowMode == 0)
            {
                var reportCollection = new ReportCollection();
                // In every branch, the RequestDate filter keeps only rows whose request date is
                // later than SqlDateTime.MinValue, the smallest SQL Server datetime.
                reports = reportCollection
                    .Where(Report.Properties.RequestDate, System.Data.SqlTypes.SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                    .Where(Report.Properties.User, aUserId)
                    .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                    .Load();
            }
            else if (this.mShowMode == 1)
            {
                var reportCollection = new ReportCollection();
                // FlatRequestDate is matched against the date part of aStartDate only, and
                // aEndDate is ignored. A start of 14:30 on a given day still finds all of that
                // day's reports.
                reports = reportCollection
                    .Where(Report.Properties.RequestDate, System.Data.SqlTypes.SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                    .Where(Report.Properties.User, aUserId)
                    .Where(Report.Properties.FlatRequestDate, aStartDate.Date)
                    .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                    .Load();
            }
            else if (this.mShowMode == 2)
            {
                var reportCollection = new ReportCollection();
                // The two groups give start day <= FlatRequestDate <= end day, and the Equals
                // terms repeat what the inclusive comparisons already cover. When start and end
                // fall on the same day, only that day's reports match.
                reports = reportCollection
                    .Where(Report.Properties.RequestDate, System.Data.SqlTypes.SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                    .Where(Report.Properties.User, aUserId)
                    .BeginWhereGroup()
                    .Where(Report.Properties.FlatRequestDate, aStartDate.Date, CriteriaOperator.GreaterThanOrEqual, CombinationOperator.Or)
                    .Where(Report.Properties.FlatRequestDate, aStartDate.Date, CriteriaOperator.Equals, CombinationOperator.Or)
                    .EndWhereGroup()  // "And (StartDate >= @Date Or StartDate = @Date)"
                    .BeginWhereGroup(CombinationOperator.And)
                    .Where(Report.Properties.FlatRequestDate, aEndDate.Date, CriteriaOperator.LessThanOrEqual, CombinationOperator.Or)
                    .Where(Report.Properties.FlatRequestDate, aEndDate.Date, CriteriaOperator.Equals, CombinationOperator.Or)
                    .EndWhereGroup()  // "And (EndDate <= @Date Or EndDate = @Date)"
                    .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                    .Load();
            }

            return reports;
        }

        /// <summary>
        /// gets just the scheduled reports up for the specified user
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aUserId"></param>
        /// <returns></returns>
        public IEnumerable<Report> GetScheduledInboxReports(DateTime aStartDate, DateTime aEndDate, Guid aUserId)
        {

            var reportCollection = new ReportCollection();
            // Only reports with a schedule are returned. Unlike show mode 2, the bounds are passed
            // with their time parts instead of being cut down with .Date.
            var reports = reportCollection
                .Where(Report.Properties.RequestDate, System.Data.SqlTypes.SqlDateTime.MinValue.Value, CriteriaOperator.GreaterThan)
                .WhereIsNotNull(Report.Properties.Schedule)
                .Where(Report.Properties.User, aUserId)
                .BeginWhereGroup()
                .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.LessThanOrEqual, CombinationOperator.Or)
                .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.Equals, CombinationOperator.Or)
                .EndWhereGroup()  // "And (EndDate <= @Date Or EndDate = @Date)"
                .BeginWhereGroup(CombinationOperator.And)
                .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.GreaterThanOrEqual, CombinationOperator.Or)
                .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.Equals, CombinationOperator.Or)
                .EndWhereGroup()  // "And (StartDate >= @Date Or StartDate = @Date)"
                .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                .Load();

            return reports;
        }

        /// <summary>
        /// gets all the non scheduled reports or to just be more clear - all the on the fly reports.  
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aUserId"></param>
        /// <returns></returns>
        public IEnumerable<Report> GetAllExceptScheduledInboxReports(DateTime aStartDate, DateTime aEndDate, Guid aUserId)
        {

            var reportCollection = new ReportCollection();
            // Only reports without a schedule are returned, and this query has no RequestDate
            // lower bound. The start-date group opens inside the end-date group, is joined to it
            // with And, and both close before ordering.
            var reports = reportCollection
                .WhereIsNull(Report.Properties.Schedule)
                .Where(Report.Properties.User, aUserId)
                .BeginWhereGroup()
                .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.LessThanOrEqual, CombinationOperator.Or)
                .Where(Report.Properties.FlatRequestDate, aEndDate, CriteriaOperator.Equals, CombinationOperator.Or)
                .BeginWhereGroup(CombinationOperator.And)
                .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.GreaterThanOrEqual, CombinationOperator.Or)
                .Where(Report.Properties.FlatRequestDate, aStartDate, CriteriaOperator.Equals, CombinationOperator.Or)
                .EndWhereGroup()
                .EndWhereGroup()
                .OrderBy(Report.Properties.RequestDate, ListSortDirection.Descending)
                .Load();

            return reports;
        }

        /// <summary>
        /// Split apart the devicename string stored with the ON-THEY-FLY Report to devicename and report number
        /// </summary>
        /// <param name="aDeviceString"></param>
        /// <returns></returns>
        public Dictionary<string, string> SplitDeviceNameString(string aDeviceString)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            // Any bracketed part is taken first, running from the first '[' to the first ']' with
            // the brackets included. For example, "[MS1] 1234 - Phone" gives MediaServerName
            // "[MS1]", ReportingNumber "1234" and DeviceName "Phone".
            int index = aDeviceString.IndexOf("[");
            int endIndex = aDeviceString.IndexOf("]");
            // If a bracket is missing, or the first ']' comes before the first '[', no
            // MediaServerName entry is added and the string stays whole.
            if (index > -1 & endIndex > index)
            {
                dict.Add("MediaServerName", aDeviceString.Substring(index, endIndex - index + 1));
                aDeviceString = aDeviceString.Remove(index, endIndex - index + 1);
            }

            aDeviceString = aDeviceString.Trim();

            // The first four characters after trimming become the reporting number, and they are
            // not checked to be digits. A string shorter than four characters skips this step and
            // goes whole to DeviceName.
            if (aDeviceString.Length >= 4)
            {
                dict.Add("ReportingNumber", aDeviceString.Substring(0, 4));

                aDeviceString = aDeviceString.Remove(0, 4);
                aDeviceString = aDeviceString.Trim();
            }

            if (aDeviceString.Length > 0)
            {
                // A single leading dash between the number and the name is dropped, and the rest
                // is then trimmed.
                if (aDeviceString.StartsWith("-"))
                {
                    aDeviceString = aDeviceString.Remove(0, 1);
                }

                dict.Add("DeviceName", aDeviceString.Trim());
            }

            // A key appears only for a part that was found, so callers must check for each key; no
            // key is added more than once.
            return dict;
        }
    }
}
