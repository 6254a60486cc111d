/*
 * Represents one charge band of a call-accounting rate. Each band holds a time slot reference, a
 * rate reference, and a two-part tariff: a first cost for the first interval, then a subsequent
 * cost for each later interval. The nested Properties class registers every property with its
 * column. The static constructor binds the table and stores the two intervals as whole seconds.
 * CostPerMinute and CostInterval are derived views that only exist while both intervals (and, for
 * the price, both costs) are equal; setting them rewrites the stored fields together. The resolved
 * time slot is cached and rebuilt lazily from TimeSlotRefId.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Data.SqlClient;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.CCS;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class ChargeBand : Entity<ChargeBand>
    {
        /// <summary>
        /// Default length of both cost intervals for a new band, and the unit for every per-minute
        /// conversion.
        /// </summary>
        private readonly static TimeSpan cOneMinute = TimeSpan.FromMinutes( 1 );

        /// <summary>
        /// Each entry pairs a property with its column name and stored type; the two TimeSpan
        /// intervals are stored as int columns, and Name and SiteRefId are registered with an empty
        /// column name.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Instance created only to reach FieldManager for the list of registered properties.
            /// </summary>
            private static ChargeBand local = null;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;
            private static object sync = new object();
            private static object lLookupSync = new object();

            public static PropertyInfo<string> Name = RegisterProperty<string>( typeof( ChargeBand ), new PropertyInfo<string>( "Name", Resources.Name, string.Empty, RelationshipTypes.Child ) { FieldName = "", FieldType = typeof( string ) } );
            public static PropertyInfo<Guid> TimeSlotRefId = RegisterProperty<Guid>( typeof( ChargeBand ), new PropertyInfo<Guid>( "TimeSlotRefId", "TimeSlotRefId", default( Guid ), RelationshipTypes.Child ) { FieldName = "FKTimeSlot", FieldType = typeof( Guid ) } );
            public static PropertyInfo<Guid> RateRefId = RegisterProperty<Guid>( typeof( ChargeBand ), new PropertyInfo<Guid>( "RateRefId", "RateRefId", default( Guid ), RelationshipTypes.Child ) { FieldName = "FKRate", FieldType = typeof( Guid ) } );
            public static PropertyInfo<decimal> FirstCost = RegisterProperty<decimal>( typeof( ChargeBand ), new PropertyInfo<decimal>( "FirstCost", Resources.FirstCost, decimal.Zero, RelationshipTypes.Child ) { FieldName = "FirstCost", FieldType = typeof( decimal ) } );
            public static PropertyInfo<TimeSpan> FirstCostInterval = RegisterProperty<TimeSpan>( typeof( ChargeBand ), new PropertyInfo<TimeSpan>( "FirstCostInterval", Resources.FirstCostInterval, default( TimeSpan ), RelationshipTypes.Child ) { FieldName = "FirstCostIntervalSeconds", FieldType = typeof( int ) } );
            public static PropertyInfo<decimal> SubsequentCostIncrement = RegisterProperty<decimal>( typeof( ChargeBand ), new PropertyInfo<decimal>( "SubsequentCostIncrement", Resources.SubsequentCostIncrement, decimal.Zero, RelationshipTypes.Child ) { FieldName = "SubsequentCost", FieldType = typeof( decimal ) } );
            public static PropertyInfo<TimeSpan> SubsequentCostInterval = RegisterProperty<TimeSpan>( typeof( ChargeBand ), new PropertyInfo<TimeSpan>( "SubsequentCostInterval", Resources.SubsequentCostInterval, default( TimeSpan ), RelationshipTypes.Child ) { FieldName = "SubsequentCostIntervalSeconds", FieldType = typeof( int ) } );

            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>( typeof( ChargeBand ), new PropertyInfo<Guid>( "ID", "ID", default( Guid ), RelationshipTypes.Child ) { FieldName = "Pkey", FieldType = typeof( Guid ) } );
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>( typeof( ChargeBand ), new PropertyInfo<DateTime>( "Created", Resources.Created, default( DateTime ), RelationshipTypes.Child ) { FieldName = "CreatedOn", FieldType = typeof( DateTime ) } );
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>( typeof( ChargeBand ), new PropertyInfo<DateTime>( "LastModified", Resources.LastModified, default( DateTime ), RelationshipTypes.Child ) { FieldName = "ModifiedOn", FieldType = typeof( DateTime ) } );
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>( typeof( ChargeBand ), new PropertyInfo<string>( "CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child ) { FieldName = "CreatedBy", FieldType = typeof( string ) } );
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>( typeof( ChargeBand ), new PropertyInfo<string>( "LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child ) { FieldName = "ModifiedBy", FieldType = typeof( string ) } );
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>( typeof( ChargeBand ), new PropertyInfo<Guid>( "SiteRefId", Resources.SiteRefId, default( Guid ), RelationshipTypes.Child ) { FieldName = "", FieldType = typeof( Guid ) } );

            private static ChargeBand Local
            {
                get
                {
                    if ( local == null )
                    {
                        lock ( sync )
                        {
                            local = new ChargeBand();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies this table's Name and ID column names into the base Entity registry so shared
            /// base code uses them; called once from the static constructor.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ChargeBand>.Properties.Name.FieldName = Name.FieldName;
                Entity<ChargeBand>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// An unknown name makes the Dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy( string propertyName )
            {
                return GetAll()[ propertyName ];
            }

            /// <summary>
            /// Builds the name-to-property dictionary on first call, under lLookupSync, from the
            /// properties registered on Local; later calls return the same cached dictionary.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock ( lLookupSync )
                {
                    if ( mPropInfoLookup == null )
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach( aInfo => mPropInfoLookup[ aInfo.Name ] = aInfo );
                    }
                }
                return mPropInfoLookup;
            }
        }

        /// <summary>
        /// Cached slot built from TimeSlotRefId; it is excluded from serialization and undo, so
        /// after deserializing it is null and GetTimeSlot rebuilds it.
        /// </summary>
        [NonSerialized, NotUndoable]
        private ITimeSlot mTimeSlot = null;
        private Guid mTimeSlotRefId;
        private decimal mFirstCost;
        /// <summary>
        /// New bands start with one-minute intervals; LoadFields overwrites these with the stored
        /// values.
        /// </summary>
        private TimeSpan mFirstCostInterval = cOneMinute;
        private decimal mSubsequentCostIncrement;
        private TimeSpan mSubsequentCostInterval = cOneMinute;
        private Guid mRateRefId;

        /// <summary>
        /// Registers converters between the TimeSpan intervals and their int second columns; the
        /// cast truncates, so an interval of 90.7 seconds is stored as 90.
        /// </summary>
        static ChargeBand()
        {
            SetTableName( "tblConfig_CA_ChargeBand" );
            Properties.Initialize();

            PropertyConverter converter = PropertyConverter.GetInstance();
            converter.Register<TimeSpan, int>( Properties.FirstCostInterval, timeSpan => (int)timeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds( aInt ) );
            converter.Register<TimeSpan, int>( Properties.SubsequentCostInterval, timeSpan => (int)timeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds( aInt ) );
        }

        #region Constructor
        public ChargeBand()
            : this( Guid.NewGuid() )
        { }

        internal ChargeBand( Guid id )
            : base( id )
        { }

        public ChargeBand( IQueryResult aResult, bool aIsChild )
            : base( aResult, aIsChild )
        { }

        /// <summary>
        /// Wraps an already generated slot; GetTimeSlot returns it without any lookup until
        /// TimeSlotRefId is changed.
        /// </summary>
        public ChargeBand( ITimeSlot aAppliesTo )
        {
            mTimeSlot = aAppliesTo;
        }
        #endregion

        /// <summary>
        /// Uses the cached or freshly resolved slot, so a band whose TimeSlot entity is not found
        /// is tested against an EmptyTimeSlot.
        /// </summary>
        public bool IsInTimeSlot( DateTime aDateTime )
        {
            return GetTimeSlot().Contains( aDateTime );
        }

        #region Properties
        [PropertyMetadata( "" )]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        [PropertyMetadata( "FKTimeSlot" )]
        public Guid TimeSlotRefId
        {
            get
            {
                return mTimeSlotRefId;
            }
            set
            {
                // Only a real change drops the cached slot, so the next GetTimeSlot call resolves
                // the new reference.
                if ( mTimeSlotRefId != value )
                {
                    mTimeSlot = null;
                    SetPropertyValue( ref mTimeSlotRefId, value, "TimeSlotRefId" );
                }
            }
        }

        [PropertyMetadata( "FKRate" )]
        public Guid RateRefId
        {
            get
            {
                return mRateRefId;
            }
            set
            {
                SetPropertyValue( ref mRateRefId, value, "RateRefId" );
            }
        }

        /// <summary>
        /// Returns -1 as a marker when the intervals or the two costs differ, since one per-minute
        /// price cannot describe such a band. Otherwise it scales FirstCost by one minute over the
        /// interval: taking TimeUtil.Divide as the quotient of its spans, 0.05 per 30 seconds gives
        /// 0.05 × 2 = 0.10 a minute.
        /// </summary>
        public decimal CostPerMinute
        {
            get
            {
                if ( !HasUniformCosting() )
                {
                    return -1;
                }
                return FirstCost * (decimal)TimeUtil.Divide( cOneMinute, CostInterval );
            }
            set
            {
                SetCostPerMinute( value );
            }
        }

        /// <summary>
        /// Returns a -1 second marker when the two intervals differ, otherwise their shared value.
        /// </summary>
        public TimeSpan CostInterval
        {
            get
            {
                if ( !HasUniformCostInterval() )
                {
                    return TimeSpan.FromSeconds( -1 );
                }

                return FirstCostInterval;
            }
            set
            {
                // The price is read before the intervals change so it can be restored afterwards.
                // For example, 0.05 per 30 seconds (0.10 a minute) moved to a 60-second interval
                // becomes 0.10 per 60 seconds. A -1 marker or a zero price is not restored, so the
                // costs stay as SetCostInterval left them.
                var lCost = CostPerMinute;
                SetCostInterval( value );
                if ( lCost > 0 )
                {
                    CostPerMinute = lCost;
                }
            }
        }


        [PropertyMetadata( "FirstCost" )]
        public decimal FirstCost
        {
            get
            {
                return mFirstCost;
            }
            set
            {
                SetPropertyValue( ref mFirstCost, value, "FirstCost" );
                // Each of the four stored-field setters raises changes for CostInterval and
                // CostPerMinute, because both are derived from these fields.
                NotifyDependantPropetiesChanged();
            }
        }

        /// <summary>
        /// Persisted as whole seconds through the converter registered in the static constructor.
        /// </summary>
        [PropertyMetadata( "FirstCostIntervalSeconds", FieldType = typeof( int ) )]
        public TimeSpan FirstCostInterval
        {
            get
            {
                return mFirstCostInterval;
            }
            set
            {
                SetPropertyValue( ref mFirstCostInterval, value, "FirstCostInterval" );
                NotifyDependantPropetiesChanged();
            }
        }

        [PropertyMetadata( "SubsequentCost" )]
        public decimal SubsequentCostIncrement
        {
            get
            {
                return mSubsequentCostIncrement;
            }
            set
            {
                SetPropertyValue( ref mSubsequentCostIncrement, value, "SubsequentCostIncrement" );
                NotifyDependantPropetiesChanged();
            }
        }

        [PropertyMetadata( "SubsequentCostIntervalSeconds", FieldType = typeof( int ) )]
        public TimeSpan SubsequentCostInterval
        {
            get
            {
                return mSubsequentCostInterval;
            }
            set
            {
                SetPropertyValue( ref mSubsequentCostInterval, value, "SubsequentCostInterval" );
                NotifyDependantPropetiesChanged();
            }
        }
        #endregion

        /// <summary>
        /// Resolves and caches the slot on first use. A missing TimeSlot entity yields an
        /// EmptyTimeSlot, which is cached too, so it is kept until TimeSlotRefId changes.
        /// </summary>
        public ITimeSlot GetTimeSlot()
        {
            if ( mTimeSlot == null )
            {
                var lTimeSlot = GetTimeSlotEntity();
                mTimeSlot = lTimeSlot == null ? new EmptyTimeSlot() : lTimeSlot.Generate();
            }
            return mTimeSlot;
        }

        /// <summary>
        /// Looks the entity up again on every call; the cached slot is not used.
        /// </summary>
        public TimeSlot GetTimeSlotEntity()
        {
            return TimeSlot.GetByID( TimeSlotRefId );
        }

        /// <summary>
        /// Supplies the table name and the band Name as the base class's constraint values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Adds this band's own columns to the base save parameters; the intervals are passed as
        /// TimeSpan values.
        /// </summary>
        protected override void AdditionalParams( IDictionary<string, object> aParams )
        {
            AddParamTo( aParams, Properties.TimeSlotRefId, TimeSlotRefId );
            AddParamTo( aParams, Properties.RateRefId, RateRefId );
            AddParamTo( aParams, Properties.FirstCost, FirstCost );
            AddParamTo( aParams, Properties.FirstCostInterval, FirstCostInterval );
            AddParamTo( aParams, Properties.SubsequentCostIncrement, SubsequentCostIncrement );
            AddParamTo( aParams, Properties.SubsequentCostInterval, SubsequentCostInterval );
        }

        /// <summary>
        /// Assigns the backing fields directly, so loading raises no change notifications and
        /// leaves the cached slot untouched.
        /// </summary>
        protected override void LoadFields( IQueryResult aQueryResult )
        {
            mTimeSlotRefId = aQueryResult.GetField<Guid>( Properties.TimeSlotRefId );
            mRateRefId = aQueryResult.GetField<Guid>( Properties.RateRefId );
            mFirstCost = aQueryResult.GetField<decimal>( Properties.FirstCost );
            mFirstCostInterval = aQueryResult.GetField<TimeSpan>( Properties.FirstCostInterval );
            mSubsequentCostIncrement = aQueryResult.GetField<decimal>( Properties.SubsequentCostIncrement );
            mSubsequentCostInterval = aQueryResult.GetField<TimeSpan>( Properties.SubsequentCostInterval );
        }


        //it is assumed that the supplied value is the basis for the calculations
        private void SetCostInterval( TimeSpan aInterval )
        {
            // Gives both intervals one value. If the costs were already equal, re-applying the
            // price computed at the new interval turns back into FirstCost, e.g. 0.05 at 60 s is
            // 0.05 a minute, times 60/60 = 0.05, so both costs stay equal.
            FirstCostInterval = aInterval;
            SubsequentCostInterval = aInterval;
            if ( HasUniformCosting() )
            {
                SetCostPerMinute( CostPerMinute );
            }
        }

        /// <summary>
        /// If the intervals differ, both are first forced to one minute. Both costs are then set to
        /// the price of one interval, e.g. 0.12 a minute with a 20-second interval gives 0.12 ×
        /// 20/60 = 0.04 each.
        /// </summary>
        private void SetCostPerMinute( decimal aCost )
        {
            if ( !HasUniformCostInterval() )
            {
                SetCostInterval( cOneMinute );
            }
            var lResult = aCost * (decimal)( TimeUtil.Divide( CostInterval, cOneMinute ) );
            FirstCost = lResult;
            SubsequentCostIncrement = lResult;
        }

        private bool HasUniformCosting()
        {
            // One interval and one cost is the only case in which CostPerMinute is defined.
            return HasUniformCostInterval() && FirstCost == SubsequentCostIncrement;
        }

        private bool HasUniformCostInterval()
        {
            return FirstCostInterval == SubsequentCostInterval;
        }

        private void NotifyDependantPropetiesChanged()
        {
            PropertyHasChanged( "CostInterval" );
            PropertyHasChanged( "CostPerMinute" );
        }

        /// <summary>
        /// Error-severity rule at priority 2 that rejects an empty TimeSlotRefId, so a band is
        /// invalid until a time slot is chosen.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule( Util.CommonRules.EmptyGuidValdation, new RuleArgs( "TimeSlotRefId", RuleSeverity.Error, string.Format( Resources.Invalid_NotSelected, Resources.TimeSlot ) ), 2 );
        }
    }
}
