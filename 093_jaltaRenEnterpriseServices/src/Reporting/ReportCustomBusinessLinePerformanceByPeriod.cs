/*
 * Holds the settings of a custom business line performance by period report and moves them between
 * stored rows, display strings and the report data query. Load reads one report's row through a
 * stored-procedure command, copies shared fields in FillBaseProperties, then this report's own
 * fields, and builds the translated strings that the PropertyBag-marked properties expose.
 * SubmitForGeneration goes the other way: it writes a base row and a linked custom row into a
 * DSReporting data set and passes it to ReportingDAL. Generate hands the same fields to the report
 * data command and returns its DataSet, so the fields must be loaded or set before either call.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{

    using System;
    using System.Data;
    using System.Text;

    using jaltaRen.DataAccess.Commands.Reporting;
    using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
    using jaltaRen.Lookup;
    using jaltaRen.Lookup.Translation;


using Languages = jaltaRen.Lookup.Languages;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using PeriodIntervals = jaltaRen.BAL.PeriodIntervals;
    /// <summary>
    /// Business Line Perforamnce By Period Report for Voice
    /// </summary>
    public class ReportCustomBusinessLinePerformanceByPeriod : ReportBase, IDateRange
    {
        public ReportCustomBusinessLinePerformanceByPeriod(Languages languageCode) : base(languageCode)
        {
        }


        /// <summary>
        /// Leaves every field at its default until Load or the setters fill it;
        /// m_IncludeDataForDays alone starts as an empty string.
        /// </summary>
        public ReportCustomBusinessLinePerformanceByPeriod()
        {
        }


        #region Public Properties

        #region PropertyBag Attributes

        /// <summary>
        /// Reads the same field as QueueReporting below, which Load fills from the row's
        /// QueueReporting column.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string Reporting => this.m_QueueReporting;


        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string AgentGroupReporting => this.m_AgentGroupReporting;


        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string QueueReporting => this.m_QueueReporting;


        /// <summary>
        /// Filled in FillBaseProperties straight from the row, with no null check.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string MediaServerName => this.m_MediaServerName;


        /// <summary>
        /// DeviceName and QueueName both return m_QueueName, which Load takes from the row's
        /// QueueDeviceName column.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public override string DeviceName => this.m_QueueName;


        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string QueueName => this.m_QueueName;


        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string AgentGroupName => this.m_AgentGroupName;

        #endregion

        /// <summary>
        /// Each day flag is copied to the custom row on submit and passed to the report command in
        /// Generate. Setting a flag here does not rebuild IncludeDataForDays; only Load does that.
        /// </summary>
        public bool IncludeDataForFri
        {
            get => this.m_IncludeDataForFri;
            set => this.m_IncludeDataForFri = value;
        }


        public bool IncludeDataForMon
        {
            get => this.m_IncludeDataForMon;
            set => this.m_IncludeDataForMon = value;
        }

        public bool IncludeDataForSat
        {
            get => this.m_IncludeDataForSat;
            set => this.m_IncludeDataForSat = value;
        }

        public bool IncludeDataForSun
        {
            get => this.m_IncludeDataForSun;
            set => this.m_IncludeDataForSun = value;
        }

        public bool IncludeDataForThu
        {
            get => this.m_IncludeDataForThu;
            set => this.m_IncludeDataForThu = value;
        }

        public bool IncludeDataForTue
        {
            get => this.m_IncludeDataForTue;
            set => this.m_IncludeDataForTue = value;
        }

        public bool IncludeDataForWed
        {
            get => this.m_IncludeDataForWed;
            set => this.m_IncludeDataForWed = value;
        }

        /// <summary>
        /// The setters for StartDate and EndDate do not update StartDateString or EndDateString,
        /// and nothing in this class checks that the start comes before the end.
        /// </summary>
        public DateTime StartDate
        {
            get => this.m_StartDate;
            set => this.m_StartDate = value;
        }

        public DateTime EndDate
        {
            get => this.m_EndDate;
            set => this.m_EndDate = value;
        }

        /// <summary>
        /// The start and end business day keys become the low and high time interval arguments in
        /// Generate.
        /// </summary>
        public TimeIntervals StartBusinessDayIntervalKey
        {
            get => this.m_StartBusinessDayIntervalKey;
            set => this.m_StartBusinessDayIntervalKey = value;
        }

        public TimeIntervals EndBusinessDayIntervalKey
        {
            get => this.m_EndBusinessDayIntervalKey;
            set => this.m_EndBusinessDayIntervalKey = value;
        }

        /// <summary>
        /// Cast to Int32 when it is written to the custom row and when it is passed to the report
        /// command.
        /// </summary>
        public PeriodIntervals ReportPeriodIntervalKey
        {
            get => this.m_ReportPeriodIntervalKey;
            set => this.m_ReportPeriodIntervalKey = value;
        }

        public Guid QueuePkey
        {
            get => this.m_QueuePkey;
            set => this.m_QueuePkey = value;
        }

        /// <summary>
        /// Backed by m_AgentGroupPkey, which SubmitForGeneration writes to FKAgentGroup.
        /// </summary>
        public Guid AgentGroupKey
        {
            get => this.m_AgentGroupPkey;
            set => this.m_AgentGroupPkey = value;
        }

        #region Included for PropertyBag

        /// <summary>
        /// A comma-separated list built in Load from the included days, or an empty string when no
        /// day is included.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string IncludeDataForDays => this.m_IncludeDataForDays;
    
        /// <summary>
        /// StartDateString and EndDateString stay null when the matching date column is null,
        /// because Load sets them only inside the null check.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string StartDateString => this.m_StartDateString;


        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string EndDateString => this.m_EndDateString;


        /// <summary>
        /// Built in Load by Utility.CreateTimeStringFor15MinInterval from the interval key.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string EndBusinessDayIntervalString => this.m_EndBusinessDayIntervalString;


        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string StartBusinessDayIntervalString => this.m_StartBusinessDayIntervalString;


        /// <summary>
        /// The translated text for FKReportPeriodInterval, produced at the end of Load.
        /// </summary>
        [PropertyBag(Types.PropertyBagPropertyTypes.UI)]
        public string ReportPeriodIntervalString => this.m_ReportPeriodIntervalString;

        #endregion
        #endregion


        #region Protected Methods

        /// <summary>
        /// Fills the base report properties from the data row
        /// </summary>
        protected override void FillBaseProperties(DataRow dataRow)
        {
            // The cast throws InvalidCastException if the row comes from a different table type.
            // Load always passes a row from this report's own typed table.
            DSBusinessLinePerformanceByPeriodReport.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow row = (DSBusinessLinePerformanceByPeriodReport.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow)dataRow;

            #region Plain Old Values
            // Typed data set accessors throw on DBNull, so each nullable column is tested first. A
            // null column leaves its field unchanged.
            if(!row.IsDataSetFileNameNull())
            {
                this.m_DataSetFileName = row.DataSetFileName;
            }

            // These columns are read without a null check, so the typed accessor throws if one
            // holds DBNull.
            this.m_ExcelDistIncludeChart = row.ExcelDistIncludeChart;


            if(!row.IsExcelDistFKMailGroupNull())
            {
                this.m_ExcelDistMailGroupKey = row.ExcelDistFKMailGroup;
            }

            if(!row.IsExcelDistFKMailContactNull())
            {
                this.m_ExcelDistFKMailContact = row.ExcelDistFKMailContact;
            }

            if(!row.IsExcelDistEmailSpecifiedAddressNull())
            {
                this.m_ExcelDistEmailSpecifiedAddress = row.ExcelDistEmailSpecifiedAddress;
            }


            this.m_ExcelDistPrintOut = row.ExcelDistPrintOut;
            // Stores the flag's translated display text next to the raw flag.
            this.m_ExcelDistPrintOutString = this.getTranslationForBool(row.ExcelDistPrintOut);


            if(!row.IsExcelMailGroupNameNull())
            {
                this.m_ExcelMailGroupName = row.ExcelMailGroupName;
            }
            
            if(!row.IsExcelMailContactNameNull())
            {
                this.m_ExcelDistMailContactString = row.ExcelMailContactName;
            }

            // The integer keys are cast to States without a range check; a value outside the enum
            // still casts.
            this.m_ExcelMailStateKey = (jaltaRen.Lookup.States)row.ExcelDistFKMailState;
            this.m_ExcelPrintStateKey = (jaltaRen.Lookup.States)row.ExcelDistFKPrintState;

            if(!row.IsFlatRequestDateNull())
            {
                this.m_FlatRequestDate = row.FlatRequestDate;
                this.m_FlatRequestDateString = row.FlatRequestDate.ToShortDateString();
            }

            this.m_LoginUserName = row.LoginUserName;

            // The output language, report identifier and report key come straight from the row's
            // key columns.
            this.m_OutputLanguageKey = (Languages)row.FKOutputLanguage;
            this.m_ReportIdentifier = (ReportIndentifiers)row.FKReport;
            this.m_ReportUniqueID = row.Pkey;

            if(!row.IsRequestDateNull())
            {
                this.m_RequestDate = row.RequestDate;
                this.m_RequestDateString = row.RequestDate.ToShortDateString();
            }

            if(!row.IsScheduleNameNull())
            {
                this.m_ScheduleName = row.ScheduleName;
            }

            if(!row.IsFKScheduleNull())
            {
                this.m_ScheduleUniqueID = row.FKSchedule;
            }


            this.m_StateKey = (jaltaRen.Lookup.States)row.FKState;
            this.m_UserKey = row.FKUser;

            // Feeds the overridden MediaServerName property.
            this.m_MediaServerName = row.MediaServerName;
            #endregion

            

            #region String Translations
            // A single TranslatorBase variable is reused for three lookups. First it is a States
            // translator for the mail, print and report state keys, then a language translator,
            // then a report name translator.
            TranslatorBase thisTranslator = new jaltaRen.Lookup.Translation.States(LanguageCode);
            this.m_ExcelMailStateString=thisTranslator.getSingleStringValueForKey(row.ExcelDistFKMailState);
            this.m_ExcelPrintStateString=thisTranslator.getSingleStringValueForKey(row.ExcelDistFKPrintState);
            this.m_ReportStateString = thisTranslator.getSingleStringValueForKey(row.FKState);


            thisTranslator = new LanguageTypes(LanguageCode);
            this.m_OutputLanguageString = thisTranslator.getSingleStringValueForKey(row.FKOutputLanguage);

            
            thisTranslator = new ReportNames(LanguageCode);
            this.m_ReportName = thisTranslator.getSingleStringValueForKey(row.FKReport);


            // Set to SLA on every call, whatever the row holds.
            this.m_NodeFamily = NodeFamilies.SLA;
            #endregion
        }
        #endregion



        #region Public Methods


        /// <summary>
        /// Loads the stored settings for this report
        /// </summary>
        public override Boolean Load(Guid reportID)
        {
            // A fresh typed data set on each call, so nothing from an earlier Load carries over.
            DSBusinessLinePerformanceByPeriodReport dataSet = new DSBusinessLinePerformanceByPeriodReport();


            var cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport();
            cmd.PIn_FKBaseReport = reportID;
            // Fills only the single-report table, selected by the base report key passed in.
            cmd.FillDataSet(dataSet, dataSet.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport.TableName);


            // With no rows, every field keeps its previous value and the caller gets false.
            if(dataSet.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport.Rows.Count == 0)
            {
                // No rows, then return false
                return false;
            }


            // Looks up the row by reportID. The null check above covers an empty table only, not a
            // missing key.
            var row = dataSet.proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport.FindByPkey(reportID);
            // When enabled, switches the language and culture to the report's stored output
            // language before FillBaseProperties and the translations below run.
            if(this.m_UseOutputLanguageToTranslate)
            {
                this.m_langCode = (Languages)row.FKOutputLanguage;
                this.ChangeCulture();
            }
            // Fill the base class's properties first
            this.FillBaseProperties(row);


            #region Table Values
            // This report's own columns are copied after the base fields, and the day flags are
            // read without null checks.
            this.m_IncludeDataForFri = row.IncludeDataForFri;
            this.m_IncludeDataForMon = row.IncludeDataForMon;
            this.m_IncludeDataForSat = row.IncludeDataForSat;
            this.m_IncludeDataForSun = row.IncludeDataForSun;
            this.m_IncludeDataForThu = row.IncludeDataForThu;
            this.m_IncludeDataForTue = row.IncludeDataForTue;
            this.m_IncludeDataForWed = row.IncludeDataForWed;


            // Start and end dates, with their short-date strings, are set only when the column is
            // not null; otherwise the earlier values stay.
            if(!row.IsStartDateNull())
            {
                this.m_StartDate = row.StartDate;
                this.m_StartDateString = row.StartDate.ToShortDateString();
            }

            if(!row.IsEndDateNull())
            {
                this.m_EndDate = row.EndDate;
                this.m_EndDateString = row.EndDate.ToShortDateString();
            }


            // Integer foreign keys are cast to their enums. The same raw values are reused below
            // to build the interval and period strings.
            this.m_StartBusinessDayIntervalKey = (TimeIntervals)row.FKInterval_StartBusinessDay;
            this.m_EndBusinessDayIntervalKey = (TimeIntervals)row.FKInterval_EndBusinessDay;
            this.m_ReportPeriodIntervalKey = (PeriodIntervals)row.FKReportPeriodInterval;



            // The queue and agent group keys and names are read without null checks.
            this.m_QueuePkey = row.FKQueue;
            this.m_AgentGroupPkey = row.FKAgentGroup;
            this.m_QueueName = row.QueueDeviceName;
            this.m_AgentGroupName = row.AgentGroupDeviceName;


            this.m_AgentGroupReporting = row.AgentGroupReporting;
            this.m_QueueReporting = row.QueueReporting;
            #endregion


            {
                // Builds the day list in Sunday-to-Saturday order. Each included day adds its
                // resource string and ", ". For example, with only Monday and Thursday included,
                // sb holds "A, B, " before trimming.
                StringBuilder sb = new StringBuilder();


                // The resource id passed to GetString is fixed for each day flag. The flag decides
                // only whether that id's string is added.
                if(this.m_IncludeDataForSun)
                {
                    sb.Append(this.rm.GetString(64));
                    sb.Append(", ");
                }

                if(this.m_IncludeDataForMon)
                {
                    sb.Append(this.rm.GetString(65));
                    sb.Append(", ");
                }

                if(this.m_IncludeDataForTue)
                {
                    sb.Append(this.rm.GetString(66));
                    sb.Append(", ");
                }

                if(this.m_IncludeDataForWed)
                {
                    sb.Append(this.rm.GetString(67));
                    sb.Append(", ");
                }

                if(this.m_IncludeDataForThu)
                {
                    sb.Append(this.rm.GetString(68));
                    sb.Append(", ");
                }

                if(this.m_IncludeDataForFri)
                {
                    sb.Append(this.rm.GetString(69));
                    sb.Append(", ");
                }

                if(this.m_IncludeDataForSat)
                {
                    sb.Append(this.rm.GetString(70));
                    sb.Append(", ");
                }

                // Drops the trailing ", " by cutting two characters, so "A, B, " becomes "A, B".
                // When no day is included the field keeps its earlier value, which is empty on a
                // new instance.
                if(sb.Length > 0)
                {
                    this.m_IncludeDataForDays = sb.ToString().Substring(0, sb.Length - 2);
                }
            }


            // Formats the business day bounds from the row's raw interval keys, not from the enum
            // fields above.
            this.m_EndBusinessDayIntervalString = Utility.CreateTimeStringFor15MinInterval((TimeIntervals)row.FKInterval_EndBusinessDay);
            this.m_StartBusinessDayIntervalString = Utility.CreateTimeStringFor15MinInterval((TimeIntervals)row.FKInterval_StartBusinessDay);


            // Translated in the current LanguageCode, so the choice made at the top of Load also
            // applies here.
            TranslatorBase thisTranslator = new ReportPeriodInterval(LanguageCode);
            this.m_ReportPeriodIntervalString = thisTranslator.getSingleStringValueForKey(row.FKReportPeriodInterval);

            // True only after every field above is filled; an exception from any accessor or cast
            // stops the method before this point.
            return true;
        }


        /// <summary>
        /// Submits this report for generation
        /// </summary>
        public override void SubmitForGeneration()
        {
            // A new DSReporting set that carries just the two rows built below to the data layer.
            DSReporting dataSet = new DSReporting();
            // Constraints are turned off so the base and custom rows can be added to the data set
            // without the set's key and relation checks.
            dataSet.EnforceConstraints = false;


            // Builds the shared base row from the base class fields; its Pkey links the custom row
            // below.
            var rowBase = this.GetReportBaseRow(dataSet);
            // The new row holds the settings only; the names, reporting values and display strings
            // are not written.
            var customRow = dataSet.tblReport_Custom_BusinessLinePerformanceByPeriod.NewtblReport_Custom_BusinessLinePerformanceByPeriodRow();


            customRow.EndDate = this.m_EndDate;
            customRow.FKAgentGroup = this.m_AgentGroupPkey;
            // Ties the custom row to the base row by the base row's key.
            customRow.FKBaseReport = rowBase.Pkey;
            customRow.FKInterval_EndBusinessDay = (Int32)this.m_EndBusinessDayIntervalKey;
            customRow.FKInterval_StartBusinessDay = (Int32)this.m_StartBusinessDayIntervalKey;
            customRow.FKQueue = this.m_QueuePkey;
            customRow.FKReportPeriodInterval = (Int32)this.m_ReportPeriodIntervalKey;
            customRow.IncludeDataForFri = this.m_IncludeDataForFri;
            customRow.IncludeDataForMon = this.m_IncludeDataForMon;
            customRow.IncludeDataForSat = this.m_IncludeDataForSat;
            customRow.IncludeDataForSun = this.m_IncludeDataForSun;
            customRow.IncludeDataForThu = this.m_IncludeDataForThu;
            customRow.IncludeDataForTue = this.m_IncludeDataForTue;
            customRow.IncludeDataForWed = this.m_IncludeDataForWed;
            customRow.StartDate = this.m_StartDate;


            // The base row is added before the custom row that points at it.
            dataSet.tblReport_Base.Rows.Add(rowBase);
            dataSet.tblReport_Custom_BusinessLinePerformanceByPeriod.Rows.Add(customRow);


            // Hands both rows to the data layer in one call.
            ReportingDAL.AddCustomBusinessLinePerformanceByPeriodReport(dataSet);
        }


        /// <summary>
        /// Generates the data for this report
        /// </summary>
        public override DataSet Generate()
        {
            // Builds the report data query from the current fields, whether they came from Load or
            // from the setters.
            var cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod();
            cmd.PIn_FKQueue = this.m_QueuePkey;
            cmd.PIn_FKAgentGroup = this.m_AgentGroupPkey;
            cmd.PIn_StartDate = this.m_StartDate;
            cmd.PIn_EndDate = this.m_EndDate;
            // The start business day interval is passed as the low time bound.
            cmd.PIn_FKLowTimeInterval = (Int32)this.m_StartBusinessDayIntervalKey;
            cmd.PIn_FKReportPeriodInterval = (Int32)this.m_ReportPeriodIntervalKey;

            // Passes each day flag as its own argument.
            cmd.PIn_IncludeDataForMon = this.m_IncludeDataForMon;
            cmd.PIn_IncludeDataForTue = this.m_IncludeDataForTue;
            cmd.PIn_IncludeDataForWed = this.m_IncludeDataForWed;
            cmd.PIn_IncludeDataForThu = this.m_IncludeDataForThu;
            cmd.PIn_IncludeDataForFri = this.m_IncludeDataForFri;
            cmd.PIn_IncludeDataForSat = this.m_IncludeDataForSat;
            cmd.PIn_IncludeDataForSun = this.m_IncludeDataForSun;

            // The end business day interval is passed as the high time bound.
            cmd.PIn_FKHighTimeInterval = (Int32)this.m_EndBusinessDayIntervalKey;

            // Returns the command's DataSet as is, with no shaping in this class.
            return cmd.ExecuteDataSet();
        }
        #endregion


        #region Variables
        /// <summary>
        /// Set by the public properties and Load, then read by SubmitForGeneration and Generate.
        /// </summary>
        bool m_IncludeDataForFri;
        bool m_IncludeDataForMon;
        bool m_IncludeDataForSat;
        bool m_IncludeDataForSun;
        bool m_IncludeDataForThu;
        bool m_IncludeDataForTue;
        bool m_IncludeDataForWed;

        /// <summary>
        /// Left at DateTime's default unless a setter or a non-null column in Load assigns them.
        /// </summary>
        DateTime m_StartDate;
        DateTime m_EndDate;

        /// <summary>
        /// Enum keys that are cast to Int32 on the way to the database and the query.
        /// </summary>
        TimeIntervals m_StartBusinessDayIntervalKey;
        TimeIntervals m_EndBusinessDayIntervalKey;

        PeriodIntervals m_ReportPeriodIntervalKey;

        /// <summary>
        /// The queue and agent group keys sent to the query and to the custom row.
        /// </summary>
        Guid m_QueuePkey;
        Guid m_AgentGroupPkey;
        #endregion


        #region PropertyBag Variables
        /// <summary>
        /// Starts empty so the PropertyBag getter gives an empty string when no days are included.
        /// </summary>
        string m_IncludeDataForDays = string.Empty;

        /// <summary>
        /// Display strings that only Load fills; the setters never refresh them.
        /// </summary>
        string m_StartDateString;
        string m_EndDateString;
        string m_EndBusinessDayIntervalString;
        string m_StartBusinessDayIntervalString;
        string m_ReportPeriodIntervalString;


        /// <summary>
        /// Names read from the device name columns in Load.
        /// </summary>
        string m_QueueName;
        string m_AgentGroupName;

        /// <summary>
        /// Both come from the row in Load; QueueReporting also backs the overridden Reporting
        /// property.
        /// </summary>
        string m_AgentGroupReporting;
        string m_QueueReporting;
        string m_MediaServerName;
        #endregion
    }
}
