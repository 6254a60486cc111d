/*
 * Queues custom benefit-and-provider report requests in one static collection shared by the whole
 * process, then sends them to the enterprise reporting service in a single batch. Add stamps each
 * request with the current time, its date and this report's identifier, validates it, and appends
 * it under a lock on the collection. Update holds that same lock while it turns every queued
 * request into a base row plus a matching custom row in one DSReporting DataSet. It then calls
 * AddReports and empties the queue whether or not the call succeeded. Because the lock spans the
 * service call, Add calls from other threads wait until Update returns.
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
	/// This is a Value Object (VO) class
	/// </summary>
	public class ReportCustomBenefitAndProvider : ReportBase , IValidate
	{
		#region Private Members and Private Constructor

		/// <summary>
		/// Requested date span. It is sent only for unscheduled reports, and validation requires
		/// StartDate to be no later than EndDate.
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
		/// Both queue keys start as Guid.Empty and must be set before Add, because validation
		/// rejects an empty key in either one.
		/// </summary>
		Guid m_QueueBenefitKey = Guid.Empty;
		Guid m_QueueProviderKey = Guid.Empty;
		/// <summary>
		/// Interval bounds are compared by their underlying integer values, so low may equal high
		/// but must not exceed it.
		/// </summary>
		TimeIntervals m_LowTimeIntervalKey;
		TimeIntervals m_HighTimeIntervalKey;

		/// <summary>
		/// Process-wide queue filled by Add and drained by Update; it is also the object both
		/// methods lock on.
		/// </summary>
		private static ReportCustomBenefitAndProviderCollection m_Reports = new ReportCustomBenefitAndProviderCollection();

		public ReportCustomBenefitAndProvider() : base()
		{
			
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Add the instance of the report to the Collection m_Reports
		/// </summary>
		/// <param name="report"></param>
		public static void Add(ReportCustomBenefitAndProvider report)
		{
			// The request time is taken here, at enqueue, not when Update sends the batch.
			// FlatRequestDate keeps only the date part, so 14:32 on a day becomes midnight of that
			// day.
			report.RequestDate = DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
			report.ReportIdentifier = ReportIndentifiers.CustomBenefitAndProvider;
			// Validation runs before the lock and throws on the first broken rule, so an invalid
			// report is never queued.
			report.Validate();
			lock(m_Reports) m_Reports.Add(report);
		}
		/// <summary>
		/// Submitt the entire collection of Reports to the Reporting Service
		/// </summary>
		public static void Update()
		{
			lock(m_Reports)
			{
			Configuration.Reporting.Types.DSReporting dsReporting = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// With constraints off, the typed DataSet does not check keys or relations while rows
			// are added during the build.
			dsReporting.EnforceConstraints = false;

			foreach(ReportCustomBenefitAndProvider objReport in m_Reports)
			{
				// The base row is added before its custom row, and the custom row points back to
				// it through FKBaseReport, which holds the report's ReportUniqueID.
				dsReporting.tblReport_Base.Rows.Add(objReport.CreateBaseTableRow(dsReporting));

				jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_Custom_BenefitAndProviderRow CustomRow =
					dsReporting.tblReport_Custom_BenefitAndProvider.NewtblReport_Custom_BenefitAndProviderRow();

				// Scheduled reports (non-empty ScheduleUniqueID) leave StartDate and EndDate unset
				// on the row; only one-off requests carry a fixed date span.
				if(objReport.ScheduleUniqueID == Guid.Empty)
				{
					CustomRow.EndDate = objReport.EndDate;
					CustomRow.StartDate = objReport.StartDate;
				}

				CustomRow.FKBaseReport = objReport.ReportUniqueID;
				// Enum keys are stored as their integer values: the high interval becomes the end
				// hour and the low interval the start hour.
				CustomRow.FKInterval_EndHour = (int)objReport.HighTimeIntervalKey;
				CustomRow.FKInterval_StartHour = (int)objReport.LowTimeIntervalKey;
				CustomRow.FKQueue_Benefit = objReport.QueueBenefitKey;
				CustomRow.FKQueue_Provider = objReport.QueueProviderKey;
				CustomRow.IncludeDataForFri = objReport.IncludeDataForFri;
				CustomRow.IncludeDataForMon = objReport.IncludeDataForMon;
				CustomRow.IncludeDataForSat = objReport.IncludeDataForSat;
				CustomRow.IncludeDataForSun = objReport.IncludeDataForSun;
				CustomRow.IncludeDataForThu = objReport.IncludeDataForThu;
				CustomRow.IncludeDataForTue = objReport.IncludeDataForTue;
				CustomRow.IncludeDataForWed = objReport.IncludeDataForWed;

				dsReporting.tblReport_Custom_BenefitAndProvider.Rows.Add(CustomRow);
			}

			Configuration.Client.Reporting.EnterpriseReportingService client = Configuration.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
			Configuration.Reporting.Messages.AddReportsRequest request = 
				new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();
			Configuration.Reporting.Messages.AddReportsResponse response =
				new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();

			// Set the namespace of the DataSet so receiving service can know what to look for.
			dsReporting.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSBenefitAndProviderReport.xsd";

			request.ReportingDataSet = dsReporting;
			try
			{
				response = client.AddReports(request);
				// A response flagged with errors is turned into an exception built from its Error,
				// so callers see service-side failures as thrown exceptions.
				if(response.HasErrors)	throw Configuration.Types.ESException.FromESException(response.Error);
			}
			catch
			{
				throw;
			}
			finally
			{
				// Clearing in finally drops the whole batch on success and on failure alike, so a
				// failed batch must be added again to be resent.
				m_Reports.Clear();
			}
			}
		}

		#endregion

		#region IValidate Members and Private Validators
		/// <summary>
		/// Executes all the Validate functions in the class
		/// </summary>
		public void Validate() 
		{
			// Checks run in this order and the first failure throws, so at most one rule's
			// exception surfaces per call.
			this.ValidateDateRange();
			this.ValidateQueueIDs();
			this.ValidateTimeRange();
			this.ValidateUserID();
			this.ValidateWeekDays();
		}

		// <summary>
		// Validates Date Range Rule
		// </summary>
		private void ValidateDateRange()
		{
			// Only a start strictly after the end fails. Equal dates pass, as do two unset fields
			// that both hold DateTime.MinValue.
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
		// Validates the benefit and provider queues
		// </summary>
		private void ValidateQueueIDs()
		{
			// Either key left at Guid.Empty fails, and the failure is reported with the device-ID
			// exception and message.
			if (m_QueueBenefitKey.Equals(Guid.Empty) || m_QueueProviderKey.Equals(Guid.Empty))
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
		public Guid QueueBenefitKey
		{
			get
			{
				return m_QueueBenefitKey;
			}
			set
			{
				m_QueueBenefitKey = value;
			}
		}

		public Guid QueueProviderKey
		{
			get
			{
				return m_QueueProviderKey;
			}
			set
			{
				m_QueueProviderKey = value;
			}
		}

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
