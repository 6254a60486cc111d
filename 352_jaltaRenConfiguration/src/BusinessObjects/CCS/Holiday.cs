using System;
using System.ComponentModel;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla.Data;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ServiceModel;
using jaltaRen.CCS.Common;
using System.Linq;
using System.Globalization;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// The <see cref="Holiday"/> business object. It also holds all meta data, such
    /// as properties lists, etc...
    /// </summary>
    [Serializable()]
    public class Holiday : Entity<Holiday>
    {
        #region Static Constructor

        /// <summary>
        /// Initialize static fields for the Holiday class.
        /// For internal usage only.
        /// </summary>
        static Holiday()
        {
            // The table name is set before the properties are initialized. The collection's
            // TableName reads this value.
            SetTableName("tblCCS_Holiday");
            Properties.Initialize();
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Gets a new Empty Holiday object.
        /// </summary>
        public static Holiday EmptyHoliday
        {
            get { return new Holiday(); }
        }

        #endregion

        #region Instance Fields

        // Standard fields
        private string m_type;
        private bool m_enabled;

        // For non-pattern recurring holidays:
        private bool m_isEveryDate;
        private byte m_day = 0;
        private byte m_month = 0;

        // For pattern recurring holidays:
        private bool m_isEveryPattern;
        private byte m_count = 0;
        private byte m_marker = 0;
        private byte m_markerMonth = 0;

        // For automatically calculated holidays:
        private bool m_isCalculated;
        private byte m_calculationType = 0;
        private int m_dayOffset = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Base constructor for Holiday
        /// Per CSLA rules, constructors are not public
        /// </summary>
        private Holiday()
        {
        }

        /// <summary>
        /// Constructor for Holiday with a given id
        /// Per CSLA rules, constructors are not public
        /// </summary>
        internal Holiday(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Constructor to load structure from database 
        /// </summary>
        /// <param name="aResult">Result of a query from which to pull data</param>
        /// <param name="aIsChild">Indicates that this is a child and load should not cascade</param>
        public Holiday(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }


        #endregion

        #region Properties Interacting With FieldManager

        #region Type
        /// <summary>
        /// Gets and sets the Type value for this object.
        /// </summary>
        /// <value>The Type value for the object. (String)</value>
        [PropertyMetadata("Type")]
        public string Type
        {
            get { return m_type; }
            set
            {
                if (m_type != value)
                {
                    m_type = value;
                    PropertyHasChanged(Properties.Type);
                }
            }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// Gets and sets whether the holiday is enabled
        /// </summary>
        /// <value>The Enabled value for the object. (Boolean)</value>
        [PropertyMetadata("Enabled")]
        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    PropertyHasChanged(Properties.Enabled);
                }
            }
        }
        #endregion

        #region SiteRefId

        /// <summary>
        /// Gets and sets the Site Ref Id for this object 
        /// </summary>
        /// <value>One of the valid <see cref="SiteRefIds" /> type values. (Guid) </value>
        /// <remarks>SiteRefId is the ID of the site this Entity was created under.</remarks>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }
        #endregion

        #region Recurring holidays:

        #region Non-pattern recurring holidays:

        #region IsEveryDate

        /// <summary>
        /// Gets and sets the boolean property that determines if holiday is a non-pattern recurring holiday.
        /// </summary>
        /// <value>A boolean value that determines if it's a non-pattern recurring holiday(Boolean)</value>
        [PropertyMetadata("IsEveryDate")]
        public bool IsEveryDate
        {
            get { return m_isEveryDate; }
            set
            {
                if (m_isEveryDate != value)
                {
                    m_isEveryDate = value;
                    PropertyHasChanged("IsEveryDate");

                    // Turning the flag on fills in today's day and today's 0-based month as a
                    // starting value. Turning it off sets both to byte.MaxValue, which
                    // InsertUpdateQueryPreOp saves as NULL.
                    if (m_isEveryDate)
                    {
                        this.Day = (byte)DateTime.Now.Day;
                        this.Month = (byte)(DateTime.Now.Month - 1);
                    }
                    else
                    {
                        this.Day = byte.MaxValue;
                        this.Month = byte.MaxValue;
                    }
                }
            }
        }
        #endregion

        #region Day

        /// <summary>
        /// Gets and sets the day on which an non-pattern recurring holiday takes place.
        /// </summary>
        /// <value>A byte value that describes on which day the non-pattern recurring holiday takes place. (byte)</value>
        [PropertyMetadata("Day")]
        public byte Day
        {
            get
            {
                return m_day;
            }
            set
            {
                if (m_day != value)
                {
                    m_day = value;
                    PropertyHasChanged(Properties.Day);
                }
            }
        }
        #endregion

        #region Month

        /// <summary>
        /// Gets and sets the month in which the non-pattern recurring holiday happens.
        /// </summary>
        /// <value>A 0-based byte value that determines in which month the non-pattern recurring holiday takes place. (byte)</value>
        [PropertyMetadata("Month")]
        public byte Month
        {
            get
            {
                return m_month;
            }
            set
            {
                if (m_month != value)
                {
                    m_month = value;
                    PropertyHasChanged(Properties.Month);
                }
            }
        }
        #endregion

        #region MonthName

        /// <summary>
        /// A readonly property that gets the Month as a string value.
        /// </summary>

        [PropertyMetadata("")]
        public string MonthName
        {
            get
            {
                // If no entry has this Month key, Find returns a default pair whose Value is null.
                // This happens, for example, when Month is byte.MaxValue.
                return LookUpManager.Months.Find(delegate(KeyValuePair<byte, string> month)
                {
                    return month.Key == this.Month;
                }).Value;
            }
        }
        #endregion

        #endregion
        #endregion

        #region Pattern-based recurring holidays:

        #region IsEveryPattern

        /// <summary>
        /// Gets and sets the boolean property that determines if holiday is a pattern-based recurring holiday.
        /// </summary>
        /// <value>A boolean value that determines if it's a pattern-based recurring holiday(Boolean)</value>
        [PropertyMetadata("IsEveryPattern")]
        public bool IsEveryPattern
        {
            get { return m_isEveryPattern; }
            set
            {
                if (m_isEveryPattern != value)
                {
                    m_isEveryPattern = value;
                    PropertyHasChanged("IsEveryPattern");

                    // Turning the flag on starts the pattern at the first Sunday of the current
                    // 0-based month. Turning it off sets all three values to byte.MaxValue, which
                    // is saved as NULL.
                    if (m_isEveryPattern)
                    {
                        this.Count = 0;
                        this.Marker = 0;
                        this.MarkerMonth = (byte)(DateTime.Now.Month - 1);
                    }
                    else
                    {
                        this.Count = byte.MaxValue;
                        this.Marker = byte.MaxValue;
                        this.MarkerMonth = byte.MaxValue;
                    }
                }
            }
        }
        #endregion

        #region Count

        /// <summary>
        /// Gets and sets the week number (required for pattern-based calculation, ex. '2nd Wednesday', '3rd Monday').
        /// </summary>
        /// <value>A byte value that describes the week number, 0-based (0 for the first week, 1 for the second week, .., 4 and above for the last week).</value>
        [PropertyMetadata("Count")]
        public byte Count
        {
            get { return m_count; }
            set
            {
                if (m_count != value)
                {
                    m_count = value;
                    PropertyHasChanged(Properties.Count);
                }
            }
        }
        #endregion

        #region Marker
        /// <summary>
        /// Gets and sets the marker that is used for pattern-based holiday calculation.
        /// </summary>
        /// <value>An DayOfWeek int value (required for pattern-based calculation).</value>
        [PropertyMetadata("Marker")]
        public byte Marker
        {
            get { return m_marker; }
            set
            {
                if (m_marker != value)
                {
                    m_marker = value;
                    PropertyHasChanged(Properties.Marker);
                }
            }
        }

        #endregion

        #region MarkerMonth
        /// <summary>
        /// Gets and sets the marker month that is used for pattern-based holiday calculation.
        /// </summary>
        /// <value>A byte value.</value>
        [PropertyMetadata("MarkerMonth")]
        public byte MarkerMonth
        {
            get { return m_markerMonth; }
            set
            {
                if (m_markerMonth != value)
                {
                    m_markerMonth = value;
                    PropertyHasChanged(Properties.MarkerMonth);
                }
            }
        }

        #endregion

        #endregion

        #region Automatically calculated holidays:

        #region IsCalculated

        /// <summary>
        /// Gets and sets the boolean property that determines if holiday is calculated.
        /// </summary>
        /// <value>A boolean value that determines if it's a calculated holiday(Boolean)</value>
        [PropertyMetadata("IsCalculated")]
        public bool IsCalculated
        {
            get { return m_isCalculated; }
            set
            {
                if (m_isCalculated != value)
                {
                    m_isCalculated = value;
                    PropertyHasChanged("IsCalculated");

                    // CalculationType is 0 when the flag is on, and byte.MaxValue when it is off,
                    // which is saved as NULL.
                    this.CalculationType = this.m_isCalculated ? (byte)0 : byte.MaxValue;
                }
            }
        }
        #endregion

        #region CalculationType
        /// <summary>
        /// Gets and sets the calculation type that is used for these calculated holidays.
        /// </summary>
        /// <value>An byte value (required for calculated holidays).</value>
        [PropertyMetadata("CalculationType")]
        public byte CalculationType
        {
            get { return m_calculationType; }
            set
            {
                if (m_calculationType != value)
                {
                    m_calculationType = value;
                    PropertyHasChanged(Properties.CalculationType);
                }
            }
        }
        #endregion

        #region DayOffset
        /// <summary>
        /// Gets and sets the number of days to move around the given calculation type
        /// </summary>
        /// <value>An int value (required for calculated holidays).</value>
        [PropertyMetadata("DayOffset")]
        public int DayOffset
        {
            get { return m_dayOffset; }
            set
            {
                if (m_dayOffset != value)
                {
                    m_dayOffset = value;
                    PropertyHasChanged(Properties.DayOffset);
                }
            }
        }
        #endregion
        #endregion

        #region ID

        /// <summary>
        /// Gets the Id of the Holiday
        /// </summary>
        /// <value>The ID field value for the object. (Guid)</value>
        [PropertyMetadata("HolidayID")]
        public override Guid ID
        {
            get { return base.ID; }
        }

        #endregion

        #region Name

        /// <summary>
        /// Gets and sets the Name field value for the object.
        /// </summary>
        /// <value>The Name field value for the object. (String)</value>
        [PropertyMetadata("DisplayName", "Name")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        #endregion

        #region FullName

        /// <summary>
        /// A readonly property that gets the Full Name of the Holiday, 
        /// if the name is not set, the full name is the (empty) name,
        /// otherwise it is the Name with the Type in paranthesis
        /// </summary>

        [PropertyMetadata("")]
        public string FullName
        {
            get
            {
                // When there is no name, the type is left out, so the result is just the empty
                // name.
                if(base.Name == string.Empty)
                    return this.Name;
                    
                return base.Name + " (" + this.Type + ")";
            }
        }

        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// Checks against the current local date and time, so the answer depends on the machine's
        /// clock and time zone.
        /// </summary>
        public bool IsMatch()
        {
            return IsMatch(DateTime.Now);
        }

        /// <summary>
        /// Decides whether the given date is this holiday. Only the month and day are compared, so
        /// the time of day never matters. The checks run pattern first, then fixed date, then
        /// calculated. Only the first flag that is set counts, and when none is set the result is
        /// false.
        /// </summary>
        public bool IsMatch(DateTime dateTime)
        {
            bool result = false;
            int month = 1;

            if (this.IsEveryPattern)
            {
                // Marker holds a DayOfWeek value, where 0 is Sunday.
                DayOfWeek dow = (DayOfWeek)this.Marker;
                // MarkerMonth is 0-based like Month, so 1 is added to compare it with
                // DateTime.Month, which runs from 1 to 12.
                month = month + this.MarkerMonth;

                // This cheap weekday and month test comes first, so the pattern date is only
                // computed for dates that could match.
                result = ((dateTime.DayOfWeek == dow) && (dateTime.Month == month));

                if (result)
                {
                    // Count is passed as the week number, so 0 to 3 pick the first to fourth
                    // occurrence and 4 or more pick the last.
                    DateTime dt = GetDateByPatternRules(dow, this.Count, dateTime.Year, month);
                    result = ((dateTime.Day == dt.Day) && (dateTime.Month == dt.Month) && (dateTime.DayOfWeek == dt.DayOfWeek));
                }
            }
            else if (this.IsEveryDate)
            {
                // Month is stored 0-based, so January is 0. For example, Day 25 with Month 11
                // matches December 25.
                month = month + this.Month;
                result = ((dateTime.Day == this.Day) && (dateTime.Month == month));
            }
            else if (this.IsCalculated)
            {
                // CalculationType is turned into a CalculatedHolidayType by parsing its numeric
                // text.
                CalculatedHolidayType calcType = (CalculatedHolidayType)Enum.Parse(typeof(CalculatedHolidayType), this.CalculationType.ToString());

                DateTime holidayDateTime;

                //special case memorial day calculations
                if (calcType == CalculatedHolidayType.MemorialDay)
                {
                    //go back from the 24th to the preceding monday
                    //the memorial day is always in the month of May (the 5th month)
                    DateTime startingDateTime = new DateTime(dateTime.Year, 5, 24);

                    // ((dow + 6) % 7) counts the days back to the Monday on or before May 24, so a
                    // Monday start stays put. For 2024, May 24 is a Friday (5), so (5 + 6) % 7 = 4
                    // and the result is May 20. This branch does not use DayOffset.
                    int daysToAdd = -(((int)startingDateTime.DayOfWeek + 7 - 1) % 7);
                    holidayDateTime = startingDateTime.AddDays(daysToAdd);
                }
                else
                {
                    //long calculation portion
                    //used from this site http://www.calendar-home.com/Date_Algorithm/Easter_sunday_algorithm.aspx
                    int year = dateTime.Year;
                    // These integer steps compute the Gregorian Easter Sunday for the year. Every
                    // division truncates, and the steps depend on that. For 2024, the values are
                    // century 20, n 10, p 0, m 4, T 1, Mprime 3, N 3 and D 31, which gives March
                    // 31.
                    int century = year / 100;

                    // n is year mod 19, written with division so the integer truncation matches
                    // the later steps.
                    int n = year - 19 * (year / 19);
                    int p = (century - 17) / 25;

                    int m = century - (century / 4) - (century - p) / 3 + (19 * n) + 15;
                    // This reduces m into the range 0 to 29, and the next line adjusts two edge
                    // cases that depend on m and n.
                    m = m - 30 * (m / 30);
                    m = m - (m / 28) * (1 - (m / 28) * (29 / (m + 1)) * ((21 - n) / 11));

                    int T = year + (year / 4) + m + 2 - century + (century / 4);
                    // T becomes T mod 7, a weekday correction between 0 and 6.
                    T = T - 7 * (T / 7);

                    int Mprime = m - T;
                    // N is the month, 3 or 4. Mprime + 40 reaches 44 or more only when Easter
                    // falls in April.
                    int N = 3 + ((Mprime + 40) / 44);
                    // When N is 4, 31 is taken off, so D is always a valid day within month N.
                    int D = Mprime + 28 - (31 * (N / 4));

                    // Good Friday is Easter minus 2 days and Easter Monday is Easter plus 1 day.
                    // Any other calculated type gets no built-in shift here.
                    int dayOffset = 0;
                    if (calcType == CalculatedHolidayType.GoodFriday)
                        dayOffset = -2;
                    else if (calcType == CalculatedHolidayType.EasterSunday)
                        dayOffset = 0;
                    else if (calcType == CalculatedHolidayType.EasterMonday)
                        dayOffset = 1;

                    // The user's DayOffset is added on top of the built-in shift. For example,
                    // Easter Monday with a DayOffset of 1 lands two days after Easter Sunday.
                    dayOffset += this.DayOffset;

                    DateTime startingDateTime = new DateTime(year, N, D);
                    // AddDays can cross a month boundary, so the month is compared along with the
                    // day below.
                    holidayDateTime = startingDateTime.AddDays(dayOffset);
                }

                result = ((holidayDateTime.Month == dateTime.Month) && (holidayDateTime.Day == dateTime.Day));
            }

            return result;
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Each property written here has a matching read in LoadFields. Both must be changed
        /// together.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Type, this.Type);
            AddParamTo(aParams, Properties.Enabled, this.Enabled);
            AddParamTo(aParams, Properties.IsEveryDate, this.IsEveryDate);
            AddParamTo(aParams, Properties.Day, this.Day);
            AddParamTo(aParams, Properties.Month, this.Month);
            AddParamTo(aParams, Properties.IsEveryPattern, this.IsEveryPattern);
            AddParamTo(aParams, Properties.Count, this.Count);
            AddParamTo(aParams, Properties.Marker, this.Marker);
            AddParamTo(aParams, Properties.MarkerMonth, this.MarkerMonth);
            AddParamTo(aParams, Properties.IsCalculated, this.IsCalculated);
            AddParamTo(aParams, Properties.CalculationType, this.CalculationType);
            AddParamTo(aParams, Properties.SiteRefId, this.SiteRefId);
            AddParamTo(aParams, Properties.DayOffset, this.DayOffset);
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Fields are set directly instead of through the properties. This avoids
            // PropertyHasChanged and skips the setters that would reset the related values.
            m_type = aQueryResult.GetField<string>(Properties.Type);
            m_enabled = aQueryResult.GetField<bool>(Properties.Enabled);

            m_isEveryDate = aQueryResult.GetField<bool>(Properties.IsEveryDate);
            m_day = aQueryResult.GetField<byte>(Properties.Day);
            m_month = aQueryResult.GetField<byte>(Properties.Month);

            m_isEveryPattern = aQueryResult.GetField<bool>(Properties.IsEveryPattern);
            m_count = aQueryResult.GetField<byte>(Properties.Count);
            m_marker = aQueryResult.GetField<byte>(Properties.Marker);
            m_markerMonth = aQueryResult.GetField<byte>(Properties.MarkerMonth);

            m_isCalculated = aQueryResult.GetField<bool>(Properties.IsCalculated);
            m_calculationType = aQueryResult.GetField<byte>(Properties.CalculationType);

            // SiteRefId goes through its property because its storage lives in the base class.
            this.SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);

            m_dayOffset = aQueryResult.GetField<int>(Properties.DayOffset);
        }

        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            base.InsertUpdateQueryPreOp(aCommand, aConnection);

            // Every byte field that holds byte.MaxValue (255) is written as a database NULL
            // instead of 255. Any real value must therefore stay below 255. The base call runs
            // first so that the parameters already exist when they are changed here.
            if (m_day == byte.MaxValue)
                this.mDbWrapper.SetParamNull(aCommand, Properties.Day);

            if (m_month == byte.MaxValue)
                this.mDbWrapper.SetParamNull(aCommand, Properties.Month);

            if (m_count == byte.MaxValue)
                this.mDbWrapper.SetParamNull(aCommand, Properties.Count);

            if (m_marker == byte.MaxValue)
                this.mDbWrapper.SetParamNull(aCommand, Properties.Marker);

            if (m_markerMonth == byte.MaxValue)
                this.mDbWrapper.SetParamNull(aCommand, Properties.MarkerMonth);

            if (m_calculationType == byte.MaxValue)
                this.mDbWrapper.SetParamNull(aCommand, Properties.CalculationType);
        }

        protected override UniqueConstraintException GenerateUniquenessException()
        {
            return new UniqueConstraintException(this.Name);
        }

        protected override string[] ConstraintValues()
        {
            return new string[0];
        }

        protected override void AddBusinessRules()
        {
            // Validation fails when Type is null or empty.
            base.ValidationRules.AddRule<Holiday, Csla.Validation.RuleArgs>(ValidateType, new Csla.Validation.RuleArgs("Type", Csla.Validation.RuleSeverity.Error, Resources.ErrorHolidayType), 2);
            base.ValidationRules.AddRule(NameValidation, new Csla.Validation.RuleArgs(Properties.Name, Csla.Validation.RuleSeverity.Error));
        }
        #endregion

        #region Business Rules

        private static bool ValidateType(Holiday aObj, Csla.Validation.RuleArgs aArgs)
        {
            return !string.IsNullOrEmpty(aObj.Type);
        }

        /// <summary>
        /// A name must not be empty. It must also be unique among holidays of the same Type,
        /// ignoring case under the current culture. Holidays with a different Type may share a
        /// name.
        /// </summary>
        private static bool NameValidation(object target, Csla.Validation.RuleArgs e)
        {
            bool ret = true;

            Holiday lObj = (Holiday)target;

            if (lObj.Name == string.Empty)
            {
                e.Description = Resources.ErrorNameRequired;
                ret = false;
            }
            else
            {
                // Every saved holiday is loaded from the database each time this rule runs, so
                // each validation costs a full query.
                HolidayCollection lAllHolidays = new HolidayCollection().Load();

                foreach (Holiday lHoliday in lAllHolidays)
                {
                    // Matching the ID skips this object itself, so saving an unchanged name is not
                    // reported as a duplicate.
                    if((lObj.ID != lHoliday.ID) && (lObj.Type == lHoliday.Type) && (string.Equals(lObj.Name, lHoliday.Name, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        e.Description = Resources.ErrorNameMustBeUnique;
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds a weekday inside a month. A weekNumber of 0 to 3 means the first to fourth
        /// occurrence, and any value of 4 or more means the last occurrence. Month is 1-based here.
        /// </summary>
        private static DateTime GetDateByPatternRules(DayOfWeek dowToFind, int weekNumber, int Year, int Month)
        {
            DateTime dtTrial;
            int daysToAdd;

            if (weekNumber < 4)
            {
                // Begins on day 1 + 7 * weekNumber and moves forward to the next matching weekday.
                // That keeps the result inside the requested week. For the third Monday of January
                // 2025, the start is Jan 15, a Wednesday.
                dtTrial = new DateTime(Year, Month, 1).AddDays(weekNumber * 7);

                // The distance forward is always 0 to 6 days. In the January 2025 example, Monday
                // (1) is less than Wednesday (3), so (1 - 3) + 7 = 5, which gives Jan 20.
                daysToAdd = (dowToFind >= dtTrial.DayOfWeek) ? dowToFind - dtTrial.DayOfWeek : (dowToFind - dtTrial.DayOfWeek) + 7;
            }
            else
            {
                // For "last", the search starts on the final day of the month and moves back to
                // the wanted weekday, so it never leaves the month.
                dtTrial = new DateTime(Year, Month, CultureInfo.CurrentCulture.Calendar.GetDaysInMonth(Year, Month));

                // The distance back is 0 to 6 days. For the last Monday of May 2024, May 31 is a
                // Friday (5), so 5 - 1 = 4, and this becomes -4 below, giving May 27.
                daysToAdd = dowToFind > dtTrial.DayOfWeek ? (7 - (dowToFind - dtTrial.DayOfWeek)) : (dtTrial.DayOfWeek - dowToFind);

                // The last-week branch must only move backwards, so any positive distance is
                // negated here.
                if (daysToAdd > 0)
                    daysToAdd = -daysToAdd;
            }

            dtTrial = dtTrial.AddDays(daysToAdd);

            return dtTrial;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A list of properties used by a Holiday object.
        /// </summary>
        public static class Properties
        {
            #region Internal

            /// <summary>
            /// Local instance of Holiday object used to initialize PropertyInfos
            /// </summary>
            private static Holiday Local
            {
                // The instance is created lazily, only so GetAll can read the registered
                // properties from its FieldManager.
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Holiday();
                        }
                    }
                    return local;
                }
            }

            #endregion

            #region Storage

            private static Holiday local;

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            #endregion

            #region Properties Initialization

            internal static void Initialize()
            {
                // This points the base Name and ID properties at this table's DisplayName and
                // HolidayID columns.
                Entity<Holiday>.Properties.Name.FieldName = Name.FieldName;
                Entity<Holiday>.Properties.ID.FieldName = ID.FieldName;
            } 

            #endregion

            #region PropertyInfos

            /// <summary>
            /// The Type of the Holiday 
            /// </summary>
            public static readonly PropertyInfo<string> Type =
                RegisterProperty<string>(typeof(Holiday),
                    new PropertyInfo<string>("Type", "Type", string.Empty)
                    {
                        FieldName = "Type",
                        FieldType = typeof(string)
                    }
                );

            /// <summary>
            /// Is the Holiday is Enabled in the system
            /// </summary>
            public static readonly PropertyInfo<bool> Enabled =
                RegisterProperty<bool>(typeof(Holiday),
                    new PropertyInfo<bool>("Enabled", "Enabled", false)
                    {
                        FieldName = "Enabled",
                        FieldType = typeof(bool)
                    }
                );

            /// <summary>
            /// Gets the Site Ref Id for this object 
            /// </summary>
            /// <value>One of the valid <see cref="SiteRefIds" /> type values. (Guid) </value>
            /// <remarks>SiteRefId is the ID of the site this Entity was created under.</remarks>
            public static readonly PropertyInfo<Guid> SiteRefId =
                RegisterProperty<Guid>(typeof(Holiday),
                    new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid))
                    {
                        FieldName = "FKSite",
                        FieldType = typeof(Guid)
                    }
                );

            #region Non-pattern recurring holidays

            /// <summary>
            /// Is it a non-pattern
            /// </summary>
            public static readonly PropertyInfo<bool> IsEveryDate =
                RegisterProperty<bool>(typeof(Holiday),
                    new PropertyInfo<bool>("IsEveryDate", "IsEveryDate", false)
                    {
                        FieldName = "IsEveryDate",
                        FieldType = typeof(bool)
                    }
                );
            /// <summary>
            /// The day on which an non-pattern recurring holiday takes place.
            /// </summary>
            public static readonly PropertyInfo<byte> Day =
                RegisterProperty<byte>(typeof(Holiday),
                    new PropertyInfo<byte>("Day", "Day", (byte)0)
                    {
                        FieldName = "Day",
                        FieldType = typeof(byte)
                    }
                );

            /// <summary>
            /// The month in which the non-pattern recurring holiday takes place.
            /// </summary>
            public static readonly PropertyInfo<byte> Month =
                RegisterProperty<byte>(typeof(Holiday),
                    new PropertyInfo<byte>("Month", "Month", (byte)0)
                    {
                        FieldName = "Month",
                        FieldType = typeof(byte)
                    }
                );


            /// <summary>
            /// The Month with string type instead of int.
            /// </summary>
            public static readonly PropertyInfo<string> MonthName =
                RegisterProperty<string>(typeof(Holiday),
                    new PropertyInfo<string>("MonthName", String.Empty, String.Empty)
                    {
                        FieldName = "",
                        FieldType = typeof(string)
                    }
                );

            #endregion

            #region Pattern-based recurring holidays
            /// <summary>
            /// The boolean property that determines if holiday is a pattern-based recurring holiday.
            /// </summary>
            public static readonly PropertyInfo<bool> IsEveryPattern =
                RegisterProperty<bool>(typeof(Holiday),
                    new PropertyInfo<bool>("IsEveryPattern", "IsEveryPattern", false)
                    {
                        FieldName = "IsEveryPattern",
                        FieldType = typeof(bool)
                    }
                );
            /// <summary>
            /// The week number (required for pattern-based calculation, ex. '2nd Wednesday', '3rd Monday').
            /// </summary>
            public static readonly PropertyInfo<byte> Count =
                RegisterProperty<byte>(typeof(Holiday),
                    new PropertyInfo<byte>("Count", "Count", (byte)0)
                    {
                        FieldName = "Count",
                        FieldType = typeof(byte)
                    }
                );

            /// <summary>
            /// The marker that is used for pattern-based holiday calculation.
            /// </summary>
            public static readonly PropertyInfo<byte> Marker =
                RegisterProperty<byte>(typeof(Holiday),
                    new PropertyInfo<byte>("Marker", "Marker", (byte)0)
                    {
                        FieldName = "Marker",
                        FieldType = typeof(byte)
                    }
                );


            /// <summary>
            /// The MarkerMonth that is used for pattern-based holiday calculation.
            /// </summary>
            public static readonly PropertyInfo<byte> MarkerMonth =
                RegisterProperty<byte>(typeof(Holiday),
                    new PropertyInfo<byte>("MarkerMonth", "MarkerMonth", (byte)0)
                    {
                        FieldName = "MarkerMonth",
                        FieldType = typeof(byte)
                    }
                );

            #endregion

            #region Automatically calculated holidays
            /// <summary>
            /// The boolean property that determines if holiday is calculated.
            /// </summary>
            public static readonly PropertyInfo<bool> IsCalculated =
                RegisterProperty<bool>(typeof(Holiday),
                    new PropertyInfo<bool>("IsCalculated", "IsCalculated", false)
                    {
                        FieldName = "IsCalculated",
                        FieldType = typeof(bool)
                    }
                );

            /// <summary>
            /// The calculation type that is used for these calculated holidays.
            /// </summary>
            public static readonly PropertyInfo<byte> CalculationType =
                RegisterProperty<byte>(typeof(Holiday),
                    new PropertyInfo<byte>("CalculationType", "CalculationType", (byte)0)
                    {
                        FieldName = "CalculationType",
                        FieldType = typeof(byte)
                    }
                );

            /// <summary>
            /// The number of days to move around the given calculation type
            /// </summary>
            public static readonly PropertyInfo<int> DayOffset =
                RegisterProperty<int>(typeof(Holiday),
                    new PropertyInfo<int>("DayOffset", "DayOffset", 0)
                    {
                        FieldName = "DayOffset",
                        FieldType = typeof(int)
                    }
                );

            #endregion


            /// <summary>
            /// PropertyInfo adaptor for Holiday ID 
            /// </summary>
            public static readonly PropertyInfo<Guid> ID =
                RegisterProperty<Guid>(typeof(Holiday),
                    new PropertyInfo<Guid>("ID", "ID", default(Guid))
                    {
                        FieldName = "HolidayID",
                        FieldType = typeof(Guid)
                    }
                );

            /// <summary>
            /// PropertyInfo adaptor for Holiday Name 
            /// </summary>
            public static readonly PropertyInfo<string> Name =
                RegisterProperty<string>(typeof(Holiday),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty)
                    {
                        FieldName = "DisplayName",
                        FieldType = typeof(string)
                    }
                );

            /// <summary>
            /// The FullName of the Holiday 
            /// </summary>
            public static readonly PropertyInfo<string> FullName =
                RegisterProperty<string>(typeof(Holiday),
                    new PropertyInfo<string>("FullName", String.Empty, String.Empty)
                    {
                        FieldName = "",
                        FieldType = typeof(string)
                    }
                );


            /// <summary>
            /// PropertyInfo adaptor for Holiday Created 
            /// </summary>
            public static readonly PropertyInfo<DateTime> Created =
                RegisterProperty<DateTime>(typeof(Holiday),
                    new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime))
                    {
                        FieldName = "CreatedOn",
                        FieldType = typeof(DateTime)
                    }
                );

            /// <summary>
            /// PropertyInfo adaptor for Holiday LastModified 
            /// </summary>
            public static readonly PropertyInfo<DateTime> LastModified =
                RegisterProperty<DateTime>(typeof(Holiday),
                    new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime))
                    {
                        FieldName = "ModifiedOn",
                        FieldType = typeof(DateTime)
                    }
                );

            /// <summary>
            /// PropertyInfo adaptor for Holiday CreatedBy 
            /// </summary>
            public static readonly PropertyInfo<string> CreatedBy =
                RegisterProperty<string>(typeof(Holiday),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, String.Empty)
                    {
                        FieldName = "CreatedBy",
                        FieldType = typeof(string)
                    }
                );

            /// <summary>
            /// PropertyInfo adaptor for Holiday LastModifiedBy 
            /// </summary>
            public static readonly PropertyInfo<string> LastModifiedBy =
                RegisterProperty<string>(typeof(Holiday),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, String.Empty)
                    {
                        FieldName = "ModifiedBy",
                        FieldType = typeof(string)
                    }
                );
            #endregion

            #region Get

            /// <summary>
            /// Gets a IPropertyInfo by its name  
            /// </summary>
            /// <param name="propertyName">The name of the IPropertyInfo to find</param>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The name lookup is built once, under a lock, the first time this is called. Later
            /// calls return the same dictionary. GetBy throws KeyNotFoundException for an unknown
            /// name.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        Local.FieldManager.GetRegisteredProperties()
                            .ForEach(aInfo =>
                            {
                                mPropInfoLookup[aInfo.Name] = aInfo;
                            });
                    }
                }

                return mPropInfoLookup;
            }
            #endregion
        }

        #endregion
    }

    /// <summary>
    /// The <see cref="HolidayCollection"/> business object.
    /// </summary>
    [Serializable()]
    public class HolidayCollection : EntityCollection<HolidayCollection, Holiday>
    {
        #region Constructors

        public HolidayCollection()
        {
        }

        private HolidayCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }
        #endregion

        #region Factory Methods
        internal static HolidayCollection Get(IDataReader aDataReader)
        {
            return new HolidayCollection(aDataReader);
        }
        #endregion

        #region Overriden Methods

        protected override HolidayCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<HolidayCollection, Holiday>(this);
        }

        protected override string TableName
        {
            get { return Entity<Holiday>.TableName; }
        }
        #endregion
    }
}
