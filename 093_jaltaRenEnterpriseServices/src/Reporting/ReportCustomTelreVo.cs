/*
 * Holds the settings of a custom voice report that covers up to five queue groups, a date range, a
 * set of weekdays and a low and high time interval, and moves them between the database and the
 * reporting service. Load reads one saved report through a stored-procedure command into a typed
 * dataset, can switch the language and culture to the row's output language, and then calls
 * FillBaseProperties to set the shared base fields and their translated strings. After that it
 * reads this report's own columns and builds display strings for the days and the time bounds.
 * SubmitForGeneration writes a base row and a linked custom row into a DSReporting dataset and
 * passes it to ReportingDAL. Generate sends the same fields to another command and names the
 * returned tables by their position. The private fields, set by Load or by the public setters, are
 * what both SubmitForGeneration and Generate read.
 */
#region Using Directives

using System;
using System.Text;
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
    /// custom report object "ReportCustomTelreVo". It inherits from the 
    /// ReportBase and IDateRange Interface.
    /// </summary>
    public class ReportCustomTelreVo : ReportBase, IDateRange
    {

        #region Private Variables

        /// <summary>
        /// Stay at the default DateTime value when Load finds the matching column null;
        /// SubmitForGeneration and Generate pass them on unchanged.
        /// </summary>
        private DateTime m_StartDate, m_EndDate;
        /// <summary>
        /// Weekday filters: Load copies them from the row, SubmitForGeneration and Generate pass
        /// them on, and Load also uses them to build m_IncludeDataForDays.
        /// </summary>
        private bool m_IncludeDataForMon, m_IncludeDataForTue, m_IncludeDataForWed;
        private bool m_IncludeDataForThu, m_IncludeDataForFri, m_IncludeDataForSat, m_IncludeDataForSun;
        /// <summary>
        /// Queue group 1 is always read from the row, while groups 2 to 5 stay Guid.Empty when
        /// their column is null; SubmitForGeneration treats Guid.Empty as unused and leaves that
        /// column unassigned.
        /// </summary>
        private Guid m_QueueGroup1Key, m_QueueGroup2Key, m_QueueGroup3Key, m_QueueGroup4Key, m_QueueGroup5Key;
        /// <summary>
        /// Interval keys are stored in the row and sent to the command as int casts of these enum
        /// values, and Load casts them back the same way.
        /// </summary>
        private TimeIntervals m_LowTimeIntervalKey, m_HighTimeIntervalKey;
        /// <summary>
        /// In this declaration only m_IncludeDataForDays gets string.Empty; the other three strings
        /// stay null until Load assigns them, so IncludeDataForDays returns an empty string when no
        /// weekday is flagged.
        /// </summary>
        private string m_Reporting, m_HighTimeIntervalString, m_LowTimeIntervalString, m_IncludeDataForDays = string.Empty;
        private string m_StartDateString, m_EndDateString;
        /// <summary>
        /// Each of these stays null when its QueueGroupNReporting column is null in the loaded row.
        /// </summary>
        private string m_QueueGroup1Reporting, m_QueueGroup2Reporting, m_QueueGroup3Reporting, m_QueueGroup4Reporting, m_QueueGroup5Reporting;

        /// <summary>
        /// Group 1's name comes from the row's DeviceName column; names 2 to 5 are set only when
        /// the matching queue group key column is not null.
        /// </summary>
        private string m_QueueGroup1Name, m_QueueGroup2Name, m_QueueGroup3Name, m_QueueGroup4Name, m_QueueGroup5Name;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor - initializes layout component array with the supplied 
        /// language code. It is used when there is a need to create a report 
        /// object with particular language in context.
        /// </summary>
        /// <param name="languageCode"> Language Code</param>
        public ReportCustomTelreVo(Lookup.Languages languageCode)
            : base(languageCode) { }

        // <summary>
        /// Default Constructor - initializes layout component array. The language
        /// settings are then done through the apps current setting 
        /// </summary>
        public ReportCustomTelreVo()
            : base() { }

        #endregion

        #region Property Definition

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string MediaServerName
        {
            // Always empty for this report type, since it reports on queue groups.
            get { return string.Empty; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public override string DeviceName
        {
            // Shows the first queue group's name as the device, so it is null until Load has run.
            get { return m_QueueGroup1Name; }
        }

        /// <summary>
        /// The name and reporting properties below only expose what Load stored; none has a setter.
        /// </summary>
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup1Name
        {
            get { return m_QueueGroup1Name; }
        }
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup2Name
        {
            get { return m_QueueGroup2Name; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup3Name
        {
            get { return m_QueueGroup3Name; }
        }
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup4Name
        {
            get { return m_QueueGroup4Name; }
        }
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup5Name
        {
            get { return m_QueueGroup5Name; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup1Reporting
        {
            get { return m_QueueGroup1Reporting; }
        }
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup2Reporting
        {
            get { return m_QueueGroup2Reporting; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup3Reporting
        {
            get { return m_QueueGroup3Reporting; }
        }
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup4Reporting
        {
            get { return m_QueueGroup4Reporting; }
        }
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string QueueGroup5Reporting
        {
            get { return m_QueueGroup5Reporting; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string LowTimeIntervalString
        {
            get { return m_LowTimeIntervalString; }
        }

        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string HighTimeIntervalString
        {
            get { return m_HighTimeIntervalString; }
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

        /// <summary>
        /// Localized list of the chosen weekdays, built in Load from Sunday to Saturday.
        /// </summary>
        [PropertyBag(PropertyBagPropertyTypes.UI)]
        public string IncludeDataForDays
        {
            get { return m_IncludeDataForDays; }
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
        /// Gets and Sets the IncludeDataForMon for the report.
        /// </summary>
        public bool IncludeDataForMon
        {
            get { return m_IncludeDataForMon; }
            set { m_IncludeDataForMon = value; }
        }

        /// <summary>
        /// Gets and Sets the IncludeDataForTue for the report.
        /// </summary>
        public bool IncludeDataForTue
        {
            get { return m_IncludeDataForTue; }
            set { m_IncludeDataForTue = value; }
        }

        /// <summary>
        /// Gets and Sets the IncludeDataForWed for the report.
        /// </summary>
        public bool IncludeDataForWed
        {
            get { return m_IncludeDataForWed; }
            set { m_IncludeDataForWed = value; }
        }

        /// <summary>
        /// Gets and Sets the IncludeDataForThu for the report.
        /// </summary>
        public bool IncludeDataForThu
        {
            get { return m_IncludeDataForThu; }
            set { m_IncludeDataForThu = value; }
        }

        /// <summary>
        /// Gets and Sets the IncludeDataForFri for the report.
        /// </summary>
        public bool IncludeDataForFri
        {
            get { return m_IncludeDataForFri; }
            set { m_IncludeDataForFri = value; }
        }

        /// <summary>
        /// Gets and Sets the IncludeDataForSat for the report.
        /// </summary>
        public bool IncludeDataForSat
        {
            get { return m_IncludeDataForSat; }
            set { m_IncludeDataForSat = value; }
        }

        /// <summary>
        /// Gets and Sets the IncludeDataForSun for the report.
        /// </summary>
        public bool IncludeDataForSun
        {
            get { return m_IncludeDataForSun; }
            set { m_IncludeDataForSun = value; }
        }

        /// <summary>
        /// Gets and Sets the QueueGroup1Key for the report.
        /// </summary>
        public Guid QueueGroup1Key
        {
            get { return m_QueueGroup1Key; }
            set { m_QueueGroup1Key = value; }
        }

        /// <summary>
        /// Gets and Sets the QueueGroup2Key for the report.
        /// </summary>
        public Guid QueueGroup2Key
        {
            get { return m_QueueGroup2Key; }
            set { m_QueueGroup2Key = value; }
        }

        /// <summary>
        /// Gets and Sets the QueueGroup3Key for the report.
        /// </summary>
        public Guid QueueGroup3Key
        {
            get { return m_QueueGroup3Key; }
            set { m_QueueGroup3Key = value; }
        }

        /// <summary>
        /// Gets and Sets the QueueGroup4Key for the report.
        /// </summary>
        public Guid QueueGroup4Key
        {
            get { return m_QueueGroup4Key; }
            set { m_QueueGroup4Key = value; }
        }

        /// <summary>
        /// Gets and Sets the QueueGroup5Key for the report.
        /// </summary>
        public Guid QueueGroup5Key
        {
            get { return m_QueueGroup5Key; }
            set { m_QueueGroup5Key = value; }
        }

        /// <summary>
        /// Gets and Sets the LowTimeIntervalKey for the report.
        /// </summary>
        public TimeIntervals LowTimeIntervalKey
        {
            get { return m_LowTimeIntervalKey; }
            set { m_LowTimeIntervalKey = value; }
        }

        /// <summary>
        /// Gets and Sets the HighTimeIntervalKey for the report.
        /// </summary>
        public TimeIntervals HighTimeIntervalKey
        {
            get { return m_HighTimeIntervalKey; }
            set { m_HighTimeIntervalKey = value; }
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
            // The cast throws InvalidCastException unless the row comes from this report's typed
            // table, as it does when Load passes curRow.
            DSTelreVo.proc_ReportingService_GetSingleCustomTelreVoReportRow row
                = (DSTelreVo.proc_ReportingService_GetSingleCustomTelreVoReportRow)dataRow;

            // Nullable columns are read only behind their Is...Null checks, because a typed-row
            // getter throws StrongTypingException on DBNull; the columns read without a check are
            // taken as always set.
            if (!row.IsDataSetFileNameNull())
            {
                m_DataSetFileName = row.DataSetFileName;
            }
            m_ExcelDistIncludeChart = row.ExcelDistIncludeChart;
            if (!row.IsExcelDistFKMailGroupNull())
            {
                this.m_ExcelDistMailGroupKey = row.ExcelDistFKMailGroup;
            }

            if (!row.IsExcelDistFKMailContactNull())
            {
                m_ExcelDistFKMailContact = row.ExcelDistFKMailContact;
            }

            if (!row.IsExcelDistEmailSpecifiedAddressNull())
            {
                m_ExcelDistEmailSpecifiedAddress = row.ExcelDistEmailSpecifiedAddress;
            }

            m_ExcelDistPrintOut = row.ExcelDistPrintOut;
            // Keeps the flag and a localized text for it, which the base class helper gives from
            // the bool.
            m_ExcelDistPrintOutString = getTranslationForBool(row.ExcelDistPrintOut);

            if (!row.IsExcelMailGroupNameNull())
            {
                m_ExcelMailGroupName = row.ExcelMailGroupName;
            }

            if (!row.IsExcelMailContactNameNull())
            {
                m_ExcelDistMailContactString = row.ExcelMailContactName;
            }
            // The state columns go straight into Lookup.States by cast, with no range check on the
            // stored value.
            m_ExcelMailStateKey = (Lookup.States)row.ExcelDistFKMailState;
            m_ExcelPrintStateKey = (Lookup.States)row.ExcelDistFKPrintState;

            if (!row.IsFlatRequestDateNull())
            {
                m_FlatRequestDate = row.FlatRequestDate;
                // ToShortDateString uses the current culture, so these strings follow any culture
                // switch Load made before calling this method.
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

            // Every report loaded through this path is placed in the Reporting node family.
            this.m_NodeFamily = NodeFamilies.Reporting;
        }

        /// <summary>
        /// Used to Load the Data for the Report from the SQLServer. This will core values
        /// from the base class and then fill some from the current class.
        /// </summary>
        /// <returns>false = no data row available for given reportID ; true = proper data is available</returns>
        public override bool Load(Guid reportID)
        {
            // Temporary typed dataset, filled once per call and then dropped after its row is
            // copied into fields.
            DSTelreVo tmpDS = new DSTelreVo();
            //use commands namespace to call stored procedure 
            Cmd_proc_ReportingService_GetSingleCustomTelreVoReport cmd =
                new Cmd_proc_ReportingService_GetSingleCustomTelreVoReport();
            // The command looks up the custom report by the key of its base report.
            cmd.PIn_FKBaseReport = reportID;
            cmd.FillDataSet(tmpDS, tmpDS.proc_ReportingService_GetSingleCustomTelreVoReport.TableName);

            // No row means no saved report with this key; the method returns false and leaves
            // every field as it was.
            if (tmpDS.proc_ReportingService_GetSingleCustomTelreVoReport.Rows.Count == 0)
                return false;

            // The row is found by its primary key, which is expected to equal reportID.
            DSTelreVo.proc_ReportingService_GetSingleCustomTelreVoReportRow
                curRow = tmpDS.proc_ReportingService_GetSingleCustomTelreVoReport.FindByPkey(reportID);

            // When the output language is used to translate, the language code and culture are
            // switched before FillBaseProperties, so that translation and date formatting take
            // place after the switch.
            if (m_UseOutputLanguageToTranslate)
            {
                this.m_langCode = (Languages)curRow.FKOutputLanguage;
                base.ChangeCulture();
            }

            // The base fields are filled first; the fields specific to this report follow from the
            // same row.
            FillBaseProperties(curRow);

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

            // The weekday columns are read without null checks, so they must hold values in every
            // stored row.
            m_IncludeDataForFri = curRow.IncludeDataForFri;
            m_IncludeDataForMon = curRow.IncludeDataForMon;
            m_IncludeDataForSat = curRow.IncludeDataForSat;
            m_IncludeDataForSun = curRow.IncludeDataForSun;
            m_IncludeDataForThu = curRow.IncludeDataForThu;
            m_IncludeDataForTue = curRow.IncludeDataForTue;
            m_IncludeDataForWed = curRow.IncludeDataForWed;
            // Queue group 1 is required, so it is read directly; groups 2 to 5 are optional and
            // left as Guid.Empty when null.
            m_QueueGroup1Key = curRow.FKQueueGroup1;
            if (!curRow.IsFKQueueGroup2Null())
            {
                m_QueueGroup2Key = curRow.FKQueueGroup2;
            }
            if (!curRow.IsFKQueueGroup3Null())
            {
                m_QueueGroup3Key = curRow.FKQueueGroup3;
            }
            if (!curRow.IsFKQueueGroup4Null())
            {
                m_QueueGroup4Key = curRow.FKQueueGroup4;
            }
            if (!curRow.IsFKQueueGroup5Null())
            {
                m_QueueGroup5Key = curRow.FKQueueGroup5;
            }

            // The DeviceName column holds the first queue group's name, which the DeviceName
            // property then returns.
            m_QueueGroup1Name = curRow.DeviceName;
            // Names are read behind the key null check rather than their own; a present key with a
            // null name column would throw.
            if (!curRow.IsFKQueueGroup2Null())
            {
                m_QueueGroup2Name = curRow.QueueGroup2Name;
            }

            if (!curRow.IsFKQueueGroup3Null())
            {
                m_QueueGroup3Name = curRow.QueueGroup3Name;
            }
            if (!curRow.IsFKQueueGroup4Null())
            {
                m_QueueGroup4Name = curRow.QueueGroup4Name;
            }

            if (!curRow.IsFKQueueGroup5Null())
            {
                m_QueueGroup5Name = curRow.QueueGroup5Name;
            }
            // Each reporting string is read only when its own column is not null and otherwise
            // stays null.
            if (!curRow.IsQueueGroup1ReportingNull())
            {
                m_QueueGroup1Reporting = curRow.QueueGroup1Reporting;
            }
            if (!curRow.IsQueueGroup2ReportingNull())
            {
                m_QueueGroup2Reporting = curRow.QueueGroup2Reporting;
            }
            if (!curRow.IsQueueGroup3ReportingNull())
            {
                m_QueueGroup3Reporting = curRow.QueueGroup3Reporting;
            }
            if (!curRow.IsQueueGroup4ReportingNull())
            {
                m_QueueGroup4Reporting = curRow.QueueGroup4Reporting;
            }
            if (!curRow.IsQueueGroup5ReportingNull())
            {
                m_QueueGroup5Reporting = curRow.QueueGroup5Reporting;
            }

            // Both interval keys are stored as ints and cast to TimeIntervals without range
            // checks.
            m_HighTimeIntervalKey = (TimeIntervals)curRow.FKHighTimeInterval;
            m_LowTimeIntervalKey = (TimeIntervals)curRow.FKLowTimeInterval;
            // Unlike the per-group reporting strings, this column is read without a null check.
            m_Reporting = curRow.Reporting;

            // Set up Days String
            StringBuilder days = new StringBuilder();
            // Days are added in order from Sunday to Saturday, each localized text looked up under
            // its key and followed by ", ".
            if (m_IncludeDataForSun)
            {
                days.Append(rm.GetString("SUNDAY"));
                days.Append(", ");
            }
            if (m_IncludeDataForMon)
            {
                days.Append(rm.GetString("MONDAY"));
                days.Append(", ");
            }
            if (m_IncludeDataForTue)
            {
                days.Append(rm.GetString("TUESDAY"));
                days.Append(", ");
            }
            if (m_IncludeDataForWed)
            {
                days.Append(rm.GetString("WEDNESDAY"));
                days.Append(", ");
            }
            if (m_IncludeDataForThu)
            {
                days.Append(rm.GetString("THURSDAY"));
                days.Append(", ");
            }
            if (m_IncludeDataForFri)
            {
                days.Append(rm.GetString("FRIDAY"));
                days.Append(", ");
            }
            if (m_IncludeDataForSat)
            {
                days.Append(rm.GetString("SATURDAY"));
                days.Append(", ");
            }
            // Removes the trailing ", " of two characters. Example: with Monday and Wednesday
            // flagged the builder holds "Mon, Wed, " (10 characters), and Substring(0, 8) leaves
            // "Mon, Wed". With no day flagged the field keeps its initial string.Empty.
            if (days.Length > 0)
            {
                m_IncludeDataForDays = days.ToString().Substring(0, (days.Length - 2));
            }

            // The high bound is shown for the interval one past the stored key (key 5 gives the
            // time string for 6), while the low bound is shown for its own key.
            m_HighTimeIntervalString =
                jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(curRow.FKHighTimeInterval + 1);
            m_LowTimeIntervalString =
                jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)curRow.FKLowTimeInterval);

            return true;
        }


        /// <summary>
        /// Called when needed to submit this report to the back service for executing
        /// </summary>
        public override void SubmitForGeneration()
        {
            // A fresh dataset holds only the two rows this method adds before handing them to
            // ReportingDAL.
            DSReporting ds = new DSReporting();
            // Constraint checking is off for this dataset, so rows can be added without its keys
            // and relations being checked.
            ds.EnforceConstraints = false;

            //present all the common members based on Report
            DSReporting.tblReport_BaseRow baseRow = base.GetReportBaseRow(ds);

            // The custom row is created from the dataset's typed table but stays detached until it
            // is added below.
            DSReporting.tblReport_Custom_TelreVoRow curRow =
                ds.tblReport_Custom_TelreVo.NewtblReport_Custom_TelreVoRow();

            curRow.StartDate = m_StartDate;
            curRow.EndDate = m_EndDate;
            curRow.IncludeDataForFri = m_IncludeDataForFri;
            curRow.IncludeDataForMon = m_IncludeDataForMon;
            curRow.IncludeDataForSat = m_IncludeDataForSat;
            curRow.IncludeDataForSun = m_IncludeDataForSun;
            curRow.IncludeDataForThu = m_IncludeDataForThu;
            curRow.IncludeDataForTue = m_IncludeDataForTue;
            curRow.IncludeDataForWed = m_IncludeDataForWed;
            // Interval keys are written as their int values, matching the casts Load uses to read
            // them back.
            curRow.FKHighTimeInterval = (int)m_HighTimeIntervalKey;
            curRow.FKLowTimeInterval = (int)m_LowTimeIntervalKey;
            // Group 1 is always written, even when it is Guid.Empty.
            curRow.FKQueueGroup1 = m_QueueGroup1Key;
            // Optional groups are written only when set, so an unused group leaves its column
            // unassigned instead of storing Guid.Empty.
            if (!m_QueueGroup2Key.Equals(Guid.Empty))
            {
                curRow.FKQueueGroup2 = m_QueueGroup2Key;
            }
            if (!m_QueueGroup3Key.Equals(Guid.Empty))
            {
                curRow.FKQueueGroup3 = m_QueueGroup3Key;
            }
            if (!m_QueueGroup4Key.Equals(Guid.Empty))
            {
                curRow.FKQueueGroup4 = m_QueueGroup4Key;
            }
            if (!m_QueueGroup5Key.Equals(Guid.Empty))
            {
                curRow.FKQueueGroup5 = m_QueueGroup5Key;
            }
            // Links the custom row to the base row through its key; the base row is added before
            // the custom row that points to it.
            curRow.FKBaseReport = baseRow.Pkey;
            ds.tblReport_Base.Rows.Add(baseRow);
            ds.tblReport_Custom_TelreVo.Rows.Add(curRow);

            // The DAL receives both rows in a single dataset.
            ReportingDAL.AddCustomTelreVoReports(ds);
        }

        /// <summary>
        /// Called when need to generate the Report
        /// </summary>
        /// <returns>DataSet for the Report</returns>
        public override DataSet Generate()
        {
            System.Data.DataSet ds;
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo cmd =
                new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo();
            // All five queue group keys are passed here, with Guid.Empty for unused groups, unlike
            // SubmitForGeneration, which leaves unused ones out.
            cmd.PIn_StartDate = m_StartDate;
            cmd.PIn_EndDate = m_EndDate;
            cmd.PIn_IncludeDataForMon = m_IncludeDataForMon;
            cmd.PIn_IncludeDataForTue = m_IncludeDataForTue;
            cmd.PIn_IncludeDataForWed = m_IncludeDataForWed;
            cmd.PIn_IncludeDataForThu = m_IncludeDataForThu;
            cmd.PIn_IncludeDataForFri = m_IncludeDataForFri;
            cmd.PIn_IncludeDataForSat = m_IncludeDataForSat;
            cmd.PIn_IncludeDataForSun = m_IncludeDataForSun;
            cmd.PIn_FKHighTimeInterval = (int)m_HighTimeIntervalKey;
            cmd.PIn_FKLowTimeInterval = (int)m_LowTimeIntervalKey;
            cmd.PIn_FKQueueGroup1 = m_QueueGroup1Key;
            cmd.PIn_FKQueueGroup2 = m_QueueGroup2Key;
            cmd.PIn_FKQueueGroup3 = m_QueueGroup3Key;
            cmd.PIn_FKQueueGroup4 = m_QueueGroup4Key;
            cmd.PIn_FKQueueGroup5 = m_QueueGroup5Key;
            // The returned tables are ordered by position: two per queue group (detail, then
            // totals), followed by two overall totals tables.
            ds = cmd.ExecuteDataSet();
            // Set the Tables appropriately
            ds.Tables[0].TableName = "tblQueueGroup1";
            // The first two tables always belong to queue group 1.
            ds.Tables[1].TableName = "tblQueueGroup1_Totals";
            // The table count shows how many groups came back. Example: 8 tables name 0 to 5 for
            // groups 1 to 3, and 6 and 7 become the two totals tables below.
            if (ds.Tables.Count >= 6)
            {
                ds.Tables[2].TableName = "tblQueueGroup2";
                ds.Tables[3].TableName = "tblQueueGroup2_Totals";
            }
            if (ds.Tables.Count >= 8)
            {
                ds.Tables[4].TableName = "tblQueueGroup3";
                ds.Tables[5].TableName = "tblQueueGroup3_Totals";
            }
            if (ds.Tables.Count >= 10)
            {
                ds.Tables[6].TableName = "tblQueueGroup4";
                ds.Tables[7].TableName = "tblQueueGroup4_Totals";
            }
            if (ds.Tables.Count >= 12)
            {
                ds.Tables[8].TableName = "tblQueueGroup5";
                ds.Tables[9].TableName = "tblQueueGroup5_Totals";
            }
            // The last two tables are named after the group blocks, so they get the totals names
            // whatever the count.
            ds.Tables[ds.Tables.Count - 2].TableName = "tblTotals_ByDay";
            ds.Tables[ds.Tables.Count - 1].TableName = "tblTotals_OverAll";

            return ds;
        }

        #endregion End of Internal Methods
    }
}
