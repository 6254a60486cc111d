/*
 * Defines two report types that load their saved parameters from a one-row stored-procedure result
 * and save them back for generation. Load fills the shared base fields through FillBaseProperties,
 * then fills the type's own fields and builds the display strings that the UI properties return.
 * SubmitForGeneration writes the values as a base row plus a detail row and hands both to
 * ReportingDAL. ReportStandardGuidDevice adds a device, weekday flags, a time-of-day window and a
 * period interval, and its Generate passes these to the data layer. ReportStartEndDate carries
 * only a start and end date. The string properties are set only by Load, so read them after a
 * successful Load.
 */
using System;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.DataAccess.Commands;
using System.Data.SqlTypes;
using System.Data;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using System.Resources;

using Languages = jaltaRen.Lookup.Languages;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using PeriodIntervals = jaltaRen.BAL.PeriodIntervals;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	/// <summary>
	/// Report over one device between two dates, limited to chosen weekdays and a time-of-day
	/// window. It keeps two end dates: one as stored and one shown to the user.
	/// </summary>
	public class ReportStandardGuidDevice : ReportBase, IDateRange
	{
		/// <summary>
		/// These three fields start as empty strings and stay empty when Load finds no media server
		/// name, no selected day or no period interval.
		/// </summary>
		private string m_MediaServerName = string.Empty;
		private string m_IncludeDataForDays = string.Empty;
		private string m_ReportPeriodIntervalString = string.Empty;

		private DateTime m_StartDate;
		private DateTime m_EndDate;
		/// <summary>
		/// End date exactly as stored or as last set through EndDate. Load never adds the
		/// OverMidnight day to it. SubmitForGeneration and Generate use this field, not m_EndDate.
		/// </summary>
		private DateTime m_RealEndDate ;
		private bool m_IncludeDataForMon;
		private bool m_IncludeDataForTue;
		private bool m_IncludeDataForWed;
		private bool m_IncludeDataForThu;
		private bool m_IncludeDataForFri;
		private bool m_IncludeDataForSat;
		private bool m_IncludeDataForSun;
		/// <summary>
		/// When Load reads true here, it moves m_EndDate one day later for display only.
		/// </summary>
		private bool m_OverMidnight;

		private Guid m_DeviceKey;
		private jaltaRen.Lookup.DeviceTypes m_DeviceType;

		private string m_FirstName;
		private string m_LastName;
		private jaltaRen.Lookup.TimeIntervals m_LowTimeIntervalKey;
		private jaltaRen.Lookup.TimeIntervals m_HighTimeIntervalKey;
		private PeriodIntervals m_ReportPeriodIntervalKey;

		private string m_Reporting;
		private string m_OverMidnightString;
		private string m_HighTimeIntervalString;
		private string m_LowTimeIntervalString;
		private string m_StartDateString;
		private string m_EndDateString;
		private string m_DeviceTypeString;
		/// <summary>
		/// Built only in Load, as "LastName, FirstName", or as the first name alone when the stored
		/// last name is null.
		/// </summary>
		private string m_DeviceName;

		/// <summary>
		/// The language code goes to the base class. The translators in this class receive
		/// LanguageCode when they are created.
		/// </summary>
		public ReportStandardGuidDevice(Languages languageCode) : base(languageCode)
		{
		}
		public ReportStandardGuidDevice() { }

		#region UI Properties

		#region ReportLanguage And Configuration
		/// <summary>
		/// Stays null until Load has run, because nothing else in this class sets m_DeviceName.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get { return m_DeviceName; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string LowTimeIntervalString
		{
			get { return m_LowTimeIntervalString; }
		}
		/// <summary>
		/// Load formats this from the stored high interval key plus one, so it shows where the last
		/// included slot ends rather than where it starts.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string HighTimeIntervalString
		{
			get { return m_HighTimeIntervalString; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string StartDateString
		{
			// Short-date text set by Load only when the stored start date is not null.
			get { return m_StartDateString; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string EndDateString
		{
			// Built from m_EndDate, so with OverMidnight it reads one day later than the stored
			// end date.
			get { return m_EndDateString; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string ReportPeriodIntervalString
		{
			get { return m_ReportPeriodIntervalString; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string DeviceTypeString
		{
			get { return m_DeviceTypeString; }
		}
		/// <summary>
		/// Translated yes/no text for the stored OverMidnight flag, built in Load through
		/// getTranslationForBool.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string OverMidnightString
		{
			get { return m_OverMidnightString; }
		}
		/// <summary>
		/// Comma-separated localized day names in Sunday-to-Saturday order, built in Load. It is
		/// empty when no day flag is set.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string IncludeDataForDays
		{
			get { return m_IncludeDataForDays; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get { return m_Reporting; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get { return m_MediaServerName; }
		}
		/// <summary>
		/// Setting LastName or FirstName here does not rebuild DeviceName, which only Load
		/// composes.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string LastName
		{
			get { return m_LastName; }
			set { m_LastName = value; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string FirstName
		{
			get { return m_FirstName; }
			set { m_FirstName = value; }
		}
		#endregion

		#endregion

		#region IReport IDateRange etc properties
		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}
		/// <summary>
		/// The setter writes both end-date fields, so a date set here is submitted and generated
		/// unchanged. Only Load adds the OverMidnight day, and only to m_EndDate.
		/// </summary>
		public DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; m_RealEndDate = value; }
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
		public bool OverMidnight
		{
			get { return m_OverMidnight; }
			set { m_OverMidnight = value; }
		}
		public Guid DeviceKey
		{
			get { return m_DeviceKey; }
			set { m_DeviceKey = value; }
		}
		public jaltaRen.Lookup.DeviceTypes DeviceType
		{
			get { return m_DeviceType; }
			set { m_DeviceType = value; }
		}


		/// <summary>
		/// The low and high keys mark the time-of-day window. Both are cast to int when written by
		/// SubmitForGeneration.
		/// </summary>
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
		/// <summary>
		/// This is the BAL PeriodIntervals type through the using alias, not a Lookup enum.
		/// </summary>
		public PeriodIntervals ReportPeriodIntervalKey
		{
			get { return m_ReportPeriodIntervalKey; }
			set { m_ReportPeriodIntervalKey = value; }
		}
		#endregion

		/// <summary>
		/// Fill Properties that come into all Reports
		/// </summary>
		protected override void FillBaseProperties(DataRow dataRow)
		{
			// The cast throws InvalidCastException if the row comes from any table other than the
			// standard device report procedure.
			DSStandardReportGuidDevice.proc_ReportingService_GetSingleStandardGuidDeviceReportRow row = (DSStandardReportGuidDevice.proc_ReportingService_GetSingleStandardGuidDeviceReportRow)dataRow;

			// Each nullable column is copied only when present. A null column leaves the field at
			// whatever value it already held.
			if (!row.IsDataSetFileNameNull())
				m_DataSetFileName = row.DataSetFileName;
			m_ExcelDistIncludeChart = row.ExcelDistIncludeChart;
			if (!row.IsExcelDistFKMailGroupNull())
				m_ExcelDistMailGroupKey = row.ExcelDistFKMailGroup;
			if (!row.IsExcelDistFKMailContactNull())
				m_ExcelDistFKMailContact = row.ExcelDistFKMailContact;
			if (!row.IsExcelDistEmailSpecifiedAddressNull())
				m_ExcelDistEmailSpecifiedAddress = row.ExcelDistEmailSpecifiedAddress;
			m_ExcelDistPrintOut = row.ExcelDistPrintOut;
			// The print-out flag is kept both as a bool and as translated text.
			m_ExcelDistPrintOutString = getTranslationForBool(row.ExcelDistPrintOut);
			if (!row.IsExcelMailGroupNameNull())
				m_ExcelMailGroupName = row.ExcelMailGroupName;
			if (!row.IsExcelMailContactNameNull())
				m_ExcelDistMailContactString = row.ExcelMailContactName;
			// Integer keys are cast straight to enums. No check is made that the value is defined.
			m_ExcelMailStateKey = (jaltaRen.Lookup.States)row.ExcelDistFKMailState;
			m_ExcelPrintStateKey = (jaltaRen.Lookup.States)row.ExcelDistFKPrintState;
			if (!row.IsFlatRequestDateNull())
			{
				m_FlatRequestDate = row.FlatRequestDate;
				// ToShortDateString formats with the current thread culture at the moment it is
				// called.
				m_FlatRequestDateString = row.FlatRequestDate.ToShortDateString();
			}
			m_LoginUserName = row.LoginUserName;
			m_OutputLanguageKey = (Languages)row.FKOutputLanguage;
			m_ReportIdentifier = (ReportIndentifiers)row.FKReport;
			m_ReportUniqueID = row.Pkey;
			if (!row.IsRequestDateNull())
			{
				m_RequestDate = row.RequestDate;
				m_RequestDateString = row.RequestDate.ToShortDateString();
			}
			if (!row.IsScheduleNameNull())
				m_ScheduleName = row.ScheduleName;
			if (!row.IsFKScheduleNull())
				m_ScheduleUniqueID = row.FKSchedule;
			m_StateKey = (jaltaRen.Lookup.States)row.FKState;
			m_UserKey = row.FKUser;
			m_NodeFamily = (NodeFamilies)row.FKNodeFamily;

			//Get Translations
			TranslatorBase t = new jaltaRen.Lookup.Translation.States(LanguageCode);
			// One States translator serves all three state keys: mail, print and report state.
			m_ExcelMailStateString = t.getSingleStringValueForKey(row.ExcelDistFKMailState);
			m_ExcelPrintStateString = t.getSingleStringValueForKey(row.ExcelDistFKPrintState);
			m_ReportStateString = t.getSingleStringValueForKey(row.FKState);
			// The variable is reused for the language translator and then the report-name
			// translator, each built with the same LanguageCode.
			t = new LanguageTypes(LanguageCode);
			m_OutputLanguageString = t.getSingleStringValueForKey(row.FKOutputLanguage);
			t = new ReportNames(LanguageCode);
			m_ReportName = t.getSingleStringValueForKey(row.FKReport);
		}

		/// <summary>
		/// Sets device, device type, email address, mail state and language code directly, without
		/// a database read. It does not call ChangeCulture and does not rebuild any display string.
		/// </summary>
		public void SetFieldsForAutoDistribution(Guid deviceKey, jaltaRen.Lookup.DeviceTypes deviceType, string emailAddress, jaltaRen.Lookup.States	emailState, jaltaRen.Lookup.Languages langCode)
		{
			m_DeviceKey = deviceKey;
			m_DeviceType = deviceType;
			m_ExcelDistEmailSpecifiedAddress = emailAddress;
			m_ExcelMailStateKey = emailState;
			m_langCode = langCode;
		}

		#region IReport
		/// <summary>
		/// Returns false when the procedure returns no row for reportID. Otherwise it fills every
		/// field from the row and returns true.
		/// </summary>
		public override bool Load(Guid reportID)
		{
			DSStandardReportGuidDevice dataSet = new DSStandardReportGuidDevice();
			Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport cmd = new Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport();
			cmd.PIn_FKBaseReport = reportID;
			// The command fills the typed table named after the procedure, which is then looked up
			// by Pkey.
			cmd.FillDataSet(dataSet, dataSet.proc_ReportingService_GetSingleStandardGuidDeviceReport.TableName);
			if (dataSet.proc_ReportingService_GetSingleStandardGuidDeviceReport.Rows.Count == 0)
				return false;
			else
			{
				DSStandardReportGuidDevice.proc_ReportingService_GetSingleStandardGuidDeviceReportRow row = dataSet.proc_ReportingService_GetSingleStandardGuidDeviceReport.FindByPkey(reportID);

				// This runs before FillBaseProperties and the resource lookups below, so any
				// language switch is made before translated strings are built.
				if (m_UseOutputLanguageToTranslate)
				{
					m_langCode = (Languages)row.FKOutputLanguage;
					ChangeCulture();
				}

				FillBaseProperties(row);
				if (!row.IsStartDateNull())
				{
					m_StartDate = row.StartDate ;
					m_StartDateString = row.StartDate.ToShortDateString();
				}
				// OverMidnight is read before the end date because the end-date block below
				// depends on it.
				m_OverMidnight = row.OverMidnight;
				if (!row.IsEndDateNull())
				{
					m_RealEndDate = row.EndDate;
					m_EndDate = row.EndDate;
					// For example, a stored end date of the 10th with OverMidnight set gives
					// m_EndDate and EndDateString of the 11th, while m_RealEndDate stays the 10th.
					if (m_OverMidnight)
						m_EndDate = m_EndDate.AddDays(1.0);
					m_EndDateString = m_EndDate.ToShortDateString();
				}
				m_IncludeDataForFri = row.IncludeDataForFri;
				m_IncludeDataForMon = row.IncludeDataForMon;
				m_IncludeDataForSat = row.IncludeDataForSat;
				m_IncludeDataForSun = row.IncludeDataForSun;
				m_IncludeDataForThu = row.IncludeDataForThu;
				m_IncludeDataForTue = row.IncludeDataForTue;
				m_IncludeDataForWed = row.IncludeDataForWed;
				m_DeviceKey = row.FKDevice;
				m_DeviceType = (jaltaRen.Lookup.DeviceTypes)row.FKDeviceType;
				m_FirstName = row.FirstName;
				// The null check goes through the column name, and only the non-null branch sets
				// m_LastName. For example, last name L and first name F give "L, F"; a null last
				// name gives "F".
				if (row.IsNull("LastName"))
					m_DeviceName = m_FirstName;
				else
				{
					m_DeviceName = row.LastName + ", " + row.FirstName;
					m_LastName = row.LastName;
				}
				m_HighTimeIntervalKey = (TimeIntervals)row.FKHighTimeInterval;
				m_LowTimeIntervalKey = (TimeIntervals)row.FKLowTimeInterval;
				// When the column is null, the period key keeps its previous value, which is the
				// enum default on a fresh object.
				if (!row.IsFKReportPeriodIntervalNull())
					m_ReportPeriodIntervalKey = (PeriodIntervals)row.FKReportPeriodInterval;
				if (!row.IsNull("MediaServerName"))
					m_MediaServerName = row.MediaServerName;
				m_Reporting = row.Reporting;

				// Each selected day is appended with a trailing ", " in Sunday-first order. The
				// last separator is cut off below.
				StringBuilder days = new StringBuilder();
				if (m_IncludeDataForSun)
				{
					days.Append(rm.GetString("ID_Day_Sun"));
					days.Append(", ");
				}
				if (m_IncludeDataForMon)
				{
					days.Append(rm.GetString("ID_Day_Mon"));
					days.Append(", ");
				}
				if (m_IncludeDataForTue)
				{
					days.Append(rm.GetString("ID_Day_Tue"));
					days.Append(", ");
				}
				if (m_IncludeDataForWed)
				{
					days.Append(rm.GetString("ID_Day_Wed"));
					days.Append(", ");
				}
				if (m_IncludeDataForThu)
				{
					days.Append(rm.GetString("ID_Day_Thu"));
					days.Append(", ");
				}
				if (m_IncludeDataForFri)
				{
					days.Append(rm.GetString("ID_Day_Fri"));
					days.Append(", ");
				}
				if (m_IncludeDataForSat)
				{
					days.Append(rm.GetString("ID_Day_Sat"));
					days.Append(", ");
				}
				// For example, Mon and Wed produce "Mon, Wed, ", and removing the last two
				// characters leaves "Mon, Wed". With no day selected the field keeps its prior
				// value.
				if (days.Length > 0)
					m_IncludeDataForDays = days.ToString().Substring(0, days.Length - 2);
				m_OverMidnightString = getTranslationForBool(row.OverMidnight);
				// The high key plus one is passed as an int, so key n shows the time at which slot
				// n+1 starts. The low key is passed as the enum without adding one.
				m_HighTimeIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(row.FKHighTimeInterval + 1);
				m_LowTimeIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)row.FKLowTimeInterval);

				TranslatorBase t = new ReportPeriodInterval(LanguageCode);
				// The period text is translated only when the row has a period key, which matches
				// the guard on the key above.
				if (!row.IsFKReportPeriodIntervalNull())
					m_ReportPeriodIntervalString = t.getSingleStringValueForKey(row.FKReportPeriodInterval);

				t = new jaltaRen.Lookup.Translation.DeviceTypes(LanguageCode);
				m_DeviceTypeString = t.getSingleStringValueForKey(row.FKDeviceType);

				return true;
			}
		}
		/// <summary>
		/// Builds a base row and a device detail row in a new DSReporting set and passes both to
		/// the data layer together.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting dset = new DSReporting();
			// Constraints are turned off so the rows can be added without dataset constraint
			// checks before the data layer receives them.
			dset.EnforceConstraints = false;
			DSReporting.tblReport_BaseRow baseRow = GetReportBaseRow(dset);

			DSReporting.tblReport_StandardGuidDeviceRow row = dset.tblReport_StandardGuidDevice.NewtblReport_StandardGuidDeviceRow();
			// The start date is written as held, with no OverMidnight adjustment.
			row.StartDate = m_StartDate;
			// This writes m_RealEndDate, the end date as stored or as last set through EndDate,
			// not the display date that Load moves forward a day for OverMidnight.
			row.EndDate = m_RealEndDate;
			row.IncludeDataForFri = m_IncludeDataForFri;
			row.IncludeDataForMon = m_IncludeDataForMon;
			row.IncludeDataForSat = m_IncludeDataForSat;
			row.IncludeDataForSun = m_IncludeDataForSun;
			row.IncludeDataForThu = m_IncludeDataForThu;
			row.IncludeDataForTue = m_IncludeDataForTue;
			row.IncludeDataForWed = m_IncludeDataForWed;
			row.OverMidnight = m_OverMidnight;
			row.FKDevice = m_DeviceKey;
			row.FKDeviceType = (int)m_DeviceType;
			row.FKHighTimeInterval = (int)m_HighTimeIntervalKey;
			row.FKLowTimeInterval = (int)m_LowTimeIntervalKey;
			// The period key is written even if the loaded row had none, in which case the current
			// enum value, by default the enum default, is sent.
			row.FKReportPeriodInterval = (int)m_ReportPeriodIntervalKey;

			// The detail row points to the base row through its key. The base row is added to its
			// table first.
			row.FKBaseReport = baseRow.Pkey;

			dset.tblReport_Base.Rows.Add(baseRow);
			dset.tblReport_StandardGuidDevice.Rows.Add(row);

			ReportingDAL.AddStandardGuidDeviceReports(dset);
		}

		public override DataSet Generate()
		{
			// Passes the stored end date m_RealEndDate, not the display end date. OverMidnight
			// goes in as a separate flag.
			return ReportingDAL.ExecuteStandardGuidDeviceReport(m_DeviceKey, m_StartDate, m_RealEndDate, m_IncludeDataForMon, m_IncludeDataForTue, m_IncludeDataForWed, m_IncludeDataForThu, m_IncludeDataForFri, m_IncludeDataForSat, m_IncludeDataForSun, m_HighTimeIntervalKey, m_LowTimeIntervalKey, m_ReportPeriodIntervalKey, m_OverMidnight, m_ReportIdentifier);
		}
		#endregion
	}

	//report to be used when a report needs to pull a Start and End Date
	public class ReportStartEndDate : ReportBase, IDateRange
	{
		/// <summary>
		/// Unlike the device report, this type keeps a single end date. Load and the setter never
		/// shift it.
		/// </summary>
		private DateTime m_StartDate;
		private DateTime m_EndDate;
		private string m_StartDateString;
		private string m_EndDateString;

		public ReportStartEndDate(Languages languageCode)
			: base(languageCode)
		{
		}
		public ReportStartEndDate() { }

		#region UI Properties

		#region ReportLanguage And Configuration
		/// <summary>
		/// This report type has no device, media server or reporting text, so these overrides
		/// return empty strings.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get { return String.Empty; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get { return String.Empty; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Both date strings are set only by Load, and only for non-null columns, so they stay null
		/// otherwise.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string StartDateString
		{
			get { return m_StartDateString; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string EndDateString
		{
			get { return m_EndDateString; }
		}

		#endregion

		#endregion
		#region IReport Specific
		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}
		public DateTime EndDate
		{
			get { return m_EndDate; }
			// The setter does not touch EndDateString, which still shows the value from the last
			// Load.
			set { m_EndDate = value; }
		}

		#endregion
		protected override void FillBaseProperties(DataRow dataRow)
		{
			// Despite its name, this variable holds one typed row of the start/end-date procedure
			// result. The cast throws for any other row type.
			DSStartEndDateReport.proc_ReportingService_GetSingleStartEndDateReportRow dataSet = (DSStartEndDateReport.proc_ReportingService_GetSingleStartEndDateReportRow)dataRow;

			if (!dataSet.IsDataSetFileNameNull())
				m_DataSetFileName = dataSet.DataSetFileName;
			m_ExcelDistIncludeChart = dataSet.ExcelDistIncludeChart;
			if (!dataSet.IsExcelDistFKMailGroupNull())
				m_ExcelDistMailGroupKey = dataSet.ExcelDistFKMailGroup;
			if (!dataSet.IsExcelDistFKMailContactNull())
				m_ExcelDistFKMailContact = dataSet.ExcelDistFKMailContact;
			if (!dataSet.IsExcelDistEmailSpecifiedAddressNull())
				m_ExcelDistEmailSpecifiedAddress = dataSet.ExcelDistEmailSpecifiedAddress;
			m_ExcelDistPrintOut = dataSet.ExcelDistPrintOut;
			// The print-out flag is translated the same way as in the device report.
			m_ExcelDistPrintOutString = getTranslationForBool(dataSet.ExcelDistPrintOut);
			if (!dataSet.IsExcelMailGroupNameNull())
				m_ExcelMailGroupName = dataSet.ExcelMailGroupName;
			if (!dataSet.IsExcelMailContactNameNull())
				m_ExcelDistMailContactString = dataSet.ExcelMailContactName;
			// State keys are cast to enums without a range check and are then translated below.
			m_ExcelMailStateKey = (jaltaRen.Lookup.States)dataSet.ExcelDistFKMailState;
			m_ExcelPrintStateKey = (jaltaRen.Lookup.States)dataSet.ExcelDistFKPrintState;
			if (!dataSet.IsFlatRequestDateNull())
			{
				m_FlatRequestDate = dataSet.FlatRequestDate;
				m_FlatRequestDateString = dataSet.FlatRequestDate.ToShortDateString();
			}
			m_LoginUserName = dataSet.LoginUserName;
			m_OutputLanguageKey = (Languages)dataSet.FKOutputLanguage;
			m_ReportIdentifier = (ReportIndentifiers)dataSet.FKReport;
			m_ReportUniqueID = dataSet.Pkey;
			if (!dataSet.IsRequestDateNull())
			{
				m_RequestDate = dataSet.RequestDate;
				m_RequestDateString = dataSet.RequestDate.ToShortDateString();
			}
			if (!dataSet.IsScheduleNameNull())
				m_ScheduleName = dataSet.ScheduleName;
			if (!dataSet.IsFKScheduleNull())
				m_ScheduleUniqueID = dataSet.FKSchedule;
			m_StateKey = (jaltaRen.Lookup.States)dataSet.FKState;
			m_UserKey = dataSet.FKUser;
			//Get Translations
			TranslatorBase t = new jaltaRen.Lookup.Translation.States(LanguageCode);
			m_ExcelMailStateString = t.getSingleStringValueForKey(dataSet.ExcelDistFKMailState);
			m_ExcelPrintStateString = t.getSingleStringValueForKey(dataSet.ExcelDistFKPrintState);
			m_ReportStateString = t.getSingleStringValueForKey(dataSet.FKState);
			t = new LanguageTypes(LanguageCode);
			m_OutputLanguageString = t.getSingleStringValueForKey(dataSet.FKOutputLanguage);
			t = new ReportNames(LanguageCode);
			m_ReportName = t.getSingleStringValueForKey(dataSet.FKReport);

			// The node family is set after the translations here, while the device report sets it
			// before them.
			m_NodeFamily = (NodeFamilies)dataSet.FKNodeFamily;
		}

		#region IReport
		/// <summary>
		/// Follows the same sequence as the device report's Load: fill, return false on no rows,
		/// optionally switch language, fill base fields, then the dates.
		/// </summary>
		public override bool Load(Guid reportID)
		{
			DSStartEndDateReport dataSet = new DSStartEndDateReport();
			Cmd_proc_ReportingService_GetSingleStartEndDateReport cmd = new Cmd_proc_ReportingService_GetSingleStartEndDateReport();
			cmd.PIn_FKBaseReport = reportID;
			cmd.FillDataSet(dataSet, dataSet.proc_ReportingService_GetSingleStartEndDateReport.TableName);
			if (dataSet.proc_ReportingService_GetSingleStartEndDateReport.Rows.Count == 0)
				return false;
			else
			{
				DSStartEndDateReport.proc_ReportingService_GetSingleStartEndDateReportRow row = dataSet.proc_ReportingService_GetSingleStartEndDateReport.FindByPkey(reportID);
				// The language switch comes before FillBaseProperties so the translated base
				// strings follow any change.
				if (m_UseOutputLanguageToTranslate)
				{
					m_langCode = (Languages)row.FKOutputLanguage;
					ChangeCulture();
				}

				FillBaseProperties(row);

				if (!row.IsStartDateNull())
				{
					m_StartDate = row.StartDate;
					m_StartDateString = row.StartDate.ToShortDateString();
				}
				// The end date is stored and shown unchanged. This type has no OverMidnight day.
				if (!row.IsEndDateNull())
				{
					m_EndDate = row.EndDate;
					m_EndDateString = row.EndDate.ToShortDateString();
				}
				return true;
			}
		}
		/// <summary>
		/// Writes a base row and a start/end-date detail row linked by the base key, with
		/// constraints off, then passes the set to the data layer.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting dset = new DSReporting();
			dset.EnforceConstraints = false;
			DSReporting.tblReport_BaseRow baseRow = GetReportBaseRow(dset);

			DSReporting.tblReport_StartEndDateRow row = dset.tblReport_StartEndDate.NewtblReport_StartEndDateRow();
			row.StartDate = m_StartDate;
			// m_EndDate holds the loaded or last-set value, with no adjustment.
			row.EndDate = m_EndDate;
			row.FKBaseReport = baseRow.Pkey;

			dset.tblReport_Base.Rows.Add(baseRow);
			dset.tblReport_StartEndDate.Rows.Add(row);

			ReportingDAL.AddStartEndDateReports(dset);
		}

		public override System.Data.DataSet Generate()
		{
			throw new NotImplementedException("Generate not implemented");
		}
		#endregion
	}
}
