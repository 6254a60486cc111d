#region Using Directives

using System;
using System.Data;

using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using Languages = jaltaRen.Lookup.Languages;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;

#endregion End of using directives

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    /// <summary>
    /// Class encapsulates the properties and functions related to a particular 
    /// custom report object "ReportCustomBRIRERAQueueGroupData". It inherits from the 
    /// ReportBase and IDateRange Interface.
    /// </summary>
    public class ReportCustomBRIRERAQueueGroupData : ReportBase, IDateRange
    {

        #region Private Variables

        /// <summary>
        /// Values the saved settings row leaves null keep their previous values, because Load only
        /// assigns these when the row holds them.
        /// </summary>
        private DateTime m_StartDate, m_EndDate;
        private Guid m_QueueGroupKey;
        private string m_Reporting;
        private string m_StartDateString, m_EndDateString, m_QueueGroupName;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor - initializes layout component array with the supplied 
        /// language code. It is used when there is a need to create a report 
        /// object with particular language in context.
        /// </summary>
        /// <param name="languageCode"> Language Code</param>
        public ReportCustomBRIRERAQueueGroupData(Lookup.Languages languageCode)
            : base(languageCode) { }

        // <summary>
        /// Default Constructor - initializes layout component array. The language
        /// settings are then done through the apps current setting 
        /// </summary>
        public ReportCustomBRIRERAQueueGroupData()
            : base() { }

        #endregion

        #region Property Definition

        /// <summary>
        /// Queue-group reports have no media server, so the property bag gets an empty string
        /// rather than null.
        /// </summary>
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string MediaServerName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Reports the queue group name in place of a device name, so it appears wherever the base
        /// report shows a device.
        /// </summary>
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string DeviceName
        {

            get { return m_QueueGroupName; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroupName
        {
            get { return m_QueueGroupName; }
        }
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string StartDateString
        {
            get { return m_StartDateString; }
        }


        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string EndDateString
        {
            get { return m_EndDateString; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string Reporting
        {
            get { return m_Reporting; }
        }
        /// <summary>
        /// Gets and Sets the StartDate for the report.
        /// </summary>
        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        /// <summary>
        /// Gets and Sets the EndDate for the report.
        /// </summary>
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        /// <summary>
        /// Gets and Sets the QueueGroupKey for the report.
        /// </summary>
        public Guid QueueGroupKey
        {
            get { return m_QueueGroupKey; }
            set { m_QueueGroupKey = value; }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Called internally from the Load function to fill all the base 
        /// properties of this new report.
        /// </summary>
        /// <param name="dataRow">Contains the info filled by the base Load.</param>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            // The cast requires the row to come from this report's own single-report query; any
            // other row type throws InvalidCastException.
            DSIGORQueueGroupDataReport.proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow row
                = (DSIGORQueueGroupDataReport.proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow)dataRow;

            if (!row.IsDataSetFileNameNull())
            {
                m_DataSetFileName = row.DataSetFileName;
            }

            m_ExcelDistIncludeChart = row.ExcelDistIncludeChart;

            if (!row.IsExcelDistFKMailGroupNull())
            {
                m_ExcelDistMailGroupKey = row.ExcelDistFKMailGroup;
            }

            m_ExcelDistPrintOut = row.ExcelDistPrintOut;
            m_ExcelDistPrintOutString = getTranslationForBool(row.ExcelDistPrintOut);

            if (!row.IsExcelDistFKMailGroupNull())
            {
                m_ExcelDistMailGroupKey = row.ExcelDistFKMailGroup;
            }

            if (!row.IsExcelDistFKMailContactNull())
            {
                m_ExcelDistFKMailContact = row.ExcelDistFKMailContact;
            }

            if (!row.IsExcelDistEmailSpecifiedAddressNull())
            {
                m_ExcelDistEmailSpecifiedAddress = row.ExcelDistEmailSpecifiedAddress;
            }

            if (!row.IsExcelMailContactNameNull())
            {
                m_ExcelDistMailContactString = row.ExcelMailContactName;
            }

            // The state and language keys are cast straight to their enums, so any stored value
            // passes without a range check.
            m_ExcelMailStateKey = (Lookup.States)row.ExcelDistFKMailState;
            m_ExcelPrintStateKey = (Lookup.States)row.ExcelDistFKPrintState;

            if (!row.IsFlatRequestDateNull())
            {
                m_FlatRequestDate = row.FlatRequestDate;
                m_FlatRequestDateString = row.FlatRequestDate.ToShortDateString();
            }
            m_LoginUserName = row.LoginUserName;
            m_OutputLanguageKey = (Languages)row.FKOutputLanguage;
            m_ReportIdentifier = (ReportIndentifiers)row.FKReport;
            m_ReportUniqueID = row.Pkey;

            if (!row.IsRequestDateNull())
            {
                m_RequestDate = row.RequestDate;
                m_RequestDateString = row.RequestDate.ToShortDateString();
            }

            if (!row.IsScheduleNameNull())
            {
                m_ScheduleName = row.ScheduleName;
            }

            if (!row.IsFKScheduleNull())
            {
                m_ScheduleUniqueID = row.FKSchedule;
            }

            m_StateKey = (Lookup.States)row.FKState;
            m_UserKey = row.FKUser;
            // Fill Up Localised Strings
            TranslatorBase stateTranslator = new Lookup.Translation.States(LanguageCode);
            m_ExcelMailStateString = stateTranslator.getSingleStringValueForKey(row.ExcelDistFKMailState);
            m_ExcelPrintStateString = stateTranslator.getSingleStringValueForKey(row.ExcelDistFKPrintState);
            m_ReportStateString = stateTranslator.getSingleStringValueForKey(row.FKState);

            TranslatorBase languageTranslator = new LanguageTypes(LanguageCode);
            m_OutputLanguageString = languageTranslator.getSingleStringValueForKey(row.FKOutputLanguage);

            TranslatorBase reportNamesTranslator = new ReportNames(LanguageCode);
            m_ReportName = reportNamesTranslator.getSingleStringValueForKey(row.FKReport);

            // Always marks the report as part of the reporting node family, whatever the row
            // contains.
            this.m_NodeFamily = NodeFamilies.Reporting;

        }

        /// <summary>
        /// Used to Load the Data for the Report from the SQLServer. This will core values
        /// from the base class and then fill some from the current class.
        /// </summary>
        /// <returns>false = no data row available for given reportID ; true = proper data is available</returns>
        public override bool Load(Guid reportID)
        {
            DSIGORQueueGroupDataReport tmpDS = new DSIGORQueueGroupDataReport();
            //use commands namespace to call stored procedure 
            Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport cmd =
                new Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport();
            // The key is the base report key, and the matching row is then looked up by that same
            // key through FindByPkey.
            cmd.PIn_FKBaseReport = reportID;
            cmd.FillDataSet(tmpDS, tmpDS.proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport.TableName);

            // An empty result means no saved report has this key; false is returned before any
            // field is touched.
            if (tmpDS.proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport.Rows.Count == 0)
                return false;

            DSIGORQueueGroupDataReport.proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow
                curRow = tmpDS.proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport.FindByPkey(reportID);



            // The language must change before FillBaseProperties runs, because its translators
            // read LanguageCode when they are built.
            if (m_UseOutputLanguageToTranslate)
            {
                this.m_langCode = (Languages)curRow.FKOutputLanguage;
                base.ChangeCulture();
            }

            FillBaseProperties(curRow);

            // A null start or end date leaves both the DateTime field and its display string
            // unchanged.
            if (!curRow.IsStartDateNull())
            {
                m_StartDate = curRow.StartDate;
                m_StartDateString = curRow.StartDate.ToShortDateString();
            }

            if (!curRow.IsEndDateNull())
            {
                m_EndDate = curRow.EndDate;
                m_EndDateString = curRow.EndDate.ToShortDateString();
            }

            m_QueueGroupKey = curRow.FKQueueGroup;
            // The query returns the queue group's name in its DeviceName column.
            m_QueueGroupName = curRow.DeviceName;
            m_Reporting = curRow.Reporting;

            return true;
        }


        /// <summary>
        /// Called when needed to submit this report to the back service for executing
        /// </summary>
        public override void SubmitForGeneration()
        {
            DSReporting ds = new DSReporting();
            // Constraints are off, so the custom row can point at the base row's key before either
            // row is in its table.
            ds.EnforceConstraints = false;

            //present all the common members based on Report
            DSReporting.tblReport_BaseRow baseRow = base.GetReportBaseRow(ds);

            DSReporting.tblReport_Custom_BRIRERAQueueGroupDataReportRow curRow =
                ds.tblReport_Custom_BRIRERAQueueGroupDataReport.NewtblReport_Custom_BRIRERAQueueGroupDataReportRow();

            curRow.StartDate = m_StartDate;
            curRow.EndDate = m_EndDate;
            curRow.FKQueueGroup = m_QueueGroupKey;

            // The custom row links to the base row by its key, and the base row is added first so
            // the parent exists before the child.
            curRow.FKBaseReport = baseRow.Pkey;
            ds.tblReport_Base.Rows.Add(baseRow);
            ds.tblReport_Custom_BRIRERAQueueGroupDataReport.Rows.Add(curRow);

            // The whole dataset is handed over at once, so the base row and the custom row are
            // saved together.
            ReportingDAL.AddCustomBRIRERAQueueGroupDataReport(ds);
        }

        /// <summary>
        /// Called when need to generate the Report
        /// </summary>
        /// <returns>DataSet for the Report</returns>
        public override DataSet Generate()
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup cmd =
                new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup();
            // Only the queue group and the date range go to the query; whatever tables it returns
            // are passed back without being renamed.
            cmd.PIn_FKQueueGroup = m_QueueGroupKey;
            cmd.PIn_StartDate = m_StartDate;
            cmd.PIn_EndDate = m_EndDate;
            return cmd.ExecuteDataSet();
        }

        #endregion End of Internal Methods
    }
}
