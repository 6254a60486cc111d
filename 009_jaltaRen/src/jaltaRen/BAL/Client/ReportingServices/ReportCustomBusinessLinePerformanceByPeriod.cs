/*
 * Queues custom business-line-performance-by-period report requests in a static collection and
 * submits them to the enterprise reporting service as one DSReporting DataSet. Add stamps the
 * request time, its date and this report's identifier, validates the report and appends it under
 * m_ReportsLock. Update swaps the queue for a fresh collection under that lock, then builds and
 * sends the detached batch outside it. As a result, Add calls made during a send go into the next
 * batch instead of waiting. Each report becomes a base row plus a custom row carrying the queue,
 * agent group, interval bounds, period and day filters; the constructor defaults the period to
 * Day.
 */
using System;
using Configuration = jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Common;
using jaltaRen.Interfaces;
using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{

	/// <summary>
	/// This is a Value Object (VO) class
	/// </summary>
	public class ReportCustomBusinessLinePerformanceByPeriod : ReportBase , IValidate
	{
        #region Private Members and Private Constructor

        /// <summary>
        /// Requested date span. It is written to the row only for unscheduled reports, and
        /// StartDate must not be later than EndDate.
        /// </summary>
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// Day-of-week filters. Validation requires at least one of the seven to be true.
        /// </summary>
        private bool m_IncludeDataForMon;
        private bool m_IncludeDataForTue;
        private bool m_IncludeDataForWed;
        private bool m_IncludeDataForThu;
        private bool m_IncludeDataForFri;
        private bool m_IncludeDataForSat;
        private bool m_IncludeDataForSun;
        /// <summary>
        /// Queue and agent group keys start as Guid.Empty, and ValidateDeviceID rejects the report
        /// if either is still empty when it is added.
        /// </summary>
        Guid m_Queue = Guid.Empty;
        Guid m_AgentGroup = Guid.Empty;
        /// <summary>
        /// Interval bounds are checked by integer value, so low may equal high but must not exceed
        /// it. They are sent as the start and end business-day keys.
        /// </summary>
        TimeIntervals m_LowTimeIntervalKey;
        TimeIntervals m_HighTimeIntervalKey;
        /// <summary>
        /// Reporting granularity. The constructor sets it to PeriodIntervals.Day, and it is sent as
        /// its integer value in FKReportPeriodInterval.
        /// </summary>
        PeriodIntervals m_ReportPeriodIntervalKey;

        /// <summary>
        /// One static queue shared by every caller in the process, filled by Add and emptied by
        /// Update; Add and Update take it under m_ReportsLock.
        /// </summary>
        private static ReportCustomBusinessLinePerformanceByPeriodCollection m_Reports = new ReportCustomBusinessLinePerformanceByPeriodCollection();
        /// <summary>
        /// A separate lock object keeps the lock valid while Update replaces m_Reports with a new
        /// collection; locking on m_Reports itself would change objects mid-use.
        /// </summary>
        private static readonly object m_ReportsLock = new object();

        public ReportCustomBusinessLinePerformanceByPeriod()
            : base()
        {
            // Runs after the base constructor, so every new instance starts with the Day period
            // before any caller sets properties.
            this.InializeObject();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add the instance of the report to the Collection m_Reports
        /// </summary>
        /// <param name="report"></param>
        public static void Add(ReportCustomBusinessLinePerformanceByPeriod report)
        {
            // The request time is fixed at enqueue, not at submission. FlatRequestDate keeps only
            // the date, so 09:15 on a day becomes midnight of that day.
            report.RequestDate = DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
            report.ReportIdentifier = ReportIndentifiers.CustomBusinessLinePerformanceByPeriod;
            // Validation throws before the lock is taken, so a report that breaks any rule never
            // enters the queue.
            report.Validate();
            lock (m_ReportsLock)
            {
                m_Reports.Add(report);
            }
        }
       /// <summary>
        /// Submitt the entire collection of Reports to the Reporting Service
       /// </summary>
        public static void Update()
        {
            Configuration.EnterpriseServices.Reporting.Types.DSReporting dsReporting = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
            // With constraints off, the typed DataSet does not check keys or relations while rows
            // are added during the build.
            dsReporting.EnforceConstraints = false;
	        ReportCustomBusinessLinePerformanceByPeriodCollection reports;
	        // Taking the current collection and installing an empty one is the only work done
	        // under the lock; the batch built below then belongs to this call alone. An empty
	        // queue still produces a request with no report rows.
	        lock (m_ReportsLock)
	        {
		        reports = m_Reports;
		        m_Reports = new ReportCustomBusinessLinePerformanceByPeriodCollection();
	        }
	        foreach(ReportCustomBusinessLinePerformanceByPeriod objReport in reports)
	        {
		        // Each base row is added before its custom row, which refers back to it through
		        // FKBaseReport holding the same ReportUniqueID.
		        dsReporting.tblReport_Base.Rows.Add(objReport.CreateBaseTableRow(dsReporting));

		        jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_Custom_BusinessLinePerformanceByPeriodRow CustomRow =
					dsReporting.tblReport_Custom_BusinessLinePerformanceByPeriod.NewtblReport_Custom_BusinessLinePerformanceByPeriodRow();

				// When the report belongs to a schedule, StartDate and EndDate are left unset on
				// the row; only one-off requests send a date span.
				if(objReport.ScheduleUniqueID == Guid.Empty)
				{
					CustomRow.EndDate = objReport.EndDate;
					CustomRow.StartDate = objReport.StartDate;
				}

				CustomRow.FKBaseReport = objReport.ReportUniqueID;
				CustomRow.FKQueue = objReport.Queue;
				CustomRow.FKAgentGroup = objReport.AgentGroup;
				// Enum keys are sent as integers: the high interval goes to the end business day,
				// the low interval to the start, and the period to FKReportPeriodInterval.
				CustomRow.FKInterval_EndBusinessDay = (int)objReport.HighTimeIntervalKey;
                CustomRow.FKInterval_StartBusinessDay = (int)objReport.LowTimeIntervalKey;
				CustomRow.FKReportPeriodInterval = (int)objReport.ReportPeriodIntervalKey;
				CustomRow.IncludeDataForFri = objReport.IncludeDataForFri;
				CustomRow.IncludeDataForMon = objReport.IncludeDataForMon;
				CustomRow.IncludeDataForSat = objReport.IncludeDataForSat;
				CustomRow.IncludeDataForSun = objReport.IncludeDataForSun;
				CustomRow.IncludeDataForThu = objReport.IncludeDataForThu;
				CustomRow.IncludeDataForTue = objReport.IncludeDataForTue;
				CustomRow.IncludeDataForWed = objReport.IncludeDataForWed;

				dsReporting.tblReport_Custom_BusinessLinePerformanceByPeriod.Rows.Add(CustomRow);
	        }

	        Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService client = Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
	        Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest request = 
				new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();
	        Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse response =
				new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();

	        // Set the namespace of the DataSet so receiving service can know what to look for.
	        dsReporting.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSBusinessLinePerformanceByPeriodReport.xsd";

	        request.ReportingDataSet = dsReporting;
	        try
			{
				response = client.AddReports(request);
		        // An error-flagged response is rethrown as an exception built from its Error, so
		        // service failures reach the caller as exceptions while the finally block still
		        // runs.
		        if(response.HasErrors)	throw Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
			}
			catch
			{
				throw;
			}
			finally
			{
				// The batch taken above is cleared whether the call succeeds or fails, so failed
				// requests are dropped and must be added again to retry.
				reports.Clear();
			}
        }

        #endregion

        #region IValidate Members and Private Validators
        /// <summary>
        /// Executes all the Validate functions in the class
        /// </summary>
        public void Validate() 
        {
            // Rules run in this order and the first failure throws, so a caller sees at most one
            // rule's exception per call.
            this.ValidateDateRange();
            this.ValidateDeviceID();
            this.ValidateTimeRange();
            this.ValidateUserID();
            this.ValidateWeekDays();

        }

        /// <summary>
        /// Initializes all the local stuff with constant value, not dependent on any user input.
        /// </summary>
        private void InializeObject()
        {
            // Assigned through the property, so callers may still override it after construction
            // and before Add.
            ReportPeriodIntervalKey = PeriodIntervals.Day;
        }


        // <summary>
        // Validates Date Range Rule
        // </summary>
        private void ValidateDateRange()
        {
            // Fails only when the start is strictly later than the end. Equal dates pass,
            // including two unset fields both at DateTime.MinValue.
            if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
            {
                throw new InvalidDateRangeException(rm.GetString("strInvalidDateRange"));
            }
        }

        // <summary>
        // Validates Time range
        // </summary>
        private void ValidateTimeRange()
        {
            // Compares the enum values as integers, so equal bounds pass.
            if ((int)m_LowTimeIntervalKey > (int)m_HighTimeIntervalKey)
            {
                throw new InvalidTimeRangeException(rm.GetString("strInvalidTimeRange"));
            }
            
        }
        // <summary>
        // Validates DeviceID
        // </summary>
        private void ValidateDeviceID()
        {
            // Both keys are required; either one left at Guid.Empty fails with the device-ID
            // exception.
            if (m_Queue.Equals(Guid.Empty) ||
                m_AgentGroup.Equals(Guid.Empty))
            {
                throw new InvalidDeviceIDException(rm.GetString("strDeviceIDIsRequired"));
            }
        }

        // <summary>
        // Validates week days
        // </summary>
        private void ValidateWeekDays()
        {
            // Fails only when all seven day flags are false.
            if (!m_IncludeDataForMon && !m_IncludeDataForTue && !m_IncludeDataForWed && !m_IncludeDataForThu && !m_IncludeDataForFri && !m_IncludeDataForSat && !m_IncludeDataForSun)
            {
                throw new MissingWeekDaysException(rm.GetString("strDefineWeekDaysForReport"));
            }
        }
        #endregion

        #region All the Properties

        public System.DateTime StartDate
        {
	        get
	        {
		        return m_StartDate;
	        }
	        set
	        {
		        m_StartDate = value;
	        }
        }

        public System.DateTime EndDate
        {
	        get
	        {
		        return m_EndDate;
	        }
	        set
	        {
		        m_EndDate = value;
	        }
        }

        public bool IncludeDataForMon
        {
	        get
	        {
		        return m_IncludeDataForMon;
	        }
	        set
	        {
		        m_IncludeDataForMon = value;
	        }
        }

        public bool IncludeDataForTue
        {
	        get
	        {
		        return m_IncludeDataForTue;
	        }
	        set
	        {
		        m_IncludeDataForTue = value;
	        }
        }

        public bool IncludeDataForWed
        {
	        get
	        {
		        return m_IncludeDataForWed;
	        }
	        set
	        {
		        m_IncludeDataForWed = value;
	        }
        }

        public bool IncludeDataForThu
        {
	        get
	        {
		        return m_IncludeDataForThu;
	        }
	        set
	        {
		        m_IncludeDataForThu = value;
	        }
        }

        public bool IncludeDataForFri
        {
	        get
	        {
		        return m_IncludeDataForFri;
	        }
	        set
	        {
		        m_IncludeDataForFri = value;
	        }
        }

        public bool IncludeDataForSat
        {
	        get
	        {
		        return m_IncludeDataForSat;
	        }
	        set
	        {
		        m_IncludeDataForSat = value;
	        }
        }

        public bool IncludeDataForSun
        {
	        get
	        {
		        return m_IncludeDataForSun;
	        }
	        set
	        {
		        m_IncludeDataForSun = value;
	        }
        }

        public System.Guid Queue
        {
	        get
	        {
		        return m_Queue;
	        }
	        set
	        {
		        m_Queue = value;
	        }
        }

        public System.Guid AgentGroup
        {
	        get
	        {
                return m_AgentGroup;
	        }
	        set
	        {
                m_AgentGroup = value;
	        }
        }

        public TimeIntervals LowTimeIntervalKey
        {
	        get
	        {
		        return m_LowTimeIntervalKey;
	        }
	        set
	        {
		        m_LowTimeIntervalKey = value;
	        }
        }

        public TimeIntervals HighTimeIntervalKey
        {
	        get
	        {
		        return m_HighTimeIntervalKey;
	        }
	        set
	        {
		        m_HighTimeIntervalKey = value;
	        }
        }

        public PeriodIntervals ReportPeriodIntervalKey
        {
	        get
	        {
		        return m_ReportPeriodIntervalKey;
	        }
	        set
	        {
		        m_ReportPeriodIntervalKey = value;
	        }
        }

        #endregion



    }
}
