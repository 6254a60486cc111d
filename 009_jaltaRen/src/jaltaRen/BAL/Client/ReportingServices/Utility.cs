using System;
using System.Web;
using System.Collections;
using jaltaRen.Lookup.Translation;
using jaltaRen.Lookup;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using System.Data;
using jaltaRen.Interfaces;

namespace jaltaRen.BAL.Client.ReportingServices
{
    public class Utility
    {
        /// <summary>
        /// Name of the new NVAR web service to use, within ZENVAFENWeb
        /// </summary>
        private const string S_REPORTING_SERVICES_WEB_SERVICE_URL = "ReportingServicesDAL.asmx";

        /// <summary>
        /// The result is the constant itself,
        /// "ReportingServicesDAL.asmx".
        /// </summary>
        public static string GetReportingServicesWebServiceURL()
        {
            // returns the path for the ReportingServicesDAL web service
            return S_REPORTING_SERVICES_WEB_SERVICE_URL;
        }

        /// <summary>
        /// returns back a new reports DS with only the rows you have passed
        /// </summary>
        /// <param name="idList">the list of rows to returl</param>
        /// <param name="reportData">the orignal data</param>
        public static DSFlexibleReports GetDataRowsFromSessionList(System.Collections.ArrayList idList, DSFlexibleReports reportData)
        {	
            // create new reports DS
            DSFlexibleReports newReportData = new DSFlexibleReports();

            // create a new enumerator object we pass in
            IEnumerator e = idList.GetEnumerator();           

            Guid devID;
            bool recordMatches;
            string findRow;
            DataRow [] findRows;

            while (e.MoveNext())
            {
                recordMatches = false;

                // Every idList element must be a boxed Guid, or the cast throws.
                devID = (Guid)e.Current;
                // Builds a DataTable.Select filter, for example Pkey =
                // '1b4e28ba-2fa1-11d2-883f-0016d3cca427'.
                findRow = "Pkey = '" + devID + "'";

                // we go get the rows and search them here.
                findRows = reportData.tblDevices.Select(findRow);

                if (findRows.Length > 0)
                    recordMatches = true;
                else
                    recordMatches = false;

                if (recordMatches)
                {
                    // import the rows we want
                    newReportData.tblDevices.ImportRow(findRows[0]);					
                }
            }

            return newReportData;
        }

    }
   
	#region starttime then endtime class
	/// <summary>
	/// Date-range report request; instances wait in a static per-type list until Update submits
	/// them as one batch.
	/// </summary>
	public class ReportStartEndDate : ReportBase, IValidate
	{
        /// <summary>
        /// Collection of report objects
        /// </summary>
        private static ReportStartEndDateCollection m_Reports = new ReportStartEndDateCollection();

		private DateTime m_StartDate;
		private DateTime m_EndDate;

        #region public methods

        public ReportStartEndDate()
		{			
		}
		
		/// <summary>
		/// Add a report to the static client side collection
		/// </summary>		
		/// <param name="ReportStartEndDate">type of report</param>
		public static void Add(ReportStartEndDate report)
		{	
			// Stamps the request time and its midnight-truncated date before validating, so a
			// rejected report is never queued.
			report.RequestDate = DateTime.Now;

			report.FlatRequestDate = report.RequestDate.Date;

			report.Validate();

			m_Reports.Add(report);
		}

		/// <summary>
		/// Save all of the reports in the collection to the DB as a batch
		/// update. This will follow the schedule in the object creation
		/// </summary>
		public static void Update()
		{						
			DSReporting reportingDS = new DSReporting();

			// Turned off so rows can carry foreign keys, such as a schedule ID, that have no
			// parent row in this dataset.
			reportingDS.EnforceConstraints = false; // allows us to submit the schedule with the primary key we assigned it without having it exist in the tblSchedule

			foreach (ReportStartEndDate report in m_Reports)
			{					
				reportingDS.tblReport_Base.Rows.Add(report.CreateBaseTableRow(reportingDS));

				DSReporting.tblReport_StartEndDateRow detailRow = reportingDS.tblReport_StartEndDate.NewtblReport_StartEndDateRow();

				// we only want to fill in the date range if we are non scheduled, otherwise the scheduler fills it in
				if (report.ScheduleUniqueID == Guid.Empty)
				{
					detailRow.EndDate = report.EndDate;
					detailRow.StartDate = report.StartDate;
				}

				detailRow.FKBaseReport = report.ReportUniqueID;							
																			
				reportingDS.tblReport_StartEndDate.AddtblReport_StartEndDateRow (detailRow);
			}

			/* hack to get a namespace inserted so that the scheduler tells the reportShipper .aspx page what type of report this is that needs to be run */
			EnterpriseReportingService service = ServiceFactory.Reporting.CreateEnterpriseReportingService();
			AddReportsRequest addReportsRequest = new AddReportsRequest();
			AddReportsResponse response = new AddReportsResponse();
            // The namespace tells the scheduler which report shape the batch holds; each report
            // class sets its own value.
            reportingDS.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSStartEndDateReport.xsd";			
			addReportsRequest.ReportingDataSet = reportingDS;

			try
			{
				response = service.AddReports(addReportsRequest);
				if (response.HasErrors)
				{
					// throw the ES translated exception
					throw ESException.FromESException(response.Error);
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// Cleared whether or not the call succeeds, so a failed batch is dropped, not
				// retried.
				m_Reports.Clear(); // resets the collection
			}
		}
        
		public void Validate()
		{
			ValidateDateRange();

			ValidateUserID();
		}

		private void ValidateDateRange()
		{	
			// Equal dates are allowed; only a start after the end is rejected.
			if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
			{	
				throw new InvalidDateRangeException(rm.GetString(16));
			}
		}

        #endregion

        #region public properties

        public DateTime StartDate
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

		public DateTime EndDate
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

        #endregion
	}
	#endregion 

	#region qgroup time summary class
	/// <summary>
	/// Queue-group report request; Add always sets its identifier, and a non-empty queue group is
	/// required.
	/// </summary>
	public class ReportCustomBRIRERAQueueGroupData : ReportBase, IValidate
	{
        /// <summary>
        /// Collection of report objects
        /// </summary>
        private static ReportCustomBRIRERAQueueGroupDataCollection m_Reports = new ReportCustomBRIRERAQueueGroupDataCollection();

		private DateTime m_StartDate;
		private DateTime m_EndDate;
		private Guid m_QueueGroup = Guid.Empty;

        #region public methods

        public ReportCustomBRIRERAQueueGroupData()
		{			
		}
		
		/// <summary>
		/// Add a report to the static client side collection
		/// </summary>		
		/// <param name="ReportCustomBRIRERAQueueGroupData">type of report</param>
		public static void Add(ReportCustomBRIRERAQueueGroupData report)
		{	
			report.RequestDate = DateTime.Now;

			report.FlatRequestDate = report.RequestDate.Date;

			// Overwrites any identifier the caller set.
			report.ReportIdentifier = ReportIndentifiers.BRITEREXPeformanceByAgentReport;

			report.Validate();

			m_Reports.Add(report);
		}

		/// <summary>
		/// Save all of the reports in the collection to the DB as a batch
		/// update. This will follow the schedule in the object creation
		/// </summary>
		public static void Update()
		{						
			DSReporting reportingDS = new DSReporting();

			reportingDS.EnforceConstraints = false; // allows us to submit the schedule with the primary key we assigned it without having it exist in the tblSchedule

			foreach (ReportCustomBRIRERAQueueGroupData report in m_Reports)
			{					
				reportingDS.tblReport_Base.Rows.Add(report.CreateBaseTableRow(reportingDS));

				DSReporting.tblReport_Custom_BRIRERAQueueGroupDataReportRow detailRow = reportingDS.tblReport_Custom_BRIRERAQueueGroupDataReport.NewtblReport_Custom_BRIRERAQueueGroupDataReportRow();
							
				// we only want to fill in the date range if we are non scheduled, otherwise the scheduler fills it in
				if (report.ScheduleUniqueID == Guid.Empty)
				{
					detailRow.EndDate = report.EndDate;
					detailRow.StartDate = report.StartDate;
				}

				detailRow.FKBaseReport = report.ReportUniqueID;
				
				detailRow.FKQueueGroup = report.QueueGroup;

				reportingDS.tblReport_Custom_BRIRERAQueueGroupDataReport.AddtblReport_Custom_BRIRERAQueueGroupDataReportRow(detailRow);
			}

			/* hack to get a namespace inserted so that the scheduler tells the reportShipper .aspx page what type of report this is that needs to be run */
			EnterpriseReportingService service = ServiceFactory.Reporting.CreateEnterpriseReportingService();
			AddReportsRequest addReportsRequest = new AddReportsRequest();
			AddReportsResponse response = new AddReportsResponse();
            // The namespace tells the scheduler which report shape the batch holds; it differs
            // from the date-range report.
            reportingDS.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSIGORQueueGroupDataReport.xsd";			
			addReportsRequest.ReportingDataSet = reportingDS;

			try
			{
				response = service.AddReports(addReportsRequest);

				if (response.HasErrors)
				{
					// throw the ES translated exception
					throw ESException.FromESException(response.Error);
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// Cleared on success and on failure, so queued reports are never resent.
				m_Reports.Clear(); // resets the collection
			}
		}

		public void Validate()
		{
			ValidateDateRange();			
			ValidateDeviceID();

			ValidateUserID();
		}

		private void ValidateDateRange()
		{	
			if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
			{	
				throw new InvalidDateRangeException(rm.GetString(16));
			}
		}
	
		private void ValidateDeviceID()
		{				
			// The queue group is checked with the device-ID exception and message.
			if (m_QueueGroup.Equals(Guid.Empty))
			{	
				throw new InvalidDeviceIDException(rm.GetString(15));
			}			
		}

        #endregion

        #region public properties

        public DateTime StartDate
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

		public DateTime EndDate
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

		public Guid QueueGroup
		{
			get
			{
				return m_QueueGroup;
			}

			set
			{
				m_QueueGroup = value;
			}
        }

        #endregion
	
	}
	#endregion
	
	#region dnisgroup performance by area code by dnis class
	
    /// <summary>
    /// Typed list over CollectionBase; its enumerator returns the typed element without a cast in
    /// foreach.
    /// </summary>
    class ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection : CollectionBase
    {
        public ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection()
        {
        }

        public ReportCustomDNISGroupPerformanceByAreaCodeByDNIS this[int index]
        {
            get { return ((ReportCustomDNISGroupPerformanceByAreaCodeByDNIS)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(ReportCustomDNISGroupPerformanceByAreaCodeByDNIS value)
        {
            return (List.Add(value));
        }

        public bool Contains(ReportCustomDNISGroupPerformanceByAreaCodeByDNIS value)
        {
            return (List.Contains(value));
        }

        public int IndexOf(ReportCustomDNISGroupPerformanceByAreaCodeByDNIS value)
        {
            return (List.IndexOf(value));
        }

        public void Remove(ReportCustomDNISGroupPerformanceByAreaCodeByDNIS value)
        {
            List.Remove(value);
        }

        //enumerable
        public ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollectionEnumerator GetEnumerator()
        {
            return new ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollectionEnumerator(this);
        }

        public void Insert(int index, ReportCustomDNISGroupPerformanceByAreaCodeByDNIS value)
        {
            List.Insert(index, value);
        }

        public class ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollectionEnumerator : IEnumerator
        {
            private int _index;
            private ReportCustomDNISGroupPerformanceByAreaCodeByDNIS _currentElement;
            private ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection _collection;

            internal ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollectionEnumerator(ReportCustomDNISGroupPerformanceByAreaCodeByDNISCollection collection)
            {
                _index = -1;
                _collection = collection;
            }

            public ReportCustomDNISGroupPerformanceByAreaCodeByDNIS Current
            {
                get
                {
                    // Current throws before the first MoveNext and after the last one.
                    if (_index == -1 || _index >= _collection.Count)
                    {
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    }

                    return _currentElement;
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    if (_index == -1 || _index >= _collection.Count)
                    {
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    }

                    return _currentElement;
                }
            }

            public void Reset()
            {
                _index = -1;
                _currentElement = null;
            }

            public bool MoveNext()
            {
                if (_index < (_collection.Count - 1))
                {
                    ++_index;
                    _currentElement = _collection[_index];
                    return true;
                }
                // Pins the index past the end, so later calls to Current throw instead of
                // returning the last element.
                _index = _collection.Count;

                return false;
            }
        }
    }
	#endregion

	#region individual device class
	/// <summary>
	/// Typed list over CollectionBase that holds queued single-device reports.
	/// </summary>
	class ReportSingleDeviceCollection : CollectionBase
    {
        public ReportSingleDeviceCollection()
        {
        }

        public ReportSingleDevice this[int index]
        {
            get { return ((ReportSingleDevice)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(ReportSingleDevice value)
        {
            return (List.Add(value));
        }

        public bool Contains(ReportSingleDevice value)
        {
            return (List.Contains(value));
        }

        public int IndexOf(ReportSingleDevice value)
        {
            return (List.IndexOf(value));
        }

        public void Remove(ReportSingleDevice value)
        {
            List.Remove(value);
        }

        //enumerable
        public ReportSingleDeviceCollectionEnumerator GetEnumerator()
        {
            return new ReportSingleDeviceCollectionEnumerator(this);
        }

        public void Insert(int index, ReportSingleDevice value)
        {
            List.Insert(index, value);
        }

        public class ReportSingleDeviceCollectionEnumerator : IEnumerator
        {
            private int _index;
            private ReportSingleDevice _currentElement;
            private ReportSingleDeviceCollection _collection;

            internal ReportSingleDeviceCollectionEnumerator(ReportSingleDeviceCollection collection)
            {
                _index = -1;
                _collection = collection;
            }

            public ReportSingleDevice Current
            {
                get
                {
                    if (_index == -1 || _index >= _collection.Count)
                    {
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    }

                    return _currentElement;
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    if (_index == -1 || _index >= _collection.Count)
                    {
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    }

                    return _currentElement;
                }
            }

            public void Reset()
            {
                _index = -1;
                _currentElement = null;
            }

            public bool MoveNext()
            {
                if (_index < (_collection.Count - 1))
                {
                    ++_index;
                    _currentElement = _collection[_index];
                    return true;
                }
                _index = _collection.Count;

                return false;
            }
        }

    }

	/// <summary>
	/// Single-device report request; it needs a non-empty device key and carries no date range.
	/// </summary>
	public class ReportSingleDevice : ReportBase, IValidate
	{
        /// <summary>
        /// Collection of report objects
        /// </summary>
        private static ReportSingleDeviceCollection m_Reports = new ReportSingleDeviceCollection();
        private Guid m_DeviceKey;
        private DeviceTypes m_DeviceType;

        #region public methods

        public ReportSingleDevice()
		{			
		}
		                
		/// <summary>
		/// Add a report to the static client side collection
		/// </summary>		
		/// <param name="ReportSingleDevice">type of report</param>
		public static void Add(ReportSingleDevice report)
		{	
			report.RequestDate = DateTime.Now;

			report.FlatRequestDate = report.RequestDate.Date;
          
            report.Validate();

			m_Reports.Add(report);
		}

		/// <summary>
		/// Save all of the reports in the collection to the DB as a batch
		/// update. This will follow the schedule in the object creation
		/// </summary>
		public static void Update()
		{						
			DSReporting reportingDS = new DSReporting();

			reportingDS.EnforceConstraints = false; // allows us to submit the schedule with the primary key we assigned it without having it exist in the tblSchedule

			foreach (ReportSingleDevice report in m_Reports)
			{					
				reportingDS.tblReport_Base.Rows.Add(report.CreateBaseTableRow(reportingDS));

				DSReporting.tblReport_SingleDeviceRow detailRow = reportingDS.tblReport_SingleDevice.NewtblReport_SingleDeviceRow();
																																						
				detailRow.FKBaseReport = report.ReportUniqueID;

				detailRow.FKDevice = report.DeviceKey;

                // The enum is stored as its integer value.
                detailRow.FKDeviceType = (int)report.DeviceType;

				reportingDS.tblReport_SingleDevice.AddtblReport_SingleDeviceRow(detailRow);
			}

			/* hack to get a namespace inserted so that the scheduler tells the reportShipper .aspx page what type of report this is that needs to be run */
			EnterpriseReportingService service = ServiceFactory.Reporting.CreateEnterpriseReportingService();
			AddReportsRequest addReportsRequest = new AddReportsRequest();
			AddReportsResponse response = new AddReportsResponse();
            // The namespace tells the scheduler which report shape the batch holds.
            reportingDS.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSSingleDeviceReport.xsd";			
			addReportsRequest.ReportingDataSet = reportingDS;

			try
			{
				response = service.AddReports(addReportsRequest);

				if (response.HasErrors)
				{
					// throw the ES translated exception
					throw ESException.FromESException(response.Error);
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// Cleared whether the submit succeeds or throws.
				m_Reports.Clear(); // resets the collection
			}
		}

		public void Validate()
		{
			ValidateDeviceID();															
			
			ValidateUserID();
		}
	
		private void ValidateDeviceID()
		{				
			if (m_DeviceKey.Equals(Guid.Empty))
			{	
				throw new InvalidDeviceIDException(rm.GetString(15));
			}			
		}

        #endregion

        #region public properties

        public DeviceTypes DeviceType
        {
            get
            {
                return m_DeviceType;
            }
            set
            {
                m_DeviceType = value;
            }
        }

        public Guid DeviceKey
		{
			get
			{
				return m_DeviceKey;
			}
			set
			{
				m_DeviceKey = value;
			}
		}

        #endregion

    }
	#endregion
}
