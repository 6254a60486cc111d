/*
 * Describes one standard device report request, keyed by a device Guid, with a date range, low and
 * high time intervals, weekday flags and a period interval. Callers fill a report and pass it to
 * the static Add, which validates it and queues it in a class-wide list. The static Update later
 * turns every queued report into a base row and a device row in one DSReporting dataset. It sends
 * them in a single AddReports call and empties the list whether or not the call succeeds. Static
 * helpers map each report identifier to a device type and say which inputs that identifier uses,
 * and both validation and Update rely on them.
 */
using System;
using System.Data;

using jaltaRen.Interfaces;

using ESClient = jaltaRen.Configuration.EnterpriseServices.Client;
using ESMsgs = jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using ESTypes = jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using BOB = jaltaRen.Configuration.BusinessObjects;
using RES = jaltaRen.Configuration.EnterpriseServices.Types;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{
	public class ReportStandardGuidDevice : ReportBase, IValidate
	{
        /// <summary>
        /// Names the optional report inputs that Supports can be asked about; each maps to one
        /// private Supports helper.
        /// </summary>
        public enum SupportedProperties
        {
            EndDate,
            EndInterval,
            OverMidnight,
            PeriodInterval,
            StartInterval,
            WeekDays
        };

		#region private variables for class

		private DateTime m_StartDate;
		private DateTime m_EndDate;
		private bool m_IncludeDataForMon;
		private bool m_IncludeDataForTue;
		private bool m_IncludeDataForWed;
		private bool m_IncludeDataForThu;
		private bool m_IncludeDataForFri;
		private bool m_IncludeDataForSat;
		private bool m_IncludeDataForSun;
		private bool m_OverMidnight;
		private Guid m_DeviceKey;
		/// <summary>
		/// Written as an int to FKDeviceType; GetDeviceTypeForReportIdentifier gives the matching
		/// type for each supported identifier.
		/// </summary>
		private DeviceTypes m_DeviceType;
		/// <summary>
		/// Compared by numeric enum value in ValidateTimeRange and written as an int by Update.
		/// </summary>
		private TimeIntervals m_LowTimeIntervalKey;
		private TimeIntervals m_HighTimeIntervalKey;
		private PeriodIntervals m_ReportPeriodIntervalKey;

		#endregion

        #region public properties

        public DateTime StartDate
        {
            get { return this.m_StartDate; }
            set { this.m_StartDate = value; }
        }

        public DateTime EndDate
        {
            get { return this.m_EndDate; }
            set { this.m_EndDate = value; }
        }

        public bool IncludeDataForMon
        {
            get { return this.m_IncludeDataForMon; }
            set { this.m_IncludeDataForMon = value; }
        }

        public bool IncludeDataForTue
        {
            get { return this.m_IncludeDataForTue; }
            set { this.m_IncludeDataForTue = value; }
        }

        public bool IncludeDataForWed
        {
            get { return this.m_IncludeDataForWed; }
            set { this.m_IncludeDataForWed = value; }
        }

        public bool IncludeDataForThu
        {
            get { return this.m_IncludeDataForThu; }
            set { this.m_IncludeDataForThu = value; }
        }

        public bool IncludeDataForFri
        {
            get { return this.m_IncludeDataForFri; }
            set { this.m_IncludeDataForFri = value; }
        }

        public bool IncludeDataForSat
        {
            get { return this.m_IncludeDataForSat; }
            set { this.m_IncludeDataForSat = value; }
        }

        public bool IncludeDataForSun
        {
            get { return this.m_IncludeDataForSun; }
            set { this.m_IncludeDataForSun = value; }
        }

        public bool OverMidnight
        {
            get { return this.m_OverMidnight; }
            set { this.m_OverMidnight = value; }
        }

        public Guid DeviceKey
        {
            get { return this.m_DeviceKey; }
            set { this.m_DeviceKey = value; }
        }

        public DeviceTypes DeviceType
        {
            get { return this.m_DeviceType; }
            set { this.m_DeviceType = value; }
        }

        public TimeIntervals LowTimeIntervalKey
        {
            get { return this.m_LowTimeIntervalKey; }
            set { this.m_LowTimeIntervalKey = value; }
        }

        public TimeIntervals HighTimeIntervalKey
        {
            get { return this.m_HighTimeIntervalKey; }
            set { this.m_HighTimeIntervalKey = value; }
        }

        public PeriodIntervals ReportPeriodIntervalKey
        {
            get { return this.m_ReportPeriodIntervalKey; }
            set { this.m_ReportPeriodIntervalKey = value; }
        }
	
		#endregion

        #region Class-level report collection

        /// <summary>
        /// Static, so one queue is shared by every caller in the process until Update clears it.
        /// </summary>
        private static ReportStandardGuidDeviceCollection m_Reports = new ReportStandardGuidDeviceCollection();

        #endregion

        #region constructors

        public ReportStandardGuidDevice()
			: base()
		{
			// Sets the period interval default on every new instance, before the caller assigns
			// any properties.
			this.InializeObject();
		}

		#endregion

		#region public methods

		public static void Add(ReportStandardGuidDevice report)
		{
			// RequestDate takes the current local time, and FlatRequestDate keeps only its day.
			report.RequestDate	 = DateTime.Now;
			report.FlatRequestDate = report.RequestDate.Date;
      
			// Validate throws before the append, so only reports that pass every check reach the
			// queue.
			report.Validate();
			m_Reports.Add(report);
		}
		
		public static void Update()
		{
			ESTypes.DSReporting dataSetESReporting = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// The base and device rows are then not checked against the dataset's constraints as
			// they are added.
			dataSetESReporting.EnforceConstraints = false;

			ESTypes.DSReporting.tblReport_StandardGuidDeviceRow row;

			foreach (ReportStandardGuidDevice report in m_Reports)
			{
				// The base row goes in first; the device row below links to it through
				// FKBaseReport, set to the same ReportUniqueID.
				dataSetESReporting.tblReport_Base.Rows.Add(report.CreateBaseTableRow(dataSetESReporting));

		        row = dataSetESReporting.tblReport_StandardGuidDevice.NewtblReport_StandardGuidDeviceRow();

                row.FKBaseReport			= report.ReportUniqueID;
				row.FKDevice				= report.DeviceKey;
				row.FKDeviceType			= (int) report.DeviceType;
				row.FKHighTimeInterval		= (int) report.HighTimeIntervalKey;
				row.FKLowTimeInterval		= (int) report.LowTimeIntervalKey;

				// Set only for identifiers that use a period interval; for the others the column
				// is left unset.
				if (SupportsPeriodInterval(report.ReportIdentifier))
				{
					row.FKReportPeriodInterval	= (int) report.ReportPeriodIntervalKey;
				}

				row.IncludeDataForFri	= report.IncludeDataForFri;
				row.IncludeDataForMon	= report.IncludeDataForMon;
				row.IncludeDataForSat	= report.IncludeDataForSat;
				row.IncludeDataForSun	= report.IncludeDataForSun;
				row.IncludeDataForThu	= report.IncludeDataForThu;
				row.IncludeDataForTue	= report.IncludeDataForTue;
				row.IncludeDataForWed	= report.IncludeDataForWed;
				// OverMidnight is written for every report, even though SupportsOverMidnight is
				// false for all identifiers.
				row.OverMidnight		= report.OverMidnight;

				// Only include the StartDate and EndDate properties if this report is NOT being generated
				// programmatically, using ScheduleID.  If ScheduleID is set, it means the report is a
				// part of a schedule itself, and we want to use the dates contained in the Schedule table object
				// instead.

				if (report.ScheduleUniqueID == Guid.Empty)
				{
					row.EndDate		= report.EndDate;
					row.StartDate	= report.StartDate;
				}

				dataSetESReporting.tblReport_StandardGuidDevice.Rows.Add(row);
			}

			// Construct the service request...
			ESClient.Reporting.EnterpriseReportingService service = ESClient.ServiceFactory.Reporting.CreateEnterpriseReportingService();
			
			ESMsgs.AddReportsRequest serviceRequest = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest();
			ESMsgs.AddReportsResponse serviceResponse = new jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse();

			// The namespace is set once for the whole dataset, after all rows are built.
			dataSetESReporting.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSStandardReportGuidDevice.xsd";
			serviceRequest.ReportingDataSet = dataSetESReporting;

			// Invoke the service...
			try
			{
				// Whatever happens here, the finally block empties the queue, so after a failure
				// the reports must be added again. With an empty queue, a request with an empty
				// dataset is still sent.
				serviceResponse = service.AddReports(serviceRequest);

				// The call can return normally while the response carries an error, and that error
				// is turned into an exception here.
				if (serviceResponse.HasErrors)
				{
					throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(serviceResponse.Error);
				}
			}

			catch
			{
				throw;
			}

            finally
            {
                // Clear all reports from the collection, after attempting the EnterpriseService call.

                m_Reports.Clear();
            }
		}

		public static DeviceTypes GetDeviceTypeForReportIdentifier(ReportIndentifiers eReportID)
		{
			// Seven identifiers have a device type. Any other identifier throws
			// InvalidReportIdentifierException, including the two daily-totals identifiers named
			// in the Supports helpers.
			switch (eReportID)
			{
				case ReportIndentifiers.ExtnIntervalCrossCall:
					return DeviceTypes.PhoneExtension;

				case ReportIndentifiers.ExtnIntervalIndividualCalls:
					return DeviceTypes.PhoneExtensionIndividualCalls;

				case ReportIndentifiers.DeviceDailyTotalsCrossCall:
					return DeviceTypes.PhoneNonExtension;

				case ReportIndentifiers.DeviceTotalsIndividualCalls:
					return DeviceTypes.PhoneNonExtensionIndividualCalls;

				case ReportIndentifiers.ExtnGroupIntervalCrossCall:
					return DeviceTypes.PhoneExtensionGroupInterval;

                case ReportIndentifiers.ExtGroupTotalsIndividualCalls:
                    return DeviceTypes.PhoneExtensionGroupIndividualCalls;

				case ReportIndentifiers.ExtnTotalsIndividualCalls:
					return DeviceTypes.PhoneExtensionTotalsIndividualCalls;

				default:
					throw new InvalidReportIdentifierException(rm.GetString("InvalidReportIdentifierException"));
			}
		}

		/// <summary>
		/// Throws for the same identifiers that GetDeviceTypeForReportIdentifier rejects. It
		/// returns true only when the mapped type is one of the PhoneExtensionGroup types.
		/// </summary>
		public static bool IsGroupReport(ReportIndentifiers eReportID)
		{
			// Traced through the mapping, only ExtnGroupIntervalCrossCall and
			// ExtGroupTotalsIndividualCalls give true.
			DeviceTypes eDeviceType = GetDeviceTypeForReportIdentifier(eReportID);

			switch (eDeviceType)
			{
				case DeviceTypes.PhoneExtensionGroup:
				case DeviceTypes.PhoneExtensionGroupInterval:
				case DeviceTypes.PhoneExtensionGroupIndividualCalls:
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Determines whether an end time for this report identifier may precede the start
		/// time for it.
		/// </summary>
		/// <param name="eReportID">The report identifier to check against.</param>
		/// <returns>TRUE if the end time may precede the start time.</returns>
		public static bool AllowsEndTimeBeforeStartTime(ReportIndentifiers eReportID)
		{
			// Returns false for every identifier, so in ValidateTimeRange only OverMidnight can
			// lift the low-before-high rule.
			return false;
		}

		public static bool Supports(SupportedProperties eProperty, ReportIndentifiers eReportIdentifier)
		{
			// Values outside the six enum members return false rather than throwing.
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

				default:
					return false;
			}
		}
		
		#endregion

		#region private methods

		private static bool SupportsEndInterval(ReportIndentifiers eReportIdentifier)
		{
			// The seven identifiers that have a device type return true. The two daily-totals
			// identifiers fall through to false along with every other value.
			switch (eReportIdentifier)
			{
				// now supports end interval, no longer "start of day"

				case ReportIndentifiers.ExtnIntervalCrossCall:
				case ReportIndentifiers.ExtnIntervalIndividualCalls:
				case ReportIndentifiers.DeviceDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupIntervalCrossCall:
				case ReportIndentifiers.DeviceTotalsIndividualCalls:
				case ReportIndentifiers.ExtGroupTotalsIndividualCalls:
				case ReportIndentifiers.ExtnTotalsIndividualCalls:

					return true;

				case ReportIndentifiers.ExtnDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupDailyTotalsCrossCall:

				default:
					return false;
			}
		}

		private static bool SupportsStartInterval(ReportIndentifiers eReportIdentifier)
		{
			// Same identifier list as SupportsEndInterval, so start and end intervals are always
			// used or unused together.
			switch (eReportIdentifier)
			{
				// now supports start interval, no longer "start of day"

				case ReportIndentifiers.ExtnIntervalCrossCall:
				case ReportIndentifiers.ExtnIntervalIndividualCalls:
				case ReportIndentifiers.DeviceDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupIntervalCrossCall:
				case ReportIndentifiers.DeviceTotalsIndividualCalls:
				case ReportIndentifiers.ExtGroupTotalsIndividualCalls:
				case ReportIndentifiers.ExtnTotalsIndividualCalls:

					return true;

				case ReportIndentifiers.ExtnDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupDailyTotalsCrossCall:

				default:
					return false;
			}
		}

		private static bool SupportsEndDate(ReportIndentifiers eReportIdentifier)
		{
			// All the current Standard Reports support date ranges.

			return true;
		}

		private static bool SupportsOverMidnight(ReportIndentifiers eReportIdentifier)
		{
			// False for every identifier, so Supports reports OverMidnight as unused.
			return false;
		}

		private static bool IsCallCostingReport(ReportIndentifiers eReportIdentifier)
		{
			return false;
		}

		private static bool SupportsPeriodInterval(ReportIndentifiers eReportIdentifier )
		{
			// The same seven identifiers as the interval helpers; Update writes
			// FKReportPeriodInterval only when this returns true.
			switch (eReportIdentifier)
			{
				case ReportIndentifiers.ExtnIntervalCrossCall:
                case ReportIndentifiers.ExtnIntervalIndividualCalls:
				case ReportIndentifiers.DeviceTotalsIndividualCalls:
				case ReportIndentifiers.ExtGroupTotalsIndividualCalls:
				case ReportIndentifiers.ExtnTotalsIndividualCalls:

				case ReportIndentifiers.DeviceDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupIntervalCrossCall:

					return true;

				case ReportIndentifiers.ExtnDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupDailyTotalsCrossCall:

				default:
					return false;
			}
		}

		private static bool SupportsWeekDays(ReportIndentifiers eReportIdentifier)
		{
			// ValidateWeekDays requires at least one day only for identifiers that return true
			// here.
			switch (eReportIdentifier)
			{
				case ReportIndentifiers.ExtnIntervalCrossCall:
				case ReportIndentifiers.ExtnIntervalIndividualCalls:
				case ReportIndentifiers.DeviceDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupIntervalCrossCall:
				case ReportIndentifiers.DeviceTotalsIndividualCalls:
				case ReportIndentifiers.ExtGroupTotalsIndividualCalls:
				case ReportIndentifiers.ExtnTotalsIndividualCalls:

					// half hour or interval microdata reports

					return true;

				case ReportIndentifiers.ExtnDailyTotalsCrossCall:
				case ReportIndentifiers.ExtnGroupDailyTotalsCrossCall:

				default:
					return false;
			}
		}

		#endregion
        
		#region private initialization methods

		private void InializeObject()
		{
			// This class requires that the field ReportPeriodIntervalKey be initialized to the
			// default value of 1, which corresponds to the value of the field "SemiHourly" in the
			// the Client.Lookup(ck_tblLookuPeriodInterval) Enumeration.

			this.ReportPeriodIntervalKey = PeriodIntervals.By_30_Minutes;
		}

		#endregion

		#region private validation methods

		private void ValidateDateRange()
		{
			// Equal dates pass; only a start strictly later than the end throws.
			if (DateTime.Compare(this.m_StartDate, this.m_EndDate) > 0)
			{
				throw new InvalidDateRangeException(ReportBase.rm.GetString("InvalidDateRangeException"));
			}
		}

		private void ValidateTimeRange()
		{
			// Without OverMidnight, a low interval above the high one throws, while equal
			// intervals pass. With OverMidnight set the check is skipped, so a low interval later
			// than the high one is allowed.
			if (!this.m_OverMidnight && !AllowsEndTimeBeforeStartTime(this.m_ReportIdentifier))
			{
				if (this.m_LowTimeIntervalKey > this.m_HighTimeIntervalKey)
				{
					throw new InvalidTimeRangeException(ReportBase.rm.GetString("InvalidTimeRangeException"));
				}
			}
		}

		private void ValidateDeviceID()
		{
			// Guid.Empty is the only value rejected.
			if (this.m_DeviceKey.Equals(Guid.Empty))
			{
				throw new InvalidDeviceIDException(ReportBase.rm.GetString("InvalidDeviceIDException"));
			}
		}

		private void ValidateWeekDays()
		{
			// The throw happens only when the identifier uses weekdays and all seven flags are
			// false. Identifiers that do not use weekdays pass with no day set.
			if ((SupportsWeekDays(this.m_ReportIdentifier)) &
				(!this.m_IncludeDataForMon) & (!this.m_IncludeDataForTue) & (!this.m_IncludeDataForWed) &
				(!this.m_IncludeDataForThu) & (!this.m_IncludeDataForFri) & (!this.m_IncludeDataForSat) &
				(!this.m_IncludeDataForSun))
			{
				throw new MissingWeekDaysException(ReportBase.rm.GetString("MissingWeekDaysException"));
			}
		}
		
		#endregion

        #region IValidate Members

        public void Validate()
        {
            // Checks run in this order and the first failure throws. A report with a bad date
            // range and no device therefore reports only the date error.
            ValidateDateRange();
            ValidateDeviceID();
            ValidateTimeRange();
            ValidateUserID();
            ValidateWeekDays();
        }

        #endregion
    }
}
