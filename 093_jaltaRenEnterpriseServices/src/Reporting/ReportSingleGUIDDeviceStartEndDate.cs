/*
 * Loads, shows and queues a report for one device over a start and end date, with the device named
 * by its first name only. Load fetches one report row by key, can switch to the report's output
 * language, and fills the shared base fields through FillBaseProperties. It then sets the dates,
 * device fields and translated device type. SubmitForGeneration stores device, type and dates as a
 * base row plus a linked detail row. Generate runs the report from the protected device key and
 * date fields and the report identifier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Lookup;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;


namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{

    public class ReportSingleGUIDDeviceStartEndDate : ReportBase, IDateRange
    {




        /// <summary>
        /// Key and dates are protected, so derived classes can read or set them;
        /// SubmitForGeneration and Generate read these fields directly.
        /// </summary>
        protected Guid m_DeviceKey;
        private DeviceTypes m_DeviceType;
        protected DateTime m_StartDate;
        protected DateTime m_EndDate;
        private string m_DeviceTypeString;

        /// <summary>
        /// Hands the language to ReportBase; the translators in FillBaseProperties and Load take
        /// this.LanguageCode.
        /// </summary>
        public ReportSingleGUIDDeviceStartEndDate(jaltaRen.Lookup.Languages languageCode)
            : base(languageCode)
        {

        }
        public ReportSingleGUIDDeviceStartEndDate()
        {
        }

        public DeviceTypes DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        /// <summary>
        /// Set only by Load, to the row's FirstName alone.
        /// </summary>
        private string m_DeviceName;
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string DeviceName
        {
            get
            {
                return m_DeviceName;
            }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string DeviceTypeString
        {
            get { return m_DeviceTypeString; }
        }

        private string m_Reporting;
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string Reporting
        {
            get { return m_Reporting; }
        }

        private string m_MediaServerName;
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string MediaServerName
        {
            get { return m_MediaServerName; }
        }


        public Guid DeviceKey
        {
            get { return m_DeviceKey; }
            set { m_DeviceKey = value; }
        }


        /// <summary>
        /// Both strings are set only by Load through ToShortDateString, so they follow the culture
        /// current at that time. They stay null when the row's date is null.
        /// </summary>
        private string m_StartDateString;
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string StartDateString
        {
            get { return m_StartDateString; }
        }
        private string m_EndDateString;
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string EndDateString
        {
            get { return m_EndDateString; }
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

        /// <summary>
        /// Copies the columns common to all reports from one row into the base fields, then builds
        /// translated state, language and report-name texts. The argument must be a row of this
        /// report's own procedure table, or the cast throws InvalidCastException. A null in a
        /// nullable column leaves its field at the earlier value.
        /// </summary>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            DSSingleGUIDDeviceStartEndDateReport.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow r = (DSSingleGUIDDeviceStartEndDateReport.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow)dataRow;




            if (!r.IsDataSetFileNameNull())
            {
                m_DataSetFileName = r.DataSetFileName;
            }

            m_ExcelDistIncludeChart = r.ExcelDistIncludeChart;
            if (!r.IsExcelDistFKMailGroupNull())
            {
                m_ExcelDistMailGroupKey = r.ExcelDistFKMailGroup;
            }

            if (!r.IsExcelDistFKMailContactNull())
            {
                m_ExcelDistFKMailContact = r.ExcelDistFKMailContact;
            }

            if (!r.IsExcelDistEmailSpecifiedAddressNull())
            {
                m_ExcelDistEmailSpecifiedAddress = r.ExcelDistEmailSpecifiedAddress;
            }
            m_ExcelDistPrintOut = r.ExcelDistPrintOut;
            m_ExcelDistPrintOutString = getTranslationForBool(r.ExcelDistPrintOut);
            if (!r.IsExcelMailGroupNameNull())
            {
                m_ExcelMailGroupName = r.ExcelMailGroupName;
            }

            if (!r.IsExcelMailContactNameNull())
            {
                m_ExcelDistMailContactString = r.ExcelMailContactName;
            }
            // Integer keys are cast straight to enums; the cast accepts numbers with no named
            // member.
            m_ExcelMailStateKey = (States)r.ExcelDistFKMailState;


            m_ExcelPrintStateKey = (States)r.ExcelDistFKPrintState;

            if (!r.IsFlatRequestDateNull())
            {
                m_FlatRequestDate = r.FlatRequestDate;
                m_FlatRequestDateString = r.FlatRequestDate.ToShortDateString();
            }
            m_LoginUserName = r.LoginUserName;

            m_OutputLanguageKey = (Languages)r.FKOutputLanguage;

            m_ReportIdentifier = (ReportIndentifiers)r.FKReport;

            m_ReportUniqueID = r.Pkey;

            if (!r.IsRequestDateNull())
            {
                m_RequestDate = r.RequestDate;
                m_RequestDateString = r.RequestDate.ToShortDateString();
            }
            if (!r.IsScheduleNameNull())
            {
                m_ScheduleName = r.ScheduleName;
            }


            if (!r.IsFKScheduleNull())
            {
                m_ScheduleUniqueID = r.FKSchedule;
            }
            m_StateKey = (States)r.FKState;

            m_UserKey = r.FKUser;



            // These translators read this.LanguageCode, so the language switch in Load has to come
            // first. One States translator gives the mail, print and report state texts.
            jaltaRen.Lookup.Translation.TranslatorBase translator = new jaltaRen.Lookup.Translation.States(this.LanguageCode);
            m_ExcelMailStateString = translator.getSingleStringValueForKey(r.ExcelDistFKMailState);
            m_ExcelPrintStateString = translator.getSingleStringValueForKey(r.ExcelDistFKPrintState);
            m_ReportStateString = translator.getSingleStringValueForKey(r.FKState);

            translator = new jaltaRen.Lookup.Translation.LanguageTypes(this.LanguageCode);
            m_OutputLanguageString = translator.getSingleStringValueForKey(r.FKOutputLanguage);

            translator = new jaltaRen.Lookup.Translation.ReportNames(this.LanguageCode);
            m_ReportName = translator.getSingleStringValueForKey(r.FKReport);


            m_NodeFamily = (NodeFamilies)r.FKNodeFamily;


        }

        /// <summary>
        /// Fetches the report with this key and fills every field from it. Returns false, with no
        /// field changed, when the procedure yields no rows; otherwise returns true.
        /// </summary>
        public override bool Load(Guid reportID)
        {

            DSSingleGUIDDeviceStartEndDateReport ds = new DSSingleGUIDDeviceStartEndDateReport();
            Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport cmd = new Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport();



            cmd.PIn_FKBaseReport = reportID;

            cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport.TableName);
            if (ds.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // The row is found by primary key, not by position.
                DSSingleGUIDDeviceStartEndDateReport.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow row = ds.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport.FindByPkey(reportID);


                // The output language is applied before FillBaseProperties and the device type
                // lookup create their translators.
                if (m_UseOutputLanguageToTranslate)
                {
                    m_langCode = ((Languages)row.FKOutputLanguage);
                    this.ChangeCulture();
                }

                this.FillBaseProperties(row);


                // A null date leaves the DateTime and its string unchanged, so a fresh object
                // keeps default(DateTime) and a null string.
                if (!row.IsStartDateNull())
                {
                    m_StartDate = row.StartDate;
                    m_StartDateString = row.StartDate.ToShortDateString();
                }
                if (!row.IsEndDateNull())
                {
                    m_EndDate = row.EndDate;
                    m_EndDateString = row.EndDate.ToShortDateString();
                }
                m_DeviceKey = row.FKDevice;
                // The display name is the row's FirstName alone; no last-name column is read here.
                m_DeviceName = row.FirstName;
                m_DeviceType = (DeviceTypes)row.FKDeviceType;
                if (!row.IsMediaServerNameNull())
                {
                    m_MediaServerName = row.MediaServerName;
                }
                m_Reporting = row.Reporting;

                // The device type text uses the same LanguageCode as the texts in
                // FillBaseProperties.
                jaltaRen.Lookup.Translation.TranslatorBase translator = new jaltaRen.Lookup.Translation.DeviceTypes(this.LanguageCode);

                m_DeviceTypeString = translator.getSingleStringValueForKey(row.FKDeviceType);


                return true;
            }


        }

        /// <summary>
        /// Builds a DataSet with one base row and one start/end-date detail row and passes it to
        /// ReportingDAL.AddSingleGUIDDeviceStartEndDateReports.
        /// </summary>
        public override void SubmitForGeneration()
        {
            DSReporting ds = new DSReporting();

            // With EnforceConstraints off, the DataSet does not check its unique or foreign-key
            // constraints while the rows are added.
            ds.EnforceConstraints = false;

            DSReporting.tblReport_BaseRow baseRow = this.GetReportBaseRow(ds);
            DSReporting.tblReport_SingleGUIDDeviceStartEndDateRow row = ds.tblReport_SingleGUIDDeviceStartEndDate.NewtblReport_SingleGUIDDeviceStartEndDateRow();
            row.StartDate = m_StartDate;
            row.EndDate = m_EndDate;
            row.FKDevice = m_DeviceKey;
            row.FKDeviceType = (int)m_DeviceType;

            // The detail row points at the base row through its primary key, and the base row is
            // added to its table first.
            row.FKBaseReport = baseRow.Pkey;

            ds.tblReport_Base.Rows.Add(baseRow);
            ds.tblReport_SingleGUIDDeviceStartEndDate.Rows.Add(row);

            ReportingDAL.AddSingleGUIDDeviceStartEndDateReports(ds);
        }
        /// <summary>
        /// Runs the report from the device key, both dates and the report identifier and returns
        /// the DataSet from ReportingDAL. Dates never set are passed as default(DateTime).
        /// </summary>
        public override DataSet Generate()
        {
            return ReportingDAL.ExecuteSingleGUIDDeviceStartEndDateReport(m_DeviceKey, m_StartDate, m_EndDate, this.m_ReportIdentifier);
        }

    }

}
