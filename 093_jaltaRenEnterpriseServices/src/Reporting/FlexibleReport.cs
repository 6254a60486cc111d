/*
 * Loads one submitted flexible report from the database, parses its RDL document into display
 * strings for the UI property bag, and can resubmit or execute that report. Load fills a typed
 * dataset, finds the row by its key, may switch the culture, then runs FillBaseProperties.
 * FillBaseProperties calls the per-area setters in a fixed order. ExtractPropertiesFromRDL runs
 * before SetDatesProperties, so the RDL document already exists when the over-midnight date shift
 * is checked. ReportBaseCollection is a separate typed list of ReportBase objects with its own
 * index-based enumerator.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using jaltaRen.DataAccess;
using jaltaRen.RDL;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using Weekday = Microsoft.VisualBasic.FirstDayOfWeek;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	/// <summary>
	/// Most UI-facing values are empty or null until Load has run. The over-midnight handling
	/// depends on the parsed RDL document held in m_rdlDoc.
	/// </summary>
	public class FlexibleReport : ReportBase, IDateRange, IRDLReport
	{
		#region Declarations
		/// <summary>
		/// Parsed RDL for the loaded report, created anew by ExtractPropertiesFromRDL. It stays
		/// null until then, so OverMidnightString needs Load to have run first.
		/// </summary>
		private RDLDocument m_rdlDoc;
		private string m_RDLFile;
		private DateTime m_StartDate;
		private DateTime m_EndDate;
		/// <summary>
		/// End date exactly as stored. m_EndDate may be moved one day later for over-midnight
		/// reports, and SubmitForGeneration compares against this value to undo that shift.
		/// </summary>
		private DateTime m_RealEndDate;
		private string m_DisplayStartDate;
		private string m_DisplayEndDate;
		/// <summary>
		/// These display fields start empty because GetDevicePropertiesDisplay builds them with +=
		/// and "&lt;br&gt;" separators.
		/// </summary>
		private string m_Devices = string.Empty;
		private string m_DeviceTypes = string.Empty;
		private string m_MediaServers = string.Empty;
		private string m_Reporting = string.Empty;
		private string m_DisplayDays = string.Empty;
		/// <summary>
		/// Execute string from the row. GetPkeyForDevice searches it for "FKDevice_... =" fragments
		/// that end at a ';'.
		/// </summary>
		private string m_execCommand;
		private string m_RDLContent;
		private bool m_includeMon;
		private bool m_includeTue;
		private bool m_includeWed;
		private bool m_includeThu;
		private bool m_includeFri;
		private bool m_includeSat;
		private bool m_includeSun;
		/// <summary>
		/// Set true only in GetIntervalPropertiesDisplay, when the start interval key is greater
		/// than the end key. It is separate from m_rdlDoc.Overmidnight, which drives the end-date
		/// shift.
		/// </summary>
		private bool m_OverMidnightValue;
		private List<string> m_rdlDevices;
		/// <summary>
		/// Device type codes taken from the RDL document. When this is null,
		/// GetDevicePropertiesDisplay returns without building any device strings.
		/// </summary>
		private List<int> m_rdlDeviceTypes;
		private TimeIntervals m_startIntervalKey;
		private TimeIntervals m_endIntervalKey;
		private FlexibleReportPeriodIntervals m_reportPeriodIntervalKey;
		private string m_startInterval;
		private string m_endInterval;
		private string m_reportInterval = string.Empty;
		private string m_filter = string.Empty;
		private IEnterpriseReportingService m_reportingSvc;
        #endregion
        /// <summary>
        /// Only this constructor sets the report type to Flexible. The parameterless one leaves it
        /// as the base class set it.
        /// </summary>
        public FlexibleReport(Languages languageCode) : base(languageCode) 
		{ 
			m_ReportType = ReportTypes.Flexible;
		}

		public FlexibleReport() { }

		#region Properties

		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string DeviceName { 
			get { return m_Devices; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string LowTimeIntervalString { 
			get { return m_startInterval; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string HighTimeIntervalString {
			get { return m_endInterval; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string StartDateString {
			get { return m_DisplayStartDate; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string EndDateString {
			get { return m_DisplayEndDate; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string ReportPeriodIntervalString {
			get { return m_reportInterval; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string DeviceTypeString {
			get { return m_DeviceTypes; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string OverMidnightString {
			// Reads the flag from the RDL document, not m_OverMidnightValue. It therefore
			// dereferences m_rdlDoc, which exists only after Load.
			get { return getTranslationForBool(m_rdlDoc.Overmidnight); }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string IncludeDataForDays {
			get { return m_DisplayDays; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string Reporting {
			get { return m_Reporting; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string MediaServerName {
			get { return m_MediaServers; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string LastName {
			// Returns an empty string in every case.
			get { return string.Empty; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string FirstName {
			get { return string.Empty; }
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string RenderType {
			get { return m_renderType.ToString(); }
		}
		//Public Properties

		public string ExecuteCommand
		{
			get { return m_execCommand; }
			set { m_execCommand = value; }
		}

		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}
		public string RDLFile
		{
			get { return m_RDLFile; }
		}

		public string RDLContent
		{
			get { return m_RDLContent; }
		}

		public DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; }
		}
		public bool IncludeMonday
		{
			get { return m_includeMon; }
			set { m_includeMon = value; }
		}
		public bool IncludeTuesday
		{
			get { return m_includeTue; }
			set { m_includeTue = value; }
		}
		public bool IncludeWednesday
		{
			get { return m_includeWed; }
			set { m_includeWed = value; }
		}
		public bool IncludeThursday
		{
			get { return m_includeThu; }
			set { m_includeThu = value; }
		}
		public bool IncludeFriday
		{
			get { return m_includeFri; }
			set { m_includeFri = value; }
		}
		public bool IncludeSaturday
		{
			get { return m_includeSat; }
			set { m_includeSat = value; }
		}
		public bool IncludeSunday
		{
			get { return m_includeSun; }
			set { m_includeSun = value; }
		}
		public bool OverMidnight
		{
			get { return m_OverMidnightValue; }
		}
		public string Filter {
			get { return m_filter; }
			set { m_filter = value; }
		}
		/// <summary>
		/// The service proxy is created with ProxyTransport.None on first access. The same instance
		/// is reused afterwards.
		/// </summary>
		public IEnterpriseReportingService ReportingSvc {
			get {
				if(m_reportingSvc == null) {
					m_reportingSvc = ServiceFactory.Reporting.CreateEnterpriseReportingService(ProxyTransport.None);
				}
				return m_reportingSvc;
			}
		}
		#endregion
		#region Protect Methods
        /// <summary>
        /// The cast requires a row from the submitted-flexible-report table.
        /// ExtractPropertiesFromRDL must come before SetDatesProperties, which reads
        /// m_rdlDoc.Overmidnight.
        /// </summary>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw = (DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow)dataRow;
            m_execCommand = rw.ExecuteString;
            ExtractPropertiesFromRDL(rw);
            SetDistributionProperties(rw);
            SetLanguageProperties(rw);
            SetDatesProperties(rw);
            SetScheduleProperties(rw);
            SetUserProperties(rw);
            SetReportProperties(rw);
        }

		//Private Methods
		private void ExtractPropertiesFromRDL(DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw)
		{
			// Loads the stored RDL content into a fresh document and applies the execute string
			// and the current start and end dates to its query parameters. FillProperties then
			// derives the day, device and interval display values from that document.
			m_RDLFile = rw.RDLocation;
			m_RDLContent = rw.RDLContent;
			m_execCommand = rw.ExecuteString;
			m_rdlDoc = new RDLDocument();
			m_rdlDoc.Load(rw.RDLContent);
			m_rdlDoc.UpdateQueryParameters(m_execCommand, m_StartDate, m_EndDate);
            FillProperties();
        }
        private void SetReportProperties(DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw)
        {
            m_StateKey = (States)rw.FKState;
            m_ReportUniqueID = rw.Pkey;
            m_FlexibleReportIdentifier = rw.FKFlexibleReport;

           
            // This empty table is built only to get the FKRenderType column name for the IsNull
            // check. When the column is null, m_renderType keeps its previous value.
            DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportDataTable t = new DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportDataTable();
            if (!rw.IsNull(t.FKRenderTypeColumn.ColumnName))
            {
                // Enum.Parse accepts the numeric text of the key. A number that has no named
                // member still parses to that numeric value.
                m_renderType = (jaltaRen.RDL.Render.RenderType)Enum.Parse(typeof(jaltaRen.RDL.Render.RenderType), rw.FKRenderType.ToString());
            }
            if (!rw.IsFlexibleReportTitleNull())
            {
                m_ReportName = rw.FlexibleReportTitle;
            }
            if (!rw.IsDataSetFileNameNull())
            {
                m_DataSetFileName = rw.DataSetFileName;
            }
        }
        private void SetUserProperties(DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw)
        {
            m_LoginUserName = rw.LoginUserName;
            m_UserKey = rw.FKUser;
        }
        private void SetScheduleProperties(DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw)
        {
            if (!rw.IsScheduleNameNull())
            {
                m_ScheduleName = rw.ScheduleName;
            }
            if (!rw.IsFKScheduleNull())
            {
                m_ScheduleUniqueID = rw.FKSchedule;
            }
        }
        private void SetDistributionProperties(DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw)
        {
            m_ExcelDistIncludeChart = rw.ExcelDistIncludeChart;
            if (!rw.IsExcelDistFKMailGroupNull())
            {
                m_ExcelDistMailGroupKey = rw.ExcelDistFKMailGroup;
            }
            if (!rw.IsExcelDistFKMailContactNull())
            {
                m_ExcelDistFKMailContact = rw.ExcelDistFKMailContact;
            }
            if (!rw.IsExcelDistEmailSpecifiedAddressNull())
            {
                m_ExcelDistEmailSpecifiedAddress = rw.ExcelDistEmailSpecifiedAddress;
            }
            m_ExcelDistPrintOut = rw.ExcelDistPrintOut;
            m_ExcelDistPrintOutString = getTranslationForBool(rw.ExcelDistPrintOut);
            if (!rw.IsExcelMailGroupNameNull())
            {
                m_ExcelMailGroupName = rw.ExcelMailGroupName;
            }
            if (!rw.IsExcelMailContactNameNull())
            {
                m_ExcelDistMailContactString = rw.ExcelMailContactName;
            }
            // Both state keys are cast directly, without the null checks that the optional columns
            // above get.
            m_ExcelMailStateKey = (States)rw.ExcelDistFKMailState;
            m_ExcelPrintStateKey = (States)rw.ExcelDistFKPrintState;
            // The report, mail and print state names are translated into LanguageCode. After Load,
            // that may be the output language.
            TranslatorBase translator = new jaltaRen.Lookup.Translation.States((jaltaRen.Lookup.Languages)LanguageCode);
            m_ExcelMailStateString = translator.getSingleStringValueForKey((int)rw.ExcelDistFKMailState);
            m_ExcelPrintStateString = translator.getSingleStringValueForKey((int)rw.ExcelDistFKPrintState);
            m_ReportStateString = translator.getSingleStringValueForKey((int)rw.FKState);
        }

        private void SetLanguageProperties(DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw)
        {
            m_OutputLanguageKey = (Languages)rw.FKOutputLanguage;
            TranslatorBase translator = new LanguageTypes((jaltaRen.Lookup.Languages)LanguageCode);
            // The output language's name is itself translated into the current LanguageCode.
            m_OutputLanguageString = translator.getSingleStringValueForKey((int)rw.FKOutputLanguage);
        }
        private void SetDatesProperties(DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw)
        {
            // Each date is copied only when its column is non-null. The short date strings follow
            // the current culture, which Load may have changed.
            if (!rw.IsFlatRequestDateNull())
            {
                m_FlatRequestDate = rw.FlatRequestDate;
                m_FlatRequestDateString = rw.FlatRequestDate.ToShortDateString();
            }
            if (!rw.IsRequestDateNull())
            {
                m_RequestDate = rw.RequestDate;
                m_RequestDateString = rw.RequestDate.ToShortDateString();
            }
            if (!rw.IsStartDateNull())
            {
                m_StartDate = rw.StartDate;
                m_DisplayStartDate = rw.StartDate.ToShortDateString();
            }

            if (!rw.IsEndDateNull())
            {
                m_RealEndDate = rw.EndDate;
                m_EndDate = rw.EndDate;
                // For over-midnight reports the window extends one day past the stored end date.
                // For example, a stored end of the 10th is queried and displayed as the 11th, and
                // is resubmitted as the 10th.
                if (m_rdlDoc.Overmidnight)
                {
                    m_EndDate = m_EndDate.AddDays(1);
                }
                m_DisplayEndDate = m_EndDate.ToShortDateString();
            }
        }

		/// <summary>
		/// Overrides the e-mail address, mail state and output language. SubmitForGeneration then
		/// uses them through the base row.
		/// </summary>
		public void SetFieldsForAutoDistribution(Guid deviceKey, DeviceTypes deviceType, string emailAddress, States emailState, Languages langCode)
		{
			m_ExcelDistEmailSpecifiedAddress = emailAddress;
			m_ExcelMailStateKey = emailState;
			m_OutputLanguageKey = langCode;
		}
		public override bool Load(Guid reportID)
		{
			DSFlexibleReports ds = new DSFlexibleReports();
			jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_SubmittedFlexibleReport Cmd = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_SubmittedFlexibleReport();
			Cmd.PIn_FKBaseReport = reportID;
			// Constraints are switched off so the procedure's result loads into the typed table
			// without the dataset's key and null rules being checked.
			ds.EnforceConstraints = false;
			Cmd.FillDataSet(ds, ds.proc_ReportingService_GetSubmittedFlexibleReport.TableName);
			// An empty result is treated as an error instead of returning false. Any path that
			// does not throw returns true.
			if(ds.proc_ReportingService_GetSubmittedFlexibleReport.Rows.Count == 0)
			{
				throw new Exception(string.Format("No data was returned from the database for report {0}.", reportID.ToString()));
			}
            DSFlexibleReports.proc_ReportingService_GetSubmittedFlexibleReportRow rw = ds.proc_ReportingService_GetSubmittedFlexibleReport.FindByPkey(reportID);

            // Switching language and culture before FillBaseProperties makes every translation and
            // short date string below use the report's output language.
            if (m_UseOutputLanguageToTranslate)
            {
                m_langCode = (Languages)rw.FKOutputLanguage;
                ChangeCulture();
            }

            FillBaseProperties(rw);
         
            return true;
        }
		/// <summary>
		/// Builds the base report row and the flexible submit row in one dataset. The submit row
		/// links to the base row through Report_BaseRow.Pkey, and the base row is added first.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting dsReporting = new DSReporting();
			dsReporting.EnforceConstraints = false;
			DSReporting.tblReport_BaseRow Report_BaseRow = GetReportBaseRow(dsReporting);
            DSReporting.tblReport_SubmitFlexibleReportRow tblSubmitFlexibleReportRow = dsReporting.tblReport_SubmitFlexibleReport.NewtblReport_SubmitFlexibleReportRow();
			tblSubmitFlexibleReportRow.StartDate = m_StartDate;
			// When the end date still carries the over-midnight extension added on load, the
			// stored end date from m_RealEndDate is written instead.
			tblSubmitFlexibleReportRow.EndDate = (m_rdlDoc != null && m_rdlDoc.Overmidnight && m_EndDate == m_RealEndDate.AddDays(1)) ? m_RealEndDate : m_EndDate;
			tblSubmitFlexibleReportRow.FKBaseReport = Report_BaseRow.Pkey;
			tblSubmitFlexibleReportRow.FKFlexibleReport = FlexibleReportIdentifier;
            tblSubmitFlexibleReportRow.ExecuteString = m_execCommand;
            dsReporting.tblReport_Base.Rows.Add(Report_BaseRow);
			dsReporting.tblReport_SubmitFlexibleReport.Rows.Add(tblSubmitFlexibleReportRow);
			ReportingDAL.AddFlexibleReport(dsReporting);
		}

		public override DataSet Generate()
		{
			// Passes the possibly shifted end date, so an over-midnight report runs through the
			// extra day.
			return ReportingDAL.ExecuteFlexibleReport(m_execCommand, m_RDLContent, m_StartDate, m_EndDate);
		}
		
		/// <summary>
		/// Days and device types must be loaded before the display methods run, because those
		/// methods read them. Display strings are appended to rather than reset, so a second call
		/// repeats entries in the device and day strings.
		/// </summary>
		public void FillProperties()
		{
			LoadDaysOfWeekProperties();
			LoadDeviceProperties();
			GetDaysofWeekDisplay();
			GetIntervalPropertiesDisplay();
			GetDevicePropertiesDisplay();
		}
		#endregion
		#region Private Methods
		private void LoadDeviceProperties()
		{
			if(m_rdlDoc == null) { return; }
			m_rdlDeviceTypes = m_rdlDoc.DeviceTypes();
		}
		private void LoadDaysOfWeekProperties()
		{
			// The IncludeDays value is a comma list in which position 0 is Monday and position 6
			// is Sunday. For example "1,1,1,1,1,0,0" includes Monday to Friday only. Any nonzero
			// integer counts as included, and int.Parse throws on non-numeric items.
			string queryParms = m_rdlDoc.GetQueryParameterValue(ReportParameterTypes.IncludeDays);
			//See the stored procedure for the report for a detailed description of how the days are found in the string..
			string[] daysOfWeek = queryParms.Split(',');
			for(int i = 0; i < daysOfWeek.Length; i++)
			{
				bool includeDay = Convert.ToBoolean(int.Parse(daysOfWeek[i]));
				// Positions beyond 6 are ignored by SetDay.
				SetDay(i, includeDay);
			}
		}
		private void SetDay(int day, bool value)
		{
			switch(day)
			{
				case 0: { IncludeMonday = value; return; }
				case 1: { IncludeTuesday = value; return; }
				case 2: { IncludeWednesday = value; return; }
				case 3: { IncludeThursday = value; return; }
				case 4: { IncludeFriday = value; return; }
				case 5: { IncludeSaturday = value; return; }
				case 6: { IncludeSunday = value; return; }
			}
		}
		/// <summary>
		/// Finds the first occurrence of the fragment, takes the text up to the next ';', and
		/// removes the fragment. For example, the fragment "FKDevice_Agent =" in "...FKDevice_Agent
		/// =42;..." yields "42". The trailing " =" in each fragment keeps "FKDevice_Agent =" from
		/// matching inside "FKDevice_AgentGroup =".
		/// </summary>
		private string GetPkeyForDevice(string device, string execCmd)
		{
			string pKey = string.Empty;
			if(
				!string.IsNullOrEmpty(device) && 
				!string.IsNullOrEmpty(execCmd) && 
				execCmd.IndexOf(device) >= 0
				)
			{
				int devicePos = execCmd.IndexOf(device);
				int semiColonPos = execCmd.IndexOf(";", devicePos);
				// Any spaces between '=' and the key stay in the result.
				string temp = execCmd.Substring(devicePos, semiColonPos - devicePos);
				pKey = temp.Replace(device, "");
			}
			return pKey;
		}

		private string GetTranslatedDeviceType(int device)
		{
			TranslatorBase deviceTypeTrans = new jaltaRen.Lookup.Translation.DeviceTypes((jaltaRen.Lookup.Languages)m_langCode);
			return deviceTypeTrans.getSingleStringValueForKey(device);
		}

		private string GetDeviceByType(int device)
		{
			//Will not work for device_queueagent or device_conference
			string val = string.Empty;
			// Unlisted type codes leave val empty, and the caller then skips that type.
			switch((DeviceTypes)device)
			{
				case DeviceTypes.AccountCode: { val = "FKDevice_AccountCode ="; break; } //1
				case DeviceTypes.Agent: { val = "FKDevice_Agent ="; break; }  //2
				case DeviceTypes.AgentGroup: { val = "FKDevice_AgentGroup ="; break; } //3
				case DeviceTypes.ANI: { val = "FKDevice_ANI ="; break; }  //4
				case DeviceTypes.DNIS: { val = "FKDevice_DNIS ="; break; } //5
				case DeviceTypes.DNISGroup: { val = "FKDevice_DNISGroup ="; break; } //6
				case DeviceTypes.Employee: { val = "FKDevice_Employee ="; break; } //7
				case DeviceTypes.EmployeeGroup: { val = "FKDevice_EmployeeGroup ="; break; } //8
				case DeviceTypes.VoiceExtension: { val = "FKDevice_VoiceExt ="; break; } //9
				case DeviceTypes.VoiceExtensionGroup: { val = "FKDevice_VoiceExtGroup ="; break; } //10
				case DeviceTypes.Queue: { val = "FKDevice_Queue ="; break; } //11
				case DeviceTypes.QueueGroup: { val = "FKDevice_QueueGroup ="; break; } //12
				case DeviceTypes.Team: { val = "FKDevice_Team ="; break; } //13
				case DeviceTypes.Trunk: { val = "FKDevice_Trunk ="; break; } //14
				case DeviceTypes.TrunkGroup: { val = "FKDevice_TrunkGroup ="; break; } //15
				case DeviceTypes.MakeBusyReasonCode: { val = "FKDevice_MakeBusyRC ="; break; } //16
				case DeviceTypes.VoiceMailExtension: { val = "FKDevice_VoiceMailExt ="; break; } //17
				case DeviceTypes.VoiceMailExtensionGroup: { val = "FKDevice_VoiceMailExtGroup ="; break; } //18
			}
			return val;
		}
		/// <summary>
		/// A single service call fetches device rows for all types. For each type, the key is taken
		/// from the execute string and the device row is looked up by Pkey. Only one key per type
		/// and the first matching row are used.
		/// </summary>
		private void GetDevicePropertiesDisplay()
		{
			if(m_rdlDeviceTypes == null) { return; }
			Messages.GetFriendlyDevicesForReportsRequest request = new Messages.GetFriendlyDevicesForReportsRequest();
			request.DeviceType = m_rdlDeviceTypes;
			Messages.GetFriendlyDevicesForReportsResponse response = ReportingSvc.GetFriendlyDevicesForReports(request);
			foreach(int item in m_rdlDeviceTypes)
			{
				string t = GetDeviceByType(item);
				if(t.Length > 0)
				{
					string DevicePkey = GetPkeyForDevice(t, m_execCommand);
					if(!string.IsNullOrEmpty(DevicePkey))
					{
						DataRow[] foundRows;
						// The key text goes into the DataTable filter expression exactly as
						// extracted.
						foundRows = response.Devices.tblDevices.Select(string.Format("Pkey = {0}", DevicePkey));
						if(foundRows.Length > 0)
						{
							Types.DSFlexibleReports.tblDevicesRow rw = (Types.DSFlexibleReports.tblDevicesRow)foundRows[0];
							// The type name is appended for every matched device. The name, media
							// server and reporting values are appended only when present, so the
							// four lists can differ in length.
							m_DeviceTypes += string.Format("{0}<br>", GetTranslatedDeviceType(rw.FKDeviceType));
							//FullName Not Null
							if(!string.IsNullOrEmpty(rw.FullName)){
								m_Devices += string.Format("{0}<br>", rw.FullName);
							}
							//DisplayMediaServer- can be null
							if(!rw.IsDisplayMediaServerNull()){
								m_MediaServers += string.Format("{0}<br>", rw.DisplayMediaServer);
							}
							//Reporting Not Null
							if(!string.IsNullOrEmpty(rw.Reporting)){
								m_Reporting += string.Format("{0}<br>", rw.Reporting);
							}
						}
					}
				}
			}
			//cleanup
			if(m_DeviceTypes.EndsWith("<br>")){
				m_DeviceTypes = m_DeviceTypes.Substring(0, m_DeviceTypes.LastIndexOf("<br>"));
			}
			if(m_Devices.EndsWith("<br>")){
				m_Devices = m_Devices.Substring(0, m_Devices.LastIndexOf("<br>"));
			}
			if(m_MediaServers.EndsWith("<br>")){
				m_MediaServers = m_MediaServers.Substring(0, m_MediaServers.LastIndexOf("<br>"));
			}
			if(m_Reporting.EndsWith("<br>")){
				m_Reporting = m_Reporting.Substring(0, m_Reporting.LastIndexOf("<br>"));
			}
		}
		/// <summary>
		/// Days are listed starting with Sunday, even though SetDay indexes from Monday. Each
		/// included day appends ", name", so the text always begins with a comma when any day is
		/// included.
		/// </summary>
		private void GetDaysofWeekDisplay()
		{
			//Sunday
			if(IncludeSunday)
			{
				m_DisplayDays = string.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(6));
			}
			//Monday
			if(IncludeMonday)
			{
				m_DisplayDays = string.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(0));
			}
			//Tuesday
			if(IncludeTuesday)
			{
				m_DisplayDays = string.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(1));
			}
			//Wednesday
			if(IncludeWednesday)
			{
				m_DisplayDays = string.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(2));
			}
			//Thu
			if(IncludeThursday)
			{
				m_DisplayDays = string.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(3));
			}
			//Fri
			if(IncludeFriday)
			{
				m_DisplayDays = string.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(4));
			}
			//Sat
			if(IncludeSaturday)
			{
				m_DisplayDays = string.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(5));
			}
			if(m_DisplayDays.StartsWith(",")){
				// Removes the leading comma only, so the space after it remains. For example ",
				// Sun, Mon" becomes " Sun, Mon".
				m_DisplayDays = m_DisplayDays.Substring(m_DisplayDays.IndexOf(",") + 1);
			}
			if(m_DisplayDays.EndsWith(",")){
				m_DisplayDays = m_DisplayDays.Substring(0, m_DisplayDays.LastIndexOf(",") - 1);
			}
		}
		private string GetTranslatedDay(int day)
		{
			//Convert to a key for the weekdays
			string val = string.Empty;
			// The translator uses m_langCode, which Load may have set to the output language.
			TranslatorBase weekday = new Weekdays(m_langCode);
			// Maps SetDay indices (0 = Monday) to VB FirstDayOfWeek values, where Sunday is 1 and
			// Monday is 2. Indices outside 0 to 6 return an empty string.
			switch (day)
			{
				case 0: { val = weekday.getSingleStringValueForKey((int)Weekday.Monday); break; }
				case 1: { val = weekday.getSingleStringValueForKey((int)Weekday.Tuesday); break; }
				case 2: { val = weekday.getSingleStringValueForKey((int)Weekday.Wednesday); break; }
				case 3: { val = weekday.getSingleStringValueForKey((int)Weekday.Thursday); break; }
				case 4: { val = weekday.getSingleStringValueForKey((int)Weekday.Friday); break; }
				case 5: { val = weekday.getSingleStringValueForKey((int)Weekday.Saturday); break; }
				case 6: { val = weekday.getSingleStringValueForKey((int)Weekday.Sunday); break; }
			}
			return val;
		}
		private void GetIntervalPropertiesDisplay()
		{
			// All three parameters must hold integer text, or int.Parse throws.
			m_startIntervalKey = (TimeIntervals)int.Parse(m_rdlDoc.GetQueryParameterValue(ReportParameterTypes.FKLowTimeInterval));
			m_endIntervalKey = (TimeIntervals)int.Parse(m_rdlDoc.GetQueryParameterValue(ReportParameterTypes.FKHighTimeInterval));
			m_reportPeriodIntervalKey = (FlexibleReportPeriodIntervals)int.Parse(m_rdlDoc.GetQueryParameterValue(ReportParameterTypes.FKReportPeriodInterval));
			//handle times when the end time is before the start time and they were asked to
			//include the extra hour.
			if (m_startIntervalKey > m_endIntervalKey)
			{
				m_OverMidnightValue = true;
			}
			// The time strings are built from the interval keys by the 15-minute interval helper.
			m_startInterval = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(m_startIntervalKey);
			m_endInterval = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(m_endIntervalKey);
			TranslatorBase t = new FRPeriodInterval(m_langCode);
			// The period interval name is translated using m_langCode.
			m_reportInterval = t.getSingleStringValueForKey((int)m_reportPeriodIntervalKey);
		}
        #endregion
    }

	/// <summary>
	/// Typed wrapper over CollectionBase whose members take and return ReportBase. The indexer
	/// casts each stored item back to ReportBase.
	/// </summary>
	public class ReportBaseCollection : System.Collections.CollectionBase
	{
		public ReportBase this [int index]
		{
			get { return (ReportBase)List[index]; }
			set { List[index] = value; }
		}
 
		public int Add(ReportBase value)
		{
			return(List.Add(value));
		}
 
		public bool Contains(ReportBase value)
		{
			return (List.Contains(value));
		}
 
		public int IndexOf(ReportBase value)
		{
			return (List.IndexOf(value));
		}
 
		public void Remove(ReportBase value)
		{
			List.Remove(value);
		}

        /// <summary>
        /// This method hides the base GetEnumerator. A foreach on a variable typed as
        /// ReportBaseCollection therefore gets this typed enumerator, while use through IEnumerable
        /// gets the base one.
        /// </summary>
        public ReportBaseCollectionEnumerator GetEnumerator()
        {
            return new ReportBaseCollectionEnumerator(this); 
        }

		public void Insert(int index, ReportBase value)
		{
			List.Insert(index, value);
		}
		/// <summary>
		/// Reads items by index from the live collection on each MoveNext. Changes made during
		/// enumeration are not detected.
		/// </summary>
		public class ReportBaseCollectionEnumerator: IEnumerator
		{
			private int _index;
			private ReportBase _currentElement;
			private ReportBaseCollection _collection;
			
			internal ReportBaseCollectionEnumerator(ReportBaseCollection collection)
			{
				_index = -1;
				_collection = collection;
			}

			public ReportBase Current
			{
				get
				{
					// Throws both before the first MoveNext and after the end is reached, with the
					// same message in both cases.
					if (_index == -1 || _index >= _collection.Count)
					{
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					if (_index == -1 || _index >= _collection.Count)
					{
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement;
				}
			}
 
			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}
			public bool MoveNext()
			{
				// On an empty collection Count-1 is -1, so this returns false at once. At the end
				// the index is pinned to Count, which makes Current throw.
				if (_index < _collection.Count-1)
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
}
