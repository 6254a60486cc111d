/*
 * Represents a request for the business line performance by queue report. It holds a queue group,
 * a team, a date range, start and end business-day intervals, extended-hours settings and an
 * include flag for each weekday. Load reads a stored request by key, fills the shared base fields
 * through FillBaseProperties, then fills this report's own fields and their display strings.
 * SubmitForGeneration writes a base row and a linked custom row into one DSReporting data set and
 * passes it to ReportingDAL. Generate sends the same settings to a stored procedure command and
 * returns its result set.
 */
#region NameSpaces
using System;
using System.Data;
using jaltaRen.Lookup;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;
using Translation = jaltaRen.Lookup.Translation;
using Cmds = jaltaRen.DataAccess.Commands.Reporting;

#endregion NameSpaces


namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{

	/// <summary>
	/// Report type with a start and end date, exposed through StartDate and EndDate for IDateRange.
	/// Its display strings are filled only in Load, so an instance built through the setters alone
	/// keeps them null, or empty in the case of IncludeDataForDays.
	/// </summary>
	public class ReportCustomBusinessLinePerformanceByQueue : ReportBase, IDateRange
	{
		/// <summary>
		/// Starts empty so that, when no weekday flag is set, the joined day list stays empty
		/// instead of null.
		/// </summary>
		private string			m_IncludeDataForDays = String.Empty;

		/// <summary>
		/// Each flag is stored as a bool column by SubmitForGeneration and sent as 0 or 1 by
		/// Generate.
		/// </summary>
		private bool			m_DisableExtendedHours;
		private bool			m_IncludeDataForFri;
		private bool			m_IncludeDataForMon;
		private bool			m_IncludeDataForSat;
		private bool			m_IncludeDataForSun;
		private bool			m_IncludeDataForThu;
		private bool			m_IncludeDataForTue;
		private bool			m_IncludeDataForWed;
		/// <summary>
		/// If Load finds a null date, the field keeps its previous value, which is
		/// DateTime.MinValue on a new instance.
		/// </summary>
		private DateTime		m_StartDate;
		private DateTime		m_EndDate;

		/// <summary>
		/// Stored and sent to the command as the int value of the enum, and turned back with a cast
		/// in Load.
		/// </summary>
		private TimeIntervals	m_ExtendedHoursEndKey;
		private TimeIntervals	m_StartBusinessDayIntervalKey;
		private TimeIntervals	m_EndBusinessDayIntervalKey;
		private Guid			m_QueueGroupKey;
		private Guid			m_TeamKey;

		// UI persistance
		private string			m_StartDateString;
		private string			m_EndDateString;
		private string			m_StartBusinessDayIntervalString;
		private string			m_EndBusinessDayIntervalString;
		private string			m_ExtendedHoursEndString;
		private string			m_DisableExtendedHoursString;
		/// <summary>
		/// Loaded from the QueueGroupDeviceName column and also returned by DeviceName.
		/// </summary>
		private string			m_QueueGroupName;
		private string			m_TeamName;

		/// <summary>
		/// Returned by both Reporting and QueueGroupReporting. The team value is exposed only
		/// through TeamReporting.
		/// </summary>
		private string			m_QueueGroupReporting;
		private string			m_TeamReporting;

		
		#region constructors
		
		/// <summary>
		/// The language code goes to the base class, where it sets the language used for translated
		/// strings.
		/// </summary>
		public ReportCustomBusinessLinePerformanceByQueue(Languages languageCode) : base(languageCode)
		{}

		public ReportCustomBusinessLinePerformanceByQueue()
		{}

		#endregion constructors


		#region public properties
		/// <summary>
		/// The base Reporting value for this report comes from the queue group, not the team.
		/// </summary>
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get { return this.m_QueueGroupReporting; }
		}


		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string QueueGroupReporting
		{
			get { return this.m_QueueGroupReporting; }
		}


		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string TeamReporting
		{
			get { return this.m_TeamReporting; }
		}

		/// <summary>
		/// This report has no media server, so the value is always an empty string.
		/// </summary>
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get { return string.Empty; }
		}


		/// <summary>
		/// The queue group name stands in as the device name.
		/// </summary>
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get { return this.m_QueueGroupName; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string QueueGroupName
		{
			get { return m_QueueGroupName; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string TeamName
		{
			get { return m_TeamName; }
		}

		/// <summary>
		/// The setters only change the raw value. The matching display string, such as
		/// DisableExtendedHoursString, keeps whatever Load last wrote.
		/// </summary>
		public bool DisableExtendedHours
		{
			get { return m_DisableExtendedHours; }
			set { m_DisableExtendedHours=value; }
		}
		public bool IncludeDataForMon
		{
			get { return m_IncludeDataForMon; }
			set { m_IncludeDataForMon=value; }
		}
		public bool IncludeDataForTue
		{
			get { return m_IncludeDataForTue; }
			set { m_IncludeDataForTue=value; }
		}
		public bool IncludeDataForWed
		{
			get { return m_IncludeDataForWed; }
			set { m_IncludeDataForWed=value; }
		}
		public bool IncludeDataForThu
		{
			get { return m_IncludeDataForThu; }
			set { m_IncludeDataForThu=value; }
		}
		public bool IncludeDataForFri
		{
			get { return m_IncludeDataForFri; }
			set { m_IncludeDataForFri=value; }
		}
		public bool IncludeDataForSat
		{
			get { return m_IncludeDataForSat; }
			set { m_IncludeDataForSat=value; }
		}
		public bool IncludeDataForSun
		{
			get { return m_IncludeDataForSun; }
			set { m_IncludeDataForSun=value; }
		}
		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate=value; }
		}
		public DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate=value; }
		}
		public TimeIntervals ExtendedHoursEndIntervalKey
		{
			get { return m_ExtendedHoursEndKey; }
			set { m_ExtendedHoursEndKey=value; }
		}
		public TimeIntervals StartBusinessDayIntervalKey
		{
			get { return m_StartBusinessDayIntervalKey; }
			set { m_StartBusinessDayIntervalKey=value; }
		}
		public TimeIntervals EndBusinessDayIntervalKey
		{
			get { return m_EndBusinessDayIntervalKey; }
			set { m_EndBusinessDayIntervalKey=value; }
		}
		public Guid QueueGroupKey
		{
			get { return m_QueueGroupKey; }
			set { m_QueueGroupKey=value; }
		}
		public Guid TeamKey
		{
			get { return m_TeamKey; }
			set { m_TeamKey=value; }
		}

		/// <summary>
		/// Comma-separated list of translated day names, built in Load in order from Sunday to
		/// Saturday.
		/// </summary>
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string IncludeDataForDays
		{
			get { return m_IncludeDataForDays; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string StartDateString
		{
			get { return m_StartDateString; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string EndDateString
		{
			get { return m_EndDateString; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string StartBusinessDayIntervalString
		{
			get { return m_StartBusinessDayIntervalString; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string EndBusinessDayIntervalString
		{
			get { return m_EndBusinessDayIntervalString; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string ExtendedHoursEndString
		{
			get { return m_ExtendedHoursEndString; }
		}
		[PropertyBag(Types.PropertyBagPropertyTypes.UI)]
		public string DisableExtendedHoursString
		{
			get { return m_DisableExtendedHoursString; }
		}
		#endregion public properties


		#region public methods

		#region overridden methods

		#region protected

		/// <summary>
		/// Casts the generic row to this report's typed row, so a row from any other table throws
		/// InvalidCastException. Columns that can be null are checked before being read, and on
		/// null the field keeps its old value. The other columns are read directly.
		/// </summary>
		protected override void FillBaseProperties(System.Data.DataRow dataRow)
		{
			DSBusinessLinePerformanceByQueueReport.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow row;
			row = (DSBusinessLinePerformanceByQueueReport.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow)dataRow;

			if (!row.IsDataSetFileNameNull())	{	this.m_DataSetFileName	= (string)row.DataSetFileName;	}
			this.m_ExcelDistIncludeChart		= (bool)row.ExcelDistIncludeChart;
			if (!row.IsExcelDistFKMailGroupNull())	{   this.m_ExcelDistMailGroupKey	= (Guid)row.ExcelDistFKMailGroup;	}
			this.m_ExcelDistPrintOut			= (bool)row.ExcelDistPrintOut;
			this.m_ExcelDistPrintOutString		= this.getTranslationForBool((bool)row.ExcelDistPrintOut);
			if (!row.IsExcelDistFKMailGroupNull())	{	this.m_ExcelDistMailGroupKey	= (Guid)row.ExcelDistFKMailGroup;	}
			if (!row.IsExcelDistFKMailContactNull())	{	this.m_ExcelDistFKMailContact	= (Guid)row.ExcelDistFKMailContact;	}
			if (!row.IsExcelDistEmailSpecifiedAddressNull())	{	this.m_ExcelDistEmailSpecifiedAddress = (string)row.ExcelDistEmailSpecifiedAddress;	}
			if (!row.IsExcelMailContactNameNull())	{	this.m_ExcelDistMailContactString	= (string)row.ExcelMailContactName;	}
			// The raw state keys are kept as States enums here, and the same keys are translated
			// into text further down.
			this.m_ExcelMailStateKey	= (States)row.ExcelDistFKMailState;
			this.m_ExcelPrintStateKey	= (States)row.ExcelDistFKPrintState;
			if (!row.IsFlatRequestDateNull())
			{	
				this.m_FlatRequestDate			= row.FlatRequestDate;								
				// ToShortDateString formats the date by the current thread culture.
				this.m_FlatRequestDateString	= row.FlatRequestDate.ToShortDateString();			
			}
			this.m_LoginUserName		= row.LoginUserName;
			this.m_OutputLanguageKey	= (Languages)row.FKOutputLanguage;
			this.m_ReportIdentifier		= (ReportIndentifiers)row.FKReport;
			this.m_ReportUniqueID	= row.Pkey;
			if (!row.IsRequestDateNull())
			{	
				this.m_RequestDate			= row.RequestDate;								
				this.m_RequestDateString	= row.RequestDate.ToShortDateString();			
			}
			if (!row.IsScheduleNameNull())	{	this.m_ScheduleName			= (string)row.ScheduleName;	}
			if (!row.IsFKScheduleNull())	{	this.m_ScheduleUniqueID		= (Guid)row.FKSchedule;	}
			this.m_StateKey				= (States)row.FKState;
			this.m_UserKey				= row.FKUser;

			// set UI persistance properties
			Translation.TranslatorBase tb = new Translation.States(this.LanguageCode);
			// The translators use this.LanguageCode, which Load may already have switched to the
			// output language. Calling this method before that switch gives strings in the old
			// language.
			this.m_ExcelMailStateString			= tb.getSingleStringValueForKey(row.ExcelDistFKMailState);
			this.m_ExcelPrintStateString		= tb.getSingleStringValueForKey(row.ExcelDistFKPrintState);
			this.m_ReportStateString			= tb.getSingleStringValueForKey(row.FKState);

			tb = new Translation.LanguageTypes(this.LanguageCode);
			this.m_OutputLanguageString			= tb.getSingleStringValueForKey(row.FKOutputLanguage);

			tb = new Translation.ReportNames(this.LanguageCode);
			this.m_ReportName					= tb.getSingleStringValueForKey(row.FKReport);

			// Marks this item as belonging to the reporting node family.
			this.m_NodeFamily		= NodeFamilies.Reporting;
		}

		#endregion protected

		#endregion overridden methods


		/// <summary>
		/// Returns false when the procedure returns no rows for reportID and leaves the fields
		/// unchanged. Otherwise it fills every field and returns true.
		/// </summary>
		public override bool Load(Guid reportID)
		{
			// fill the db and do the mapping
			DSBusinessLinePerformanceByQueueReport data = new DSBusinessLinePerformanceByQueueReport();;
			Cmds.Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport cmd = new Cmds.Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport();
			cmd.PIn_FKBaseReport = reportID;
			cmd.FillDataSet(data, data.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport.TableName);
			if (data.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport.Rows.Count == 0)
			{
				return false;
			}
			else
			{
				DSBusinessLinePerformanceByQueueReport.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow row;
				// Picks the row whose primary key equals the requested report ID.
				row = data.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport.FindByPkey(reportID);

				// set the private language code of the base class instance
				// so subsquent calls to the LanguageCode property 
				// actually pick thie language code
				if (this.m_UseOutputLanguageToTranslate)
				{
					this.m_langCode = (Languages)row.FKOutputLanguage;
					this.ChangeCulture();
				}

				// Must run after the language switch above so the base translations use the chosen
				// language.
				this.FillBaseProperties((DataRow)row);

				this.m_DisableExtendedHours		= (bool)row.DisableExtendedHours;
				this.m_IncludeDataForFri		= (bool)row.IncludeDataForFri;
				this.m_IncludeDataForMon		= (bool)row.IncludeDataForMon;
				this.m_IncludeDataForSat		= (bool)row.IncludeDataForSat;
				this.m_IncludeDataForSun		= (bool)row.IncludeDataForSun;
				this.m_IncludeDataForThu		= (bool)row.IncludeDataForThu;
				this.m_IncludeDataForTue		= (bool)row.IncludeDataForTue;
				this.m_IncludeDataForWed		= (bool)row.IncludeDataForWed;


				// A null start or end date leaves both the date and its string untouched.
				if (!row.IsStartDateNull())
				{  
					this.m_StartDate			= row.StartDate;  
					this.m_StartDateString		= row.StartDate.ToShortDateString();
				}
				if (!row.IsEndDateNull())
				{  
					this.m_EndDate				= row.EndDate;  
					this.m_EndDateString		= row.EndDate.ToShortDateString();
				}

				// The interval keys are stored as ints and cast back to TimeIntervals.
				this.m_ExtendedHoursEndKey		= (TimeIntervals)row.FKExtendedHoursEnd;
				this.m_StartBusinessDayIntervalKey= (TimeIntervals)row.FKInterval_StartBusinessDay;
				this.m_EndBusinessDayIntervalKey= (TimeIntervals)row.FKInterval_EndBusinessDay;
				this.m_QueueGroupKey				= row.FKQueueGroup;
				this.m_TeamKey					= row.FKTeam;

				// The device names and reporting values are copied without null checks.
				this.m_QueueGroupName			= row.QueueGroupDeviceName;
				this.m_TeamName					= row.TeamDeviceName;


				this.m_QueueGroupReporting		= row.QueueGroupReporting;
				this.m_TeamReporting			= row.TeamReporting;

				//---------------------------------------------------------------------------------
				// UI persistance
				//---------------------------------------------------------------------------------

				// create string representation of days of week to include data for
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Day names come from the resource manager by numeric index. Each included day is
				// followed by a comma and a space.
				if(this.m_IncludeDataForSun){sb.Append(rm.GetString(64));	sb.Append(", ");}
				if(this.m_IncludeDataForMon){sb.Append(rm.GetString(65));	sb.Append(", ");}
				if(this.m_IncludeDataForTue){sb.Append(rm.GetString(66));	sb.Append(", ");}
				if(this.m_IncludeDataForWed){sb.Append(rm.GetString(67));	sb.Append(", ");}
				if(this.m_IncludeDataForThu){sb.Append(rm.GetString(68));	sb.Append(", ");}
				if(this.m_IncludeDataForFri){sb.Append(rm.GetString(69));	sb.Append(", ");}
				if(this.m_IncludeDataForSat){sb.Append(rm.GetString(70));	sb.Append(", ");}
				// When no day is flagged the builder is empty and IncludeDataForDays keeps its
				// previous value.
				if(sb.Length > 0)
				{
					// Cuts the trailing separator. If rm returns "Mon" and "Wed", the builder
					// holds "Mon, Wed, " (10 characters), and Substring(0, 8) gives "Mon, Wed".
					this.m_IncludeDataForDays		= sb.ToString().Substring(0, sb.Length-2);
				}
				// Each interval key is turned into a time-of-day string by the lookup utility for
				// 15-minute intervals.
				this.m_StartBusinessDayIntervalString	= jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)row.FKInterval_StartBusinessDay);
				this.m_EndBusinessDayIntervalString		= jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)row.FKInterval_EndBusinessDay);
				this.m_ExtendedHoursEndString			= jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)row.FKExtendedHoursEnd);
				// The same bool-to-text translation the base class uses for
				// ExcelDistPrintOutString.
				this.m_DisableExtendedHoursString		= this.getTranslationForBool(row.DisableExtendedHours);
				//---------------------------------------------------------------------------------


				return true;
			}
		}


		/// <summary>
		/// Saves the current settings as a new request. Nothing is generated here; the rows are
		/// handed to the data layer.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting data = new DSReporting();
			// Constraint checking is turned off so the base row and the custom row can be added
			// without the data set enforcing keys or relations between them.
			data.EnforceConstraints = false;

			DSReporting.tblReport_BaseRow tbBaseRow = data.tblReport_Base.NewtblReport_BaseRow();
			// The base class builds the base row from the shared report fields. Its Pkey links the
			// custom row below.
			tbBaseRow = base.GetReportBaseRow(data);

			DSReporting.tblReport_Custom_BusinessLinePerformanceByQueueRow row = data.tblReport_Custom_BusinessLinePerformanceByQueue.NewtblReport_Custom_BusinessLinePerformanceByQueueRow();
			row.DisableExtendedHours				= m_DisableExtendedHours;
			row.EndDate								= m_EndDate;
			// This foreign key ties the custom row to the base row in the same data set.
			row.FKBaseReport						= tbBaseRow.Pkey;
			row.FKExtendedHoursEnd					= (int)m_ExtendedHoursEndKey;
			row.FKInterval_EndBusinessDay			= (int)m_EndBusinessDayIntervalKey;
			row.FKInterval_StartBusinessDay			= (int)m_StartBusinessDayIntervalKey;
			row.FKQueueGroup						= this.m_QueueGroupKey;
			row.FKTeam								= this.m_TeamKey;
			row.IncludeDataForFri					= m_IncludeDataForFri;
			row.IncludeDataForMon					= m_IncludeDataForMon;
			row.IncludeDataForSat					= m_IncludeDataForSat;
			row.IncludeDataForSun					= m_IncludeDataForSun;
			row.IncludeDataForThu					= m_IncludeDataForThu;
			row.IncludeDataForTue					= m_IncludeDataForTue;
			row.IncludeDataForWed					= m_IncludeDataForWed;
			// The business-day and extended-hours keys are stored as their int values, matching
			// the casts back in Load.
			row.StartDate							= m_StartDate;

			// The parent base row is added before the custom row that points to it.
			data.tblReport_Base.Rows.Add(tbBaseRow);
			data.tblReport_Custom_BusinessLinePerformanceByQueue.Rows.Add(row);

			// Both rows go to the data layer in one call.
			ReportingDAL.AddCustomBusinessLinePerformanceByQueueReport(data);

		}


		/// <summary>
		/// Runs the report query directly from the current fields. Load or the setters must have
		/// filled them first, because unset keys go in as Guid.Empty and unset dates as
		/// DateTime.MinValue.
		/// </summary>
		public override DataSet Generate()
		{
			Cmds.Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue cmd
				= new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue();

			cmd.queuegroup				= m_QueueGroupKey;
			cmd.Team					= m_TeamKey;
			cmd.Start_date				= m_StartDate;
			cmd.End_Date				= m_EndDate;
			// Interval keys are sent as their int enum values.
			cmd.End_RegDay				= (int)m_EndBusinessDayIntervalKey;
			cmd.Start_RegDay			= (int)m_StartBusinessDayIntervalKey;
			// Convert.ToInt32 maps true to 1 and false to 0. Boolan carries the
			// disable-extended-hours flag.
			cmd.Boolan					= Convert.ToInt32(m_DisableExtendedHours);
			cmd.ExtendedEnd				= (int)m_ExtendedHoursEndKey;
			cmd.IncludeDataForMon		= Convert.ToInt32(m_IncludeDataForMon);
			cmd.IncludeDataForTue		= Convert.ToInt32(m_IncludeDataForTue);
			cmd.IncludeDataForWed		= Convert.ToInt32(m_IncludeDataForWed);
			cmd.IncludeDataForThu		= Convert.ToInt32(m_IncludeDataForThu);
			cmd.IncludeDataForFri		= Convert.ToInt32(m_IncludeDataForFri);
			cmd.IncludeDataForSat		= Convert.ToInt32(m_IncludeDataForSat);
			cmd.IncludeDataForSun		= Convert.ToInt32(m_IncludeDataForSun);
			// The result is whatever data set the stored procedure command returns.
			return cmd.ExecuteDataSet();
		}

		#endregion public methods

	}
}
