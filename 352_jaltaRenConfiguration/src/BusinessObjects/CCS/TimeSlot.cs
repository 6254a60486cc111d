using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Aspose.Recurrence;
using Aspose.Recurrence.Helpers;

using Csla;
using Csla.Core;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;

using ResourceProperties = jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
  /// <summary>
  /// The TimeSlot contains a default time period and optionally contains a recurring time period.
  /// </summary>
  [Serializable()]
  public class TimeSlot : Entity<TimeSlot>
  {
    #region Static Constructor
    /// <summary>
    /// Runs once before first use. It sets the table, the shared row schema and the converters that
    /// map property types to their database column types.
    /// </summary>
    static TimeSlot()
    {
      SetTableName( "tblCCS_Recurrence" );

      mRecurrenceSchema = new RecurrenceData.tblRecurrenceDataTable();

      // Redirects the base Name and ID property infos to this type's columns before any load or
      // save uses them.
      Properties.Initialize();

      PropertyConverter lTsConverter = PropertyConverter.GetInstance();

      #region TimeSpans -> long
      // TimeSpans are stored as ticks in long columns. For example, 09:30 is stored as
      // 342,000,000,000 ticks.
      lTsConverter.Register(
       Properties.StartTime,
       ( aTimeSpan ) => aTimeSpan.Ticks,
       TicksToTimespan );

      lTsConverter.Register(
         Properties.Duration,
         ( aTimeSpan ) => aTimeSpan.Ticks,
         TicksToTimespan );

      #endregion

      #region Enums -> int
      // Enums are stored as int columns. On the way back, GetEnumValue falls back to the given
      // default when the stored int is not a defined value.
      lTsConverter.Register(
         Properties.EndChoice,
         ( aChoice ) => ( int )aChoice,
         ( aInt ) => GetEnumValue<EndType>( aInt, 0 ) );

      lTsConverter.Register(
         Properties.RecurrenceChoice,
         ( aChoice ) => ( int )aChoice,
         ( aInt ) => GetEnumValue<RecurrenceChoice>( aInt, -1 ) );

      lTsConverter.Register(
         Properties.DailyChoice,
         ( aChoice ) => ( int )aChoice,
         ( aInt ) => GetEnumValue<DailyChoice>( aInt, -1 ) );

      lTsConverter.Register(
         Properties.MonthlyChoice,
         ( aChoice ) => ( int )aChoice,
         ( aInt ) => GetEnumValue<MonthlyChoice>( aInt, -1 ) );

      lTsConverter.Register(
         Properties.MonthlyNthOccurrence,
         ( aOccurrence ) => ( int )aOccurrence,
         ( aInt ) => GetEnumValue<NthOccurrence>( aInt, ( int )NthOccurrence.First ) );

      lTsConverter.Register(
         Properties.MonthlyDayOfWeek,
         ( aDay ) => ( int )aDay,
         ( aInt ) => GetEnumValue<DayOfWeek>( aInt, 0 ) );

      lTsConverter.Register(
         Properties.MonthlyDayOccurrence,
         ( aOccurrence ) => ( int )aOccurrence,
         ( aInt ) => GetEnumValue<WeekDayOccurrence>( aInt, 0 ) );

      lTsConverter.Register(
         Properties.MonthlyWeekDayType,
         ( aType ) => ( int )aType,
         ( aInt ) => GetEnumValue<WeekDayType>( aInt, 0 ) );

      lTsConverter.Register(
         Properties.YearlyChoice,
         ( aChoice ) => ( int )aChoice,
         ( aInt ) => GetEnumValue<YearlyChoice>( aInt, -1 ) );

      lTsConverter.Register(
         Properties.YearlyNthOccurrence,
         ( aOccurrence ) => ( int )aOccurrence,
         ( aInt ) => GetEnumValue<NthOccurrence>( aInt, ( int )NthOccurrence.First ) );

      lTsConverter.Register(
         Properties.YearlyDayOfWeek,
         ( aDay ) => ( int )aDay,
         ( aInt ) => GetEnumValue<DayOfWeek>( aInt, 0 ) );

      lTsConverter.Register(
         Properties.YearlyDayOccurrence,
         ( aDay ) => ( int )aDay,
         ( aInt ) => GetEnumValue<WeekDayOccurrence>( aInt, 0 ) );

      lTsConverter.Register(
         Properties.YearlyWeekDayType,
         ( aDay ) => ( int )aDay,
         ( aInt ) => GetEnumValue<WeekDayType>( aInt, 0 ) );

      #endregion

      #region DayOfWeek(BitArray) -> byte

      // The days are packed into one byte column, and ToBitArray turns that byte back into a
      // BitArray on load.
      lTsConverter.Register(
         Properties.DaysOfWeek,
         BitUtil.PackToByte,
         BitUtil.ToBitArray );

      #endregion
    }

    #endregion Static Constructor

    #region Private Fields
    /// <summary>
    /// Used only as a factory for detached rows in CreateRecurrence, so all instances share one
    /// table object.
    /// </summary>
    private static readonly RecurrenceData.tblRecurrenceDataTable mRecurrenceSchema;

    private TimeSpan mStartTime;
    /// <summary>
    /// EndTime has no column of its own. It is rebuilt from StartTime plus Duration in LoadFields.
    /// </summary>
    private TimeSpan mEndtime;
    private DateTime mStartDate = RecurrenceWrapper.DefaultStart;
    private DateTime mEndDate= RecurrenceWrapper.DefaultEnd;
    private EndType mEndChoice = EndType.Date;
    private int mMaxOccurrences = 1;
    private RecurrenceChoice mRecurrenceChoice = RecurrenceChoice.Daily;
    private DailyChoice mDailyChoice = DailyChoice.NotApplicable;
    private int mDailyEveryNthDay;
    private int mWeeklyEveryNthWeek = 1;
    /// <summary>
    /// Eight bits, one byte, so the array can be packed into the DaysOfWeek column. Bits 0 to 6
    /// hold Sunday to Saturday by the DayOfWeek value.
    /// </summary>
    private BitArray mDaysOfWeek = new BitArray( BitUtil.cBitsInAByte );
    private MonthlyChoice mMonthlyChoice = MonthlyChoice.NotApplicable;
    private int mMonthlyEveryNthMonth;
    private int mMonthlyDay;
    private NthOccurrence mMonthlyNthOccurrence = NthOccurrence.First;
    private DayOfWeek mMonthlyDayOfWeek;
    private WeekDayOccurrence mMonthlyDayOccurrence;
    private WeekDayType mMonthlyWeekDayType;

    private YearlyChoice mYearlyChoice = YearlyChoice.NotApplicable;
    private int mYearlyEveryNthYear;
    private int mYearlyDayMonth;
    private int mYearlyDay;
    private int mYearlyDayOfWeekMonth;
    private NthOccurrence mYearlyNthOccurrence = NthOccurrence.First;
    private DayOfWeek mYearlyDayOfWeek;
    private WeekDayOccurrence mYearlyDayOccurrence;
    private int mYearlyWeekDayMonth;
    private WeekDayType mYearlyWeekDayType;
    /// <summary>
    /// Default slots are checked against each other for overlaps by NoOverlappingDefaults.
    /// </summary>
    private bool mUseAsDefault;
    #endregion

    #region constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="TimeSlot"/> class.
    /// </summary>
    public TimeSlot()
    {
    }

    /// <summary>
    /// Creates an instance with a known ID.
    /// </summary>
    internal TimeSlot( Guid aId )
      : base( aId )
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeSlot"/> class from the db.
    /// </summary>
    /// <param name="aResult"> The query result with the data. </param>
    /// <param name="aIsChild"> Whether this object is a child (will be false when creating from a query result) </param>
    public TimeSlot( IQueryResult aResult, bool aIsChild )
      : base( aResult, aIsChild )
    {
    }
    #endregion

    #region Public JaltaRen Properties
    /// <summary>
    /// Gets the ID for this instance
    /// </summary>
    /// <value>The ID.</value>
    [PropertyMetadata( "RecurrenceID" )]
    public new Guid ID
    {
      get
      {
        return base.ID;
      }
    }

    /// <summary>
    /// Gets or sets the start time.
    /// </summary>
    /// <value>The start time.</value>
    [PropertyMetadata( "StartTime", FieldType = typeof( long ) )]
    public TimeSpan StartTime
    {
      get
      {
        return mStartTime;
      }

      set
      {
        SetPropertyValue( ref mStartTime, value,
                          Properties.StartTime.Name );
      }
    }

    /// <summary>
    /// Gets or sets the end time.
    /// </summary>
    /// <value>The end time.</value>
    [PropertyMetadata( "" )]
    public TimeSpan EndTime
    {
      get
      {
        return mEndtime;
      }

      set
      {
        SetPropertyValue( ref mEndtime, value,
                          Properties.EndTime );
      }

    }

    /// <summary>
    /// Gets or sets the start date.
    /// </summary>
    /// <value>The start date.</value>
    [PropertyMetadata( "StartDate" )]
    public DateTime StartDate
    {
      get
      {
        return mStartDate;
      }

      set
      {
        SetPropertyValue( ref mStartDate, value,
                          Properties.StartDate );
      }
    }

    /// <summary>
    /// Gets or sets the end date.
    /// </summary>
    /// <value>The end date.</value>
    [PropertyMetadata( "EndDate" )]
    public DateTime EndDate
    {
      get
      {
        return mEndDate;
      }

      set
      {
        SetPropertyValue( ref mEndDate, value,
                          Properties.EndDate );
      }
    }

    /// <summary>
    /// Gets or sets the end choice.
    /// </summary>
    /// <value>The end choice.</value>
    [PropertyMetadata( "EndChoice", FieldType = typeof( int ) )]
    public EndType EndChoice
    {
      get
      {
        return mEndChoice;
      }

      set
      {
        SetPropertyValue( ref mEndChoice, value,
                          Properties.EndChoice );
      }
    }

    /// <summary>
    /// Gets or sets the max occurrences.
    /// </summary>
    /// <value>The max occurrences.</value>
    [PropertyMetadata( "MaxOccurrences", FieldType = typeof( int ) )]
    public int MaxOccurrences
    {
      get
      {
        return mMaxOccurrences;
      }

      set
      {
        SetPropertyValue( ref mMaxOccurrences, value,
                          Properties.MaxOccurrences );
      }
    }

    /// <summary>
    /// Gets or sets the recurrence choice.
    /// </summary>
    /// <value>The recurrence choice.</value>
    [PropertyMetadata( "RecurrenceChoice", FieldType = typeof( int ) )]
    public RecurrenceChoice RecurrenceChoice
    {
      get
      {
        return mRecurrenceChoice;
      }

      set
      {
        SetPropertyValue( ref mRecurrenceChoice, value,
                          Properties.RecurrenceChoice );
      }
    }

    /// <summary>
    /// Gets or sets the daily choice.
    /// </summary>
    /// <value>The daily choice.</value>
    [PropertyMetadata( "DailyChoice", FieldType = typeof( int ) )]
    public DailyChoice DailyChoice
    {
      get
      {
        return mDailyChoice;
      }

      set
      {
        SetPropertyValue( ref mDailyChoice, value,
                          Properties.DailyChoice );
      }
    }

    /// <summary>
    /// Gets or sets the daily every nth day.
    /// </summary>
    /// <value>The daily every nth day.</value>
    [PropertyMetadata( "DailyEveryNthDay", FieldType = typeof( int ) )]
    public int DailyEveryNthDay
    {
      get
      {
        return mDailyEveryNthDay;
      }

      set
      {
        SetPropertyValue( ref mDailyEveryNthDay, value,
                          Properties.DailyEveryNthDay );
      }
    }

    /// <summary>
    /// Gets or sets the weekly every nth week.
    /// </summary>
    /// <value>The weekly every nth week.</value>
    [PropertyMetadata( "WeeklyEveryNthWeek", FieldType = typeof( int ) )]
    public int WeeklyEveryNthWeek
    {
      get
      {
        return mWeeklyEveryNthWeek;
      }

      set
      {
        SetPropertyValue( ref mWeeklyEveryNthWeek, value,
                          Properties.WeeklyEveryNthWeek );
      }
    }

    #region DayOfWeekAccessors

    /// <summary>
    /// Gets or sets sunday.
    /// </summary>
    /// <value>sunday.</value>
    public bool Sunday
    {
      get
      {
        return IncludesDay( DayOfWeek.Sunday );
      }

      set
      {
        // Notifies only on a real change, so setting the same value does not mark the object
        // dirty.
        if ( Sunday != value )
        {
          // Goes through SetDayOfWeek, which swaps in a new BitArray so that the DaysOfWeek setter
          // sees a difference.
          SetDayOfWeek( DayOfWeek.Sunday, value );
          PropertyHasChanged( "Sunday" );
        }
      }
    }

    /// <summary>
    /// Gets or sets monday.
    /// </summary>
    /// <value>monday.</value>
    public bool Monday
    {
      get
      {
        return IncludesDay( DayOfWeek.Monday );
      }

      set
      {
        if ( Monday != value )
        {
          SetDayOfWeek( DayOfWeek.Monday, value );
          PropertyHasChanged( "Monday" );
        }
      }
    }

    /// <summary>
    /// Gets or sets tuesday.
    /// </summary>
    /// <value>tuesday.</value>
    public bool Tuesday
    {
      get
      {
        return IncludesDay( DayOfWeek.Tuesday );
      }

      set
      {
        if ( Tuesday != value )
        {
          SetDayOfWeek( DayOfWeek.Tuesday, value );
          PropertyHasChanged( "Tuesday" );
        }
      }
    }

    /// <summary>
    /// Gets or sets wednesday.
    /// </summary>
    /// <value>wednesday.</value>
    public bool Wednesday
    {
      get
      {
        return IncludesDay( DayOfWeek.Wednesday );
      }

      set
      {
        if ( Wednesday != value )
        {
          SetDayOfWeek( DayOfWeek.Wednesday, value );
          PropertyHasChanged( "Wednesday" );
        }
      }
    }

    /// <summary>
    /// Gets or sets thursday.
    /// </summary>
    /// <value>thursday.</value>
    public bool Thursday
    {
      get
      {
        return IncludesDay( DayOfWeek.Thursday );
      }

      set
      {
        if ( Thursday != value )
        {
          SetDayOfWeek( DayOfWeek.Thursday, value );
          PropertyHasChanged( "Thursday" );
        }
      }
    }

    /// <summary>
    /// Gets or sets friday.
    /// </summary>
    /// <value>friday.</value>
    public bool Friday
    {
      get
      {
        return IncludesDay( DayOfWeek.Friday );
      }

      set
      {
        if ( Friday != value )
        {
          SetDayOfWeek( DayOfWeek.Friday, value );
          PropertyHasChanged( "Friday" );
        }
      }
    }

    /// <summary>
    /// Gets or sets saturday.
    /// </summary>
    /// <value>saturday.</value>
    public bool Saturday
    {
      get
      {
        return IncludesDay( DayOfWeek.Saturday );
      }

      set
      {
        if ( Saturday != value )
        {
          SetDayOfWeek( DayOfWeek.Saturday, value );
          PropertyHasChanged( "Saturday" );
        }
      }
    }
    #endregion

    /// <summary>
    /// Gets or sets the monthly choice.
    /// </summary>
    /// <value>The monthly choice.</value>
    [PropertyMetadata( "MonthlyChoice", FieldType = typeof( int ) )]
    public MonthlyChoice MonthlyChoice
    {
      get
      {
        return mMonthlyChoice;
      }

      set
      {
        SetPropertyValue( ref mMonthlyChoice, value,
                          Properties.MonthlyChoice );
      }
    }

    /// <summary>
    /// Gets or sets the monthly every nth month.
    /// </summary>
    /// <value>The monthly every nth month.</value>
    [PropertyMetadata( "MonthlyEveryNthMonth", FieldType = typeof( int ) )]
    public int MonthlyEveryNthMonth
    {
      get
      {
        return mMonthlyEveryNthMonth;
      }

      set
      {
        SetPropertyValue( ref mMonthlyEveryNthMonth, value,
                          Properties.MonthlyEveryNthMonth );
      }
    }

    /// <summary>
    /// Gets or sets the monthly day.
    /// </summary>
    /// <value>The monthly day.</value>
    [PropertyMetadata( "MonthlyDay", FieldType = typeof( int ) )]
    public int MonthlyDay
    {
      get
      {
        return mMonthlyDay;
      }

      set
      {
        SetPropertyValue( ref mMonthlyDay, value,
                          Properties.MonthlyDay );
      }
    }

    /// <summary>
    /// Gets or sets the monthly nth occurrence.
    /// </summary>
    /// <value>The monthly nth occurrence.</value>
    [PropertyMetadata( "MonthlyNthOccurrence", FieldType = typeof( int ),
                       DefaultValue = "Aspose.Recurrence.NthOccurrence.First" )]
    public NthOccurrence MonthlyNthOccurrence
    {
      get
      {
        return mMonthlyNthOccurrence;
      }

      set
      {
        SetPropertyValue( ref mMonthlyNthOccurrence, value,
                          Properties.MonthlyNthOccurrence );
      }
    }

    /// <summary>
    /// Gets or sets the monthly day type.
    /// </summary>
    /// <value>The monthly day type.</value>
    [PropertyMetadata( "MonthlyDayOfWeek", FieldType = typeof( int ) )]
    public DayOfWeek MonthlyDayOfWeek
    {
      get
      {
        return mMonthlyDayOfWeek;
      }

      set
      {
        SetPropertyValue( ref mMonthlyDayOfWeek, value,
                          Properties.MonthlyDayOfWeek );
      }
    }

    /// <summary>
    /// Gets or sets the monthly day occurrence.
    /// </summary>
    /// <value>The monthly day occurrence.</value>
    [PropertyMetadata( "MonthlyDayOccurrence", FieldType = typeof( int ) )]
    public WeekDayOccurrence MonthlyDayOccurrence
    {
      get
      {
        return mMonthlyDayOccurrence;
      }

      set
      {
        SetPropertyValue( ref mMonthlyDayOccurrence, value,
                          Properties.MonthlyDayOccurrence );
      }
    }

    /// <summary>
    /// Gets or sets the type of the monthly week day.
    /// </summary>
    /// <value>The type of the monthly week day.</value>
    [PropertyMetadata( "MonthlyWeekDayType", FieldType = typeof( int ) )]
    public WeekDayType MonthlyWeekDayType
    {
      get
      {
        return mMonthlyWeekDayType;
      }

      set
      {
        SetPropertyValue( ref mMonthlyWeekDayType, value,
                          Properties.MonthlyWeekDayType );
      }
    }

    /// <summary>
    /// Gets or sets the yearly choice.
    /// </summary>
    /// <value>The yearly choice.</value>
    [PropertyMetadata( "YearlyChoice", FieldType = typeof( int ) )]
    public YearlyChoice YearlyChoice
    {
      get
      {
        return mYearlyChoice;
      }

      set
      {
        SetPropertyValue( ref mYearlyChoice, value,
                          Properties.YearlyChoice );
      }
    }
    /// <summary>
    /// Gets or sets the yearly every nth year.
    /// </summary>
    /// <value>The yearly every nth year.</value>
    [PropertyMetadata( "YearlyEveryNthYear" )]
    public int YearlyEveryNthYear
    {
      get
      {
        return mYearlyEveryNthYear;
      }

      set
      {
        SetPropertyValue( ref mYearlyEveryNthYear, value,
                          Properties.YearlyEveryNthYear );
      }
    }

    /// <summary>
    /// Gets or sets the yearly day month.
    /// </summary>
    /// <value>The yearly day month.</value>
    [PropertyMetadata( "YearlyDayMonth" )]
    public int YearlyDayMonth
    {
      get
      {
        return mYearlyDayMonth;
      }

      set
      {
        SetPropertyValue( ref mYearlyDayMonth, value,
                          Properties.YearlyDayMonth );
      }
    }

    /// <summary>
    /// Gets or sets the yearly day.
    /// </summary>
    /// <value>The yearly day.</value>
    [PropertyMetadata( "YearlyDay" )]
    public int YearlyDay
    {
      get
      {
        return mYearlyDay;
      }

      set
      {
        SetPropertyValue( ref mYearlyDay, value, Properties.YearlyDay );
      }

    }

    /// <summary>
    /// Gets or sets the yearly day of week month.
    /// </summary>
    /// <value>The yearly day of week month.</value>
    [PropertyMetadata( "YearlyDayOfWeekMonth" )]
    public int YearlyDayOfWeekMonth
    {
      get
      {
        return mYearlyDayOfWeekMonth;
      }

      set
      {
        SetPropertyValue( ref mYearlyDayOfWeekMonth, value,
                          Properties.YearlyDayOfWeekMonth );
      }
    }

    /// <summary>
    /// Gets or sets the yearly nth occurrence.
    /// </summary>
    /// <value>The yearly nth occurrence.</value>
    [PropertyMetadata( "YearlyNthOccurrence", FieldType = typeof( int ),
                       DefaultValue = "Aspose.Recurrence.NthOccurrence.First" )]
    public NthOccurrence YearlyNthOccurrence
    {
      get
      {
        return mYearlyNthOccurrence;
      }

      set
      {
        SetPropertyValue( ref mYearlyNthOccurrence, value,
                          Properties.YearlyNthOccurrence );
      }
    }

    /// <summary>
    /// Gets or sets the yearly day of week.
    /// </summary>
    /// <value>The yearly day of week.</value>
    [PropertyMetadata( "YearlyDayOfWeek", FieldType = typeof( int ) )]
    public DayOfWeek YearlyDayOfWeek
    {
      get
      {
        return mYearlyDayOfWeek;
      }

      set
      {
        SetPropertyValue( ref mYearlyDayOfWeek, value,
                          Properties.YearlyDayOfWeek );
      }
    }

    /// <summary>
    /// Gets or sets the yearly day occurrence.
    /// </summary>
    /// <value>The yearly day occurrence.</value>
    [PropertyMetadata( "YearlyDayOccurrence", FieldType = typeof( int ) )]
    public WeekDayOccurrence YearlyDayOccurrence
    {
      get
      {
        return mYearlyDayOccurrence;
      }

      set
      {
        SetPropertyValue( ref mYearlyDayOccurrence, value,
                          Properties.YearlyDayOccurrence );
      }
    }

    /// <summary>
    /// Gets or sets the yearly week day month.
    /// </summary>
    /// <value>The yearly week day month.</value>
    [PropertyMetadata( "YearlyWeekDayMonth" )]
    public int YearlyWeekDayMonth
    {
      get
      {
        return mYearlyWeekDayMonth;
      }

      set
      {
        SetPropertyValue( ref mYearlyWeekDayMonth, value,
                          Properties.YearlyWeekDayMonth );
      }
    }

    /// <summary>
    /// Gets or sets the type of the yearly week day.
    /// </summary>
    /// <value>The type of the yearly week day.</value>
    [PropertyMetadata( "YearlyWeekDayType", FieldType = typeof( int ) )]
    public WeekDayType YearlyWeekDayType
    {
      get
      {
        return mYearlyWeekDayType;
      }

      set
      {
        SetPropertyValue( ref mYearlyWeekDayType, value,
                          Properties.YearlyWeekDayType );
      }
    }

    /// <summary>
    /// Gets or sets the use as default.
    /// </summary>
    /// <value>The use as default.</value>
    [PropertyMetadata( "UseAsDefault" )]
    public bool UseAsDefault
    {
      get
      {
        return mUseAsDefault;
      }

      set
      {
        SetPropertyValue( ref mUseAsDefault, value,
                          Properties.UseAsDefault );
      }
    }
    #endregion Public JaltaRen Properties

    /// <summary>
    /// Generates the recurrence.
    /// </summary>
    public ITimeSlot Generate()
    {
      return new RecurrenceTimeSlot(
                new RecurrenceWrapper( CreateRecurrence() ),
                new TimeRange( StartTime, EndTime ) );
    }

    #region Public properties - internal purpose
    /// <summary>
    /// Gets or sets the days of week.
    /// </summary>
    /// <value>The days of week.</value>
    [PropertyMetadata( "DaysOfWeek", FieldType = typeof( byte ),
                       DefaultValue = "new System.Collections.BitArray(0)" )]
    public BitArray DaysOfWeek
    {
      get
      {
        return mDaysOfWeek;
      }

      set
      {
        // The compare is by bit content. Assigning the same array that was changed in place would
        // compare equal and raise no change, which is why SetDayOfWeek passes a copy.
        if ( !mDaysOfWeek.AreEqual( value ) )
        {
          // Stores the caller's array itself, so later changes the caller makes to it would bypass
          // change tracking.
          mDaysOfWeek = value;
          PropertyHasChanged( "DaysOfWeek" );
        }
      }
    }

    /// <summary>
    /// Gets the duration.
    /// </summary>
    /// <value>The duration.</value>
    [PropertyMetadata( "Duration", FieldType = typeof( long ) )]
    public TimeSpan Duration
    {
      get
      {
        // This value is derived, never stored in a field. For example, start 09:00 and end 17:30
        // give 8:30. It is negative when EndTime is before StartTime, which ValidStartEndTimes
        // rejects.
        return EndTime - StartTime;
      }
    }
    #endregion

    #region Protected Methods
    /// <summary>
    /// Returns all values in order that will be used when querying for object
    /// by this base implementation
    /// </summary>
    protected override string[] ConstraintValues()
    {
      // Values are in query order: the table first, then the name.
      return new string[] { TableName, Name };
    }

    /// <summary>
    /// Loads the fields unique to this object from the query result.
    /// </summary>
    /// <param name="aQueryResult">The query result with the data.</param>
    protected override void LoadFields( IQueryResult aQueryResult )
    {
      // This must be set before the next line, which reads StartTime to rebuild the end time.
      mStartTime = aQueryResult.GetField<TimeSpan>( Properties.StartTime );
      // For example, a stored start of 08:00 and a duration of 04:00 rebuild an end time of 12:00.
      mEndtime = StartTime + aQueryResult.GetField<TimeSpan>( Properties.Duration );
      mStartDate = aQueryResult.GetField<DateTime>( Properties.StartDate );
      mEndDate = aQueryResult.GetField<DateTime>( Properties.EndDate );
      mEndChoice = aQueryResult.GetField<EndType>( Properties.EndChoice );
      mMaxOccurrences = aQueryResult.GetField<int>( Properties.MaxOccurrences );
      mRecurrenceChoice =
          aQueryResult.GetField<RecurrenceChoice>( Properties.RecurrenceChoice );
      mDailyChoice = aQueryResult.GetField<DailyChoice>( Properties.DailyChoice );
      mDailyEveryNthDay = aQueryResult.GetField<int>( Properties.DailyEveryNthDay );
      mWeeklyEveryNthWeek =
          aQueryResult.GetField<int>( Properties.WeeklyEveryNthWeek );
      // The byte column comes back as a BitArray through the converter registered in the static
      // constructor.
      mDaysOfWeek = aQueryResult.GetField<BitArray>( Properties.DaysOfWeek );
      mMonthlyChoice = aQueryResult.GetField<MonthlyChoice>( Properties.MonthlyChoice );
      mMonthlyEveryNthMonth =
          aQueryResult.GetField<int>( Properties.MonthlyEveryNthMonth );
      mMonthlyDay = aQueryResult.GetField<int>( Properties.MonthlyDay );
      mMonthlyNthOccurrence =
          aQueryResult.GetField<NthOccurrence>( Properties.MonthlyNthOccurrence );
      mMonthlyDayOfWeek =
          aQueryResult.GetField<DayOfWeek>( Properties.MonthlyDayOfWeek );
      mMonthlyDayOccurrence =
          aQueryResult.GetField<WeekDayOccurrence>(
            Properties.MonthlyDayOccurrence );
      mMonthlyWeekDayType =
          aQueryResult.GetField<WeekDayType>( Properties.MonthlyWeekDayType );
      mYearlyChoice = aQueryResult.GetField<YearlyChoice>( Properties.YearlyChoice );
      mYearlyEveryNthYear =
          aQueryResult.GetField<int>( Properties.YearlyEveryNthYear );
      mYearlyDayMonth = aQueryResult.GetField<int>( Properties.YearlyDayMonth );
      mYearlyDay = aQueryResult.GetField<int>( Properties.YearlyDay );
      mYearlyDayOfWeekMonth =
          aQueryResult.GetField<int>( Properties.YearlyDayOfWeekMonth );
      mYearlyNthOccurrence =
          aQueryResult.GetField<NthOccurrence>( Properties.YearlyNthOccurrence );
      mYearlyDayOfWeek = aQueryResult.GetField<DayOfWeek>( Properties.YearlyDayOfWeek );
      mYearlyDayOccurrence =
          aQueryResult.GetField<WeekDayOccurrence>(
            Properties.YearlyDayOccurrence );
      mYearlyWeekDayMonth = aQueryResult.GetField<int>( Properties.YearlyWeekDayMonth );
      mYearlyWeekDayType =
          aQueryResult.GetField<WeekDayType>( Properties.YearlyWeekDayType );
      mUseAsDefault = aQueryResult.GetField<Boolean>( Properties.UseAsDefault );
    }

    /// <summary>
    /// Controls the addition of Business Rules to the object
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      // The trailing numbers are rule priorities. Name presence is ordered before the time and day
      // checks, then uniqueness, then the overlap check.
      ValidationRules.AddRule( Util.CommonRules.StringRequired,
                               new RuleArgs( "Name", RuleSeverity.Error, ResourceProperties.Resources.ErrorEmptyName ),
                               1 );

      ValidationRules.AddRule<TimeSlot, RuleArgs>( ValidStartEndTimes,
                               new RuleArgs( "StartTime", RuleSeverity.Error, ResourceProperties.Resources.ErrorStartEndTimeInvalid ),
                               2 );

      // Changing EndTime re-runs the StartTime rules, so the start/end check follows either edit.
      ValidationRules.AddDependentProperty( "StartTime", "EndTime", true );

      ValidationRules.AddRule<TimeSlot, RuleArgs>( MustSelectDays,
                               new RuleArgs( "DaysOfWeek", RuleSeverity.Error, ResourceProperties.Resources.ErrorMustSelectDays ),
                               2 );

      // This rule queries the database on each run.
      ValidationRules.AddRule<TimeSlot, RuleArgs>( UniqueName,
                               new RuleArgs( "Name", RuleSeverity.Error, ResourceProperties.Resources.ErrorNameMustBeUnique ),
                               3 );

      ValidationRules.AddRule<TimeSlot, RuleArgs>( NoOverlappingDefaults,
                               new RuleArgs( Properties.UseAsDefault.Name, RuleSeverity.Error, ResourceProperties.Resources.ErrorDefaultTimeSlotOverlap ),
                               4 );
    }

    /// <summary>
    /// Supplies the column values for insert and update. Duration is written in place of EndTime.
    /// </summary>
    protected override void AdditionalParams( IDictionary<string,object> aParams )
    {
      AddParamTo( aParams, Properties.StartDate, StartDate );
      AddParamTo( aParams, Properties.StartTime, StartTime );
      // EndTime is persisted only through Duration.
      AddParamTo( aParams, Properties.Duration, Duration );
      AddParamTo( aParams, Properties.EndChoice, EndChoice );
      AddParamTo( aParams, Properties.MaxOccurrences, MaxOccurrences );
      AddParamTo( aParams, Properties.EndDate, EndDate );
      AddParamTo( aParams, Properties.RecurrenceChoice, RecurrenceChoice );
      AddParamTo( aParams, Properties.DailyChoice, DailyChoice );
      AddParamTo( aParams, Properties.DailyEveryNthDay, DailyEveryNthDay );
      AddParamTo( aParams, Properties.WeeklyEveryNthWeek, WeeklyEveryNthWeek );
      AddParamTo( aParams, Properties.DaysOfWeek, DaysOfWeek );
      AddParamTo( aParams, Properties.MonthlyChoice, MonthlyChoice );
      AddParamTo( aParams, Properties.MonthlyEveryNthMonth, MonthlyEveryNthMonth );
      AddParamTo( aParams, Properties.MonthlyDay, MonthlyDay );
      AddParamTo( aParams, Properties.MonthlyNthOccurrence, MonthlyNthOccurrence );
      AddParamTo( aParams, Properties.MonthlyDayOfWeek, MonthlyDayOfWeek );
      AddParamTo( aParams, Properties.MonthlyDayOccurrence, MonthlyDayOccurrence );
      AddParamTo( aParams, Properties.MonthlyWeekDayType, MonthlyWeekDayType );
      AddParamTo( aParams, Properties.YearlyChoice, YearlyChoice );
      AddParamTo( aParams, Properties.YearlyEveryNthYear, YearlyEveryNthYear );
      AddParamTo( aParams, Properties.YearlyDayMonth, YearlyDayMonth );
      AddParamTo( aParams, Properties.YearlyDay, YearlyDay );
      AddParamTo( aParams, Properties.YearlyDayOfWeekMonth, YearlyDayOfWeekMonth );
      AddParamTo( aParams, Properties.YearlyNthOccurrence, YearlyNthOccurrence );
      AddParamTo( aParams, Properties.YearlyDayOfWeek, YearlyDayOfWeek );
      AddParamTo( aParams, Properties.YearlyDayOccurrence, YearlyDayOccurrence );
      AddParamTo( aParams, Properties.YearlyWeekDayMonth, YearlyWeekDayMonth );
      AddParamTo( aParams, Properties.YearlyWeekDayType, YearlyWeekDayType );
      AddParamTo( aParams, Properties.UseAsDefault, UseAsDefault );
    }

    protected override void InsertUpdateQueryPreOp( IDbCommand aCommand, IDbConnection aConnection )
    {
      // The base parameters are filled first, and the lines below then override some of them with
      // NULL.
      base.InsertUpdateQueryPreOp( aCommand, aConnection );

      // An unset end date, default(DateTime), is written as NULL rather than as that date.
      if ( EndDate == default( DateTime ) )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.EndDate );
      }
      // NotApplicable choices are stored as NULL.
      if ( DailyChoice == DailyChoice.NotApplicable )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.DailyChoice );
      }
      if ( MonthlyChoice == MonthlyChoice.NotApplicable )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.MonthlyChoice );
      }
      if ( YearlyChoice == YearlyChoice.NotApplicable )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.YearlyChoice );
      }

      // int.MinValue marks an int as unset, and such fields are written as NULL.
      if ( MaxOccurrences == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.MaxOccurrences );
      }
      if ( DailyEveryNthDay == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.DailyEveryNthDay );
      }
      if ( MonthlyEveryNthMonth == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.MonthlyEveryNthMonth );
      }
      if ( MonthlyDay == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.MonthlyDay );
      }
      if ( YearlyEveryNthYear == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.YearlyEveryNthYear );
      }
      if ( YearlyEveryNthYear == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.YearlyEveryNthYear );
      }
      if ( YearlyDayMonth == Int32.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.YearlyDayMonth );
      }
      if ( YearlyDay == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.YearlyDay );
      }
      if ( YearlyDayOfWeekMonth == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.YearlyDayOfWeekMonth );
      }
      if ( YearlyWeekDayMonth == int.MinValue )
      {
        mDbWrapper.SetParamNull( aCommand, Properties.YearlyWeekDayMonth );
      }
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Copies every property into a detached typed row so that RecurrenceFactory can build the
    /// matching recurrence type. The row is never added to the table.
    /// </summary>
    private RecurrenceBase CreateRecurrence()
    {
      RecurrenceData.tblRecurrenceRow lRow = mRecurrenceSchema.NewtblRecurrenceRow();

      lRow.RecurrenceID = ID;
      lRow.StartDate = StartDate;
      lRow.StartTime = StartTime;
      lRow.EndChoice = ( int )EndChoice;
      lRow.MaxOccurrences = MaxOccurrences;
      lRow.EndDate = EndDate;
      lRow.RecurrenceChoice = ( int )RecurrenceChoice;
      lRow.DailyChoice = ( int )DailyChoice;
      lRow.DailyEveryNthDay = DailyEveryNthDay;
      lRow.WeeklyEveryNthWeek = WeeklyEveryNthWeek;
      // The row column is sbyte, so the packed byte is reinterpreted as signed.
      lRow.DaysOfWeek = ( sbyte ) DaysOfWeek.PackToByte();
      lRow.MonthlyChoice = ( int )MonthlyChoice;
      lRow.MonthlyEveryNthMonth = MonthlyEveryNthMonth;
      lRow.MonthlyDay = MonthlyDay;
      lRow.MonthlyNthOccurrence = ( int )MonthlyNthOccurrence;
      lRow.MonthlyDayOfWeek = ( int )MonthlyDayOfWeek;
      lRow.MonthlyDayOccurrence = ( int )MonthlyDayOccurrence;
      lRow.MonthlyWeekDayType = ( int )MonthlyWeekDayType;
      lRow.YearlyChoice = ( int )YearlyChoice;
      lRow.YearlyEveryNthYear = YearlyEveryNthYear;
      lRow.YearlyDayMonth = YearlyDayMonth;
      lRow.YearlyDay = YearlyDay;
      lRow.YearlyDayOfWeekMonth = YearlyDayOfWeekMonth;
      lRow.YearlyNthOccurrence = ( int )YearlyNthOccurrence;
      lRow.YearlyDayOfWeek = ( int )YearlyDayOfWeek;
      lRow.YearlyDayOccurrence = ( int )YearlyDayOccurrence;
      lRow.YearlyWeekDayMonth = YearlyWeekDayMonth;
      lRow.YearlyWeekDayType = ( int )YearlyWeekDayType;
      // Duration is derived from StartTime and EndTime at the time of the call.
      lRow.Duration = Duration;

      return RecurrenceFactory.CreateFrom( lRow );
    }

    private bool IncludesDay( DayOfWeek aDayOfWeek )
    {
      // The index is the DayOfWeek numeric value, from Sunday as 0 to Saturday as 6.
      return DaysOfWeek[( int )aDayOfWeek];
    }

    private void SetDayOfWeek( DayOfWeek aDayOfWeek, bool aValue )
    {
      // A copy is taken so the current array is left untouched and the setter's compare detects
      // the change.
      BitArray lDayOfWeek = new BitArray( DaysOfWeek );
      lDayOfWeek.Set( ( int )aDayOfWeek, aValue );
      DaysOfWeek = lDayOfWeek;
    }
    #endregion

    #region Private Static
    /// <summary>
    /// Returns aDefaultValue converted to T when aFieldValue does not match a member of T.
    /// </summary>
    private static T GetEnumValue<T>( int aFieldValue, int aDefaultValue )
    {
      return EnumUtil.EnumFrom<T>( aFieldValue, aDefaultValue );
    }

    #endregion

    #region Private static callbacks

    private static Boolean ValidStartEndTimes( TimeSlot aTimeSlot, RuleArgs aArgs )
    {
      // Equal times fail the check, so a slot must last longer than zero.
      return aTimeSlot.EndTime > aTimeSlot.StartTime;
    }

    private static Boolean MustSelectDays( TimeSlot aTimeSlot, RuleArgs aArgs )
    {
      // Zero means no day bit is set. For example, Monday alone sets bit 1, and the packed value
      // is then non-zero.
      return aTimeSlot.DaysOfWeek.PackToByte() != 0;
    }

    private static Boolean UniqueName( TimeSlot aTimeSlot, RuleArgs aArgs )
    {
      IEntity lCandidate;
      // Loads every stored slot on each validation.
      foreach ( TimeSlot item in new TimeSlotCollection().Load() )
      {
        lCandidate = item;
        // The ID test keeps the stored copy of this same slot from counting as a clash with
        // itself. The name compare is exact and case-sensitive.
        if ( ( lCandidate.ID != aTimeSlot.ID ) &&
             ( lCandidate.Name == aTimeSlot.Name ) )
        {
          return false;
        }
      }

      return true;
    }

    private static bool NoOverlappingDefaults( TimeSlot aTarget, RuleArgs aArgs )
    {
      try
      {
        // Only slots marked as default take part in the overlap check. All other slots pass at
        // once.
        if ( aTarget.UseAsDefault )
        {
          TimeSlotCollection lDefaultTimSlots =
              new TimeSlotCollection().Where( Properties.UseAsDefault, true )
                                      .Load();

          // The stored copy is swapped for this in-memory instance, so unsaved edits are checked
          // and the slot is not paired with its own old version.
          lDefaultTimSlots.Remove( aTarget.ID );
          lDefaultTimSlots.Add( aTarget );

          var lOverlaps = lDefaultTimSlots.FindOverlaps();

          // The description is reset on each run, then each overlapping pair is appended. For
          // example, slots A and B give "  A : B,".
          aArgs.Description = ResourceProperties.Resources.ErrorDefaultTimeSlotOverlap;

          foreach ( MatchedPair<TimeSlot> item in lOverlaps )
          {
            aArgs.Description += string.Format( "  {0} : {1},",
                                                item.First.Name,
                                                item.Second.Name );
          }

          // Any overlapping pair fails the rule.
          return lOverlaps.Count == 0;
        }
        else
        {
          return true;
        }
      }
      catch ( ArgumentException e )
      {
        // An ArgumentException while building the schedules is logged and treated as a rule
        // failure.
        Logger.Log( Level.Error, "Error finding overlaps. Unable to generate timeslot in FindOverlaps:  {0}", e );

        return false;
      }
    }
    #endregion

    #region Property Info Class
    /// <summary>
    /// Defines static metadata about the Entity.
    /// </summary>
    public static class Properties
    {
      /// <summary>
      /// A throwaway instance whose only use is to reach the registered property list.
      /// </summary>
      private static TimeSlot local;
      private static readonly object sync = new object();
      internal static void Initialize()
      {
        // The inherited Name and ID infos must point at this table's columns, for example ID at
        // RecurrenceID.
        Entity<TimeSlot>.Properties.Name.FieldName = Name.FieldName;
        Entity<TimeSlot>.Properties.ID.FieldName = ID.FieldName;
      }
      #region Properties
      private static TimeSlot Local
      {
        get
        {
          // Created lazily on first use by GetAll.
          if ( local == null )
          {
            lock ( sync )
            {
              local = new TimeSlot();
            }
          }
          return local;
        }
      }
      #endregion
      #region Public PropertyInfos
      /// <summary>
      /// The mandatory jaltaRen ID.
      /// </summary>
      public readonly static PropertyInfo<Guid> ID =
         RegisterProperty<Guid>( typeof( TimeSlot ), new PropertyInfo<Guid>( "ID", "ID" ) { FieldName = "RecurrenceID", FieldType = typeof( Guid ) } );

      /// <summary>
      /// Gets the start time
      /// </summary>
      /// <value>The start time.</value>
      public readonly static PropertyInfo<TimeSpan> StartTime =
          RegisterProperty<TimeSpan>( typeof( TimeSlot ), new PropertyInfo<TimeSpan>( "StartTime", "StartTime" ) { FieldName = "StartTime", FieldType = typeof( long ) } );

      /// <summary>
      /// Gets the end time.
      /// </summary>
      /// <value>The end time.</value>
      public readonly static PropertyInfo<TimeSpan> EndTime =
            RegisterProperty<TimeSpan>( typeof( TimeSlot ), new PropertyInfo<TimeSpan>( "EndTime", "" ) { FieldName = "", FieldType = typeof( TimeSpan ) } );

      /// <summary>
      /// Gets the start date.
      /// </summary>
      /// <value>The start date.</value>
      public readonly static PropertyInfo<DateTime> StartDate =
          RegisterProperty<DateTime>( typeof( TimeSlot ), new PropertyInfo<DateTime>( "StartDate", "StartDate" ) { FieldName = "StartDate", FieldType = typeof( DateTime ) } );

      /// <summary>
      /// Gets the end date.
      /// </summary>
      /// <value>The end date.</value>
      public readonly static PropertyInfo<DateTime> EndDate =
          RegisterProperty<DateTime>( typeof( TimeSlot ), new PropertyInfo<DateTime>( "EndDate", "EndDate" ) { FieldName = "EndDate", FieldType = typeof( DateTime ) } );

      /// <summary>
      /// Gets the end choice.
      /// </summary>
      /// <value>The end choice.</value>
      public readonly static PropertyInfo<EndType> EndChoice =
          RegisterProperty<EndType>( typeof( TimeSlot ), new PropertyInfo<EndType>( "EndChoice", "EndChoice" ) { FieldName = "EndChoice", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the max occurrences.
      /// </summary>
      /// <value>The max occurrences.</value>
      public readonly static PropertyInfo<Int32> MaxOccurrences =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "MaxOccurrences", "MaxOccurrences" ) { FieldName = "MaxOccurrences", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the recurrence choice.
      /// </summary>
      /// <value>The recurrence choice.</value>
      public readonly static PropertyInfo<RecurrenceChoice> RecurrenceChoice =
          RegisterProperty<RecurrenceChoice>( typeof( TimeSlot ), new PropertyInfo<RecurrenceChoice>( "RecurrenceChoice", "RecurrenceChoice" ) { FieldName = "RecurrenceChoice", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the daily choice.
      /// </summary>
      /// <value>The daily choice.</value>
      public readonly static PropertyInfo<DailyChoice> DailyChoice =
          RegisterProperty<DailyChoice>( typeof( TimeSlot ), new PropertyInfo<DailyChoice>( "DailyChoice", "DailyChoice" ) { FieldName = "DailyChoice", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the daily every nth day.
      /// </summary>
      /// <value>The daily every nth day.</value>
      public readonly static PropertyInfo<Int32> DailyEveryNthDay =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "DailyEveryNthDay", "DailyEveryNthDay" ) { FieldName = "DailyEveryNthDay", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the weekly every nth week.
      /// </summary>
      /// <value>The weekly every nth week.</value>
      public readonly static PropertyInfo<Int32> WeeklyEveryNthWeek =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "WeeklyEveryNthWeek", "WeeklyEveryNthWeek" ) { FieldName = "WeeklyEveryNthWeek", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the monthly choice.
      /// </summary>
      /// <value>The monthly choice.</value>
      public readonly static PropertyInfo<MonthlyChoice> MonthlyChoice =
          RegisterProperty<MonthlyChoice>( typeof( TimeSlot ), new PropertyInfo<MonthlyChoice>( "MonthlyChoice", "MonthlyChoice" ) { FieldName = "MonthlyChoice", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the monthly every nth month.
      /// </summary>
      /// <value>The monthly every nth month.</value>
      public readonly static PropertyInfo<Int32> MonthlyEveryNthMonth =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "MonthlyEveryNthMonth", "MonthlyEveryNthMonth" ) { FieldName = "MonthlyEveryNthMonth", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the monthly day.
      /// </summary>
      /// <value>The monthly day.</value>
      public readonly static PropertyInfo<Int32> MonthlyDay =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "MonthlyDay", "MonthlyDay" ) { FieldName = "MonthlyDay", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the monthly nth occurrence.
      /// </summary>
      /// <value>The monthly nth occurrence.</value>
      public readonly static PropertyInfo<NthOccurrence> MonthlyNthOccurrence =
          RegisterProperty<NthOccurrence>( typeof( TimeSlot ), new PropertyInfo<NthOccurrence>( "MonthlyNthOccurrence", "MonthlyNthOccurrence", NthOccurrence.First ) { FieldName = "MonthlyNthOccurrence", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the monthly day type.
      /// </summary>
      /// <value>The monthly day type.</value>
      public readonly static PropertyInfo<DayOfWeek> MonthlyDayOfWeek =
          RegisterProperty<DayOfWeek>( typeof( TimeSlot ), new PropertyInfo<DayOfWeek>( "MonthlyDayOfWeek", "MonthlyDayOfWeek" ) { FieldName = "MonthlyDayOfWeek", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the monthly day occurrence.
      /// </summary>
      /// <value>The monthly day occurrence.</value>
      public readonly static PropertyInfo<WeekDayOccurrence> MonthlyDayOccurrence =
          RegisterProperty<WeekDayOccurrence>( typeof( TimeSlot ), new PropertyInfo<WeekDayOccurrence>( "MonthlyDayOccurrence", "MonthlyDayOccurrence" ) { FieldName = "MonthlyDayOccurrence", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the type of the monthly week day.
      /// </summary>
      /// <value>The type of the monthly week day.</value>
      public readonly static PropertyInfo<WeekDayType> MonthlyWeekDayType =
          RegisterProperty<WeekDayType>( typeof( TimeSlot ), new PropertyInfo<WeekDayType>( "MonthlyWeekDayType", "MonthlyWeekDayType" ) { FieldName = "MonthlyWeekDayType", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the yearly choice.
      /// </summary>
      /// <value>The yearly choice.</value>
      public readonly static PropertyInfo<YearlyChoice> YearlyChoice =
          RegisterProperty<YearlyChoice>( typeof( TimeSlot ), new PropertyInfo<YearlyChoice>( "YearlyChoice", "YearlyChoice" ) { FieldName = "YearlyChoice", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the yearly every nth year.
      /// </summary>
      /// <value>The yearly every nth year.</value>
      public readonly static PropertyInfo<Int32> YearlyEveryNthYear =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "YearlyEveryNthYear", "YearlyEveryNthYear" ) { FieldName = "YearlyEveryNthYear", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the yearly day month.
      /// </summary>
      /// <value>The yearly day month.</value>
      public readonly static PropertyInfo<Int32> YearlyDayMonth =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "YearlyDayMonth", "YearlyDayMonth" ) { FieldName = "YearlyDayMonth", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the yearly day.
      /// </summary>
      /// <value>The yearly day.</value>
      public readonly static PropertyInfo<Int32> YearlyDay =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "YearlyDay", "YearlyDay" ) { FieldName = "YearlyDay", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the yearly day of week month.
      /// </summary>
      /// <value>The yearly day of week month.</value>
      public readonly static PropertyInfo<Int32> YearlyDayOfWeekMonth =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "YearlyDayOfWeekMonth", "YearlyDayOfWeekMonth" ) { FieldName = "YearlyDayOfWeekMonth", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the yearly nth occurrence.
      /// </summary>
      /// <value>The yearly nth occurrence.</value>
      public readonly static PropertyInfo<NthOccurrence> YearlyNthOccurrence =
          RegisterProperty<NthOccurrence>( typeof( TimeSlot ), new PropertyInfo<NthOccurrence>( "YearlyNthOccurrence", "YearlyNthOccurrence", NthOccurrence.First ) { FieldName = "YearlyNthOccurrence", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the yearly day of week.
      /// </summary>
      /// <value>The yearly day of week.</value>
      public readonly static PropertyInfo<DayOfWeek> YearlyDayOfWeek =
          RegisterProperty<DayOfWeek>( typeof( TimeSlot ), new PropertyInfo<DayOfWeek>( "YearlyDayOfWeek", "YearlyDayOfWeek" ) { FieldName = "YearlyDayOfWeek", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the yearly day occurrence.
      /// </summary>
      /// <value>The yearly day occurrence.</value>
      public readonly static PropertyInfo<WeekDayOccurrence> YearlyDayOccurrence =
          RegisterProperty<WeekDayOccurrence>( typeof( TimeSlot ), new PropertyInfo<WeekDayOccurrence>( "YearlyDayOccurrence", "YearlyDayOccurrence" ) { FieldName = "YearlyDayOccurrence", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the yearly week day month.
      /// </summary>
      /// <value>The yearly week day month.</value>
      public readonly static PropertyInfo<Int32> YearlyWeekDayMonth =
          RegisterProperty<Int32>( typeof( TimeSlot ), new PropertyInfo<Int32>( "YearlyWeekDayMonth", "YearlyWeekDayMonth" ) { FieldName = "YearlyWeekDayMonth", FieldType = typeof( Int32 ) } );

      /// <summary>
      /// Gets the type of the yearly week day.
      /// </summary>
      /// <value>The type of the yearly week day.</value>
      public readonly static PropertyInfo<WeekDayType> YearlyWeekDayType =
          RegisterProperty<WeekDayType>( typeof( TimeSlot ), new PropertyInfo<WeekDayType>( "YearlyWeekDayType", "YearlyWeekDayType" ) { FieldName = "YearlyWeekDayType", FieldType = typeof( int ) } );

      /// <summary>
      /// Gets the use as default.
      /// </summary>
      /// <value>The use as default.</value>
      public readonly static PropertyInfo<Boolean> UseAsDefault =
          RegisterProperty<Boolean>( typeof( TimeSlot ), new PropertyInfo<Boolean>( "UseAsDefault", "UseAsDefault" ) { FieldName = "UseAsDefault", FieldType = typeof( Boolean ) } );

      #endregion

      #region internal PropertyInfos
      /// <summary>
      /// Gets the days of week.
      /// </summary>
      /// <value>The days of week.</value>
      public readonly static PropertyInfo<BitArray> DaysOfWeek =
          RegisterProperty<BitArray>( typeof( TimeSlot ), new PropertyInfo<BitArray>( "DaysOfWeek", "DaysOfWeek", new BitArray( 0 ) ) { FieldName = "DaysOfWeek", FieldType = typeof( byte ) } );

      /// <summary>
      /// Gets the duration.
      /// </summary>
      /// <value>The duration.</value>
      public readonly static PropertyInfo<TimeSpan> Duration =
          RegisterProperty<TimeSpan>( typeof( TimeSlot ), new PropertyInfo<TimeSpan>( "Duration", "Duration" ) { FieldName = "Duration", FieldType = typeof( long ) } );

      #endregion
      #region Protected Base PropertyInfos (only name really needed here)
      /// <summary>
      /// Gets the name.
      /// </summary>
      /// <value>The name.</value>
      public readonly static PropertyInfo<string> Name =
          RegisterProperty<string>( typeof( TimeSlot ), new PropertyInfo<string>( "Name", ResourceProperties.Resources.Name, string.Empty ) { FieldName = "Name", FieldType = typeof( string ) } );

      /// <summary>
      /// Gets the created.
      /// </summary>
      /// <value>The created.</value>
      public readonly static PropertyInfo<DateTime> Created =
          RegisterProperty<DateTime>( typeof( TimeSlot ), new PropertyInfo<DateTime>( "Created", ResourceProperties.Resources.Created, DateTime.MinValue ) { FieldName = "CreatedOn", FieldType = typeof( DateTime ) } );

      /// <summary>
      /// Gets the last modified.
      /// </summary>
      /// <value>The last modified.</value>
      public readonly static PropertyInfo<DateTime> LastModified =
          RegisterProperty<DateTime>( typeof( TimeSlot ), new PropertyInfo<DateTime>( "LastModified", ResourceProperties.Resources.LastModified, DateTime.MinValue ) { FieldName = "ModifiedOn", FieldType = typeof( DateTime ) } );

      /// <summary>
      /// Gets the created by.
      /// </summary>
      /// <value>The created by.</value>
      public readonly static PropertyInfo<string> CreatedBy =
          RegisterProperty<string>( typeof( TimeSlot ), new PropertyInfo<string>( "CreatedBy", ResourceProperties.Resources.CreatedBy, string.Empty ) { FieldName = "CreatedBy", FieldType = typeof( string ) } );

      /// <summary>
      /// Gets the last modified by.
      /// </summary>
      /// <value>The last modified by.</value>
      public readonly static PropertyInfo<string> LastModifiedBy =
          RegisterProperty<string>( typeof( TimeSlot ), new PropertyInfo<string>( "LastModifiedBy", ResourceProperties.Resources.LastModifiedBy, string.Empty ) { FieldName = "ModifiedBy", FieldType = typeof( string ) } );

      /// <summary>
      /// Gets the Site ID.
      /// </summary>
      /// <value>The Site ID.</value>
      public readonly static PropertyInfo<Guid> SiteRefId =
          RegisterProperty<Guid>( typeof( TimeSlot ), new PropertyInfo<Guid>( "SiteRefId", ResourceProperties.Resources.SiteRefId, Guid.Empty ) { FieldName = "", FieldType = typeof( Guid ) } );
      #endregion

      #region Public Methods
      /// <summary>
      /// Gets the property info by its name.
      /// </summary>
      /// <param name="propertyName">Name of the property.</param>
      public static IPropertyInfo GetBy( string propertyName )
      {
        // Uses the Dictionary indexer, so an unknown property name throws KeyNotFoundException.
        return GetAll()[propertyName];
      }

      private readonly static object lLookupSync = new object();
      private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

      /// <summary>
      /// Returns a dictionary of IPropertyInfos by property name
      /// </summary>
      public static IDictionary<string, IPropertyInfo> GetAll()
      {
        // The lookup is built once, under the lock, and the same dictionary is returned on every
        // later call.
        lock ( lLookupSync )
        {
          if ( mPropInfoLookup == null )
          {
            mPropInfoLookup = new System.Collections.Generic.Dictionary<string, IPropertyInfo>();

            Local.FieldManager.GetRegisteredProperties().ForEach(
              aInfo =>
              {
                // The indexer assignment lets a later registration with the same name overwrite an
                // earlier one instead of throwing.
                mPropInfoLookup[aInfo.Name] = aInfo;
              } );
          }
        }

        return mPropInfoLookup;
      }
      #endregion
    }
    #endregion
  }
}
