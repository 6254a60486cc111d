/*
 * Holds custom report requests that name up to five queue groups, queues them in a static typed
 * collection, and submits them to the enterprise reporting service as one DSReporting DataSet.
 * ReportCustomTelreVoCollection is the typed list behind that queue, and Update's foreach uses its
 * own enumerator. Add stamps the request time, its date and the report identifier, validates the
 * report and appends it under m_ReportsLock. Update swaps the queue for an empty one under the
 * same lock, then builds and sends the detached batch outside it. Queue group 1 is required, while
 * groups 2 to 5 are written to the row only when set.
 */
using System;
using jaltaRen.Common;
using jaltaRen.Interfaces;
using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{
    using Configuration = jaltaRen.Configuration.EnterpriseServices;
	/// <summary>
	/// Typed wrapper over CollectionBase holding the static queue of ReportCustomTelreVo
	/// requests.
	/// </summary>
	internal class ReportCustomTelreVoCollection : System.Collections.CollectionBase
	{
		#region Constructor

		public ReportCustomTelreVoCollection()
		{
		}

		#endregion

		#region Indexer

		/// <summary>
		/// Reads cast each stored element to ReportCustomTelreVo, while writes go straight to the
		/// underlying list.
		/// </summary>
		public ReportCustomTelreVo this[int index]
		{
			get	
			{
				return( (ReportCustomTelreVo) List[index] );
			}
			set	
			{
				List[index] = value;
			}
		}

		#endregion

		/// <summary>
		/// Returns the index at which the report was stored, as IList.Add does.
		/// </summary>
		public int Add( ReportCustomTelreVo value )
		{
			return( List.Add( value ) );
		}

		public bool Contains( ReportCustomTelreVo value )
		{
			return( List.Contains( value ) );
		}

		public int IndexOf( ReportCustomTelreVo value )
		{
			return( List.IndexOf( value ) );
		}

		public void Remove( ReportCustomTelreVo value )
		{
			List.Remove( value );
		}

		/// <summary>
		/// Hides the untyped CollectionBase enumerator, so foreach over this collection type binds
		/// to this typed enumerator.
		/// </summary>
		public ReportCustomTelreVoCollectionEnumerator GetEnumerator()
		{
			return new ReportCustomTelreVoCollectionEnumerator(this);
		}

		public void Insert( int index, ReportCustomTelreVo value )
		{
			List.Insert( index, value );
		}

		/// <summary>
		/// Walks the collection by index, starting from -1. It reads Count and the indexer live on
		/// every step and keeps no version, so changes made to the collection during a walk are
		/// seen rather than detected.
		/// </summary>
		public class ReportCustomTelreVoCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
			private ReportCustomTelreVo _currentElement;
			private ReportCustomTelreVoCollection _collection;

			internal ReportCustomTelreVoCollectionEnumerator(ReportCustomTelreVoCollection collection)
			{
				_index = -1;
				_collection = collection;
			}



			public ReportCustomTelreVo Current
			{
			get
				{
					// Before the first MoveNext (index -1), or after MoveNext has returned false
					// (index equals Count), there is no current element, so both cases throw.
					if ((_index == -1)||(_index >= _collection.Count))
						throw new System.IndexOutOfRangeException("Enumerator not started.");

					return _currentElement;
				}
			}

			object System.Collections.IEnumerator.Current
			{
			get
				{
					if ((_index == -1)||(_index >= _collection.Count))
						throw new System.IndexOutOfRangeException("Enumerator not started.");

					return _currentElement;
				}
			}

			/// <summary>
			/// Returns to the before-first state, so the next MoveNext starts again at index 0.
			/// </summary>
			public void Reset() 
			{
				_index = -1;
				_currentElement = null;           
			}

			public bool MoveNext()
			{
				// Advances only while another element exists. With three items, the calls that
				// reach indexes 0, 1 and 2 return true, then the fourth call sets the index to 3
				// and returns false.
				if (_index < _collection.Count - 1)
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				_index = _collection.Count;
				return false;
			}
		}

	}
	/// <summary>
	/// This is a Value Object (VO) class
	/// </summary>
	public class ReportCustomTelreVo : ReportBase , IValidate
	{
		#region Private Members and Private Constructor

		private DateTime m_StartDate;
		private DateTime m_EndDate;
		private bool m_IncludeDataForMon;
		private bool m_IncludeDataForTue;
		private bool m_IncludeDataForWed;
		private bool m_IncludeDataForThu;
		private bool m_IncludeDataForFri;
		private bool m_IncludeDataForSat;
		private bool m_IncludeDataForSun;
		/// <summary>
		/// The group 1 key is required by ValidateDeviceID; groups 2 to 5 are optional and stay
		/// Guid.Empty when unused.
		/// </summary>
		Guid m_QueueGroup1Key = Guid.Empty;
		Guid m_QueueGroup2Key = Guid.Empty;
		Guid m_QueueGroup3Key = Guid.Empty;
		Guid m_QueueGroup4Key = Guid.Empty;
		Guid m_QueueGroup5Key = Guid.Empty;
		/// <summary>
		/// Interval bounds are compared by integer value, so low may equal high but must not exceed
		/// it.
		/// </summary>
		TimeIntervals m_LowTimeIntervalKey;
		TimeIntervals m_HighTimeIntervalKey;
		
		/// <summary>
		/// Process-wide queue filled by Add and replaced by Update. Both reach it only under
		/// m_ReportsLock, which stays fixed while this field is swapped.
		/// </summary>
		private static ReportCustomTelreVoCollection m_Reports = new ReportCustomTelreVoCollection();
		private static readonly object m_ReportsLock = new object();

		public ReportCustomTelreVo()
		{

		}
		
		#endregion

		#region Public Methods

		/// <summary>
		/// Add the instance of the report to the Collection m_Reports
		/// </summary>
		/// <param name="report"></param>
		public static void Add(ReportCustomTelreVo report)
		{
			// The request time is fixed at enqueue, and FlatRequestDate keeps only its date part.
			report.RequestDate = DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
			report.ReportIdentifier = ReportIndentifiers.CustomIxroZa_SSC_DTC;
			// Validation throws before the lock, so an invalid report is never queued.
			report.Validate();
			lock(m_ReportsLock)
			{
				m_Reports.Add(report);
			}
		}
		/// <summary>
		/// Submitt the entire collection of Reports to the Reporting Service
		/// </summary>
		public static void Update()
		{
			Configuration.Reporting.Types.DSReporting dsReporting = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// With constraints off, the typed DataSet does not check keys or relations while rows
			// are added.
			dsReporting.EnforceConstraints = false;

			ReportCustomTelreVoCollection reports;
			// Only the swap happens under the lock, so Add calls made during the service call land
			// in the new collection for the next Update.
			lock(m_ReportsLock)
			{
				reports = m_Reports;
				m_Reports = new ReportCustomTelreVoCollection();
			}

			foreach(ReportCustomTelreVo objReport in reports)
			{
				dsReporting.tblReport_Base.Rows.Add(objReport.CreateBaseTableRow(dsReporting));

				jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_Custom_TelreVoRow CustomRow =
					dsReporting.tblReport_Custom_TelreVo.NewtblReport_Custom_TelreVoRow();

				// Scheduled reports leave StartDate and EndDate unset on the row; only one-off
				// requests carry a date span.
				if(objReport.ScheduleUniqueID == Guid.Empty)
				{
					CustomRow.EndDate = objReport.EndDate;
					CustomRow.StartDate = objReport.StartDate;
				}

				CustomRow.FKBaseReport = objReport.ReportUniqueID;
				
				// Group 1 is written every time, since ValidateDeviceID has already rejected an
				// empty value.
				CustomRow.FKQueueGroup1 = objReport.QueueGroup1;
				
				// Groups left at Guid.Empty are not assigned, so their columns keep the row's
				// default value rather than an empty Guid.
				if(!objReport.QueueGroup2.Equals(Guid.Empty)) CustomRow.FKQueueGroup2 = objReport.QueueGroup2;
				if(!objReport.QueueGroup3.Equals(Guid.Empty)) CustomRow.FKQueueGroup3 = objReport.QueueGroup3;
				if(!objReport.QueueGroup4.Equals(Guid.Empty)) CustomRow.FKQueueGroup4 = objReport.QueueGroup4;
								
				if(!objReport.QueueGroup5.Equals(Guid.Empty))	CustomRow.FKQueueGroup5 = objReport.QueueGroup5;

				// Intervals are stored as their integer values in the high and low interval
				// columns.
				CustomRow.FKHighTimeInterval = (int)objReport.HighTimeIntervalKey;
				CustomRow.FKLowTimeInterval = (int)objReport.LowTimeIntervalKey;
				CustomRow.IncludeDataForFri = objReport.IncludeDataForFri;
				CustomRow.IncludeDataForMon = objReport.IncludeDataForMon;
				CustomRow.IncludeDataForSat = objReport.IncludeDataForSat;
				CustomRow.IncludeDataForSun = objReport.IncludeDataForSun;
				CustomRow.IncludeDataForThu = objReport.IncludeDataForThu;
				CustomRow.IncludeDataForTue = objReport.IncludeDataForTue;
				CustomRow.IncludeDataForWed = objReport.IncludeDataForWed;

				dsReporting.tblReport_Custom_TelreVo.Rows.Add(CustomRow);
			}

			jaltaRen.Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService client = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			Configuration.Reporting.Messages.AddReportsRequest request = 
				new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();
			Configuration.Reporting.Messages.AddReportsResponse response =
				new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();

			// Set the namespace of the DataSet so receiving service can know what to look for.
			dsReporting.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSTelreVo.xsd";

			request.ReportingDataSet = dsReporting;
			try
			{
				response = client.AddReports(request);
				// An error-flagged response becomes an exception built from its Error, so service
				// failures reach the caller as exceptions.
				if(response.HasErrors)	throw Configuration.Types.ESException.FromESException(response.Error);
			}
			catch
			{
				throw;
			}
			finally
			{
				// Clears the detached batch whether the call succeeded or threw, so a failed batch
				// must be added again to be resent.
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
			// Rules run in this order and the first failure throws.
			this.ValidateDateRange();
			this.ValidateDeviceID();
			this.ValidateTimeRange();
			this.ValidateUserID();
			this.ValidateWeekDays();
		}

		// <summary>
		// Validates Date Range Rule
		// </summary>
		private void ValidateDateRange()
		{
			// Only a start strictly after the end fails; equal dates pass.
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
            // Only queue group 1 is checked here; the other four may stay empty.
            if (m_QueueGroup1Key.Equals(Guid.Empty))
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
		
		public Guid QueueGroup1 
		{
			get
			{
				return m_QueueGroup1Key;
			}
			set
			{
				m_QueueGroup1Key = value;
			}
		}
		
		public Guid QueueGroup2 
		{
			get
			{
				return m_QueueGroup2Key;
			}
			set
			{
				m_QueueGroup2Key = value;
			}
		}
		public Guid QueueGroup3
		{
			get
			{
				return m_QueueGroup3Key;
			}
			set
			{
				m_QueueGroup3Key = value;
			}
		}

		public Guid QueueGroup4
		{
			get
			{
				return m_QueueGroup4Key;
			}
			set
			{
				m_QueueGroup4Key = value;
			}
		}

		public Guid QueueGroup5
		{
			get
			{
				return m_QueueGroup5Key;
			}
			set
			{
				m_QueueGroup5Key = value;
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

		#endregion


	}
}
