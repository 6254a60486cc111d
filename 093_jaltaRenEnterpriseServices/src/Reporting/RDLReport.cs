/*
 * Loads a submitted RDL report request by its key and turns its stored parameter string and RDL
 * file into a ready-to-run RDL document, exposing translated display strings for the UI along the
 * way; it can also queue a new request. Load runs a stored-procedure command, then
 * FillBaseProperties parses the parameters, derives day, interval and device values, and copies
 * the row's distribution, language, date, schedule, user and report columns into base-class
 * fields. It then reads the RDL file and pushes dates, query parameters, filters and sorts into
 * m_rdlDoc. Generate executes that same m_rdlDoc, so it relies on Load having run first.
 * SubmitForGeneration writes a base row and an RDL submit row, carrying the serialized parameters,
 * through ReportingDAL.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.IO;

using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;

using FR = jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSRDLReports.tblFlexibleReportsRow;
using SR = jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSRDLReports.proc_ReportingService_GetSubmittedRDLReportRow;
using ST = jaltaRen.Lookup.States;
using RT = jaltaRen.RDL.Render.RenderType;
using RP = jaltaRen.RDL.ReportParameterTypes;
using Parameters = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters;
using ReportParameter = jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter;

using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.DataAccess.Commands;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    /// <summary>
    /// Summary description for RDLReport.
    /// </summary>
    public class RDLReport : ReportBase, IDateRange, IRDLReport
    {
        #region private constants

        #endregion

        #region private variables

        /// <summary>
        /// Device type key read from the DeviceType parameter in GetDevicePropertiesDisplay; zero
        /// until then.
        /// </summary>
        private int m_curDeviceType;
        /// <summary>
        /// Parsed from the Device parameter; when that parameter is missing or empty it stays
        /// Guid.Empty and is still sent as the FKDevice query value.
        /// </summary>
        private Guid m_curDeviceID = Guid.Empty;		
        /// <summary>
        /// Raw comma-separated Weekdays parameter value, kept unchanged so FillRDLParameters can
        /// pass it as the IncludeDays query value.
        /// </summary>
        private string m_SubmitWeekdays = String.Empty;
        /// <summary>
        /// Holds the raw RDL file text right after reading, then is replaced by the serialized
        /// document once parameters, filters and sorts are applied.
        /// </summary>
        private string m_rdlContent = String.Empty;
        private string m_FirstName = String.Empty;
        private string m_LastName = String.Empty;
        /// <summary>
        /// Device display name, built as first name, a space, then last name.
        /// </summary>
        private string m_Devices = String.Empty;				
        private string m_DeviceTypes = String.Empty;
        private string m_MediaServers = String.Empty;
        private string m_Reporting = String.Empty;
        /// <summary>
        /// Comma-separated translated day names; GetDaysofWeekDisplay appends to whatever is
        /// already here.
        /// </summary>
        private string m_DisplayDays = String.Empty;
        private string m_reportInterval = String.Empty;
        private string m_displayFilter = String.Empty;

        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// Set together with m_EndDate from the row's EndDate; only m_EndDate is exposed and passed
        /// to the RDL document.
        /// </summary>
        private DateTime m_RealEndDate;

        /// <summary>
        /// Full path of the RDL file, combining the configured RDL location with the row's
        /// RDLContent column.
        /// </summary>
        private string m_rdlFile = String.Empty;
        private string m_DisplayStartDate;
        private string m_DisplayEndDate;
        private bool m_includeMon;
        private bool m_includeTue;
        private bool m_includeWed;
        private bool m_includeThu;
        private bool m_includeFri;
        private bool m_includeSat;
        private bool m_includeSun;
        /// <summary>
        /// Becomes true when the start interval key is greater than the end key; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool m_OverMidnightValue;
        /// <summary>
        /// Raw ReportParameters string from the loaded row.
        /// </summary>
        private string m_execCommand;
        /// <summary>
        /// Low and high interval keys from the Intervals parameter; they feed both the display
        /// strings and the RDL query parameters.
        /// </summary>
        private Lookup.TimeIntervals m_startIntervalKey;
        private Lookup.TimeIntervals m_endIntervalKey;
        private BAL.PeriodIntervals m_reportPeriodIntervalKey;	
        private string m_startInterval;
        private string m_endInterval;

        private IEnterpriseReportingService m_reportingSvc;
        /// <summary>
        /// Parsed report parameters; assigned only in FillBaseProperties, so FillProperties and
        /// SubmitForGeneration need that to have run.
        /// </summary>
        private Parameters m_reportParams;
        /// <summary>
        /// The document FillRDLParameters configures and Generate executes.
        /// </summary>
        private RDL.RDLDocument m_rdlDoc = new RDL.RDLDocument();
        private string m_filter = String.Empty;

        #endregion

        /// <summary>
        /// Sets the base report type to 2 and the node family to Reporting; the parameterless
        /// constructor leaves both to the base class.
        /// </summary>
        public RDLReport(Lookup.Languages languageCode) : base(languageCode)
        {
            m_ReportType = 2;
            m_NodeFamily = Lookup.NodeFamilies.Reporting;
        }
        public RDLReport() : base()
        {

        }

        /// <summary>
        /// Adds a backslash between folder and file only when the configured location lacks one,
        /// e.g. "D:\Rdl" with "a.rdl" and "D:\Rdl\" with "a.rdl" both give "D:\Rdl\a.rdl".
        /// </summary>
        private string GetRDLWithLocation(string fileName)
        {
            ESReportingSettings settings = SettingsManager.Instance.GetSettings().ESReportingSettings;
            if(!settings.RDLFileLocation.EndsWith("\\"))
                return String.Format("{0}\\{1}", settings.RDLFileLocation, fileName);
            return String.Format("{0}{1}", settings.RDLFileLocation, fileName);            
        }

        #region public properties

        // device name
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string DeviceName
        {
            get { return m_Devices; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string LowTimeIntervalString
        {
            get { return m_startInterval; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string HighTimeIntervalString
        {
            get { return m_endInterval; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string StartDateString
        {
            get { return m_DisplayStartDate; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string EndDateString
        {
            get { return m_DisplayEndDate; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string ReportPeriodIntervalString
        {
            get { return m_reportInterval; }
        }

        // device type 
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string DeviceTypeString
        {
            get { return m_DeviceTypes; }
        }

        // over midnight yes/no
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string OverMidnightString
        {
            // Translates the over-midnight flag into yes/no text through the base helper.
            get { return getTranslationForBool(m_OverMidnightValue); }
        }

        // include data for days of week
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string IncludeDataForDays
        {
            get { return m_DisplayDays; }
        }

        // reporting file name
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string Reporting
        {
            get { return m_Reporting; }
        }

        // media server name
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string MediaServerName
        {
            get { return m_MediaServers; }
        }

        // agent last name
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string LastName
        {
            get { return m_LastName; }
        }

        // agent first name
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string FirstName
        {
            get { return m_FirstName; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string RenderType
        {
            // Name of the render type enum value, which SetReportProperties parses from the row
            // when the column is not null.
            get { return m_renderType.ToString(); }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string AppliedFilter
        {
            get { return m_displayFilter; }  
        }

        /// <summary>
        /// Raw parameter string; Load fills it from the row's ReportParameters column.
        /// </summary>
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

        public string RDLFile
        {
            get { return m_rdlFile; }            
        }
    
        public string RDLContent
        {
            get { return m_rdlContent; }            
        }

        public string Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        public IEnterpriseReportingService ReportingSvc
        {
            get 
            {
                // Created on first use with ProxyTransport.None and cached, so every later call
                // shares one service instance.
                if (m_reportingSvc == null)
                    m_reportingSvc = ServiceFactory.Reporting.CreateEnterpriseReportingService(ProxyTransport.None);
                return m_reportingSvc; 
            }
        }

        #endregion

        #region protected methods

        // get the flexible report properties for reports which are to be regenerated
        protected override void FillBaseProperties(DataRow dataRow)
        {                        
            // Order matters: parameters must be loaded before ExtractPropertiesFromRDL because
            // FillProperties reads them, and dates plus interval and device keys must be set
            // before FillRDLParameters copies them into the RDL document, so that call stays last.
            SR row = (SR)dataRow;
            m_execCommand = row.ReportParameters;
            m_reportParams = new Parameters();
            // The RDLContent column supplies a file name, not RDL text; the text is read later
            // from this path.
            m_rdlFile = GetRDLWithLocation(row.RDLContent);
            // The object returned by LoadContent is what is kept, replacing the empty instance
            // created just above.
            m_reportParams = m_reportParams.LoadContent(row.ReportParameters);

            ExtractPropertiesFromRDL(row);

            SetDistributionProperties(row);
            SetLanguageProperties(row);
            SetDatesProperties(row);
            SetScheduleProperties(row);
            SetUserProperties(row);
            SetReportProperties(row);

            FillRDLParameters();
        }

        private void ExtractPropertiesFromRDL(SR rw)
        {          
            // Ignores the row; all values come from the already loaded m_reportParams.
            FillProperties();
        }

        private void SetReportProperties(SR rw)
        {
            m_StateKey = (ST)rw.FKState;
            m_ReportUniqueID = rw.Pkey;
            m_FlexibleReportIdentifier = rw.FKRDLReport;

            // An empty table is created only to obtain the FKRenderType column name for the null
            // check on the row.
            DSRDLReports.proc_ReportingService_GetSubmittedRDLReportDataTable dt = new DSRDLReports.proc_ReportingService_GetSubmittedRDLReportDataTable();
            if (!rw.IsNull(dt.FKRenderTypeColumn.ColumnName))
                m_renderType = (RDL.Render.RenderType)Enum.Parse(typeof(RDL.Render.RenderType), rw.FKRenderType.ToString());

            if (!rw.IsFKRDLReportNull())
            {
                Lookup.Translation.RDLReportNames reportName = new jaltaRen.Lookup.Translation.RDLReportNames(LanguageCode);
                // The report name is translated into the UI language code, keyed by the
                // FKRDLReport value as text.
                m_ReportName = reportName.getSingleStringValueForKey(rw.FKRDLReport.ToString());
            }
            if (!rw.IsDataSetFileNameNull())
                m_DataSetFileName = rw.DataSetFileName;
        }

        private void SetUserProperties(SR rw)
        {
            m_LoginUserName = rw.LoginUserName;
            m_UserKey = rw.FKUser;
        }

        private void SetScheduleProperties(SR rw)
        {
            if (!rw.IsScheduleNameNull())
                m_ScheduleName = rw.ScheduleName;            
            if (!rw.IsFKScheduleNull())
                m_ScheduleUniqueID = rw.FKSchedule;
        }

        private void SetDistributionProperties(SR rw)
        {
            m_ExcelDistIncludeChart = rw.ExcelDistIncludeChart;
            if (!rw.IsExcelDistFKMailGroupNull())
                m_ExcelDistMailGroupKey = rw.ExcelDistFKMailGroup;

            if (!rw.IsExcelDistFKMailContactNull())
                m_ExcelDistFKMailContact = rw.ExcelDistFKMailContact;

            if (!rw.IsExcelDistEmailSpecifiedAddressNull())
                m_ExcelDistEmailSpecifiedAddress = rw.ExcelDistEmailSpecifiedAddress;

            m_ExcelDistPrintOut = rw.ExcelDistPrintOut;
            m_ExcelDistPrintOutString = getTranslationForBool(rw.ExcelDistPrintOut);

            if (!rw.IsExcelMailGroupNameNull())
                m_ExcelMailGroupName = rw.ExcelMailGroupName;

            if (!rw.IsExcelMailContactNameNull())
                m_ExcelDistMailContactString = rw.ExcelMailContactName;

            // The numeric state keys are cast to States here and also translated to text below.
            m_ExcelMailStateKey = (Lookup.States)rw.ExcelDistFKMailState;
            m_ExcelPrintStateKey = (Lookup.States)rw.ExcelDistFKPrintState;

            // One translator in the UI language serves the mail, print and overall report state
            // texts.
            jaltaRen.Lookup.Translation.TranslatorBase states = new jaltaRen.Lookup.Translation.States(LanguageCode);
            m_ExcelMailStateString = states.getSingleStringValueForKey(rw.ExcelDistFKMailState);
            m_ExcelPrintStateString = states.getSingleStringValueForKey(rw.ExcelDistFKPrintState);
            
            m_ReportStateString = states.getSingleStringValueForKey(rw.FKState);
        }

        private void SetLanguageProperties(SR rw)
        {
            // The output language key comes from the row, while its display name is translated
            // into the current UI language code.
            m_OutputLanguageKey = (Lookup.Languages)rw.FKOutputLanguage;
            jaltaRen.Lookup.Translation.TranslatorBase language = new jaltaRen.Lookup.Translation.LanguageTypes(LanguageCode);
            m_OutputLanguageString = language.getSingleStringValueForKey(rw.FKOutputLanguage);
        }

        private void SetDatesProperties(SR rw)
        {
            if (!rw.IsFlatRequestDateNull())
            {
                m_FlatRequestDate = rw.FlatRequestDate;
                // ToShortDateString follows the current culture, and Load calls ChangeCulture
                // before this when translating to the output language.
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
                m_DisplayEndDate = m_EndDate.ToShortDateString();
            }
        }

        #endregion

        #region public methods

        public void SetFieldsForAutoDistribution(Guid deviceKey, Lookup.DeviceTypes deviceType, string emailAddress, Lookup.States emailState, Lookup.Languages langCode)
        {        
            // Overrides only the email address, mail state and output language that a loaded
            // report would otherwise use.
            m_ExcelDistEmailSpecifiedAddress = emailAddress;
            m_ExcelMailStateKey = emailState;
            m_OutputLanguageKey = langCode;
        }

        // load the flexible report for regenerations
        public override bool Load(Guid reportID)
        {
            // Fills the submitted-report table for reportID and turns it into this object's state;
            // throws when no rows come back.
            DSRDLReports ds = new DSRDLReports();
            Cmd_proc_ReportingService_SubmittedRDLReport cmd = new Cmd_proc_ReportingService_SubmittedRDLReport();

            cmd.PIn_FKBaseReport = reportID;
            // Constraints are off so filling the typed table from the procedure is not checked
            // against the dataset's schema rules.
            ds.EnforceConstraints = false;
            cmd.FillDataSet(ds, ds.proc_ReportingService_GetSubmittedRDLReport.TableName);

            if (ds.proc_ReportingService_GetSubmittedRDLReport.Rows.Count == 0)
                throw new Exception(String.Format("No data was returned from the database for report {0}.", reportID.ToString()));

            // The row is looked up by the same key passed to the procedure.
            SR row = ds.proc_ReportingService_GetSubmittedRDLReport.FindByPkey(reportID);

            if (m_UseOutputLanguageToTranslate)
            {
                // Switches this object's language to the row's output language before any
                // translation in FillBaseProperties, so display strings come out in that language.
                m_langCode = (Lookup.Languages)row.FKOutputLanguage;
                ChangeCulture();
            }
            FillBaseProperties(row);

            return true;
        }

        public override void SubmitForGeneration()
        {
            // Builds a base row and an RDL submit row in one dataset and hands both to
            // ReportingDAL.AddRDLReport.
            DSReporting ds = new DSReporting();
            ds.EnforceConstraints = false;
            
            DSReporting.tblReport_BaseRow brw = GetReportBaseRow(ds);
                        
            DSReporting.tblReport_SubmitRDLReportRow rw = ds.tblReport_SubmitRDLReport.NewtblReport_SubmitRDLReportRow();
            rw.StartDate = m_StartDate;
            rw.EndDate = m_EndDate;
            rw.FKBaseReport = brw.Pkey;
            rw.FKRDLReport = FlexibleReportIdentifier;
            // Serializes the current parameters; m_reportParams is only set by FillBaseProperties,
            // so this needs a prior Load.
            rw.ReportParameters = m_reportParams.ToString();

            // The base row is added before the submit row that refers to its Pkey.
            ds.tblReport_Base.Rows.Add(brw);
            ds.tblReport_SubmitRDLReport.Rows.Add(rw);

            ReportingDAL.AddRDLReport(ds);
        }
        
        private void FillRDLParameters()
        {
            // Reads the whole RDL file into m_rdlContent; a missing file at m_rdlFile makes the
            // StreamReader constructor throw.
            StreamReader sr = new StreamReader(m_rdlFile);
            m_rdlContent = sr.ReadToEnd();

            if (sr != null)
                sr.Close();

            m_rdlDoc.Load(m_rdlContent);
            // Dates come from SetDatesProperties and the keys below from FillProperties, which
            // both run before this method.
            m_rdlDoc.StartDate = m_StartDate;
            m_rdlDoc.EndDate = m_EndDate;
            // Device, interval, weekday and period values are written as text query parameters;
            // the interval and period enums go in as their integer values.
            m_rdlDoc.SetQueryParameterValue(RP.FKDevice, m_curDeviceID.ToString());            
            m_rdlDoc.SetQueryParameterValue(RP.FKLowTimeInterval, ((int)m_startIntervalKey).ToString());
            m_rdlDoc.SetQueryParameterValue(RP.FKHighTimeInterval, ((int)m_endIntervalKey).ToString());
            m_rdlDoc.SetQueryParameterValue(RP.IncludeDays, m_SubmitWeekdays);
            m_rdlDoc.SetQueryParameterValue(RP.FKReportPeriodInterval, ((int)m_reportPeriodIntervalKey).ToString());

            List<int> deviceTypes = new List<int>();
            deviceTypes.Add(m_curDeviceType);
            // try to apply the filter parameters if any
            foreach (ReportParameter p in m_reportParams)
            {
                if (p.IsFilter)
                    m_rdlDoc.AddFilterExpression(p.Name, p.Operator, p.Value);
                else if(p.Name == Parameters.ParameterType.SortBy.ToString())
                    m_rdlDoc.AddSortExpression(p.Value, (RDL.Direction)Enum.Parse(typeof(RDL.Direction), p.Value2));
            }

            // Filter is set to the translated applied-filter text, and m_rdlContent becomes the
            // serialized document with all changes applied.
            Filter = this.AppliedFilter;
            m_rdlContent = m_rdlDoc.ToString();
        }

        public override DataSet Generate()
        {
            // Runs the document prepared by FillRDLParameters; without a prior Load, m_rdlDoc has
            // never been loaded.
            return ReportingDAL.ExecuteRDLReport(m_rdlDoc);
        }

        public void FillProperties()
        {
            // LoadDaysOfWeekProperties must precede GetDaysofWeekDisplay, which reads the day
            // flags it sets.
            m_displayFilter = m_reportParams.GetAppliedFilter(m_langCode);
            
            LoadDaysOfWeekProperties();
            GetDaysofWeekDisplay();
            GetIntervalPropertiesDisplay();
            GetDevicePropertiesDisplay();
        }

        private void LoadDaysOfWeekProperties()
        {
            // Weekdays is a comma list of integers, Monday first: "1,1,1,1,1,0,0" sets Monday to
            // Friday true and the weekend false.
            ReportParameter p = m_reportParams.Find(Parameters.ParameterType.Weekdays.ToString());
            
            if(p != null)
            {
                m_SubmitWeekdays = p.Value;
                string[] weekdays = m_SubmitWeekdays.Split(','); ;
                for (int i = 0; i < weekdays.Length; i++)
                {
                    // Any nonzero number means true; a non-numeric entry such as "yes" makes
                    // int.Parse throw. Entries past the seventh are ignored by SetDay, and missing
                    // ones leave their flags as they were.
                    bool value = Convert.ToBoolean(int.Parse(weekdays[i]));
                    SetDay(i, value);                            
                }
            }            
        }

        private void SetDay(int day, bool value)
        {
            // Index 0 is Monday through 6 for Sunday; any other index changes nothing.
            switch (day)
            {
                case 0: IncludeMonday = value; break;
                case 1: IncludeTuesday = value; break;
                case 2: IncludeWednesday = value; break;
                case 3: IncludeThursday = value; break;
                case 4: IncludeFriday = value; break;
                case 5: IncludeSaturday = value; break;
                case 6: IncludeSunday = value; break;
            }
        }

        /// <summary>
        /// Returns the text between the device token and the next semicolon, e.g. token
        /// "FKDevice_Agent =" in "a;FKDevice_Agent =42;b" gives "42"; a space after "=" stays in
        /// the result. Empty input or no match gives an empty string.
        /// </summary>
        private string GetPkeyForDevice(string device, string execCmd)
        {
            string key = String.Empty;
            if (!String.IsNullOrEmpty(device) && !String.IsNullOrEmpty(execCmd) && execCmd.IndexOf(device) >= 0)
            {
                int start = execCmd.IndexOf(device);
                int sEnd = execCmd.IndexOf(";", start);

                string s = execCmd.Substring(start, sEnd - start);
                key = s.Replace(device, "");
            }

            return key;
        }        

        private string GetTranslatedDeviceType(int device)
        {
            // Device type names are translated with m_langCode, which Load may have switched to
            // the output language.
            jaltaRen.Lookup.Translation.TranslatorBase translator = new jaltaRen.Lookup.Translation.DeviceTypes(m_langCode);
            return translator.getSingleStringValueForKey(device);
        }

        // get the word to search on from the execute command given the device
        private string GetDeviceByType(int device)
        {
            // Maps a device type to the token that precedes its key in the execute command; an
            // unmapped type yields an empty string, which makes GetPkeyForDevice return empty too.
            string deviceStr = string.Empty;
            switch ((Lookup.DeviceTypes)device)
            {
                case Lookup.DeviceTypes.AccountCode: deviceStr = "FKDevice_AccountCode ="; break;
                case Lookup.DeviceTypes.Agent: deviceStr = "FKDevice_Agent ="; break;
                case Lookup.DeviceTypes.AgentGroup: deviceStr = "FKDevice_AgentGroup ="; break;
                case Lookup.DeviceTypes.ANI: deviceStr = "FKDevice_ANI ="; break;
                case Lookup.DeviceTypes.DNIS: deviceStr = "FKDevice_DNIS ="; break;
                case Lookup.DeviceTypes.DNISGroup: deviceStr = "FKDevice_DNISGroup ="; break;
                case Lookup.DeviceTypes.Employee: deviceStr = "FKDevice_Employee ="; break;
                case Lookup.DeviceTypes.EmployeeGroup: deviceStr = "FKDevice_EmployeeGroup ="; break;
                case Lookup.DeviceTypes.VoiceExtension: deviceStr = "FKDevice_VoiceExt ="; break;
                case Lookup.DeviceTypes.VoiceExtensionGroup: deviceStr = "FKDevice_VoiceExtGroup ="; break;
                case Lookup.DeviceTypes.Queue: deviceStr = "FKDevice_Queue ="; break;
                case Lookup.DeviceTypes.QueueGroup: deviceStr = "FKDevice_QueueGroup ="; break;
                case Lookup.DeviceTypes.Team: deviceStr = "FKDevice_Team ="; break;
                case Lookup.DeviceTypes.Trunk: deviceStr = "FKDevice_Trunk ="; break;
                case Lookup.DeviceTypes.TrunkGroup: deviceStr = "FKDevice_TrunkGroup ="; break;
                case Lookup.DeviceTypes.MakeBusyReasonCode: deviceStr = "FKDevice_MakeBusyRC ="; break;
                case Lookup.DeviceTypes.VoiceMailExtension: deviceStr = "FKDevice_VoiceMailExt ="; break;
                case Lookup.DeviceTypes.VoiceMailExtensionGroup: deviceStr = "FKDevice_VoiceMailExtGroup ="; break;
            }
            return deviceStr;
        }

        private void GetDevicePropertiesDisplay()
        {
            // The device lookup runs only when a non-empty Device parameter exists; a value that
            // is not a valid GUID makes the Guid constructor throw.
            ReportParameter p = m_reportParams.Find(Parameters.ParameterType.Device.ToString());
            if (p != null && p.Value.Length > 0)
            {
                m_curDeviceID = new Guid(p.Value);

                p = m_reportParams.Find(Parameters.ParameterType.DeviceType.ToString());
                if (p != null)
                {
                    // The device type is stored before the lookup, so it keeps its value even when
                    // no matching device row is found.
                    m_curDeviceType = int.Parse(p.Value);
                    GetFriendlyDevicesForReportsRequest request = new GetFriendlyDevicesForReportsRequest();
                    request.DeviceType = new List<int>();
                    request.DeviceType.Add(int.Parse(p.Value));

                    GetFriendlyDevicesForReportsResponse response = ReportingSvc.GetFriendlyDevicesForReports(request);
                    // Fetches all friendly devices of that one type and keeps the rows whose Pkey
                    // equals the stored device key; only the first match is used.
                    DataRow[] rws = response.Devices.tblDevices.Select(String.Format("Pkey = '{0}'", m_curDeviceID));
                    if (rws.Length > 0)
                    {
                        DSFlexibleReports.tblDevicesRow rw = (DSFlexibleReports.tblDevicesRow)rws[0];
                        m_DeviceTypes = GetTranslatedDeviceType(rw.FKDeviceType);

                        // Empty names and null or empty media server and reporting values leave
                        // the earlier display fields unchanged.
                        if (rw.FirstName.Length > 0)
                            m_FirstName = rw.FirstName;
                        if (rw.LastName.Length > 0)
                            m_LastName = rw.LastName;
                        if (!rw.IsDisplayMediaServerNull())
                            m_MediaServers = rw.DisplayMediaServer;
                        if (!String.IsNullOrEmpty(rw.Reporting))
                            m_Reporting = rw.Reporting;

                        // With only a last name "Smith" this gives " Smith", since the space is
                        // always inserted.
                        m_Devices = m_FirstName + " " + m_LastName;
                    }

                }
            }
        }

        private void GetDaysofWeekDisplay()
        {
            // Sunday is checked first, then Monday to Saturday. Each pick appends ", " plus the
            // day, so Sunday and Monday give ", Sun, Mon" before the leading comma is stripped
            // just below.
            if (IncludeSunday)
                m_DisplayDays = String.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(6));
            if (IncludeMonday)
                m_DisplayDays = String.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(0));
            if (IncludeTuesday)
                m_DisplayDays = String.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(1));
            if (IncludeWednesday)
                m_DisplayDays = String.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(2));
            if (IncludeThursday)
                m_DisplayDays = String.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(3));
            if (IncludeFriday)
                m_DisplayDays = String.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(4));
            if (IncludeSaturday)
                m_DisplayDays = String.Format("{0}, {1}", m_DisplayDays, GetTranslatedDay(5));

            // nail off the first comma
            if (m_DisplayDays.StartsWith(","))
                m_DisplayDays = m_DisplayDays.Substring(m_DisplayDays.IndexOf(",") + 1);
            // Cuts the text at one character before its last comma; the appends above leave a
            // trailing comma only if a translated day name ends with one.
            if(m_DisplayDays.EndsWith(","))
                m_DisplayDays = m_DisplayDays.Substring(0, m_DisplayDays.LastIndexOf(",")-1);
        }

        private string GetTranslatedDay(int day)
        {
            // Maps the Monday-first index 0 to 6 onto the Microsoft.VisualBasic FirstDayOfWeek
            // values, where Sunday is 1 and Saturday 7, and uses those as translation keys; other
            // indexes return an empty string.
            string dayString = string.Empty;
            jaltaRen.Lookup.Translation.TranslatorBase translator = new jaltaRen.Lookup.Translation.Weekdays(m_langCode);
            switch(day)
            {                
                case 0: dayString = translator.getSingleStringValueForKey((int) Microsoft.VisualBasic.FirstDayOfWeek.Monday); break;
                case 1: dayString = translator.getSingleStringValueForKey((int) Microsoft.VisualBasic.FirstDayOfWeek.Tuesday); break;
                case 2: dayString = translator.getSingleStringValueForKey((int) Microsoft.VisualBasic.FirstDayOfWeek.Wednesday); break;
                case 3: dayString = translator.getSingleStringValueForKey((int) Microsoft.VisualBasic.FirstDayOfWeek.Thursday); break;
                case 4: dayString = translator.getSingleStringValueForKey((int) Microsoft.VisualBasic.FirstDayOfWeek.Friday); break;
                case 5: dayString = translator.getSingleStringValueForKey((int) Microsoft.VisualBasic.FirstDayOfWeek.Saturday); break;
                case 6: dayString = translator.getSingleStringValueForKey((int) Microsoft.VisualBasic.FirstDayOfWeek.Sunday); break;
            }

            return dayString;
        }

        private void GetIntervalPropertiesDisplay()
        {
            // Value is the low interval key and Value2 the high one; both must be integer text or
            // int.Parse throws, and without the parameter both keys keep their defaults.
            ReportParameter p = m_reportParams.Find(Parameters.ParameterType.Intervals.ToString());
            if (p != null)
            {
                m_startIntervalKey = (Lookup.TimeIntervals)int.Parse(p.Value);
                m_endIntervalKey = (Lookup.TimeIntervals)int.Parse(p.Value2);
            }

            p = m_reportParams.Find(Parameters.ParameterType.ReportPeriod.ToString());
            if (p != null)
                m_reportPeriodIntervalKey = (BAL.PeriodIntervals)int.Parse(p.Value);

            // A range whose start key is larger than its end key, e.g. start 90 and end 10, is
            // treated as running over midnight.
            if (m_startIntervalKey > m_endIntervalKey)
                m_OverMidnightValue = true;

            m_startInterval = Lookup.Utility.CreateTimeStringFor15MinInterval(m_startIntervalKey);
            // The high string is built from the key one past the end interval, so end key 10 is
            // displayed using key 11.
            m_endInterval = Lookup.Utility.CreateTimeStringFor15MinInterval((Lookup.TimeIntervals)(int)(m_endIntervalKey + 1));

            jaltaRen.Lookup.Translation.TranslatorBase translator = new jaltaRen.Lookup.Translation.FRPeriodInterval(m_langCode);
            // The period key is translated in m_langCode; without a ReportPeriod parameter the
            // enum's default value is used.
            m_reportInterval = translator.getSingleStringValueForKey((int)m_reportPeriodIntervalKey);
        }

        #endregion
    }
}
