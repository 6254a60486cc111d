/*
 * Loads, stores and runs one saved report request for a DNIS group, restricted by a date range, a
 * time-of-day window, a set of weekdays and a period interval, building on ReportBase. Load reads
 * the stored request into a typed dataset, fills the shared base fields through
 * FillBaseProperties, copies the report-specific columns, and then builds display strings for the
 * chosen days, the time bounds and the period. SubmitForGeneration writes a base row plus a linked
 * custom row holding the same settings. Generate passes the group key, dates, interval bounds and
 * day flags to the report query.
 */
using System;
using System.Data;
using System.Text;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.DataAccess;
using jaltaRen.Lookup;
using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;
using PeriodIntervals = jaltaRen.BAL.PeriodIntervals;
using Translation = jaltaRen.Lookup.Translation;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ReportCustomDNISGroupbyAreaCodebyDNIS:ReportBase, IDateRange
	{

	
		#region private members
		private DateTime m_StartDate;
		private DateTime m_EndDate;
		/// <summary>
		/// One flag per weekday. Load copies them from the row, SubmitForGeneration stores them,
		/// and Generate passes them to the query.
		/// </summary>
		private bool m_IncludeDataForMon;
		private bool m_IncludeDataForTue;
		private bool m_IncludeDataForWed;
		private bool m_IncludeDataForThu;
		private bool m_IncludeDataForFri;
		private bool m_IncludeDataForSat;
		private bool m_IncludeDataForSun;
		private Guid m_DNISGroupKey;
		/// <summary>
		/// Lower and upper time-of-day bounds as TimeIntervals values. They are written to rows and
		/// query parameters as their int values.
		/// </summary>
		private TimeIntervals m_LowTimeIntervalKey;
		private TimeIntervals m_HighTimeIntervalKey;
		/// <summary>
		/// Stored as an int by SubmitForGeneration and translated into ReportPeriodIntervalString
		/// by Load.
		/// </summary>
		private PeriodIntervals m_ReportPeriodIntervalKey;
		private string m_Reporting;
		private string m_HighTimeIntervalString;
		private string m_LowTimeIntervalString;
		private string m_StartDateString;
		private string m_EndDateString;
		private string m_ReportPeriodIntervalString = null;
		private string m_DNISGroupName;
		/// <summary>
		/// Comma-separated localized day names built by Load. It stays empty when no day flag is
		/// set.
		/// </summary>
		private string m_IncludeDataForDays = string.Empty;

		#endregion

		#region constructors
		public ReportCustomDNISGroupbyAreaCodebyDNIS(Languages languageCode)
			: base(languageCode)
		{
		}
		public ReportCustomDNISGroupbyAreaCodebyDNIS()
		{
		}
		#endregion

	
		#region property bag properties
		/// <summary>
		/// This report has no media server value, so the UI always gets an empty string.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// The DNIS group name serves as the device name; it is null until Load succeeds.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get
			{
				return m_DNISGroupName;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string DNISGroupName
		{
			get
			{
				return m_DNISGroupName;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string LowTimeIntervalString
		{
			get
			{
				return m_LowTimeIntervalString;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string HighTimeIntervalString
		{
			get
			{
				return m_HighTimeIntervalString;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string StartDateString
		{
			get
			{
				return m_StartDateString;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string EndDateString
		{
			get
			{
				return m_EndDateString;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string ReportPeriodIntervalString
		{
			get
			{
				return m_ReportPeriodIntervalString;
			}
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string IncludeDataForDays
		{
			get
			{
				return m_IncludeDataForDays;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get
			{
				return m_Reporting;
			}
		}
		#endregion
		#region public properties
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
		public Guid DNISGroupKey
		{
			get { return m_DNISGroupKey; }
			set { m_DNISGroupKey = value; }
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

		#region protected/private methods
		/// <summary>
		/// Casts the generic row to this report's typed stored-procedure row, so a row from any
		/// other table throws InvalidCastException. Nullable columns are copied only when set, and
		/// the remaining state, language and report keys are cast straight to their enums.
		/// </summary>
		protected override void FillBaseProperties(DataRow dataRow)
		{
			DSDNISGroupbyAreaCodebyDNISReport.proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow r = (DSDNISGroupbyAreaCodebyDNISReport.proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow)dataRow;
			if (!r.IsDataSetFileNameNull())
			{
				this.m_DataSetFileName = r.DataSetFileName;
			}
			this.m_ExcelDistIncludeChart = r.ExcelDistIncludeChart;
			{
				if (!r.IsExcelDistFKMailGroupNull())
				{
					this.m_ExcelDistMailGroupKey = r.ExcelDistFKMailGroup;
				}
				if (!r.IsExcelDistFKMailContactNull())
				{
					this.m_ExcelDistFKMailContact = r.ExcelDistFKMailContact;
				}
				if (!r.IsExcelDistEmailSpecifiedAddressNull())
				{
					this.m_ExcelDistEmailSpecifiedAddress = r.ExcelDistEmailSpecifiedAddress;
				}
			}
			this.m_ExcelDistPrintOut = r.ExcelDistPrintOut;
			this.m_ExcelDistPrintOutString = getTranslationForBool(r.ExcelDistPrintOut);
			if (!r.IsExcelMailGroupNameNull())
			{
				this.m_ExcelMailGroupName = r.ExcelMailGroupName;
			}
			if (!r.IsExcelMailContactNameNull())
			{
				this.m_ExcelDistMailContactString = r.ExcelMailContactName;
			}
			m_ExcelMailStateKey = (States)r.ExcelDistFKMailState;
			m_ExcelPrintStateKey = (States)r.ExcelDistFKPrintState;
			// The flat request date and its short-date text are set together, or both keep their
			// earlier values when the column is null.
			if (!r.IsFlatRequestDateNull())
			{
				this.m_FlatRequestDate = r.FlatRequestDate;
				m_FlatRequestDateString = r.FlatRequestDate.ToShortDateString();
			}
			this.m_LoginUserName = r.LoginUserName;
			this.m_OutputLanguageKey = (Languages)r.FKOutputLanguage;
			this.m_ReportIdentifier = (ReportIndentifiers)r.FKReport;
			this.m_ReportUniqueID = r.Pkey;
			if (!r.IsRequestDateNull())
			{
				this.m_RequestDate = r.RequestDate;
				m_RequestDateString = r.RequestDate.ToShortDateString();
			}
			if (!r.IsScheduleNameNull())
			{
				this.m_ScheduleName = r.ScheduleName;
			}
			if (!r.IsFKScheduleNull())
			{
				this.m_ScheduleUniqueID = r.FKSchedule;
			}
			this.m_StateKey = (States)r.FKState;
			this.m_UserKey = r.FKUser;

			// One translator variable is reused for states, then language names, then report
			// names, each built for the current LanguageCode.
			Translation.TranslatorBase ts = new Translation.States(base.LanguageCode);
			this.m_ExcelMailStateString = ts.getSingleStringValueForKey(r.ExcelDistFKMailState);
			this.m_ExcelPrintStateString = ts.getSingleStringValueForKey(r.ExcelDistFKPrintState);
			this.m_ReportStateString = ts.getSingleStringValueForKey(r.FKState);

			ts = new Translation.LanguageTypes(base.LanguageCode);
			this.m_OutputLanguageString = ts.getSingleStringValueForKey(r.FKOutputLanguage);

			ts = new Translation.ReportNames(base.LanguageCode);
			this.m_ReportName = ts.getSingleStringValueForKey(r.FKReport);
			m_NodeFamily = NodeFamilies.Reporting;
		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns false when the procedure yields no rows for reportID. Otherwise it picks the row
		/// whose Pkey equals reportID, fills the base fields, copies the report settings and
		/// derives the display strings.
		/// </summary>
		public override bool Load(Guid reportID)
		{
			DSDNISGroupbyAreaCodebyDNISReport ds = new DSDNISGroupbyAreaCodebyDNISReport();
			Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport cmd = new Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport();
			cmd.PIn_FKBaseReport = reportID;
			cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport.TableName);
			if (ds.proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport.Rows.Count == 0)
			{
				return false;
			}
			DSDNISGroupbyAreaCodebyDNISReport.proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow r2 = ds.proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport.FindByPkey(reportID);
			// The language switches before FillBaseProperties and before the day, interval and
			// period texts below are built, so all of them use the report's output language.
			if (m_UseOutputLanguageToTranslate)
			{
				m_langCode = (Languages)r2.FKOutputLanguage;
				this.ChangeCulture();
			}
			FillBaseProperties(r2);
			// A null start or end date leaves both the DateTime field and its display string
			// unchanged.
			if (!r2.IsStartDateNull())
			{
				this.m_StartDate = r2.StartDate;
				m_StartDateString = r2.StartDate.ToShortDateString();
			}
			if (!r2.IsEndDateNull())
			{
				this.m_EndDate = r2.EndDate;
				m_EndDateString = r2.EndDate.ToShortDateString();

			}
			m_IncludeDataForFri = r2.IncludeDataForFri;
			m_IncludeDataForMon = r2.IncludeDataForMon;
			m_IncludeDataForSat = r2.IncludeDataForSat;
			m_IncludeDataForSun = r2.IncludeDataForSun;
			m_IncludeDataForThu = r2.IncludeDataForThu;
			m_IncludeDataForTue = r2.IncludeDataForTue;
			m_IncludeDataForWed = r2.IncludeDataForWed;
			m_DNISGroupKey = r2.FKDNISGroup;
			m_DNISGroupName = r2.DeviceName;
			// The interval and period columns hold ints that are cast straight to their enums.
			m_HighTimeIntervalKey = (TimeIntervals)r2.FKInterval_EndHour;
			m_LowTimeIntervalKey = (TimeIntervals)r2.FKInterval_StartHour;
			m_ReportPeriodIntervalKey = (PeriodIntervals)r2.FKReportPeriodInterval;
			m_Reporting = r2.Reporting;

			{
				// Appends the localized name of each selected day, each followed by ", ", always
				// in Sunday-to-Saturday order regardless of the order the flags were read in
				// above.
				StringBuilder days = new StringBuilder();
				if (m_IncludeDataForSun)
				{
					days.Append(rm.GetString(StringTable.DaysSunday));
					days.Append(", ");
				}
				if (m_IncludeDataForMon)
				{
					days.Append(rm.GetString(StringTable.DaysMonday));
					days.Append(", ");
				}
				if (m_IncludeDataForTue)
				{
					days.Append(rm.GetString(StringTable.DaysTuesday));
					days.Append(", ");
				}
				if (m_IncludeDataForWed)
				{
					days.Append(rm.GetString(StringTable.DaysWednesday));
					days.Append(", ");
				}
				if (m_IncludeDataForThu)
				{
					days.Append(rm.GetString(StringTable.DaysThursday));
					days.Append(", ");
				}
				if (m_IncludeDataForFri)
				{
					days.Append(rm.GetString(StringTable.DaysFriday));
					days.Append(", ");
				}
				if (m_IncludeDataForSat)
				{
					days.Append(rm.GetString(StringTable.DaysSaturday));
					days.Append(", ");
				}
				// Removes the trailing ", " left by the last appended day. For example, with only
				// Monday and Wednesday set the builder holds both names, each followed by ", ",
				// and the result keeps only the separator between them. With no day set, the check
				// skips this step and the field keeps its previous value, which starts out empty.
				if (days.Length > 0)
				{
					m_IncludeDataForDays = days.ToString().Substring(0, days.Length - 2);
				}
			}
			// The upper bound is labelled with the interval after the stored one, so the text
			// marks where the last selected interval ends. The lower bound is labelled with its
			// own interval, where the window starts.
			m_HighTimeIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)r2.FKInterval_EndHour + 1);
			m_LowTimeIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)r2.FKInterval_StartHour);

			{
				// The period text is translated with the current LanguageCode, which may have been
				// switched to the output language above.
				Translation.TranslatorBase ts = new Translation.ReportPeriodInterval(base.LanguageCode);
				m_ReportPeriodIntervalString = ts.getSingleStringValueForKey(r2.FKReportPeriodInterval);
			}
			return true;
		}
		/// <summary>
		/// Builds a base row and a custom row in a new dataset with constraints turned off, copying
		/// every report setting into the custom row, with the enum keys stored as ints.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting ds = new DSReporting();
			ds.EnforceConstraints = false;
			//create base report
			DSReporting.tblReport_BaseRow row = GetReportBaseRow(ds);

			DSReporting.tblReport_Custom_DNISGroupbyAreaCodebyDNISRow row2 = ds.tblReport_Custom_DNISGroupbyAreaCodebyDNIS.NewtblReport_Custom_DNISGroupbyAreaCodebyDNISRow();
			row2.StartDate = m_StartDate;
			row2.EndDate = m_EndDate;
			row2.IncludeDataForFri = m_IncludeDataForFri;
			row2.IncludeDataForMon = m_IncludeDataForMon;
			row2.IncludeDataForSat = m_IncludeDataForSat;
			row2.IncludeDataForSun = m_IncludeDataForSun;
			row2.IncludeDataForThu = m_IncludeDataForThu;
			row2.IncludeDataForTue = m_IncludeDataForTue;
			row2.IncludeDataForWed = m_IncludeDataForWed;
			row2.FKDNISGroup = this.m_DNISGroupKey;
			row2.FKInterval_EndHour = (int)this.m_HighTimeIntervalKey;
			row2.FKInterval_StartHour = (int)this.m_LowTimeIntervalKey;
			row2.FKReportPeriodInterval = (int)this.m_ReportPeriodIntervalKey;

			// Links the custom row to its base row so the data layer can store them as one
			// request. Both rows are then added and passed on in a single call.
			row2.FKBaseReport = row.Pkey;

			ds.tblReport_Base.Rows.Add(row);
			ds.tblReport_Custom_DNISGroupbyAreaCodebyDNIS.Rows.Add(row2);
			ReportingDAL.AddCustomDNISGroupbyAreaCodebyDNISReport(ds);
		}
		/// <summary>
		/// Runs the report query straight from the current property values, so it works without
		/// Load as long as those properties have been set. The period interval is not among the
		/// parameters, and OverMidnight is set to false on every run.
		/// </summary>
		public override DataSet Generate()
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS();
			cmd.PIn_FKDNIS = this.DNISGroupKey;
			cmd.PIn_StartDate = this.StartDate;
			cmd.PIn_EndDate = this.EndDate;
			cmd.PIn_FKHighTimeInterval = (int)HighTimeIntervalKey;
			cmd.PIn_FKLowTimeInterval = (int)LowTimeIntervalKey;
			cmd.PIn_IncludeDataForMon = this.IncludeDataForMon;
			cmd.PIn_IncludeDataForTue = this.IncludeDataForTue;
			cmd.PIn_IncludeDataForWed = this.IncludeDataForWed;
			cmd.PIn_IncludeDataForThu = this.IncludeDataForThu;
			cmd.PIn_IncludeDataForFri = this.IncludeDataForFri;
			cmd.PIn_IncludeDataForSat = this.IncludeDataForSat;
			cmd.PIn_IncludeDataForSun = this.IncludeDataForSun;
			cmd.PIn_OverMidnight = false;
			return cmd.ExecuteDataSet();
		}
		#endregion
	}
}
