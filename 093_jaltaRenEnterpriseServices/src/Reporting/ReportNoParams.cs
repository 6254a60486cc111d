/*
 * Represents a report that has only the common base fields and no device or other parameters of
 * its own. Load runs a stored-procedure command for one report key, optionally switches culture to
 * the stored output language, and then FillBaseProperties copies and translates the base columns
 * into the inherited fields. SubmitForGeneration writes back just a base row through ReportingDAL.
 * Generate needs only the report identifier, so it works on any instance whose identifier has been
 * set.
 */
using System;
using System.Data;
using jaltaRen.Lookup.Translation;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Lookup;
using jaltaRen.DataAccess.Commands.Reporting;
using Languages = jaltaRen.Lookup.Languages;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    public class ReportNoParams : ReportBase
    {
        public ReportNoParams(Lookup.Languages languageCode) : base(languageCode)
        {

        }

        public ReportNoParams() : base()
        {

        }

        /// <summary>
        /// UI: Gets the Device Name
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string DeviceName
        {
            // No device belongs to this report type, so this and the two properties below always
            // return an empty string for the UI.
            get { return String.Empty; }
        }

        /// <summary>
        /// UI: Gets the Reporting
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string Reporting
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// UI: Gets the Media Server Name
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string MediaServerName
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Copies the common columns of one result row into the inherited fields and builds their
        /// display strings; Load calls it after any culture change.
        /// </summary>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            // The row must come from the no-param report DataSet; any other row type makes this
            // cast throw InvalidCastException.
            DSNoParamReport.proc_ReportingService_GetSingleReportBaseRow dRow = (DSNoParamReport.proc_ReportingService_GetSingleReportBaseRow)dataRow;
            
            // Nullable columns are copied only when present, so on a null the field keeps whatever
            // value it already held.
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
            // The flag is also stored as a translated yes/no style string for display.
            m_ExcelDistPrintOutString = getTranslationForBool(dRow.ExcelDistPrintOut);

            if (!dRow.IsExcelMailGroupNameNull())
            {
                m_ExcelMailGroupName = dRow.ExcelMailGroupName;
            }

            if (!dRow.IsExcelMailContactNameNull())
            {
                m_ExcelDistMailContactString = dRow.ExcelMailContactName;
            }

            // Integer keys are cast straight to the enums with no range check; a number with no
            // matching member stays as that number.
            this.m_ExcelMailStateKey = (Lookup.States) dRow.ExcelDistFKMailState;
            this.m_ExcelPrintStateKey = (Lookup.States) dRow.ExcelDistFKPrintState;

            if (!dRow.IsFlatRequestDateNull())
            {
                m_FlatRequestDate = dRow.FlatRequestDate;
                // ToShortDateString formats with the current thread culture, so the text depends
                // on any culture switch made before this call.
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

            // One States translator serves all three state keys; the variable is then reused for
            // the language and report-name translators.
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
            // Fills a typed DataSet from the stored procedure for the given key and, when a row
            // exists, fills this object from it.
            DSNoParamReport SingleDeviceDataSet = new DSNoParamReport();

            Cmd_proc_ReportingService_GetSingleNoParamsReport reportCommand = new Cmd_proc_ReportingService_GetSingleNoParamsReport();
            reportCommand.PIn_FKBaseReport = reportID;
            reportCommand.FillDataSet(SingleDeviceDataSet, SingleDeviceDataSet.proc_ReportingService_GetSingleReportBase.TableName);

            // With no rows the object is left untouched and false tells the caller nothing was
            // loaded.
            if (SingleDeviceDataSet.proc_ReportingService_GetSingleReportBase.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // The row is located by primary key among the returned rows rather than taken by
                // position.
                DSNoParamReport.proc_ReportingService_GetSingleReportBaseRow row = (DSNoParamReport.proc_ReportingService_GetSingleReportBaseRow)SingleDeviceDataSet.proc_ReportingService_GetSingleReportBase.FindByPkey(reportID);

                // The language switch comes before FillBaseProperties so that the change is
                // already in place when its translators are built and its dates formatted.
                if (m_UseOutputLanguageToTranslate)
                {
                    m_langCode = (Languages)row.FKOutputLanguage;
                    this.ChangeCulture();
                }

                this.FillBaseProperties(row);

                return true;
            }
        }

        /// <summary>
        /// Submits the report data from the object to the DB.  This triggers the report to be generated.
        /// </summary>
        public override void SubmitForGeneration()
        {
            // Builds a DataSet holding only the base row and hands it to the data layer, which
            // stores the request for generation.
            DSReporting reportingSubmitDataSet = new DSReporting();
            // With constraints off, the typed DataSet's unique and foreign-key rules are not
            // checked as rows are added, so only the tables this report needs are filled.
            reportingSubmitDataSet.EnforceConstraints = false;

            // The helper fills the row from the base fields; it is added to the table on the next
            // line.
            DSReporting.tblReport_BaseRow baseRow = this.GetReportBaseRow(reportingSubmitDataSet);

            reportingSubmitDataSet.tblReport_Base.Rows.Add(baseRow);

            ReportingDAL.AddNoParamsReports(reportingSubmitDataSet);
        }

        /// <summary>
        /// Generates the report based off the currently loaded object.
        /// </summary>
        /// <returns>DataSet related to the report.</returns>
        public override DataSet Generate()
        {
            // Only the report identifier is passed, so no device or date values take part in
            // generation.
            return ReportingDAL.ExecuteNoParamReport(m_ReportIdentifier);
        }

        #endregion
    }
}
