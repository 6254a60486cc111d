/*
 * Holds the settings of one queue-group performance-by-queue report request. It loads them from a
 * stored row, saves them as a new request and runs the report query. Load reads a single typed row
 * by report key and fills the shared base fields through FillBaseProperties. It then copies this
 * report's own columns and builds the display strings shown through the UI-tagged properties.
 * SubmitForGeneration writes the current fields as a base row plus a linked detail row, and
 * Generate runs one of two stored-procedure commands with those same fields.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Text;

using jaltaRen.Lookup;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	/// <summary>
	/// Implements IDateRange through StartDate and EndDate. The end date lives in two fields:
	/// m_RealEndDate is what is saved and queried, while m_EndDate is the value that is displayed.
	/// </summary>
	public class ReportCustomDalnoTroQueueGroupPerformanceByQueue : ReportBase, IDateRange 
	{
		private DateTime		m_StartDate;
		private DateTime		m_EndDate;
		/// <summary>
		/// End date as stored in the row or as last set through EndDate. Submission and both
		/// generate commands read this field, never m_EndDate.
		/// </summary>
		private DateTime		m_RealEndDate;
		private bool			m_IncludeDataForMon;
		private bool			m_IncludeDataForTue;
		private bool			m_IncludeDataForWed;
		private bool			m_IncludeDataForThu;
		private bool			m_IncludeDataForFri;
		private bool			m_IncludeDataForSat;
		private bool			m_IncludeDataForSun;
		private bool			m_OverMidnight;
		private Guid			m_QueueGroupKey;
		/// <summary>
		/// Interval keys that bound the time of day; they are saved and passed to the commands as
		/// their int values.
		/// </summary>
		private TimeIntervals	m_LowTimeIntervalKey;
		private TimeIntervals	m_HighTimeIntervalKey;
		private string			m_Reporting;

		/// <summary>
		/// Display strings filled only by Load. Each stays null until then, except
		/// m_IncludeDataForDays, which starts empty and stays empty when no day flag is set.
		/// </summary>
		string		m_OverMidnightString;
		string		m_HighTimeIntervalString;
		string		m_LowTimeIntervalString;
		string		m_StartDateString;
		string		m_EndDateString;
		string		m_QueueGroupName;
		string		m_IncludeDataForDays = String.Empty;

		#region Constructors

		public ReportCustomDalnoTroQueueGroupPerformanceByQueue (Languages languageCode):base(languageCode)
		{
		}

		public ReportCustomDalnoTroQueueGroupPerformanceByQueue () :base()
		{
		}
		#endregion
		#region UI Properties
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get
			{
				// Always empty, because the queue group name is reported as the device instead.
				return String.Empty;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get
			{
				// Same value as QueueGroupName; Load fills it from the row's DeviceName column.
				return m_QueueGroupName;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public string QueueGroupName
		{
			get
			{
				return m_QueueGroupName;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public string LowTimeIntervalString
		{
			get
			{
				return m_LowTimeIntervalString;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public string HighTimeIntervalString
		{
			get
			{
				return m_HighTimeIntervalString;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public string StartDateString
		{
			get
			{
				return m_StartDateString;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public string EndDateString
		{
			get
			{
				return m_EndDateString;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public string OverMidnightString
		{
			get
			{
				return m_OverMidnightString;
			}
		}
		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public string IncludeDataForDays
		{
			get
			{
				return m_IncludeDataForDays;
			}
		}

		[PropertyBag (Types.PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get
			{
				return m_Reporting;
			}
		}
		#endregion
		#region Properties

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
				// Setting EndDate resets both fields, so the caller's value replaces any one-day
				// shift Load applied and is the value that gets submitted.
				m_EndDate = value;
				m_RealEndDate = value;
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

		public bool OverMidnight
		{
			get
			{
				return m_OverMidnight;
			}
			set
			{
				m_OverMidnight = value;
			}
		}

		public Guid QueueGroupKey
		{
			get
			{
				return m_QueueGroupKey;
			}
			set
			{
				m_QueueGroupKey = value;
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
		#region Base Methods Impelemntation

		protected override void FillBaseProperties(DataRow dataRow)
		{
			// The cast needs this report's typed row; any other row type throws
			// InvalidCastException. Nullable columns are guarded by their Is...Null checks and
			// leave the field unchanged when null, while the other columns are read directly.
			DSDalnoTroQueueGroupPerformanceByQueueReport.proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow r = (DSDalnoTroQueueGroupPerformanceByQueueReport.proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow)dataRow;
			if (!r.IsDataSetFileNameNull()) 
			{
				this.m_DataSetFileName = r.DataSetFileName; 
			}
			this.m_ExcelDistIncludeChart = r.ExcelDistIncludeChart;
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
			this.m_ExcelDistPrintOut = r.ExcelDistPrintOut;
			// Stores both the flag and its translated text, so the UI string matches the stored
			// value.
			this.m_ExcelDistPrintOutString = getTranslationForBool(r.ExcelDistPrintOut);
			if (!r.IsExcelMailGroupNameNull()) 
			{ 
				m_ExcelMailGroupName	= r.ExcelMailGroupName; 
			}
			if (!r.IsExcelMailContactNameNull()) 
			{ 
				m_ExcelDistMailContactString	= r.ExcelMailContactName;
			}
			// State, language and report columns are cast straight to their enums without range
			// checks.
			this.m_ExcelMailStateKey	= (States) r.ExcelDistFKMailState;
			this.m_ExcelPrintStateKey	= (States) r.ExcelDistFKPrintState;
			if (!r.IsFlatRequestDateNull()) 
			{ 
				this.m_FlatRequestDate			= r.FlatRequestDate;
				this.m_FlatRequestDateString	= r.FlatRequestDate.ToShortDateString();
			}
			this.m_LoginUserName		= r.LoginUserName;
			this.m_OutputLanguageKey	= (Languages) r.FKOutputLanguage;
			this.m_ReportIdentifier		= (ReportIndentifiers) r.FKReport;
			this.m_ReportUniqueID		= r.Pkey;
			if (!r.IsRequestDateNull()) 
			{ 
				this.m_RequestDate			= r.RequestDate ;
				this.m_RequestDateString	= r.RequestDate.ToShortDateString() ;
			}
			if (!r.IsScheduleNameNull()) 
			{ 
				this.m_ScheduleName	= r.ScheduleName; 
			}
			if (!r.IsFKScheduleNull()) 
			{ 
				this.m_ScheduleUniqueID	= r.FKSchedule;
            }
			this.m_StateKey				= (States) r.FKState;
			this.m_UserKey				= r.FKUser;

			// One translator per lookup kind, each built for LanguageCode, turns the row's numeric
			// keys into display text. The same variable is reused for each kind.
			Lookup.Translation.TranslatorBase tb = new Lookup.Translation.States(this.LanguageCode);
			this.m_ExcelMailStateString		= tb.getSingleStringValueForKey(r.ExcelDistFKMailState);
			this.m_ExcelPrintStateString	= tb.getSingleStringValueForKey(r.ExcelDistFKPrintState);
			this.m_ReportStateString		= tb.getSingleStringValueForKey(r.FKState);
			tb	= new Lookup.Translation.LanguageTypes(this.LanguageCode);
			this.m_OutputLanguageString	= tb.getSingleStringValueForKey (r.FKOutputLanguage);

			tb = new Lookup.Translation.ReportNames(this.LanguageCode);
			this.m_ReportName = tb.getSingleStringValueForKey(r.FKReport);
			this.m_NodeFamily = NodeFamilies.CustomDalnoTroQueueGroupPerformanceByQueueReport;

		}

		/// <summary>
		/// Returns false when the procedure returns no row for reportID; otherwise it fills every
		/// field and returns true. The row is then looked up by a primary key equal to reportID.
		/// </summary>
		public override bool Load(Guid reportID)
		{
			DSDalnoTroQueueGroupPerformanceByQueueReport ds		= new DSDalnoTroQueueGroupPerformanceByQueueReport();
			Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport cmd	= new Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport();
			cmd.PIn_FKBaseReport = reportID;
			// FillDataSet loads the result into the dataset's table by name, and the Rows.Count
			// check below tells whether any row came back.
			cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.TableName);

			if (ds.proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.Rows.Count == 0)
				return false;
			else
			{

				DSDalnoTroQueueGroupPerformanceByQueueReport.proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow r = ds.proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.FindByPkey(reportID);
				// The language is switched before FillBaseProperties and the strings built below,
				// so every translation and short date string produced afterwards is made after the
				// switch to the report's output language.
				if (this.m_UseOutputLanguageToTranslate) 
				{	this.m_langCode = (Languages) r.FKOutputLanguage;
					this.ChangeCulture (); 
				}
				this.FillBaseProperties(r);
				if (!r.IsStartDateNull()) 
				{ 
					this.m_StartDate		= r.StartDate;
					this.m_StartDateString	= r.StartDate.ToShortDateString(); 
				}

				// Read before the end date because the end-date block below depends on this flag.
				this.m_OverMidnight = r.OverMidnight;

				if (!r.IsEndDateNull()) 
				{
					this.m_RealEndDate = r.EndDate; 
					this.m_EndDate = r.EndDate;
					
					// Example: a stored end of 10 March with OverMidnight set gives m_EndDate and
					// EndDateString of 11 March, while m_RealEndDate keeps 10 March.
					if (this.m_OverMidnight)
						this.m_EndDate = this.m_EndDate.AddDays(1);

					this.m_EndDateString	= this.m_EndDate.ToShortDateString(); 
				}
				this.m_IncludeDataForFri = r.IncludeDataForFri;
				this.m_IncludeDataForMon = r.IncludeDataForMon;
				this.m_IncludeDataForSat = r.IncludeDataForSat;
				this.m_IncludeDataForSun = r.IncludeDataForSun;
				this.m_IncludeDataForThu = r.IncludeDataForThu;
				this.m_IncludeDataForTue = r.IncludeDataForTue;
				this.m_IncludeDataForWed = r.IncludeDataForWed;
				this.m_QueueGroupKey = r.FKQueueGroup;
				this.m_QueueGroupName = r.DeviceName;
				this.m_HighTimeIntervalKey = (TimeIntervals) r.FKHighTimeInterval;
				this.m_LowTimeIntervalKey = (TimeIntervals) r.FKLowTimeInterval;
				this.m_Reporting = r.Reporting;

				// Appends one resource string for each set flag, checked from Sunday to Saturday,
				// each followed by ", ". Example: with only Mon and Fri set, it appends the
				// strings for 65 and 69 as "x, y, ", and the trim below leaves "x, y".
				StringBuilder sb = new StringBuilder();
				if (this.m_IncludeDataForSun) 
				{ 
					sb.Append(this.rm.GetString(64));  
					sb.Append(", ");
				}
				if (this.m_IncludeDataForMon) 
				{ 
					sb.Append(this.rm.GetString(65));  
					sb.Append(", ");
				}
				if (this.m_IncludeDataForTue) 
				{ 
					sb.Append(this.rm.GetString(66));  
					sb.Append(", ");
				}
				if (this.m_IncludeDataForWed) 
				{ 
					sb.Append(this.rm.GetString(67));  
					sb.Append(", ");
				}
				if (this.m_IncludeDataForThu) 
				{ 
					sb.Append(this.rm.GetString(68));  
					sb.Append(", ");
				}
				if (this.m_IncludeDataForFri) 
				{ 
					sb.Append(this.rm.GetString(69));  
					sb.Append(", ");
				}
				if (this.m_IncludeDataForSat) 
				{ 
					sb.Append(this.rm.GetString(70));  
					sb.Append(", ");
				}

				// Runs only when something was appended, so the Length - 2 cut never goes
				// negative; it drops the trailing separator.
				if (sb.Length > 0) 
				{ 
					this.m_IncludeDataForDays = sb.ToString().Substring(0, sb.Length - 2); 
				}

                
				//get the translation values
				this.m_OverMidnightString		= getTranslationForBool (r.OverMidnight);
				// The high label is built from the key plus one, while the low label uses its own
				// key, so the two bounds are formatted from different interval numbers.
				this.m_HighTimeIntervalString	= Lookup.Utility.CreateTimeStringFor15MinInterval(r.FKHighTimeInterval + 1);
				this.m_LowTimeIntervalString	= Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)r.FKLowTimeInterval);


				return true;
			}
		}

		
		public override void SubmitForGeneration()
		{
			// Constraint checks are turned off so the base and detail rows can be added without
			// the typed dataset validating them.
			DSReporting ds = new DSReporting();
			ds.EnforceConstraints = false;
			DSReporting.tblReport_BaseRow brRow = GetReportBaseRow(ds);

			// The detail row is linked to the base row through FKBaseReport = brRow.Pkey. The base
			// row is added first, then the detail row, and both reach the data layer in one
			// dataset.
			DSReporting.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow fvqiRow = ds.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue.NewtblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow();
			
			fvqiRow.StartDate = this.m_StartDate;
			// This saves m_RealEndDate, the end date as stored or as last set through EndDate, not
			// the display date that Load moves one day forward with the over-midnight flag set.
			fvqiRow.EndDate = this.m_RealEndDate;
			fvqiRow.IncludeDataForFri = this.m_IncludeDataForFri;
			fvqiRow.IncludeDataForMon =	this.m_IncludeDataForMon;
			fvqiRow.IncludeDataForSat = this.m_IncludeDataForSat;
			fvqiRow.IncludeDataForSun = this.m_IncludeDataForSun;
			fvqiRow.IncludeDataForThu = this.m_IncludeDataForThu;
			fvqiRow.IncludeDataForTue = this.m_IncludeDataForTue;
			fvqiRow.IncludeDataForWed = this.m_IncludeDataForWed;
			fvqiRow.OverMidnight = this.m_OverMidnight;
			fvqiRow.FKQueueGroup = this.m_QueueGroupKey;
			fvqiRow.FKHighTimeInterval = (int)m_HighTimeIntervalKey;
			fvqiRow.FKLowTimeInterval = (int)m_LowTimeIntervalKey;
			fvqiRow.FKBaseReport = brRow.Pkey;
			ds.tblReport_Base.Rows.Add (brRow);
			ds.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue.Rows.Add(fvqiRow);

			ReportingDAL.AddCustomDalnoTroQueueGroupPerformanceByQueueReport(ds);
		}

		/// <summary>
		/// Both commands take identical parameters, so m_OverMidnight alone picks the procedure:
		/// true runs GenerateNormal, false runs GenerateOverMidnight.
		/// </summary>
		public override DataSet Generate()
		{
			if (this.m_OverMidnight)
			{			
				return GenerateNormal();
			}
			else
			{
				return GenerateOverMidnight();
			}
		}

		/// <summary>
		/// Queries with m_RealEndDate rather than the display end date, and passes the queue group
		/// key as the device parameter.
		/// </summary>
		private DataSet GenerateNormal()
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue();
			cmd.PIn_FKDevice = this.m_QueueGroupKey;
			cmd.PIn_StartDate = this.m_StartDate;
			cmd.PIn_EndDate = this.m_RealEndDate;
			cmd.PIn_IncludeDataForMon = this.m_IncludeDataForMon;
			cmd.PIn_IncludeDataForTue = this.m_IncludeDataForTue;
			cmd.PIn_IncludeDataForWed = this.m_IncludeDataForWed;
			cmd.PIn_IncludeDataForThu = this.m_IncludeDataForThu;
			cmd.PIn_IncludeDataForFri = this.m_IncludeDataForFri;
			cmd.PIn_IncludeDataForSat = this.m_IncludeDataForSat;
			cmd.PIn_IncludeDataForSun = this.m_IncludeDataForSun;
			cmd.PIn_FKHighTimeInterval = (int)this.m_HighTimeIntervalKey;
			cmd.PIn_FKLowTimeInterval = (int)this.m_LowTimeIntervalKey;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Takes the same inputs as GenerateNormal; only the command type differs.
		/// </summary>
		private DataSet GenerateOverMidnight()
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight();
			cmd.PIn_FKDevice = this.m_QueueGroupKey;
			cmd.PIn_StartDate = this.m_StartDate;
			cmd.PIn_EndDate = this.m_RealEndDate;
			cmd.PIn_IncludeDataForMon = this.m_IncludeDataForMon;
			cmd.PIn_IncludeDataForTue = this.m_IncludeDataForTue;
			cmd.PIn_IncludeDataForWed = this.m_IncludeDataForWed;
			cmd.PIn_IncludeDataForThu = this.m_IncludeDataForThu;
			cmd.PIn_IncludeDataForFri = this.m_IncludeDataForFri;
			cmd.PIn_IncludeDataForSat = this.m_IncludeDataForSat;
			cmd.PIn_IncludeDataForSun = this.m_IncludeDataForSun;
			cmd.PIn_FKHighTimeInterval = (int)this.m_HighTimeIntervalKey;
			cmd.PIn_FKLowTimeInterval = (int)this.m_LowTimeIntervalKey;
			return cmd.ExecuteDataSet();
		}
		#endregion
	}
}
