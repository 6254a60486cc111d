/*
 * Holds the settings of one custom forecast report for a queue. It loads them from a typed dataset
 * row, writes them back as a new request, and runs one of two stored-procedure commands to produce
 * the report data. Load finds the row by report key and may first switch culture to the row's
 * output language. It then fills the shared base fields through FillBaseProperties, fills the
 * report's own fields and builds translated display strings. SubmitForGeneration and both
 * generation methods read the same fields, using m_RealEndDate rather than the end date shown for
 * display.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing.Design;
using System.Text;

using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;

using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using PeriodIntervals = jaltaRen.BAL.PeriodIntervals;
#endregion

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ReportCustomBrimeRa4Sight : ReportBase, IDateRange
	{
		#region Fields (24) 

		private string m_DeviceName;
		private DateTime m_EndDate;
		/// <summary>
		/// The end date as stored and as sent to the database. m_EndDate may be one day later, for
		/// display, when the report runs over midnight.
		/// </summary>
		private DateTime m_RealEndDate;
		/// <summary>
		/// Starts empty so that IncludeDataForDays returns an empty string, not null, when Load
		/// finds no day flag set.
		/// </summary>
		private string m_IncludeDataForDays = string.Empty;
		private TimeIntervals m_IntervalEndHour;
		private TimeIntervals m_IntervalStartHour;
		private Guid m_QueueKey;
		private PeriodIntervals m_ReportPeriodIntervalKey;
		private bool m_IncludeDataForFri;
		private bool m_IncludeDataForSat;
		private bool m_IncludeDataForSun;
		private bool m_IncludeDataForMon;
		private bool m_IncludeDataForTue;
		private bool m_IncludeDataForWed;
		private bool m_IncludeDataForThu;
		private string m_MediaServerName;
		/// <summary>
		/// Read by Load to move the displayed end date one day forward, saved by
		/// SubmitForGeneration, and used by Generate to choose which command runs.
		/// </summary>
		private bool m_OverMidnight;
		private string m_Reporting;

		private DateTime m_StartDate;
		/// <summary>
		/// StartDateString and EndDateString are set only by Load. They stay null when the row's
		/// matching date is null.
		/// </summary>
		private string m_StartDateString;
		private string m_EndDateString;
		private string m_StartHourIntervalString;
		private string m_EndHourIntervalString;
		private string m_OverMidnightString;

		#endregion Fields 

		#region Constructors (2) 

		public ReportCustomBrimeRa4Sight(Languages languageCode)
			: base(languageCode)
		{
		}

		public ReportCustomBrimeRa4Sight()
			: base()
		{ }

		#endregion Constructors 

		#region Properties (23) 

		/// <summary>
		/// Read-only, like the other display strings. Only Load assigns it.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get { return m_Reporting; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string IncludeDataForDays
		{
			get { return m_IncludeDataForDays; }
		}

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

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string StartHourIntervalString
		{
			get { return m_StartHourIntervalString; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string EndHourIntervalString
		{
			get { return m_EndHourIntervalString; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string OverMidnightString
		{
			get { return m_OverMidnightString; }
		}

		/// <summary>
		/// Setting StartDate does not refresh StartDateString, which only Load builds.
		/// </summary>
		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}

		public bool OverMidnight
		{
			get { return m_OverMidnight; }
			set { m_OverMidnight = value; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get { return m_MediaServerName; }
		}

		public bool IncludeDataForSun
		{
			get { return m_IncludeDataForSun; }
			set { m_IncludeDataForSun = value; }
		}

		public bool IncludeDataForSat
		{
			get { return m_IncludeDataForSat; }
			set { m_IncludeDataForSat = value; }
		}

		public bool IncludeDataForFri
		{
			get { return m_IncludeDataForFri; }
			set { m_IncludeDataForFri = value; }
		}

		public bool IncludeDataForThu
		{
			get { return m_IncludeDataForThu; }
			set { m_IncludeDataForThu = value; }
		}

		public bool IncludeDataForWed
		{
			get { return m_IncludeDataForWed; }
			set { m_IncludeDataForWed = value; }
		}

		public bool IncludeDataForTue
		{
			get { return m_IncludeDataForTue; }
			set { m_IncludeDataForTue = value; }
		}

		public bool IncludeDataForMon
		{
			get { return m_IncludeDataForMon; }
			set { m_IncludeDataForMon = value; }
		}

		public PeriodIntervals ReportPeriodIntervalKey
		{
			get { return m_ReportPeriodIntervalKey; }
			set { m_ReportPeriodIntervalKey = value; }
		}

		/// <summary>
		/// Saved as FKQueue on submit, and passed as the device key PIn_FKDevice to both generation
		/// commands.
		/// </summary>
		public Guid QueuePkey
		{
			get { return m_QueueKey; }
			set { m_QueueKey = value; }
		}

		/// <summary>
		/// Sent to the generation commands as the low time interval, while EndHourInterval is sent
		/// as the high one.
		/// </summary>
		public TimeIntervals StartHourInterval
		{
			get { return m_IntervalStartHour; }
			set { m_IntervalStartHour = value; }
		}

		public TimeIntervals EndHourInterval
		{
			get { return m_IntervalEndHour; }
			set { m_IntervalEndHour = value; }
		}

		public DateTime EndDate
		{
			get { return m_EndDate; }
			// Writes both fields, so a date set in code is saved and queried exactly as given,
			// with no over-midnight shift.
			set { m_EndDate = value; m_RealEndDate = value; }
		}

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get { return m_DeviceName; }
		}

		#endregion Properties 

		#region Methods (6) 

		/// <summary>
		/// Copies the shared report fields from the typed row into the base class fields and builds
		/// their translated labels. The row must be of the GetSingleCustomBrimeRa4SightReport
		/// type, or the cast throws.
		/// </summary>
		protected override void FillBaseProperties(DataRow dataRow)
		{
			DSBrimeRa4SightReport.proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow dataRowTyped = (DSBrimeRa4SightReport.proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow)dataRow;

			// Nullable columns are copied only when they have a value, so for a null column the
			// base field keeps whatever it held before.
			if (!dataRowTyped.IsDataSetFileNameNull())
				m_DataSetFileName = dataRowTyped.DataSetFileName;
			m_ExcelDistIncludeChart = dataRowTyped.ExcelDistIncludeChart;

			if (!dataRowTyped.IsExcelDistFKMailGroupNull())
				m_ExcelDistMailGroupKey = dataRowTyped.ExcelDistFKMailGroup;

			if (!dataRowTyped.IsExcelDistFKMailContactNull())
				m_ExcelDistFKMailContact = dataRowTyped.ExcelDistFKMailContact;

			if (!dataRowTyped.IsExcelDistEmailSpecifiedAddressNull())
				m_ExcelDistEmailSpecifiedAddress = dataRowTyped.ExcelDistEmailSpecifiedAddress;
			m_ExcelDistPrintOut = dataRowTyped.ExcelDistPrintOut;
			m_ExcelDistPrintOutString = getTranslationForBool(dataRowTyped.ExcelDistPrintOut);

			if (!dataRowTyped.IsExcelMailGroupNameNull())
				m_ExcelMailGroupName = dataRowTyped.ExcelMailGroupName;

			if (!dataRowTyped.IsExcelMailContactNameNull())
				m_ExcelDistMailContactString = dataRowTyped.ExcelMailContactName;
			// Non-nullable keys are cast straight to the lookup enums. A number outside an enum
			// becomes an unnamed enum value rather than raising an error.
			m_ExcelMailStateKey = (States)dataRowTyped.ExcelDistFKMailState;
			m_ExcelPrintStateKey = (States)dataRowTyped.ExcelDistFKPrintState;
			if (!dataRowTyped.IsFlatRequestDateNull())
			{
				m_FlatRequestDate = dataRowTyped.FlatRequestDate;
				m_FlatRequestDateString = dataRowTyped.FlatRequestDate.ToShortDateString();
			}
			m_LoginUserName = dataRowTyped.LoginUserName;
			m_OutputLanguageKey = (Languages)dataRowTyped.FKOutputLanguage;
			m_ReportIdentifier = (ReportIndentifiers)dataRowTyped.FKReport;
			m_ReportUniqueID = dataRowTyped.Pkey;
			if (!dataRowTyped.IsRequestDateNull())
			{
				m_RequestDate = dataRowTyped.RequestDate;
				m_RequestDateString = dataRowTyped.RequestDate.ToShortDateString();
			}
			if (!dataRowTyped.IsScheduleNameNull())
				m_ScheduleName = dataRowTyped.ScheduleName;

			if (!dataRowTyped.IsFKScheduleNull())
				m_ScheduleUniqueID = dataRowTyped.FKSchedule;
			m_StateKey = (States)dataRowTyped.FKState;
			m_UserKey = dataRowTyped.FKUser;

			// Each translator turns a raw lookup key from the row into a label in the current
			// language.
			TranslatorBase translator;

			translator = new jaltaRen.Lookup.Translation.States(this.m_langCode);
			m_ExcelMailStateString = translator.getSingleStringValueForKey(dataRowTyped.ExcelDistFKMailState);
			m_ExcelPrintStateString = translator.getSingleStringValueForKey(dataRowTyped.ExcelDistFKPrintState);
			m_ReportStateString = translator.getSingleStringValueForKey(dataRowTyped.FKState);

			translator = new jaltaRen.Lookup.Translation.LanguageTypes(this.m_langCode);
			m_OutputLanguageString = translator.getSingleStringValueForKey(dataRowTyped.FKOutputLanguage);

			translator = new jaltaRen.Lookup.Translation.ReportNames(this.LanguageCode);
			m_ReportName = translator.getSingleStringValueForKey(dataRowTyped.FKReport);
			// Set to the media server device family no matter what the row holds.
			m_NodeFamily = NodeFamilies.MediaServerDevice;

		}

		/// <summary>
		/// Returns false when no row exists for reportID, leaving every field unchanged. Otherwise
		/// it fills the fields and returns true.
		/// </summary>
		public override bool Load(Guid reportID)
		{

			Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport LoadCommand =
				new Cmd_proc_ReportingService_GetSingleCustomBrimeRa4SightReport();
			LoadCommand.PIn_FKBaseReport = reportID;

			DSBrimeRa4SightReport data = new DSBrimeRa4SightReport();
			LoadCommand.FillDataSet(data, data.proc_ReportingService_GetSingleCustomBrimeRa4SightReport.TableName);
			if (data.proc_ReportingService_GetSingleCustomBrimeRa4SightReport.Rows.Count == 0)
			{
				return false;
			}
			else
			{
				DSBrimeRa4SightReport.proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow dataRow =
					data.proc_ReportingService_GetSingleCustomBrimeRa4SightReport.FindByPkey(reportID);

				// Switching culture before FillBaseProperties makes the state, language and report
				// labels and the day names below come out in the report's output language.
				if (m_UseOutputLanguageToTranslate)
				{
					m_langCode = (Languages)dataRow.FKOutputLanguage;
					this.ChangeCulture();
				}

				FillBaseProperties(dataRow);

				m_OverMidnight = dataRow.OverMidnight;
				if (!dataRow.IsStartDateNull())
				{
					m_StartDate = dataRow.StartDate;
					m_StartDateString = dataRow.StartDate.ToShortDateString();
				}

				if (!dataRow.IsEndDateNull())
				{
					// Example: with OverMidnight set and a stored end date of day D, m_RealEndDate
					// stays D while m_EndDate and EndDateString show D+1.
					m_RealEndDate = dataRow.EndDate;
					m_EndDate = dataRow.EndDate;
					if (m_OverMidnight)
					{
						m_EndDate = m_EndDate.AddDays(1);
					}
					m_EndDateString = m_EndDate.ToShortDateString();
				}

				m_IncludeDataForFri = dataRow.IncludeDataForFri;
				m_IncludeDataForSat = dataRow.IncludeDataForSat;
				m_IncludeDataForSun = dataRow.IncludeDataForSun;
				m_IncludeDataForMon = dataRow.IncludeDataForMon;
				m_IncludeDataForTue = dataRow.IncludeDataForTue;
				m_IncludeDataForWed = dataRow.IncludeDataForWed;
				m_IncludeDataForThu = dataRow.IncludeDataForThu;

				m_IntervalEndHour = (TimeIntervals)dataRow.FKInterval_EndHour;
				m_IntervalStartHour = (TimeIntervals)dataRow.FKInterval_StartHour;
				m_ReportPeriodIntervalKey = (PeriodIntervals)dataRow.FKReportPeriodInterval;

				m_QueueKey = dataRow.FKQueue;

				m_DeviceName = dataRow.DeviceName;

				m_MediaServerName = dataRow.MediaServerName;

				m_Reporting = dataRow.Reporting;
				#region set translated strings --------

				// Translated day names are appended from Sunday to Saturday, each followed by a
				// comma and a space.
				StringBuilder builder = new StringBuilder();
				if (m_IncludeDataForSun)
				{
					builder.Append(rm.GetString("TranslateSUN"));
					builder.Append(", ");
				}
				if (m_IncludeDataForMon)
				{
					builder.Append(rm.GetString("TranslateMON"));
					builder.Append(", ");
				}
				if (m_IncludeDataForTue)
				{
					builder.Append(rm.GetString("TranslateTUE"));
					builder.Append(", ");
				}
				if (m_IncludeDataForWed)
				{
					builder.Append(rm.GetString("TranslateWED"));
					builder.Append(", ");
				}
				if (m_IncludeDataForThu)
				{
					builder.Append(rm.GetString("TranslateTHU"));
					builder.Append(", ");
				}
				if (m_IncludeDataForFri)
				{
					builder.Append(rm.GetString("TranslateFRI"));
					builder.Append(", ");
				}
				if (m_IncludeDataForSat)
				{
					builder.Append(rm.GetString("TranslateSAT"));
					builder.Append(", ");
				}
				// Trims the trailing separator. For example, with Sunday and Monday set the
				// builder holds the two names plus ", " after each, and cutting two characters
				// leaves "SUN, MON" in translated form. With no day set, the field keeps its
				// earlier value, empty by default.
				if (builder.Length > 0)
					m_IncludeDataForDays = builder.ToString().Substring(
						0, builder.Length - 2);

				// Both interval keys are turned into time strings by the lookup utility. The raw
				// enum values are kept separately for submitting and generating.
				m_StartHourIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)dataRow.FKInterval_StartHour);
				m_EndHourIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)dataRow.FKInterval_EndHour);
				m_OverMidnightString = this.getTranslationForBool(dataRow.OverMidnight);
				#endregion

				return true;
			}

		}

		/// <summary>
		/// Builds a new base row and a custom row linked through FKBaseReport, then hands both to
		/// the data layer in one dataset.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting data = new DSReporting();
			// Constraint checking is turned off on this dataset before any rows are created or
			// added.
			data.EnforceConstraints = false;
			DSReporting.tblReport_BaseRow baseRow = this.GetReportBaseRow(data);


			DSReporting.tblReport_Custom_BrimeRa4SightRow dataRow = data.tblReport_Custom_BrimeRa4Sight.NewtblReport_Custom_BrimeRa4SightRow();

			// Saves m_RealEndDate rather than the display end date, so the day added on a later
			// Load is not added a second time.
			dataRow.EndDate = m_RealEndDate;
			dataRow.FKBaseReport = baseRow.Pkey;
			dataRow.FKInterval_EndHour = (int)m_IntervalEndHour;
			dataRow.FKInterval_StartHour = (int)m_IntervalStartHour;
			dataRow.FKQueue = m_QueueKey;
			dataRow.FKReportPeriodInterval = (int)m_ReportPeriodIntervalKey;
			dataRow.OverMidnight = m_OverMidnight;
			dataRow.IncludeDataForFri = m_IncludeDataForFri;
			dataRow.IncludeDataForMon = m_IncludeDataForMon;
			dataRow.IncludeDataForSat = m_IncludeDataForSat;
			dataRow.IncludeDataForSun = m_IncludeDataForSun;
			dataRow.IncludeDataForThu = m_IncludeDataForThu;
			dataRow.IncludeDataForTue = m_IncludeDataForTue;
			dataRow.IncludeDataForWed = m_IncludeDataForWed;
			dataRow.StartDate = m_StartDate;

			// The base row goes in before the custom row that holds its key.
			data.tblReport_Base.Rows.Add(baseRow);
			data.tblReport_Custom_BrimeRa4Sight.Rows.Add(dataRow);

			ReportingDAL.AddCustomBrimeRa4SightReports(data);

		}

		/// <summary>
		/// Runs GenerateNormal when m_OverMidnight is true and GenerateOverMidnight otherwise. Both
		/// send identical parameters and differ only in which command they execute.
		/// </summary>
		public override DataSet Generate()
		{
			if (m_OverMidnight)
			{
				return GenerateNormal();
			}
			else
			{
				return GenerateOverMidnight();
			}

		}

		/// <summary>
		/// Runs the forecast command for the queue. The end hour goes in as the high interval and
		/// the start hour as the low one, and the query uses the stored end date, not the shifted
		/// display date.
		/// </summary>
		private DataSet GenerateNormal()
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast cmd;
			cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast();
			cmd.PIn_FKDevice = m_QueueKey;
			cmd.PIn_StartDate = m_StartDate;
			cmd.PIn_EndDate = m_RealEndDate;
			cmd.PIn_IncludeDataForMon = m_IncludeDataForMon;
			cmd.PIn_IncludeDataForTue = m_IncludeDataForTue;
			cmd.PIn_IncludeDataForWed = m_IncludeDataForWed;
			cmd.PIn_IncludeDataForThu = m_IncludeDataForThu;
			cmd.PIn_IncludeDataForFri = m_IncludeDataForFri;
			cmd.PIn_IncludeDataForSat = m_IncludeDataForSat;
			cmd.PIn_IncludeDataForSun = m_IncludeDataForSun;
			cmd.PIn_FKHighTimeInterval = (int)m_IntervalEndHour;
			cmd.PIn_FKLowTimeInterval = (int)m_IntervalStartHour;
			cmd.PIn_FKReportPeriodInterval = (int)m_ReportPeriodIntervalKey;
			return cmd.ExecuteDataSet();

		}

		/// <summary>
		/// Sends the same parameters as GenerateNormal to the over-midnight form of the forecast
		/// command and returns its result set.
		/// </summary>
		private DataSet GenerateOverMidnight()
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight cmd;
			cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast_OverMidnight();
			cmd.PIn_FKDevice = m_QueueKey;
			cmd.PIn_StartDate = m_StartDate;
			cmd.PIn_EndDate = m_RealEndDate;
			cmd.PIn_IncludeDataForMon = m_IncludeDataForMon;
			cmd.PIn_IncludeDataForTue = m_IncludeDataForTue;
			cmd.PIn_IncludeDataForWed = m_IncludeDataForWed;
			cmd.PIn_IncludeDataForThu = m_IncludeDataForThu;
			cmd.PIn_IncludeDataForFri = m_IncludeDataForFri;
			cmd.PIn_IncludeDataForSat = m_IncludeDataForSat;
			cmd.PIn_IncludeDataForSun = m_IncludeDataForSun;
			cmd.PIn_FKHighTimeInterval = (int)m_IntervalEndHour;
			cmd.PIn_FKLowTimeInterval = (int)m_IntervalStartHour;
			cmd.PIn_FKReportPeriodInterval = (int)m_ReportPeriodIntervalKey;
			return cmd.ExecuteDataSet();

		}

		#endregion Methods 

	}
}
