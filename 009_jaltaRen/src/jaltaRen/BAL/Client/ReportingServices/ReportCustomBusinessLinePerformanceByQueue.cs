using System;
using System.Resources;
using System.Collections;

using jaltaRen.Interfaces;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Summary description for ReportCustomBusinessLinePerformanceByQueue.
	/// </summary>
	public class ReportCustomBusinessLinePerformanceByQueue : ReportBase, IValidate
	{
        #region VARIABLES
		
		#region PRIVATE MEMBERS

		/// <summary>
		/// Requests queued by Add wait here until Update sends them, and the list is shared by
		/// every caller in the process because the field is static.
		/// </summary>
		static private ReportCustomBusinessLinePerformanceByQueueCollection m_Reports = new ReportCustomBusinessLinePerformanceByQueueCollection();
		static private readonly object m_ReportsLock = new object();

        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private Guid m_QueueGroup = Guid.Empty;
        private Guid m_Team = Guid.Empty;
        private bool m_IncludeDataForMon;
        private bool m_IncludeDataForTue;
        private bool m_IncludeDataForWed;
        private bool m_IncludeDataForThu;
        private bool m_IncludeDataForFri;
        private bool m_IncludeDataForSat;
        private bool m_IncludeDataForSun;
		private TimeIntervals m_LowTimeIntervalKey;
		private TimeIntervals m_HighTimeIntervalKey;
		
		private bool m_DisableExtendedHoursEnd;
		private TimeIntervals m_ExtendedHoursEnd;

		#endregion

		#region PUBLIC MEMBERS
		#endregion

        #endregion

		#region INITIALIZATION

		/// <summary>
		///		Default constructor
		/// </summary>
		public ReportCustomBusinessLinePerformanceByQueue()
        {
        }
        #endregion

        #region METHODS

			#region PUBLIC METHODS

		/// <summary>
		///		used to add client request for Business Line Performance By Queue Report.  Report setup is enforced.
		/// </summary>
		/// <param name="report"></param>
		public static void Add(ReportCustomBusinessLinePerformanceByQueue report)
		{
			// The request stamp is always set here, so any value the caller put in RequestDate is
			// overwritten before validation.
			report.RequestDate = DateTime.Now;
			report.FlatRequestDate = report.RequestDate.Date;
			report.ReportIdentifier = ReportIndentifiers.BusinessLinePerformanceByQueueReport;
			
			// Validate runs before the report is queued, so a report that fails any check throws
			// and is never added to the pending list.
			report.Validate();
			lock (m_ReportsLock)
			{
				m_Reports.Add(report);
			}
		}

		/// <summary>
		/// Sends every queued request to the reporting service in one data set. The queue is
		/// emptied whether the call succeeds or throws, so a failed batch has to be added again.
		/// </summary>
		public static void Update()
		{
			Configuration.EnterpriseServices.Reporting.Types.DSReporting DS = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// Constraints are off so that custom rows can be added against their base rows without
			// the typed data set checking keys while the batch is built.
			DS.EnforceConstraints = false;

			Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_Custom_BusinessLinePerformanceByQueueRow customTableRow;
			ReportCustomBusinessLinePerformanceByQueueCollection reports;
			lock (m_ReportsLock)
			{
				reports = m_Reports;
				m_Reports = new ReportCustomBusinessLinePerformanceByQueueCollection();
			}
			foreach(ReportCustomBusinessLinePerformanceByQueue report in reports )
			{
				// The base row is added before its custom row, and the custom row points back to
				// it through FKBaseReport.
				DS.tblReport_Base.Rows.Add(report.CreateBaseTableRow(DS));

				customTableRow = DS.tblReport_Custom_BusinessLinePerformanceByQueue.NewtblReport_Custom_BusinessLinePerformanceByQueueRow();
                // set dates based on what client send.  ie. if schedule the report will have different dates from what created it.

                if (report.ScheduleUniqueID == Guid.Empty)
                {
                    // Scheduled reports leave both dates unset here, so the row carries dates only
                    // for requests that have no schedule.
                    customTableRow.EndDate = report.EndDate;
                    customTableRow.StartDate = report.StartDate;
                }

				customTableRow.FKBaseReport = report.ReportUniqueID;
				customTableRow.FKQueueGroup = report.QueueGroup;
				customTableRow.FKTeam = report.Team;
				customTableRow.FKInterval_EndBusinessDay = (int)report.HighTimeIntervalKey;
				customTableRow.FKInterval_StartBusinessDay = (int)report.LowTimeIntervalKey;
				customTableRow.DisableExtendedHours = report.DisableExtendedHoursEnd;
				// The extended hours end value is written even when DisableExtendedHoursEnd is
				// true, so the service receives both fields.
				customTableRow.FKExtendedHoursEnd = (int)report.ExtendedHoursEnd;
				customTableRow.IncludeDataForFri = report.IncludeDataForFri;
				customTableRow.IncludeDataForMon = report.IncludeDataForMon;
				customTableRow.IncludeDataForSat = report.IncludeDataForSat;
				customTableRow.IncludeDataForSun = report.IncludeDataForSun;
				customTableRow.IncludeDataForThu = report.IncludeDataForThu;
				customTableRow.IncludeDataForTue = report.IncludeDataForTue;
				customTableRow.IncludeDataForWed = report.IncludeDataForWed;

				DS.tblReport_Custom_BusinessLinePerformanceByQueue.Rows.Add(customTableRow);
			}

			Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService client = Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
			Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest request = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();
			Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse response = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();

			// The namespace tells the service which report schema the data set follows, and it
			// must match this report type.
			DS.Namespace = "http://schemas.jaltaren.example/reporting/07/05/DSBusinessLinePerformanceByQueueReport.xsd";
			request.ReportingDataSet = DS;

			try
			{
				response = client.AddReports(request);
				if(response.HasErrors)
					throw Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
			}
			catch
			{
				// The rethrow keeps the original stack trace. The catch exists only so the finally
				// block can clear the queue.
				throw;
			}
			finally
			{
				reports.Clear();
			}
		}

		///<summary>
		///Throws exception if any of the IValidate properties fail
		///</summary>
		public void Validate()
		{
			// The checks run in this order and the first one that fails throws, so a caller sees
			// only one error at a time.
			this.ValidateDateRange();
			this.ValidateDeviceID();
			this.ValidateTimeRange();
			this.ValidateUserID();
			this.ValidateWeekDays();
		}

        #endregion

        #region PIVATE METHODS

		/// <summary>
		///		validate the start and end date.  StartDate cannot be greater thatn the EndDate.
		/// </summary>
		private void ValidateDateRange()
		{
			// Equal start and end dates pass, so a single-day report is allowed.
			if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
				throw new InvalidDateRangeException(rm.GetString("InvalidDateRange"));
		}
		
		/// <summary>
		///		validates the start and end Time intervals.  LowTimeInterval must be 
		///		smaller than the high time interval.
		/// </summary>
		private void ValidateTimeRange()
		{
			// The enum values are compared as integers, so the range depends on the numeric order
			// of TimeIntervals. Equal keys pass.
			if((int)m_LowTimeIntervalKey > (int)m_HighTimeIntervalKey)
				throw new InvalidTimeRangeException(rm.GetString("InvalidTimeRange"));
		}

		/// <summary>
		///		validate that a queue group and a team is specified 
		/// </summary>
		private void ValidateDeviceID()
		{
			// A team is required here as well as a queue group, and an empty Guid for either one
			// fails.
			if(m_QueueGroup.Equals(Guid.Empty) || m_Team.Equals(Guid.Empty))
				throw new InvalidDeviceIDException(rm.GetString("InvalidDeviceIDValidation"));
		}

		/// <summary>
		///		validate that at least one week day has been included 
		/// </summary>
		private void ValidateWeekDays()
		{
			if(!m_IncludeDataForMon && !m_IncludeDataForTue && !m_IncludeDataForWed && !m_IncludeDataForThu &&
				!m_IncludeDataForFri && !m_IncludeDataForSat && !m_IncludeDataForSun)
				throw new MissingWeekDaysException(rm.GetString("MissingDaysOfTheWeek"));
		}

        #endregion

		#endregion
		#region PUBLIC PROPERTIES
		
		/// <summary>
		///		returns or sets start date to build report for
		/// </summary>
		public System.DateTime StartDate
		{
			get {return m_StartDate;}
			set {m_StartDate = value;}
		}
		
		/// <summary>
		///		returns or sets end date to build report for
		/// </summary>
		public System.DateTime EndDate
		{
			get {return m_EndDate;}
			set {m_EndDate = value;}
		}

		/// <summary>
		///		returns or sets value indicating if Monday data should be included
		/// </summary>
		public bool IncludeDataForMon
		{
			get {return m_IncludeDataForMon;}
			set {m_IncludeDataForMon = value;}
		}
		
		/// <summary>
		///		returns or sets value indicating if Tuesday data should be included
		/// </summary>
		public bool IncludeDataForTue
		{
			get {return m_IncludeDataForTue;}
			set {m_IncludeDataForTue = value;}
		}
		
		/// <summary>
		///		returns or sets value indicating if Wednesday data should be included
		/// </summary>
		public bool IncludeDataForWed
		{
			get {return m_IncludeDataForWed;}
			set {m_IncludeDataForWed = value;}
		}
		
		/// <summary>
		///		returns or sets value indicating if Thursday data should be included
		/// </summary>
		public bool IncludeDataForThu
		{
			get {return m_IncludeDataForThu;}
			set {m_IncludeDataForThu = value;}
		}
		
		/// <summary>
		///		returns or sets value indicating if Friday data should be included
		/// </summary>
		public bool IncludeDataForFri
		{
			get {return m_IncludeDataForFri;}
			set {m_IncludeDataForFri = value;}
		}
		
		/// <summary>
		///		returns or sets value indicating if Saturday data should be included
		/// </summary>
		public bool IncludeDataForSat
		{
			get {return m_IncludeDataForSat;}
			set {m_IncludeDataForSat = value;}
		}	

		/// <summary>
		///		returns or sets value indicating if Sunday data should be included
		/// </summary>
		public bool IncludeDataForSun
		{
			get {return m_IncludeDataForSun;}
			set {m_IncludeDataForSun = value;}
		}
      
		/// <summary>
		///		returns or sets the QueueGroup Guid
		/// </summary>
		public Guid QueueGroup
		{
			get {return m_QueueGroup;}
			set {m_QueueGroup = value;}
		}

		/// <summary>
		///		returns or sets the Team Guid
		/// </summary>
		public Guid Team
		{
			get { return m_Team; }
			set { m_Team = value; }
		}

		/// <summary>
		///		returns or sets the Low Time interval
		/// </summary>
		public TimeIntervals LowTimeIntervalKey
		{
			get {return m_LowTimeIntervalKey;}
			set {m_LowTimeIntervalKey = value;}
		}

		/// <summary>
		///		returns or sets the High Time interval
		/// </summary>
		public TimeIntervals HighTimeIntervalKey
		{
			get {return m_HighTimeIntervalKey;}
			set {m_HighTimeIntervalKey = value;}
		}

		/// <summary>
		///		returns or sets the value indicating if the Extended Hours End Option is disabled
		/// </summary>
		public bool DisableExtendedHoursEnd
		{
			get {return m_DisableExtendedHoursEnd;}
			set {m_DisableExtendedHoursEnd = value;}
		}
		
		/// <summary>
		///		returns or sets the selected extended hours end time interval
		/// </summary>
		public TimeIntervals ExtendedHoursEnd
		{
			get {return m_ExtendedHoursEnd;}
			set {m_ExtendedHoursEnd = value;}
		}
		
		#endregion
	}
}
