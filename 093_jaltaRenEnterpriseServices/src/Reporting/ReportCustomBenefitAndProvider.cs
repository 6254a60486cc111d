/*
 * Holds the settings of a custom report that pairs a benefit queue with a provider queue, filtered
 * by date range, start and end hour interval, and days of the week. Load runs a stored-procedure
 * command for one saved report, fills the shared base fields through FillBaseProperties, then
 * fills the custom fields and the display strings exposed by the PropertyBag-marked properties.
 * SubmitForGeneration writes the current settings back as a base row plus a linked custom row and
 * hands both to ReportingDAL. Generate sends the same settings to the report query and returns its
 * DataSet; it reads only fields, so they must first be set by Load or the setters.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Text;

using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using States = jaltaRen.Lookup.States;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ReportCustomBenefitAndProvider : ReportBase, IDateRange
	{
		#region Class Members

		/// <summary>
		/// Set by Load only when the row's column is not null; otherwise the field keeps its
		/// earlier value, which on a new instance is DateTime.MinValue.
		/// </summary>
		DateTime	m_StartDate;
		DateTime	m_EndDate;

		/// <summary>
		/// Each flag is stored by SubmitForGeneration, passed to the report query by Generate, and
		/// read by Load to build m_IncludeDataForDays.
		/// </summary>
		bool	m_IncludeDataForMon;
		bool	m_IncludeDataForTue;
		bool	m_IncludeDataForWed;
		bool	m_IncludeDataForThu;
		bool	m_IncludeDataForFri;
		bool	m_IncludeDataForSat;
		bool	m_IncludeDataForSun;

		bool	m_OverMidnight;

		/// <summary>
		/// Both keys go into the saved custom row and into the query parameters, so the benefit
		/// queue and the provider queue can differ.
		/// </summary>
		Guid	m_QueueBenefitKey;
		Guid	m_QueueProviderKey;
		DeviceTypes m_DeviceType;

		/// <summary>
		/// These have no public setter, so within this class only Load assigns them. On a new
		/// instance they keep the enum's default value until Load runs.
		/// </summary>
		TimeIntervals	m_Interval_EndHour;
		TimeIntervals	m_Interval_StartHour;

		string	m_BenefitDeviceName;
		string	m_ProviderDeviceName;
		string	m_MediaServerName;
		string	m_BenefitReporting;
		string	m_ProviderReporting;
		string	m_StartHourIntervalString;
		string	m_EndHourIntervalString;
		/// <summary>
		/// Starts empty so that IncludeDataForDays returns an empty string rather than null when
		/// Load finds no day selected.
		/// </summary>
		string	m_IncludeDataForDays = string.Empty;
		string	m_StartDateString;
		string	m_EndDateString;
		
		#endregion

		#region Constructors
		public ReportCustomBenefitAndProvider(Languages languageCode) : base(languageCode) {}
		public ReportCustomBenefitAndProvider() : base() {}
		#endregion

		#region Public Properties
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public override string Reporting
		{
			// The base class's single Reporting value maps to the benefit side; the provider side
			// is available only through ProviderReporting.
			get{ return this.m_BenefitReporting; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public override string DeviceName
		{
			// The base class's DeviceName also reports the benefit device; ProviderDeviceName
			// carries the other one.
			get{ return this.m_BenefitDeviceName; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string StartHourIntervalString
		{
			get{ return this.m_StartHourIntervalString; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string EndHourIntervalString
		{
			get{ return this.m_EndHourIntervalString; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string StartDateString
		{
			get{ return this.m_StartDateString; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string EndDateString
		{
			get{ return this.m_EndDateString; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string IncludeDataForDays
		{
			get{ return this.m_IncludeDataForDays; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string BenefitReporting
		{
			get{ return this.m_BenefitReporting; }
			set{ this.m_BenefitReporting = value; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string ProviderReporting
		{
			get{ return this.m_ProviderReporting; }
			set{ this.m_ProviderReporting = value; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public override string MediaServerName
		{
			get{ return this.m_MediaServerName; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string ProviderDeviceName
		{
			get{ return this.m_ProviderDeviceName; }
			set{ this.m_ProviderDeviceName = value; }
		}
		[PropertyBag( jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI )]
		public string BenefitDeviceName
		{
			get{ return this.m_BenefitDeviceName; }
			set{ this.m_BenefitDeviceName = value; }
		}
		public DateTime StartDate
		{
			get{ return this.m_StartDate; }
			set{ this.m_StartDate = value; }
		}
		public DateTime EndDate
		{
			get{ return this.m_EndDate; }
			set{ this.m_EndDate = value; }
		}
		
		public bool IncludeDataForMon
		{
			get{ return this.m_IncludeDataForMon; }
			set{ this.m_IncludeDataForMon = value; }
		}
		public bool IncludeDataForTue
		{
			get{ return this.m_IncludeDataForTue; }
			set{ this.m_IncludeDataForTue = value; }
		}
		public bool IncludeDataForWed
		{
			get{ return this.m_IncludeDataForWed; }
			set{ this.m_IncludeDataForWed = value; }
		}
		public bool IncludeDataForThu
		{
			get{ return this.m_IncludeDataForThu; }
			set{ this.m_IncludeDataForThu = value; }
		}
		public bool IncludeDataForFri
		{
			get{ return this.m_IncludeDataForFri; }
			set{ this.m_IncludeDataForFri = value; }
		}
		public bool IncludeDataForSat
		{
			get{ return this.m_IncludeDataForSat; }
			set{ this.m_IncludeDataForSat = value; }
		}
		public bool IncludeDataForSun
		{
			get{ return this.m_IncludeDataForSun; }
			set{ this.m_IncludeDataForSun = value; }
		}
		public bool OverMidnight
		{
			get{ return this.m_OverMidnight; }
			set{ this.m_OverMidnight = value; }
		}
		public Guid QueueProviderKey
		{
			get{ return this.m_QueueProviderKey; }
			set{ this.m_QueueProviderKey = value; }
		}
		public Guid QueueBenefitKey
		{
			get{ return this.m_QueueBenefitKey; }
			set{ this.m_QueueBenefitKey = value; }
		}
		public DeviceTypes DeviceType
		{
			get{ return this.m_DeviceType; }
			set{ this.m_DeviceType = value; }
		}
		#endregion
		
		#region Protected Methods
		/// <summary>
		/// Casts the generic row to the typed row of this report's dataset, so a row from any other
		/// table throws InvalidCastException. Each nullable column is copied only when it is not
		/// null, leaving the earlier field value otherwise. Non-nullable columns and the enum keys
		/// are copied directly.
		/// </summary>
		protected override void FillBaseProperties( System.Data.DataRow dataRow )
		{
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSBenefitAndProviderReport.proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow row;
			row = (jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSBenefitAndProviderReport.proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow)dataRow;
			
			if( !row.IsDataSetFileNameNull() )
			{
				this.m_DataSetFileName = row.DataSetFileName;
			}
			
			this.m_ExcelDistIncludeChart = row.ExcelDistIncludeChart;
			
			if( !row.IsExcelDistFKMailGroupNull() )
			{
				this.m_ExcelDistMailGroupKey = row.ExcelDistFKMailGroup;
			}
			
			if( !row.IsExcelDistFKMailContactNull() )
			{
				this.m_ExcelDistFKMailContact = row.ExcelDistFKMailContact;
			}
			
			if( !row.IsExcelDistEmailSpecifiedAddressNull() )
			{
				this.m_ExcelDistEmailSpecifiedAddress = row.ExcelDistEmailSpecifiedAddress;
			}
			this.m_ExcelDistPrintOut = row.ExcelDistPrintOut;
			// Stores the flag itself and its translated display text, so both must be kept in step
			// if either changes.
			this.m_ExcelDistPrintOutString = this.getTranslationForBool( row.ExcelDistPrintOut );
			
			if( !row.IsExcelMailGroupNameNull() )
			{
				this.m_ExcelMailGroupName = row.ExcelMailGroupName;
			}
			
			if( !row.IsExcelMailContactNameNull() )
			{
				this.m_ExcelDistMailContactString = row.ExcelMailContactName;
			}
			// Raw integer keys are cast straight to the States enum with no range check; an
			// unknown number becomes an unnamed enum value.
			this.m_ExcelMailStateKey = (States)row.ExcelDistFKMailState;
			this.m_ExcelPrintStateKey = (States)row.ExcelDistFKPrintState;
			
			if( !row.IsFlatRequestDateNull() )
			{
				this.m_FlatRequestDate = row.FlatRequestDate;
				this.m_FlatRequestDateString = row.FlatRequestDate.ToShortDateString();
			}
			
			this.m_LoginUserName = row.LoginUserName;
			this.m_OutputLanguageKey = (Languages)row.FKOutputLanguage;
			this.m_ReportIdentifier = (ReportIndentifiers)row.FKReport;
			this.m_ReportUniqueID = row.Pkey;
			
			if( !row.IsRequestDateNull() )
			{
				this.m_RequestDate = row.RequestDate;
				this.m_RequestDateString = row.RequestDate.ToShortDateString();
			}
			
			if( !row.IsScheduleNameNull() )
			{
				this.m_ScheduleName = row.ScheduleName;
			}
			
			if( !row.IsFKScheduleNull() )
			{
				this.m_ScheduleUniqueID = row.FKSchedule;
			}
			this.m_StateKey = (States)row.FKState;
			this.m_UserKey = row.FKUser;
			
			// Uses m_langCode, which Load may have just switched to the report's output language,
			// so the state, language and report-name texts come out in that language.
			TranslatorBase tb = new jaltaRen.Lookup.Translation.States( this.m_langCode);
			this.m_ExcelMailStateString = tb.getSingleStringValueForKey( row.ExcelDistFKMailState );
			this.m_ExcelPrintStateString = tb.getSingleStringValueForKey( row.ExcelDistFKPrintState );
			this.m_ReportStateString = tb.getSingleStringValueForKey( row.FKState );
			
			tb = new jaltaRen.Lookup.Translation.LanguageTypes( this.m_langCode);
			this.m_OutputLanguageString = tb.getSingleStringValueForKey( row.FKOutputLanguage );
			
			tb = new jaltaRen.Lookup.Translation.ReportNames( this.LanguageCode );
			this.m_ReportName = tb.getSingleStringValueForKey( row.FKReport );
			
			// Marks the loaded object as a report node regardless of the row's content.
			this.m_NodeFamily = NodeFamilies.ReportNode;
		}
		#endregion

		#region DataLayer
		/// <summary>
		/// Returns false when the command yields no rows, leaving every field unchanged. Otherwise
		/// it fills the base and custom fields and their display strings, and returns true.
		/// </summary>
		public override Boolean Load( System.Guid reportID )
		{
			var ds = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSBenefitAndProviderReport();
			var cmd = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport();
			cmd.PIn_FKBaseReport = reportID;
			// The command filters by base-report key and fills the table named after the stored
			// procedure, which the checks below read.
			cmd.FillDataSet( ds , ds.proc_ReportingService_GetSingleCustomBenefitAndProviderReport.TableName );

			if( ds.proc_ReportingService_GetSingleCustomBenefitAndProviderReport.Rows.Count == 0 )
			{
				return false;
			}
			
			// Looks the row up by its primary key equal to reportID. A typed FindBy returns null
			// when no row has that key, and the member accesses that follow would then throw.
			var row = ds.proc_ReportingService_GetSingleCustomBenefitAndProviderReport.FindByPkey( reportID );
			
			#region UseTheOutputLanguageToDisplay
			// Must run before FillBaseProperties and the resource lookups below, because
			// ChangeCulture and m_langCode decide the language of every translated string filled
			// afterwards.
			if( this.m_UseOutputLanguageToTranslate )
			{
				this.m_langCode = (Languages)row.FKOutputLanguage;
				this.ChangeCulture();
			}
			#endregion
			
			#region base properties
			this.FillBaseProperties( row );
			#endregion

			if( !row.IsStartDateNull() )
			{
				this.m_StartDate = row.StartDate;
				this.m_StartDateString = row.StartDate.ToShortDateString(); 
			}
			
			if( !row.IsEndDateNull() )
			{
				this.m_EndDate = row.EndDate;
				this.m_EndDateString = row.EndDate.ToShortDateString(); 
			}
			this.m_IncludeDataForFri = row.IncludeDataForFri;
			this.m_IncludeDataForMon = row.IncludeDataForMon;
			this.m_IncludeDataForSat = row.IncludeDataForSat;
			this.m_IncludeDataForSun = row.IncludeDataForSun;
			this.m_IncludeDataForThu = row.IncludeDataForThu;
			this.m_IncludeDataForTue = row.IncludeDataForTue;
			this.m_IncludeDataForWed = row.IncludeDataForWed;
			this.m_Interval_EndHour = (TimeIntervals)row.FKInterval_EndHour;
			this.m_Interval_StartHour = (TimeIntervals)row.FKInterval_StartHour;
			this.m_QueueBenefitKey = row.FKQueue_Benefit;
			this.m_QueueProviderKey = row.FKQueue_Provider;
			this.m_BenefitDeviceName = row.BenefitDeviceName;
			this.m_ProviderDeviceName = row.ProviderDeviceName;
			this.m_MediaServerName = row.MediaServerName;
			this.m_BenefitReporting = row.BenefitReporting;
			this.m_ProviderReporting = row.ProviderReporting;
			// Builds the display list in Sunday-to-Saturday order from resource entries 64 through
			// 70, one per day, each followed by a comma and a space.
			System.Text.StringBuilder sb = new StringBuilder();
			if( this.m_IncludeDataForSun )
			{
				sb.Append(rm.GetString(64));
				sb.Append(", ");
			}
			if( this.m_IncludeDataForMon )
			{
				sb.Append(rm.GetString(65));
				sb.Append(", ");
			}
			if( this.m_IncludeDataForTue )
			{
				sb.Append(rm.GetString(66));
				sb.Append(", ");
			}
			if( this.m_IncludeDataForWed )
			{
				sb.Append(rm.GetString(67));
				sb.Append(", ");
			}
			if( this.m_IncludeDataForThu )
			{
				sb.Append(rm.GetString(68));
				sb.Append(", ");
			}
			if( this.m_IncludeDataForFri )
			{
				sb.Append(rm.GetString(69));
				sb.Append(", ");
			}
			if( this.m_IncludeDataForSat )
			{
				sb.Append(rm.GetString(70));
				sb.Append(", ");
			}
			
			// Example: with only Monday and Wednesday set, the builder holds "Mon, Wed, "
			// (assuming those resource texts). Cutting the last two characters gives "Mon, Wed".
			// With no day set the field keeps its previous value.
			if( sb.Length > 0 )
			{
				this.m_IncludeDataForDays = sb.ToString().Substring( 0, sb.Length - 2); //to get rid of the trailing space and comma
			}
			
			// Converts each stored interval key into time text through the shared 15-minute
			// interval helper.
			this.m_StartHourIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval( (TimeIntervals)row.FKInterval_StartHour );
			this.m_EndHourIntervalString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval( (TimeIntervals)row.FKInterval_EndHour );

			return true;
		}
		
		/// <summary>
		/// Persists the current settings as a new report request. It builds one base row and one
		/// custom row in a fresh DSReporting and passes the dataset to ReportingDAL.
		/// </summary>
		public override void SubmitForGeneration()
		{
			var ds = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// Disables dataset constraint checks so rows can be added without local validation of
			// keys or unset columns; only the database can then reject them.
			ds.EnforceConstraints = false;
			
			// The base row carries the shared settings; its Pkey becomes the custom row's
			// FKBaseReport, which ties the two rows together.
			var baseReportRow = GetReportBaseRow( ds );
			var customReportRow = ds.tblReport_Custom_BenefitAndProvider.NewtblReport_Custom_BenefitAndProviderRow() ;
			
			// Only the query settings are stored. Device names, reporting texts and display
			// strings are not written here and are read back by Load from the stored procedure.
			customReportRow.EndDate = this.m_EndDate;
			customReportRow.FKInterval_EndHour = (int)this.m_Interval_EndHour;
			customReportRow.FKInterval_StartHour = (int)this.m_Interval_StartHour;
			customReportRow.FKQueue_Benefit = this.m_QueueBenefitKey;
			customReportRow.FKQueue_Provider = this.m_QueueProviderKey;
			customReportRow.IncludeDataForFri = this.m_IncludeDataForFri;
			customReportRow.IncludeDataForMon = this.m_IncludeDataForMon;
			customReportRow.IncludeDataForTue = this.m_IncludeDataForTue;
			customReportRow.IncludeDataForWed = this.m_IncludeDataForWed;
			customReportRow.IncludeDataForThu = this.m_IncludeDataForThu;
			customReportRow.IncludeDataForSat = this.m_IncludeDataForSat;
			customReportRow.IncludeDataForSun = this.m_IncludeDataForSun;
			customReportRow.StartDate = this.m_StartDate;
			customReportRow.FKBaseReport = baseReportRow.Pkey;


			// The base row is added before the custom row that refers to it, matching the
			// parent-then-child order.
			ds.tblReport_Base.Rows.Add( baseReportRow );
			ds.tblReport_Custom_BenefitAndProvider.Rows.Add( customReportRow );
			
			ReportingDAL.AddCustomBenefitAndProviderReports( ds );
		}
		
		/// <summary>
		/// Runs the benefit-and-provider report query with the current fields and returns the
		/// command's DataSet as is. The start interval is sent as the low time bound and the end
		/// interval as the high bound.
		/// </summary>
		public override DataSet Generate()
		{
			var cmd = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProvider();
			// Unset Guid fields are sent as Guid.Empty, and unset dates as DateTime.MinValue; the
			// fields are not checked first.
			cmd.PIn_FKBenQueue = m_QueueBenefitKey ;
			cmd.PIn_FKProvQueue = m_QueueProviderKey ;
			cmd.PIn_StartDate = m_StartDate;
			cmd.PIn_EndDate = m_EndDate;
			cmd.PIn_FKHighTimeInterval = (int)m_Interval_EndHour;
			cmd.PIn_FKLowTimeInterval = (int)m_Interval_StartHour;
			cmd.PIn_IncludeDataForMon = m_IncludeDataForMon;
			cmd.PIn_IncludeDataForTue = m_IncludeDataForTue;
			cmd.PIn_IncludeDataForWed = m_IncludeDataForWed;
			cmd.PIn_IncludeDataForThu = m_IncludeDataForThu;
			cmd.PIn_IncludeDataForFri = m_IncludeDataForFri;
			cmd.PIn_IncludeDataForSat = m_IncludeDataForSat;
			cmd.PIn_IncludeDataForSun = m_IncludeDataForSun;
			return cmd.ExecuteDataSet() ;
		}
		#endregion
	}
}
