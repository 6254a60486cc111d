/*
 * Loads, shows and queues a report for one device with no date range. Load fetches one report row
 * by key and can first switch to the report's output language. It then fills the shared base
 * fields through FillBaseProperties and sets the device key, name, type, media server and
 * reporting text. SubmitForGeneration stores the device key and type as a base row plus a linked
 * detail row. Generate runs the report from the device key and report identifier alone.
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

    public class ReportSingleGUIDDevice : ReportBase
    {




        /// <summary>
        /// Key and type have public setters, so a caller can prepare the report without Load; the
        /// type string is set only by Load.
        /// </summary>
        private Guid m_DeviceKey;
        private DeviceTypes m_DeviceType;
        private string m_DeviceTypeString;

        public ReportSingleGUIDDevice(jaltaRen.Lookup.Languages languageCode)
            : base(languageCode)
        {

        }

        public ReportSingleGUIDDevice()
        {
        }

        public DeviceTypes DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        /// <summary>
        /// Set only by Load, and there to the row's FirstName alone, with no last-name part.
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
        /// Copies the columns shared by all reports from a row of this report's own procedure
        /// table; any other row type fails the cast with InvalidCastException. Nullable columns are
        /// tested first, so a null leaves the field unchanged. The state, language, report and
        /// node-family integers are cast to enums without a range check.
        /// </summary>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            DSSingleGUIDDeviceReport.proc_ReportingService_GetSingleSingleGUIDDeviceReportRow r = (DSSingleGUIDDeviceReport.proc_ReportingService_GetSingleSingleGUIDDeviceReportRow)dataRow;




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



            // These translators take this.LanguageCode, so the output-language switch in Load has
            // to run before this call. One States translator gives the mail, print and report
            // state texts.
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
        /// Returns false, with no field changed, when the procedure returns no rows for reportID.
        /// Otherwise it fills the base and device fields and returns true.
        /// </summary>
        public override bool Load(Guid reportID)
        {

            DSSingleGUIDDeviceReport ds = new DSSingleGUIDDeviceReport();
            Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceReport cmd = new Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceReport();



            cmd.PIn_FKBaseReport = reportID;

            cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleSingleGUIDDeviceReport.TableName);
            if (ds.proc_ReportingService_GetSingleSingleGUIDDeviceReport.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // The row is found by primary key rather than by index.
                DSSingleGUIDDeviceReport.proc_ReportingService_GetSingleSingleGUIDDeviceReportRow row = ds.proc_ReportingService_GetSingleSingleGUIDDeviceReport.FindByPkey(reportID);


                // The output language is applied before FillBaseProperties and the device type
                // translator, the two places where this method's texts are translated.
                if (m_UseOutputLanguageToTranslate)
                {
                    m_langCode = ((Languages)row.FKOutputLanguage);
                    this.ChangeCulture();
                }

                FillBaseProperties(row);
                


                m_DeviceKey = row.FKDevice;
                // The display name is the row's FirstName alone.
                m_DeviceName = row.FirstName;
                m_DeviceType = (DeviceTypes)row.FKDeviceType;
                // A null media server name keeps the earlier value, which is null on a fresh
                // object.
                if (!row.IsMediaServerNameNull())
                {
                    m_MediaServerName = row.MediaServerName;
                }
                m_Reporting = row.Reporting;

                jaltaRen.Lookup.Translation.TranslatorBase translator = new jaltaRen.Lookup.Translation.DeviceTypes(this.LanguageCode);

                m_DeviceTypeString = translator.getSingleStringValueForKey(row.FKDeviceType);


                return true;
            }


        }

        /// <summary>
        /// Builds a DataSet with one base row and one detail row carrying the device key and type,
        /// then passes it to ReportingDAL.AddSingleGUIDDeviceReports.
        /// </summary>
        public override void SubmitForGeneration()
        {
            DSReporting ds = new DSReporting();

            // Constraint checking is off, so the DataSet does not check its own unique or
            // foreign-key constraints while the two rows are added.
            ds.EnforceConstraints = false;

            DSReporting.tblReport_BaseRow baseRow = GetReportBaseRow(ds);
            DSReporting.tblReport_SingleGUIDDeviceRow row = ds.tblReport_SingleGUIDDevice.NewtblReport_SingleGUIDDeviceRow();
            row.FKDevice = m_DeviceKey;

            row.FKDeviceType = (int)m_DeviceType;

            // The detail row points at the base row through its key, and the base row is added
            // first.
            row.FKBaseReport = baseRow.Pkey;

            ds.tblReport_Base.Rows.Add(baseRow);
            ds.tblReport_SingleGUIDDevice.Rows.Add(row);

            ReportingDAL.AddSingleGUIDDeviceReports(ds);
        }
        /// <summary>
        /// Runs the report from the device key and report identifier; the device type is not
        /// passed.
        /// </summary>
        public override DataSet Generate()
        {
            return ReportingDAL.ExecuteSingleGUIDDeviceReport(m_DeviceKey, this.m_ReportIdentifier);
        }

    }

}
