/*
 * Loads, shows and queues a report for one device over a start and end date. Load fetches one
 * report row by its key and can first switch to the report's output language. It then fills the
 * shared base fields through FillBaseProperties, followed by the dates, the device fields and the
 * translated device type. SubmitForGeneration writes the current device, type and dates as a base
 * row plus a linked detail row. Generate runs the report from the device key, the two dates and
 * the report identifier, whether Load or the caller set them.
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
    public class ReportSingleDeviceStartEndDate : ReportBase, IDateRange
    {




        /// <summary>
        /// Key, type and both dates have public setters, so a caller can fill them before
        /// SubmitForGeneration or Generate without calling Load.
        /// </summary>
        private Guid m_DeviceKey;
        private DeviceTypes m_DeviceType;
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private string m_DeviceTypeString;

        /// <summary>
        /// Hands the language to ReportBase; the translators below are built from
        /// this.LanguageCode.
        /// </summary>
        public ReportSingleDeviceStartEndDate(jaltaRen.Lookup.Languages languageCode)
            : base(languageCode)
        {

        }


        public ReportSingleDeviceStartEndDate()
        {
        }


        /// <summary>
        /// Display name set only by Load from the row's names; null until a Load succeeds.
        /// </summary>
        private string m_DeviceName;
        private string m_LastName;
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string LastName
        {
            get
            {
                return m_LastName;
            }

            set
            {
                m_LastName = value;
            }
        }

        private string m_FirstName;
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string FirstName
        {
            get
            {
                return m_FirstName;
            }

            set
            {
                m_FirstName = value;
            }
        }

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

        public DeviceTypes DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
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
        /// Both strings are set only by Load, with ToShortDateString in the culture current at that
        /// time, and stay null when the row's date is null.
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
        /// Copies the columns common to all reports from one row into the base fields, then looks
        /// up translated texts for the states, output language and report name. The argument must
        /// be a row of this report's own procedure table, or the cast throws InvalidCastException.
        /// Nullable columns are tested first, so a null leaves the field at its earlier value.
        /// </summary>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            DSSingleDeviceStartEndDateReport.proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow r = (DSSingleDeviceStartEndDateReport.proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow)dataRow;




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
            // Keeps a translated text for the print flag next to the raw boolean.
            m_ExcelDistPrintOutString = getTranslationForBool(r.ExcelDistPrintOut);
            if (!r.IsExcelMailGroupNameNull())
            {
                m_ExcelMailGroupName = r.ExcelMailGroupName;
            }

            if (!r.IsExcelMailContactNameNull())
            {
                m_ExcelDistMailContactString = r.ExcelMailContactName;
            }
            // Integer keys are cast straight to enums; a C# enum cast accepts numbers that have no
            // named member.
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



            // These translators take this.LanguageCode, so a language switch in Load has to happen
            // before this method runs. One States translator gives the mail, print and report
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
        /// Fetches the report with this key through its stored-procedure command and fills every
        /// field from it. Returns false, with no field changed, when the command yields no rows;
        /// otherwise returns true.
        /// </summary>
        public override bool Load(Guid reportID)
        {

            DSSingleDeviceStartEndDateReport ds = new DSSingleDeviceStartEndDateReport();
            Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport cmd = new Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport();



            cmd.PIn_FKBaseReport = reportID;

            cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleSingleDeviceStartEndDateReport.TableName);
            if (ds.proc_ReportingService_GetSingleSingleDeviceStartEndDateReport.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // The row is found by primary key, not by position in the table.
                DSSingleDeviceStartEndDateReport.proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow row = ds.proc_ReportingService_GetSingleSingleDeviceStartEndDateReport.FindByPkey(reportID);


                // The output language is applied here, before FillBaseProperties and the device
                // type lookup create their translators.
                if (m_UseOutputLanguageToTranslate)
                {
                    m_langCode = ((Languages)row.FKOutputLanguage);
                    this.ChangeCulture();
                }

                FillBaseProperties(row);


                // A null date leaves the DateTime and its string at their earlier values, so on a
                // fresh object StartDate stays default(DateTime).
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
                m_FirstName = row.FirstName;

                // With a null last name the display name is the first name alone and m_LastName is
                // not assigned. Otherwise it is "last, first": LastName "Lobby" and FirstName
                // "Camera 3" give "Lobby, Camera 3".
                if (row.IsNull("LastName"))
                {
                    m_DeviceName = m_FirstName;
                }
                else
                {
                    m_DeviceName = row.LastName + ", " + row.FirstName;
                    m_LastName = row.LastName;
                }
                
                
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
        /// Builds a DataSet holding one base row and one start/end-date detail row and passes it to
        /// ReportingDAL.AddSingleDeviceStartEndDateReports.
        /// </summary>
        public override void SubmitForGeneration()
        {
            DSReporting ds = new DSReporting();

            // With EnforceConstraints off, the DataSet does not check its unique or foreign-key
            // constraints while the rows are added.
            ds.EnforceConstraints = false;

            // GetReportBaseRow builds the base row; the detail row links to it by setting
            // FKBaseReport to baseRow.Pkey.
            DSReporting.tblReport_BaseRow baseRow = GetReportBaseRow(ds);
            DSReporting.tblReport_SingleDeviceStartEndDateRow row = ds.tblReport_SingleDeviceStartEndDate.NewtblReport_SingleDeviceStartEndDateRow();
            row.StartDate = m_StartDate;
            row.EndDate = m_EndDate;
            row.FKDevice = m_DeviceKey;
            row.FKDeviceType = (int)m_DeviceType;

            row.FKBaseReport = baseRow.Pkey;

            // The base row goes in before the detail row that refers to it.
            ds.tblReport_Base.Rows.Add(baseRow);
            ds.tblReport_SingleDeviceStartEndDate.Rows.Add(row);

            ReportingDAL.AddSingleDeviceStartEndDateReports(ds);
        }
        /// <summary>
        /// Runs the report from the device key, both dates and the report identifier and returns
        /// the DataSet from ReportingDAL. Dates that were never set are passed as
        /// default(DateTime).
        /// </summary>
        public override DataSet Generate()
        {
            return ReportingDAL.ExecuteSingleGUIDDeviceStartEndDateReport(m_DeviceKey, m_StartDate, m_EndDate, this.m_ReportIdentifier);
        }

    }

}
