/*
 * Collects requests for the DNIS group performance by area code by DNIS report in a shared static
 * batch and submits them together to the enterprise reporting service. Add stamps, validates and
 * queues a request under a lock. Update swaps out the batch, fills a DSReporting dataset with one
 * base row and one DNIS-group row per request, and posts it with AddReports, throwing on an error
 * response. A request must carry a DNIS group, a start date no later than its end date, at least
 * one weekday, and a low time interval no later than the high one.
 */
using System;
using System.Data;
using jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Interfaces;
using ClientServiceFactory = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// Provide serverside reporting engine server core functionality for the Custom DNIS Group Performance By Area Code By DNIS Report.
    /// </summary>
    public class ReportCustomDNISGroupPerformanceByAreaCodeByDNIS : ReportBase, IValidate
    {
        #region Variables
        /// <summary>
        /// Static and shared across threads; Add appends to it and Update replaces it, both only
        /// while holding m_ReportsLock.
        /// </summary>
        private static ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection m_Reports = new ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection();
        private static readonly object m_ReportsLock = new object();
        /// <summary>
        /// Guid.Empty until the caller sets DNISGroup; ValidateDeviceID refuses that value with
        /// InvalidDeviceIDException.
        /// </summary>
        private System.Guid m_DNISGroup = Guid.Empty;
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private bool m_IncludeDataForMon;
        private bool m_IncludeDataForTue;
        private bool m_IncludeDataForWed;
        private bool m_IncludeDataForThu;
        private bool m_IncludeDataForFri;
        private bool m_IncludeDataForSat;
        private bool m_IncludeDataForSun;
        private TimeIntervals m_LowTimeIntervalKey;
        private TimeIntervals m_HighTimeIntervalKey;
        private PeriodIntervals m_ReportPeriodIntervalKey;
        #endregion

        #region Constructor
        public ReportCustomDNISGroupPerformanceByAreaCodeByDNIS()
        {
            // Defaults ReportPeriodIntervalKey to 30-minute periods for a request that never sets
            // it.
            InializeObject();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a new instance of a given report in queue for creation the next time the update method is called.Up to 1000 reports can be added at a time.
        /// </summary>
        /// <param name="report">An instance of the report you wish to add.</param>
        public static void Add(ReportCustomDNISGroupPerformanceByAreaCodeByDNIS report)
        {
            // FlatRequestDate is the request time with its time of day dropped.
            report.RequestDate = System.DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
            report.ReportIdentifier = ReportIndentifiers.eRt_DNISGroupbyAreaCodebyDNIS;
            // An invalid request throws here, before the lock, so the batch only ever holds
            // requests that passed Validate.
            report.Validate();
            lock (m_ReportsLock)
            {
                m_Reports.Add(report);
            }
        }

        /// <summary>
        /// Updates the report server with all the pending report request added to it.
        /// </summary>
        public static void Update()
        {
            ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection reports;
            // After the swap, Add queues into a fresh collection while this call works on the old
            // one, so no request is sent twice.
            lock (m_ReportsLock)
            {
                reports = m_Reports;
                m_Reports = new ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection();
            }

            DSReporting ds = new DSReporting();
            // Constraint checking is switched off while the rows are added.
            ds.EnforceConstraints = false;

            //add base table rows
            foreach (ReportCustomDNISGroupPerformanceByAreaCodeByDNIS report in reports)
            {
                //add base table rows
                ds.tblReport_Base.Rows.Add(report.CreateBaseTableRow(ds));

                //add custom data rows
                DSReporting.tblReport_Custom_DNISGroupbyAreaCodebyDNISRow row = 
                    ds.tblReport_Custom_DNISGroupbyAreaCodebyDNIS.NewtblReport_Custom_DNISGroupbyAreaCodebyDNISRow();

                // Scheduled requests leave the row's dates unset; only a request with no schedule
                // id gets StartDate and EndDate.
                if (report.ScheduleUniqueID == Guid.Empty)
                {
                    row.EndDate = report.EndDate;
                    row.StartDate = report.StartDate;
                }

                // FKBaseReport carries the report's ReportUniqueID on the custom row.
                row.FKBaseReport = report.ReportUniqueID;
                row.FKDNISGroup = report.DNISGroup;
                // Interval and period enums are written as their integer values.
                row.FKInterval_EndHour = (int)report.HighTimeIntervalKey;
                row.FKInterval_StartHour = (int)report.LowTimeIntervalKey;
                row.FKReportPeriodInterval = (int)report.ReportPeriodIntervalKey;
                row.IncludeDataForFri = report.IncludeDataForFri;
                row.IncludeDataForMon = report.IncludeDataForMon;
                row.IncludeDataForSat = report.IncludeDataForSat;
                row.IncludeDataForSun = report.IncludeDataForSun;
                row.IncludeDataForThu = report.IncludeDataForThu;
                row.IncludeDataForTue = report.IncludeDataForTue;
                row.IncludeDataForWed = report.IncludeDataForWed;
                ds.tblReport_Custom_DNISGroupbyAreaCodebyDNIS.Rows.Add(row);                
            }

            // The proxy is constructed directly here, not obtained from ClientServiceFactory.
            EnterpriseReportingService proxy = new EnterpriseReportingService();
            AddReportsRequest request = new AddReportsRequest();
            AddReportsResponse response = new AddReportsResponse();

            ds.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSDNISGroupbyAreaCodebyDNISReport.xsd";
            request.ReportingDataSet = ds;

            try
            {
                response = proxy.AddReports(request);
                // An error response becomes an exception from ESException.FromESException.
                if (response.HasErrors)
                {
                    throw ESException.FromESException(response.Error);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs whether or not AddReports succeeded, so a failed batch is discarded rather
                // than kept for the next Update.
                reports.Clear();
            }
        }

        public void Validate()
        {
            // The checks run in this order and the first failure throws, so only the earliest
            // problem is reported.
            ValidateDateRange();
            ValidateDeviceID();
            ValidateTimeRange();
            ValidateUserID();
            ValidateWeekDays();
        }

        private void InializeObject()
        {
            this.ReportPeriodIntervalKey = PeriodIntervals.By_30_Minutes;
        }

        private void ValidateDateRange()
        {
            // Equal dates pass; only a start date after the end date throws
            // InvalidDateRangeException.
            if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
            {
                throw new InvalidDateRangeException(rm.GetString("intStr238"));
            }
        }

        private void ValidateTimeRange()
        {
            // There is no over-midnight flag here, so a low interval whose integer value exceeds
            // the high one, such as 20 against 4, always throws InvalidTimeRangeException.
            if ((int)m_LowTimeIntervalKey > (int)m_HighTimeIntervalKey)
            {
                throw new InvalidTimeRangeException(rm.GetString("intStr240"));
            }
        }

        private void ValidateDeviceID()
        {
            if (this.m_DNISGroup.Equals(Guid.Empty))
            {
                throw new InvalidDeviceIDException(rm.GetString("intStr237"));
            }
        }

        private void ValidateWeekDays()
        {
            // Passes when at least one of the seven day flags is set.
            if (!m_IncludeDataForMon && !m_IncludeDataForTue
                && !m_IncludeDataForWed && !m_IncludeDataForThu
                && !m_IncludeDataForFri && !m_IncludeDataForSat
                && !m_IncludeDataForSun)
            {
                throw new MissingWeekDaysException(rm.GetString("intStr239"));
            }
        }
        #endregion

        #region Propeties
        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public DateTime EndDate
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
        
        public System.Guid DNISGroup
        {
            get { return m_DNISGroup; }
            set { m_DNISGroup = value; }
        }
        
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
        #endregion
    }
}
