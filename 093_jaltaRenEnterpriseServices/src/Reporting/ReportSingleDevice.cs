/*
 * Represents a report tied to one device, adding a device key, device type and display names to
 * the common base fields. Load reads one report through its stored-procedure command, optionally
 * switches culture to the stored output language, fills the base fields through
 * FillBaseProperties, and then reads the device columns and translates the device type.
 * SubmitForGeneration writes a base row plus a linked single-device row, and Generate runs the
 * report for the stored device key and identifier. DeviceKey and DeviceType must hold the intended
 * values before SubmitForGeneration or Generate is called, either from Load or from the setters.
 */
using System;
using jaltaRen.Lookup.Translation;
using System.Data;
using jaltaRen.DataAccess.Commands.Reporting;
using Languages = jaltaRen.Lookup.Languages;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    public class ReportSingleDevice : ReportBase
    {
        /// <summary>
        /// Guid.Empty until Load or the DeviceKey setter assigns it.
        /// </summary>
        private Guid m_DeviceKey;
        private Lookup.DeviceTypes m_DeviceType;

        /// <summary>
        /// Load writes m_LastName only when the column is not null, so after loading a row without
        /// a last name it keeps any earlier value.
        /// </summary>
        private string m_DeviceTypeString, m_DeviceName, m_FirstName, m_LastName, m_Reporting;
        private string m_MediaServerName;

        public ReportSingleDevice(Lookup.Languages languageCode)
            : base(languageCode)
        {

        }

        public ReportSingleDevice() : base()
        {

        }
        /// <summary>
        /// UI: Gets the last name of the device
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }
        /// <summary>
        /// UI: Gets the first name of the device
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }

        /// <summary>
        /// UI: Gets the Device Name
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string DeviceName
        {
            // Built in Load as "last, first", or as the first name alone when the last name is
            // null.
            get { return m_DeviceName; }
        }

        /// <summary>
        /// UI: Gets the Device Type String value
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string DeviceTypeString
        {
            get { return m_DeviceTypeString; }
        }

        /// <summary>
        /// Property for easily Getting and Setting the Device Type
        /// </summary>
        public Lookup.DeviceTypes DeviceType
        {
            // Written to the single-device row as its integer value on submit.
            get { return m_DeviceType; }
            set
            {
                m_DeviceType = value;
            }
        }

        /// <summary>
        /// UI: Gets the Reporting
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string Reporting
        {
            get { return m_Reporting; }
        }

        /// <summary>
        /// UI: Gets the Media Server Name
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string MediaServerName
        {
            get { return m_MediaServerName; }
        }

        /// <summary>
        /// Used both as the foreign key in SubmitForGeneration and as the device argument in
        /// Generate.
        /// </summary>
        public Guid DeviceKey
        {
            get { return m_DeviceKey; }
            set { m_DeviceKey = value; }
        }

        /// <summary>
        /// Copies and translates the common columns exactly as the no-param report does, but from
        /// this report's own row type; device columns are read afterwards in Load.
        /// </summary>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            // Only rows of the single-device typed table are valid here; any other row makes the
            // cast throw.
            DSSingleDeviceReport.proc_ReportingService_GetSingleSingleDeviceReportRow dRow = (DSSingleDeviceReport.proc_ReportingService_GetSingleSingleDeviceReportRow)dataRow;
            
            if (!dRow.IsDataSetFileNameNull())
            {
                m_DataSetFileName = dRow.DataSetFileName;
            }

            m_ExcelDistIncludeChart = dRow.ExcelDistIncludeChart;

            if (!dRow.IsExcelDistFKMailGroupNull())
            {
                m_ExcelDistMailGroupKey = dRow.ExcelDistFKMailGroup;
            }

            if (!dRow.IsExcelDistFKMailContactNull())
            {
                m_ExcelDistFKMailContact = dRow.ExcelDistFKMailContact;
            }

            if (!dRow.IsExcelDistEmailSpecifiedAddressNull())
            {
                m_ExcelDistEmailSpecifiedAddress = dRow.ExcelDistEmailSpecifiedAddress;
            }

            m_ExcelDistPrintOut = dRow.ExcelDistPrintOut;
            m_ExcelDistPrintOutString = getTranslationForBool(dRow.ExcelDistPrintOut);

            if (!dRow.IsExcelMailGroupNameNull())
            {
                m_ExcelMailGroupName = dRow.ExcelMailGroupName;
            }

            if (!dRow.IsExcelMailContactNameNull())
            {
                m_ExcelDistMailContactString = dRow.ExcelMailContactName;
            }

            this.m_ExcelMailStateKey = (Lookup.States) dRow.ExcelDistFKMailState;
            this.m_ExcelPrintStateKey = (Lookup.States) dRow.ExcelDistFKPrintState;

            if (!dRow.IsFlatRequestDateNull())
            {
                m_FlatRequestDate = dRow.FlatRequestDate;
                m_FlatRequestDateString = dRow.FlatRequestDate.ToShortDateString();
            }

            m_LoginUserName = dRow.LoginUserName;
            m_OutputLanguageKey = (Languages) dRow.FKOutputLanguage;
            m_ReportIdentifier = (ReportIndentifiers) dRow.FKReport;
            m_ReportUniqueID = dRow.Pkey;

            if (!dRow.IsRequestDateNull())
            {
                m_RequestDate = dRow.RequestDate;
                m_RequestDateString = dRow.RequestDate.ToShortDateString();
            }


            if (!dRow.IsScheduleNameNull())
            {
                m_ScheduleName = dRow.ScheduleName;
            }

            if (!dRow.IsFKScheduleNull())
            {
                m_ScheduleUniqueID = dRow.FKSchedule;
            }

            m_StateKey = (Lookup.States) dRow.FKState;
            m_UserKey = dRow.FKUser;

            TranslatorBase translator = new Lookup.Translation.States(LanguageCode);

            this.m_ExcelMailStateString = translator.getSingleStringValueForKey(dRow.ExcelDistFKMailState);
            this.m_ExcelPrintStateString = translator.getSingleStringValueForKey(dRow.ExcelDistFKPrintState);
            this.m_ReportStateString = translator.getSingleStringValueForKey(dRow.FKState);

            translator = new LanguageTypes(LanguageCode);
            m_OutputLanguageString = translator.getSingleStringValueForKey(dRow.FKOutputLanguage);

            translator = new ReportNames(LanguageCode);
            m_ReportName = translator.getSingleStringValueForKey(dRow.FKReport);
            this.m_NodeFamily = (NodeFamilies) dRow.FKNodeFamily;
        }

        #region overrides for abstract class

        /// <summary>
        /// Gets the report information from the DB and updates the current object.
        /// </summary>
        /// <param name="reportID">GUID</param>
        /// <returns>True on success or False on failure.</returns>
        public override bool Load(Guid reportID)
        {
            // Runs the single-device command for the key, then fills base fields and device fields
            // from the matching row.
            DSSingleDeviceReport SingleDeviceDataSet = new DSSingleDeviceReport();

            Cmd_proc_ReportingService_GetSingleSingleDeviceReport reportCommand = new Cmd_proc_ReportingService_GetSingleSingleDeviceReport();
            reportCommand.PIn_FKBaseReport = (Guid)reportID;
            reportCommand.FillDataSet(SingleDeviceDataSet, SingleDeviceDataSet.proc_ReportingService_GetSingleSingleDeviceReport.TableName);

            // No rows means false and no field is changed.
            if (SingleDeviceDataSet.proc_ReportingService_GetSingleSingleDeviceReport.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                DSSingleDeviceReport.proc_ReportingService_GetSingleSingleDeviceReportRow row = (DSSingleDeviceReport.proc_ReportingService_GetSingleSingleDeviceReportRow)SingleDeviceDataSet.proc_ReportingService_GetSingleSingleDeviceReport.FindByPkey(reportID);

                // The culture switch runs first so that it is in place for the translators in
                // FillBaseProperties and for the device type translation below.
                if (m_UseOutputLanguageToTranslate)
                {
                    m_langCode = (Languages)row.FKOutputLanguage;
                    this.ChangeCulture();
                }

                this.FillBaseProperties(row);

                // Device fields are read after the base fields, from the same row.
                this.m_DeviceKey = row.FKDevice;
                this.m_FirstName = row.FirstName;

                // The null check uses the column name rather than a typed accessor. For example
                // LastName "Ops" and FirstName "Queue 7" give the device name "Ops, Queue 7"; a
                // null last name gives just "Queue 7".
                if (row.IsNull("LastName"))
                {
                    this.m_DeviceName = m_FirstName;
                }
                else
                {
                    this.m_DeviceName = row.LastName + ", " + row.FirstName;
                    this.m_LastName = row.LastName;
                }

                this.m_DeviceType = (Lookup.DeviceTypes)row.FKDeviceType;

                // A null media server name leaves the field unchanged, which on a fresh object
                // means the property returns null.
                if (!row.IsMediaServerNameNull())
                {
                    m_MediaServerName = row.MediaServerName;
                }

                this.m_Reporting = row.Reporting;

                // The device type text uses the same language as the other translators created in
                // this load.
                TranslatorBase translator = new Lookup.Translation.DeviceTypes(LanguageCode);
                this.m_DeviceTypeString = translator.getSingleStringValueForKey(row.FKDeviceType);

                return true;
            }
        }

        /// <summary>
        /// Submits the report data from the object to the DB.  This triggers the report to be generated.
        /// </summary>
        public override void SubmitForGeneration()
        {
            // Builds a base row and a linked single-device row and passes both to the data layer,
            // which stores the request for generation.
            DSReporting reportingSubmitDataSet = new DSReporting();

            reportingSubmitDataSet.EnforceConstraints = false;

            DSReporting.tblReport_BaseRow baseRow = this.GetReportBaseRow(reportingSubmitDataSet);

            // The child row takes the device values set on this object, so DeviceKey and
            // DeviceType must be correct before this call.
            DSReporting.tblReport_SingleDeviceRow singleDeviceRow = reportingSubmitDataSet.tblReport_SingleDevice.NewtblReport_SingleDeviceRow();

            singleDeviceRow.FKDevice = this.m_DeviceKey;
            singleDeviceRow.FKDeviceType = (int)this.m_DeviceType;

            // Links the child to the base row through the key the helper assigned it.
            singleDeviceRow.FKBaseReport = baseRow.Pkey;

            // The base row is added before its child; constraints are off, so the order is not
            // checked here.
            reportingSubmitDataSet.tblReport_Base.Rows.Add(baseRow);
            reportingSubmitDataSet.tblReport_SingleDevice.Rows.Add(singleDeviceRow);

            ReportingDAL.AddSingleDeviceReports(reportingSubmitDataSet);
        }

        /// <summary>
        /// Generates the report based off the currently loaded object.
        /// </summary>
        /// <returns>DataSet related to the report.</returns>
        public override DataSet Generate()
        {
            // Uses the stored device key and identifier; if neither Load nor the DeviceKey setter
            // ran, the key is Guid.Empty.
            return ReportingDAL.ExecuteSingleDeviceReport(m_DeviceKey, m_ReportIdentifier);
        }

        #endregion
    }
}
