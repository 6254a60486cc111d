using System;
using System.Resources;

using jaltaRen.Interfaces;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Summary description for ReportCustomDalnoTroQueuePerformanceByQueue.
	/// </summary>
	public class ReportCustomDalnoTroQueuePerformanceByQueue : ReportBase, IValidate
	{
		#region VARIABLES

		#region PRIVATE MEMBERS

		/// <summary>
		/// Pending requests are held in a static list that all callers share until Update sends and
		/// clears them.
		/// </summary>
		static private ReportCustomDalnoTroQueuePerformanceByQueueCollection m_Reports = new ReportCustomDalnoTroQueuePerformanceByQueueCollection();

		private DateTime m_StartDate;
		private DateTime m_EndDate;
		private Guid m_QueueGroup = Guid.Empty;
		private bool m_IncludeDataForMon;
		private bool m_IncludeDataForTue;
		private bool m_IncludeDataForWed;
		private bool m_IncludeDataForThu;
		private bool m_IncludeDataForFri;
		private bool m_IncludeDataForSat;
		private bool m_IncludeDataForSun;
		private bool m_OverMidnight;
		private TimeIntervals m_LowTimeIntervalKey;
		private TimeIntervals m_HighTimeIntervalKey;
		#endregion

		#region PUBLIC MEMBERS
		#endregion

		#endregion
		
		#region INITIALIZATION

		/// <summary>
		///		Default constructor
		/// </summary>
		public ReportCustomDalnoTroQueuePerformanceByQueue()
		{
		}
		#endregion

		#region METHODS

			#region PUBLIC METHODS

		/// <summary>
		///		used to add client request for this Report.  Report setup is enforced.
		/// </summary>
		/// <param name="report"></param>
		public static void Add(ReportCustomDalnoTroQueuePerformanceByQueue report)
		{
			// Any RequestDate the caller set is replaced with the current local time, and
			// FlatRequestDate keeps only its date part.
			report.RequestDate = System.DateTime.Now;
			report.FlatRequestDate = report.RequestDate.Date;
			report.ReportIdentifier = ReportIndentifiers.DalnoTroQueuePerformanceByQueue;
			
			// A report that fails validation throws here and is never added to the queue.
			report.Validate();
			lock(m_Reports)
				m_Reports.Add(report);
		}

		/// <summary>
		/// Sends all queued requests to the service in one call. The queue is cleared in finally,
		/// so requests are lost if the call fails.
		/// </summary>
		public static void Update()
		{
			lock(m_Reports)
			{
			Configuration.EnterpriseServices.Reporting.Types.DSReporting DS = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// Constraints stay off while base and custom rows are added in pairs.
			DS.EnforceConstraints = false;

			Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow customTableRow;
			foreach(ReportCustomDalnoTroQueuePerformanceByQueue report in m_Reports )
			{
				DS.tblReport_Base.Rows.Add(report.CreateBaseTableRow(DS));

				customTableRow = DS.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue.NewtblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow();
				// set dates based on what client send.  ie. if schedule the report will have different dates from what created it.
				if (report.ScheduleUniqueID == Guid.Empty)
				{
					customTableRow.EndDate = report.EndDate;
					customTableRow.StartDate = report.StartDate;
				}

				customTableRow.FKBaseReport = report.ReportUniqueID;
				customTableRow.FKQueueGroup = report.QueueGroup;
				customTableRow.FKHighTimeInterval = (int)report.HighTimeIntervalKey;
				customTableRow.FKLowTimeInterval = (int)report.LowTimeIntervalKey;
				customTableRow.IncludeDataForFri = report.IncludeDataForFri;
				customTableRow.IncludeDataForMon = report.IncludeDataForMon;
				customTableRow.IncludeDataForSat = report.IncludeDataForSat;
				customTableRow.IncludeDataForSun = report.IncludeDataForSun;
				customTableRow.IncludeDataForThu = report.IncludeDataForThu;
				customTableRow.IncludeDataForTue = report.IncludeDataForTue;
				customTableRow.IncludeDataForWed = report.IncludeDataForWed;
				// OverMidnight is sent with the row, because the service needs it to read a low
				// key that is higher than the high key.
				customTableRow.OverMidnight = report.OverMidnight;

				DS.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue.Rows.Add(customTableRow);
			}

			Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService client = Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
			Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest request = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();
			Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse response = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();

			// This schema namespace identifies the report type to the service, so it must match
			// the custom table filled above.
			DS.Namespace = "http://schemas.jaltaren.example/reporting/07/05/DSDalnoTroQueueGroupPerformanceByQueueReport.xsd";
			request.ReportingDataSet = DS;

			try
			{
				response = client.AddReports(request);
				if(response.HasErrors)
					throw Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
			}
			catch
			{
				throw;
			}
			finally
			{
				m_Reports.Clear();
			}
			}
		}
		
		///<summary>
		///Throws exception if any of the IValidate properties fail
		///</summary>
		public void Validate()
		{
			// The first failing check throws, so only one error is reported at a time.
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
			if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
				throw new InvalidDateRangeException(rm.GetString("InvalidDateRange"));
		}
		
		/// <summary>
		///		validates the start and end Time intervals.  Unless the range spans midnight,
		///		LowTimeInterval must be smaller than the high time interval.
		/// </summary>
		private void ValidateTimeRange()
		{
			// When OverMidnight is true any pair of keys passes, for example a low key above the
			// high key where the range wraps past midnight.
			if(!m_OverMidnight && (int)m_LowTimeIntervalKey > (int)m_HighTimeIntervalKey)
				throw new InvalidTimeRangeException(rm.GetString("InvalidTimeRange"));
		}

		/// <summary>
		///		validate that a queue group is specified 
		/// </summary>
		private void ValidateDeviceID()
		{
			// Only the queue group is required for this report. There is no team field.
			if(m_QueueGroup.Equals(Guid.Empty))
				throw new InvalidDeviceIDException(rm.GetString("InvalidDeviceIDValidation"));
		}

		/// <summary>
		///		validate that at least one week day has been included 
		/// </summary>
		private void ValidateWeekDays()
		{
			// At least one weekday must be selected, or the report is rejected.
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
		///		returns or sets value indicating if the time range spans midnight
		/// </summary>
		public bool OverMidnight
		{
			get {return m_OverMidnight;}
			set {m_OverMidnight = value;}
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
		#endregion
	}
}
