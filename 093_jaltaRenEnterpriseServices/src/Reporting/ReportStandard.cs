/*
 * Holds the settings of a standard report (date range, included weekdays, a window of time
 * intervals, device and period interval) and moves them between the database and the reporting
 * data layer. Load reads one row by report key through a stored-procedure command and passes it to
 * FillBaseProperties for the shared report fields. It then fills its own fields and builds
 * translated display strings for the UI properties. SubmitForGeneration writes a base row and a
 * standard row linked by the base row's key, and Generate passes the stored settings to
 * ReportingDAL to run the report. Two end dates are kept: m_EndDate, which Load moves forward a
 * day when OverMidnight is set and uses for display, and m_RealEndDate, the unshifted value that
 * saving and running use.
 */
using System;
using System.Data;
using System.Text;

using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.DataAccess.Commands.Reporting;

using jaltaRen.EventLogger.ClientEventLogger;

using Languages = jaltaRen.Lookup.Languages;
using PeriodIntervals = jaltaRen.BAL.PeriodIntervals;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using States = jaltaRen.Lookup.States;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ReportStandard : ReportBase
        , IDateRange
	{
		#region Member Variables
		private DateTime   m_StartDate;
		private DateTime   m_EndDate;
		/// <summary>
		/// The end date exactly as stored or as last set through EndDate, never shifted for
		/// OverMidnight; SubmitForGeneration and Generate read this one, not m_EndDate.
		/// </summary>
		private DateTime       m_RealEndDate;
		/// <summary>
		/// Day filters for the report; Load also joins the set days, in Sunday-to-Saturday order,
		/// into m_IncludeDataForDays.
		/// </summary>
		private bool       m_IncludeDataForMon;
		private bool       m_IncludeDataForTue;
		private bool       m_IncludeDataForWed;
		private bool       m_IncludeDataForThu;
		private bool       m_IncludeDataForFri;
		private bool       m_IncludeDataForSat;
		private bool       m_IncludeDataForSun;
		private bool       m_OverMidnight;
		private Guid       m_DeviceKey;
		private DeviceTypes    m_DeviceType;
		/// <summary>
		/// Starts as empty so MediaServerName returns an empty string rather than null when the row
		/// has no media server name.
		/// </summary>
		private string         m_MediaServerName             = string.Empty;
		private string         m_FirstName;
		private string         m_LastName;
		/// <summary>
		/// Low and high ends of the time window; Load turns them into display strings, passing the
		/// high key plus one.
		/// </summary>
		private TimeIntervals  m_LowTimeIntervalKey;
		private TimeIntervals  m_HighTimeIntervalKey;
		private PeriodIntervals   m_ReportPeriodIntervalKey;
		private string         m_Reporting;
		private string         m_OverMidnightString;
		private string         m_HighTimeIntervalString;
		private string         m_LowTimeIntervalString;
		private string         m_StartDateString;
		private string         m_EndDateString;
		private string         m_DeviceTypeString;
		private string         m_DeviceName;
		/// <summary>
		/// Stays empty when no weekday flag is set, because Load only assigns it when at least one
		/// day was appended.
		/// </summary>
		private string         m_IncludeDataForDays          = string.Empty;
		private string         m_ReportPeriodIntervalString  = string.Empty;
		#endregion

        /// <summary>
        /// This constructor will be called when generating reports.
        /// </summary>
        public ReportStandard(Languages languageCode) : base(languageCode)
        {

        }
		/// <summary>
		/// Only this constructor sets the report type to Standard; the language constructor leaves
		/// m_ReportType as the base class sets it.
		/// </summary>
		public ReportStandard() : base()
        {
        
			m_ReportType = RDL.ReportTypes.Standard;
		}

        #region Public Properties

        #region UI
        /// <summary>
        /// The UI string properties are read-only and are filled only by Load, so before Load they
        /// return null, or empty for the three fields with empty defaults.
        /// </summary>
        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public override string DeviceName
        {
            // Either "LastName, FirstName" or just the first name when the row's LastName is null;
            // for example last name "L" and first name "F" give "L, F".
            get { return m_DeviceName; }
        }
        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string LowTimeIntervalString
        {
            // Time text for the low interval key as passed to the lookup utility.
            get { return m_LowTimeIntervalString; }
        }
        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string HighTimeIntervalString
        {
            // Time text for the interval one past the high key, as computed in Load.
            get { return m_HighTimeIntervalString; }
        }

        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string StartDateString
        {
            get { return m_StartDateString; }
        }

        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string EndDateString
        {
            // Shows m_EndDate, which is one day later than the stored end date when OverMidnight
            // was set at load time.
            get { return m_EndDateString; }
        }
        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string ReportPeriodIntervalString
        {
            get { return m_ReportPeriodIntervalString; }
        }

        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string DeviceTypeString
        {
            get { return m_DeviceTypeString; }
        }

        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string OverMidnightString
        {
            get { return m_OverMidnightString; }
        }

        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public string IncludeDataForDays
        {
            get { return m_IncludeDataForDays; }
        }

        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public override string Reporting
        {
            get { return m_Reporting; }
        }

        [PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
        public override string MediaServerName
        {
            get { return m_MediaServerName; }
        }

        /// <summary>
        /// Stays unset after Load when the row's LastName is null, while FirstName is always copied
        /// from the row.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }
        #endregion

        public DateTime StartDate
		{
			get {return m_StartDate;}
			set {m_StartDate = value;}
		}
		public DateTime EndDate
		{
			get {return m_EndDate;}
			// Setting EndDate writes both fields, so after a set the display date and the real
			// date agree again even if Load had shifted m_EndDate.
			set {m_EndDate = value; m_RealEndDate = value;}
		}	

		public bool IncludeDataForMon
		{
			get {return m_IncludeDataForMon;}
			set {m_IncludeDataForMon = value;}
		}

		public bool IncludeDataForTue
		{
			get {return m_IncludeDataForTue;}
			set {m_IncludeDataForTue = value;}
		}

		public bool IncludeDataForWed
		{
			get {return m_IncludeDataForWed;}
			set {m_IncludeDataForWed = value;}
		}

		public bool IncludeDataForThu
		{
			get {return m_IncludeDataForThu;}
			set {m_IncludeDataForThu = value;}
		}

		public bool IncludeDataForFri
		{
			get {return m_IncludeDataForFri;}
			set {m_IncludeDataForFri = value;}
		}

		public bool IncludeDataForSat
		{
			get {return m_IncludeDataForSat;}
			set {m_IncludeDataForSat = value;}
		}

		public bool IncludeDataForSun
		{
			get {return m_IncludeDataForSun;}
			set {m_IncludeDataForSun = value;}
		}

		/// <summary>
		/// Changing this after Load does not shift or unshift m_EndDate; only Load applies the
		/// extra day.
		/// </summary>
		public bool OverMidnight
		{
			get {return m_OverMidnight;}
			set {m_OverMidnight = value;}
		}

		public Guid DeviceKey
		{
			get {return m_DeviceKey;}
			set {m_DeviceKey = value;}
		}

		public DeviceTypes DeviceType
		{
			get {return m_DeviceType;}
			set {m_DeviceType = value;}
		}

		public TimeIntervals LowTimeIntervalKey
		{
			get {return m_LowTimeIntervalKey;}
			set {m_LowTimeIntervalKey = value;}
		}

		public TimeIntervals HighTimeIntervalKey
		{
			get {return m_HighTimeIntervalKey;}
			set {m_HighTimeIntervalKey = value;}
		}

        /// <summary>
        /// This is needed for the work throughput report
        /// </summary>
		public PeriodIntervals ReportPeriodIntervalKey
		{
            // Keeps its default when the row's period interval column is null, and
            // SubmitForGeneration writes it as an int either way.
            get { return m_ReportPeriodIntervalKey; }
            set { m_ReportPeriodIntervalKey = value; }
		}
		
		#endregion

		#region PFBaseMemberOverride
		/// <summary>
		/// Casts the generic row to the typed stored-procedure row, so any other row type throws an
		/// InvalidCastException. Columns guarded by a null check keep their earlier values when
		/// null; the rest are read directly.
		/// </summary>
		protected override void FillBaseProperties(System.Data.DataRow dataRow)
		{ 
			DSStandardReport.proc_ReportingService_GetSingleStandardReportRow row = 
				(DSStandardReport.proc_ReportingService_GetSingleStandardReportRow)dataRow;

			if(!row.IsDataSetFileNameNull()) m_DataSetFileName = row.DataSetFileName;

			m_ExcelDistIncludeChart	=  row.ExcelDistIncludeChart;

			if(!row.IsExcelDistFKMailGroupNull()) 		
				m_ExcelDistMailGroupKey = row.ExcelDistFKMailGroup;
            if (!row.IsExcelDistFKMailContactNull())
                m_ExcelDistFKMailContact = row.ExcelDistFKMailContact;
			if(!row.IsExcelDistEmailSpecifiedAddressNull()) 		
				m_ExcelDistEmailSpecifiedAddress = row.ExcelDistEmailSpecifiedAddress;

			m_ExcelDistPrintOut			=  row.ExcelDistPrintOut;	  
			// Stores the print-out flag both as a bool and as its translated yes/no style text.
			m_ExcelDistPrintOutString   = getTranslationForBool(row.ExcelDistPrintOut);
			
            if (!row.IsExcelMailGroupNameNull())
                m_ExcelMailGroupName = row.ExcelMailGroupName;
            if (!row.IsExcelMailContactNameNull())
                m_ExcelDistMailContactString = row.ExcelMailContactName;
			
			// The mail and print state keys are cast straight from the row's integers with no
			// range check.
			m_ExcelMailStateKey         =  (States)row.ExcelDistFKMailState;	  
			m_ExcelPrintStateKey		=  (States)row.ExcelDistFKPrintState;
		
			if(!row.IsFlatRequestDateNull()) 
			{
				m_FlatRequestDate	=  row.FlatRequestDate;
				m_FlatRequestDateString = row.FlatRequestDate.ToShortDateString();
			}

			m_LoginUserName			 =  row.LoginUserName;
			m_OutputLanguageKey		 =  (jaltaRen.Lookup.Languages)row.FKOutputLanguage;
			m_ReportIdentifier       =  (ReportIndentifiers)row.FKReport;		  
			m_ReportUniqueID         =  row.Pkey;
			
			if(!row.IsRequestDateNull()) 
			{
				m_RequestDate = row.RequestDate;
				m_RequestDateString      =  row.RequestDate.ToShortDateString();
			}

			if(!row.IsScheduleNameNull()) 
				m_ScheduleName           =  row.ScheduleName;

			if(!row.IsFKScheduleNull())   
				m_ScheduleUniqueID       =  row.FKSchedule;   
			
			m_StateKey						=  (States)row.FKState;		  
			m_UserKey                       =  row.FKUser;
			m_NodeFamily					=  (NodeFamilies)row.FKNodeFamily;

			// State, language and report name texts are looked up in the current language through
			// one translator variable, replaced for each lookup table.
			TranslatorBase trans = new 	jaltaRen.Lookup.Translation.States(this.LanguageCode);

			m_ExcelMailStateString = trans.getSingleStringValueForKey(row.ExcelDistFKMailState);
			m_ExcelPrintStateString = trans.getSingleStringValueForKey(row.ExcelDistFKPrintState);
			m_ReportStateString = trans.getSingleStringValueForKey(row.FKState);
			
			trans = new 	jaltaRen.Lookup.Translation.LanguageTypes(this.LanguageCode);
			
			m_OutputLanguageString  = trans.getSingleStringValueForKey(row.FKOutputLanguage);
		
			// The report name is translated only when the row has no flexible report key;
			// otherwise only the flexible report identifier is stored and m_ReportName is left as
			// it was.
			if(row.FKFlexibleReport.Equals(System.Guid.Empty) ) {
				trans = new jaltaRen.Lookup.Translation.ReportNames(this.LanguageCode);
				m_ReportName = trans.getSingleStringValueForKey(row.FKReport);
			}
			else
                m_FlexibleReportIdentifier = row.FKFlexibleReport ;
		}
		#endregion

		/// <summary>
		/// When a distribution is set to be automatically applied, we have to
		/// set just the proper data fields, but we won't have the reports tables
		/// data to add to the report we are using to generate the distribution.
		/// </summary>
		public void SetFieldsForAutoDistribution(Guid deviceKey, DeviceTypes deviceType, 
		                                         String emailAddress, States emailState,
                                                 jaltaRen.Lookup.Languages langCode)
		{
			// Sets only these five fields and leaves every other field, including the dates and
			// day flags, at its current value.
			m_DeviceKey									 = deviceKey;
			m_DeviceType							  	 = deviceType;
			m_ExcelDistEmailSpecifiedAddress					 = emailAddress;
			m_ExcelMailStateKey							 = emailState;
			m_OutputLanguageKey							 = langCode;
		}

        /// <summary>
        /// Returns false and marks the report Failed when no standard report row exists for
        /// reportID; otherwise fills all fields and returns true.
        /// </summary>
        public override bool Load(Guid reportID)
		{
			DSStandardReport ds = new DSStandardReport();

			Cmd_proc_ReportingService_GetSingleStandardReport returnCmd = new 
				Cmd_proc_ReportingService_GetSingleStandardReport();

			returnCmd.PIn_FKBaseReport = reportID;

			// Constraint checking is turned off so the fill can load the procedure's result
			// without the typed dataset rejecting it on key or null rules.
			ds.EnforceConstraints = false;
			returnCmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleStandardReport.TableName);

			if (ds.proc_ReportingService_GetSingleStandardReport.Rows.Count == 0)
			{
				//By not throwing an exception we can at least send back
				//the base data so the report state can be set to failed.
				m_StateKey = States.Failed;
				// Keeps the key so the caller can still identify which report to mark as failed.
				m_ReportUniqueID = reportID;

				ClientEventLogger.GetInstance().LogError("Loading StandardReport Failure.  There does not appear to be a row in the standard report table for this report. This indicates bad data and this report can NOT be proccessed.  Setting the state to FAILED.", "StandardReport.Loading - FAILURE");
				return false;
			}
			else // We should have some valid data
			{
				// Takes the row whose Pkey equals reportID from the filled table.
				DSStandardReport.proc_ReportingService_GetSingleStandardReportRow row = 
					ds.proc_ReportingService_GetSingleStandardReport.FindByPkey(reportID);

                // The output language is applied before FillBaseProperties and the later
                // translations, so their texts come out in the report's output language.
                if (this.m_UseOutputLanguageToTranslate)
                {
                    this.m_langCode = (Languages)row.FKOutputLanguage;
                    this.ChangeCulture();
                }

				FillBaseProperties(row);

				if(!row.IsStartDateNull()) 
				{
					m_StartDate = row.StartDate;
					m_StartDateString = row.StartDate.ToShortDateString();
				}

				m_OverMidnight									= row.OverMidnight;
				if(!row.IsEndDateNull()) 
				{
					m_RealEndDate									= row.EndDate;
					m_EndDate										= row.EndDate;
					// With OverMidnight set, the display end date is the stored end date plus one
					// day, while m_RealEndDate keeps the stored value.
					if(m_OverMidnight) 
						m_EndDate = m_EndDate.AddDays(1);

					m_EndDateString									= m_EndDate.ToShortDateString();
				}

				m_IncludeDataForFri								= row.IncludeDataForFri;
				m_IncludeDataForMon								= row.IncludeDataForMon;
				m_IncludeDataForSat								= row.IncludeDataForSat;
				m_IncludeDataForSun								= row.IncludeDataForSun;
				m_IncludeDataForThu								= row.IncludeDataForThu;
				m_IncludeDataForTue								= row.IncludeDataForTue;
				m_IncludeDataForWed								= row.IncludeDataForWed;

				// The device key falls back to Guid.Empty when the column is null, and
				// SubmitForGeneration writes that value back as is.
				if(row.IsNull("FKDevice") == true)
					m_DeviceKey									= System.Guid.Empty;
				else
					m_DeviceKey									= row.FKDevice;
				
				m_DeviceType									= (DeviceTypes)row.FKDeviceType;
				m_FirstName										= row.FirstName;

				if(row.IsNull("LastName") == true)
					m_DeviceName								= m_FirstName;
				else
				{
					m_DeviceName								= row.LastName + ", " + row.FirstName;
                    m_LastName                                  = row.LastName;
				}
				m_HighTimeIntervalKey							= (TimeIntervals)row.FKHighTimeInterval;
				m_LowTimeIntervalKey							= (TimeIntervals)row.FKLowTimeInterval;

				if(!row.IsFKReportPeriodIntervalNull()) 
					m_ReportPeriodIntervalKey       = (PeriodIntervals)row.FKReportPeriodInterval;

				if (row.IsNull("MediaServerName") == false)
					m_MediaServerName								= row.MediaServerName;

				m_Reporting										= row.Reporting;
				
				StringBuilder sb = new StringBuilder();

                // Weekday names use m_langCode directly, while the other translators in this
                // method use LanguageCode.
                TranslatorBase trans = new Weekdays(this.m_langCode);

				// Weekday keys run from 1 for Sunday to 7 for Saturday, so the text always lists
				// days in that order.
				if(this.m_IncludeDataForSun)
				{
                    sb.Append(trans.getSingleStringValueForKey(1));
					sb.Append(", ");
				}
				if(this.m_IncludeDataForMon)
				{
                    sb.Append(trans.getSingleStringValueForKey(2));
					sb.Append(", ");
				}
				if(this.m_IncludeDataForTue)
				{
					sb.Append(trans.getSingleStringValueForKey(3));
					sb.Append(", ");
				}
				if(this.m_IncludeDataForWed)
				{
					sb.Append(trans.getSingleStringValueForKey(4));
					sb.Append(", ");
				}
				if(this.m_IncludeDataForThu)
				{
					sb.Append(trans.getSingleStringValueForKey(5));
					sb.Append(", ");
				}
				if(this.m_IncludeDataForFri)
				{
					sb.Append(trans.getSingleStringValueForKey(6));
					sb.Append(", ");
				}
				if(this.m_IncludeDataForSat)
				{
					sb.Append(trans.getSingleStringValueForKey(7));
					sb.Append(", ");
				}

				// Removes the trailing ", " left by the last appended day; for example Monday and
				// Wednesday give "Mon, Wed, " and the last two characters are cut.
				if(sb.Length > 0)
					m_IncludeDataForDays = sb.ToString().Substring(0, sb.Length - 2);
				
				m_OverMidnightString							= getTranslationForBool(row.OverMidnight);
				// The high key is passed as an int plus one, so the high string is the time text
				// of the next interval; the low key is passed unchanged.
				m_HighTimeIntervalString						= jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(row.FKHighTimeInterval + 1);
				m_LowTimeIntervalString							= jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)row.FKLowTimeInterval);
				
				trans = new 	jaltaRen.Lookup.Translation.ReportPeriodInterval(this.LanguageCode);
				

				// Left as an empty string when the row has no period interval.
				if(!row.IsFKReportPeriodIntervalNull())			
					m_ReportPeriodIntervalString  =  trans.getSingleStringValueForKey(row.FKReportPeriodInterval); 
							  
				trans = new 	jaltaRen.Lookup.Translation.DeviceTypes(this.LanguageCode);
				// Device type text is translated from the raw integer key, not from the cast enum
				// field.
				m_DeviceTypeString								= trans.getSingleStringValueForKey(row.FKDeviceType);
			}
			return true;
		}

		/// <summary>
		/// Builds the shared base row through GetReportBaseRow and a standard row pointing to it
		/// through FKBaseReport, then hands both to the data layer in one dataset.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting ds = new DSReporting();
			ds.EnforceConstraints = false;

			DSReporting.tblReport_BaseRow baseRow = GetReportBaseRow(ds);

			DSReporting.tblReport_StandardRow stdRow = ds.tblReport_Standard.NewtblReport_StandardRow();

			stdRow.StartDate									= this.m_StartDate;
			// This writes m_RealEndDate, the end date as stored or as last set through EndDate,
			// not the display date that Load moves forward a day for OverMidnight.
			stdRow.EndDate										= this.m_RealEndDate;		
			stdRow.IncludeDataForFri							= this.m_IncludeDataForFri;
			stdRow.IncludeDataForMon							= this.m_IncludeDataForMon;
			stdRow.IncludeDataForSat							= this.m_IncludeDataForSat;
			stdRow.IncludeDataForSun							= this.m_IncludeDataForSun;
			stdRow.IncludeDataForThu							= this.m_IncludeDataForThu;
			stdRow.IncludeDataForTue							= this.m_IncludeDataForTue;
			stdRow.IncludeDataForWed							= this.m_IncludeDataForWed;
			stdRow.OverMidnight									= this.m_OverMidnight;		
			// Guid.Empty is written when no device was set.
			stdRow.FKDevice										= this.m_DeviceKey;
			stdRow.FKDeviceType									= (int)this.m_DeviceType;
			stdRow.FKHighTimeInterval							= (int)this.m_HighTimeIntervalKey;
			stdRow.FKLowTimeInterval							= (int)this.m_LowTimeIntervalKey;
			stdRow.FKReportPeriodInterval						= (int)this.m_ReportPeriodIntervalKey;
			stdRow.FKBaseReport									= baseRow.Pkey;
			
			// The base row is added before the standard row that refers to its key.
			ds.tblReport_Base.Rows.Add(baseRow);
			ds.tblReport_Standard.Rows.Add(stdRow);

			ReportingDAL.AddStandardReports(ds);
		}

		/// <summary>
		/// Runs the report with the real end date and passes OverMidnight on separately, so the
		/// display date shifted by Load plays no part; returns whatever dataset the data layer
		/// gives back.
		/// </summary>
		public override DataSet Generate()
		{
			DataSet retDs = null;

			retDs = ReportingDAL.ExecuteStandardReport(m_DeviceKey, m_StartDate,
				                                       this.m_RealEndDate, this.m_IncludeDataForMon, 
                                                       this.m_IncludeDataForTue, this.m_IncludeDataForWed,
                                                       this.m_IncludeDataForThu, this.m_IncludeDataForFri, 
                                                       this.m_IncludeDataForSat, this.m_IncludeDataForSun, 
				                                       m_HighTimeIntervalKey, m_LowTimeIntervalKey,
				                                       this.m_ReportPeriodIntervalKey,
                                                       this.m_OverMidnight, this.m_ReportIdentifier);

			return retDs;
		}
	}
}
