/*
 * Maps rows of tblCCS_BreakType to BreakType entities and gathers them in BreakTypeCollection. The
 * static constructor sets the table name, copies the Name and ID column names onto the base Entity
 * property set, and registers tick conversions so that each TimeSpan setting is stored as an Int64
 * column. Rows arrive through the IQueryResult constructor and LoadFields, and values leave
 * through AdditionalParams; both are keyed by the PropertyInfo objects declared in the nested
 * Properties class. Properties also builds a name-to-PropertyInfo lookup once, from a lazily
 * created private instance, and serves it to GetBy and GetAll.
 */
using System;
using System.Diagnostics.Contracts;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Core;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Break type entity whose timing settings are TimeSpan values in private fields, plus two
    /// flags. The audit properties are overridden only to attach empty column metadata. Name and ID
    /// are kept by the base Entity.
    /// </summary>
    [Serializable()]
	public class BreakType : Entity<BreakType>
	{
		/// <summary>
		/// Runs once, before BreakType is first used. Its first touch of Properties also runs the
		/// RegisterProperty field initializers there, so each PropertyInfo exists before Initialize
		/// and the Register calls read it.
		/// </summary>
		static BreakType()
		{
            // Both the base entity and BreakTypeCollection.TableName read this name.
            SetTableName("tblCCS_BreakType");

            // Copies DisplayName and BreakTypeID onto Entity<BreakType>.Properties. Without this
            // step the base Name and ID would keep the column names the base class gives them.
            Properties.Initialize();
            
            // One shared converter instance. Each Register call below pairs a TimeSpan property
            // with an Int64 column, taking a forward lambda that yields Ticks and TicksToTimespan
            // for the way back.
            PropertyConverter converter = PropertyConverter.GetInstance();

            // Worked example: a 15 minute Duration is 900 seconds at 10,000,000 ticks per second,
            // so 9,000,000,000 is the Int64 value. Each of the five TimeSpan properties that
            // Properties declares with FieldType Int64 has exactly one such registration in this
            // constructor.
            converter.Register<TimeSpan, Int64>(Properties.Duration,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            converter.Register<TimeSpan, Int64>(Properties.TimeWorkedToQualify,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            converter.Register<TimeSpan, Int64>(Properties.MinimumStartFromShiftStart,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            converter.Register<TimeSpan, Int64>(Properties.MaximumEndFromShiftStart,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            converter.Register<TimeSpan, Int64>(Properties.MinimumTimeBeforeEndOfShift,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

        }
        /// <summary>
        ///  Default Construtor. This contructor is used internally for creating empty object.
        /// </summary>
        private BreakType()
        {; }


        /// <summary>
        /// Constructor to be used internally for tying an instance to a known ID.
        /// </summary>
        /// <param name="id"></param>
        internal BreakType(Guid id) : base(id)
        {;}

        /// <summary>
        ///  Constructor to be used internally. It contructs an instance based on the
        ///  information provided using IQueryResult.
        /// </summary>
        /// <param name="aResult">IQueryResult from which the object would be hydrated</param>
        /// <param name="aIsChild">indicated whether it is a child or something.</param>
        public BreakType(IQueryResult aResult, Boolean aIsChild) : base(aResult, aIsChild)
        {; }

        /// <summary>
        /// Shared property that provides access to an empty BusinessObject for use in caller. 
        /// </summary>
        public static BreakType EmptyBreakType
        {
            // Each read builds a new instance with the private constructor, so two callers never
            // receive the same empty object.
            get
            {
                return new BreakType();
            }
        }

        #region Properties

        ///Date Created.
        [PropertyMetadata("")]
        public override DateTime Created
        {
            // The empty metadata name matches the empty FieldName of Properties.Created, and the
            // accessors only pass through to the base. LastModified, CreatedBy and LastModifiedBy
            // below follow the same pattern.
            get
            {
                return base.Created;
            }

            set
            {
                base.Created = value;
            }
        }

        ///Last Modified
        [PropertyMetadata("")]
        public override DateTime LastModified
        {
            get
            {
                return base.LastModified;
            }

            set
            {
                base.LastModified = value;
            }
        }

 

        ///Created By
        [PropertyMetadata("")]
        public override String CreatedBy
        {
            get
            {
                return base.CreatedBy;
            }

            set
            {
                base.CreatedBy = value;
            }
        }

        ///Last Modified By
        [PropertyMetadata("")]
        public override String LastModifiedBy
        {
            get
            {
                return base.LastModifiedBy;
            }

            set
            {
                base.LastModifiedBy = value;
            }
        }


        ///ID
        [PropertyMetadata("BreakTypeID")]
        public override Guid ID
        {
            // Read-only here. The BreakTypeID metadata matches Properties.ID, whose FieldName
            // Initialize copies to the base ID.
            get { return base.ID;}
        }

        ///Name 
        [PropertyMetadata("DisplayName")]
        public override String Name
        {
            // Maps to DisplayName. ConstraintValues also returns this value alongside the table
            // name.
            get { return base.Name; }
            set {base.Name = value;}
        }

        ///Duration
        private TimeSpan mDuration;
        /// <summary>
        /// FieldType Int64 matches the tick conversion registered for Duration in the static
        /// constructor, while the property itself stays a TimeSpan.
        /// </summary>
        [PropertyMetadata("Duration", FieldType = typeof(Int64))]
        public TimeSpan Duration
        {
            get { return mDuration; }
            // Setters go through SetPropertyValue with the matching PropertyInfo. LoadFields, by
            // contrast, writes the backing fields directly when an entity is filled from a query
            // result.
            set { SetPropertyValue(ref mDuration, value, Properties.Duration); }
        }

        ///Is Paid
        private Boolean mIsPaid;
        [PropertyMetadata("IsPaid")]
        public Boolean IsPaid
        {
            get { return mIsPaid; }
            set { SetPropertyValue(ref mIsPaid, value, Properties.IsPaid); }
        }

        ///Is Fixed
        private Boolean mIsFixed;
        [PropertyMetadata("IsFixed")]
        public Boolean IsFixed
        {
            get { return mIsFixed; }
            set { SetPropertyValue(ref mIsFixed, value, Properties.IsFixed); }
        }

        ///Time Worked To Qualify for "Fixed Time" 
        private TimeSpan mTimeWorkedToQualify;
        /// <summary>
        /// Stored as Int64 ticks, like Duration. A value of 4 hours is written as 144,000,000,000.
        /// </summary>
        [PropertyMetadata("TimeWorkedToQualify", FieldType = typeof(Int64))]
        public TimeSpan TimeWorkedToQualify
        {
            get { return mTimeWorkedToQualify; }
            set { SetPropertyValue(ref mTimeWorkedToQualify, value, Properties.TimeWorkedToQualify); }
        }

        ///Minimum Time Before End Of Shift for "Fixed Time" 
        private TimeSpan mMinimumTimeBeforeEndOfShift;
        [PropertyMetadata(
            "MinimumTimeBeforeEndOfShift",
            FieldType = typeof(Int64))]
        public TimeSpan MinimumTimeBeforeEndOfShift
        {
            get { return mMinimumTimeBeforeEndOfShift; }
            set { SetPropertyValue(ref mMinimumTimeBeforeEndOfShift, value, Properties.MinimumTimeBeforeEndOfShift); }
        }

        ///Minimum Start From Shift Start for "Optional Time". How long after the shift begins (min) for the break to be earned
        private TimeSpan mMinimumStartFromShiftStart;
        [PropertyMetadata(
            "MinimumStartFromShiftStart",
             FieldType = typeof(Int64))]
        public TimeSpan MinimumStartFromShiftStart
        {
            get { return mMinimumStartFromShiftStart; }
            set { SetPropertyValue(ref mMinimumStartFromShiftStart, value, Properties.MinimumStartFromShiftStart); }

        }

        ///Maximum End From Shift Start for "Optional Time".
        private TimeSpan mMaximumEndFromShiftStart;
        [PropertyMetadata(
            "MaximumEndFromShiftStart",
             FieldType = typeof(Int64))]
        public TimeSpan MaximumEndFromShiftStart
        {
            get { return mMaximumEndFromShiftStart; }
            set { SetPropertyValue(ref mMaximumEndFromShiftStart, value, Properties.MaximumEndFromShiftStart); }
        }


        /// <summary>
        /// Metadata that specifies if a class supports the persistence of Last Modified information.
        /// If not specified, it defaults to the internal implementation which is to check whether
        /// a lastmodified property exists or not.
        /// </summary>
        /// <returns></returns>
        protected override bool SupportsLastModified()
        {
            // Properties.LastModified has FieldName "", so IsNullOrEmpty is true and this returns
            // false. Giving that property a column name would turn the result to true.
            return (!string.IsNullOrEmpty(Properties.LastModified.FieldName));
        }

        #endregion

        #region Methods
        /// <summary>
        /// No rules are added, so no property of BreakType gets a business rule from this class.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        protected override string[] ConstraintValues()
        {
            // Returns the table name and the current Name as constraint values. The base class
            // decides how they are compared or checked.
            return new String[] {TableName, Name };
        }        

        /// <summary>
        /// Reads the seven type-specific columns into the backing fields by their PropertyInfo.
        /// Name and ID are not read here. The five TimeSpan fields are requested as TimeSpan
        /// although their columns are Int64, the pairing that the static constructor's converter
        /// registrations cover.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mDuration = aQueryResult.GetField<TimeSpan>(Properties.Duration);
            mIsPaid = aQueryResult.GetField<Boolean>(Properties.IsPaid);
            mTimeWorkedToQualify = aQueryResult.GetField<TimeSpan>(
                Properties.TimeWorkedToQualify);
            mMinimumStartFromShiftStart = aQueryResult.GetField<TimeSpan>(
                Properties.MinimumStartFromShiftStart);
            mMaximumEndFromShiftStart = aQueryResult.GetField<TimeSpan>(
                Properties.MaximumEndFromShiftStart);
            mMinimumTimeBeforeEndOfShift = aQueryResult.GetField<TimeSpan>(
                Properties.MinimumTimeBeforeEndOfShift);
            mIsFixed = aQueryResult.GetField<Boolean>(Properties.IsFixed);
            
        }

        /// <summary>
        /// Adds the same seven type-specific values as parameters keyed by PropertyInfo; Name and
        /// ID are not added here. A new stored property needs an entry both here and in LoadFields,
        /// or it is either never saved or never loaded.
        /// </summary>
        protected override void AdditionalParams(IDictionary<String, object> aParams)
        {
            AddParamTo(aParams, Properties.Duration, Duration);
            AddParamTo(aParams, Properties.IsPaid, IsPaid);            
            AddParamTo(aParams, Properties.TimeWorkedToQualify, TimeWorkedToQualify);
            AddParamTo(aParams, Properties.MinimumStartFromShiftStart,
                MinimumStartFromShiftStart);
            AddParamTo(aParams, Properties.MaximumEndFromShiftStart,
                MaximumEndFromShiftStart);            
            AddParamTo(aParams, Properties.MinimumTimeBeforeEndOfShift, MinimumTimeBeforeEndOfShift);
            AddParamTo(aParams, Properties.IsFixed, IsFixed);
        }
        #endregion

        #region Property Class
        /// <summary>
        /// Holds the PropertyInfo registrations that give each property its display name, default,
        /// column name and storage type, plus a name lookup built once on demand.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily creates one private BreakType. GetAll uses its FieldManager to list the
            /// registered properties.
            /// </summary>
            static BreakType Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new BreakType();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Backing instance for Local; null until Local is first read.
            /// </summary>
            static BreakType local;        
            /// <summary>
            /// Stays null until the first GetAll call, which fills it. Later calls reuse it.
            /// </summary>
            static IDictionary<String, IPropertyInfo> mPropInfoLookup = null;
            /// <summary>
            /// sync guards the creation of local, while lLookupSync guards the building of
            /// mPropInfoLookup.
            /// </summary>
            static Object sync = new object();
            static Object lLookupSync = new Object();

            #region Common Properties
            /// <summary>
            /// FieldName "" gives this audit property no column. LastModified, CreatedBy and
            /// LastModifiedBy are registered the same way.
            /// </summary>
            public static PropertyInfo<DateTime> Created =
                RegisterProperty<DateTime>(typeof(BreakType), new PropertyInfo<DateTime>(
                                            "Created",
                                            Resources.Created,
                                            default(DateTime),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(DateTime)
                                            });
           
            /// <summary>
            /// This empty FieldName is the one SupportsLastModified tests.
            /// </summary>
            public static PropertyInfo<DateTime> LastModified =
                RegisterProperty<DateTime>(typeof(BreakType), new PropertyInfo<DateTime>(
                                            "LastModified",
                                            Resources.LastModified,
                                            default(DateTime),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(DateTime)
                                            });
           
            public static PropertyInfo<String> CreatedBy =
                RegisterProperty<String>(typeof(BreakType), new PropertyInfo<String>(
                                            "CreatedBy",
                                            Resources.CreatedBy,
                                            String.Empty,
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(String)
                                            });
           
            public static PropertyInfo<String> LastModifiedBy =
                RegisterProperty<String>(typeof(BreakType), new PropertyInfo<String>(
                                                "LastModifiedBy",
                                                Resources.LastModifiedBy,
                                                String.Empty,
                                                RelationshipTypes.Child)
                                                {
                                                    FieldName="",
                                                    FieldType=typeof(String)
                                                });

          
            #endregion

            #region Type Specific Properties
            /// <summary>
            /// BreakTypeID is the key column; Initialize copies this FieldName onto the base ID
            /// property.
            /// </summary>
            public static PropertyInfo<Guid> ID =
                RegisterProperty<Guid>(typeof(BreakType), new PropertyInfo<Guid>(
                                                "ID",
                                                "ID",
                                                default(Guid),
                                                RelationshipTypes.Child)
                                                {
                                                    FieldName="BreakTypeID",
                                                    FieldType=typeof(Guid)
                                                });

            /// <summary>
            /// Initialize copies DisplayName onto the base Name property.
            /// </summary>
            public static PropertyInfo<String> Name =
            RegisterProperty<String>(typeof(BreakType), new PropertyInfo<String>("Name",
                                                Resources.DisplayName,
                                                String.Empty,
                                                RelationshipTypes.Child)
                                                {
                                                    FieldName="DisplayName",
                                                    FieldType=typeof(String)
                                                });

            /// <summary>
            /// TimeSpan in code, Int64 in storage. This FieldType must agree with the Int64 type in
            /// the Duration registration in the static constructor.
            /// </summary>
            public static PropertyInfo<TimeSpan> Duration =
                RegisterProperty<TimeSpan>(typeof(BreakType), new PropertyInfo<TimeSpan>(
                                                "Duration",
                                                "Duration",
                                                default(TimeSpan),
                                                RelationshipTypes.Child)
                                                {
                                                    FieldName="Duration",
                                                    FieldType=typeof(Int64)
                                                });

            public static PropertyInfo<Boolean> IsPaid =
                RegisterProperty<Boolean>(typeof(BreakType), new PropertyInfo<Boolean>(
                                            "IsPaid",
                                            Resources.IsPaid,
                                            false,
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="IsPaid",
                                                FieldType=typeof(Boolean)
                                            });

            public static PropertyInfo<Boolean> IsFixed =
                RegisterProperty<Boolean>(typeof(BreakType), new PropertyInfo<Boolean>(
                                            "IsFixed",
                                            "IsFixed",
                                            false,
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="IsFixed",
                                                FieldType=typeof(Boolean)
                                            });

            public static PropertyInfo<TimeSpan> TimeWorkedToQualify =
                RegisterProperty<TimeSpan>(typeof(BreakType), new PropertyInfo<TimeSpan>(
                                            "TimeWorkedToQualify",
                                            "TimeWorkedToQualify",
                                            default(TimeSpan),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="TimeWorkedToQualify",
                                                FieldType=typeof(Int64)
                                            });

            public static PropertyInfo<TimeSpan> MinimumTimeBeforeEndOfShift =
                RegisterProperty<TimeSpan>(typeof(BreakType), new PropertyInfo<TimeSpan>(
                                            "MinimumTimeBeforeEndOfShift",
                                            "MinimumTimeBeforeEndOfShift",
                                            default(TimeSpan),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="MinimumTimeBeforeEndOfShift",
                                                FieldType=typeof(Int64)
                                            });

            public static PropertyInfo<TimeSpan> MinimumStartFromShiftStart =
                RegisterProperty<TimeSpan>(typeof(BreakType), new PropertyInfo<TimeSpan>(
                                            "MinimumStartFromShiftStart",
                                            "MinimumStartFromShiftStart",
                                            default(TimeSpan),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="MinimumStartFromShiftStart",
                                                FieldType=typeof(Int64)
                                            });

            public static PropertyInfo<TimeSpan> MaximumEndFromShiftStart =
                RegisterProperty<TimeSpan>(typeof(BreakType), new PropertyInfo<TimeSpan>(
                                            "MaximumEndFromShiftStart",
                                            "MaximumEndFromShiftStart",
                                            default(TimeSpan),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="MaximumEndFromShiftStart",
                                                FieldType=typeof(Int64)
                                            });

            public static PropertyInfo<Guid> SiteRefId =
                RegisterProperty<Guid>(typeof(BreakType), new PropertyInfo<Guid>(
                                            "SiteRefId",
                                            Resources.SiteRefId,
                                            default(Guid),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(Guid)
                                            });

            #endregion

            /// <summary>
            /// Called from the static constructor. It overwrites the FieldName of the base
            /// Entity&lt;BreakType&gt; Name and ID with DisplayName and BreakTypeID, so the base
            /// entity's Name and ID map to those columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<BreakType>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<BreakType>.Properties.ID.FieldName = Properties.ID.FieldName;
            }

            /// <summary>
            /// Method to fetch a IPropertyInfo Interface given, a property name.
            /// </summary>
            /// <param name="propertyName">property for which a propertyinfo interface is required</param>
            /// <exception cref="KeyNotFoundException"> if property name is 
            /// invalid, a key not found exception would be thrown.</exception>
            /// <returns>IPropertyInfo Matching the property name. </returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // The lookup is a Dictionary with the default comparer, so keys match
                // case-sensitively: "Duration" finds Properties.Duration, "duration" throws. A
                // null name makes the indexer throw ArgumentNullException.
                IDictionary<string, IPropertyInfo> properties = GetAll();
                return properties[propertyName];
                
            }

            /// <summary>
            /// Method to fetch a dictionary of IPropertyInfo Interface, a property name is the key. It utilizes singletons.
            /// </summary>
            /// <returns>Dictionary of IPropertyInfo keyed by property name. </returns>
            public static IDictionary<string,IPropertyInfo> GetAll()
            {
                // Both the null check and the build run under lLookupSync, so two first callers
                // cannot both build and assign a lookup.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                       
                        // Reading Local here creates the private instance on first use. Its
                        // FieldManager supplies every property registered for BreakType.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => {
                            
                                // Indexer assignment means a repeated name keeps the last
                                // PropertyInfo instead of throwing, as Add would.
                                mPropInfoLookup[aInfo.Name] = aInfo;
                            });
                    }
                   
                }
                // Every caller receives this same dictionary instance rather than a copy.
                return mPropInfoLookup;
            }
        }
        #endregion
    }

    #region Collection Class
    /// <summary>
    /// Collection of BreakType entities. The IDataReader constructor is private and is reached
    /// through the internal Get factory.
    /// </summary>
    [Serializable()]
    public class BreakTypeCollection : EntityCollection<BreakTypeCollection, BreakType>
    {
        internal static BreakTypeCollection Get(System.Data.IDataReader aDataReader)
        {
            return new BreakTypeCollection(aDataReader);
        }

        public BreakTypeCollection() { }

        private BreakTypeCollection(System.Data.IDataReader aDataReader) : base (aDataReader) { }

        protected override string TableName
        {
            get
            {
                // Shares the table name that SetTableName sets in BreakType's static constructor.
                return Entity<BreakType>.TableName;
            }
        }
    }
    #endregion
}
