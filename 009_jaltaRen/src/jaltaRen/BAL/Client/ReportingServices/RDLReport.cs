/*
 * Collects the settings chosen for one report run: date range, device, time-of-day window, period
 * interval, day-of-week flags, call filters, sorting and workforce-schedule options. It turns the
 * subset that a given rendering definition accepts into an ordered Parameters list.
 * SetReportParameters is the main path: it checks each capability flag on the passed rendering
 * report, reads the matching properties, expands range text through GetParties and screens
 * duration values through IsDurationToFilter, and appends one ReportParameter per active filter.
 * It then always appends the device and media-server entries. The constructor's empty-string and
 * empty-list defaults let those Length and Join checks run without null guards, Validate checks
 * the date order, and the static Supports* methods answer from fixed case lists which options a
 * report style or identifier offers.
 */
using System;
using System.Resources;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Reflection.Emit;
using System.CodeDom.Compiler;
using System.Configuration;

using jaltaRen.Lookup.Translation;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
using TimeIntervals = jaltaRen.Lookup.TimeIntervals;
namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// Extends ReportBase and implements IValidate. Callers fill the instance through the
    /// properties below, then call Validate and SetReportParameters, which read those properties.
    /// SetReportParameters can also add an entry to the CallDirection list the caller supplied, so
    /// the object is not purely read during parameter building.
    /// </summary>
    public class RDLReport : ReportBase, jaltaRen.Interfaces.IValidate 
    {

    #region Private fields

        /// <summary>
        /// Device the report runs against. It is sent as the FKDevice parameter through
        /// Guid.ToString, which produces the hyphenated 36-character form.
        /// </summary>
        private Guid                                       m_DeviceKey;
        /// <summary>
        /// Upper bound of the reporting range. ValidateDateRange rejects it only when it is earlier
        /// than m_StartDate.
        /// </summary>
        private DateTime                                   m_EndDate;
        /// <summary>
        /// Backs ReportPeriodIntervalKey. SetReportParameters sends it as its integer value in the
        /// FKReportPeriodInterval parameter.
        /// </summary>
        private PeriodIntervals                            m_ReportPeriodIntervalKey;
        /// <summary>
        /// Lower bound of the reporting range. It may equal m_EndDate, because only a strictly
        /// later start fails validation.
        /// </summary>
        private DateTime                                   m_StartDate;
        /// <summary>
        /// Backs the ReportParameter property and starts as an empty string rather than null.
        /// </summary>
        private string                                     m_ReportParameters          = string.Empty;
        private string                                     m_rdlContent                = string.Empty;
        private SortedDictionary<Guid,string> m_eventTypes = null;
    #endregion

    #region Constructors
        /// <summary>
        /// Seeds every text filter with an empty string and every operator with -1, so each Length
        /// test in SetReportParameters can run without a null check. List filters such as
        /// CallDirection, CallTypes, CallEvents, ReasonType and ClassificationCodes are left null
        /// here, and SetReportParameters skips them while they stay null.
        /// </summary>
        public RDLReport()
        {

            QueueDurationValue2 = string.Empty;
            QueueDurationValue1 = string.Empty;
            // With its two values empty, a -1 operator never yields a queue-duration parameter:
            // the Length check and IsDurationToFilter both keep the filter out.
            QueueDurationOperator = -1;
            HoldDurationValue2 = string.Empty;
            HoldDurationValue1 = string.Empty;
            HoldDurationOperator = -1;
            // ReportMode starts at 1. It is sent as text only when the rendering report sets
            // SupportsReportMode.
            ReportMode = 1;
            TopNValue = string.Empty;
            SortBy = string.Empty;
            CostValue2 = string.Empty;
            CostValue1 = string.Empty;
            CostOperator = -1;
            DurationValue2 = string.Empty;
            DurationValue1 = string.Empty;
            // Duration, cost and hold operators all start at -1. GetOperator translates them only
            // once a value has made the filter active.
            DurationOperator = -1;
            Agent = string.Empty;
            Queue = string.Empty;
            Extension = string.Empty;
            PhoneNumber = string.Empty;
            Trunk = string.Empty;
            Dnis = string.Empty;
            AccountCode = string.Empty;
            DeviceDisplayForInbox = string.Empty;
            FullName = string.Empty;
            Reporting = string.Empty;
            // A real, empty list lets string.Join in SetReportParameters produce an empty value
            // for multi-select reports instead of failing on null.
            MultiSelectedDevices = new List<string>();
        }

        
    #endregion
        
    #region Initialize object
    
        
        /// <summary>
        /// Sets the period interval to PeriodIntervals.SixMinutes. The constructor does not call
        /// it, so a new instance keeps the enum's default value until ReportPeriodIntervalKey is
        /// assigned.
        /// </summary>
        private void InializeObject()
        {
          m_ReportPeriodIntervalKey =  PeriodIntervals.SixMinutes;
        }

    #endregion
        
    #region Validation Methods

        /// <summary>
        /// Runs the date-range check before ValidateUserID, so an inverted range throws before any
        /// user check is reached.
        /// </summary>
        public void Validate()
        {
            ValidateDateRange();
            ValidateUserID();
        }

        private void ValidateDateRange()
        {
            // DateTime.Compare returns a positive number only when the start is later than the
            // end. A start one day after the end throws here, while identical start and end
            // instants pass.
            if ( DateTime.Compare(m_StartDate,m_EndDate) > 0 )
            {
                // The exception message is the text returned for key 16 by the string lookup. No
                // parameter list is built when this throws.
                throw new InvalidDateRangeException(rm.GetString(16) );
            }
        }
       

        /// <summary>
        /// Casts the raw device-type integer to DeviceTypes and returns true for seven listed
        /// values. Any other value returns false, including one not defined in the enum. GetSorting
        /// uses the result to decide whether to add a second sort column.
        /// </summary>
        private Boolean IsGroupDevice(int deviceType)
        {
            // The cast cannot fail: an undefined integer simply matches no case and falls through
            // to false.
            jaltaRen.Lookup.DeviceTypes dType = (jaltaRen.Lookup.DeviceTypes)deviceType;

            switch (dType)
            {
                case (jaltaRen.Lookup.DeviceTypes)6:
                case (jaltaRen.Lookup.DeviceTypes)8:
                case (jaltaRen.Lookup.DeviceTypes)10:
                case (jaltaRen.Lookup.DeviceTypes)15:
                case (jaltaRen.Lookup.DeviceTypes)41:
                case (jaltaRen.Lookup.DeviceTypes)43:
                case (jaltaRen.Lookup.DeviceTypes)48:
                    return true;
            }

            return false;
        }




        /// <summary>
        /// Returns true for a fixed set of 56 report identifiers and false for every other one.
        /// SetReportParameters uses it to decide whether direction code 0 joins the CallDirection
        /// filter.
        /// </summary>
        private Boolean IsIntervalReport(jaltaRen.Lookup.ReportIndentifiers reportId)
        {
            switch (reportId)
            {
                case (jaltaRen.Lookup.ReportIndentifiers)604:
                case (jaltaRen.Lookup.ReportIndentifiers)608:
                case (jaltaRen.Lookup.ReportIndentifiers)612:
                case (jaltaRen.Lookup.ReportIndentifiers)614:
                case (jaltaRen.Lookup.ReportIndentifiers)616:
                case (jaltaRen.Lookup.ReportIndentifiers)619:
                case (jaltaRen.Lookup.ReportIndentifiers)620:
                case (jaltaRen.Lookup.ReportIndentifiers)621:
                case (jaltaRen.Lookup.ReportIndentifiers)622:
                case (jaltaRen.Lookup.ReportIndentifiers)625:
                case (jaltaRen.Lookup.ReportIndentifiers)626:
                case (jaltaRen.Lookup.ReportIndentifiers)627:
                case (jaltaRen.Lookup.ReportIndentifiers)628:
                case (jaltaRen.Lookup.ReportIndentifiers)629:
                case (jaltaRen.Lookup.ReportIndentifiers)630:
                case (jaltaRen.Lookup.ReportIndentifiers)632:
                case (jaltaRen.Lookup.ReportIndentifiers)634:
                case (jaltaRen.Lookup.ReportIndentifiers)637:
                case (jaltaRen.Lookup.ReportIndentifiers)638:
                case (jaltaRen.Lookup.ReportIndentifiers)639:
                case (jaltaRen.Lookup.ReportIndentifiers)641:
                case (jaltaRen.Lookup.ReportIndentifiers)643:
                case (jaltaRen.Lookup.ReportIndentifiers)644:
                case (jaltaRen.Lookup.ReportIndentifiers)648:
                case (jaltaRen.Lookup.ReportIndentifiers)650:
                case (jaltaRen.Lookup.ReportIndentifiers)654:
                case (jaltaRen.Lookup.ReportIndentifiers)657:
                case (jaltaRen.Lookup.ReportIndentifiers)658:
                case (jaltaRen.Lookup.ReportIndentifiers)664:
                case (jaltaRen.Lookup.ReportIndentifiers)667:
                case (jaltaRen.Lookup.ReportIndentifiers)671:
                case (jaltaRen.Lookup.ReportIndentifiers)672:
                case (jaltaRen.Lookup.ReportIndentifiers)673:
                case (jaltaRen.Lookup.ReportIndentifiers)681:
                case (jaltaRen.Lookup.ReportIndentifiers)686:
                case (jaltaRen.Lookup.ReportIndentifiers)687:
                case (jaltaRen.Lookup.ReportIndentifiers)691:
                case (jaltaRen.Lookup.ReportIndentifiers)692:
                case (jaltaRen.Lookup.ReportIndentifiers)698:
                case (jaltaRen.Lookup.ReportIndentifiers)700:
                case (jaltaRen.Lookup.ReportIndentifiers)703:
                case (jaltaRen.Lookup.ReportIndentifiers)704:
                case (jaltaRen.Lookup.ReportIndentifiers)709:
                case (jaltaRen.Lookup.ReportIndentifiers)710:
                case (jaltaRen.Lookup.ReportIndentifiers)716:
                case (jaltaRen.Lookup.ReportIndentifiers)717:
                case (jaltaRen.Lookup.ReportIndentifiers)720:
                case (jaltaRen.Lookup.ReportIndentifiers)721:
                case (jaltaRen.Lookup.ReportIndentifiers)722:
                case (jaltaRen.Lookup.ReportIndentifiers)726:
                case (jaltaRen.Lookup.ReportIndentifiers)753:
                case (jaltaRen.Lookup.ReportIndentifiers)760:
                case (jaltaRen.Lookup.ReportIndentifiers)761:
                case (jaltaRen.Lookup.ReportIndentifiers)764:
                case (jaltaRen.Lookup.ReportIndentifiers)766:
                case (jaltaRen.Lookup.ReportIndentifiers)771:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds a sort expression from the user's choice and the report style. Style 1 may add or
        /// supply a translated default column. Style 4 always sorts by FKInterval ascending. Every
        /// other style returns the value unchanged, even when it is empty.
        /// </summary>
        private string GetSorting(jaltaRen.Lookup.ReportStyle style, string value)
        {
            string sortString = string.Empty;
            // Only style 1 consults the sortable-field translator. The other branches never build
            // one.
            if (style == (jaltaRen.Lookup.ReportStyle)1)
            {
                // A new SortableFields translator is created on each call. It receives language
                // value 1, and its GetDataColumnName results below depend on that.
                jaltaRen.Lookup.Translation.SortableFields aSortTranslator = new jaltaRen.Lookup.Translation.SortableFields(
                                                                                           (jaltaRen.Lookup.Languages)1);
                if (value.Length > 0)
                {
                    // For a group device, the user's sort is kept first and the translator's
                    // column for field 6 follows it after a comma. A value X becomes "X, "
                    // followed by that column name.
                    if (IsGroupDevice(DeviceType))
                    {
                        sortString = string.Format("{0}, {1}", value, aSortTranslator.GetDataColumnName(6,
                                                                                            (int)style));
                    }
                    else
                    {
                        // Non-group devices use the chosen sort exactly as given, with nothing
                        // appended.
                        sortString = value;
                    }
                }
                else
                {
                    // With no sort chosen, style 1 falls back to the translator's column for field
                    // 6 alone.
                    sortString = aSortTranslator.GetDataColumnName(6,
                                                                    (int)style);
                }
            }
            else if (style == (jaltaRen.Lookup.ReportStyle)4)
            {
                // The interval style ignores value entirely, so a chosen sort has no effect for
                // style 4.
                sortString = string.Format("FKInterval asc");
            }
            else
            {
                // Any other style passes value through untouched, including an empty string.
                sortString = value;
            }
            return sortString;
        }


#endregion

    #region Properties
        /// <summary>
        /// Lower bound of the range. ValidateDateRange compares it against EndDate.
        /// </summary>
        public DateTime StartDate 
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }
        /// <summary>
        /// Upper bound of the range. An EndDate earlier than StartDate makes Validate throw.
        /// </summary>
        public DateTime EndDate 
        {
            get {return m_EndDate; }
            set {m_EndDate = value; }
        }
        /// <summary>
        /// The seven IncludeDataFor flags become the IncludeDays parameter. Each is written as 1 or
        /// 0, in order from Monday to Sunday.
        /// </summary>
        public bool IncludeDataForMon { get; set; }
        public bool IncludeDataForTue { get; set; }
        public bool IncludeDataForWed { get; set; }
        public bool IncludeDataForThu { get; set; }
        public bool IncludeDataForFri { get; set; }
        public bool IncludeDataForSat { get; set; }
        public bool IncludeDataForSun { get; set; }
        /// <summary>
        /// Read by no shown method. SupportsOvermidnight lists the report styles that offer it.
        /// </summary>
        public bool OverMidnight { get; set; }
        public Guid DeviceKey 
        {
            get { return m_DeviceKey;   }
            set { m_DeviceKey = value;  }
        }

        /// <summary>
        /// getForecastOptions returns an empty string while this is null, and the options' ToString
        /// text otherwise.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.Reporting.ForecastOptions  ForecastOptions {get; set;}
        /// <summary>
        /// Sent as its integer value in FKLowTimeInterval when the rendering report supports start
        /// and end times. DisplayLowTimeInterval travels with it as the display text.
        /// </summary>
        public TimeIntervals LowTimeIntervalKey { get; set; }
        /// <summary>
        /// Sent as its integer value in FKHighTimeInterval, with DisplayHighTimeInterval as the
        /// display text.
        /// </summary>
        public TimeIntervals HighTimeIntervalKey { get; set; }
        /// <summary>
        /// Its integer value becomes FKReportPeriodInterval, and DisplayReportPeriodInterval
        /// becomes that parameter's display text.
        /// </summary>
        public PeriodIntervals ReportPeriodIntervalKey 
        {
            get { return m_ReportPeriodIntervalKey; }
            set { m_ReportPeriodIntervalKey = value; }
        }
        public string ReportParameter
        {
            get { return m_ReportParameters;   }
            set { m_ReportParameters = value;  }
        }
        public jaltaRen.Framework.Common.Reporting.DivisionActivitySummary DivSummaryOptions { get; set; }

        
        /// <summary>
        /// These display strings are copied unchanged into the Display fields of the matching
        /// parameters and are never parsed.
        /// </summary>
        public string DisplayReportPeriodInterval { get; set; }
        public string DisplayReportingNumber { get; set; }
        public string DisplayLowTimeInterval { get; set; }
        public string DisplayHighTimeInterval { get; set; }
        /// <summary>
        /// Not set by the constructor, so the always-added MediaServerName parameter carries null
        /// unless a caller assigns a value.
        /// </summary>
        public string MediaServerName { get; set; }
        /// <summary>
        /// Sent as text with the Equal operator only when the rendering report sets
        /// SupportsAgentEventShiftType.
        /// </summary>
        public int AgentEventShiftType { get; set; }
        /// <summary>
        /// Joined with commas into the MultiSelectDevices parameter for the four multi-select
        /// report identifiers. Entries are not checked or trimmed.
        /// </summary>
        public List<string> MultiSelectedDevices { get; set; }
        /// <summary>
        /// Null skips the ClassificationCodes parameter. Any non-null list, even an empty one, adds
        /// it, whatever the rendering report's flags are.
        /// </summary>
        public List<int> ClassificationCodes { get; set; }
        /// <summary>
        /// Null skips the ReasonType parameter. Any non-null list adds it, with no rendering-report
        /// flag consulted.
        /// </summary>
        public List<int> ReasonType { get; set; }
        public string Reporting { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Read by IsGroupDevice when GetSorting runs, and always sent as text in the DeviceType
        /// parameter.
        /// </summary>
        public int DeviceType { get; set; }
        public string DeviceDisplayForInbox { get; set; }
        /// <summary>
        /// SetReportParameters may append 0 to this list for interval reports, so the caller's list
        /// changes after the call.
        /// </summary>
        public List<int> CallDirection { get; set; }
        /// <summary>
        /// Joined with commas, in list order, into the CallType filter when the list is non-empty
        /// and the rendering report supports call types.
        /// </summary>
        public List<string> CallTypes { get; set; }
        /// <summary>
        /// Account code, DNIS, trunk, phone number, extension, queue and agent are free text.
        /// GetParties expands same-width numeric ranges in them before they are sent with the In
        /// operator.
        /// </summary>
        public string AccountCode { get; set; }
        public string Dnis { get; set; }
        public string Trunk { get; set; }
        public string PhoneNumber { get; set; }
        public string Extension { get; set; }
        public string Queue { get; set; }
        public string Agent { get; set; }
        /// <summary>
        /// Operator codes are translated to RDL text by GetOperator. Code 6 is the one case in
        /// which IsDurationToFilter looks at the second value.
        /// </summary>
        public int DurationOperator { get; set; }
        /// <summary>
        /// Duration values are kept as text. A value containing a colon, or a first value that is
        /// not positive, can keep the filter out, as IsDurationToFilter decides.
        /// </summary>
        public string DurationValue1 { get; set; }
        public string DurationValue2 { get; set; }
        /// <summary>
        /// Cost skips IsDurationToFilter: any non-empty CostValue1 adds the Cost parameter,
        /// including "0".
        /// </summary>
        public int CostOperator { get; set; }
        public string CostValue1 { get; set; }
        public string CostValue2 { get; set; }
        public string SortBy { get; set; }
        /// <summary>
        /// 0 is sent as Ascending and any other value as Descending, which matches the 0 and 1
        /// returned by DefaultSortDirection.
        /// </summary>
        public int  SortDirection { get; set; }
        /// <summary>
        /// Sent with the TopN operator, unparsed, whenever it is non-empty and the rendering report
        /// supports a row count.
        /// </summary>
        public string TopNValue { get; set; }
        /// <summary>
        /// Held as a raw integer. IsCCSScheduleReport compares it with 10 and with four named
        /// styles.
        /// </summary>
        public int ReportStyle { get; set; }
        public int ReportMode { get; set; }
        public int HoldDurationOperator { get; set; }
        public string HoldDurationValue1 { get; set; }
        public string HoldDurationValue2 { get; set; }
        public int QueueDurationOperator { get; set; }
        public string QueueDurationValue1 { get; set; }
        public string QueueDurationValue2 { get; set; }
        /// <summary>
        /// Joined with commas into the EventType filter only when non-null, non-empty and supported
        /// by the rendering report.
        /// </summary>
        public List<int> CallEvents { get; set; }
        /// <summary>
        /// GetSortedListFilter turns dictionaries of this shape into two parallel comma lists, with
        /// the keys in Value and the names in Value2.
        /// </summary>
        public SortedDictionary<Guid, string> Schedules { get; set; }
        public SortedDictionary<Guid, string> Employees { get; set; }
        public SortedDictionary<Guid, string> Supervisors { get; set; }
        public bool WFSCoverageIsFiltered{ get; set; }
        public bool WFSFilterNotes { get; set; }
        public bool WFSFilterUnavailableEvents { get; set; }
        public bool WFSFilterBreaks { get; set; }
        public bool WFSFilterJobs { get; set; }
        public bool WFSFilteTimeOffs { get; set; }
        public bool WFSFilterShifts { get; set; }
        public SortedDictionary<Guid, string> WFSBreakTypes { get; set; }
        public SortedDictionary<Guid, string> WFSJobTypes { get; set; }
        public SortedDictionary<Guid, string> WFSTimeOffTypes { get; set; }
        public SortedDictionary<Guid, string> WFSShiftTypes { get; set; }
        public bool WFSFilterForecast { get; set; }
        public bool WFSFilterACDJobs { get; set; }
        public bool WFSFilterNonACDJobs{get;set;}
        public bool WFSFilterOverUnder { get; set; }
        public bool WFSFilterOvertime { get; set; }
        public bool WFSFilterAtWork { get; set; }
        public List<string> ShiftNames { get; set; }
        public List<string> StatusNames { get; set; }
    #endregion

        /// <summary>
        /// Creates a ComparisonOperators translator for language value 1 on each call and returns
        /// its RDL text for the given operator code.
        /// </summary>
        private string GetOperator(int value)
        {
            jaltaRen.Lookup.Translation.ComparisonOperators aOperator = 
                new jaltaRen.Lookup.Translation.ComparisonOperators ((jaltaRen.Lookup.Languages)1);
            return aOperator.GetRDLValue(value);
        }

        /// <summary>
        /// Expands numeric ranges in a comma-separated list so the In operator receives individual
        /// values. "100-103,200" becomes "100,101,102,103,200". Pieces that are not ranges, or
        /// ranges that cannot be expanded, are kept as typed.
        /// </summary>
        private string GetParties(string value)
        {
            //First determine if there are any ranges to handle
            if (!value.Contains("-"))
            {
                // Text with no dash at all is returned exactly as given, with spaces and any
                // trailing comma intact.
                return value;
            }
            else
            {
                //Do conversion for range     
                string newValue = string.Empty;
                // Each comma-separated piece is handled on its own, and its result is appended
                // with a trailing comma.
                string[] parties = value.Split(',');
                foreach (string singleValue in parties)
                {
                    if (singleValue.Contains("-"))
                    {
                        // Splitting on the dash gives the two range ends. "5-7-9" yields three
                        // parts and is then kept verbatim.
                        string[] range = singleValue.Split('-');
                        int min = 0;
                        int max = 0;
                        // Both ends must have the same trimmed length and parse as integers.
                        // "9-10" fails the length rule and stays "9-10", and "-5" yields an empty
                        // first part and stays as typed. int.TryParse tolerates the surrounding
                        // spaces that the Trim check ignored.
                        if (range.Length == 2 && range[0].Trim().Length == range[1].Trim().Length &&
                            int.TryParse(range[0], out min) && int.TryParse(range[1], out max))
                        {
                            // A reversed range is accepted: "105-103" is swapped to 103..105.
                            if (min > max)
                            {
                                int swap = min;
                                min = max;
                                max = swap;
                            }

                            // The loop writes min through max-1, then the line after it adds max.
                            // "7-7" therefore gives just "7,".
                            for (; min < max; ++min)
                            {
                                newValue += string.Format("{0},", min.ToString());
                            }

                            //append last value in range
                            newValue += string.Format("{0},", max.ToString());
                        }
                        else
                        {
                            // A dash piece that fails the range rules goes out unchanged, so the
                            // downstream In filter sees it as one literal value.
                            newValue += string.Format("{0},", singleValue);
                        }
                    }
                    else
                    {
                        newValue += string.Format("{0},", singleValue);
                    }
                }
                // Drops the single trailing comma left by the last appended piece.
                if (newValue.EndsWith(","))
                {
                    newValue = newValue.Remove(newValue.LastIndexOf(","));
                }

                return newValue;
            }
        }

        /// <summary>
        /// Builds the parameter list for one rendering. Each block checks a capability flag on
        /// aRdlReport, or the report identifier, together with whether the matching property holds
        /// a usable value, and appends one ReportParameter. The list order is the order of these
        /// blocks, and the device, display, device-type and media-server entries always come last.
        /// The method assumes the constructor's non-null string defaults.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.Reporting.Parameters SetReportParameters(jaltaRen.Reporting.Rendering.RDLReport aRdlReport,
                                                                                                  jaltaRen.Configuration.BusinessObjects.Reporting.ReportType aReportType)
        {
            
            jaltaRen.Configuration.BusinessObjects.Reporting.Parameters aParmList =
                new jaltaRen.Configuration.BusinessObjects.Reporting.Parameters();
            // Only the call-direction block fills this first instance. Every later block assigns a
            // new ReportParameter, so no two list entries share an object.
            jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter aParm = 
                new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter();

            // Both the rendering report's support and a non-null list are required. An empty list
            // passes this test but is stopped by the Count check.
            if (aRdlReport.SupportsCallDirection == true && CallDirection != null)
            {
                if (CallDirection.Count > 0)
                {
                    //For interval  reports, we will also be including the special internal destination calls tracked
                    //as originated calls with zero for duration.
                    if (IsIntervalReport(aReportType.ReportId) == true && !CallDirection.Contains(0))
                    {
                        CallDirection.Add(0);   // zero indicates internal call.
                    }

                    aParm.Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.CallDirection.ToString();
                    aParm.IsFilter = true;
                    aParm.Operator = jaltaRen.RDL.Operator.In.ToString();
                    // Builds the value by appending each code and a comma. Directions 1 and 2 on
                    // an interval report give "1,2,0," before trimming.
                    foreach (int callDir in CallDirection)  // create range string
                    {
                        aParm.Value += callDir;
                        aParm.Value += ",";
                    }
                    // Removes the one trailing comma, so "1,2,0," becomes "1,2,0".
                    if (aParm.Value.EndsWith(","))  // remove trailing comma
                    {
                        aParm.Value = aParm.Value.Remove(aParm.Value.Length - 1);
                    }
                    aParmList.Add(aParm);
                }
            }

            // Multi-select depends only on the report identifier, not on any aRdlReport flag. It
            // is marked as not a filter and carries the joined device list.
            if (SupportsMultiSelect(aReportType.ReportId))
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter() 
                { 
                        Name        = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.MultiSelectDevices.ToString(),
                        IsFilter    = false,
                        Operator    = jaltaRen.RDL.Operator.In.ToString(),
                        Value       = string.Join(",", MultiSelectedDevices.ToArray())
                };

                aParmList.Add(aParm);
            }

            // Call types are appended as raw strings in list order, with no expansion through
            // GetParties.
            if (aRdlReport.SupportsCallType == true && CallTypes != null)
            {
                if (CallTypes.Count > 0)
                {
                    aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter() 
                    { 
                            Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.CallType.ToString(), 
                            IsFilter = true, 
                            Operator = jaltaRen.RDL.Operator.In.ToString() 
                    };
                    foreach (string callType in CallTypes)  // create range string
                    {
                        aParm.Value += callType;
                        aParm.Value += ",";
                    }
                    if (aParm.Value.EndsWith(","))  // remove trailing comma
                    {
                        aParm.Value = aParm.Value.Remove(aParm.Value.Length - 1);
                    }

                    aParmList.Add(aParm);
                }
            }

            // Length is read without a null test, which relies on the constructor's empty-string
            // default or on a caller never assigning null.
            if (aRdlReport.SupportsAccountCodes == true && AccountCode.Length > 0)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.AccountCode.ToString(),
                    IsFilter = true,
                    Value = GetParties(AccountCode),
                    Operator = jaltaRen.RDL.Operator.In.ToString()
                };
                aParmList.Add(aParm);
            }

            // Trunk, extension, DNIS and phone number follow the same pattern: each needs its own
            // support flag and non-empty text, and goes through GetParties with the In operator.
            if (aRdlReport.SupportsTrunk == true && Trunk.Length > 0)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                { 
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.Trunk.ToString(), 
                    IsFilter = true,
                    Value = GetParties(Trunk),
                    Operator = jaltaRen.RDL.Operator.In.ToString()
                };
                aParmList.Add(aParm);
            }

            if (aRdlReport.SupportsExtensions == true && Extension.Length > 0)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.Extension.ToString(),
                    IsFilter = true,
                    Value = GetParties(Extension),
                    Operator = jaltaRen.RDL.Operator.In.ToString()
                };
                aParmList.Add(aParm);
            }

            if (aRdlReport.SupportsDnis == true && Dnis.Length > 0)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.Dnis.ToString(),
                    IsFilter = true,
                    Value = GetParties(Dnis),
                    Operator = jaltaRen.RDL.Operator.In.ToString()
                };
                aParmList.Add(aParm);
            }

            if (aRdlReport.SupportsPhoneNumber == true && PhoneNumber.Length > 0)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.PhoneNumber.ToString(),
                    IsFilter = true,
                    Value = GetParties(PhoneNumber),
                    Operator = jaltaRen.RDL.Operator.In.ToString()
                };
                aParmList.Add(aParm);
            }

            // Queue and agent filters depend only on report identifier 610 and need no capability
            // flag from aRdlReport.
            if ((int)aReportType.ReportId == 610)
            {
                if (Queue.Length > 0)
                {
                    aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                    {
                        Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.Queue.ToString(),
                        IsFilter = true,
                        Value = GetParties(Queue),
                        Operator = jaltaRen.RDL.Operator.In.ToString()
                    };
                    aParmList.Add(aParm);
                }

                if (Agent.Length > 0)
                {
                    aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                    {
                        Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.Agent.ToString(),
                        IsFilter = true,
                        Value = GetParties(Agent),
                        Operator = jaltaRen.RDL.Operator.In.ToString()
                    };
                    aParmList.Add(aParm);
                }
            }

            // IsDurationToFilter alone can pass an empty DurationValue1 when the operator is 6 and
            // DurationValue2 is positive. The inner Length check then still skips the parameter.
            // With "30" as the first value the parameter is added, plus Value2 if one is given.
            if (aRdlReport.SupportsDuration == true && 
                IsDurationToFilter(DurationValue1, DurationValue2, DurationOperator))
            {
                if (DurationValue1.Length > 0)
                {
                    aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                    {
                        Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.Duration.ToString(),
                        IsFilter = true,
                        Value = (DurationValue1),
                        Operator = GetOperator(DurationOperator)
                    };
                    if (DurationValue2.Length > 0)
                    {
                        // Value2 is set only when a second value exists. A single-value operator
                        // leaves Value2 at whatever the new ReportParameter holds.
                        aParm.Value2 = (DurationValue2);
                    }
                    aParmList.Add(aParm);
                }
            }

            // Hold duration checks Length before IsDurationToFilter, which gives the same outcome
            // as the nested check in the duration and queue blocks.
            if (aRdlReport.SupportsHoldDuration == true && HoldDurationValue1.Length > 0 &&
                IsDurationToFilter(HoldDurationValue1, HoldDurationValue2, HoldDurationOperator))
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.HoldDuration.ToString(),
                    IsFilter = true,
                    Value = HoldDurationValue1,
                    Operator = GetOperator(HoldDurationOperator)
                };
                if (HoldDurationValue2.Length > 0)
                {
                    aParm.Value2 = HoldDurationValue2;
                }
                aParmList.Add(aParm);
            }

            // Queue duration uses the same two gates and the same optional Value2 as the
            // call-duration block.
            if (aRdlReport.SupportsDurationInQueue == true &&
                IsDurationToFilter(QueueDurationValue1, QueueDurationValue2, QueueDurationOperator))
            {
                if (QueueDurationValue1.Length > 0)
                {
                    aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                    {
                        Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.QueueDuration.ToString(),
                        IsFilter = true,
                        Value = QueueDurationValue1,
                        Operator = GetOperator(QueueDurationOperator)
                    };
                    if (QueueDurationValue2.Length > 0)
                    {
                        aParm.Value2 = QueueDurationValue2;
                    }
                    aParmList.Add(aParm);
                }
            }

            // Only a non-empty CostValue1 is required here. Unlike the duration filters, values
            // with a colon or values of 0 are sent as typed.
            if (aRdlReport.SupportsCost == true && CostValue1.Length > 0)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                { 
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.Cost.ToString(),
                    IsFilter = true,
                    Value = (CostValue1),
                    Operator = GetOperator(CostOperator)
                };
                if (CostValue2.Length > 0)
                {
                    aParm.Value2 = (CostValue2);
                }
                aParmList.Add(aParm);
            }

            // TopN is sent as text with the TopN operator and is not parsed. Any non-empty string,
            // numeric or not, adds the parameter.
            if (aRdlReport.SupportsNumberOfRows == true && TopNValue.Length > 0)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter() 
                { 
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.TopN.ToString(), 
                    IsFilter = true, 
                    Value = TopNValue, 
                    Operator = jaltaRen.RDL.Operator.TopN.ToString() 
                };
                aParmList.Add(aParm);
            }

            // The sort parameter is added whenever sorting is supported, even with an empty
            // SortBy. Value2 carries the direction name chosen from SortDirection.
            if (aRdlReport.SupportsSorting == true)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter() 
                { 
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.SortBy.ToString(), 
                    IsFilter = false, 
                    Value = SortBy, 
                    Value2 = SortDirection == 0 ? jaltaRen.RDL.Direction.Ascending.ToString() : jaltaRen.RDL.Direction.Descending.ToString()
                };
                aParmList.Add(aParm);
            }

            // Convert.ToInt16 turns each flag into 1 or 0. Weekdays only gives "1,1,1,1,1,0,0", in
            // order from Monday to Sunday.
            if (aRdlReport.SupportsDaysOfWeek == true)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter() 
                { 
                    Name = "IncludeDays", 
                    IsFilter = false, 
                    Value = string.Format("{0},{1},{2},{3},{4},{5},{6}",
                        Convert.ToInt16(IncludeDataForMon), 
                        Convert.ToInt16(IncludeDataForTue), 
                        Convert.ToInt16(IncludeDataForWed),
                        Convert.ToInt16(IncludeDataForThu),
                        Convert.ToInt16(IncludeDataForFri),
                        Convert.ToInt16(IncludeDataForSat),
                        Convert.ToInt16(IncludeDataForSun))
                };
                aParmList.Add(aParm);
            }

            // Start and end of the time-of-day window go out as two parameters, each with operator
            // "between", an empty Value2 and the integer key in Value.
            if (aRdlReport.SupportsStartEndTimes == true)
            {
                jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter aLowTimeParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKLowTimeInterval",
                    IsFilter = false,
                    Value = ((int)LowTimeIntervalKey).ToString(),
                    Display = DisplayLowTimeInterval,
                    Operator = "between",
                    Value2 = ""
                    
                };
                aParmList.Add(aLowTimeParm);
                jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter aHighTimeParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKHighTimeInterval",
                    IsFilter = false,
                    Value = ((int)HighTimeIntervalKey).ToString(),
                    Display = DisplayHighTimeInterval,
                    Operator = "between",
                    Value2 = ""
                };
                aParmList.Add(aHighTimeParm);
            }

            // Added whenever the rendering report supports a report period, so
            // ReportPeriodIntervalKey must hold a meaningful value by then.
            if (aRdlReport.SupportsReportPeriod == true)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKReportPeriodInterval",
                    IsFilter = false,
                    Value = ((int)ReportPeriodIntervalKey).ToString(),
                    Display = DisplayReportPeriodInterval
                };
                aParmList.Add(aParm);
            }


            //Add support for Report mode param 7.1.11
            if(aRdlReport.SupportsReportMode == true)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter() 
                { 
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.ReportMode.ToString(), 
                    IsFilter = false, 
                    Value = ReportMode.ToString()
                };
                aParmList.Add(aParm);
            }

            //supports events types
            if(aRdlReport.SupportsEventTypes == true && CallEvents != null && CallEvents.Count > 0)
            {
                    aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                    {
                        Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.EventType.ToString(),
                        IsFilter = true
                    };
                    foreach (int eventType in CallEvents)  // create range string
                    {
                        aParm.Value += eventType;
                        aParm.Value += ",";
                    }
                    
                    if (aParm.Value.EndsWith(","))  // remove trailing comma
                    {
                        aParm.Value = aParm.Value.Remove(aParm.Value.Length - 1);
                    }
                    // The operator is set after the value is built. The list receives the
                    // parameter only after both are complete.
                    aParm.Operator = jaltaRen.RDL.Operator.In.ToString();
                    aParmList.Add(aParm);
            }

            // No rendering-report flag is consulted, so a non-null ReasonType always adds this
            // filter. An empty list still adds it, with Value left at the new parameter's default.
            if (ReasonType != null)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.ReasonType.ToString(),
                    Operator = jaltaRen.RDL.Operator.In.ToString(),
                    IsFilter = true
                };
                
                // A comma is written only before the second and later codes, so no trailing comma
                // has to be trimmed.
                foreach (int type in ReasonType)  // create range string
                {
                    if (aParm.Value.Length > 0)
                    {
                        aParm.Value += ",";
                    }
                    aParm.Value += type.ToString();
                }

                aParmList.Add(aParm);
            }

            // Same rules as ReasonType: a null list skips the filter, and any other list adds it
            // regardless of aRdlReport.
            if (ClassificationCodes != null)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.ClassificationCodes.ToString(),
                    Operator = jaltaRen.RDL.Operator.In.ToString(),
                    IsFilter = true
                };

                foreach (int code in ClassificationCodes)  // create range string
                {
                    if (aParm.Value.Length > 0)
                    {
                        aParm.Value += ",";
                    }

                    aParm.Value += code.ToString();
                }

                aParmList.Add(aParm);
            }

            // A single value compared with Equal rather than In, sent whenever the rendering
            // report asks for it.
            if (aRdlReport.SupportsAgentEventShiftType == true)
            {
                aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "AgentEventShiftType",
                    Operator = jaltaRen.RDL.Operator.Equal.ToString(),
                    IsFilter = true,
                    Value = AgentEventShiftType.ToString()
                };

                aParmList.Add(aParm);
            }


            // The four parameters from here on are added on every call, in this order, whatever
            // filters came before them.
            aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
            {
                Name = "FKDevice",
                Display = DeviceDisplayForInbox,
                IsFilter = false,
                Value = m_DeviceKey.ToString()
            };
            aParmList.Add(aParm);

            // The device's display name is sent as a separate, non-filter parameter, while
            // FKDevice itself carries the inbox display text.
            aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
            {
                Name = "FKDevice_Display",
                IsFilter = false,
                Value = FullName
            };
            aParmList.Add(aParm);

            aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
            {
                Name = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters.ParameterType.DeviceType.ToString(),
                IsFilter = false,
                Value = DeviceType.ToString()
            };
            aParmList.Add(aParm);

            // MediaServerName fills both Value and Display. It stays null unless a caller assigns
            // it.
            aParm = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter()
            {
                Name = "MediaServerName",
                IsFilter = false,
                Value = MediaServerName,
                Display = MediaServerName
            };
            aParmList.Add(aParm);

            return aParmList;
        }


        /// <summary>
        /// Turns a Guid-to-name dictionary into one parameter with keys in Value and names in
        /// Value2, in the dictionary's sorted key order. Keys g1 and g2 named "Day" and "Night"
        /// give Value "g1,g2" and Value2 "Day,Night". Guids are written in their hyphenated text
        /// form.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter GetSortedListFilter(string parmName,SortedDictionary<Guid,string> dict)
        {
            jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter parameter = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter() { Name = parmName, IsFilter = false };

            foreach (KeyValuePair< Guid, string> item in dict)
            {
                
                    // Every entry appends exactly one comma to each list, so both strings have the
                    // same number of trailing commas to remove.
                    parameter.Value+= item.Key + ",";
                    parameter.Value2+= item.Value + "," ;
                
            }
            // Trimming is tested on Value alone and applied to both strings. This holds because
            // any appended entry ends both of them with a comma.
            if (parameter.Value.EndsWith(","))
            {
                parameter.Value = parameter.Value.Remove(parameter.Value.Length - 1);
                parameter.Value2 = parameter.Value2.Remove(parameter.Value2.Length - 1);
            }
            // Marked visible on every return, including for an empty dictionary.
            parameter.Visible = true;

            return parameter;
        }

    #region Division Summary Report Support

    /// <summary>
    /// These helpers each compare the style with one or two named ReportStyle members. The AM, PM,
    /// outbound-count and average-duration checks all match DivisionActivityReport.
    /// </summary>
    public bool SupportsAMIntervals(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.DivisionActivityReport);
        }

        private bool SupportsPMIntervals(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.DivisionActivityReport);
        }

        private bool SupportsOutCalllCounts(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.DivisionActivityReport);
        }

        private bool SupportsAverageDuration(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.DivisionActivityReport);
        }

        /// <summary>
        /// The break-job, CCS event-type and notes checks all match CcsDetailSchedule.
        /// </summary>
        private bool SupportsBreakJobs(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.CcsDetailSchedule);
        }

        private bool SupportsCCSEventTypes(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.CcsDetailSchedule);
        }

        private bool SupportsCCSNotes(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.CcsDetailSchedule);
        }

        /// <summary>
        /// Coverage types apply only to CcsCoverageInterval. The status check below accepts both
        /// the daily and the timeline coverage styles, and the shift check accepts only the daily
        /// one.
        /// </summary>
        private bool SupportsCoverageTypes(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.CcsCoverageInterval);
        }

        private bool SupportStatusTypes(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.CcsCoverageDaily || style == jaltaRen.Lookup.ReportStyle.CcsCoverageTimeline);
        }

        private bool SupportShiftTypes(jaltaRen.Lookup.ReportStyle style)
        {
            return (style == jaltaRen.Lookup.ReportStyle.CcsCoverageDaily);
        }

        /// <summary>
        /// Reads the integer ReportStyle property rather than taking a parameter. It returns true
        /// for the raw value 10 or for any of the four named CCS coverage and schedule styles.
        /// </summary>
        private bool IsCCSScheduleReport()
        {
            return (ReportStyle == 10 ||
              ReportStyle == (int)jaltaRen.Lookup.ReportStyle.CcsCoverageInterval ||
              ReportStyle == (int)jaltaRen.Lookup.ReportStyle.CcsDetailSchedule ||
              ReportStyle == (int)jaltaRen.Lookup.ReportStyle.CcsCoverageTimeline ||
              ReportStyle == (int)jaltaRen.Lookup.ReportStyle.CcsCoverageDaily);
        }

    #endregion
    #region Support methods

        /// <summary>
        /// Decides whether a duration pair is worth sending. A positive first value always
        /// qualifies. Otherwise only operator 6 with a positive second value qualifies. "30" with
        /// any operator gives true, "0" and "45" with operator 6 give true, and "0" and "45" with
        /// operator 1 give false.
        /// </summary>
        private bool IsDurationToFilter(string value1, string value2, int op)
        {
            // Colon-formatted text such as "1:30" is refused outright, before any parsing.
            if (value1.Contains(":")) return false;

            bool executeOp = false;
            int duration = -1;
            // A failed TryParse leaves duration at 0, so blank or non-numeric text counts as not
            // positive.
            int.TryParse (value1, out duration);
            if (duration <= 0)
            {
                // With operator 6 the second value decides. An empty second value leaves executeOp
                // false.
                if (6 == op)
                {
                    if (value2.Length > 0)
                    {
                        // Reuses duration for the second value. A failed parse again gives 0 and
                        // so false.
                        int.TryParse (value2, out duration);
                        executeOp = (duration > 0);
                    }
                }
                else
                {
                    // This branch is reached only with duration at 0 or below, so it always yields
                    // false.
                    executeOp = (duration > 0);
                }
            }
            else
            {
                executeOp = true;
            }
            return executeOp;
        }

        /// <summary>
        /// Lets callers read the forecast options as text without a null test: null gives an empty
        /// string, and otherwise the options' own ToString is returned.
        /// </summary>
        public string getForecastOptions()
        {
            if (ForecastOptions == null)
            {
                return string.Empty;
            }
            
            return ForecastOptions.ToString();
        }

        /// <summary>
        /// True for the eight consecutive style values 51 to 58 and false for every other style.
        /// </summary>
        public static bool SupportsAgentGroupPresenceEventTypes(jaltaRen.Lookup.ReportStyle style)
        {
            bool retValue = false;
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)51:
                case (jaltaRen.Lookup.ReportStyle)52:
                case (jaltaRen.Lookup.ReportStyle)53:
                case (jaltaRen.Lookup.ReportStyle)54:
                case (jaltaRen.Lookup.ReportStyle)55:
                case (jaltaRen.Lookup.ReportStyle)56:
                case (jaltaRen.Lookup.ReportStyle)57:
                case (jaltaRen.Lookup.ReportStyle)58:
                    retValue = true;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Queue-duration, hold-duration and call-event filtering are each offered for
        /// WFOCallActivity alone. Every other style takes the default branch.
        /// </summary>
        public static bool SupportsQueueDurationFilter(jaltaRen.Lookup.ReportStyle style)
        {
            bool retValue = false;
            switch (style)
            {
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                    retValue = true;
                    break;
                default:
                    retValue = false;
                    break;
            }
            return retValue;
        }

        public static bool SupportsHoldDurationFilter(jaltaRen.Lookup.ReportStyle style)
        {
            bool retValue = false;
            switch (style)
            {
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                    retValue = true;
                    break;
                default:
                    retValue = false;
                    break;
            }
            return retValue;
        }
        public static bool SupportsCallEvents(jaltaRen.Lookup.ReportStyle style)
        {
            bool retValue = false;
            switch (style)
            {
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                    retValue = true;
                    break;
                default:
                    retValue = false;
                    break;
            }
            return retValue;
        }
        /// <summary>
        /// Styles in this list offer the over-midnight option. The list holds
        /// ScheduleVsForecastIntra plus sixteen numbered styles, and any style not listed returns
        /// false.
        /// </summary>
        public static bool SupportsOvermidnight(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case jaltaRen.Lookup.ReportStyle.ScheduleVsForecastIntra:
                case (jaltaRen.Lookup.ReportStyle)29:
                case (jaltaRen.Lookup.ReportStyle)30:
                case (jaltaRen.Lookup.ReportStyle)33:
                case (jaltaRen.Lookup.ReportStyle)35:
                case (jaltaRen.Lookup.ReportStyle)36:
                case (jaltaRen.Lookup.ReportStyle)38:
                case (jaltaRen.Lookup.ReportStyle)39:
                case (jaltaRen.Lookup.ReportStyle)40:
                case (jaltaRen.Lookup.ReportStyle)41:
                case (jaltaRen.Lookup.ReportStyle)42:
                case (jaltaRen.Lookup.ReportStyle)43:
                case (jaltaRen.Lookup.ReportStyle)44:
                case (jaltaRen.Lookup.ReportStyle)45:
                case (jaltaRen.Lookup.ReportStyle)46:
                case (jaltaRen.Lookup.ReportStyle)58:
                case (jaltaRen.Lookup.ReportStyle)60:
                    return true;
                default :
                    return false;
            }
        }

        /// <summary>
        /// Styles that offer a start time of day. The list matches SupportsEndTime except that it
        /// also includes style 15.
        /// </summary>
        public static bool SupportsStartTime(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)3:
                case (jaltaRen.Lookup.ReportStyle)4:
                case (jaltaRen.Lookup.ReportStyle)6:
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                case (jaltaRen.Lookup.ReportStyle)14:
                case (jaltaRen.Lookup.ReportStyle)15:
                case jaltaRen.Lookup.ReportStyle.ScheduleVsForecastIntra:
                case (jaltaRen.Lookup.ReportStyle)20:
                case jaltaRen.Lookup.ReportStyle.WfoStaffingEmployee:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)28:
                case (jaltaRen.Lookup.ReportStyle)29:
                case (jaltaRen.Lookup.ReportStyle)30:
                case (jaltaRen.Lookup.ReportStyle)31:
                case (jaltaRen.Lookup.ReportStyle)33:
                case (jaltaRen.Lookup.ReportStyle)35:
                case (jaltaRen.Lookup.ReportStyle)36:
                case (jaltaRen.Lookup.ReportStyle)38:
                case (jaltaRen.Lookup.ReportStyle)39:
                case (jaltaRen.Lookup.ReportStyle)40:
                case (jaltaRen.Lookup.ReportStyle)41:
                case (jaltaRen.Lookup.ReportStyle)42:
                case (jaltaRen.Lookup.ReportStyle)43:
                case (jaltaRen.Lookup.ReportStyle)44:
                case (jaltaRen.Lookup.ReportStyle)45:
                case (jaltaRen.Lookup.ReportStyle)46:
                case (jaltaRen.Lookup.ReportStyle)58:
                case (jaltaRen.Lookup.ReportStyle)60:
                    return true;
                default:
                    return false ;
            }
        }

        /// <summary>
        /// Reason codes are offered for styles 16, 17 and 33 only.
        /// </summary>
        public static bool SupportsReasonCodes(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)16:
                case (jaltaRen.Lookup.ReportStyle)17:
                case (jaltaRen.Lookup.ReportStyle)33:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Forecasting is offered only for ScheduleVsForecastIntra.
        /// </summary>
        public static bool SupportsForecasting(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case jaltaRen.Lookup.ReportStyle.ScheduleVsForecastIntra:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Styles that offer an end time of day. SetReportParameters, by contrast, sends both time
        /// bounds together under one rendering flag.
        /// </summary>
        public static bool SupportsEndTime(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)3:
                case (jaltaRen.Lookup.ReportStyle)4:
                case (jaltaRen.Lookup.ReportStyle)6:
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                case (jaltaRen.Lookup.ReportStyle)14:
                case jaltaRen.Lookup.ReportStyle.ScheduleVsForecastIntra:
                case (jaltaRen.Lookup.ReportStyle)20:
                case jaltaRen.Lookup.ReportStyle.WfoStaffingEmployee:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)28:
                case (jaltaRen.Lookup.ReportStyle)29:
                case (jaltaRen.Lookup.ReportStyle)30:
                case (jaltaRen.Lookup.ReportStyle)31:
                case (jaltaRen.Lookup.ReportStyle)33:
                case (jaltaRen.Lookup.ReportStyle)35:
                case (jaltaRen.Lookup.ReportStyle)36:
                case (jaltaRen.Lookup.ReportStyle)38:
                case (jaltaRen.Lookup.ReportStyle)39:
                case (jaltaRen.Lookup.ReportStyle)40:
                case (jaltaRen.Lookup.ReportStyle)41:
                case (jaltaRen.Lookup.ReportStyle)42:
                case (jaltaRen.Lookup.ReportStyle)43:
                case (jaltaRen.Lookup.ReportStyle)44:
                case (jaltaRen.Lookup.ReportStyle)45:
                case (jaltaRen.Lookup.ReportStyle)46:
                case (jaltaRen.Lookup.ReportStyle)58:
                case (jaltaRen.Lookup.ReportStyle)60:
                    return true;
                default:
                    return false ;
            }
        }

        /// <summary>
        /// Styles that offer a report period interval. It is the value that SetReportParameters
        /// sends as FKReportPeriodInterval.
        /// </summary>
        public static bool SupportsReportPeriod(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)3:
                case (jaltaRen.Lookup.ReportStyle)4:
                case jaltaRen.Lookup.ReportStyle.CcsCoverageInterval:
                case (jaltaRen.Lookup.ReportStyle)14:
                case (jaltaRen.Lookup.ReportStyle)15:
                case jaltaRen.Lookup.ReportStyle.ScheduleVsForecastIntra:
                case (jaltaRen.Lookup.ReportStyle)29:
                case (jaltaRen.Lookup.ReportStyle)58:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Styles that offer day-of-week selection, the source of the seven-flag IncludeDays value.
        /// Styles not listed return false.
        /// </summary>
        public static bool SupportsDaysofWeek(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)3:
                case (jaltaRen.Lookup.ReportStyle)4:
                case (jaltaRen.Lookup.ReportStyle)5:
                case (jaltaRen.Lookup.ReportStyle)6:
                case (jaltaRen.Lookup.ReportStyle)7:
                case (jaltaRen.Lookup.ReportStyle)13:
                case (jaltaRen.Lookup.ReportStyle)14:
                case (jaltaRen.Lookup.ReportStyle)16:
                case jaltaRen.Lookup.ReportStyle.ScheduleVsForecastIntra:
                case jaltaRen.Lookup.ReportStyle.WfoStaffingEmployee:
                case jaltaRen.Lookup.ReportStyle.CcsCoverageDaily:
                case jaltaRen.Lookup.ReportStyle.CcsCoverageTimeline:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)25:
                case (jaltaRen.Lookup.ReportStyle)26:
                case (jaltaRen.Lookup.ReportStyle)28:
                case (jaltaRen.Lookup.ReportStyle)29:
                case (jaltaRen.Lookup.ReportStyle)30:
                case (jaltaRen.Lookup.ReportStyle)31:
                case (jaltaRen.Lookup.ReportStyle)32:
                case (jaltaRen.Lookup.ReportStyle)33:
                case (jaltaRen.Lookup.ReportStyle)35:
                case (jaltaRen.Lookup.ReportStyle)36:
                case (jaltaRen.Lookup.ReportStyle)38:
                case (jaltaRen.Lookup.ReportStyle)39:
                case (jaltaRen.Lookup.ReportStyle)40:
                case (jaltaRen.Lookup.ReportStyle)41:
                case (jaltaRen.Lookup.ReportStyle)42:
                case (jaltaRen.Lookup.ReportStyle)43:
                case (jaltaRen.Lookup.ReportStyle)44:
                case (jaltaRen.Lookup.ReportStyle)45:
                case (jaltaRen.Lookup.ReportStyle)46:
                case (jaltaRen.Lookup.ReportStyle)47:
                case (jaltaRen.Lookup.ReportStyle)60:
                    return true;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Styles that offer the call-direction filter. The list includes WFOCallActivity, which
        /// SupportsCallTypeFilter does not.
        /// </summary>
        public static bool SupportsCallDirectionFilter(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)3:
                case (jaltaRen.Lookup.ReportStyle)4:
                case (jaltaRen.Lookup.ReportStyle)5:
                case (jaltaRen.Lookup.ReportStyle)6:
                case (jaltaRen.Lookup.ReportStyle)7:
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                case (jaltaRen.Lookup.ReportStyle)13:
                case (jaltaRen.Lookup.ReportStyle)20:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)28:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Styles that offer the call-type filter, checked by a fixed case list.
        /// </summary>
        public static bool SupportsCallTypeFilter(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)4:
                case (jaltaRen.Lookup.ReportStyle)5:
                case (jaltaRen.Lookup.ReportStyle)6:
                case (jaltaRen.Lookup.ReportStyle)7:
                case (jaltaRen.Lookup.ReportStyle)13:
                case (jaltaRen.Lookup.ReportStyle)20:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)28:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Call-party filters such as extension, trunk and phone number are offered for three
        /// styles only.
        /// </summary>
        public static bool SupportsCallPartiesFilter(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                case (jaltaRen.Lookup.ReportStyle)24:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Styles that offer the call-duration filter. IsDurationToFilter still decides later
        /// whether a given value is sent.
        /// </summary>
        public static bool SupportsDurationFilter(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)3:
                case (jaltaRen.Lookup.ReportStyle)4:
                case (jaltaRen.Lookup.ReportStyle)5:
                case (jaltaRen.Lookup.ReportStyle)6:
                case (jaltaRen.Lookup.ReportStyle)7:
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                case (jaltaRen.Lookup.ReportStyle)13:
                case (jaltaRen.Lookup.ReportStyle)14:
                case (jaltaRen.Lookup.ReportStyle)16:
                case (jaltaRen.Lookup.ReportStyle)20:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)28:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Styles that offer the cost filter. Once offered, any non-empty first value is sent.
        /// </summary>
        public static bool SupportsCostFilter(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)3:
                case (jaltaRen.Lookup.ReportStyle)4:
                case (jaltaRen.Lookup.ReportStyle)5:
                case (jaltaRen.Lookup.ReportStyle)6:
                case (jaltaRen.Lookup.ReportStyle)7:
                case (jaltaRen.Lookup.ReportStyle)13:
                case (jaltaRen.Lookup.ReportStyle)14:
                case (jaltaRen.Lookup.ReportStyle)15:
                case (jaltaRen.Lookup.ReportStyle)20:
                case jaltaRen.Lookup.ReportStyle.WfoStaffingEmployee:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)28:
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Returns true for the fourteen listed styles and false for all others. The type argument
        /// does not affect the result.
        /// </summary>
        public static bool SupportsSorting(jaltaRen.Lookup.ReportStyle style, int type)
        {
            bool retVal = false;
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)5:
                case (jaltaRen.Lookup.ReportStyle)6:
                case (jaltaRen.Lookup.ReportStyle)7:
                case (jaltaRen.Lookup.ReportStyle)8:
                case (jaltaRen.Lookup.ReportStyle)16:
                case (jaltaRen.Lookup.ReportStyle)17:
                case (jaltaRen.Lookup.ReportStyle)20:
                case jaltaRen.Lookup.ReportStyle.WfoStaffingEmployee:
                case (jaltaRen.Lookup.ReportStyle)24:
                case (jaltaRen.Lookup.ReportStyle)26:
                case (jaltaRen.Lookup.ReportStyle)28:
                case (jaltaRen.Lookup.ReportStyle)33:
                    return true;
            }
            return retVal;
        }

        /// <summary>
        /// Returns 1 for styles 2, 5 and 26 and 0 for all others. In SetReportParameters, 0 becomes
        /// Ascending and any non-zero value becomes Descending.
        /// </summary>
        public static int DefaultSortDirection(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)5:
                case (jaltaRen.Lookup.ReportStyle)26:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the sortable field numbers for a style, in the order listed. For style 1 the
        /// list depends on the device type. A style not listed, or a style 1 device type outside
        /// both inner groups, yields an empty list rather than null.
        /// </summary>
        public static List<int> SortableFields(jaltaRen.Lookup.ReportStyle style, int deviceType)
        {
            List<int> list = new List<int>();
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)17:
                    list.Add(6);
                    list.Add(4);
                    list.Add(5);
                    list.Add(7);
                    list.Add(8);
                    break;
                case (jaltaRen.Lookup.ReportStyle)16:
                case (jaltaRen.Lookup.ReportStyle)33:
                    list.Add(4);
                    list.Add(5);
                    list.Add(3);
                    list.Add(7);
                    list.Add(8);
                    break;
                case (jaltaRen.Lookup.ReportStyle)7:
                case (jaltaRen.Lookup.ReportStyle)28:
                    list.Add(4);
                    list.Add(5);
                    list.Add(1);
                    list.Add(3);
                    list.Add(2);
                    break;
                case jaltaRen.Lookup.ReportStyle.WfoStaffingEmployee:
                    list.Add(4);
                    list.Add(5);
                    list.Add(2);
                    break;
                case (jaltaRen.Lookup.ReportStyle)2:
                case (jaltaRen.Lookup.ReportStyle)5:
                    list.Add(1);
                    list.Add(3);
                    list.Add(2);
                    break;
                case (jaltaRen.Lookup.ReportStyle)6:
                    list.Add(6);
                    list.Add(1);
                    list.Add(3);
                    break;
                case (jaltaRen.Lookup.ReportStyle)8:
                    list.Add(3);
                    break;
                case (jaltaRen.Lookup.ReportStyle)20:
                    list.Add(3);
                    list.Add(1);
                    list.Add(6);
                    break;
                case (jaltaRen.Lookup.ReportStyle)24:
                    list.Add(4);
                    list.Add(5);
                    list.Add(6);
                    list.Add(2);
                    list.Add(3);
                    break;
                case (jaltaRen.Lookup.ReportStyle)26:
                    list.Add(4);
                    list.Add(5);
                    list.Add(3);
                    break;
                case (jaltaRen.Lookup.ReportStyle)1:
                    // Two device-type groups are listed for style 1. The first gets five fields,
                    // beginning with 4 and 5, and the second gets only 6, 1 and 3.
                    switch ((jaltaRen.Lookup.DeviceTypes)deviceType)
                    {
                        case (jaltaRen.Lookup.DeviceTypes)6:
                        case (jaltaRen.Lookup.DeviceTypes)10:
                        case (jaltaRen.Lookup.DeviceTypes)15:
                        case (jaltaRen.Lookup.DeviceTypes)41:
                        case (jaltaRen.Lookup.DeviceTypes)43:
                            list.Add(4);
                            list.Add(5);
                            list.Add(6);
                            list.Add(1);
                            list.Add(3);
                            break;
                        case (jaltaRen.Lookup.DeviceTypes)5:
                        case (jaltaRen.Lookup.DeviceTypes)7:
                        case (jaltaRen.Lookup.DeviceTypes)9:
                        case (jaltaRen.Lookup.DeviceTypes)14:
                        case (jaltaRen.Lookup.DeviceTypes)29:
                        case (jaltaRen.Lookup.DeviceTypes)40:
                        case (jaltaRen.Lookup.DeviceTypes)42:
                            list.Add(6);
                            list.Add(1);
                            list.Add(3);
                            break;
                    }
                    break;
            }
            return list;
        }

        /// <summary>
        /// Keyed on report identifier rather than style. SetReportParameters calls it to decide
        /// whether the joined MultiSelectedDevices list is sent, and exactly four identifiers
        /// return true.
        /// </summary>
        public static bool SupportsMultiSelect(jaltaRen.Lookup.ReportIndentifiers reportId)
        {
           switch(reportId)
           {
               case jaltaRen.Lookup.ReportIndentifiers.QueueSummary_Public_Multi:
               case jaltaRen.Lookup.ReportIndentifiers.QueueIntervals_Public_Multi:
               case jaltaRen.Lookup.ReportIndentifiers.QueueIntervalsDailySummary_Multi:
               case jaltaRen.Lookup.ReportIndentifiers.QueueIntervalsDailySummary_Grouped_Multi:
               return true;
               default:
               return false ;
           }
        }

        /// <summary>
        /// Styles that offer the row-count limit sent as the TopN parameter.
        /// </summary>
        public static bool SupportsTopNFilter(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case (jaltaRen.Lookup.ReportStyle)1:
                case (jaltaRen.Lookup.ReportStyle)5:
                case jaltaRen.Lookup.ReportStyle.WFOCallActivity:
                case (jaltaRen.Lookup.ReportStyle)20:
                case (jaltaRen.Lookup.ReportStyle)24:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Classification codes are offered only for WfoStaffingEmployee, although
        /// SetReportParameters sends any non-null ClassificationCodes list without checking the
        /// style.
        /// </summary>
        public static bool SupportsClassCodes(jaltaRen.Lookup.ReportStyle style)
        {
            switch (style)
            {
                case jaltaRen.Lookup.ReportStyle.WfoStaffingEmployee:
                    return true;
                default:
                    return false;
            }
        }
    #endregion
    }
}
